/*
 * Checks that FontManager fills Fonts from a Unicode fonts.ini in the given folder, one entry per
 * line with blank lines kept, and gives an empty list when there is no file.
 */
using System.IO;
using System.Text;
using AlbumMaker.IniTools;
using Xunit;

namespace AlbumMaker.Tests
{
	public class FontManagerTests
	{
		[Fact]
		public void ReadsEveryLineOfFontsIniAndNothingWhenItIsMissing()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			Assert.Empty(new FontManager(folder).Fonts);

			File.WriteAllText(Path.Combine(folder, "fonts.ini"), "Arial\r\n\r\nTimes New Roman\r\n", Encoding.Unicode);
			Assert.Equal(new object[] { "Arial", "", "Times New Roman" }, new FontManager(folder).Fonts.ToArray());
		}
	}
}
