using System.Collections;
using TelbeLia.Files;

namespace AlbumMaker.Utils
{
	/// <summary>
	/// The elements selected on the page display. Each element's Selected follows whether it is
	/// in the list.
	/// </summary>
	public class SelectedElementsList : ArrayList
	{
		/// <summary>Adds value and marks it selected.</summary>
		public override int Add(object value)
		{
			SetSelected(value, true);
			return base.Add(value);
		}

		/// <summary>Removes obj and marks it unselected.</summary>
		public override void Remove(object obj)
		{
			SetSelected(obj, false);
			base.Remove(obj);
		}

		/// <summary>Marks every element unselected and empties the list.</summary>
		public override void Clear()
		{
			foreach (object value in this)
			{
				SetSelected(value, false);
			}
			base.Clear();
		}

		private static void SetSelected(object value, bool selected)
		{
			if (value is TmplFileElement)
			{
				((TmplFileElement)value).Selected = selected;
			}
		}
	}
}
