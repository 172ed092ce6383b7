using System;
using System.Collections;
using System.Data.Odbc;
using System.Globalization;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The paper sizes the lab prints on (the OutputSets table) and the papers each is printed on.
	/// </summary>
	public class DBOutputSet
	{
		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBOutputSet(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Adds the output sets to outputSets (OutputSetData) in their ordering. False on a
		/// database error.
		/// </summary>
		public bool ReadOutputSets(ArrayList outputSets)
		{
			return DBDatabase.Run(() =>
			{
				DBDatabase.ReadRows<OutputSetData>(m_handle, outputSets, "SELECT * FROM OutputSets ORDER BY Ordering, ID");
				return true;
			}, false);
		}

		/// <summary>
		/// Reads into outputSet the first output set whose sides are side1 and side2, in either
		/// order, give or take tolerance. False when there is none or on a database error.
		/// </summary>
		public bool ReadOutputSet(double side1, double side2, double tolerance, OutputSetData outputSet)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, outputSet,
				"SELECT * FROM OutputSets WHERE ABS(Width - ?) <= ? AND ABS(Height - ?) <= ? ORDER BY Ordering, ID",
				Math.Max(side1, side2), tolerance, Math.Min(side1, side2), tolerance), false);
		}

		/// <summary>
		/// Number of output sets; 0 on a database error.
		/// </summary>
		public int ReadOutputSetCount()
		{
			return DBDatabase.Run(() => Convert.ToInt32(DBDatabase.Scalar(m_handle, "SELECT COUNT(*) FROM OutputSets"), CultureInfo.InvariantCulture), 0);
		}

		/// <summary>
		/// The id of the output set named cmDisplay; 0 when there is none or on a database error.
		/// </summary>
		public long ReadOutputSetID(string cmDisplay)
		{
			return DBDatabase.Run(() => Convert.ToInt64(DBDatabase.Scalar(m_handle, "SELECT ID FROM OutputSets WHERE CmDisplay = ?", cmDisplay), CultureInfo.InvariantCulture), 0L);
		}

		/// <summary>
		/// Adds outputSet to the database and sets its ID. False on a database error.
		/// </summary>
		public bool NewOutputSet(OutputSetData outputSet)
		{
			long id = DBDatabase.Run(() => DBDatabase.Insert(m_handle, "OutputSets", outputSet), 0L);
			if (id > 0)
			{
				outputSet.ID = id;
			}
			return id > 0;
		}

		/// <summary>
		/// Adds the paper surfaces (string) the output set of outputSetId is printed on to papers.
		/// False on a database error.
		/// </summary>
		public bool ReadOutputSetPapers(long outputSetId, ArrayList papers)
		{
			return DBDatabase.Run(() =>
			{
				using (OdbcCommand command = DBDatabase.Command(m_handle, null, "SELECT DISTINCT PaperSurface FROM MachinePapers WHERE OutputSetID = ? ORDER BY PaperSurface", new object[] { outputSetId }))
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						papers.Add(reader.GetString(0));
					}
				}
				return true;
			}, false);
		}
	}
}
