using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The customer's jobs through the program's own classes, called as MainForm and its dialogs
	/// call them, on the program the fixture started.
	/// </summary>
	[Collection("Jobs")]
	public class JobsTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;
		private readonly AlbumMakerIO m_io;

		public JobsTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
			m_io = program.MainForm?.AlbumIO;
		}

		/// <summary>A key's value in a shipped ini file of the test output folder.</summary>
		private string Shipped(string file, string key)
		{
			return Regex.Match(File.ReadAllText(Path.Combine(m_program.Output, file)), "^" + key + @"=(.*?)\s*$", RegexOptions.Multiline).Groups[1].Value;
		}

		/// <summary>
		/// The new album wizard's finish (NewAlbumDlg.TryToFinish: the shipped album type, its
		/// template set, a body design of picsPerPage pictures, automatic fill) with pictures
		/// made here, then the album opened from disk as File > Open does. Returns its number.
		/// </summary>
		internal string MakeAndOpenAlbum(int pageCount, int picsPerPage, int pictureCount)
		{
			List<PictureFileData> pictures = new List<PictureFileData>();
			for (int i = 0; i < pictureCount; i++)
			{
				PictureFileData picture = new PictureFileData();
				picture.Path = Path.Combine(m_program.Temp, Path.GetRandomFileName() + ".jpg");
				using (Bitmap bitmap = new Bitmap(60, 40))
				{
					bitmap.Save(picture.Path, ImageFormat.Jpeg);
				}
				picture.AdjustedFileName = "photo" + i + ".jpg";
				pictures.Add(picture);
			}
			TemplateFileAlbumType albumType = (TemplateFileAlbumType)m_data.PhysAlbums[0];
			FileTemplateSet templateSet = new FileTemplateSet();
			Assert.True(templateSet.ReadTemplateSet(m_data.ConfigData.TemplateSetFolder, albumType.AlbumTypeData.TemplateSetName));
			ArrayList designs = new ArrayList();
			GeneralUtils.FindMatchingTemplates(templateSet.TemplateSet, m_data.ConfigData.TemplateSetFolder, picsPerPage, AlbumPageType.MiddlePage, designs, false);
			string design = (string)designs[0];

			AlbumCommonData album = new AlbumCommonData();
			album.AlbumTypeData = albumType.AlbumTypeData;
			album.TemplateSetData = templateSet.TemplateSet;
			album.AlbumOrderData = new AlbumOrderData();
			album.AlbumOrderData.FileVersion = 552;
			string number = album.AlbumOrderData.OrderData.Number = m_io.GetNewOrderNumber();
			album.AlbumOrderData.OrderData.CreatedTime = DateTime.Now;
			album.AlbumOrderData.OrderData.CustomerNumber = m_data.CustomerData.Number;
			album.AlbumOrderData.CoverName = album.AlbumOrderData.PhysicalAlbumName = albumType.AlbumTypeData.Name;
			album.AlbumOrderData.TemplateSetName = templateSet.TemplateSet.Name;
			album.AlbumOrderData.PhotoLabName = m_data.PhotoLab.Company;
			album.PagesData = new ArrayList();
			m_data.AlbumData = album;
			Assert.True(m_io.NewOrder(album));
			Assert.True(m_io.AddPictureFilesToAlbum(pictures, album));
			album.AlbumOrderData.CoverColor = album.AlbumOrderData.CoverMaterial = string.Empty;
			int nextPicture = 0;
			for (int i = 0; i < pageCount; i++)
			{
				Assert.True(m_io.AddPage(Path.Combine(design, Path.GetFileName(design) + ".pck"), album.PagesData.Count - 1, false, AlbumPageType.MiddlePage, m_data.Files, ref nextPicture));
			}
			Assert.True(m_io.SaveAlbum(false));
			Assert.True(m_io.CreateAlbumSampleImages(m_program.MainForm, true, 10133));
			m_data.AlbumData = null;

			ArrayList orders = new ArrayList();
			Assert.True(m_io.ReadOrdersFromDisk(orders, false, true, false));
			OpenAlbum(Assert.Single(orders.ToArray(), o => ((AlbumOrderData)o).OrderData.Number == number) as AlbumOrderData);
			return number;
		}

		/// <summary>MainForm.OpenAlbum.</summary>
		private void OpenAlbum(AlbumOrderData order)
		{
			m_program.MainForm.CloseDisplayedItem();
			Assert.True(m_io.LockOrder(order.OrderData.Number));
			m_io.AlbumData = new AlbumCommonData();
			m_io.AlbumData.AlbumOrderData = order;
			Assert.True(m_io.ReadOrderPages(true, m_program.MainForm, true), m_io.LastError);
			Assert.True(m_io.ReadAlbumTemplateSet(), m_io.LastError);
			m_program.MainForm.DisplayAlbum();
		}

		/// <summary>MainForm.SaveAlbum(true, true), as File > Save, Order and Backup call it.</summary>
		private void SaveAlbum()
		{
			foreach (PageData page in m_data.PagesData)
			{
				page.ClearUndo();
			}
			Assert.True(m_io.SaveAlbum(true));
			Assert.True(m_io.CreateAlbumSampleImages(m_program.MainForm, true, 10279));
		}

		/// <summary>The file names the pictures of the album's pages show, page by page.</summary>
		internal string PagePictures()
		{
			List<string> names = new List<string>();
			foreach (PageData page in m_data.PagesData)
			{
				names.Add(string.Join(",", GeneralUtils.GetTemplateImages(new ArrayList(), page.TemplateFileSingle, false).ToArray()));
			}
			return string.Join("|", names.ToArray());
		}

		[Fact]
		public void ClientStartReadsTheShippedSettingsAndContent()
		{
			using (m_program.NoModalBox())
			{
				Assert.True(m_data.Initialized);
				Assert.True(m_program.Initialized);
				Assert.False(m_data.IsLabUser);
				Assert.Null(m_data.DataBase);
				Assert.Equal(Shipped("LabConfig.ini", "Company"), m_data.PhotoLab.Company);
				Assert.Equal(Shipped("LabConfig.ini", "Currency"), m_data.ConfigData.Currency);
				Assert.Equal(Shipped("AlbumMaker.ini", "LANG"), m_data.Lang);
				Assert.Equal(Path.Combine(m_program.Temp, "Albums"), m_data.LocalConfig.BaseFolder);
				Assert.Equal(m_data.LocalConfig.BaseFolder, m_data.ConfigData.AlbumBaseFolder);
				Assert.Equal(Application.StartupPath, m_data.ConfigData.CommonFolder);
				Assert.NotEmpty(m_data.Fonts);
				// MainForm.OnLoad stops the program when these folders hold files it can't use.
				string invalid = string.Empty;
				Assert.True(GeneralUtils.ValidateFolderFiles(m_data.BackgroundHiresFolder, CommonConfigData.BG_LOWRES_FOLDER, ref invalid), invalid);
				Assert.True(GeneralUtils.ValidateFolderFiles(m_data.ConfigData.ClipartFolder, ref invalid), invalid);

				// MainForm.Init read every shipped album type; the prices are those of Prices.dat.
				string[] albumTypes = Directory.GetDirectories(Path.Combine(m_program.Output, Shipped("LabConfig.ini", "AlbumFolder")));
				Assert.Equal(albumTypes.Length, m_data.PhysAlbums.Count);
				AlbumTypeData albumType = ((TemplateFileAlbumType)m_data.PhysAlbums[0]).AlbumTypeData;
				Assert.Contains(albumType.Name, Array.ConvertAll(albumTypes, Path.GetFileName));
				AlbumPriceData price = OrderPriceData.GetAlbumPriceData(m_data.Prices, albumType.Name, m_data.CustomerData.Number);
				Assert.StartsWith(m_data.GetPriceWithCurrency(price.BasicPrice), m_data.GetPrice(albumType));
			}
		}

		[Fact]
		public void NewAlbumIsMadeInTheBaseFolderAndOpensWhole()
		{
			using (m_program.NoModalBox())
			{
				string number = MakeAndOpenAlbum(3, 2, 5);
				string folder = Path.Combine(m_data.LocalConfig.BaseFolder, number);
				Assert.True(File.Exists(Path.Combine(folder, number + ".aorder")));
				Assert.Equal(5, Directory.GetFiles(FileAlbumOrder.GetAlbumPicturesFolder(m_data.LocalConfig.BaseFolder, number)).Length);

				Assert.Equal(DisplayTypes.Album, m_data.DisplayType);
				Assert.Equal(((TemplateFileAlbumType)m_data.PhysAlbums[0]).AlbumTypeData.Name, m_data.AlbumData.AlbumTypeData.Name);
				Assert.Equal(m_data.AlbumData.AlbumTypeData.TemplateSetName, m_data.AlbumData.TemplateSetData.Name);
				Assert.Equal(3, m_data.AlbumOrderData.Pages.Count);
				Assert.Equal(3, m_data.PagesData.Count);
				for (int i = 0; i < 3; i++)
				{
					Assert.True(File.Exists(GeneralUtils.GetPckPath(m_data, i)));
					Assert.True(File.Exists(GeneralUtils.GetSamplePath(m_data, i)));
				}
				// Filled automatically in the pictures' order, two a page, each picture's use counted.
				Assert.Equal("photo0.jpg,photo1.jpg|photo2.jpg,photo3.jpg|photo4.jpg", PagePictures());
				Assert.Equal(5, m_data.Files.Count);
				foreach (AlbumPicFileData picture in m_data.Files)
				{
					// photoN.jpg is on page N / 2.
					Assert.Equal(new object[] { int.Parse(Path.GetFileNameWithoutExtension(picture.Name).Substring(5)) / 2 }, picture.Used.ToArray());
				}
			}
		}

		/// <summary>
		/// The new album wizard's finish with a model album (NewAlbumDlg.TryToFinish's
		/// DuplicateAlbum) that has no middle page to repeat: the album gets the model's page and
		/// the wizard goes on (run aside, so that a hang fails the test).
		/// </summary>
		[Fact]
		public void NewAlbumFromAModelWithoutMiddlePagesGetsTheModelsPage()
		{
			using (m_program.NoModalBox())
			{
				MakeAndOpenAlbum(1, 2, 2);
				AlbumCommonData album = m_data.AlbumData;
				AlbumOrderData model = album.AlbumOrderData;
				((AlbumOrderData.AlbumPage)model.Pages[0]).PageType = AlbumPageType.FirstPage;
				m_program.MainForm.CloseDisplayedItem();
				album.AlbumOrderData = new AlbumOrderData { FileVersion = 552, PhysicalAlbumName = model.PhysicalAlbumName, TemplateSetName = model.TemplateSetName };
				album.AlbumOrderData.OrderData.Number = m_io.GetNewOrderNumber();
				album.PagesData = new ArrayList();
				m_data.AlbumData = album;
				Assert.True(m_io.NewOrder(album));
				bool made = false;
				System.Threading.Thread duplicate = new System.Threading.Thread(() => made = m_io.DuplicateAlbum(model, false, 3));
				duplicate.Start();
				bool ended = duplicate.Join(30000);
				if (!ended)
				{
					duplicate.Abort();
				}
				m_data.AlbumData = null;
				Assert.True(ended && made);
				Assert.Equal(new[] { AlbumPageType.FirstPage }, album.AlbumOrderData.Pages.Cast<AlbumOrderData.AlbumPage>().Select(p => p.PageType).ToArray());
			}
		}

		/// <summary>
		/// The template set's repair (AlbumMakerIO.ResolveTemplateSet, as a failed read of the set
		/// calls it) takes out its first page, misnumbered Middle_0 and of another size, and only it.
		/// </summary>
		[Fact]
		public void TemplateSetRepairRemovesOnlyTheWrongPage()
		{
			string folder = m_data.ConfigData.TemplateSetFolder, copy = Path.Combine(m_program.Temp, Path.GetRandomFileName());
			Assert.True(TelbeLia.Utilities.FileSupport.CopyDirectory(folder, copy, true, true, null));
			m_data.ConfigData.TemplateSetFolder = copy;
			try
			{
				using (m_program.NoModalBox())
				{
					FileTemplateSet set = new FileTemplateSet();
					Assert.True(set.ReadTemplateSet(copy, "Classic"));
					TemplateSetData.Page first = (TemplateSetData.Page)set.TemplateSet.Pages[0];
					string pageFolder = Path.Combine(copy, "Classic", "Middle_0");
					Directory.Move(Path.Combine(copy, "Classic", first.Name), pageFolder);
					File.Move(Path.Combine(pageFolder, first.Name + ".pck"), Path.Combine(pageFolder, "Middle_0.pck"));
					first.Name = "Middle_0";
					Assert.True(set.WriteTemplateSet(copy, "Classic"));
					TemplateFileSingle page = new TemplateFileSingle();
					Assert.True(page.ReadTemplate(Path.Combine(pageFolder, "Middle_0.pck")));
					page.SizeX += 5;
					page.SaveTemplate(Path.Combine(pageFolder, "Middle_0.pck"), m_data.ConfigData.ClipartFolder);

					Assert.True(m_io.ResolveTemplateSet("Classic"));
					Assert.True(set.ReadTemplateSet(copy, "Classic"));
					// The two pages after it are kept, numbered down: those of two and of four pictures.
					Assert.Equal(new[] { "Middle_1:2", "Middle_2:4" }, set.TemplateSet.Pages.Cast<TemplateSetData.Page>().Select(p => p.Name + ":" + (p.LandscapeCount + p.PortraitCount)).ToArray());
				}
			}
			finally
			{
				m_data.ConfigData.TemplateSetFolder = folder;
			}
		}

		[Fact]
		public void PageLayoutChangeIsUndoneRedoneAndSavedAsShown()
		{
			using (m_program.NoModalBox())
			{
				MakeAndOpenAlbum(2, 2, 4);
				string page = GeneralUtils.GetPckPath(m_data, 0);
				ArrayList designs = new ArrayList();
				GeneralUtils.FindMatchingTemplates(m_data.AlbumData.TemplateSetData, m_data.ConfigData.TemplateSetFolder, 4, AlbumPageType.MiddlePage, designs, false);
				string design = (string)designs[0];
				// A double click on a layout of the toolbox (MainToolBoxUtils.ChangePageTemplate).
				m_program.MainForm.ActionsManager.ChangePageTemplate(Path.Combine(design, Path.GetFileName(design) + ".pck"));
				Assert.Equal("photo0.jpg,photo1.jpg|photo2.jpg,photo3.jpg", PagePictures());
				Assert.Equal(4, m_data.PageTemplate1.Elements.Count);

				// Edit > Undo and Redo.
				Assert.True(m_data.PageData1.Undo());
				Assert.Equal(2, m_data.PageTemplate1.Elements.Count);
				Assert.True(m_data.PageData1.Redo());
				Assert.Equal(4, m_data.PageTemplate1.Elements.Count);
				Assert.True(m_data.PageData1.Undo());

				// Format > Flip > Horizontal on the selected pictures.
				m_program.MainForm.MouseUtils.SelectAllElements(true);
				m_program.MainForm.EditUtil.FlipSelectedElements(true);

				// File > Save writes the page as it is shown.
				SaveAlbum();
				Assert.False(m_data.PageData1.CanUndo());
				TemplateFileSingle saved = new TemplateFileSingle();
				Assert.True(saved.ReadTemplate(page));
				Assert.Equal(2, saved.Elements.Count);
				Assert.Equal("photo1.jpg", ((PicInstance)saved.Elements[1]).FileName);
				Assert.Equal(new[] { "Flip 1 0" }, ((PicInstance)saved.Elements[1]).Actions.Cast<string>());
			}
		}

		[Fact]
		public void LayoutPickedInTheToolboxAfterAnotherIsDeletedIsTheOneApplied()
		{
			using (m_program.NoModalBox())
			{
				MakeAndOpenAlbum(1, 1, 1);
				MainToolBoxUtils toolBox = m_program.MainForm.m_toolBoxUtil;
				ArrayList designs = new ArrayList();
				GeneralUtils.FindMatchingTemplates(m_data.AlbumData.TemplateSetData, m_data.ConfigData.TemplateSetFolder, -1, AlbumPageType.MiddlePage, designs, false, true);
				Assert.True(designs.Count > 1);
				toolBox.ChangePageType(AlbumPageType.MiddlePage, -1, true);
				Assert.Equal(designs.Count, m_program.MainForm.listViewTemplates.Count);
				// The first layout is deleted in the layouts dialog (GeneralUtils.SelectTemplate),
				// then the last one left in the toolbox is double clicked.
				string first = (string)designs[0], last = (string)designs[designs.Count - 1];
				toolBox.UpdateTemplates(new ArrayList(), new ArrayList { Path.Combine(first, Path.GetFileName(first) + ".pck") });
				Assert.Equal(designs.Count - 1, m_program.MainForm.listViewTemplates.Count);
				m_program.MainForm.listViewTemplates.SetImageSelected(designs.Count - 2, true);
				Assert.True(toolBox.ChangePageTemplate());
				TemplateFileSingle applied = new TemplateFileSingle();
				Assert.True(applied.ReadTemplate(Path.Combine(last, Path.GetFileName(last) + ".pck")));
				Assert.Equal(applied.Elements.OfType<PicInstance>().Count(), m_data.PageTemplate1.Elements.OfType<PicInstance>().Count());
			}
		}

		[Fact]
		public void OrderDialogPricesTheAlbumByItsPages()
		{
			using (m_program.NoModalBox())
			{
				MakeAndOpenAlbum(24, 1, 1);
				AlbumPriceData price = OrderPriceData.GetAlbumPriceData(m_data.Prices, m_data.AlbumOrderData.PhysicalAlbumName, m_data.CustomerData.Number);
				Assert.True(price.BasicPageCount < 24 && price.AddPageCount > 0);
				double expected = price.BasicPrice + Math.Ceiling((24.0 - price.BasicPageCount) / price.AddPageCount) * price.AddPrice;
				// Order: the album is saved, then the order dialog prices it as it loads.
				SaveAlbum();
				using (SubmitDlg dialog = new SubmitDlg(m_data))
				{
					dialog.Show();
					Assert.Equal(m_data.GetPriceWithCurrency(expected), dialog.Controls.Find("lblAlbumPrice", true)[0].Text);
				}
			}
		}

		/// <summary>
		/// Clicks MainForm's menu item of handler, typing path into the file dialog it shows and
		/// pressing its Save or Open button as a user does. Returns the other modal forms shown,
		/// which are closed.
		/// </summary>
		private List<string> ClickWithFile(string handler, string path)
		{
			// Mono's file dialog opens in the Desktop folder and refuses to go on, in a message box
			// opened inside this timer's tick, when it doesn't exist (a fresh user, as under CI).
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
			List<string> shown = new List<string>();
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
					{
						ComboBox name = form.Controls.OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown);
						if (name != null && form.AcceptButton != null)
						{
							name.Text = path;
							form.AcceptButton.PerformClick();
						}
						else
						{
							shown.Add(form.GetType().Name);
							form.Close();
						}
					}
				};
				timer.Start();
				typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_program.MainForm, new object[] { null, EventArgs.Empty });
			}
			return shown;
		}

		[Fact]
		public void BackupRestoresTheAlbumAsItWasBackedUp()
		{
			string number;
			string pictures;
			using (m_program.NoModalBox())
			{
				number = MakeAndOpenAlbum(2, 2, 3);
				pictures = PagePictures();
			}
			string backup = Path.Combine(m_program.Temp, number + ".obf");
			string albumFolder = Path.Combine(m_data.LocalConfig.BaseFolder, number);
			// Order > Backup: the album saved and its folder zipped into the file chosen.
			Assert.Empty(ClickWithFile("miBackupOrder_Click", backup));
			Assert.True(File.Exists(backup));
			m_program.MainForm.CloseDisplayedItem();
			Directory.Delete(albumFolder, true);

			// Order > Restore: the chosen backup unzipped into the base folder and opened.
			Assert.Empty(ClickWithFile("miRestoreOrder_Click", backup));
			Assert.Equal(DisplayTypes.Album, m_data.DisplayType);
			Assert.Equal(number, m_data.AlbumOrderData.OrderData.Number);
			Assert.Equal(3, m_data.Files.Count);
			Assert.Equal(pictures, PagePictures());
		}

		[Fact]
		public void RestoreKeepsTheOrderItCannotMoveAside()
		{
			// A backup whose order can't be read, of an order that exists, with the folder the
			// existing order would be moved aside to already there.
			string name = "R" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
			string source = Path.Combine(m_program.Temp, name), backup = source + ".obf";
			Directory.CreateDirectory(source);
			File.WriteAllText(Path.Combine(source, name + FileAlbumOrder.EXTENSION), "not an order");
			new TelbeLia.Utilities.ZipCreator().CreateZip(backup, source, m_data.PhotoLab.Company, false, null, false);
			string order = Path.Combine(m_data.LocalConfig.BaseFolder, name);
			Directory.CreateDirectory(order);
			File.WriteAllText(Path.Combine(order, "mine.txt"), "mine");
			Directory.CreateDirectory(order + "_BEFORE_RESTORE");

			ClickWithFile("miRestoreOrder_Click", backup);
			Assert.Equal("mine", File.ReadAllText(Path.Combine(order, "mine.txt")));
		}
	}
}
