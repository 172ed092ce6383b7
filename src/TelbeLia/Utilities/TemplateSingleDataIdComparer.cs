using System.Collections;

using TelbeLia.Database;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Orders single templates (frames, prototype pages) by their database id.
	/// </summary>
	public class TemplateSingleDataIdComparer : IComparer
	{
		/// <summary>
		/// Less than 0 when x's id is lower than y's, 0 when they are equal, more than 0 otherwise.
		/// </summary>
		public int Compare(object x, object y)
		{
			return ((TemplateSingleData)x).ID.CompareTo(((TemplateSingleData)y).ID);
		}
	}
}
