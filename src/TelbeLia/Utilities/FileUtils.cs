using System;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Copies of files and folders that report failure by their result.
	/// </summary>
	public static class FileUtils
	{
		/// <summary>
		/// Copies the files of sourceFolder (and of its subfolders when recursive) into
		/// destFolder; a file already there is replaced only when overwrite is set. False when
		/// the copy fails (FileSupport.LastError tells why).
		/// </summary>
		public static bool CopyDirectory(string sourceFolder, string destFolder, bool recursive, bool overwrite = false)
		{
			return FileSupport.CopyDirectory(sourceFolder, destFolder, overwrite, recursive, null);
		}

		/// <summary>
		/// Copies file source to destination, replacing it. False when the copy fails.
		/// </summary>
		public static bool CopyFile(string source, string destination)
		{
			try
			{
				return FileSupport.CopyFile(source, destination, true);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Copies file source to target unless target already holds it (same size, not older).
		/// False when the copy fails.
		/// </summary>
		public static bool CopyFileIfNeeds(string source, string target)
		{
			FileInfo from = new FileInfo(source);
			FileInfo to = new FileInfo(target);
			if (to.Exists && from.Exists && to.Length == from.Length && to.LastWriteTimeUtc >= from.LastWriteTimeUtc)
			{
				return true;
			}
			return CopyFile(source, target);
		}
	}
}
