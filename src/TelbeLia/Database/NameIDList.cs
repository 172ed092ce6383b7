using System;
using System.Collections.Generic;

namespace TelbeLia.Database
{
	/// <summary>
	/// Database ids with their names, in the order they were read.
	/// </summary>
	public class NameIDList
	{
		protected List<long> m_ids = new List<long>();
		protected List<string> m_names = new List<string>();

		/// <summary>
		/// Number of entries.
		/// </summary>
		public int Count
		{
			get { return m_ids.Count; }
		}

		/// <summary>
		/// The id of entry index.
		/// </summary>
		public long ID(int index)
		{
			return m_ids[index];
		}

		/// <summary>
		/// The name of entry index.
		/// </summary>
		public string Name(int index)
		{
			return m_names[index];
		}

		/// <summary>
		/// Appends id with its name.
		/// </summary>
		internal void Add(long id, string name)
		{
			m_ids.Add(id);
			m_names.Add(name);
		}
	}
}
