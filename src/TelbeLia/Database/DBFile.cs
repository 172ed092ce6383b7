using System;
using System.Data.Odbc;
using System.Globalization;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The picture files of the orders in the database (the Files table) and their colour
	/// corrections. FileData holds only the id, so the corrections ReadFileCorrections reads are
	/// kept by this object until NewFileCorrections writes them to another file.
	/// </summary>
	public class DBFile
	{
		protected OdbcConnection m_handle;
		protected string m_corrections = null;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBFile(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Adds the file name in folder to the order of orderId; its id, or 0 on a database error.
		/// </summary>
		public long NewFile(long orderId, string folder, string name)
		{
			FileData file = new FileData();
			return DBDatabase.Run(() => DBDatabase.Insert(m_handle, "Files", file, "OrderID", orderId, "Folder", folder, "Name", name), 0L);
		}

		/// <summary>
		/// The id of the file name in folder (any case); 0 when there is none or on a database
		/// error.
		/// </summary>
		public long ReadFileID(string folder, string name)
		{
			return DBDatabase.Run(() => Convert.ToInt64(DBDatabase.Scalar(m_handle, "SELECT ID FROM Files WHERE Folder = ? AND Name = ?", folder, name), CultureInfo.InvariantCulture), 0L);
		}

		/// <summary>
		/// Reads the colour corrections of the file of file.ID. False when there is no such file or
		/// on a database error.
		/// </summary>
		public bool ReadFileCorrections(FileData file)
		{
			m_corrections = null;
			return DBDatabase.Run(() =>
			{
				using (OdbcCommand command = DBDatabase.Command(m_handle, null, "SELECT Corrections FROM Files WHERE ID = ?", new object[] { file.ID }))
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					if (!reader.Read())
					{
						return false;
					}
					m_corrections = reader.IsDBNull(0) ? null : reader.GetString(0);
					return true;
				}
			}, false);
		}

		/// <summary>
		/// Gives the file of file.ID the corrections read last. False when there is no such file
		/// or on a database error.
		/// </summary>
		public bool NewFileCorrections(FileData file)
		{
			return DBDatabase.Run(() => DBDatabase.Execute(m_handle, "UPDATE Files SET Corrections = ? WHERE ID = ?", m_corrections, file.ID) == 1, false);
		}
	}
}
