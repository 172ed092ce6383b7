/*
 * Holds ToolboxPanel objects in the list kept by CollectionBase. Its typed indexer and its add,
 * insert, remove and lookup methods pass straight to that list.
 */
using System;
using System.Collections;

namespace TelbeLia.Controls
{
	[Serializable]
	public class ToolboxPlanelCollection : CollectionBase 
	{
		private ToolboxSimpleCtrl m_owner;


		public ToolboxPlanelCollection(ToolboxSimpleCtrl owner)
		{
			m_owner = owner;			
		}

		public ToolboxPanel this[int index]
		{
			get { return ((ToolboxPanel)List[index]); }
			set { List[index] = value; }
		}

		public int Add(ToolboxPanel value)		
		{
		// Return the zero-based index of the new element.
			return List.Add(value);
		}

		public int IndexOf(ToolboxPanel value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, ToolboxPanel value)
		{
			List.Insert(index, value);
		}

		public void Remove(ToolboxPanel value)
		{
			List.Remove(value);
		}

		public bool Contains(ToolboxPanel value)
		{
			return(List.Contains(value));
		}

		protected override void OnValidate(Object value)
		{
			// This is an exact type test, so an object of a class derived from ToolboxPanel is
			// rejected as well.
			if (value.GetType() != typeof(ToolboxPanel))
			{
				throw new ArgumentException("value must be of type ToolboxPanel.", "value");
			}
		}
	}
}
