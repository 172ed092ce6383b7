// Stand-in for the print engine (TelbeLia.Utilities.JobsList), an external program that prints the
// lab's jobs and shows their list. The print engine is not here: no job is printed and no window
// is shown.
namespace TelbeLia.Utilities
{
	/// <summary>
	/// Hands print jobs to the print engine.
	/// </summary>
	public class JobsList
	{
		/// <summary>
		/// Runs the print job. The print engine is not here, so nothing is printed.
		/// </summary>
		public static void RunJob(long jobId, bool show)
		{
		}

		/// <summary>
		/// Shows the print engine's list of jobs. The print engine is not here, so nothing is shown.
		/// </summary>
		public static void ShowJobWindow(bool show)
		{
		}
	}
}
