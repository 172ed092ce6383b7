using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The customer's editing jobs on a page of the shipped template set, through the main form's
	/// menus and handlers on the program the fixture started.
	/// </summary>
	[Collection("Jobs")]
	public class PageEditTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;
		private readonly MainForm m_form;

		public PageEditTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
			m_form = program.MainForm;
		}

		/// <summary>A new album of pages pages, one picture each, opened on its first page.</summary>
		private void OpenAlbum(int pages)
		{
			new JobsTests(m_program).MakeAndOpenAlbum(pages, 1, pages);
		}

		/// <summary>A menu item of the main form.</summary>
		private MenuItem Menu(string name)
		{
			return (MenuItem)typeof(MainForm).GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
		}

		/// <summary>The menu opens: its Popup handler runs.</summary>
		private MenuItem Open(string name)
		{
			MenuItem menu = Menu(name);
			typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
			return menu;
		}

		/// <summary>The first picture of the shown page, selected as a click on it selects it.</summary>
		private PicInstance SelectPicture()
		{
			PicInstance picture = m_data.PageTemplate1.Elements.OfType<PicInstance>().First();
			m_form.MouseUtils.SelectElement(picture);
			return picture;
		}

		/// <summary>The mouse pointer over the middle of the shown page.</summary>
		private void PointAtPage()
		{
			Rectangle page = m_form.picDisplayedPage1.ClientRectangle;
			Cursor.Position = m_form.picDisplayedPage1.PointToScreen(new Point(page.Width / 2, page.Height / 2));
		}

		/// <summary>
		/// Runs job while each modal dialog it shows is filled in by fill (when given) and closed
		/// with result; returns how many were shown.
		/// </summary>
		private static int Answering(DialogResult result, Action<Form> fill, Action job)
		{
			int shown = 0;
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
					{
						shown++;
						if (fill != null)
						{
							fill(form);
						}
						form.DialogResult = result;
					}
				};
				timer.Start();
				job();
			}
			return shown;
		}

		[Fact]
		public void DesignMenuOpensAndItsOpacityRemoveActsOnTheSelectedPicture()
		{
			using (m_program.NoModalBox())
			{
				OpenAlbum(1);
				Assert.All(Open("miDesign").MenuItems.Cast<MenuItem>(), item => Assert.True(item.Enabled, item.Text));
				PicInstance picture = SelectPicture();
				picture.Opacity = 40;
				Menu("miDesignEffectsRemoveOpacity").PerformClick();
				Assert.Equal(100, picture.Opacity);
			}
		}

		[Fact]
		public void TextIsAddedWhereTheTextDragEnds()
		{
			OpenAlbum(1);
			int elements = m_data.PageTemplate1.Elements.Count;
			Menu("miDesignTextAdd").PerformClick();
			Assert.Equal(MouseEventsUtils.DragType.AddElement, m_form.MouseUtils.m_dragType);
			PointAtPage();
			Assert.Equal(1, Answering(DialogResult.OK, form => AllTextBoxes(form).First().Text = "Hello", m_form.MouseUtils.ExitTextDragMode));
			RTFTextInstance text = Assert.IsType<RTFTextInstance>(m_data.PageTemplate1.Elements[elements]);
			Assert.Contains("Hello", text.Text);
			Assert.Same(text, m_form.MouseUtils.SelectedElement);
		}

		/// <summary>The text boxes on parent and inside its controls.</summary>
		private static IEnumerable<Control> AllTextBoxes(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is TextBoxBase)
				{
					yield return control;
				}
				foreach (Control child in AllTextBoxes(control))
				{
					yield return child;
				}
			}
		}

		[Fact]
		public void PictureSetAsBackgroundIsCopiedAndPastedToTheNextPage()
		{
			OpenAlbum(2);
			PicInstance picture = SelectPicture();
			// The layout dialog is answered with its default, the whole page.
			Assert.Equal(1, Answering(DialogResult.OK, null, () => Menu("miFormatImageSizeSetAsBG").PerformClick()));
			Assert.Equal(picture.FileName, ((PicInstance)m_data.PageTemplate1.BgElement.Items[0].Template).FileName);
			using (m_program.NoModalBox())
			{
				Menu("miEditCopyBG").PerformClick();
				Menu("miPagesNext").PerformClick();
				Assert.Equal(1, m_data.Page1);
				Menu("miEditPasteBG").PerformClick();
				Assert.Equal(picture.FileName, ((PicInstance)m_data.PageTemplate1.BgElement.Items[0].Template).FileName);
				Menu("miEditPasteSpecialAllBackground").PerformClick();
				Assert.Equal(picture.FileName, m_data.AlbumOrderData.BGImage);
			}
		}

		[Fact]
		public void BackgroundPastedToAllPagesPassesOverAPageWithoutTemplate()
		{
			OpenAlbum(3);
			PicInstance picture = SelectPicture();
			Assert.Equal(1, Answering(DialogResult.OK, null, () => Menu("miFormatImageSizeSetAsBG").PerformClick()));
			using (m_program.NoModalBox())
			{
				Menu("miEditCopyBG").PerformClick();
				// A page whose template is not read, as the loader makes for an external cover.
				m_data.PagesData[1] = new PageData(null);
				Menu("miEditPasteSpecialAllBackground").PerformClick();
				Assert.Equal(picture.FileName, ((PicInstance)m_data.PageTemplate(2).BgElement.Items[0].Template).FileName);
			}
		}

		[Fact]
		public void SelectedPictureIsDeletedOnceConfirmed()
		{
			OpenAlbum(1);
			PicInstance picture = SelectPicture();
			Assert.Equal(1, Answering(DialogResult.Yes, null, () => Menu("miEditDelete").PerformClick()));
			Assert.DoesNotContain(picture, m_data.PageTemplate1.Elements.Cast<object>());
			Assert.Empty(m_form.MouseUtils.SelectedElements);
		}

		[Fact]
		public void ClipartDroppedOnThePageIsAddedAndDrawn()
		{
			// A red clipart of a theme (a subfolder of the clipart folder).
			string theme = Path.Combine(m_data.ConfigData.ClipartFolder, "Test"), clipart = Path.Combine(theme, "star.png");
			Directory.CreateDirectory(theme);
			try
			{
				using (m_program.NoModalBox())
				{
					using (Bitmap bitmap = new Bitmap(20, 20))
					{
						using (Graphics graphics = Graphics.FromImage(bitmap))
						{
							graphics.Clear(Color.Red);
						}
						bitmap.Save(clipart, ImageFormat.Png);
					}
					OpenAlbum(1);
					int elements = m_data.PageTemplate1.Elements.Count;
					m_form.listViewClipart.AddImage(clipart, Path.GetFileName(clipart));
					m_form.listViewClipart.SetImageSelected(m_form.listViewClipart.Count - 1, true);
					m_form.MouseUtils.m_dragType = MouseEventsUtils.DragType.Clipart;
					PointAtPage();
					typeof(MouseEventsUtils).GetMethod("HandleDragImage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form.MouseUtils, null);
					StampInstance stamp = Assert.IsType<StampInstance>(m_data.PageTemplate1.Elements[elements]);
					Assert.Equal(Path.GetFileName(clipart), stamp.Path);
					// The page as the program draws it, before it is saved.
					SampleImageData page = new SampleImageData();
					page.m_commonData = m_data.ConfigData;
					page.m_pck = Path.Combine(m_program.Temp, "page.pck");
					page.m_tmpl = m_data.PageTemplate1;
					page.m_maxImageSize = new Size(300, 300);
					Assert.True(TemplateMakerUtils.CreateAlbumPage(page));
					Bitmap image = page.m_image;
					Assert.Contains(Enumerable.Range(0, image.Width * image.Height), i => image.GetPixel(i % image.Width, i / image.Width).ToArgb() == Color.Red.ToArgb());
				}
			}
			finally
			{
				Directory.Delete(theme, true);
			}
		}

		[Fact]
		public void PageIsDuplicatedFromThePagesMenu()
		{
			using (m_program.NoModalBox())
			{
				OpenAlbum(2);
				Open("miPages");
				Assert.True(Menu("miPagesDuplicate").Enabled);
				Menu("miPagesDuplicate").PerformClick();
				Assert.Equal(3, m_data.PagesData.Count);
			}
		}

		[Fact]
		public void RotatedTextOverTheSafeAreaIsFound()
		{
			// Turned by 330 degrees, the text's lower left corner lies left of the area, its
			// other corners inside.
			RTFTextInstance text = new RTFTextInstance { LeftReal = 30, TopReal = 40, WidthReal = 40, HeightReal = 20, Rotate = 330 };
			MethodInfo over = typeof(MainForm).GetMethod("SafeAreaOver", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(RectangleF[]), typeof(TmplFileElement) }, null);
			Assert.True((bool)over.Invoke(m_form, new object[] { new[] { new RectangleF(30, 0, 70, 100) }, text }));
		}

		[Fact]
		public void KeysReachTheControlsWhenNoPageIsEdited()
		{
			m_form.CloseDisplayedItem();
			object[] key = { Message.Create(IntPtr.Zero, 0x0100, (IntPtr)Keys.A, IntPtr.Zero) };
			Assert.False((bool)typeof(MainForm).GetMethod("ProcessKeyPreview", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, key));
		}

		[Fact]
		public void WholePageBackgroundOpacityReachesThePictureAfterAColourPart()
		{
			// The shown page's background as two parts, the first colour only; the whole-page
			// opacity item is clicked and the opacity set to 30 in its dialog.
			OpenAlbum(1);
			SelectPicture();
			Assert.Equal(1, Answering(DialogResult.OK, null, () => Menu("miFormatImageSizeSetAsBG").PerformClick()));
			Assert.True(TemplateFile.SetMultipleBackgrond(m_data.PageTemplate1, 2));
			m_data.PageTemplate1.BgElement.Items[0].Template = null;
			Open("miDesign");
			MenuItem wholePage = Menu("miDesignBG").MenuItems.Cast<MenuItem>().Single(item => item.Tag == null && item.MenuItems.Count > 0);
			Assert.Equal(1, Answering(DialogResult.OK, form => form.Controls.OfType<TrackBar>().First().Value = 30, () => wholePage.MenuItems[1].PerformClick()));
			Assert.Equal(30, m_data.PageTemplate1.BgElement.Items[1].Template.Opacity);
		}
	}
}
