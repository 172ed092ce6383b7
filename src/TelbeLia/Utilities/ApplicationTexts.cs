using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TelbeLia.Files;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The interface texts of a language, read from the files of Lang\&lt;language&gt;. A file holds
	/// sections: "[&lt;dialog type&gt;]" with "&lt;control name&gt;=&lt;caption&gt;" lines, "[&lt;menu name&gt;]"
	/// with "&lt;item position&gt;=&lt;caption&gt;" lines, and "[Texts]" with "&lt;text id&gt;=&lt;text&gt;" lines.
	/// A caption's line breaks and backslashes are written \n, \r and \\; lines starting with ';'
	/// are comments.
	/// </summary>
	public class ApplicationTexts
	{
		private const string TEXTS_SECTION = "Texts";
		private const string ENGLISH = "English";

		private static ApplicationTexts m_global;

		private readonly string m_language;
		private readonly bool m_rightToLeft;
		private readonly Dictionary<string, GUITexts> m_dialogTexts = new Dictionary<string, GUITexts>();
		private readonly Dictionary<string, GUITexts> m_menuTexts = new Dictionary<string, GUITexts>();
		private readonly Dictionary<int, string> m_texts = new Dictionary<int, string>();

		/// <summary>
		/// Texts of language (a folder name under Lang), none loaded yet.
		/// </summary>
		public ApplicationTexts(string language)
		{
			m_language = language;
			CultureInfo culture = ConfigUtil.GetCultureInfo(language);
			m_rightToLeft = culture != null && culture.TextInfo.IsRightToLeft;
		}

		/// <summary>
		/// The texts of the program: of the language chosen (the LANG kept in AlbumMaker.ini),
		/// English when that language has no folder.
		/// </summary>
		public static ApplicationTexts Global
		{
			get
			{
				if (m_global == null)
				{
					string language = AlbumMakerLocalConfig.Lang;
					if (string.IsNullOrEmpty(language) || !Directory.Exists(GetLangFolderPath(language)))
					{
						language = ENGLISH;
					}
					m_global = new ApplicationTexts(language);
				}
				return m_global;
			}
		}

		/// <summary>
		/// True when the language is written from right to left.
		/// </summary>
		public bool RightToLeft
		{
			get { return m_rightToLeft; }
		}

		/// <summary>
		/// The folder of language lang's files: Lang\&lt;lang&gt; next to the program.
		/// </summary>
		public static string GetLangFolderPath(string lang)
		{
			return Path.Combine(Path.Combine(Application.StartupPath, "Lang"), lang);
		}

		/// <summary>
		/// The path of file fileName of the program's language.
		/// </summary>
		public static string GetLangFilePath(string fileName)
		{
			return Path.Combine(GetLangFolderPath(Global.m_language), fileName);
		}

		/// <summary>
		/// The path of file fileName of the English texts.
		/// </summary>
		public static string GetEnglishLangFilePath(string fileName)
		{
			return Path.Combine(GetLangFolderPath(ENGLISH), fileName);
		}

		/// <summary>
		/// The text loaded for id, else the id's number.
		/// </summary>
		public string Text(int id)
		{
			return Text(id, id.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The text loaded for id, else fallback.
		/// </summary>
		public string Text(int id, string fallback)
		{
			string text;
			return m_texts.TryGetValue(id, out text) ? text : fallback;
		}

		/// <summary>
		/// Keeps the captions of a dialog, under the dialog's type name.
		/// </summary>
		public void AddDialogText(string dialogName, GUITexts texts)
		{
			m_dialogTexts[dialogName] = texts;
		}

		/// <summary>
		/// Keeps the captions of a menu, under menuName.
		/// </summary>
		public void AddMenuText(string menuName, GUITexts texts)
		{
			m_menuTexts[menuName] = texts;
		}

		/// <summary>
		/// Reads the dialogs' captions (and the texts) of a language file, over those already
		/// read. False when the file does not exist.
		/// </summary>
		public bool ReadDialogTexts(string fileName)
		{
			return ReadTexts(fileName, m_dialogTexts);
		}

		/// <summary>
		/// Reads the menus' captions (and the texts) of a language file, over those already
		/// read. False when the file does not exist.
		/// </summary>
		public bool ReadMenuTexts(string fileName)
		{
			return ReadTexts(fileName, m_menuTexts);
		}

		/// <summary>
		/// Writes the dialogs' captions kept to a language file.
		/// </summary>
		public void WriteDialogTexts(string fileName)
		{
			WriteTexts(fileName, m_dialogTexts, "; [dialog type] then control name=caption");
		}

		/// <summary>
		/// Writes the menus' captions kept to a language file.
		/// </summary>
		public void WriteMenuTexts(string fileName)
		{
			WriteTexts(fileName, m_menuTexts, "; [menu] then item position=caption (2.0: first item under the third)");
		}

		/// <summary>
		/// Puts the captions kept for the dialog's type on form and its controls.
		/// </summary>
		public void SetDialogTexts(Form form)
		{
			GUITexts texts;
			if (m_dialogTexts.TryGetValue(form.GetType().ToString(), out texts))
			{
				texts.SetDialogTexts(form);
			}
		}

		/// <summary>
		/// Puts the captions kept under menuName on the items of menu.
		/// </summary>
		public void SetMenuTexts(Menu menu, string menuName)
		{
			GUITexts texts;
			if (m_menuTexts.TryGetValue(menuName, out texts))
			{
				texts.SetMenuTexts(menu, string.Empty);
			}
		}

		private bool ReadTexts(string fileName, Dictionary<string, GUITexts> sections)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}
			GUITexts section = null;
			bool inTexts = false;
			foreach (string fileLine in File.ReadAllLines(fileName, Encoding.UTF8))
			{
				string line = fileLine.TrimStart();
				int equals = line.IndexOf('=');
				if (line.StartsWith("[") && line.TrimEnd().EndsWith("]"))
				{
					string name = line.Trim().Trim('[', ']').Trim();
					inTexts = name == TEXTS_SECTION;
					if (!inTexts && !sections.TryGetValue(name, out section))
					{
						sections[name] = section = new GUITexts();
					}
				}
				else if (equals > 0 && !line.StartsWith(";"))
				{
					string key = line.Substring(0, equals).Trim();
					string text = Unescape(line.Substring(equals + 1));
					int id;
					if (inTexts && int.TryParse(key, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
					{
						m_texts[id] = text;
					}
					else if (!inTexts && section != null)
					{
						section.Texts[key] = text;
					}
				}
			}
			return true;
		}

		private static void WriteTexts(string fileName, Dictionary<string, GUITexts> sections, string comment)
		{
			StringBuilder content = new StringBuilder();
			content.AppendLine(comment);
			foreach (KeyValuePair<string, GUITexts> section in sections)
			{
				content.AppendLine().AppendLine("[" + section.Key + "]");
				foreach (KeyValuePair<string, string> text in section.Value.Texts)
				{
					content.AppendLine(text.Key + "=" + Escape(text.Value));
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			File.WriteAllText(fileName, content.ToString(), Encoding.UTF8);
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		private static string Unescape(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\\' && i + 1 < text.Length)
				{
					char next = text[++i];
					result.Append(next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				}
				else
				{
					result.Append(text[i]);
				}
			}
			return result.ToString();
		}
	}
}
