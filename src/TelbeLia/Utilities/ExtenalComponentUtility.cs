using System.Diagnostics;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Runs an external component (an editor or application beside the program) and waits for it.
	/// </summary>
	public class ExtenalComponentUtility
	{
		private string m_path;

		/// <summary>
		/// The component is the program at path.
		/// </summary>
		public ExtenalComponentUtility(string path)
		{
			m_path = path;
		}

		/// <summary>
		/// Starts the component with the arguments and waits until it ends. False when it is not
		/// there, could not start or ended with an error code.
		/// </summary>
		public bool Start(string args)
		{
			if (!File.Exists(m_path))
				return false;
			using (Process process = Process.Start(new ProcessStartInfo(m_path, args) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(m_path) }))
			{
				if (process == null)
					return false;
				process.WaitForExit();
				return process.ExitCode == 0;
			}
		}
	}
}
