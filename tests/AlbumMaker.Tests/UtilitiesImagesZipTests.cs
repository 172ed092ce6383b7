/*
 * Exercises the album utilities against real files in fresh temporary folders. Action strings are
 * written and parsed under a decimal-comma culture, a password-protected ZIP is made and restored,
 * order numbers are generated from static settings, and pictures are scaled and turned by their
 * orientation. Tests that change process-wide state (the current culture, the OrderIdManager
 * settings, the orientation filter) set it back before they finish, so later tests see the
 * defaults. Results are checked by reading the output files back, not only by return values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class UtilitiesImagesZipTests
	{
		/// <summary>
		/// Gives every test its own empty directory under the temp path, so names like low.jpg can
		/// repeat across tests without clashing.
		/// </summary>
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void ActionStringsAreParsedAsWrittenAndOnlyByTheirKind()
		{
			// The current culture is process-wide, so it is kept here and put back in the finally
			// block even when an assertion throws.
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// A decimal comma culture must not change the strings kept in the album.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				string crop = ImageAction.GetManualCropStr(12.35, 0, 7.5, 33.33);
				double left = 0, top = 0, right = 0, bottom = 0;
				Assert.Equal("ManualCrop", ImageAction.GetActionType(crop));
				Assert.True(ImageAction.GetCropParams(crop, ref left, ref top, ref right, ref bottom));
				// Under de-DE, formatting 12.35 with the current culture would give "12,35", so
				// getting exactly 12.35 back shows the string is written and parsed independently
				// of culture.
				Assert.Equal(new double[] { 12.35, 0, 7.5, 33.33 }, new double[] { left, top, right, bottom });

				// "Flip h v" and "Rotate n" as AlbumActionsManager writes them.
				bool flipH = false, flipV = true;
				Assert.Equal("Flip", ImageAction.GetActionType("Flip 1 0"));
				// The first number sets horizontal and the second vertical, so "Flip 1 0" yields
				// flipH true and overwrites the true that flipV started with.
				Assert.True(ImageAction.GetFlipParam("Flip 1 0", ref flipH, ref flipV));
				Assert.True(flipH);
				Assert.False(flipV);
				Assert.Equal("Rotate", ImageAction.GetActionType("Rotate 3"));

				// Other kinds are refused and leave the values as they were.
				Assert.False(ImageAction.GetCropParams("Rotate 3", ref left, ref top, ref right, ref bottom));
				Assert.False(ImageAction.GetFlipParam(crop, ref flipH, ref flipV));
				// left still holds 12.35 and flipH is still true from the earlier successful
				// parses, so a refused string writes nothing to the ref arguments.
				Assert.Equal(12.35, left);
				Assert.True(flipH);
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ZipWithPasswordIsRestoredWholeAndRefusedWithAWrongPassword()
		{
			string root = NewFolder();
			string source = Path.Combine(root, "1234");
			Directory.CreateDirectory(Path.Combine(source, "Pictures"));
			Directory.CreateDirectory(Path.Combine(source, "Empty"));
			// The bytes i*7, wrapped to 0..255, are not uniform, so a byte-for-byte match shows
			// the file was restored whole and not just at the right size.
			byte[] picture = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
			File.WriteAllBytes(Path.Combine(source, "Pictures", "a.jpg"), picture);
			File.WriteAllText(Path.Combine(source, "1234.aorder"), "<order/>");
			string zip = Path.Combine(root, "backup.obf");

			new ZipCreator().CreateZip(zip, source, "Lab Ltd", false, null, false);

			string restored = Path.Combine(root, "restored");
			Directory.CreateDirectory(restored);
			Assert.True(new ZipCreator().UnZip(zip, "Lab Ltd", restored, true, false, null, false));
			Assert.Equal(picture, File.ReadAllBytes(Path.Combine(restored, "Pictures", "a.jpg")));
			Assert.Equal("<order/>", File.ReadAllText(Path.Combine(restored, "1234.aorder")));
			// An empty folder has no file to carry it, so its presence after restoring shows that
			// directory entries are stored too.
			Assert.True(Directory.Exists(Path.Combine(restored, "Empty")));

			string refused = Path.Combine(root, "refused");
			Directory.CreateDirectory(refused);
			// Both a wrong password and the overload that takes none return false instead of
			// throwing.
			Assert.False(new ZipCreator().UnZip(zip, "wrong", refused, true, false, null, false));
			Assert.False(new ZipCreator().UnZip(zip, refused, true));
		}

		[Fact]
		public void OrderNumbersAreUniqueAndInTheConfiguredFormat()
		{
			// These four settings are static and shared by every caller, so they are saved here
			// and restored in finally.
			int[] saved = { OrderIdManager.OrderIdBaseNum, OrderIdManager.OrderIdCharLength, OrderIdManager.OrderIdDateBaseNum, OrderIdManager.OrderIdDateCharLength };
			try
			{
				// A time part of 4 decimal digits steps every 8.64 s, so the numbers of one burst
				// share a step of the clock.
				OrderIdManager.OrderIdBaseNum = 10;
				OrderIdManager.OrderIdCharLength = 4;
				OrderIdManager.OrderIdDateBaseNum = 36;
				OrderIdManager.OrderIdDateCharLength = 3;
				OrderIdManager.Init();
				List<string> numbers = Enumerable.Range(0, 50).Select(i => OrderIdManager.GenerateUniqeOrderNumber()).ToList();

				Assert.Equal(50, numbers.Distinct().Count());
				// Ordinal order equals generation order, so within one clock step each number is
				// larger than the one before, not merely different.
				Assert.Equal(numbers.OrderBy(n => n, StringComparer.Ordinal), numbers);
				Assert.All(numbers, n => Assert.Matches("^[0-9A-Z]{3}[0-9]{4}$", n));
				long days = (DateTime.Today - new DateTime(2000, 1, 1)).Days;
				string date = string.Empty;
				for (int i = 0; i < 3; i++, days /= 36)
					date = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[(int)(days % 36)] + date;
				Assert.StartsWith(date, numbers[0]);

				// The affiliate placeholder is URL-escaped, so its space becomes %20, while the
				// order number is inserted as is.
				Assert.Equal("https://pay.test/?c=C%201&o=" + numbers[0],
					OrderIdFormatUtil.ApplyOrderIdFormat("https://pay.test/?c={AFFILIATE_ID}&o={ORDER_ID}", "C 1", numbers[0]));
			}
			finally
			{
				OrderIdManager.OrderIdBaseNum = saved[0];
				OrderIdManager.OrderIdCharLength = saved[1];
				OrderIdManager.OrderIdDateBaseNum = saved[2];
				OrderIdManager.OrderIdDateCharLength = saved[3];
			}
		}

		[Fact]
		public void ThumbnailsAndLowResCopiesKeepTheAspectWithinTheBounds()
		{
			string root = NewFolder();
			string wide = Path.Combine(root, "wide.png");
			using (Bitmap image = new Bitmap(400, 200))
				image.Save(wide, ImageFormat.Png);
			int bytesPerPixel = 0, width = 0, height = 0;

			// A 400x200 picture bounded by 100 becomes 100x50, keeping the 2:1 aspect, and the
			// JPEG reads back at 3 bytes per pixel.
			Assert.True(ImageManipulation.CreateLowResFile(wide, Path.Combine(root, "low.jpg"), 100, 95));
			Assert.True(ImageManipulation.GetImageFileDimensions(Path.Combine(root, "low.jpg"), ref bytesPerPixel, ref width, ref height));
			Assert.Equal(new[] { 100, 50, 3 }, new[] { width, height, bytesPerPixel });
			// A smaller picture is not enlarged; a missing one gives false.
			Assert.True(ImageManipulation.CreateLowResFile(wide, Path.Combine(root, "same.png"), 1000, 95));
			Assert.True(ImageManipulation.GetImageFileDimensions(Path.Combine(root, "same.png"), ref bytesPerPixel, ref width, ref height));
			Assert.Equal(new[] { 400, 200 }, new[] { width, height });
			Assert.False(ImageManipulation.CreateLowResFile(Path.Combine(root, "none.jpg"), Path.Combine(root, "x.jpg"), 100, 95));

			// A camera picture whose EXIF orientation says "turn by 90 degrees" (an APP1 segment
			// put after the JPEG start) is turned upright while the orientation filter is on, and
			// kept as stored while it is off.
			string camera = Path.Combine(root, "camera.jpg");
			Assert.True(ImageUtilEx.SaveBitmapAsJpegEx(camera, new Bitmap(400, 200)));
			byte[] jpeg = File.ReadAllBytes(camera);
			byte[] exif = { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0,
				1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 };
			// The segment goes in right after the first two bytes, so the JPEG start marker stays
			// first and this segment follows it.
			File.WriteAllBytes(camera, jpeg.Take(2).Concat(exif).Concat(jpeg.Skip(2)).ToArray());
			using (Image image = Image.FromFile(camera))
			{
				Assert.True(ImageUtilEx.GetThumbnailImageEx(image, Path.Combine(root, "upright.jpg"), 60, 60));
				// The filter is a static switch, so it is turned back on right away to leave the
				// default for other tests.
				ImageUtilEx.UseOrientationMethodFilter = false;
				Assert.True(ImageUtilEx.GetThumbnailImageEx(image, Path.Combine(root, "stored.jpg"), 60, 60));
				ImageUtilEx.UseOrientationMethodFilter = true;
			}
			Assert.True(ImageManipulation.GetImageFileDimensions(Path.Combine(root, "upright.jpg"), ref bytesPerPixel, ref width, ref height));
			// Turned upright the picture is 200x400, and fitting that into 60x60 gives 30x60; kept
			// as stored, 400x200 gives 60x30.
			Assert.Equal(new[] { 30, 60 }, new[] { width, height });
			Assert.True(ImageManipulation.GetImageFileDimensions(Path.Combine(root, "stored.jpg"), ref bytesPerPixel, ref width, ref height));
			Assert.Equal(new[] { 60, 30 }, new[] { width, height });
		}
	}
}
