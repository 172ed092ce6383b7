using System;
using System.Data.Odbc;
using System.Globalization;

namespace TelbeLia.Database
{
	/// <summary>
	/// The lab's printers in the database: which machine prints an output set on which paper
	/// (the Machines and MachinePapers tables).
	/// </summary>
	public class DBMachine
	{
		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBMachine(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// The id of the machine that prints the output set of outputSetId on paperSurface, the
		/// default one first; 0 when none does or on a database error.
		/// </summary>
		public long ReadDefaultMachineId(long outputSetId, string paperSurface)
		{
			return DBDatabase.Run(() => Convert.ToInt64(DBDatabase.Scalar(m_handle,
				"SELECT MachineID FROM MachinePapers WHERE OutputSetID = ? AND PaperSurface = ? ORDER BY IsDefault DESC, MachineID",
				outputSetId, paperSurface), CultureInfo.InvariantCulture), 0L);
		}

		/// <summary>
		/// Width (cm) of the narrowest paper the machine of machineId prints the output set of
		/// outputSetId on; 0 when it prints none or on a database error.
		/// </summary>
		public double ReadMatchingWidth(long machineId, long outputSetId)
		{
			return DBDatabase.Run(() => Convert.ToDouble(DBDatabase.Scalar(m_handle,
				"SELECT MIN(Width) FROM MachinePapers WHERE MachineID = ? AND OutputSetID = ?",
				machineId, outputSetId), CultureInfo.InvariantCulture), 0.0);
		}
	}
}
