using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlbumMaker.Config;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The jobs that rest on a file that src/Content ships: the customer's on the program the
	/// fixture started, the lab's behind the licence check.
	/// </summary>
	[Collection("Jobs")]
	public class ShippedContentTests
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;

		public ShippedContentTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
		}

		/// <summary>
		/// The lab's common data as its start leaves it: CommonData(true) stops at the licence
		/// check, then a new database, the folders of the default configuration in the program
		/// folder (made as the start makes them) and the shipped skin's resources folder.
		/// </summary>
		private sealed class LabData : CommonData
		{
			public LabData(string programFolder, string database) : base(true)
			{
				m_dataBase = new DBDatabase { ConnectionString = "Driver=SQLite3;Database=" + database };
				Assert.True(m_dataBase.Open());
				m_config = CommonConfigData.GetDefCommonConfig();
				m_config.RelativeToAbsoluteFolders(programFolder);
				m_bgHiresFolder = m_config.BackgroundFolder;
				SkinConfig skin = new SkinConfig();
				Assert.True(skin.Load(Path.Combine(m_config.SkinsFolder, "Default", ConfigurationConfig.CONFIG_FILE_NAME)));
				m_resourcesFolder = skin.ResourcesFolder;
				CreateFolders();
			}
		}

		/// <summary>A lab's data; the licence check's message box is closed.</summary>
		private LabData StartLab()
		{
			using (Timer closer = new Timer { Interval = 200 })
			{
				closer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
					{
						form.Close();
					}
				};
				closer.Start();
				return new LabData(m_program.Output, Path.Combine(m_program.Temp, Path.GetRandomFileName() + ".db"));
			}
		}

		[Fact]
		public void ToolboxListsOfferTheShippedItemsAndApplyThemToTheSelectedPicture()
		{
			using (m_program.NoModalBox())
			{
				MainForm form = m_program.MainForm;
				new JobsTests(m_program).MakeAndOpenAlbum(1, 1, 1);
				// The end of MainForm.OnLoad.
				Assert.True(form.m_toolBoxUtil.InitTools());
				// The white border comes first after "no frame", whatever the folders' order.
				Assert.Equal(ApplicationTexts.Global.Text(484), form.listViewFrames.GetLabelAt(1));
				Assert.Equal("Plain", form.listViewFrames.GetLabelAt(2));
				Assert.Equal("Plain.png", form.listViewMasks.GetLabelAt(1));
				Assert.Equal("Plain", form.listViewEffects.GetLabelAt(1));
				Assert.Equal("Plain.png", form.listViewClipart.GetLabelAt(0));
				Assert.Equal("Plain.jpg", form.listViewBG.GetLabelAt(0));

				// A double click on an item applies it to the selected picture.
				form.MouseUtils.SelectAllElements(true);
				form.listViewFrames.SetImageSelected(2, true);
				form.listViewFrames_DoubleClick(null, EventArgs.Empty);
				form.listViewMasks.SetImageSelected(1, true);
				form.listViewMasks_DoubleClick(null, EventArgs.Empty);
				form.listViewEffects.SetImageSelected(1, true);
				form.listViewEffects_DoubleClick(null, EventArgs.Empty);
				PicInstance picture = m_data.PageTemplate1.Elements.OfType<PicInstance>().Single();
				Assert.Equal("Plain", picture.FrameName);
				Assert.Equal("Plain.png", picture.Mask);
				Assert.Equal("Plain", picture.Effect);
			}
		}

		[Fact]
		public void RefusedPictureShowsTheShippedPlaceholder()
		{
			string picture = Path.Combine(m_program.Temp, "._photo.jpg");
			File.WriteAllText(picture, "resource fork");
			Assert.Equal(PictureFileData.PictureFileState.MacFile, PictureFileData.CheckPictureFileState(picture));
			// SelectImagesCtrl takes the thumbnails from the customer's resources folder, the program folder.
			string saved = PictureFileData.ResourcesFolder;
			PictureFileData.ResourcesFolder = m_program.Output;
			try
			{
				foreach (string thumbnail in new[] { PictureFileData.MacFileThumbnail, PictureFileData.HugeFileThumbnail,
					PictureFileData.IncorrectFileThumbnail, PictureFileData.IncorrectNameThumbnail })
				{
					Assert.NotNull(ImageUtil.SafeOpenBitmap(thumbnail));
				}
			}
			finally
			{
				PictureFileData.ResourcesFolder = saved;
			}
		}

		[Fact]
		public void HelpAndAboutOpenFromTheShippedFiles()
		{
			// Help > Show help opens this file of the language folder.
			Assert.True(File.Exists(m_data.GetHelpFileFullPath("AlbumMakerHelp.htm")));

			// Help > About is offered when the skin names its picture (MainForm's constructor).
			string saved = AlbumMakerRuntimeEnvironment.CustomUIFileName;
			AlbumMakerRuntimeEnvironment.CustomUIFileName = Path.Combine(m_program.Output, "UIConfig.dat");
			try
			{
				using (AboutDlg dialog = new AboutDlg(AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.AboutImage")))
				{
					dialog.Show();
					Assert.NotNull(((PictureBox)dialog.Controls.Find("picAbout", true).Single()).Image);
				}
			}
			finally
			{
				AlbumMakerRuntimeEnvironment.CustomUIFileName = saved;
			}
		}

		[Fact]
		public void LabShipmentMethodsAreSavedAndReadBack()
		{
			LabData lab = StartLab();
			// MainForm.OnShipment's file.
			string methodFile = Path.Combine(lab.ConfigData.CommonConfigFolder, "ShipmentMethodFile.ini");
			string shipped = File.Exists(methodFile) ? File.ReadAllText(methodFile) : null;
			try
			{
				Assert.Empty(ShipmentMethodFile.ReadShipmentMethods(methodFile));
				Assert.True(ShipmentMethodFile.SaveShipmentMethods(methodFile, new List<string> { "Post", "Courier" }));
				Assert.Equal(new[] { "Post", "Courier" }, ShipmentMethodFile.ReadShipmentMethods(methodFile));
			}
			finally
			{
				if (shipped != null)
				{
					File.WriteAllText(methodFile, shipped);
				}
			}
		}

		[Fact]
		public void LabConfigurationMenuBuildsItsSubmenus()
		{
			LabData lab = StartLab();
			using (m_program.NoModalBox())
			using (MainForm form = new MainForm(lab))
			{
				typeof(MainForm).GetMethod("miConfiguration_Popup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				Func<string, string[]> items = name => ((MenuItem)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form))
					.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray();
				// The shipped skin and configuration, each with "-", create and delete; no customer version yet.
				Assert.Equal(new[] { "Default", "-" }, items("miConfigSkins").Take(2));
				Assert.Equal(new[] { "Default", "-" }, items("miConfigConfigs").Take(2));
				Assert.Equal("-", items("miConfigCustomerVersions").First());
			}
		}

		[Fact]
		public void LabTemplateSetPagesShowTheShippedSamplePicture()
		{
			LabData lab = StartLab();
			// The start's sample picture (CommonData.Initialize), in the lab's resources folder.
			string saved = TemplateMakerUtils.SAMPLE_MAKER_FILE_NAME;
			TemplateMakerUtils.SAMPLE_MAKER_FILE_NAME = Path.Combine(lab.ResourcesFolder, "AlbumSample.jpg");
			try
			{
				// A page of the shipped template set as the lab shows it: its empty picture slot
				// holds the grey sample picture, not the white page.
				SampleImageData page = new SampleImageData();
				page.m_commonData = lab.ConfigData;
				page.m_pck = Path.Combine(lab.ConfigData.TemplateSetFolder, "Classic", "Middle_1", "Middle_1.pck");
				page.m_maxImageSize = new Size(300, 200);
				Assert.True(TemplateMakerUtils.CreateAlbumPage(page));
				Assert.Equal(Color.FromArgb(200, 200, 200), page.m_image.GetPixel(150, 100));
			}
			finally
			{
				TemplateMakerUtils.SAMPLE_MAKER_FILE_NAME = saved;
			}
		}

		/// <summary>
		/// A new album type of each binding, as the dialog's binding buttons choose it, gets a
		/// template set that opens with the binding's pages.
		/// </summary>
		[Theory]
		[InlineData("singlePageWithBack", "FirstPage MiddlePage LastPage")]
		[InlineData("doublePageWithoutBack", "BGp MiddlePage BGa")]
		public void LabNewAlbumTypeIsSavedWithATemplateSetOfItsPages(string binding, string pages)
		{
			LabData lab = StartLab();
			lab.ConfigData.AlbumFolder = Path.Combine(m_program.Temp, binding, "AlbumTypes");
			lab.ConfigData.TemplateSetFolder = Path.Combine(m_program.Temp, binding, "TemplateSets");
			Directory.CreateDirectory(lab.ConfigData.AlbumFolder);
			Directory.CreateDirectory(lab.ConfigData.TemplateSetFolder);
			// The page size as the print tab's size dialog sets it.
			AlbumTypeData albumType = new AlbumTypeData();
			albumType.Width = albumType.Height = albumType.PrintData.PageWidth = albumType.PrintData.PageHeight = 20;
			using (m_program.NoModalBox())
			using (DefineAlbumTypeDLG dialog = new DefineAlbumTypeDLG(lab, albumType, true, new ArrayList()))
			{
				dialog.Show();
				Func<string, object> control = name => typeof(DefineAlbumTypeDLG).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				Assert.NotNull(((PictureBox)control("albumImageCtl")).Image);
				((Control)control("albumNameCtl")).Text = "Square";
				((Control)control("maxNumPagesCtl")).Text = "40";
				((Control)control("textBox1")).Text = "1";
				((Control)control("textBox2")).Text = "1";
				((RadioButton)control(binding)).Checked = true;
				typeof(DefineAlbumTypeDLG).GetMethod("btnFinish_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
			}
			// The background "none", the dialog's first choice, keeps no background folder.
			Assert.Equal(string.Empty, albumType.BackgroundFolder);
			// Read again as the album types dialog does after OK.
			Assert.True(new AlbumTypeUtils(lab).ReadPhysicalAlbumsData());
			Assert.Equal("Square", ((TemplateFileAlbumType)Assert.Single(lab.PhysAlbums.ToArray())).AlbumTypeData.Name);
			// Opened as the album types dialog's template set is (MainForm_EditNPages).
			FileTemplateSet templateSet = new FileTemplateSet();
			Assert.True(templateSet.ReadTemplateSet(lab.ConfigData.TemplateSetFolder, "Square"));
			Assert.Equal(pages, string.Join(" ", templateSet.TemplateSet.Pages.Cast<TemplateSetData.Page>().Select(page => page.PageType)));
			lab.FileTemplateSet = templateSet;
			AlbumMakerIO io = new AlbumMakerIO(lab, new PictureBox());
			io.TemplateSetData = lab.TemplateSetData;
			Assert.True(io.ReadTemplateSetPages());
		}

		/// <summary>
		/// A count box left empty or holding a fraction is marked red on Finish; the dialog stays open.
		/// </summary>
		[Theory]
		[InlineData("textBox1", "")]
		[InlineData("textBox2", "")]
		[InlineData("maxNumPagesCtl", "40.5")]
		[InlineData("minNumPagesCtl", "4.5")]
		public void LabAlbumTypeCountThatIsNoWholeNumberIsMarked(string box, string text)
		{
			LabData lab = StartLab();
			using (Timer closer = new Timer { Interval = 200 })
			using (DefineAlbumTypeDLG dialog = new DefineAlbumTypeDLG(lab, new AlbumTypeData(), true, new ArrayList()))
			{
				// The message box telling of the box is closed.
				closer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
					{
						form.Close();
					}
				};
				closer.Start();
				dialog.Show();
				Func<string, object> control = name => typeof(DefineAlbumTypeDLG).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
				((Control)control("albumNameCtl")).Text = "Counts";
				((Control)control("maxNumPagesCtl")).Text = "40";
				((Control)control("textBox1")).Text = "1";
				((Control)control("textBox2")).Text = "1";
				((RadioButton)control("singlePageWithBack")).Checked = true;
				((Control)control(box)).Text = text;
				typeof(DefineAlbumTypeDLG).GetMethod("btnFinish_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
				Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
				Assert.Equal(Color.Red, ((Control)control(box)).BackColor);
			}
		}

		/// <summary>
		/// A spiral cover's size confirmed unchanged in the cover size dialog keeps its width.
		/// </summary>
		[Fact]
		public void LabSpiralCoverSizeConfirmedUnchangedKeepsItsWidth()
		{
			LabData lab = StartLab();
			// The lab's sizes: a 30 x 30 cover side and a 60 x 30 sheet.
			lab.OutputSets = new ArrayList { new OutputSetData { Width = 60, Height = 30 }, new OutputSetData { Width = 30, Height = 30 } };
			AlbumTypeData albumType = new AlbumTypeData();
			using (Timer confirm = new Timer { Interval = 200 })
			using (DefineAlbumTypeDLG dialog = new DefineAlbumTypeDLG(lab, albumType, true, new ArrayList()))
			{
				dialog.Show();
				((RadioButton)typeof(DefineAlbumTypeDLG).GetField("spiralCoverYN", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Checked = true;
				// A spiral cover of two 30 x 30 sides.
				albumType.PrintData.CoverWidth = 60;
				albumType.PrintData.CoverHeight = 30;
				// The cover size dialog is confirmed with the size it shows.
				confirm.Tick += delegate
				{
					foreach (OutputSetDlg sizes in Application.OpenForms.OfType<OutputSetDlg>().ToList())
					{
						Button ok = (Button)sizes.Controls.Find("btnOK", true).Single();
						if (ok.Enabled)
							ok.PerformClick();
						else
							sizes.Close();
					}
				};
				confirm.Start();
				typeof(DefineAlbumTypeDLG).GetMethod("btnSelectCover_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
			}
			Assert.Equal(60, albumType.PrintData.CoverWidth, 6);
		}

		/// <summary>
		/// A finishing method renamed in the finishing list (key the old name, value the new) is renamed.
		/// </summary>
		[Fact]
		public void LabFinishingMethodRenamedInTheListIsRenamed()
		{
			LabData lab = StartLab();
			AlbumTypeData albumType = new AlbumTypeData();
			albumType.FinishingMethods.Add(new AlbumFinishingData { Name = "Gloss" });
			using (m_program.NoModalBox())
			using (DefineAlbumTypeDLG dialog = new DefineAlbumTypeDLG(lab, albumType, true, new ArrayList()))
			{
				ListEditDlg.StringDictionary names = new ListEditDlg.StringDictionary();
				names.Add("Gloss", "Satin");
				dialog.SyncToDictionary(names);
			}
			Assert.Equal("Satin", Assert.Single(albumType.FinishingMethods).Name);
		}
	}
}
