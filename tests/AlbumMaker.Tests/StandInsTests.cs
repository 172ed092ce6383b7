/*
 * Runs checks that need the built program or external parts. The whole program is started under
 * Mono with /lab and must stop at its licence check. The PhotoShare plug-in is loaded through
 * UserSideSDK with a test configuration. PictureFileData decides whether a picture file is
 * accepted by its content, name and extension.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PhotoShareSDK;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class StandInsTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static void SavePicture(string path)
		{
			using (Bitmap bitmap = new Bitmap(40, 30))
			{
				bitmap.Save(path, ImageFormat.Jpeg);
			}
		}

		[Fact]
		public void LabStartEndsAtTheLicenceCheckWithoutADongle()
		{
			// The built program, in a copy of its folder, started as the lab starts it. With no
			// dongle MainForm.Init's licence check (GeneralUtils.InitHaspData) ends the process
			// with -1 before the main form shows; a program still running is killed and fails.
			string folder = NewFolder();
			// The build output is copied so that anything the started program writes lands in a
			// throwaway folder.
			Assert.True(TelbeLia.Utilities.FileSupport.CopyDirectory(AppDomain.CurrentDomain.BaseDirectory, folder, true, true, null));
			ProcessStartInfo start = new ProcessStartInfo("mono", "AlbumMaker.exe /lab") { WorkingDirectory = folder, UseShellExecute = false };
			// MONO_IOMAP=all makes Mono map Windows-style paths and letter case onto the file
			// system.
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process lab = Process.Start(start))
			{
				bool ended = lab.WaitForExit(60000);
				if (!ended)
				{
					lab.Kill();
				}
				Assert.True(ended);
				// An exit code of -1 is reported as its low eight bits, so the process shows 255.
				Assert.Equal(255, lab.ExitCode);
			}
			Directory.Delete(folder, true);
		}

		[Fact]
		public void PluginListsTheConfiguredFoldersPicturesThroughUserSideSDK()
		{
			string folder = NewFolder();
			Directory.CreateDirectory(Path.Combine(folder, "Trip"));
			SavePicture(Path.Combine(folder, "a.jpg"));
			SavePicture(Path.Combine(folder, "Trip", "b.jpg"));
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a picture");
			// UserSideSDK loads the plug-in from the program folder, where it is put for the test.
			JobsFixture.WithPlugin("PhotoShareUserSideSDK.dll", "<configuration><appSettings><add key=\"PicturesFolder\" value=\"" + folder +
				"\" /><add key=\"UserName\" value=\"tester\" /></appSettings></configuration>", delegate
			{
				string stranger = "someone";
				// A user name that differs from the configured one is refused.
				Assert.False(new UserSideSDK().PhotoShare_Init(ref stranger));

				UserSideSDK sdk = new UserSideSDK();
				// Before PhotoShare_Init succeeds, no folders are listed.
				Assert.Empty(sdk.PhotoShare_GetFolders());
				string user = string.Empty;
				// An empty name is accepted and filled in with the configured user.
				Assert.True(sdk.PhotoShare_Init(ref user));
				Assert.Equal("tester", user);

				// At the top level only a.jpg is listed: notes.txt is not a picture and b.jpg lies
				// in a subfolder.
				PhotoShare_Image top = Assert.Single(sdk.PhotoShare_GetFiles());
				Assert.Equal("a.jpg", top.Label);
				Assert.Equal(40, top.ImageWidth);
				// The thumbnail is given as a file URI that points to a file on disk.
				Assert.True(File.Exists(new Uri(top.ThumbnailUri).LocalPath));
				PhotoShare_Folder trip = Assert.Single(sdk.PhotoShare_GetFolders());
				Assert.Equal("Trip", trip.Label);
				Assert.Equal("b.jpg", Assert.Single(sdk.PhotoShare_GetFiles(trip.Id)).Label);
			});
		}

		[Fact]
		public void PictureFileDataAcceptsAValidPictureAndRefusesABadName()
		{
			string folder = NewFolder();
			// Both files hold the same picture; only the "?" in the name differs.
			string good = Path.Combine(folder, "photo.jpg"), bad = Path.Combine(folder, "bad?name.jpg");
			SavePicture(good);
			File.Copy(good, bad);

			Assert.Equal(PictureFileData.PictureFileState.ValidFile, PictureFileData.CheckPictureFileState(good));
			Assert.Equal(PictureFileData.PictureFileState.IncorrectName, PictureFileData.CheckPictureFileState(bad));
		}

		[Fact]
		public void PictureFileDataTakesATiffByItsFourLetterExtension()
		{
			Assert.True(PictureFileData.CheckPictureFileExtention("scan.tiff"));
		}
	}
}
