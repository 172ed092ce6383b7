using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The FTP downloader's settings file (FtpDownloader.ini): the lab's FTP connection, the order
	/// zip password and the albums folder, in its FTP_DOWNLOADER section.
	/// </summary>
	public class FTPDownloaderLocalConfig
	{
		private const string SECTION = "FTP_DOWNLOADER";

		protected string m_configFile;

		/// <summary>The settings file configFile.</summary>
		public FTPDownloaderLocalConfig(string configFile)
		{
			m_configFile = configFile;
		}

		/// <summary>
		/// Fills config's FTP connection, zip password and albums folder from the file; keys it
		/// lacks keep config's values. False when the file does not exist.
		/// </summary>
		public bool ReadLocalConfig(CommonConfigData config)
		{
			if (!System.IO.File.Exists(Win32Api.ToLocalPath(m_configFile)))
			{
				return false;
			}
			config.FtpAddress = AlbumMakerCommonConfig.ReadString(SECTION, "FTP_ADDRESS", config.FtpAddress, m_configFile);
			config.FtpPort = AlbumMakerCommonConfig.ReadInt(SECTION, "FTP_PORT", config.FtpPort, m_configFile);
			config.FtpUser = AlbumMakerCommonConfig.ReadString(SECTION, "FTP_USER", config.FtpUser, m_configFile);
			config.FtpPwd = AlbumMakerCommonConfig.ReadString(SECTION, "FTP_PASSWORD", config.FtpPwd, m_configFile);
			config.FtpUseRelativePath = AlbumMakerCommonConfig.ReadInt(SECTION, "FTP_USE_RELATIVE_PATH", config.FtpUseRelativePath ? 1 : 0, m_configFile) != 0;
			config.ZipPassword = AlbumMakerCommonConfig.ReadString(SECTION, "ZIP_PASSWORD", config.ZipPassword, m_configFile);
			config.AlbumBaseFolder = AlbumMakerCommonConfig.ReadString(SECTION, "ALBUM_BASE_FOLDER", config.AlbumBaseFolder, m_configFile);
			return true;
		}

		/// <summary>
		/// Writes config's FTP connection, zip password and albums folder to the file.
		/// </summary>
		public void WriteLocalConfig(CommonConfigData config)
		{
			Win32Api.WritePrivateProfileString(SECTION, "FTP_ADDRESS", config.FtpAddress, m_configFile);
			AlbumMakerCommonConfig.WriteInt(SECTION, "FTP_PORT", config.FtpPort, m_configFile);
			Win32Api.WritePrivateProfileString(SECTION, "FTP_USER", config.FtpUser, m_configFile);
			Win32Api.WritePrivateProfileString(SECTION, "FTP_PASSWORD", config.FtpPwd, m_configFile);
			AlbumMakerCommonConfig.WriteInt(SECTION, "FTP_USE_RELATIVE_PATH", config.FtpUseRelativePath ? 1 : 0, m_configFile);
			Win32Api.WritePrivateProfileString(SECTION, "ZIP_PASSWORD", config.ZipPassword, m_configFile);
			Win32Api.WritePrivateProfileString(SECTION, "ALBUM_BASE_FOLDER", config.AlbumBaseFolder, m_configFile);
		}
	}
}
