using System.Collections.Generic;
using System.Globalization;
using System.IO;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// A customer version (a setup of the program made for one customer): a folder under the
	/// versions folder with its Config.dat, whose CONFIG section names the version as a
	/// configuration's does and holds its CURRENCY.
	/// </summary>
	public class CustomerVersionConfig
	{
		protected string m_configFile = string.Empty;
		protected string m_defaultName = string.Empty;
		protected string m_currency = string.Empty;

		/// <summary>The version's folder.</summary>
		public string ConfigFolder
		{
			get { return Path.GetDirectoryName(m_configFile); }
		}

		/// <summary>The version's name.</summary>
		public string DefaultName
		{
			get { return m_defaultName; }
		}

		/// <summary>Currency of the version's prices.</summary>
		public string Currency
		{
			get { return m_currency; }
			set { m_currency = value; }
		}

		/// <summary>
		/// Reads the version described by configFile (its Config.dat). False when the file does not
		/// exist.
		/// </summary>
		public bool Load(string configFile)
		{
			m_configFile = configFile;
			bool ok = ConfigurationConfig.ReadDefaultName(configFile, out m_defaultName);
			if (ok)
			{
				m_currency = AlbumMakerCommonConfig.ReadString(ConfigurationConfig.SECTION, "CURRENCY", string.Empty, configFile);
			}
			return ok;
		}

		/// <summary>Writes the version's name and currency to its Config.dat.</summary>
		public void Save()
		{
			Win32Api.WritePrivateProfileString(ConfigurationConfig.SECTION, "DEFAULT_NAME", m_defaultName, m_configFile);
			Win32Api.WritePrivateProfileString(ConfigurationConfig.SECTION, "CURRENCY", m_currency, m_configFile);
		}

		/// <summary>The version's name in language lang, else DefaultName.</summary>
		public string GetName(string lang)
		{
			return ConfigurationConfig.GetName(m_configFile, lang, m_defaultName);
		}

		/// <summary>
		/// Makes a new version folder in the versions folder, called "Version &lt;n&gt;" with the first
		/// number that neither a folder there nor a version of versions uses, with the lab's
		/// currency. Null when it cannot be made.
		/// </summary>
		public static CustomerVersionConfig CreateCustomerVersion(List<CustomerVersionConfig> versions, CommonConfigData configData)
		{
			string name;
			int number = 1;
			do
			{
				name = "Version " + number.ToString(CultureInfo.InvariantCulture);
				number++;
			}
			while (Directory.Exists(Path.Combine(configData.VersionsFolder, name)) ||
				versions.Exists(delegate(CustomerVersionConfig version) { return string.Compare(version.DefaultName, name, true, CultureInfo.InvariantCulture) == 0; }));

			CustomerVersionConfig newVersion = new CustomerVersionConfig();
			newVersion.m_configFile = Path.Combine(Path.Combine(configData.VersionsFolder, name), ConfigurationConfig.CONFIG_FILE_NAME);
			newVersion.m_defaultName = name;
			newVersion.m_currency = configData.Currency;
			try
			{
				Directory.CreateDirectory(newVersion.ConfigFolder);
			}
			catch (IOException)
			{
				return null;
			}
			catch (System.UnauthorizedAccessException)
			{
				return null;
			}
			newVersion.Save();
			return newVersion;
		}
	}
}
