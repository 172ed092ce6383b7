using System;
using System.Data.Odbc;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The lab's common configuration in the database: the one row of the CommonConfig table.
	/// </summary>
	public class DBCommonConfig
	{
		protected const int CONFIG_ID = 1;

		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBCommonConfig(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Reads the configuration into config; what the database leaves empty keeps config's
		/// value. False on a database error or when the row is missing.
		/// </summary>
		public bool ReadConfig(CommonConfigData config)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, config, "SELECT * FROM CommonConfig WHERE ID = ?", CONFIG_ID), false);
		}

		/// <summary>
		/// Writes config as the configuration. False on a database error.
		/// </summary>
		public bool SaveConfig(CommonConfigData config)
		{
			return DBDatabase.Run(() => DBDatabase.Update(m_handle, "CommonConfig", config, "ID = ?", CONFIG_ID) == 1, false);
		}
	}
}
