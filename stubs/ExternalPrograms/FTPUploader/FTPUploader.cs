// Stand-in for the FTP uploader (FTPUploader.exe), the external program next to AlbumMaker that
// sends the orders waiting in its input folder FTP_Input to the lab's FTP server. AlbumMaker starts
// it with no arguments (FTPUploadOrderUtil: Order > Start Uploader, and after an internet order is
// put into FTP_Input). The server is the one of the FTP_SETTINGS section of FTPConfig.ini beside it
// (HOST_NAME, PORT, USER_NAME, PASSWORD); the orders are sent with FtpWebRequest, in passive mode,
// to the top folder of the log-in. An order (a file, or a folder with all it holds) is deleted from
// FTP_Input once it is sent; one that could not be sent stays there for the next start.
using System;
using System.IO;
using System.Net;

namespace FTPUploader
{
	/// <summary>
	/// Sends the orders waiting in FTP_Input to the FTP server of FTPConfig.ini.
	/// </summary>
	public static class Program
	{
		private const string SECTION = "FTP_SETTINGS";

		/// <summary>
		/// Sends every order waiting in FTP_Input. Ends with 0 when none is left, else with 1.
		/// </summary>
		public static int Main(string[] args)
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			string input = Path.Combine(folder, "FTP_Input");
			string config = Path.Combine(folder, "FTPConfig.ini");
			string[] settings = File.Exists(config) ? File.ReadAllLines(config) : new string[0];
			string host = Setting(settings, "HOST_NAME");
			int port;
			if (!int.TryParse(Setting(settings, "PORT"), out port))
			{
				port = 21;
			}
			if (!Directory.Exists(input))
			{
				return 0;
			}
			if (host.Length == 0)
			{
				Console.Error.WriteLine("No FTP server in " + config);
				return 1;
			}
			Uri server = new UriBuilder(Uri.UriSchemeFtp, host, port).Uri;
			NetworkCredential credential = new NetworkCredential(Setting(settings, "USER_NAME"), Setting(settings, "PASSWORD"));
			int left = 0;
			foreach (string order in Directory.GetFileSystemEntries(input))
			{
				try
				{
					Send(order, Child(server, order), credential);
					if (Directory.Exists(order))
					{
						Directory.Delete(order, true);
					}
					else
					{
						File.Delete(order);
					}
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(Path.GetFileName(order) + ": " + ex.Message);
					left++;
				}
			}
			return left == 0 ? 0 : 1;
		}

		// The value of key in the FTP_SETTINGS section of the ini file's lines; empty when it is
		// not there.
		private static string Setting(string[] lines, string key)
		{
			bool inSection = false;
			foreach (string line in lines)
			{
				string text = line.Trim();
				int equals = text.IndexOf('=');
				if (text.StartsWith("["))
				{
					inSection = string.Equals(text, "[" + SECTION + "]", StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && equals > 0 && string.Equals(text.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return text.Substring(equals + 1).Trim();
				}
			}
			return string.Empty;
		}

		private static Uri Child(Uri folder, string path)
		{
			return new Uri(folder.AbsoluteUri.TrimEnd('/') + "/" + Uri.EscapeDataString(Path.GetFileName(path)));
		}

		// Sends the file or folder path to target. An FTP order folder's CRC list goes last, so
		// that the order is whole on the server once its list is there.
		private static void Send(string path, Uri target, NetworkCredential credential)
		{
			if (!Directory.Exists(path))
			{
				Request(target, WebRequestMethods.Ftp.UploadFile, credential, path);
				return;
			}
			try
			{
				Request(target, WebRequestMethods.Ftp.MakeDirectory, credential, null);
			}
			catch (WebException ex)
			{
				// The folder is there already (from an earlier, broken off sending).
				FtpWebResponse response = ex.Response as FtpWebResponse;
				if (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
				{
					throw;
				}
			}
			string crcList = Path.Combine(path, Path.GetFileName(path) + ".crc");
			foreach (string entry in Directory.GetFileSystemEntries(path))
			{
				if (entry != crcList)
				{
					Send(entry, Child(target, entry), credential);
				}
			}
			if (File.Exists(crcList))
			{
				Send(crcList, Child(target, crcList), credential);
			}
		}

		private static void Request(Uri uri, string method, NetworkCredential credential, string file)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
			request.Method = method;
			request.Credentials = credential;
			request.UseBinary = true;
			request.UsePassive = true;
			if (file != null)
			{
				using (Stream source = File.OpenRead(file))
				using (Stream stream = request.GetRequestStream())
				{
					source.CopyTo(stream);
				}
			}
			request.GetResponse().Close();
		}
	}
}
