using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// The program's look (skin). An element is read from the UI section of UIConfig.dat
	/// (CustomUIFileName) and, when that file lacks it, of the Config.dat beside it: the skin's
	/// own Config.dat, since a lab user's UIConfig.dat is the one in the chosen skin's folder
	/// (Skins/&lt;skin&gt;). The key is the element's path; a colour is "#RRGGBB" or a colour name,
	/// an image a file name in the folder of these files, and the parts of a button, banner
	/// or multi-banner are keys "&lt;path&gt;.&lt;part&gt;" (see the reading methods). A key that is absent
	/// gives Color.Empty or null, and the designer's default stays.
	/// </summary>
	public static class AlbumMakerRuntimeEnvironment
	{
		private const string SECTION = "UI";
		private const string ICON_ELEMENT = "MainScreen.Icon";

		private static string m_customUIFileName = Path.Combine(Application.StartupPath, "UIConfig.dat");
		private static Icon m_icon = null;
		private static bool m_iconRead = false;

		/// <summary>
		/// Full name of UIConfig.dat; the skin's Config.dat is the one in the same folder.
		/// </summary>
		public static string CustomUIFileName
		{
			get { return m_customUIFileName; }
			set
			{
				m_customUIFileName = value;
				m_icon = null;
				m_iconRead = false;
			}
		}

		/// <summary>
		/// The icon every window of the program shows (element MainScreen.Icon, an .ico file);
		/// null when the skin has none. Read once.
		/// </summary>
		public static Icon AlbumMakerRuntimeIcon
		{
			get
			{
				if (!m_iconRead)
				{
					m_iconRead = true;
					string file = GetElementFile(ICON_ELEMENT);
					if (file != null)
					{
						try
						{
							m_icon = new Icon(file);
						}
						catch (Exception)
						{
							m_icon = null;
						}
					}
				}
				return m_icon;
			}
		}

		/// <summary>
		/// The colour of element path ("#RRGGBB" or a colour name); Color.Empty when the skin
		/// lacks it or it is neither.
		/// </summary>
		public static Color GetElementColor(string path)
		{
			string value = ReadValue(path);
			int rgb;
			if (value.Length == 7 && value[0] == '#' &&
				int.TryParse(value.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out rgb))
			{
				return Color.FromArgb(255, Color.FromArgb(rgb));
			}
			Color named = Color.FromName(value);
			return named.IsKnownColor ? named : Color.Empty;
		}

		/// <summary>
		/// A copy of the picture of element path; null when the skin lacks it or the file can't be
		/// read.
		/// </summary>
		public static Image GetElementImage(string path)
		{
			string file = GetElementFile(path);
			return (file != null) ? ImageUtil.SafeOpenBitmap(file) : null;
		}

		/// <summary>
		/// Sets the pictures of button from element path (parts Normal, Highlight, Disabled and
		/// Down); a picture the skin lacks keeps the button's own.
		/// </summary>
		public static void SetButtonImages(ImagePushButtonCtrl button, string path)
		{
			CustomUIElementButton element = GetCustomUIElement(path) as CustomUIElementButton;
			if (element == null)
			{
				return;
			}
			if (element.NormalPic != null)
			{
				button.ImageNormal = element.NormalPic;
			}
			if (element.HiglightPic != null)
			{
				button.ImageActive = element.HiglightPic;
			}
			if (element.DisabledPic != null)
			{
				button.ImageInactive = element.DisabledPic;
			}
			if (element.DownPic != null)
			{
				button.ImagePushed = element.DownPic;
			}
		}

		/// <summary>
		/// The compound element path: a button when the skin gives one of its pictures
		/// (&lt;path&gt;.Normal, .Highlight, .Disabled, .Down), else a multi-banner when it gives
		/// &lt;path&gt;.Count banners, else null.
		/// </summary>
		public static CustomUIElement GetCustomUIElement(string path)
		{
			CustomUIElementButton button = new CustomUIElementButton();
			button.NormalPic = GetElementImage(path + ".Normal");
			button.HiglightPic = GetElementImage(path + ".Highlight");
			button.DisabledPic = GetElementImage(path + ".Disabled");
			button.DownPic = GetElementImage(path + ".Down");
			if (button.NormalPic != null || button.HiglightPic != null || button.DisabledPic != null || button.DownPic != null)
			{
				return button;
			}
			int count;
			if (!int.TryParse(ReadValue(path + ".Count"), NumberStyles.Integer, CultureInfo.InvariantCulture, out count) || count <= 0)
			{
				return null;
			}
			CustomUIElementMultiBanner multiBanner = new CustomUIElementMultiBanner();
			multiBanner.Banners = new CustomUIElementMultiBanner.BannerData[count];
			for (int i = 0; i < count; i++)
			{
				// Banner n (from 1) has the parts <path>.<n>.LinkUrl, .Url, .Duration (seconds)
				// and .Image.
				string banner = path + "." + (i + 1).ToString(CultureInfo.InvariantCulture);
				int duration;
				int.TryParse(ReadValue(banner + ".Duration"), NumberStyles.Integer, CultureInfo.InvariantCulture, out duration);
				multiBanner.Banners[i] = new CustomUIElementMultiBanner.BannerData();
				multiBanner.Banners[i].BannerLinkUrl = ReadValue(banner + ".LinkUrl");
				multiBanner.Banners[i].BannerUrl = ReadValue(banner + ".Url");
				multiBanner.Banners[i].BannerDuration = duration;
				multiBanner.Banners[i].BannerPicture = GetElementImage(banner + ".Image");
			}
			return multiBanner;
		}

		/// <summary>
		/// The banners of multi-banner element path, in the order shown; null when the skin has
		/// none.
		/// </summary>
		public static CustomUIElementMultiBanner.BannerData[] GetElementMultiBanner(string path)
		{
			CustomUIElementMultiBanner element = GetCustomUIElement(path) as CustomUIElementMultiBanner;
			return (element != null) ? element.Banners : null;
		}

		/// <summary>
		/// The page a banner links to (&lt;path&gt;.LinkUrl) and the address of its picture
		/// (&lt;path&gt;.Url). False, the arguments unchanged, when the skin gives neither.
		/// </summary>
		public static bool GetElementBanner(string path, ref string linkUrl, ref string netAddress)
		{
			string link = ReadValue(path + ".LinkUrl");
			string address = ReadValue(path + ".Url");
			if (link.Length == 0 && address.Length == 0)
			{
				return false;
			}
			linkUrl = link;
			netAddress = address;
			return true;
		}

		/// <summary>
		/// The full name of the file element path names, looked up in the folder of the skin's
		/// files; null when the skin lacks the element or the file does not exist.
		/// </summary>
		private static string GetElementFile(string path)
		{
			string value = ReadValue(path);
			if (value.Length == 0)
			{
				return null;
			}
			string file = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_customUIFileName)), value.Replace('\\', Path.DirectorySeparatorChar));
			return File.Exists(file) ? file : null;
		}

		/// <summary>
		/// The value of key in UIConfig.dat, else in the skin's Config.dat beside it; empty when
		/// neither has it.
		/// </summary>
		private static string ReadValue(string key)
		{
			if (string.IsNullOrEmpty(m_customUIFileName))
			{
				return string.Empty;
			}
			string skinConfigFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_customUIFileName)), ConfigurationConfig.CONFIG_FILE_NAME);
			foreach (string file in new string[] { m_customUIFileName, skinConfigFile })
			{
				if (File.Exists(file))
				{
					string value = AlbumMakerCommonConfig.ReadString(SECTION, key, string.Empty, file).Trim();
					if (value.Length > 0)
					{
						return value;
					}
				}
			}
			return string.Empty;
		}
	}
}
