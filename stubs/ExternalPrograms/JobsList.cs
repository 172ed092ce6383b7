// Stand-in for the print engine (TelbeLia.Utilities.JobsList), an external program that prints the
// lab's jobs and shows their list. The print engine is not here: no job is printed and no window
// is shown; each job handed to it is written to the trace.
namespace TelbeLia.Utilities
{
	/// <summary>
	/// Hands print jobs to the print engine.
	/// </summary>
	public class JobsList
	{
		/// <summary>
		/// Runs the print job. The print engine is not here, so nothing is printed: the job's id
		/// is written to the trace.
		/// </summary>
		public static void RunJob(long jobId, bool show)
		{
			System.Diagnostics.Trace.WriteLine("JobsList.RunJob " + jobId);
		}

		/// <summary>
		/// Shows the print engine's list of jobs. The print engine is not here, so nothing is shown.
		/// </summary>
		public static void ShowJobWindow(bool show)
		{
		}
	}
}
