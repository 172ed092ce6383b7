using System;
using System.Globalization;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Appends entries to log files in the temporary folder.
	/// </summary>
	public static class LogWriter
	{
		/// <summary>
		/// Appends text, with the time and level, to the log &lt;logName&gt;.log in the temporary
		/// folder. A log that can't be written is left alone.
		/// </summary>
		public static void WriteLog(string logName, string text, int level)
		{
			string entry = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, level, text, Environment.NewLine);
			try
			{
				File.AppendAllText(Path.Combine(Path.GetTempPath(), logName + ".log"), entry);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}
	}
}
