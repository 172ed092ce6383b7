using System.Globalization;
using System.IO;
using System.Text;

using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The lab's shared settings file AlbumMakerCommonConfig.ini (in the common config folder):
	/// photo sharing, thumbnail size, the FTP file name separators and the order number format.
	/// A key missing from the file keeps its default.
	/// </summary>
	public static class AlbumMakerCommonConfig
	{
		private const string SECTION = "COMMON_CONFIG";

		private static bool m_photoshareWorkflow = false;
		private static int m_maxThumbnailSide = 1024;
		private static char m_ftpSeparatorA = '_';
		private static char m_ftpSeparatorB = '~';
		private static int m_orderIdBaseNum = 36;
		private static int m_orderIdCharLength = 5;
		private static int m_orderIdDateBaseNum = 36;
		private static int m_orderIdDateCharLength = 3;

		/// <summary>Pictures may come from the photo sharing service.</summary>
		public static bool PhotoshareWorkflow
		{
			get { return m_photoshareWorkflow; }
		}
		/// <summary>Longest side, in pixels, of the pictures' preview copies.</summary>
		public static int MaxThumbnailSide
		{
			get { return m_maxThumbnailSide; }
		}
		/// <summary>First separator of the parts of an uploaded file's name.</summary>
		public static char FtpSeparatorA
		{
			get { return m_ftpSeparatorA; }
		}
		/// <summary>Separator ending the order number in an uploaded file's name.</summary>
		public static char FtpSeparatorB
		{
			get { return m_ftpSeparatorB; }
		}
		/// <summary>Number base of the order number's time part.</summary>
		public static int OrderIdBaseNum
		{
			get { return m_orderIdBaseNum; }
		}
		/// <summary>Length, in characters, of the order number's time part.</summary>
		public static int OrderIdCharLength
		{
			get { return m_orderIdCharLength; }
		}
		/// <summary>Number base of the order number's date part.</summary>
		public static int OrderIdDateBaseNum
		{
			get { return m_orderIdDateBaseNum; }
		}
		/// <summary>Length, in characters, of the order number's date part.</summary>
		public static int OrderIdDateCharLength
		{
			get { return m_orderIdDateCharLength; }
		}

		/// <summary>
		/// Reads the settings from fileName; keys it lacks keep their values. False when the file
		/// does not exist.
		/// </summary>
		public static bool LoadConfig(string fileName)
		{
			m_photoshareWorkflow = ReadInt(SECTION, "PHOTOSHARE_WORKFLOW", m_photoshareWorkflow ? 1 : 0, fileName) != 0;
			m_maxThumbnailSide = ReadInt(SECTION, "MAX_THUMBNAIL_SIDE", m_maxThumbnailSide, fileName);
			m_ftpSeparatorA = ReadChar(SECTION, "FTP_SEPARATOR_A", m_ftpSeparatorA, fileName);
			m_ftpSeparatorB = ReadChar(SECTION, "FTP_SEPARATOR_B", m_ftpSeparatorB, fileName);
			m_orderIdBaseNum = ReadInt(SECTION, "ORDER_ID_BASE_NUM", m_orderIdBaseNum, fileName);
			m_orderIdCharLength = ReadInt(SECTION, "ORDER_ID_CHAR_LENGTH", m_orderIdCharLength, fileName);
			m_orderIdDateBaseNum = ReadInt(SECTION, "ORDER_ID_DATE_BASE_NUM", m_orderIdDateBaseNum, fileName);
			m_orderIdDateCharLength = ReadInt(SECTION, "ORDER_ID_DATE_CHAR_LENGTH", m_orderIdDateCharLength, fileName);
			return File.Exists(Win32Api.ToLocalPath(fileName));
		}

		/// <summary>
		/// Writes every setting to fileName.
		/// </summary>
		public static void SaveConfig(string fileName)
		{
			WriteInt(SECTION, "PHOTOSHARE_WORKFLOW", m_photoshareWorkflow ? 1 : 0, fileName);
			WriteInt(SECTION, "MAX_THUMBNAIL_SIDE", m_maxThumbnailSide, fileName);
			Win32Api.WritePrivateProfileString(SECTION, "FTP_SEPARATOR_A", m_ftpSeparatorA.ToString(), fileName);
			Win32Api.WritePrivateProfileString(SECTION, "FTP_SEPARATOR_B", m_ftpSeparatorB.ToString(), fileName);
			WriteInt(SECTION, "ORDER_ID_BASE_NUM", m_orderIdBaseNum, fileName);
			WriteInt(SECTION, "ORDER_ID_CHAR_LENGTH", m_orderIdCharLength, fileName);
			WriteInt(SECTION, "ORDER_ID_DATE_BASE_NUM", m_orderIdDateBaseNum, fileName);
			WriteInt(SECTION, "ORDER_ID_DATE_CHAR_LENGTH", m_orderIdDateCharLength, fileName);
		}

		/// <summary>
		/// The value of key in section of an INI file, or defaultValue when it is missing. Shared
		/// by the INI files of this namespace.
		/// </summary>
		internal static string ReadString(string section, string key, string defaultValue, string fileName)
		{
			StringBuilder value = new StringBuilder(2048);
			Win32Api.GetPrivateProfileString(section, key, defaultValue, value, value.Capacity, fileName);
			return value.ToString();
		}

		/// <summary>The integer value of key in section of an INI file, or defaultValue.</summary>
		internal static int ReadInt(string section, string key, int defaultValue, string fileName)
		{
			return (int)Win32Api.GetPrivateProfileInt(section, key, defaultValue, fileName);
		}

		/// <summary>Writes an integer value to an INI file.</summary>
		internal static void WriteInt(string section, string key, int value, string fileName)
		{
			Win32Api.WritePrivateProfileString(section, key, value.ToString(CultureInfo.InvariantCulture), fileName);
		}

		private static char ReadChar(string section, string key, char defaultValue, string fileName)
		{
			string value = ReadString(section, key, defaultValue.ToString(), fileName);
			return value.Length > 0 ? value[0] : defaultValue;
		}
	}
}
