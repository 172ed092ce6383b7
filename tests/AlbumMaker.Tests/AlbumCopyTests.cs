using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// File > Save As and Order > Order Another Copy through MainForm's menu handlers on the
	/// program the fixture started: the copy opens with the album's pages and pictures.
	/// </summary>
	[Collection("Jobs")]
	public class AlbumCopyTests
	{
		private readonly JobsFixture m_program;
		private readonly JobsTests m_jobs;

		public AlbumCopyTests(JobsFixture program)
		{
			m_program = program;
			m_jobs = new JobsTests(program);
		}

		/// <summary>
		/// Makes and opens an album, clicks the menu item of handler, answers its question with
		/// answer (the reorder dialog with its own album type) and checks the copy it opens.
		/// Returns the modal forms that were shown.
		/// </summary>
		private string[] CopyAlbum(string handler, DialogResult answer)
		{
			CommonData data = m_program.CommonData;
			string number = m_jobs.MakeAndOpenAlbum(2, 2, 3);
			string pictures = m_jobs.PagePictures();
			List<string> shown = new List<string>();
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
					{
						shown.Add(form.GetType().Name);
						form.DialogResult = (form is ReorderAlbumDlg) ? DialogResult.OK : answer;
					}
				};
				timer.Start();
				typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_program.MainForm, new object[] { null, EventArgs.Empty });
			}
			Assert.Equal(DisplayTypes.Album, data.DisplayType);
			Assert.NotEqual(number, data.AlbumOrderData.OrderData.Number);
			Assert.Equal(pictures, m_jobs.PagePictures());
			Assert.Equal(3, data.Files.Count);
			return shown.ToArray();
		}

		[Fact]
		public void SaveAsThroughTheReorderDialogOpensTheCopy()
		{
			Assert.Equal(new[] { "MessageBoxForm", "ReorderAlbumDlg" }, CopyAlbum("miFileSaveAs_Click", DialogResult.No));
		}

		[Fact]
		public void CoverAddedForANewTypeIsSavedWithTheAlbumsBackground()
		{
			CommonData data = m_program.CommonData;
			string number = m_jobs.MakeAndOpenAlbum(2, 1, 2);
			data.AlbumOrderData.BGImage = string.Empty;
			data.AlbumOrderData.BGColor = Color.Red;
			// The shipped set has no cover page: its first page serves as one here.
			FileTemplateSet set = new FileTemplateSet();
			Assert.True(set.ReadTemplateSet(data.ConfigData.TemplateSetFolder, data.AlbumData.AlbumTypeData.TemplateSetName));
			((TemplateSetData.Page)set.TemplateSet.Pages[0]).PageType = AlbumPageType.CoverPrinted;
			AlbumTypeData coverType = new AlbumTypeData { BindingMethod = BindingMethodTypes.Paper, EditableCover = true };

			new ResizeUtils(data).AddAlbumCovers(new FileAlbumOrder { AlbumOrder = data.AlbumOrderData }, coverType, true, false, set.TemplateSet);

			string cover = data.AlbumOrderData.Pages[0].Name;
			TemplateFileSingle page = new TemplateFileSingle();
			Assert.True(page.ReadTemplate(Path.Combine(data.LocalConfig.BaseFolder, number, cover, cover + ".pck")));
			Assert.Equal(Color.Red.ToArgb(), page.BgElement.Items[0].BackColor.ToArgb());
		}

		[Fact]
		public void PageWidenedKeepingPictureProportionsKeepsItsTextOnThePage()
		{
			TemplateFileSingle page = new TemplateFileSingle { SizeX = 20, SizeY = 10 };
			PicInstance picture = new PicInstance { LeftReal = 0, WidthReal = 20, HeightReal = 10 };
			TxtInstance text = new TxtInstance { LeftReal = 15, WidthReal = 5, HeightReal = 2 };
			page.Elements.Add(picture);
			page.Elements.Add(text);

			Assert.True(new ResizeUtils(m_program.CommonData).ResizePCK(20, 10, 40, 10, page, TSResizeType.KeepImgProp));

			// The picture keeps its size and is centred; the text is stretched with the page.
			Assert.Equal(10, picture.LeftReal, 6);
			Assert.Equal(20, picture.WidthReal, 6);
			Assert.Equal(30, text.LeftReal, 6);
			Assert.Equal(40, text.LeftReal + text.WidthReal, 6);
		}

		[Fact]
		public void OrderAnotherCopyOpensTheCopy()
		{
			Assert.Equal(new[] { "MessageBoxForm" }, CopyAlbum("miOrderAnotherCopy_Click", DialogResult.Yes));
		}
	}
}
