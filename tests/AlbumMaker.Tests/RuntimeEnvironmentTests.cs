/*
 * Checks that skin settings (colours, pictures, the program icon, button images and banners) are
 * read first from the file named by AlbumMakerRuntimeEnvironment.CustomUIFileName, and then from a
 * Config.dat in the same folder for keys the first file lacks. It also checks that absent,
 * malformed or unloadable entries leave the defaults: Color.Empty, null, a button's own pictures
 * and untouched ref arguments. CustomUIFileName is static state shared by every caller, so each
 * test points it at a fresh temporary file and restores the earlier value in a finally block.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TelbeLia.Controls;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class RuntimeEnvironmentTests
	{
		/// <summary>
		/// Each call gives a new, randomly named folder under the temp path, so the tests never see
		/// each other's files.
		/// </summary>
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		// A 1x1 32-bit icon: header (reserved, icon, one image), directory entry (1x1, planes,
		// bits, data size, data offset), bitmap header (height doubled for the mask), the pixel
		// and the mask row.
		private static void WriteIcon(string file)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			{
				writer.Write((short)0); writer.Write((short)1); writer.Write((short)1);
				writer.Write((byte)1); writer.Write((byte)1); writer.Write((byte)0); writer.Write((byte)0);
				writer.Write((short)1); writer.Write((short)32); writer.Write(48); writer.Write(22);
				writer.Write(40); writer.Write(1); writer.Write(2); writer.Write((short)1); writer.Write((short)32);
				writer.Write(0); writer.Write(8); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
				writer.Write(unchecked((int)0xFF0000FF)); writer.Write(0);
			}
		}

		[Fact]
		public void SkinElementsComeFromUIConfigThenFromTheSkinsConfig()
		{
			string folder = NewFolder();
			string ui = Path.Combine(folder, "UIConfig.dat");
			string skin = Path.Combine(folder, "Config.dat");
			// The 3 x 2 size marks this picture, so a later size check proves that Logo.png was
			// the file loaded.
			using (Bitmap logo = new Bitmap(3, 2))
			{
				logo.Save(Path.Combine(folder, "Logo.png"), ImageFormat.Png);
			}
			WriteIcon(Path.Combine(folder, "Program.ico"));
			// Each call writes one key into the [UI] section of an ini-style file and creates the
			// file if it is not there yet.
			Win32Api.WritePrivateProfileString("UI", "Wizards.MainArea.MainAreaBackColor", "#102030", ui);
			Win32Api.WritePrivateProfileString("UI", "Wizards.HeaderFooter.LogoPanel", "Logo.png", ui);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Icon", "Program.ico", ui);
			// The same key gets a different value in the skin file, so the assertion below shows
			// which file won.
			Win32Api.WritePrivateProfileString("UI", "Wizards.MainArea.MainAreaBackColor", "#FFFFFF", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Toolbox.BgColor", "Red", skin);
			// Only Normal and Down are given, so the Active and Inactive pictures are left to the
			// button.
			Win32Api.WritePrivateProfileString("UI", "MainScreen.GeneralButtons.New.Normal", "Logo.png", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.GeneralButtons.New.Down", "Logo.png", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.Banner.LinkUrl", "http://lab/offer", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.Banner.Url", "http://lab/offer.png", skin);
			// Entry 1 has a link, a duration and a picture; entry 2 has only an address, so its
			// picture stays null.
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.MultiBanner.Count", "2", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.MultiBanner.1.LinkUrl", "http://lab/a", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.MultiBanner.1.Duration", "15", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.MultiBanner.1.Image", "Logo.png", skin);
			Win32Api.WritePrivateProfileString("UI", "MainScreen.Promotion.MultiBanner.2.Url", "http://lab/b.png", skin);
			// The value is kept so the finally block can put it back even when an assertion
			// throws.
			string saved = AlbumMakerRuntimeEnvironment.CustomUIFileName;
			try
			{
				AlbumMakerRuntimeEnvironment.CustomUIFileName = ui;

				// UIConfig.dat wins over the skin's Config.dat; the skin fills what it lacks.
				Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30).ToArgb(), AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor").ToArgb());
				// This key is only in Config.dat, which shows the fallback reaches the skin file.
				Assert.Equal(Color.Red.ToArgb(), AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.BgColor").ToArgb());
				Assert.Equal(new Size(3, 2), AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel").Size);
				// The icon comes from Program.ico named in UIConfig.dat; the 1 x 1 icon written
				// above gives width 1.
				Assert.Equal(1, AlbumMakerRuntimeEnvironment.AlbumMakerRuntimeIcon.Width);

				// A button takes the pictures the skin gives and keeps its own for the others.
				ImagePushButtonCtrl button = new ImagePushButtonCtrl();
				Image own = new Bitmap(5, 5);
				button.ImageActive = own;
				// The key is a prefix: its ".Normal" and ".Down" children feed ImageNormal and
				// ImagePushed.
				AlbumMakerRuntimeEnvironment.SetButtonImages(button, "MainScreen.GeneralButtons.New");
				Assert.Equal(new Size(3, 2), button.ImageNormal.Size);
				Assert.Equal(new Size(3, 2), button.ImagePushed.Size);
				Assert.Same(own, button.ImageActive);
				Assert.Null(button.ImageInactive);
				// The same prefix also makes a CustomUIElementButton that callers can fetch
				// directly.
				Assert.IsType<CustomUIElementButton>(AlbumMakerRuntimeEnvironment.GetCustomUIElement("MainScreen.GeneralButtons.New"));

				string link = string.Empty, address = string.Empty;
				// It returns true and fills both ref arguments from the ".LinkUrl" and ".Url"
				// keys.
				Assert.True(AlbumMakerRuntimeEnvironment.GetElementBanner("MainScreen.Promotion.Banner", ref link, ref address));
				Assert.Equal("http://lab/offer", link);
				Assert.Equal("http://lab/offer.png", address);

				// The keys count from 1 but the array counts from 0, so key ".1" becomes
				// banners[0].
				CustomUIElementMultiBanner.BannerData[] banners = AlbumMakerRuntimeEnvironment.GetElementMultiBanner("MainScreen.Promotion.MultiBanner");
				Assert.Equal(2, banners.Length);
				Assert.Equal("http://lab/a", banners[0].BannerLinkUrl);
				Assert.Equal(15, banners[0].BannerDuration);
				Assert.Equal(new Size(3, 2), banners[0].BannerPicture.Size);
				Assert.Equal("http://lab/b.png", banners[1].BannerUrl);
				Assert.Null(banners[1].BannerPicture);
			}
			finally
			{
				AlbumMakerRuntimeEnvironment.CustomUIFileName = saved;
			}
		}

		[Fact]
		public void AbsentOrUnreadableElementsKeepTheDefaults()
		{
			string folder = NewFolder();
			string ui = Path.Combine(folder, "UIConfig.dat");
			string saved = AlbumMakerRuntimeEnvironment.CustomUIFileName;
			try
			{
				// No files at all, then a file naming a colour that is none and a picture that is
				// missing.
				AlbumMakerRuntimeEnvironment.CustomUIFileName = ui;
				// No file exists yet, so even a known key gives Color.Empty.
				Assert.Equal(Color.Empty, AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor"));
				// "#12" is too short to be a colour, so it must be refused rather than read.
				Win32Api.WritePrivateProfileString("UI", "Wizards.MainArea.MainAreaBackColor", "#12", ui);
				Win32Api.WritePrivateProfileString("UI", "Wizards.HeaderFooter.LogoPanel", "Missing.png", ui);
				Win32Api.WritePrivateProfileString("UI", "MainScreen.GeneralButtons.New.Normal", "Missing.png", ui);
				Win32Api.WritePrivateProfileString("UI", "MainScreen.Icon", "Missing.ico", ui);

				Assert.Equal(Color.Empty, AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaBackColor"));
				// This key is written in neither file.
				Assert.Equal(Color.Empty, AlbumMakerRuntimeEnvironment.GetElementColor("Wizards.MainArea.MainAreaTextColor"));
				Assert.Null(AlbumMakerRuntimeEnvironment.GetElementImage("Wizards.HeaderFooter.LogoPanel"));
				Assert.Null(AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.AboutImage"));
				// The button's only picture names a missing file, so no button element is made.
				Assert.Null(AlbumMakerRuntimeEnvironment.GetCustomUIElement("MainScreen.GeneralButtons.New"));
				// With no ".Count" key there is no array at all, not an empty one.
				Assert.Null(AlbumMakerRuntimeEnvironment.GetElementMultiBanner("MainScreen.Promotion.MultiBanner"));
				// The icon key names a file that does not exist, so the icon stays null.
				Assert.Null(AlbumMakerRuntimeEnvironment.AlbumMakerRuntimeIcon);

				ImagePushButtonCtrl button = new ImagePushButtonCtrl();
				Image own = new Bitmap(5, 5);
				button.ImageNormal = own;
				AlbumMakerRuntimeEnvironment.SetButtonImages(button, "MainScreen.GeneralButtons.New");
				// A skin picture that cannot be loaded does not replace the one the button already
				// has.
				Assert.Same(own, button.ImageNormal);

				// The ref arguments start with a marker value so the test can show a failed lookup
				// leaves them alone.
				string link = "keep", address = "keep";
				Assert.False(AlbumMakerRuntimeEnvironment.GetElementBanner("MainScreen.Promotion.Banner", ref link, ref address));
				Assert.Equal("keep", link);
				Assert.Equal("keep", address);
			}
			finally
			{
				AlbumMakerRuntimeEnvironment.CustomUIFileName = saved;
			}
		}
	}
}
