using System;
using System.Collections;
using System.Data.Odbc;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The frames in the database: the single templates of type FRAME of the Templates table.
	/// </summary>
	public class DBFrame
	{
		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBFrame(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Adds the frames to frames (TemplateSingleData) by name. False on a database error.
		/// </summary>
		public bool ReadFrames(ArrayList frames)
		{
			return DBDatabase.Run(() =>
			{
				DBDatabase.ReadRows<TemplateSingleData>(m_handle, frames, "SELECT * FROM Templates WHERE TemplateType = ? ORDER BY Name", TemplateSingleTypes.FRAME);
				return true;
			}, false);
		}

		/// <summary>
		/// Reads the template whose id template.ID holds into template again. False when there is
		/// none or on a database error.
		/// </summary>
		public bool ReadTemplate(TemplateSingleData template)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, template, "SELECT * FROM Templates WHERE ID = ?", template.ID), false);
		}
	}
}
