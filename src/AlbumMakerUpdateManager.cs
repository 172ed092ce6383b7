using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Fetches the lab's latest updates from its update server, the lab's FTP account of the
	/// configuration (FtpAddress, FtpPort, FtpUser, FtpPwd): a host name is reached over FTP, an
	/// address with a scheme ("http://host:port/folder/") over that scheme, where the folder's
	/// page lists its files. The lab publishes there price updates (Prices*.dat), content updates
	/// (*.zip) and program updates (STR_UPDATE_ID*.zip); the newest of each kind counts.
	/// </summary>
	public static class AlbumMakerUpdateManager
	{
		private const string LOCAL_CONFIG_FILE = "AlbumMaker.ini";
		private const string LAST_UPDATE_KEY = "LAST_UPDATE_NAME";

		private static string m_lastError = string.Empty;

		/// <summary>
		/// Start of the names of program updates.
		/// </summary>
		public static string STR_UPDATE_ID
		{
			get { return "AlbumMakerUpdate"; }
		}

		/// <summary>
		/// Why the last check failed (empty when it did not).
		/// </summary>
		public static string LastError
		{
			get { return m_lastError; }
		}

		/// <summary>
		/// Looks for a price update newer than lastPricesName (the name of the last one loaded)
		/// and downloads it into the temp folder under its own name: localPricesPath gets its
		/// path (empty when there is none). False, with message telling why, when the server
		/// can't be read.
		/// </summary>
		public static bool CheckAndUpdateLatestPrices(CommonConfigData config, string lastPricesName, ref string message, ref string localPricesPath)
		{
			return CheckAndDownload(config, lastPricesName, delegate(string name)
			{
				return Matches(name, "Prices", ".dat") && string.Compare(name, "Prices.dat", true, CultureInfo.InvariantCulture) != 0;
			}, ref message, ref localPricesPath);
		}

		/// <summary>
		/// Looks for a content update (a zip that is not a program update) newer than
		/// downloadedConfigName (the name of the last one downloaded) and downloads it into the
		/// temp folder under its own name: zipFilePath gets its path (empty when there is none).
		/// False, with message telling why, when the server can't be read.
		/// </summary>
		public static bool CheckAndUpdateLatestContent(CommonConfigData config, string downloadedConfigName, ref string message, ref string zipFilePath)
		{
			return CheckAndDownload(config, downloadedConfigName, delegate(string name)
			{
				return Matches(name, string.Empty, ".zip") && !Matches(name, STR_UPDATE_ID, ".zip");
			}, ref message, ref zipFilePath);
		}

		/// <summary>
		/// Looks, on the update server of the lab profile (LabConfig.ini) beside the program, for
		/// a program update other than the last one installed, and unpacks it over the program's
		/// folder. True when it was installed: the program must then restart. False when there is
		/// none, or with LastError when it fails.
		/// </summary>
		public static bool CheckAndUpdateLatestVersion()
		{
			string localConfig = Path.Combine(Application.StartupPath, LOCAL_CONFIG_FILE);
			CommonConfigData config = CommonConfigData.GetDefCommonConfig();
			if (!ConfigurationBuilder.ReadLabConfigProfile(Path.Combine(Application.StartupPath, "LabConfig.ini"), new PhotoLabData(), config, null, null))
			{
				m_lastError = string.Empty;
				return false;
			}
			StringBuilder lastUpdate = new StringBuilder(260);
			Win32Api.GetPrivateProfileString("GENERAL", LAST_UPDATE_KEY, string.Empty, lastUpdate, lastUpdate.Capacity, localConfig);
			string message = string.Empty, updatePath = string.Empty;
			bool checkedServer = CheckAndDownload(config, lastUpdate.ToString(), delegate(string name) { return Matches(name, STR_UPDATE_ID, ".zip"); },
				ref message, ref updatePath);
			if (!checkedServer || string.IsNullOrEmpty(updatePath))
			{
				return false;
			}
			try
			{
				if (!new ZipCreator().UnZip(updatePath, Application.StartupPath, true))
				{
					m_lastError = new InvalidDataException(updatePath).Message;
					return false;
				}
				Win32Api.WritePrivateProfileString("GENERAL", LAST_UPDATE_KEY, Path.GetFileName(updatePath), localConfig);
				return true;
			}
			finally
			{
				File.Delete(updatePath);
			}
		}

		/// <summary>
		/// Renames the program update updatePath to its dated name for deadline, STR_UPDATE_ID
		/// followed by the date (see ConfigurationBuilder.GetLastConfigFileName), and gives its
		/// new path (updatePath when it can't be renamed).
		/// </summary>
		public static string RenameUpdateFile(string updatePath, DateTime deadline)
		{
			return ConfigurationBuilder.RenameLastConfigFile(updatePath, STR_UPDATE_ID, Path.GetExtension(updatePath), deadline);
		}

		// True when name starts with start and ends with extension (any case).
		private static bool Matches(string name, string start, string extension)
		{
			return name.StartsWith(start, true, CultureInfo.InvariantCulture) && name.EndsWith(extension, true, CultureInfo.InvariantCulture);
		}

		// Finds the newest file of the server that wanted accepts and, when its name is not
		// lastName, downloads it into the temp folder (localPath). False, with message and
		// LastError, when the server can't be read or the file downloaded.
		private static bool CheckAndDownload(CommonConfigData config, string lastName, Predicate<string> wanted, ref string message, ref string localPath)
		{
			m_lastError = string.Empty;
			localPath = string.Empty;
			if (string.IsNullOrEmpty(config.FtpAddress))
			{
				return false;
			}
			Server server = new Server(config);
			List<string> names = server.ListFiles();
			if (names == null)
			{
				message = m_lastError = server.LastError;
				return false;
			}
			string newest = null;
			DateTime newestTime = DateTime.MinValue;
			foreach (string name in names.FindAll(wanted))
			{
				DateTime time = server.GetFileTime(name);
				if (newest == null || time > newestTime || (time == newestTime && string.CompareOrdinal(name, newest) > 0))
				{
					newest = name;
					newestTime = time;
				}
			}
			if (newest == null || string.Compare(newest, lastName, true, CultureInfo.InvariantCulture) == 0)
			{
				return true;
			}
			string path = Path.Combine(Path.GetTempPath(), newest);
			if (!server.Download(newest, path))
			{
				message = m_lastError = server.LastError;
				return false;
			}
			localPath = path;
			return true;
		}

		// The update server of a configuration: its FTP account, or a web folder.
		private class Server
		{
			private readonly CommonConfigData m_config;
			private readonly FTPAgent m_ftp;
			private string m_lastError = string.Empty;

			public Server(CommonConfigData config)
			{
				m_config = config;
				if (!IsWeb)
				{
					FTPSettings settings = new FTPSettings();
					settings.FTPHost = config.FtpAddress;
					settings.FTPPort = config.FtpPort;
					settings.FTPUserName = config.FtpUser;
					settings.FTPPassword = config.FtpPwd;
					settings.FTPUseRelativePath = config.FtpUseRelativePath;
					m_ftp = FTPAgent.CreateAlbumMakerFTPAgent(settings);
				}
			}

			public string LastError
			{
				get { return m_ftp != null ? m_ftp.LastError : m_lastError; }
			}

			private bool IsWeb
			{
				get { return m_config.FtpAddress.StartsWith("http://", true, CultureInfo.InvariantCulture) || m_config.FtpAddress.StartsWith("https://", true, CultureInfo.InvariantCulture); }
			}

			// Names of the server's files; null when they can't be read.
			public List<string> ListFiles()
			{
				if (m_ftp != null)
				{
					return m_ftp.ListFiles();
				}
				try
				{
					string page;
					using (WebClient client = CreateClient())
					{
						page = client.DownloadString(FolderUri);
					}
					List<string> names = new List<string>();
					foreach (Match link in Regex.Matches(page, "href\\s*=\\s*\"([^\"]+)\"", RegexOptions.IgnoreCase))
					{
						string name = Uri.UnescapeDataString(link.Groups[1].Value);
						if (name.IndexOfAny(new char[] { '/', '?', '#', ':' }) < 0 && !names.Contains(name))
						{
							names.Add(name);
						}
					}
					return names;
				}
				catch (Exception ex)
				{
					m_lastError = ex.Message;
					return null;
				}
			}

			// When name was last changed on the server; DateTime.MinValue when unknown.
			public DateTime GetFileTime(string name)
			{
				if (m_ftp != null)
				{
					return m_ftp.GetFileTime(name);
				}
				try
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(FolderUri, Uri.EscapeDataString(name)));
					request.Method = "HEAD";
					request.Credentials = Credentials;
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					{
						return response.LastModified;
					}
				}
				catch (Exception)
				{
					return DateTime.MinValue;
				}
			}

			// Downloads name to localPath; false when it can't (no partial file is left).
			public bool Download(string name, string localPath)
			{
				if (m_ftp != null)
				{
					return m_ftp.Download(name, localPath);
				}
				try
				{
					using (WebClient client = CreateClient())
					{
						client.DownloadFile(new Uri(FolderUri, Uri.EscapeDataString(name)), localPath);
					}
					return true;
				}
				catch (Exception ex)
				{
					m_lastError = ex.Message;
					if (File.Exists(localPath))
					{
						File.Delete(localPath);
					}
					return false;
				}
			}

			private Uri FolderUri
			{
				get { return new Uri(m_config.FtpAddress.EndsWith("/") ? m_config.FtpAddress : m_config.FtpAddress + "/"); }
			}

			private ICredentials Credentials
			{
				get { return string.IsNullOrEmpty(m_config.FtpUser) ? null : new NetworkCredential(m_config.FtpUser, m_config.FtpPwd); }
			}

			private WebClient CreateClient()
			{
				WebClient client = new WebClient();
				client.Credentials = Credentials;
				return client;
			}
		}
	}
}
