using System;
using System.IO;

using TelbeLia.Controls;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// File and folder operations that report failure by their result and LastError, or by
	/// their exception when throwOnError is set.
	/// </summary>
	public static class FileSupport
	{
		private static string m_lastError = string.Empty;

		/// <summary>
		/// Message of the last operation that failed.
		/// </summary>
		public static string LastError
		{
			get { return m_lastError; }
		}

		/// <summary>
		/// Creates folder path and the folders above it that are missing.
		/// </summary>
		public static bool CreateDirectory(string path, bool throwOnError)
		{
			return Run(delegate { Directory.CreateDirectory(path); }, throwOnError);
		}

		/// <summary>
		/// Deletes folder path with everything in it; true when it is gone. Read-only files are
		/// deleted too when removeReadOnly is set.
		/// </summary>
		public static bool DeleteDirectory(string path, bool throwOnError = false, bool removeReadOnly = false)
		{
			return Run(delegate
			{
				if (!Directory.Exists(path))
				{
					return;
				}
				if (removeReadOnly)
				{
					foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
					{
						File.SetAttributes(file, FileAttributes.Normal);
					}
				}
				Directory.Delete(path, true);
			}, throwOnError);
		}

		/// <summary>
		/// Deletes file path; true when it is gone.
		/// </summary>
		public static bool DeleteFile(string path, bool throwOnError)
		{
			return Run(delegate { File.Delete(path); }, throwOnError);
		}

		/// <summary>
		/// Renames (moves) folder source to destination.
		/// </summary>
		public static bool RenameDirectory(string source, string destination, bool throwOnError)
		{
			return Run(delegate { Directory.Move(source, destination); }, throwOnError);
		}

		/// <summary>
		/// Renames (moves) file source to destination.
		/// </summary>
		public static bool RenameFile(string source, string destination, bool throwOnError)
		{
			return Run(delegate { File.Move(source, destination); }, throwOnError);
		}

		/// <summary>
		/// Copies file source to destination, replacing it when overwrite is set. Throws when
		/// the copy fails, as File.Copy.
		/// </summary>
		public static bool CopyFile(string source, string destination, bool overwrite)
		{
			return Run(delegate { File.Copy(source, destination, overwrite); }, true);
		}

		/// <summary>
		/// Copies the files of sourceFolder (and of its subfolders when recursive) into
		/// destFolder, creating the folders. A file already there is replaced only when
		/// overwrite is set. progress, when given, advances by one step a file.
		/// </summary>
		public static bool CopyDirectory(string sourceFolder, string destFolder, bool overwrite, bool recursive, ProgressDlg progress)
		{
			return Run(delegate
			{
				SearchOption depth = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
				int rootLength = sourceFolder.TrimEnd('\\', '/').Length + 1;
				string[] files = Directory.GetFiles(sourceFolder, "*", depth);
				if (progress != null)
				{
					progress.InitProgressDisplay(null, 0, files.Length, 1, progress.Text);
				}
				Directory.CreateDirectory(destFolder);
				foreach (string folder in Directory.GetDirectories(sourceFolder, "*", depth))
				{
					Directory.CreateDirectory(Path.Combine(destFolder, folder.Substring(rootLength)));
				}
				foreach (string file in files)
				{
					string target = Path.Combine(destFolder, file.Substring(rootLength));
					if (overwrite || !File.Exists(target))
					{
						File.Copy(file, target, true);
					}
					if (progress != null)
					{
						progress.UpdateProgress();
					}
				}
			}, false);
		}

		/// <summary>
		/// Makes the user's documents folder the working folder again (file dialogs change it).
		/// </summary>
		public static void ResolveWorkingDir()
		{
			string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			if (Directory.Exists(documents))
			{
				Directory.SetCurrentDirectory(documents);
			}
		}

		/// <summary>
		/// Runs operation; on failure keeps its message in LastError and throws it again when
		/// throwOnError is set, else returns false.
		/// </summary>
		private static bool Run(Action operation, bool throwOnError)
		{
			try
			{
				operation();
				return true;
			}
			catch (Exception e)
			{
				m_lastError = e.Message;
				if (throwOnError)
				{
					throw;
				}
				return false;
			}
		}
	}
}
