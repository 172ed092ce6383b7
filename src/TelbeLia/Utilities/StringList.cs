using System.Collections;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// A list of strings, handed out as an ArrayList.
	/// </summary>
	public class StringList : ArrayList
	{
	}
}
