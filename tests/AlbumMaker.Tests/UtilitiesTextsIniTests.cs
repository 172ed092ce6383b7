/*
 * Checks that INI settings written through the Win32Api profile functions read back per section,
 * with defaults for anything missing. It also checks that ApplicationTexts can harvest a form's
 * and a menu's captions into text files and later put them back. The caption test harvests first,
 * overwrites every caption, then reads the files into a fresh ApplicationTexts and applies them,
 * so any restored value can only have come from the files.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class UtilitiesTextsIniTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// The buffer holds 256 characters including the terminator, so a longer value would come
		/// back cut short.
		/// </summary>
		private static string Read(string section, string key, string defaultValue, string file)
		{
			StringBuilder value = new StringBuilder(256);
			Win32Api.GetPrivateProfileString(section, key, defaultValue, value, value.Capacity, file);
			return value.ToString();
		}

		[Fact]
		public void IniValuesReadBackAsWrittenPerSectionWithDefaultsForWhatIsMissing()
		{
			string file = Path.Combine(NewFolder(), "Settings.ini");
			Assert.Equal("def", Read("GENERAL", "LANG", "def", file));
			// Before any write the file does not exist, so both reads fall back to their defaults.
			Assert.Equal(5u, Win32Api.GetPrivateProfileInt("GENERAL", "COUNT", 5, file));

			Assert.True(Win32Api.WritePrivateProfileString("GENERAL", "LANG", "Hebrew", file));
			Assert.True(Win32Api.WritePrivateProfileString("ORDERS", "LANG", "English", file));
			Assert.True(Win32Api.WritePrivateProfileString("GENERAL", "COUNT", "42", file));
			// Writing LANG in GENERAL a second time replaces its value in place rather than adding
			// a line, as the file contents checked below show.
			Assert.True(Win32Api.WritePrivateProfileString("GENERAL", "LANG", "Arabic", file));

			// Section and key names match regardless of case, and the same key in another section
			// stays separate.
			Assert.Equal("Arabic", Read("general", "lang", "def", file));
			Assert.Equal("English", Read("ORDERS", "LANG", "def", file));
			Assert.Equal("def", Read("ORDERS", "COUNT", "def", file));
			Assert.Equal("def", Read("NONE", "LANG", "def", file));
			Assert.Equal(42u, Win32Api.GetPrivateProfileInt("GENERAL", "COUNT", 5, file));
			// A value that is not a number reads as 0, not as the default 5.
			Assert.Equal(0u, Win32Api.GetPrivateProfileInt("GENERAL", "LANG", 5, file));

			// Passing null as the value deletes the key, leaving the other key and both sections
			// in the order they were first written.
			Win32Api.WritePrivateProfileString("GENERAL", "LANG", null, file);
			Assert.Equal("def", Read("GENERAL", "LANG", "def", file));
			Assert.Equal(new[] { "[GENERAL]", "COUNT=42", "[ORDERS]", "LANG=English" }, File.ReadAllLines(file));
		}

		[Fact]
		public void HarvestedDialogAndMenuCaptionsAreWrittenAndPutBackByALaterRead()
		{
			string folder = NewFolder();
			Form form = new Form();
			form.Name = "TestDlg";
			form.Text = "Caption";
			Label label = new Label();
			label.Name = "lblInfo";
			label.Text = "First line\r\nC:\\Albums";
			TextBox box = new TextBox();
			box.Name = "txtName";
			box.Text = "typed";
			form.Controls.Add(label);
			form.Controls.Add(box);
			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add("&File");
			file.MenuItems.Add("-");
			file.MenuItems.Add("&Open");

			ApplicationTexts harvest = new ApplicationTexts("English");
			GUITexts dialogTexts = new GUITexts();
			dialogTexts.GetDialogTexts(form);
			harvest.AddDialogText(form.GetType().ToString(), dialogTexts);
			harvest.WriteDialogTexts(Path.Combine(folder, "Dialogs.txt"));
			GUITexts menuTexts = new GUITexts();
			menuTexts.GetMenuTexts(menu);
			harvest.AddMenuText("MainMenu", menuTexts);
			harvest.WriteMenuTexts(Path.Combine(folder, "Menus.txt"));

			// Every caption is overwritten so that only the saved files can bring the old ones
			// back.
			form.Text = label.Text = box.Text = file.Text = file.MenuItems[1].Text = "changed";
			ApplicationTexts texts = new ApplicationTexts("English");
			Assert.True(texts.ReadDialogTexts(Path.Combine(folder, "Dialogs.txt")));
			Assert.True(texts.ReadMenuTexts(Path.Combine(folder, "Menus.txt")));
			Assert.False(texts.ReadMenuTexts(Path.Combine(folder, "Missing.txt")));
			texts.SetDialogTexts(form);
			texts.SetMenuTexts(menu, "MainMenu");

			Assert.Equal("Caption", form.Text);
			Assert.Equal("First line\r\nC:\\Albums", label.Text);
			// The text box keeps its changed value, so typed content is not among the texts put
			// back, while the label's line break and backslash survive the round trip.
			Assert.Equal("changed", box.Text);
			Assert.Equal("&File", file.Text);
			// The separator still reads "-", and Open at index 1 gets its caption back.
			Assert.Equal("-", file.MenuItems[0].Text);
			Assert.Equal("&Open", file.MenuItems[1].Text);
		}
	}
}
