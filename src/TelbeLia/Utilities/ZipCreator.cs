using System;
using System.IO;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

using TelbeLia.Controls;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Zip files of a whole folder (order backups, content updates), AES-256 encrypted when a
	/// password is given, with SharpZipLib.
	/// </summary>
	public class ZipCreator
	{
		/// <summary>
		/// Zips the files and subfolders of sourceFolder, named relative to it, into zipFile, with
		/// password when it is not empty. Throws when a file can't be read or written.
		/// </summary>
		public void CreateZip(string zipFile, string sourceFolder, string password, bool showProgress, string progressText, bool rightToLeft)
		{
			int count = showProgress ? Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories).Length : 0;
			Exception error = Run(password, showProgress, count, progressText, rightToLeft,
				delegate(FastZip zip) { zip.CreateZip(zipFile, sourceFolder, true, null); });
			if (error != null)
				throw error;
		}

		/// <summary>
		/// Unzips zipFile, which has no password, into targetFolder. False when it fails.
		/// </summary>
		public bool UnZip(string zipFile, string targetFolder, bool overwrite)
		{
			return UnZip(zipFile, null, targetFolder, overwrite, false, null, false);
		}

		/// <summary>
		/// Unzips zipFile into targetFolder with password; existing files are replaced when
		/// overwrite is set. False when it fails, for instance with a wrong password.
		/// </summary>
		public bool UnZip(string zipFile, string password, string targetFolder, bool overwrite, bool showProgress, string progressText, bool rightToLeft)
		{
			try
			{
				int count = 0;
				if (showProgress)
				{
					using (ZipFile zip = new ZipFile(zipFile))
						count = (int)zip.Count;
				}
				return Run(password, showProgress, count, progressText, rightToLeft,
					delegate(FastZip zip) { zip.ExtractZip(zipFile, targetFolder, overwrite ? FastZip.Overwrite.Always : FastZip.Overwrite.Never, null, null, null, true, false); }) == null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		// Runs work with a FastZip set up for password, showing progress over count files; gives
		// the first error, or null.
		private Exception Run(string password, bool showProgress, int count, string progressText, bool rightToLeft, Action<FastZip> work)
		{
			Exception error = null;
			ProgressManager progress = null;
			FastZipEvents events = new FastZipEvents();
			events.FileFailure = delegate(object sender, ScanFailureEventArgs e)
			{
				error = e.Exception;
				e.ContinueRunning = false;
			};
			if (showProgress)
			{
				progress = new ProgressManager();
				progress.InitProgressDisplay(0, count, 1, progressText, !rightToLeft);
				events.CompletedFile = delegate(object sender, ScanEventArgs e) { progress.UpdateProgress(); };
			}
			FastZip fastZip = new FastZip(events);
			fastZip.CreateEmptyDirectories = true;
			if (!string.IsNullOrEmpty(password))
			{
				fastZip.Password = password;
				fastZip.EntryEncryptionMethod = ZipEncryptionMethod.AES256;
			}
			try
			{
				work(fastZip);
			}
			catch (Exception ex)
			{
				error = ex;
			}
			finally
			{
				if (progress != null)
					progress.CleanProgressDisplay();
			}
			return error;
		}
	}
}
