using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The FTP uploader's connection settings, kept in the FTP_SETTINGS section of its file
	/// FTPConfig.ini. One instance, Config, holds them for the program.
	/// </summary>
	public class GlobalFTPUploaderLocalConfig
	{
		private const string SECTION = "FTP_SETTINGS";

		private static string m_ftpConfigFile = string.Empty;
		private static GlobalFTPUploaderLocalConfig m_config = new GlobalFTPUploaderLocalConfig();

		protected string m_ftpHostName = string.Empty;
		protected string m_ftpUserName = string.Empty;
		protected string m_ftpPassword = string.Empty;
		protected FTPSettings.ConnectionMode m_ftpConnectMode = FTPSettings.ConnectionMode.cmNoDataPortControlled;
		protected int m_ftpPort = 21;
		protected int m_ftpLowPort = 0;
		protected int m_ftpHighPort = 0;

		/// <summary>Path of the uploader's settings file.</summary>
		public static string FTPConfigFile
		{
			get { return m_ftpConfigFile; }
			set { m_ftpConfigFile = value; }
		}
		/// <summary>The program's uploader settings.</summary>
		public static GlobalFTPUploaderLocalConfig Config
		{
			get { return m_config; }
		}

		/// <summary>FTP server host name.</summary>
		public string FTPHostName
		{
			get { return m_ftpHostName; }
		}
		/// <summary>FTP user name.</summary>
		public string FTPUserName
		{
			get { return m_ftpUserName; }
		}
		/// <summary>FTP password.</summary>
		public string FTPPassword
		{
			get { return m_ftpPassword; }
		}
		/// <summary>How the data connection's port is chosen.</summary>
		public FTPSettings.ConnectionMode FTPConnectMode
		{
			get { return m_ftpConnectMode; }
		}
		/// <summary>Control port.</summary>
		public int FTPPort
		{
			get { return m_ftpPort; }
		}
		/// <summary>Lowest data port of the range (data-port-controlled mode).</summary>
		public int FTPLowPort
		{
			get { return m_ftpLowPort; }
		}
		/// <summary>Highest data port of the range (data-port-controlled mode).</summary>
		public int FTPHighPort
		{
			get { return m_ftpHighPort; }
		}

		/// <summary>
		/// Reads the settings from FTPConfigFile; false when the file does not exist.
		/// </summary>
		public bool ReadLocalConfig()
		{
			if (string.IsNullOrEmpty(m_ftpConfigFile) || !System.IO.File.Exists(Win32Api.ToLocalPath(m_ftpConfigFile)))
			{
				return false;
			}
			m_ftpHostName = AlbumMakerCommonConfig.ReadString(SECTION, "HOST_NAME", string.Empty, m_ftpConfigFile);
			m_ftpUserName = AlbumMakerCommonConfig.ReadString(SECTION, "USER_NAME", string.Empty, m_ftpConfigFile);
			m_ftpPassword = AlbumMakerCommonConfig.ReadString(SECTION, "PASSWORD", string.Empty, m_ftpConfigFile);
			m_ftpConnectMode = (FTPSettings.ConnectionMode)AlbumMakerCommonConfig.ReadInt(SECTION, "CONNECT_MODE", (int)FTPSettings.ConnectionMode.cmNoDataPortControlled, m_ftpConfigFile);
			m_ftpPort = AlbumMakerCommonConfig.ReadInt(SECTION, "PORT", 21, m_ftpConfigFile);
			m_ftpLowPort = AlbumMakerCommonConfig.ReadInt(SECTION, "LOW_PORT", 0, m_ftpConfigFile);
			m_ftpHighPort = AlbumMakerCommonConfig.ReadInt(SECTION, "HIGH_PORT", 0, m_ftpConfigFile);
			return true;
		}
	}
}
