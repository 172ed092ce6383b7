using System;
using System.IO;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The lab's common configuration: the data folders, language, unit, currency, picture
	/// quality of sent orders and the FTP account. Lab users read it from the database, clients
	/// start from GetDefCommonConfig and the lab profile (LabConfig.ini) overwrites it.
	/// </summary>
	public class CommonConfigData
	{
		/// <summary>
		/// Name of the subfolder of the background folder that holds the low-res copies.
		/// </summary>
		public const string BG_LOWRES_FOLDER = "LowRes";

		protected string m_commonFolder = ".";
		protected string m_commonConfigFolder = "Config";
		protected string m_commonDataFolder = "Data";
		protected string m_albumBaseFolder = "Albums";
		protected string m_albumFolder = "AlbumTypes";
		protected string m_templateSetFolder = "TemplateSets";
		protected string m_backgroundFolder = "Backgrounds";
		protected string m_clipartFolder = "Cliparts";
		protected string m_frameFolder = "Frames";
		protected string m_maskFolder = "Masks";
		protected string m_effectFolder = "Effects";
		protected string m_packageFolder = "Packages";
		protected string m_specialFolder = "Special";
		protected string m_compositeBaseFolder = "Composite";
		protected string m_resourceFolder = "Resources";
		protected string m_tempFolder = "Temp";
		protected string m_langFolder = "Lang";
		protected string m_skinsFolder = "Skins";
		protected string m_configsFolder = "Configs";
		protected string m_versionsFolder = "Versions";
		protected string m_lang = "English";
		protected string m_currency = string.Empty;
		protected UnitTypes m_unit = UnitTypes.Centimeters;
		protected long m_lowDPI = 100;
		protected long m_mediumDPI = 200;
		protected long m_sentPicDPI = 300;
		protected long m_sentPicJpgCompression = 90;
		protected string m_zipPassword = string.Empty;
		protected string m_ftpAddress = string.Empty;
		protected int m_ftpPort = 21;
		protected string m_ftpUser = string.Empty;
		protected string m_ftpPwd = string.Empty;
		protected bool m_ftpUseRelativePath = false;
		protected string m_ftpPayDir = string.Empty;
		protected string m_ftpPayResultDir = string.Empty;
		protected string m_smtpServer = string.Empty;
		protected int m_smtpPort = 25;

		/// <summary>
		/// The default configuration: every folder is named relative to the program folder.
		/// </summary>
		public static CommonConfigData GetDefCommonConfig()
		{
			return new CommonConfigData();
		}

		/// <summary>
		/// Returns folder unchanged when it is empty or rooted, else folder under baseFolder.
		/// Backslashes are turned into this system's separator.
		/// </summary>
		public static string RelativeToAbsoluteFolder(string folder, string baseFolder)
		{
			if (string.IsNullOrEmpty(folder))
			{
				return folder;
			}
			folder = folder.Replace('\\', Path.DirectorySeparatorChar);
			if (Path.IsPathRooted(folder))
			{
				return folder;
			}
			return Path.GetFullPath(Path.Combine(baseFolder, folder));
		}

		/// <summary>
		/// Makes every relative folder of the configuration absolute under baseFolder.
		/// </summary>
		public void RelativeToAbsoluteFolders(string baseFolder)
		{
			m_commonFolder = RelativeToAbsoluteFolder(m_commonFolder, baseFolder);
			m_commonConfigFolder = RelativeToAbsoluteFolder(m_commonConfigFolder, baseFolder);
			m_commonDataFolder = RelativeToAbsoluteFolder(m_commonDataFolder, baseFolder);
			m_albumBaseFolder = RelativeToAbsoluteFolder(m_albumBaseFolder, baseFolder);
			m_albumFolder = RelativeToAbsoluteFolder(m_albumFolder, baseFolder);
			m_templateSetFolder = RelativeToAbsoluteFolder(m_templateSetFolder, baseFolder);
			m_backgroundFolder = RelativeToAbsoluteFolder(m_backgroundFolder, baseFolder);
			m_clipartFolder = RelativeToAbsoluteFolder(m_clipartFolder, baseFolder);
			m_frameFolder = RelativeToAbsoluteFolder(m_frameFolder, baseFolder);
			m_maskFolder = RelativeToAbsoluteFolder(m_maskFolder, baseFolder);
			m_effectFolder = RelativeToAbsoluteFolder(m_effectFolder, baseFolder);
			m_packageFolder = RelativeToAbsoluteFolder(m_packageFolder, baseFolder);
			m_specialFolder = RelativeToAbsoluteFolder(m_specialFolder, baseFolder);
			m_compositeBaseFolder = RelativeToAbsoluteFolder(m_compositeBaseFolder, baseFolder);
			m_resourceFolder = RelativeToAbsoluteFolder(m_resourceFolder, baseFolder);
			m_tempFolder = RelativeToAbsoluteFolder(m_tempFolder, baseFolder);
			m_langFolder = RelativeToAbsoluteFolder(m_langFolder, baseFolder);
			m_skinsFolder = RelativeToAbsoluteFolder(m_skinsFolder, baseFolder);
			m_configsFolder = RelativeToAbsoluteFolder(m_configsFolder, baseFolder);
			m_versionsFolder = RelativeToAbsoluteFolder(m_versionsFolder, baseFolder);
		}

		/// <summary>
		/// Root folder of the shared program data.
		/// </summary>
		public string CommonFolder
		{
			get { return m_commonFolder; }
			set { m_commonFolder = value; }
		}
		/// <summary>
		/// Folder of the shared ini files (AlbumMakerCommonConfig.ini, ShipmentMethodFile.ini).
		/// </summary>
		public string CommonConfigFolder
		{
			get { return m_commonConfigFolder; }
			set { m_commonConfigFolder = value; }
		}
		/// <summary>
		/// Folder of the lab's shared data files (Prices.dat).
		/// </summary>
		public string CommonDataFolder
		{
			get { return m_commonDataFolder; }
			set { m_commonDataFolder = value; }
		}
		/// <summary>
		/// Folder of the album orders.
		/// </summary>
		public string AlbumBaseFolder
		{
			get { return m_albumBaseFolder; }
			set { m_albumBaseFolder = value; }
		}
		/// <summary>
		/// Folder of the album types (products), one subfolder each.
		/// </summary>
		public string AlbumFolder
		{
			get { return m_albumFolder; }
			set { m_albumFolder = value; }
		}
		/// <summary>
		/// Folder of the template sets, one subfolder each.
		/// </summary>
		public string TemplateSetFolder
		{
			get { return m_templateSetFolder; }
			set { m_templateSetFolder = value; }
		}
		/// <summary>
		/// Folder of the backgrounds (in lab mode, their low-res copies once started).
		/// </summary>
		public string BackgroundFolder
		{
			get { return m_backgroundFolder; }
			set { m_backgroundFolder = value; }
		}
		/// <summary>
		/// Folder of the cliparts.
		/// </summary>
		public string ClipartFolder
		{
			get { return m_clipartFolder; }
			set { m_clipartFolder = value; }
		}
		/// <summary>
		/// Folder of the frames.
		/// </summary>
		public string FrameFolder
		{
			get { return m_frameFolder; }
			set { m_frameFolder = value; }
		}
		/// <summary>
		/// Folder of the masks.
		/// </summary>
		public string MaskFolder
		{
			get { return m_maskFolder; }
			set { m_maskFolder = value; }
		}
		/// <summary>
		/// Folder of the effects.
		/// </summary>
		public string EffectFolder
		{
			get { return m_effectFolder; }
			set { m_effectFolder = value; }
		}
		/// <summary>
		/// Folder of the template packages of the template engine.
		/// </summary>
		public string PackageFolder
		{
			get { return m_packageFolder; }
			set { m_packageFolder = value; }
		}
		/// <summary>
		/// Folder of the special elements of the template engine.
		/// </summary>
		public string SpecialFolder
		{
			get { return m_specialFolder; }
			set { m_specialFolder = value; }
		}
		/// <summary>
		/// Folder of the composite elements of the template engine.
		/// </summary>
		public string CompositeBaseFolder
		{
			get { return m_compositeBaseFolder; }
			set { m_compositeBaseFolder = value; }
		}
		/// <summary>
		/// Folder of the shared resources.
		/// </summary>
		public string ResourceFolder
		{
			get { return m_resourceFolder; }
			set { m_resourceFolder = value; }
		}
		/// <summary>
		/// Folder for temporary files.
		/// </summary>
		public string TempFolder
		{
			get { return m_tempFolder; }
			set { m_tempFolder = value; }
		}
		/// <summary>
		/// Folder of the languages, one subfolder each.
		/// </summary>
		public string LangFolder
		{
			get { return m_langFolder; }
			set { m_langFolder = value; }
		}
		/// <summary>
		/// Folder of the skins, one subfolder each.
		/// </summary>
		public string SkinsFolder
		{
			get { return m_skinsFolder; }
			set { m_skinsFolder = value; }
		}
		/// <summary>
		/// Folder of the configurations, one subfolder each.
		/// </summary>
		public string ConfigsFolder
		{
			get { return m_configsFolder; }
			set { m_configsFolder = value; }
		}
		/// <summary>
		/// Folder of the customer versions, one subfolder each.
		/// </summary>
		public string VersionsFolder
		{
			get { return m_versionsFolder; }
			set { m_versionsFolder = value; }
		}
		/// <summary>
		/// Language (name of its folder under LangFolder).
		/// </summary>
		public string Lang
		{
			get { return m_lang; }
			set { m_lang = value; }
		}
		/// <summary>
		/// Currency the prices are shown in.
		/// </summary>
		public string Currency
		{
			get { return m_currency; }
			set { m_currency = value; }
		}
		/// <summary>
		/// Unit of the sizes shown to the user.
		/// </summary>
		public UnitTypes Unit
		{
			get { return m_unit; }
			set { m_unit = value; }
		}
		/// <summary>
		/// Resolution under which a picture is printed badly (critical warning).
		/// </summary>
		public long LowDPI
		{
			get { return m_lowDPI; }
			set { m_lowDPI = value; }
		}
		/// <summary>
		/// Resolution under which a picture is printed less well (minor warning).
		/// </summary>
		public long MediumDPI
		{
			get { return m_mediumDPI; }
			set { m_mediumDPI = value; }
		}
		/// <summary>
		/// Resolution the pictures of an order are reduced to when sent.
		/// </summary>
		public long SentPicDPI
		{
			get { return m_sentPicDPI; }
			set { m_sentPicDPI = value; }
		}
		/// <summary>
		/// JPEG quality (0-100) of the pictures sent with an order.
		/// </summary>
		public long SentPicJpgCompression
		{
			get { return m_sentPicJpgCompression; }
			set { m_sentPicJpgCompression = value; }
		}
		/// <summary>
		/// Password of the zipped order.
		/// </summary>
		public string ZipPassword
		{
			get { return m_zipPassword; }
			set { m_zipPassword = value; }
		}
		/// <summary>
		/// Host of the lab's FTP server.
		/// </summary>
		public string FtpAddress
		{
			get { return m_ftpAddress; }
			set { m_ftpAddress = value; }
		}
		/// <summary>
		/// Port of the lab's FTP server.
		/// </summary>
		public int FtpPort
		{
			get { return m_ftpPort; }
			set { m_ftpPort = value; }
		}
		/// <summary>
		/// User on the lab's FTP server.
		/// </summary>
		public string FtpUser
		{
			get { return m_ftpUser; }
			set { m_ftpUser = value; }
		}
		/// <summary>
		/// Password on the lab's FTP server.
		/// </summary>
		public string FtpPwd
		{
			get { return m_ftpPwd; }
			set { m_ftpPwd = value; }
		}
		/// <summary>
		/// True when the FTP folders are relative to the login folder.
		/// </summary>
		public bool FtpUseRelativePath
		{
			get { return m_ftpUseRelativePath; }
			set { m_ftpUseRelativePath = value; }
		}
		/// <summary>
		/// FTP folder the payment files are uploaded to.
		/// </summary>
		public string FtpPayDir
		{
			get { return m_ftpPayDir; }
			set { m_ftpPayDir = value; }
		}
		/// <summary>
		/// FTP folder the payment results are downloaded from.
		/// </summary>
		public string FtpPayResultDir
		{
			get { return m_ftpPayResultDir; }
			set { m_ftpPayResultDir = value; }
		}
		/// <summary>
		/// SMTP server the lab's mail is sent through.
		/// </summary>
		public string SmtpServer
		{
			get { return m_smtpServer; }
			set { m_smtpServer = value; }
		}
		/// <summary>
		/// Port of the SMTP server.
		/// </summary>
		public int SmtpPort
		{
			get { return m_smtpPort; }
			set { m_smtpPort = value; }
		}
	}
}
