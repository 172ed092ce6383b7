using System;
using System.Globalization;
using System.IO;

using TelbeLia.Files;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Languages and names of configurations, skins and customer versions.
	/// </summary>
	public static class ConfigUtil
	{
		/// <summary>
		/// The culture of a language folder: its name is the culture's English name ("Hebrew")
		/// or its code ("he"). Null when no culture matches.
		/// </summary>
		public static CultureInfo GetCultureInfo(string lang)
		{
			if (string.IsNullOrEmpty(lang))
			{
				return null;
			}
			lang = Path.GetFileName(lang.TrimEnd('\\', '/'));
			foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures | CultureTypes.SpecificCultures))
			{
				if (string.Equals(culture.EnglishName, lang, StringComparison.OrdinalIgnoreCase) ||
					(culture.Name.Length > 0 && string.Equals(culture.Name, lang, StringComparison.OrdinalIgnoreCase)))
				{
					return culture;
				}
			}
			return null;
		}

		/// <summary>The configuration's name in language lang.</summary>
		public static string GetLangName(ConfigurationConfig config, string lang)
		{
			return config.GetName(lang);
		}

		/// <summary>The skin's name in language lang.</summary>
		public static string GetLangName(SkinConfig config, string lang)
		{
			return config.GetName(lang);
		}

		/// <summary>The customer version's name in language lang.</summary>
		public static string GetLangName(CustomerVersionConfig config, string lang)
		{
			return config.GetName(lang);
		}
	}
}
