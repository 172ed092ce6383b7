using System;
using System.Collections.Generic;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The placeholder texts that templates carry in their text elements ("Type your text
	/// here"), read from StubTexts.txt, one text a line, in every language folder.
	/// </summary>
	public class StubTextUtil
	{
		private const string FILE_NAME = "StubTexts.txt";

		private HashSet<string> m_texts = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);

		/// <summary>
		/// Reads the placeholder texts of every language under langFolder.
		/// </summary>
		public StubTextUtil(string langFolder)
		{
			if (string.IsNullOrEmpty(langFolder) || !Directory.Exists(langFolder))
				return;
			foreach (string folder in Directory.GetDirectories(langFolder))
			{
				string file = Path.Combine(folder, FILE_NAME);
				if (!File.Exists(file))
					continue;
				foreach (string line in File.ReadAllLines(file))
				{
					if (line.Trim().Length > 0)
						m_texts.Add(line.Trim());
				}
			}
		}

		/// <summary>
		/// True when text, spaces around it aside, is one of the placeholder texts.
		/// </summary>
		public bool IsStubText(string text)
		{
			return text != null && m_texts.Contains(text.Trim());
		}
	}
}
