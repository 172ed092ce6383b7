using System.IO;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The lab user's own choices kept in AlbumMaker.ini next to the program (GENERAL section, the
	/// LANG key shared with the client's LocalCommonData): language and skin. Every read and
	/// write goes to the file, so a choice holds for the next start.
	/// </summary>
	public static class AlbumMakerLocalConfig
	{
		private const string SECTION = "GENERAL";

		/// <summary>The language chosen (a folder name under Lang); empty when none.</summary>
		public static string Lang
		{
			get { return AlbumMakerCommonConfig.ReadString(SECTION, "LANG", string.Empty, FileName); }
			set { Win32Api.WritePrivateProfileString(SECTION, "LANG", value, FileName); }
		}

		/// <summary>The skin chosen (a skin's DefaultName); empty when none.</summary>
		public static string Skin
		{
			get { return AlbumMakerCommonConfig.ReadString(SECTION, "SKIN", string.Empty, FileName); }
			set { Win32Api.WritePrivateProfileString(SECTION, "SKIN", value, FileName); }
		}

		private static string FileName
		{
			get { return Path.Combine(Application.StartupPath, "AlbumMaker.ini"); }
		}
	}
}
