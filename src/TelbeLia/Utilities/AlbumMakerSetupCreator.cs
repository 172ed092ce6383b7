using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Makes the packages of a customer version (a folder of the versions folder whose files go
	/// beside the program: its LabConfig.ini, AlbumMaker.ini ...) into its Publish folder, as zips:
	/// the setup (program, content, version files), program updates and content updates; and
	/// applies an unpacked content update to an installation. A content package holds the content
	/// folders under the names of the default configuration (the album types in "Albums") and
	/// the files that go beside the program at its top.
	/// </summary>
	public class AlbumMakerSetupCreator
	{
		/// <summary>
		/// How the making of a package ended.
		/// </summary>
		public enum Result
		{
			/// <summary>The package was made.</summary>
			Success,
			/// <summary>The package could not be made.</summary>
			Error
		}

		/// <summary>
		/// Prepares pages for the Mac version of the program, which shows only RTF texts: plain
		/// text elements are turned into RTF text elements.
		/// </summary>
		public static class AlbumMakerMacSetupCreator
		{
			private static RichTextBox m_converter;

			/// <summary>
			/// Makes the converter ConvertTextsToRtf uses.
			/// </summary>
			public static void InitTextConvertor()
			{
				if (m_converter == null)
				{
					m_converter = new RichTextBox();
				}
			}

			/// <summary>
			/// Replaces each plain text element of template by an RTF text element of the same
			/// place, size, rotation, order and look (font, colour, alignment, background);
			/// hasTextElements is set when there was one. A null template is passed over.
			/// </summary>
			public static void ConvertTextsToRtf(TemplateFileSingle template, ref bool hasTextElements)
			{
				if (template == null)
				{
					return;
				}
				InitTextConvertor();
				for (int i = 0; i < template.Elements.Count; i++)
				{
					TxtInstance text = template.Elements[i] as TxtInstance;
					if (text == null)
					{
						continue;
					}
					RTFTextInstance rtf = new RTFTextInstance();
					rtf.Copy(text);
					m_converter.Clear();
					m_converter.Text = text.Text;
					m_converter.SelectAll();
					m_converter.SelectionFont = text.Font;
					m_converter.SelectionColor = text.ForeColor;
					m_converter.SelectionAlignment = text.Alignment == TextAlignTypes.TextAlignType_Center ? HorizontalAlignment.Center
						: text.Alignment == TextAlignTypes.TextAlignType_Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
					rtf.Text = m_converter.Rtf;
					rtf.SimpleText = text.Text;
					rtf.AutoFont = text.AutoFontSize;
					template.Elements[i] = rtf;
					hasTextElements = true;
				}
			}
		}

		/// <summary>Subfolder of a customer version that receives its packages.</summary>
		public const string PUBLISH_FOLDER = "Publish";
		private const string LAST_CONTENT_KEY = "LAST_CONTENT_UPDATE";
		private const string TIME_FORMAT = "yyyyMMddHHmmss";
		private const string PRICES_FILE = "Prices.dat";
		private const string LOCAL_CONFIG_FILE = "AlbumMaker.ini";

		protected CustomerVersionConfig m_versionConfig;
		protected CommonConfigData m_config;
		protected string m_outputFolder;

		/// <summary>
		/// Works on the content folders of config: makes the packages of versionConfig (null when
		/// none is made) into outputFolder.
		/// </summary>
		public AlbumMakerSetupCreator(CustomerVersionConfig versionConfig, CommonConfigData config, string outputFolder)
		{
			m_versionConfig = versionConfig;
			m_config = config;
			m_outputFolder = outputFolder;
		}

		#region Customer version packages

		/// <summary>
		/// Makes the setup of the version: the program, its content and the version's files
		/// (with the prices when the version shows them), Publish\Setup\Setup.zip. saveHistory
		/// makes it the base of the next content update; checkFolderSharing first checks that no
		/// content file is in use elsewhere.
		/// </summary>
		public static Result CreateSetup(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory, out string setupPath, out DateTime deadline)
		{
			deadline = DateTime.Now;
			return Create(versionConfig, checkFolderSharing, saveHistory, deadline, out setupPath,
				delegate(AlbumMakerSetupCreator creator, string stage)
				{
					creator.CopyProgram(stage);
					creator.CopyContent(stage, true, DateTime.MinValue);
					creator.CopyVersionFiles(stage, true);
				}, "Setup", "Setup");
		}

		/// <summary>
		/// Makes the program updates of the version: with its files (updatePath, in
		/// Publish\Update) and the program alone (softwareUpdatePath, in Publish\Software).
		/// No content goes in, so checkFolderSharing has nothing to check.
		/// </summary>
		public static Result CreateSoftwareUpdate(CustomerVersionConfig versionConfig, bool checkFolderSharing, out string updatePath, out string softwareUpdatePath, out DateTime deadline)
		{
			deadline = DateTime.Now;
			softwareUpdatePath = string.Empty;
			Result result = Create(versionConfig, false, false, deadline, out updatePath,
				delegate(AlbumMakerSetupCreator creator, string stage)
				{
					creator.CopyProgram(stage);
					creator.CopyVersionFiles(stage, false);
				}, "Update", "Update");
			if (result == Result.Success)
			{
				result = Create(versionConfig, false, false, deadline, out softwareUpdatePath,
					delegate(AlbumMakerSetupCreator creator, string stage) { creator.CopyProgram(stage); }, "Software", "Update");
			}
			return result;
		}

		/// <summary>
		/// Makes the full content updates of the version: the content with the version's files
		/// (and prices), configPath in Publish\Full, and the content alone, cdoConfigPath in
		/// Publish\Web. Both are named after the version.
		/// </summary>
		public static Result CreateFullContentUpdate(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory, out string configPath, out string cdoConfigPath, out DateTime deadline)
		{
			deadline = DateTime.Now;
			cdoConfigPath = string.Empty;
			Result result = Create(versionConfig, checkFolderSharing, saveHistory, deadline, out configPath,
				delegate(AlbumMakerSetupCreator creator, string stage)
				{
					creator.CopyContent(stage, false, DateTime.MinValue);
					creator.CopyVersionFiles(stage, false);
				}, "Full", versionConfig.DefaultName);
			if (result == Result.Success)
			{
				result = Create(versionConfig, false, false, deadline, out cdoConfigPath,
					delegate(AlbumMakerSetupCreator creator, string stage) { creator.CopyContent(stage, false, DateTime.MinValue); }, "Web", versionConfig.DefaultName);
			}
			return result;
		}

		/// <summary>
		/// Makes the content update of what was added or changed since the last package saved in
		/// the history (everything when there is none), with the version's files: configPath in
		/// Publish\Additions, named after the version.
		/// </summary>
		public static Result CreateContentUpdate(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory, out string configPath, out DateTime deadline)
		{
			deadline = DateTime.Now;
			DateTime since = GetLastContentTime(versionConfig);
			return Create(versionConfig, checkFolderSharing, saveHistory, deadline, out configPath,
				delegate(AlbumMakerSetupCreator creator, string stage)
				{
					creator.CopyContent(stage, false, since);
					creator.CopyVersionFiles(stage, false);
				}, "Additions", versionConfig.DefaultName);
		}

		// Makes a package: fill puts its files into a stage folder, zipped into
		// Publish\<folder>\<name>.zip of the version (path). The lab configuration is read from
		// the lab database.
		private static Result Create(CustomerVersionConfig versionConfig, bool checkFolderSharing, bool saveHistory, DateTime deadline,
			out string path, Action<AlbumMakerSetupCreator, string> fill, string folder, string name)
		{
			path = string.Empty;
			string stage = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			try
			{
				CommonConfigData config = ReadLabConfig();
				if (config == null)
				{
					return Result.Error;
				}
				AlbumMakerSetupCreator creator = new AlbumMakerSetupCreator(versionConfig, config,
					Path.Combine(Path.Combine(versionConfig.ConfigFolder, PUBLISH_FOLDER), folder));
				if (checkFolderSharing && !creator.CheckContentFree())
				{
					return Result.Error;
				}
				Directory.CreateDirectory(stage);
				fill(creator, stage);
				Directory.CreateDirectory(creator.m_outputFolder);
				string zipPath = Path.Combine(creator.m_outputFolder, name + ".zip");
				new ZipCreator().CreateZip(zipPath, stage, string.Empty, false, null, false);
				if (saveHistory)
				{
					Win32Api.WritePrivateProfileString(ConfigurationConfig.SECTION, LAST_CONTENT_KEY,
						deadline.ToString(TIME_FORMAT, CultureInfo.InvariantCulture), GetVersionFile(versionConfig));
				}
				path = zipPath;
				return Result.Success;
			}
			catch (Exception)
			{
				return Result.Error;
			}
			finally
			{
				if (Directory.Exists(stage))
				{
					Directory.Delete(stage, true);
				}
			}
		}

		// The lab's configuration, its folders under the program folder; null when it can't be
		// read.
		private static CommonConfigData ReadLabConfig()
		{
			DBDatabase database = new DBDatabase();
			if (!database.Open())
			{
				return null;
			}
			using (database.Handle)
			{
				CommonConfigData config = new CommonConfigData();
				if (!new DBCommonConfig(database.Handle).ReadConfig(config))
				{
					return null;
				}
				config.RelativeToAbsoluteFolders(Application.StartupPath);
				return config;
			}
		}

		private static string GetVersionFile(CustomerVersionConfig versionConfig)
		{
			return Path.Combine(versionConfig.ConfigFolder, ConfigurationConfig.CONFIG_FILE_NAME);
		}

		// When the last package saved in the history of the version was made.
		private static DateTime GetLastContentTime(CustomerVersionConfig versionConfig)
		{
			StringBuilder value = new StringBuilder(64);
			Win32Api.GetPrivateProfileString(ConfigurationConfig.SECTION, LAST_CONTENT_KEY, string.Empty, value, value.Capacity, GetVersionFile(versionConfig));
			DateTime time;
			return DateTime.TryParseExact(value.ToString(), TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.MinValue;
		}

		// The content folders: their names in a content package, in a setup, and the folder of
		// the configuration.
		protected string[,] GetContentFolders()
		{
			CommonConfigData names = CommonConfigData.GetDefCommonConfig();
			string backgrounds = m_config.BackgroundFolder;
			if (string.Compare(Path.GetFileName(backgrounds), CommonConfigData.BG_LOWRES_FOLDER, true, CultureInfo.InvariantCulture) == 0)
			{
				// A lab's running configuration points at the low-res copies.
				backgrounds = Path.GetDirectoryName(backgrounds);
			}
			return new string[,]
			{
				{ "Albums", names.AlbumFolder, m_config.AlbumFolder },
				{ names.TemplateSetFolder, names.TemplateSetFolder, m_config.TemplateSetFolder },
				{ names.BackgroundFolder, names.BackgroundFolder, backgrounds },
				{ names.ClipartFolder, names.ClipartFolder, m_config.ClipartFolder },
				{ names.FrameFolder, names.FrameFolder, m_config.FrameFolder },
				{ names.MaskFolder, names.MaskFolder, m_config.MaskFolder },
				{ names.EffectFolder, names.EffectFolder, m_config.EffectFolder },
				{ names.PackageFolder, names.PackageFolder, m_config.PackageFolder },
				{ names.SpecialFolder, names.SpecialFolder, m_config.SpecialFolder },
				{ names.CompositeBaseFolder, names.CompositeBaseFolder, m_config.CompositeBaseFolder },
				{ names.ResourceFolder, names.ResourceFolder, m_config.ResourceFolder },
				{ names.LangFolder, names.LangFolder, m_config.LangFolder },
				{ names.SkinsFolder, names.SkinsFolder, m_config.SkinsFolder }
			};
		}

		// True when every content file can be read while others may only read it too.
		protected bool CheckContentFree()
		{
			string[,] folders = GetContentFolders();
			for (int i = 0; i < folders.GetLength(0); i++)
			{
				if (Directory.Exists(folders[i, 2]))
				{
					foreach (string file in Directory.GetFiles(folders[i, 2], "*", SearchOption.AllDirectories))
					{
						try
						{
							using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
							}
						}
						catch (IOException)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		// Copies the program: the files of its folder but its data (ini files, database,
		// prices), and its Database folder.
		protected void CopyProgram(string stage)
		{
			foreach (string file in Directory.GetFiles(Application.StartupPath))
			{
				string extension = Path.GetExtension(file).ToLowerInvariant();
				if (extension != ".ini" && extension != ".db" && extension != ".log"
					&& string.Compare(Path.GetFileName(file), PRICES_FILE, true, CultureInfo.InvariantCulture) != 0)
				{
					File.Copy(file, Path.Combine(stage, Path.GetFileName(file)), true);
				}
			}
			string database = Path.Combine(Application.StartupPath, "Database");
			if (Directory.Exists(database))
			{
				CopyFolder(database, Path.Combine(stage, "Database"), DateTime.MinValue);
			}
		}

		// Copies the content files changed after since, under their setup names or their
		// package names; the low-res copies of the backgrounds stay behind.
		protected void CopyContent(string stage, bool setup, DateTime since)
		{
			string[,] folders = GetContentFolders();
			for (int i = 0; i < folders.GetLength(0); i++)
			{
				if (Directory.Exists(folders[i, 2]))
				{
					CopyFolder(folders[i, 2], Path.Combine(stage, folders[i, setup ? 1 : 0]), since, CommonConfigData.BG_LOWRES_FOLDER);
				}
			}
		}

		// Copies the version's files (not its Config.dat and packages; its AlbumMaker.ini only
		// for a setup, an update keeps the customer's), and the prices when the version shows
		// them.
		protected void CopyVersionFiles(string stage, bool setup)
		{
			string versionFolder = m_versionConfig.ConfigFolder;
			foreach (string file in Directory.GetFiles(versionFolder))
			{
				string name = Path.GetFileName(file);
				if (string.Compare(name, ConfigurationConfig.CONFIG_FILE_NAME, true, CultureInfo.InvariantCulture) != 0
					&& (setup || string.Compare(name, LOCAL_CONFIG_FILE, true, CultureInfo.InvariantCulture) != 0))
				{
					File.Copy(file, Path.Combine(stage, name), true);
				}
			}
			foreach (string folder in Directory.GetDirectories(versionFolder))
			{
				if (string.Compare(Path.GetFileName(folder), PUBLISH_FOLDER, true, CultureInfo.InvariantCulture) != 0)
				{
					CopyFolder(folder, Path.Combine(stage, Path.GetFileName(folder)), DateTime.MinValue);
				}
			}
			LocalCommonData localConfig = new LocalCommonData();
			localConfig.ReadFromFile(Path.Combine(versionFolder, LOCAL_CONFIG_FILE));
			string prices = Path.Combine(m_config.CommonDataFolder, PRICES_FILE);
			if (NeedsPricesFile(localConfig) && File.Exists(prices))
			{
				File.Copy(prices, Path.Combine(stage, PRICES_FILE), true);
			}
		}

		#endregion

		/// <summary>
		/// Applies the content update unpacked in sourceFolder: its content folders go into the
		/// folders of the configuration, its top files into programFolder; overwrite replaces
		/// files that are there.
		/// </summary>
		public bool ApplyContentUpdate(string sourceFolder, string programFolder, bool overwrite)
		{
			try
			{
				string[,] folders = GetContentFolders();
				for (int i = 0; i < folders.GetLength(0); i++)
				{
					string source = Path.Combine(sourceFolder, folders[i, 0]);
					if (Directory.Exists(source) && !FileSupport.CopyDirectory(source, folders[i, 2], overwrite, true, null))
					{
						return false;
					}
				}
				foreach (string file in Directory.GetFiles(sourceFolder))
				{
					string target = Path.Combine(programFolder, Path.GetFileName(file));
					if (overwrite || !File.Exists(target))
					{
						File.Copy(file, target, true);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The owner (of the owners list) whose number is number; null when none has it.
		/// </summary>
		public static ContactData GetOwnerData(List<ContactData> owners, string number)
		{
			return OwnersUtil.GetContactData(owners, number);
		}

		/// <summary>
		/// True when a client of localConfig needs the price list: it shows prices or takes card
		/// payments.
		/// </summary>
		public static bool NeedsPricesFile(LocalCommonData localConfig)
		{
			return !localConfig.HidePrice || localConfig.AllowCreditCardPayment;
		}

		/// <summary>
		/// Copies the files of source changed after since into target, with its subfolders but
		/// those named skip; existing files are replaced. Shared by the order packages.
		/// </summary>
		internal static void CopyFolder(string source, string target, DateTime since, params string[] skip)
		{
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
			{
				if (File.GetLastWriteTime(file) > since)
				{
					File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
				}
			}
			foreach (string folder in Directory.GetDirectories(source))
			{
				string name = Path.GetFileName(folder);
				if (Array.FindIndex(skip, delegate(string s) { return string.Compare(s, name, true, CultureInfo.InvariantCulture) == 0; }) < 0)
				{
					CopyFolder(folder, Path.Combine(target, name), since, skip);
				}
			}
		}
	}
}
