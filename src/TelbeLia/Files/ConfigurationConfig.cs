using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// A lab configuration: a folder under the configurations folder holding the client settings
	/// (AlbumMaker.ini ...) and its Config.dat, whose CONFIG section gives the configuration's
	/// name (DEFAULT_NAME) and its name in each language (NAME_&lt;language&gt;). Skins and customer
	/// versions are folders of the same kind.
	/// </summary>
	public class ConfigurationConfig
	{
		/// <summary>Name of the file describing a configuration, skin or customer version folder.</summary>
		public const string CONFIG_FILE_NAME = "Config.dat";
		internal const string SECTION = "CONFIG";

		protected string m_configFile = string.Empty;
		protected string m_defaultName = string.Empty;

		/// <summary>The configuration's folder.</summary>
		public string ConfigurationFolder
		{
			get { return Path.GetDirectoryName(m_configFile); }
		}

		/// <summary>The configuration's name.</summary>
		public string DefaultName
		{
			get { return m_defaultName; }
		}

		/// <summary>
		/// Reads the configuration described by configFile (its Config.dat). False when the file
		/// does not exist.
		/// </summary>
		public bool Load(string configFile)
		{
			m_configFile = configFile;
			return ReadDefaultName(configFile, out m_defaultName);
		}

		/// <summary>The configuration's name in language lang, else DefaultName.</summary>
		public string GetName(string lang)
		{
			return GetName(m_configFile, lang, m_defaultName);
		}

		/// <summary>
		/// Copies the configuration selected into a new folder beside it, named and called after it
		/// with the first number that no configuration of configs uses. Null on failure.
		/// </summary>
		public static ConfigurationConfig CloneConfiguration(ConfigurationConfig selected, List<ConfigurationConfig> configs, CommonConfigData configData)
		{
			List<string> names = new List<string>();
			foreach (ConfigurationConfig config in configs)
			{
				names.Add(config.DefaultName);
			}
			ConfigurationConfig clone = new ConfigurationConfig();
			string configFile = CloneFolder(selected.ConfigurationFolder, configData.ConfigsFolder, selected.DefaultName, names);
			return (configFile != null && clone.Load(configFile)) ? clone : null;
		}

		/// <summary>
		/// Reads DEFAULT_NAME from a Config.dat; the folder's name when the key is missing. False
		/// when the file does not exist.
		/// </summary>
		internal static bool ReadDefaultName(string configFile, out string defaultName)
		{
			defaultName = string.Empty;
			if (string.IsNullOrEmpty(configFile) || !File.Exists(configFile))
			{
				return false;
			}
			defaultName = AlbumMakerCommonConfig.ReadString(SECTION, "DEFAULT_NAME", Path.GetFileName(Path.GetDirectoryName(configFile)), configFile);
			return true;
		}

		/// <summary>The NAME_&lt;lang&gt; of a Config.dat, else defaultName.</summary>
		internal static string GetName(string configFile, string lang, string defaultName)
		{
			string name = AlbumMakerCommonConfig.ReadString(SECTION, "NAME_" + lang, string.Empty, configFile);
			return string.IsNullOrEmpty(name) ? defaultName : name;
		}

		/// <summary>
		/// Copies sourceFolder to a new folder of parentFolder named "&lt;name&gt; &lt;n&gt;", n from 2 up to
		/// the first number giving a name that is neither a folder there nor one of takenNames,
		/// and gives the copy that name as its DEFAULT_NAME. The copy's Config.dat, or null.
		/// </summary>
		internal static string CloneFolder(string sourceFolder, string parentFolder, string name, List<string> takenNames)
		{
			string newName;
			int number = 2;
			do
			{
				newName = name + " " + number.ToString(CultureInfo.InvariantCulture);
				number++;
			}
			while (Directory.Exists(Path.Combine(parentFolder, newName)) ||
				takenNames.Exists(delegate(string taken) { return string.Compare(taken, newName, true, CultureInfo.InvariantCulture) == 0; }));

			string newFolder = Path.Combine(parentFolder, newName);
			string configFile = Path.Combine(newFolder, CONFIG_FILE_NAME);
			if (!FileUtils.CopyDirectory(sourceFolder, newFolder, true) || !File.Exists(configFile))
			{
				return null;
			}
			Win32Api.WritePrivateProfileString(SECTION, "DEFAULT_NAME", newName, configFile);
			return configFile;
		}
	}
}
