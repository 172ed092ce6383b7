using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlbumMaker.Config;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// Customer paths from the program's start: the first-run registration, the album's picture
	/// list, pictures added to an album and text elements drawn on a page.
	/// </summary>
	[Collection("Jobs")]
	public class CustomerPathsTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;

		public CustomerPathsTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
		}

		/// <summary>
		/// A first start that asks for the customer code, as Program.Main shows the main form: a
		/// wrong code leaves OK off, the right one is written to User.ini, the start is marked
		/// done and the main form shows.
		/// </summary>
		[Fact]
		public void FirstStartRegistersTheCustomerCode()
		{
			string userIni = Path.Combine(Application.StartupPath, CommonData.USER_INI_FILE_NAME);
			string localIni = Path.Combine(Application.StartupPath, "AlbumMaker.ini");
			string firstStart = Path.Combine(m_program.Temp, "FirstStart.ini");
			byte[] local = File.ReadAllBytes(localIni);
			File.WriteAllText(firstStart, "[GENERAL]\r\nINSTALL_INITIALIZED=0\r\nASK_FOR_USER_NUMBER=1\r\n");
			List<Exception> errors = new List<Exception>();
			System.Threading.ThreadExceptionEventHandler onError = (sender, e) => errors.Add(e.Exception);
			bool? wrongAccepted = null, pageShownWhileAsking = null;
			Application.ThreadException += onError;
			try
			{
				CommonData data = new CommonData(false);
				data.LocalConfig.ReadFromFile(firstStart);
				data.Prices.Groups.Add(new PricesFile.CustomerGroup { Name = "Club", CustomerCodes = { "C100" } });
				using (MainForm form = new MainForm(data))
				using (Timer answer = new Timer { Interval = 300 })
				{
					answer.Tick += delegate
					{
						foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						{
							EnterCustomerCodeDlg dlg = open as EnterCustomerCodeDlg;
							if (dlg == null)
							{
								open.Close();
								continue;
							}
							// Mono paints the main form's visible controls during the dialog's loop,
							// before Init has made what the page picture paints with.
							pageShownWhileAsking = form.picDisplayedPage1.Visible;
							form.picDisplayedPage1.Refresh();
							TextBox code = (TextBox)dlg.Controls.Find("txtCode", true)[0];
							Button ok = (Button)dlg.Controls.Find("btnOK", true)[0];
							code.Text = "X99";
							wrongAccepted = ok.Enabled;
							code.Text = "C100";
							ok.PerformClick();
						}
					};
					answer.Start();
					form.Show();
					Application.DoEvents();
					Assert.Empty(errors);
					Assert.False(pageShownWhileAsking);
					Assert.False(wrongAccepted);
					Assert.True(form.Visible);
					Assert.Contains("NUMBER=C100", File.ReadAllText(userIni));
					Assert.Contains("INSTALL_INITIALIZED=1", File.ReadAllText(localIni));
				}
			}
			finally
			{
				Application.ThreadException -= onError;
				m_data.MainForm = m_program.MainForm;
				File.Delete(userIni);
				File.WriteAllBytes(localIni, local);
			}
		}

		/// <summary>
		/// The album's picture list, shown as the opened album's pictures are read in any order,
		/// is in name order.
		/// </summary>
		[Fact]
		public void OpenedAlbumListsItsPicturesByName()
		{
			using (m_program.NoModalBox())
			{
				Assert.NotEqual(IntPtr.Zero, m_program.MainForm.ltvAlbPicThumbnails.Handle);
				new JobsTests(m_program).MakeAndOpenAlbum(1, 1, 4);
				m_data.AlbumData.Files.Reverse();
				m_program.MainForm.DisplayAlbum();
				List<string> names = m_program.MainForm.ltvAlbPicThumbnails.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
				Assert.Equal(names.OrderBy(n => n, StringComparer.OrdinalIgnoreCase), names);
				Assert.Equal(4, names.Count);
			}
		}

		/// <summary>Pictures added through Images > Add know their size in pixels.</summary>
		[Fact]
		public void AddedPicturesKnowTheirSize()
		{
			using (m_program.NoModalBox())
			{
				new JobsTests(m_program).MakeAndOpenAlbum(1, 1, 1);
				PictureFileData picture = new PictureFileData();
				picture.Path = Path.Combine(m_program.Temp, Path.GetRandomFileName() + ".jpg");
				using (Bitmap bitmap = new Bitmap(90, 50))
				{
					bitmap.Save(picture.Path, ImageFormat.Jpeg);
				}
				picture.AdjustedFileName = "added.jpg";
				AlbumPicFileData added = (AlbumPicFileData)m_program.MainForm.AlbumIO.InsertPictureFilesToAlbum(new List<PictureFileData> { picture }, m_data.AlbumData)[0];
				Assert.Equal(new Size(90, 50), new Size(added.RealWidth, added.RealHeight));
			}
		}

		/// <summary>
		/// A text element drawn on an album page shows its RTF's font size, style and colour, as
		/// the text dialog's rich text box writes them.
		/// </summary>
		[Fact]
		public void TextElementIsDrawnInItsRtfFontAndColour()
		{
			using (m_program.NoModalBox())
			using (RichTextBox box = new RichTextBox())
			{
				new JobsTests(m_program).MakeAndOpenAlbum(1, 1, 1);
				box.Text = "Hi";
				box.SelectAll();
				box.SelectionFont = new Font("Arial", 40, FontStyle.Bold);
				box.SelectionColor = Color.Red;
				TemplateFileSingle template = m_data.PageTemplate1;
				template.Elements.Clear();
				RTFTextInstance text = new RTFTextInstance();
				text.Text = box.Rtf;
				text.WidthReal = template.SizeX;
				text.HeightReal = template.SizeY;
				text.Opacity = 100;
				template.Elements.Add(text);
				SampleImageData page = new SampleImageData();
				page.m_commonData = m_data.ConfigData;
				page.m_pck = Path.Combine(m_program.Temp, "page.pck");
				page.m_tmpl = template;
				page.m_maxImageSize = new Size(600, 600);
				Assert.True(TemplateMakerUtils.CreateAlbumPage(page));
				Bitmap image = page.m_image;
				int top = image.Height, bottom = 0;
				for (int y = 0; y < image.Height; y++)
				{
					for (int x = 0; x < image.Width; x++)
					{
						Color pixel = image.GetPixel(x, y);
						if (pixel.R > 200 && pixel.G < 80 && pixel.B < 80)
						{
							top = Math.Min(top, y);
							bottom = Math.Max(bottom, y);
						}
					}
				}
				// 40 points on the page drawn at its scale: its capitals are well over half of it high.
				double points = 40 / (72 / 2.54) * image.Width / template.SizeX;
				Assert.True(bottom - top > points / 2, (bottom - top) + " of " + points);
			}
		}
	}
}
