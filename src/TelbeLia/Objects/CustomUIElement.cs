using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// An element of the skin (UIConfig.dat) that is more than a color or an image: the base of
	/// the button and banner elements.
	/// </summary>
	public class CustomUIElement
	{
	}
}
