using System.Collections.Generic;
using System.IO;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// A skin: a folder under the skins folder holding the program's look (UIConfig.dat, images)
	/// and its Config.dat, whose CONFIG section names the skin as a configuration's does.
	/// </summary>
	public class SkinConfig
	{
		protected string m_configFile = string.Empty;
		protected string m_defaultName = string.Empty;

		/// <summary>The skin's folder.</summary>
		public string ConfigFolder
		{
			get { return Path.GetDirectoryName(m_configFile); }
		}

		/// <summary>The folder of the skin's resources: the skin's folder.</summary>
		public string ResourcesFolder
		{
			get { return ConfigFolder; }
		}

		/// <summary>The skin's name, the one the lab user's choice is kept under.</summary>
		public string DefaultName
		{
			get { return m_defaultName; }
		}

		/// <summary>
		/// Reads the skin described by configFile (its Config.dat). False when the file does not
		/// exist.
		/// </summary>
		public bool Load(string configFile)
		{
			m_configFile = configFile;
			return ConfigurationConfig.ReadDefaultName(configFile, out m_defaultName);
		}

		/// <summary>The skin's name in language lang, else DefaultName.</summary>
		public string GetName(string lang)
		{
			return ConfigurationConfig.GetName(m_configFile, lang, m_defaultName);
		}

		/// <summary>
		/// Copies the skin selected into a new skin folder, named and called after it with the
		/// first number that no skin of skins uses. Null on failure.
		/// </summary>
		public static SkinConfig CloneSkin(SkinConfig selected, List<SkinConfig> skins, CommonConfigData configData)
		{
			List<string> names = new List<string>();
			foreach (SkinConfig skin in skins)
			{
				names.Add(skin.DefaultName);
			}
			SkinConfig clone = new SkinConfig();
			string configFile = ConfigurationConfig.CloneFolder(selected.ConfigFolder, configData.SkinsFolder, selected.DefaultName, names);
			return (configFile != null && clone.Load(configFile)) ? clone : null;
		}
	}
}
