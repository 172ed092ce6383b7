/*
 * Tests page templates saved as .pck files, their split backgrounds and the background crop
 * arithmetic. NewPage builds a 30 x 20 page with a picture background and one element of each
 * kind, set to values other than their defaults. NewBackground builds a bare page whose background
 * is split into equal side-by-side items. TemplateFile's background methods turn a scheme of
 * relative widths into background items and call optional add, remove and change callbacks for
 * each item they touch. AlbumActionsManager's crop methods return the share of the image to cut
 * from each edge so that the rest fills an item's proportions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class PageTemplateTests
	{
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>A page with a picture background and one element of each kind.</summary>
		private static TemplateFileSingle NewPage()
		{
			TemplateFileSingle page = new TemplateFileSingle();
			page.SizeX = 30;
			page.SizeY = 20;
			page.EditType = EditTypes.Full_access;
			page.TemplateType = TemplateSingleTypes.FRAME;
			page.BgElement.Type = BgFileElement.BgType.BgType_SingleColorWithImage;
			page.BgElement.BgPicture = "bg.jpg";
			page.BgElement.BackColor = Color.Red;
			page.BgElement.Opacity = 40;

			PicInstance pic = new PicInstance { FileName = "a.jpg", LeftReal = 1.5, WidthReal = 10, Rotate = 90, Order = 1, Mask = "m.png", Effect = "Sepia" };
			pic.Actions.Add("ManualCrop;0.1;0;0;0.2");
			pic.Trim = AutoTrimTypes.Fill;
			pic.FrameName = "Gold";
			// The border colour carries an alpha of 128, which the round trip compares through
			// ToArgb.
			pic.FrameBorderColor = Color.FromArgb(128, 1, 2, 3);
			pic.FrameMethod = FrameMethod.SizeTrim;
			pic.WarnForPrint = PrintWarningTypes.MinorResolution;
			page.Elements.Add(pic);
			page.Elements.Add(new TxtInstance { Text = "Hi", Font = new Font("Arial", 14, FontStyle.Bold), ForeColor = Color.Blue, Shadow = true, Alignment = TextAlignTypes.TextAlignType_Right, BackColor = Color.Empty });
			page.Elements.Add(new RTFTextInstance { Text = @"{\rtf1 x}", AutoFont = true, Opacity = 50 });
			page.Elements.Add(new HtmlTextInstance { Text = "<b>y</b>", IsFoldTextElement = true });
			page.Elements.Add(new BmpInstance { Path = "NonPrintableArea.jpg", EditType = EditTypes.StrongReadonly });
			page.Elements.Add(new StampInstance { Path = "star.png" });
			page.Elements.Add(new BarcodeInstance { Value = "123", ZoomFactor = 2, BarcodeForeColor = Color.Green });
			return page;
		}

		[Fact]
		public void PageWithEachElementKindIsReadBackWhole()
		{
			string folder = NewFolder();
			string clipart = Path.Combine(folder, "Clipart");
			// The stamp image sits in a subfolder of the clipart folder; SaveTemplate still finds
			// it there and copies it next to the .pck.
			Directory.CreateDirectory(Path.Combine(clipart, "Animals"));
			File.WriteAllText(Path.Combine(clipart, "Animals", "star.png"), "png");
			Directory.CreateDirectory(Path.Combine(folder, "Page1"));
			string pck = Path.Combine(folder, "Page1", "Page1.pck");
			TemplateFileSingle written = NewPage();
			// Splitting the background into parts 1 and 3 before saving means the file carries
			// several background items.
			TemplateFile.SetMultipleBackgrond(written, new double[] { 1, 3 });

			Assert.True(written.SaveTemplate(pck, clipart));
			Assert.True(File.Exists(Path.Combine(folder, "Page1", "star.png")));
			TemplateFileSingle read = new TemplateFileSingle();
			Assert.True(read.ReadTemplate(pck));
			Assert.True(read.CompareTo(written));
			Assert.Equal(new[] { typeof(PicInstance), typeof(TxtInstance), typeof(RTFTextInstance), typeof(HtmlTextInstance), typeof(BmpInstance), typeof(StampInstance), typeof(BarcodeInstance) },
				new List<object>(read.Elements.ToArray()).ConvertAll(e => e.GetType()));
			PicInstance pic = (PicInstance)read.Elements[0];
			Assert.Equal(new[] { "ManualCrop;0.1;0;0;0.2" }, pic.Actions.Cast<string>());
			Assert.Equal(Color.FromArgb(128, 1, 2, 3).ToArgb(), pic.FrameBorderColor.ToArgb());
			TxtInstance txt = (TxtInstance)read.Elements[1];
			Assert.Equal(FontStyle.Bold, txt.Font.Style);
			Assert.Equal(14, txt.Font.Size);
			Assert.Equal(Color.Empty, txt.BackColor);
			// HtmlText_SpineElement returns the HTML element marked IsFoldTextElement.
			Assert.Same(read.Elements[3], read.HtmlText_SpineElement());
			// After the split, the background picture is held in the item templates; item 1 holds
			// bg.jpg.
			Assert.Equal("bg.jpg", ((PicInstance)read.BgElement.Items[1].Template).FileName);

			// WriteTemplateFile writes the same file; a failed read leaves the template as it was.
			string plain = Path.Combine(folder, "plain.pck");
			Assert.True(written.WriteTemplateFile(plain));
			Assert.True(new TemplateFileSingle().ReadTemplateTextOnly(plain));
			Assert.Equal(File.ReadAllText(pck), File.ReadAllText(plain));
			Assert.False(read.ReadTemplate(Path.Combine(folder, "missing.pck")));
			Assert.True(read.CompareTo(written));
		}

		[Fact]
		public void BackgroundSchemesSplitAndJoinTheItems()
		{
			TemplateFileSingle page = NewPage();

			// A single colour background with a picture becomes one item, then is split by the
			// scheme's parts; added items copy the last one.
			List<string> calls = new List<string>();
			// Parts 1, 2, 1 add up to 4, so the shares are 0.25, 0.5 and 0.25. The callbacks
			// record two items added and then the existing item changed.
			Assert.True(TemplateFile.SetMultipleBackgrond(page, new double[] { 1, 2, 1 },
				(t, item) => calls.Add("add"), (t, item) => calls.Add("remove"), (t, item) => calls.Add("change")));
			Assert.Equal(BgFileElement.BgType.BgType_MultipleImages, page.BgElement.Type);
			Assert.Equal(new[] { 0.25, 0.5, 0.25 }, TemplateFile.GetScheme(page));
			Assert.Equal(new[] { "add", "add", "change" }, calls);
			// Item 2, the last one added, keeps the original's red colour, picture and opacity of
			// 40.
			Assert.Equal(Color.Red.ToArgb(), page.BgElement.Items[2].BackColor.ToArgb());
			Assert.Equal("bg.jpg", ((PicInstance)page.BgElement.Items[2].Template).FileName);
			Assert.Equal(40, page.BgElement.Items[2].Template.Opacity);

			calls.Clear();
			// Two flat parts take three items down to two, which records one removal;
			// GetFlatScheme(2) is 0.5, 0.5, as the check below confirms.
			Assert.True(TemplateFile.SetMultipleBackgrond(page, 2, (t, item) => calls.Add("add"), (t, item) => calls.Add("remove")));
			Assert.Equal(TemplateFile.GetFlatScheme(2), TemplateFile.GetScheme(page));
			Assert.Equal(new[] { "remove" }, calls);

			// A scheme with a part that is not above 0 changes nothing.
			Assert.False(TemplateFile.SetMultipleBackgrond(page, new double[] { 1, 0 }));
			// A count of 0 is refused too, and the scheme stays 0.5, 0.5.
			Assert.False(TemplateFile.SetMultipleBackgrond(page, 0));
			Assert.Equal(new[] { 0.5, 0.5 }, TemplateFile.GetScheme(page));

			// Shares that do not add up to 1 are scaled to 1.
			page.BgElement.Items[0].RelativeWidth = 3;
			page.BgElement.Items[1].RelativeWidth = 1;
			// The widths 3 and 1 add up to 4, so the scaled shares are 0.75 and 0.25.
			Assert.True(TemplateFile.VerifyTemplateBackgrond(page));
			Assert.Equal(new[] { 0.75, 0.25 }, TemplateFile.GetScheme(page));
		}

		/// <summary>A page of 30 x 20 whose background is count side by side items.</summary>
		private static TemplateFileSingle NewBackground(int count)
		{
			TemplateFileSingle page = new TemplateFileSingle { SizeX = 30, SizeY = 20 };
			Assert.True(TemplateFile.SetMultipleBackgrond(page, count));
			return page;
		}

		[Fact]
		public void PictureOfAWholePageBackgroundIsCroppedEvenlyOnBothSides()
		{
			// 600 x 200 into a 3:2 page: 300 of the 600 pixels are cut, half on each side.
			TemplateFileSingle page = NewBackground(1);
			double left = 0, top = 0, right = 0, bottom = 0;
			using (Bitmap image = new Bitmap(600, 200))
				Assert.True(AlbumActionsManager.CalculateDefaultBackgroundCropParam(page, page.BgElement.Items[0], image, ref left, ref top, ref right, ref bottom));
			Assert.Equal(new[] { 0.25, 0, 0.25, 0 }, new[] { left, top, right, bottom });
		}

		[Fact]
		public void TallPictureOfASideBackgroundItemIsCroppedEvenlyAtTopAndBottom()
		{
			// 300 x 800 into a 15 x 20 item: 400 of the 800 pixels are cut, half at each end.
			TemplateFileSingle page = NewBackground(2);
			double left = 0, top = 0, right = 0, bottom = 0;
			using (Bitmap image = new Bitmap(300, 800))
				Assert.True(AlbumActionsManager.CalculateBackgroundCropParam(page, page.BgElement.Items[0], image, ref left, ref top, ref right, ref bottom));
			Assert.Equal(new[] { 0, 0.25, 0, 0.25 }, new[] { left, top, right, bottom });
		}

		[Fact]
		public void CroppedBackgroundPictureTurnedAgainIsTurnedFurther()
		{
			// A turned picture whose crop comes first, as SetCropOnBackground puts it.
			PicInstance picture = new PicInstance { FileName = "a.jpg" };
			// GetManualCropStr(10, 0, 10, 0) builds the crop action, which is stored first.
			picture.Actions.Add(ImageAction.GetManualCropStr(10, 0, 10, 0));
			picture.Actions.Add("Rotate 1");
			// Turning again merges into the existing Rotate action and drops the crop, so only
			// Rotate 2 remains.
			Assert.True(new AlbumActionsManager(null).RotateTemplateElement(picture, true));
			Assert.Equal(new[] { "Rotate 2" }, picture.Actions.Cast<string>());
		}

		[Fact]
		public void DynamicCoverGrowsBySpineAndConvertsBack()
		{
			TemplateFileSingle cover = new TemplateFileSingle { SizeX = 40, SizeY = 20 };
			cover.Elements.Add(new PicInstance { LeftReal = 2, WidthReal = 10 });
			cover.Elements.Add(new PicInstance { LeftReal = 25, WidthReal = 10 });

			// The spine here is 3 wide, so the cover grows from 40 to 43. The element right of the
			// middle moves from 25 to 28 and the one left of it stays. The spine text's height
			// runs across the spine, and the text is centred at 20 + 1.5.
			Assert.True(cover.MakeDynamicAlbumCover(40, 20, 20, 0.1, 0.5, 1, true, "My album", null, Color.Black, false));
			Assert.Equal(43, cover.SizeX, 6);
			Assert.Equal(2, ((TmplFileElement)cover.Elements[0]).LeftReal);
			Assert.Equal(28, ((TmplFileElement)cover.Elements[1]).LeftReal, 6);
			RTFTextInstance spine = cover.SpineTextElement();
			Assert.Contains("My album", spine.Text);
			Assert.Equal(3, spine.HeightReal, 6);
			Assert.Equal(21.5, spine.LeftReal + spine.WidthReal / 2, 6);

			// Fewer pages give a spine of at least the minimum width.
			Assert.True(cover.MakeDynamicAlbumCover(40, 20, 2, 0.1, 0, 1, true, "My album", null, Color.Black, true));
			Assert.Equal(41, cover.SizeX, 6);
			Assert.Equal(26, ((TmplFileElement)cover.Elements[1]).LeftReal, 6);
			Assert.Equal(270, cover.SpineTextElement().Rotate);

			// Converting back removes the spine width and the spine text, which restores a width
			// of 40 and the element at 25.
			Assert.True(cover.ConvertDynamicAlbumCoverToRegularPage(40, 20));
			Assert.Equal(40, cover.SizeX);
			Assert.Equal(25, ((TmplFileElement)cover.Elements[1]).LeftReal, 6);
			Assert.Null(cover.SpineTextElement());
			Assert.Equal(2, cover.Elements.Count);
		}
	}
}
