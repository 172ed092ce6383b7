using System;

namespace TelbeLia.Controls
{
	/// <summary>
	/// Data of a click on a tool button; it carries nothing beyond the event itself.
	/// </summary>
	public class ClickEventArgs : EventArgs
	{
	}
}
