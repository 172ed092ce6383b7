/*
 * Exercises dialog helpers on small hand-built inputs: colour correction and red-eye removal on
 * bitmaps set pixel by pixel, a message dialog's Shown event, and the margins dialog's unit
 * conversion and page-size arithmetic. The class joins no test collection, so it runs without the
 * started program that the job tests share.
 */
using System.Drawing;
using System.Windows.Forms;
using AlbumMaker.Config;
using AlbumMaker.Dialogs;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	public class DialogsTests
	{
		[Fact]
		public void ColorCorrectionMakesANewPictureWithTheChannelsMoved()
		{
			using (Bitmap source = new Bitmap(2, 1))
			{
				source.SetPixel(0, 0, Color.FromArgb(100, 100, 100));
				source.SetPixel(1, 0, Color.FromArgb(250, 10, 128));
				// Each call sets a single amount, so every result shows one change alone; with all
				// amounts zero the result is still a separate bitmap with the same pixels.
				using (Bitmap same = ColorCorrectionDlg.Correct(source, 0, 0, 0, 0, 0))
				using (Bitmap redder = ColorCorrectionDlg.Correct(source, 0, 0, 40, 0, 0))
				using (Bitmap flat = ColorCorrectionDlg.Correct(source, 0, -100, 0, 0, 0))
				{
					Assert.NotSame(source, same);
					Assert.Equal(Color.FromArgb(250, 10, 128).ToArgb(), same.GetPixel(1, 0).ToArgb());
					// +40 red moves red by 40% of half the range (51); 250 is held at 255.
					Assert.Equal(Color.FromArgb(151, 100, 100).ToArgb(), redder.GetPixel(0, 0).ToArgb());
					Assert.Equal(Color.FromArgb(255, 10, 128).ToArgb(), redder.GetPixel(1, 0).ToArgb());
					// No contrast at all leaves the middle grey.
					Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), flat.GetPixel(1, 0).ToArgb());
				}
			}
		}

		[Fact]
		public void RedEyeDarkensRedPupilsInsideTheFrameOnly()
		{
			using (Bitmap picture = new Bitmap(3, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
			{
				picture.SetPixel(0, 0, Color.FromArgb(200, 40, 60));
				picture.SetPixel(1, 0, Color.FromArgb(220, 160, 130));
				picture.SetPixel(2, 0, Color.FromArgb(200, 40, 60));
				// The frame spans x from -5 to 1, so pixels 0 and 1 are inside it and pixel 2 is
				// not.
				RedEyeDlg.FixRedEye(picture, new Rectangle(-5, -5, 7, 10));
				// The pupil's red drops from 200 to 50 while green and blue stay.
				Assert.Equal(Color.FromArgb(50, 40, 60).ToArgb(), picture.GetPixel(0, 0).ToArgb());
				// Skin is not red enough, and the third pixel is outside the frame.
				Assert.Equal(Color.FromArgb(220, 160, 130).ToArgb(), picture.GetPixel(1, 0).ToArgb());
				Assert.Equal(Color.FromArgb(200, 40, 60).ToArgb(), picture.GetPixel(2, 0).ToArgb());
			}
		}

		[Fact]
		public void MessageWithoutCountdownTellsItIsShown()
		{
			using (MsgUserDlg message = new MsgUserDlg("Saved", "OK"))
			{
				bool shown = false;
				message.Shown += delegate { shown = true; };
				// Show rather than ShowDialog; DoEvents then pumps the queued messages so Shown
				// fires before the check.
				message.Show();
				Application.DoEvents();
				Assert.True(shown);
			}
		}

		[Fact]
		public void MarginsAreTypedInTheLabsUnitAndLeaveTheEditSize()
		{
			using (NumericUpDown box = new NumericUpDown { DecimalPlaces = 3, Maximum = 1000 })
			{
				// With false the box shows the value divided by 2.54 (2.54 to 1, and 1.5 back to
				// 3.81); with true the value passes unchanged.
				MarginsSettingsDlg.SetLength(box, 2.54, false);
				Assert.Equal(1m, decimal.Round(box.Value, 3));
				box.Value = 1.5m;
				Assert.Equal(3.81, MarginsSettingsDlg.GetLength(box, false), 6);
				Assert.Equal(1.5, MarginsSettingsDlg.GetLength(box, true), 6);
				// 5000 is over the box's Maximum and ends as 1000 without an exception.
				MarginsSettingsDlg.SetLength(box, 5000, true);
				Assert.Equal(1000m, box.Value);
			}

			// A double book has two pages across its 42 x 30 sheet, so its side margins count twice.
			AlbumTypeData albumType = new AlbumTypeData();
			albumType.PrintData.PageWidth = 42;
			albumType.PrintData.PageHeight = 30;
			// Width is 42 - 2 x (1 + 0.5) = 39; the third and fourth margins take 3 off the
			// height, leaving 27.
			Assert.True(MarginsSettingsDlg.ApplyMargins(albumType, 1, 0.5, 2, 1, 2));
			Assert.Equal(39, albumType.Width, 6);
			Assert.Equal(27, albumType.Height, 6);
			Assert.Equal(0.5, albumType.PrintData.RightMargin, 6);

			// Margins that leave no page are refused and change nothing.
			Assert.False(MarginsSettingsDlg.ApplyMargins(albumType, 11, 10, 0, 0, 2));
			Assert.Equal(1, albumType.PrintData.LeftMargin, 6);
			Assert.Equal(39, albumType.Width, 6);
		}
	}
}
