using System;
using System.Collections;
using System.Data.Odbc;
using System.Globalization;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The print jobs of the orders in the database (the Jobs table) and the files each prints.
	/// </summary>
	public class DBJob
	{
		/// <summary>
		/// Kinds of job, as flags: a set of kinds selects the jobs of ReadOrderJobs.
		/// </summary>
		[Flags]
		public enum OldJobTypes
		{
			/// <summary>The album's pages.</summary>
			Album = 1
		}

		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBJob(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Adds job, of jobType, to the order of orderId and sets its ID. False on a database
		/// error.
		/// </summary>
		public bool NewJob(long orderId, JobData job, OldJobTypes jobType)
		{
			long id = DBDatabase.Run(() => DBDatabase.Insert(m_handle, "Jobs", job, "OrderID", orderId, "JobType", jobType), 0L);
			if (id > 0)
			{
				job.ID = id;
			}
			return id > 0;
		}

		/// <summary>
		/// Reads the job whose id job.ID holds into job, its machine's paper width in unit. False
		/// on a database error or when there is none.
		/// </summary>
		public bool ReadJob(JobData job, UnitTypes unit)
		{
			return DBDatabase.Run(() =>
			{
				if (!DBDatabase.ReadRow(m_handle, job, "SELECT * FROM Jobs WHERE ID = ?", job.ID))
				{
					return false;
				}
				ReadMachineWidth(job, unit);
				return true;
			}, false);
		}

		/// <summary>
		/// Adds the jobs of the order of orderId whose kind is in jobTypes to jobs (JobData), in the
		/// order they were added, their machines' paper widths in unit. False on a database error.
		/// </summary>
		public bool ReadOrderJobs(long orderId, ArrayList jobs, UnitTypes unit, OldJobTypes jobTypes)
		{
			return DBDatabase.Run(() =>
			{
				ArrayList read = new ArrayList();
				DBDatabase.ReadRows<JobData>(m_handle, read, "SELECT * FROM Jobs WHERE OrderID = ? AND (JobType & ?) <> 0 ORDER BY ID", orderId, jobTypes);
				foreach (JobData job in read)
				{
					ReadMachineWidth(job, unit);
				}
				jobs.AddRange(read);
				return true;
			}, false);
		}

		/// <summary>
		/// Writes job over the job of its ID (its paper width follows its machine and output set).
		/// False on a database error or when there is none.
		/// </summary>
		public bool UpdateJob(JobData job)
		{
			return DBDatabase.Run(() => DBDatabase.Update(m_handle, "Jobs", job, "ID = ?", job.ID) == 1, false);
		}

		/// <summary>
		/// Adds the file of fileId to the files the job of jobId prints. False on a database error.
		/// </summary>
		public bool AddJobFile(long jobId, long fileId)
		{
			return DBDatabase.Run(() => DBDatabase.Execute(m_handle, "INSERT INTO JobFiles (JobID, FileID) VALUES (?, ?)", jobId, fileId) == 1, false);
		}

		/// <summary>
		/// Takes the file of fileId out of the job of jobId. False on a database error or when the
		/// job does not print it.
		/// </summary>
		public bool RemoveJobFile(long jobId, long fileId)
		{
			return DBDatabase.Run(() => DBDatabase.Execute(m_handle, "DELETE FROM JobFiles WHERE JobID = ? AND FileID = ?", jobId, fileId) == 1, false);
		}

		/// <summary>
		/// Sets job.MachineWidth to the width of its machine's paper for its output set, in unit
		/// (pixels at the machine's resolution).
		/// </summary>
		protected void ReadMachineWidth(JobData job, UnitTypes unit)
		{
			double width = new DBMachine(m_handle).ReadMatchingWidth(job.MachineId, job.OutputSetId);
			if (unit == UnitTypes.Inches)
			{
				width /= 2.54;
			}
			else if (unit == UnitTypes.Pixel)
			{
				width = width / 2.54 * Convert.ToDouble(DBDatabase.Scalar(m_handle, "SELECT Resolution FROM Machines WHERE ID = ?", job.MachineId), CultureInfo.InvariantCulture);
			}
			job.MachineWidth = width;
		}
	}
}
