using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Hands orders to the FTP uploader, an external program next to AlbumMaker that uploads the
	/// orders put in its input folder to the lab's FTP server (settings in FTPConfig.ini).
	/// </summary>
	public static class FTPUploadOrderUtil
	{
		private static string m_lastMessage = string.Empty;

		/// <summary>
		/// Path of the uploader program.
		/// </summary>
		public static string UploaderApplicationFullPath
		{
			get { return Path.Combine(Application.StartupPath, "FTPUploader.exe"); }
		}

		/// <summary>
		/// Why the last call failed (empty after a success).
		/// </summary>
		public static string LastMessage
		{
			get { return m_lastMessage; }
		}

		/// <summary>
		/// Starts the uploader. False when it is not there or does not start (LastMessage tells
		/// why).
		/// </summary>
		public static bool StartFTPUploader()
		{
			return Start(UploaderApplicationFullPath);
		}

		/// <summary>
		/// Puts the order of orderNumber made at orderPath (its zip file, or its folder) into the
		/// uploader's input folder ftpInputLocation, replacing an earlier copy, and starts the
		/// uploader uploaderPath. The copy's name starts with the order number (followed by
		/// FTP_SEPARATOR_B when the name did not). False when the order can't be copied or the uploader does not
		/// start (LastMessage tells why).
		/// </summary>
		public static bool SubmitOrder(string orderNumber, string orderPath, string ftpInputLocation, string uploaderPath)
		{
			try
			{
				string name = Path.GetFileName(orderPath.TrimEnd('\\', '/'));
				if (!name.StartsWith(orderNumber, StringComparison.OrdinalIgnoreCase))
				{
					name = orderNumber + UpdateManagerAgent.FTP_SEPARATOR_B + name;
				}
				string target = Path.Combine(ftpInputLocation, name);
				if (Directory.Exists(orderPath))
				{
					if (Directory.Exists(target))
					{
						Directory.Delete(target, true);
					}
					if (!FileSupport.CopyDirectory(orderPath, target, true, true, null))
					{
						throw new IOException(FileSupport.LastError);
					}
				}
				else if (File.Exists(orderPath))
				{
					File.Copy(orderPath, target, true);
				}
				else
				{
					throw new FileNotFoundException(null, orderPath);
				}
			}
			catch (Exception ex)
			{
				m_lastMessage = ex.Message;
				return false;
			}
			return Start(uploaderPath);
		}

		private static bool Start(string program)
		{
			try
			{
				if (!File.Exists(program))
				{
					throw new FileNotFoundException(null, program);
				}
				Process.Start(new ProcessStartInfo(program) { WorkingDirectory = Path.GetDirectoryName(program) });
			}
			catch (Exception ex)
			{
				m_lastMessage = ex.Message;
				return false;
			}
			m_lastMessage = string.Empty;
			return true;
		}
	}
}
