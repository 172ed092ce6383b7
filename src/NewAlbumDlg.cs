/*
 * Runs a multi-step wizard that collects an album type, a set of pictures, a starting page design
 * and, for template designs, a page background, then creates a new album order on disk. The
 * constructor reads existing orders, applies localized texts, right-to-left layout and skin images
 * and colors, and removes the explanation panel when it is disabled or cannot be shown. Each move
 * between panels goes through wizardCtrl1_PanelChanging, which checks the current step and builds
 * the design and background panels on demand. The choices are kept in shared fields (album type,
 * template set, cover, design element, background, page counts), and TryToFinish reads all of them
 * when Finish creates the order, adds the pictures and pages, and saves. OnLoad removes the
 * background panel, and it is added back only when a template page design is chosen.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Principal;

using TelbeLia;
using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.Database;
using TelbeLia.Utilities;

using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// Summary description for NewAlbumDlg.
	/// </summary>
	public class NewAlbumDlg : System.Windows.Forms.Form
	{

		/// <summary>
		/// Win32 window class style bit that asks the system to draw a drop shadow under the
		/// window.
		/// </summary>
		private const int CS_DROPSHADOW = 0x00020000;

		/// <summary>
		/// Extended styles that mirror the window's layout right-to-left without passing the
		/// mirroring on to child windows.
		/// </summary>
		private const int WS_EX_LAYOUTRTL           = 0x00400000;
		private const int WS_EX_NOINHERITLAYOUT     = 0x00100000;
		protected override CreateParams CreateParams 
		{
			get 
			{
				CreateParams result = base.CreateParams;

				// The extra styles are added only at run time, so in the designer the form is
				// created with the base parameters.
				if (!DesignMode)
				{
					result.ClassStyle |= CS_DROPSHADOW;

					// Check for RTL
					if ((ApplicationTexts.Global != null) && ApplicationTexts.Global.RightToLeft) 
					{
						result.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT; 
						// Also sets the form's RightToLeft property, so it matches the mirrored
						// window style requested above.
						RightToLeft = RightToLeft.Yes;
					}
				}

				return result;
			}
		}
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// When true, AddPage and DuplicateAlbum are asked to fill pages automatically; the Yes
		/// radio button and OnSetAutoFill keep it in sync.
		/// </summary>
		private bool m_autoFillAlbum = true;
		/// <summary>
		/// The album type the design panel was last built for; BuildWizardPanel rebuilds that panel
		/// only when the current type differs from this one.
		/// </summary>
		private TelbeLia.Files.TemplateFileAlbumType m_prevTemplateFileAlbumType;
		/// <summary>
		/// Set by the SelectAlbumType event; while it or m_fileTemplateSet is null, the album type
		/// panel cannot be left forwards.
		/// </summary>
		private TelbeLia.Files.TemplateFileAlbumType m_templateFileAlbumType;
		private TelbeLia.Files.FileTemplateSet m_fileTemplateSet;
		/// <summary>
		/// Either an AlbumCoverData (color and material) or a template folder path string;
		/// TryToFinish and BuildAlbumStructure branch on which type it holds.
		/// </summary>
		private object m_coverData;
		/// <summary>
		/// An image file path string, a Color, or null when no usable background is selected; the
		/// background panel needs it to be non-null before it can finish.
		/// </summary>
		private object m_backgroundData;
		/// <summary>
		/// A template folder path string for a page design, or an AlbumOrderData for an existing
		/// album used as the model; null while nothing is selected.
		/// </summary>
		private object m_initialDesingElement;
		/// <summary>
		/// Runs parallel to the images in mplvInitialDesign: entry i is the design element behind
		/// image i, so items are added to both at the same time.
		/// </summary>
		private ArrayList m_displayedDesingElements = new ArrayList();
		/// <summary>
		/// The page count currently selected in cmbAlbumPageNumber.
		/// </summary>
		private int m_albumPageNumber;
		/// <summary>
		/// Step between the page counts offered; set by InitPageCount together with the three
		/// fields below.
		/// </summary>
		private int m_incrPageCount;
		/// <summary>
		/// Default page count, which is preselected and is the lower bound for the recommendation.
		/// </summary>
		private int m_basePageCount;
		private int m_minPageCount;
		private int m_maxPageCount;
		/// <summary>
		/// Recommended page count for the selected pictures and design; when it is above
		/// m_albumPageNumber, the warning label and AskAboutRecommededPage react.
		/// </summary>
		private int m_recomendedAlbumPageNumber;
		/// <summary>
		/// Orders read from disk by the constructor; BuildViewByExistingOrders may replace an entry
		/// with the fully read order.
		/// </summary>
		private ArrayList m_existingOrders= new ArrayList();
		private Image m_defaultAlbumImage = null;
		private CommonData m_commonData = null;
		private System.Windows.Forms.ToolTip toolTip;
		private AlbumMaker.Controls.MirroredPanel pnlButtons;
		private System.Windows.Forms.PictureBox pboxLogo;
		private System.Windows.Forms.PictureBox pboxBottom;
		private System.Windows.Forms.PictureBox pboxTop;
		private System.Windows.Forms.PictureBox pboxButtonsBackground;
		private System.Windows.Forms.TextBox txtOrderId;
		private System.Windows.Forms.Label lblOrderId;
		private TelbeLia.Controls.WizardCtrlPanel wizardCtrlPanel5;
		private System.Windows.Forms.ComboBox cmbBackgrounds;
		public TelbeLia.Controls.TelbeLiaListView mplvBackgrounds;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		public System.Windows.Forms.RadioButton radPageDesingAdjustPictures;
		public TelbeLia.Controls.TelbeLiaListView mplvInitialDesign;
		public System.Windows.Forms.RadioButton radDesingBySampleAlbum;
		public System.Windows.Forms.RadioButton radPageDesingWholePictures;
		public System.Windows.Forms.RadioButton radDesingByCustomerAlbum;
		private System.Windows.Forms.ComboBox cmbAlbumPageNumber;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.Label lblPageCountWarning;
		public System.Windows.Forms.Label lblAlbumPicturesCount;
		private System.Windows.Forms.Label label8;
		public System.Windows.Forms.Label lblRecomendedPageNumger;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		public System.Windows.Forms.ComboBox cmbPicPerPage;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label14;
		private TelbeLia.Controls.ImagePushButtonCtrl btnView;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.RadioButton radAutomaticFillYes;
		private System.Windows.Forms.RadioButton radAutomaticFillNo;
		private TelbeLia.Controls.ProgressCtrl progressCtrl1;
		private TelbeLia.Controls.ImagePushButtonCtrl btnNext;
		private TelbeLia.Controls.ImagePushButtonCtrl btnHelp;
		private TelbeLia.Controls.ImagePushButtonCtrl btnPrev;
		private TelbeLia.Controls.WizardCtrl wizardCtrl1;
		private TelbeLia.Controls.WizardCtrlPanel wizardCtrlPanel1;
		private System.Windows.Forms.TextBox txtAlbumDescription;
		private System.Windows.Forms.Label lblAlbumDescription;
		private TelbeLia.Controls.WizardCtrlPanel wizardCtrlPanel2;
		private TelbeLia.Controls.WizardCtrlPanel wizardCtrlPanel3;
		private TelbeLia.Controls.WizardCtrlPanel wizardCtrlPanel4;
		private SelectImagesCtrl selectImagesCtrl1;
		private SelectAlbumTypeCtrl selectAlbumTypeCtrl1;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.CheckBox chkDontShowExplanationScreen;

		private CaseInsensitiveComparer m_caseInsensitiveComparer = new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture);

		/// <summary>
		/// Maps each background group name from the combo to either a List&lt;string&gt; of image
		/// files or a List&lt;Bitmap&gt;.
		/// </summary>
		private Hashtable m_backgrounds = new Hashtable();
		/// <summary>
		/// How long, in milliseconds, the Next-button tooltip stays visible after a panel change.
		/// </summary>
		private int	duration = 4000;
		private AlbumMakerIO m_albumIO = null;
		private AlbumCommonData m_albumData = null;
		/// <summary>
		/// True until the background panel has been built once; SelectAlbumType looks at it to
		/// decide whether the combo must be synced again.
		/// </summary>
		private bool m_buildAlbumBackgroundsView = true;
		/// <summary>
		/// Loads an image file into a new Bitmap and returns null when the file is missing or
		/// cannot be read, because load errors are swallowed.
		/// </summary>
		protected static Bitmap CreateImage(string filePath)
		{
			Bitmap result = null;

			if (File.Exists(filePath))
			{
				FileStream openStream = null;
				try
				{
					openStream = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
					// The image is copied into a new Bitmap because an image from Image.FromStream
					// needs its stream kept open, and the stream is closed below.
					result = new Bitmap(Image.FromStream(openStream));
				}
				catch (Exception) 
				{
				}
				finally
				{
					// Closing here releases the file handle whether or not loading succeeded.
					if (openStream != null)
					{
						openStream.Close();
						openStream.Dispose();
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Only builds the controls; the argument is not read, and no data, skin or event wiring is
		/// set up.
		/// </summary>
		public NewAlbumDlg(bool forTexts)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		/// <summary>
		/// Builds the full wizard. It needs non-null common data and IO objects, because both are
		/// used right away to read orders, config and profile settings.
		/// </summary>
		public NewAlbumDlg(CommonData commonData, AlbumMakerIO albumIo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_commonData = commonData;
			m_albumIO = albumIo;
			
			m_existingOrders.Clear();
			// Fills the shared order list once; the album type control and the design panel both
			// read from this same list.
			m_albumIO.ReadOrdersFromDisk(m_existingOrders, true, true, false);
			selectAlbumTypeCtrl1.ExistingOrders = m_existingOrders;

			// localize text if necessary
			ApplicationTexts.Global.SetDialogTexts(this);
			// May stay null if the resource file is missing, because CreateImage swallows load
			// failures.
			m_defaultAlbumImage = CreateImage (Path.Combine (m_commonData.ResourcesFolder, "DefaultAlbum.jpg"));

			if (ApplicationTexts.Global.RightToLeft)
			{
				// Mirrors every top-level control; a control that rejects the setting is skipped
				// and does not stop the loop.
				for (int i = 0 ; i < Controls.Count; i++) 
				{
					try 
					{
						Controls[i].RightToLeft = RightToLeft.Yes;
					}
					catch {}
				}
				// The two count labels stay left-to-right.
				lblAlbumPicturesCount.RightToLeft = RightToLeft.No;
				lblRecomendedPageNumger.RightToLeft = RightToLeft.No;
				radDesingByCustomerAlbum.RightToLeft = radDesingBySampleAlbum.RightToLeft = radPageDesingAdjustPictures.RightToLeft = radPageDesingWholePictures.RightToLeft = RightToLeft.Yes;
			}
			
			bool displayExplanationScreen = false;
			string fileName = string.Empty;
			// Shown only when the local config enables it and the profile key
			// DISPLAY/EXPLANATION_SCREEN_CREATE is 1; a missing key reads as 1.
			displayExplanationScreen = (m_commonData.LocalConfig.DisplayCreateExplanationScreen) ? (Win32Api.GetPrivateProfileInt("DISPLAY", "EXPLANATION_SCREEN_CREATE", 1, m_commonData.MainForm.Profile) == 1) : false;
			if (displayExplanationScreen)
			{
				// The assignment inside the condition turns the screen off when no explanation
				// file name is configured.
				if (displayExplanationScreen = m_commonData.LocalConfig.GetCreateExplanationFileName(ref fileName))
				{
					try 
					{
						// If navigating to the file throws, the screen is turned off and the panel
						// is removed below.
						webBrowser1.Navigate(new Uri(fileName)); 
					}
					catch 
					{
						displayExplanationScreen = false;
					}
				}
			}
			if (displayExplanationScreen == false)
			{
				// Without the explanation panel, the wizard starts on the album type panel.
				if (this.wizardCtrl1.Panels.Contains(this.wizardCtrlPanel1))
				{
					this.wizardCtrl1.Panels.Remove(this.wizardCtrlPanel1);
				}
			}
			else
			{
				// Only reached when the screen is displayed, so the box always starts unchecked
				// here.
				this.chkDontShowExplanationScreen.Checked = !displayExplanationScreen;
			}
			this.selectImagesCtrl1.CommonData = m_commonData;
			this.selectImagesCtrl1.ImagesCountChanged+=new EventHandler(selectImagesCtrl1_ImagesCountChanged);
			this.selectAlbumTypeCtrl1.CommonData = m_commonData;
			this.selectAlbumTypeCtrl1.SelectAlbumType+=new SelectAlbumTypeCtrl.SelectAlbumTypeHandler(selectAlbumTypeCtrl1_SelectAlbumType);
			this.selectAlbumTypeCtrl1.SelectAlbumCover+=new SelectAlbumTypeCtrl.SelectAlbumCoverHandler(selectAlbumTypeCtrl1_SelectAlbumCover);
			Color colorHolder = Color.Empty;
			Image imageHolder = null;
			selectImagesCtrl1.HandleCustomization();
			CustomizeMainArea();
			Bitmap imageWork = null;
			// The header image is stretched to the picture box's client size; the box is hidden
			// when the skin has no such image.
			if (pboxTop.Visible = ((imageHolder = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.TopPanel")) != null))
			{
				imageWork = new Bitmap(pboxTop.ClientRectangle.Width, pboxTop.ClientRectangle.Height);
				Graphics g = Graphics.FromImage(imageWork);
				g.DrawImage(imageHolder, new Rectangle(0,0,imageWork.Width, imageWork.Height),
					new Rectangle(0,0,imageHolder.Width, imageHolder.Height), GraphicsUnit.Pixel);
				g.Dispose();
				pboxTop.Image = imageWork;
			}
			if (pboxLogo.Visible = ((imageHolder = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.LogoPanel")) != null))
			{
				// The logo is drawn over the part of the top image that lies under the logo box,
				// so the two blend; then the logo is centered. For a 234x59 box and a 300x40 logo:
				// x = max(0,-33) = 0, y = (59-40)/2 = 9, and the target is 234x40, so the logo is
				// squeezed to fit the width.
				Bitmap imageLogo = new Bitmap(pboxLogo.ClientRectangle.Width, pboxLogo.ClientRectangle.Height);
				Graphics logoG = Graphics.FromImage(imageLogo);
				// top image as background
				if (imageWork != null)
				{
					logoG.DrawImage(imageWork, new Rectangle(0, 0, imageLogo.Width, imageLogo.Height), 
						new Rectangle(pboxLogo.Bounds.X, pboxLogo.Bounds.Y, imageLogo.Width, imageLogo.Height), GraphicsUnit.Pixel);
				}
				logoG.DrawImage(imageHolder, new Rectangle(
					System.Math.Max(0, (imageLogo.Width - imageHolder.Width)/2), System.Math.Max(0, (imageLogo.Height - imageHolder.Height)/2),
					System.Math.Min(imageLogo.Width, imageHolder.Width), System.Math.Min(imageLogo.Height, imageHolder.Height)),
					new Rectangle(0, 0, imageHolder.Width, imageHolder.Height), GraphicsUnit.Pixel);
				logoG.Dispose();
				pboxLogo.Image = imageLogo;
				if (this.RightToLeft == RightToLeft.Yes)
				{
					// Mirrors the logo's X position: in a 980-wide parent, a box at x 8 that is
					// 234 wide moves to 980 - 234 - 8 = 738.
					pboxLogo.Location = new Point(pboxLogo.Parent.ClientRectangle.Width - pboxLogo.Width - pboxLogo.Location.X, pboxLogo.Location.Y);
				}
			}
			// The footer image is used as it is, with the box's StretchImage mode; the box is
			// hidden when there is no image.
			pboxBottom.Visible = ((pboxBottom.Image = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.BottomPanel")) != null);
			if (pboxButtonsBackground.Visible = ((imageHolder = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.ButtonsPanel")) != null))
			{
				// The button-strip image is scaled to the strip, and each listed control gets a
				// background cut from the area under its Bounds, so the controls seem to sit on
				// the strip.
				imageWork = new Bitmap(pboxButtonsBackground.ClientRectangle.Width, pboxButtonsBackground.ClientRectangle.Height);
				Graphics g = Graphics.FromImage(imageWork);
				g.DrawImage(imageHolder, new Rectangle(0,0,imageWork.Width, imageWork.Height),
					new Rectangle(0,0,imageHolder.Width, imageHolder.Height), GraphicsUnit.Pixel);
				g.Dispose();
				Control[] cntrlArray = {btnNext, btnPrev, btnHelp, lblAlbumDescription, lblOrderId};
				for (int i = 0; i < cntrlArray.Length; i++)
				{
					cntrlArray[i].BackgroundImage = new Bitmap(cntrlArray[i].Bounds.Width, cntrlArray[i].Bounds.Height);
					g = Graphics.FromImage(cntrlArray[i].BackgroundImage);
					g.DrawImage(imageWork, new Rectangle(0,0,cntrlArray[i].BackgroundImage.Width, cntrlArray[i].BackgroundImage.Height),
						cntrlArray[i].Bounds, GraphicsUnit.Pixel);
					g.Dispose();
					// In right-to-left mode each cut slice is flipped horizontally, and the whole
					// strip is flipped below as well.
					if (this.RightToLeft == RightToLeft.Yes)
					{
						cntrlArray[i].BackgroundImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
				}
				pboxButtonsBackground.Image = imageWork;
				if (this.RightToLeft == RightToLeft.Yes)
				{
					pboxButtonsBackground.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
			}
			// Skin entries are optional: Color.Empty or a null image means the design-time value
			// stays.
			if ((imageHolder = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.PageCurrent")) != null)
			{
				progressCtrl1.Marker = imageHolder;
			}
			if ((imageHolder = AlbumMakerRuntimeEnvironment.GetElementImage ("Wizards.HeaderFooter.PageSeperators")) != null)
			{
				progressCtrl1.Delimter = imageHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.HeaderFooter.PageTextColor")) != Color.Empty)
			{
				progressCtrl1.ForeColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.HeaderFooter.AlbumNameForeColor")) != Color.Empty)
			{
				txtOrderId.ForeColor = txtAlbumDescription.ForeColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.HeaderFooter.AlbumNameBackColor")) != Color.Empty)
			{
				txtOrderId.BackColor = txtAlbumDescription.BackColor = colorHolder;
			}
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnNext, "Wizards.HeaderFooter.Next");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPrev, "Wizards.HeaderFooter.Prev");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnHelp, "Wizards.HeaderFooter.Help");
			if (this.RightToLeft == RightToLeft.Yes)
			{
				// In right-to-left mode, every state image of Next and Prev is flipped
				// horizontally; Help keeps its images.
				TelbeLia.Controls.ImagePushButtonCtrl[] arrButtons = {btnNext, btnPrev};
				for (int i = 0; i < arrButtons.Length; i++)
				{
					if (arrButtons[i].ImageNormal != null)
					{
						arrButtons[i].ImageNormal.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
					if (arrButtons[i].ImageActive != null)
					{
						arrButtons[i].ImageActive.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
					if (arrButtons[i].ImagePushed != null)
					{
						arrButtons[i].ImagePushed.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
					if (arrButtons[i].ImageInactive != null)
					{
						arrButtons[i].ImageInactive.RotateFlip(RotateFlipType.RotateNoneFlipX);
					}
				}
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.TextButtons.TextColor")) != Color.Empty)
			{
				btnView.ColorNormal = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.TextButtons.HighlightColor")) != Color.Empty)
			{
				btnView.ColorActive = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.TextButtons.DisabledColor")) != Color.Empty)
			{
				btnView.ColorInactive = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.TextButtons.SelectedColor")) != Color.Empty)
			{
				btnView.ColorPushed = colorHolder;
			}
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnView, "Wizards.TextButtons.TextButton");

			// Colors the design list here; the background list is colored just below from its own
			// set of skin keys.
			CustomizeInitialDesign();
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.BgColor")) != Color.Empty)
			{
				this.mplvBackgrounds.BackColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.BorderColor")) != Color.Empty)
			{
				this.mplvBackgrounds.FrameColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.SelectedColor")) != Color.Empty)
			{
				this.mplvBackgrounds.SelBgColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.LabelColor")) != Color.Empty)
			{
				this.mplvBackgrounds.TextColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.LabelSelectedColor")) != Color.Empty)
			{
				this.mplvBackgrounds.SelectedTextColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectBackgroundsList.SelectedBorderColor")) != Color.Empty)
			{
				this.mplvBackgrounds.SelColor = colorHolder;
			}
		}
		/// <summary>
		/// Set by TryToFinish, and null until it succeeds or after it fails.
		/// </summary>
		public AlbumMaker.Utils.AlbumCommonData AlbumData
		{
			get
			{
				return m_albumData;
			}
		}
		/// <summary>
		/// Applies the main-area skin colors to the form and also to controls inside the two child
		/// wizard controls; each color is applied only when the skin defines it.
		/// </summary>
		private void CustomizeMainArea()
		{
			Color colorHolder = Color.Empty;
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.MainArea.MainAreaBackColor")) != Color.Empty)
			{
				this.BackColor = wizardCtrl1.BackColor = pnlButtons.BackColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.MainArea.MainAreaTextColor")) != Color.Empty)
			{
				this.ForeColor = wizardCtrl1.ForeColor = pnlButtons.ForeColor = colorHolder;
				label14.ForeColor = colorHolder;
				this.label9.ForeColor = colorHolder;
				this.selectAlbumTypeCtrl1.label1.ForeColor = colorHolder;
				this.selectAlbumTypeCtrl1.lblPriceList.ColorNormal = colorHolder;
				this.selectAlbumTypeCtrl1.lblMore.ColorNormal = colorHolder;
				selectImagesCtrl1.SetForeColor(colorHolder);
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.MainArea.ListTextColor")) != Color.Empty)
			{
				this.cmbAlbumPageNumber.ForeColor = colorHolder;
				this.cmbBackgrounds.ForeColor = colorHolder;
				this.cmbPicPerPage.ForeColor = colorHolder;
				this.selectAlbumTypeCtrl1.cmbAlbumCategory.ForeColor = colorHolder;
				this.selectAlbumTypeCtrl1.cmbAlbumCover.ForeColor = colorHolder;
				this.selectAlbumTypeCtrl1.lboxAlbumTypes.ForeColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.MainArea.ListBackgroundColor")) != Color.Empty)
			{
				this.cmbAlbumPageNumber.BackColor = colorHolder;
				this.cmbBackgrounds.BackColor = colorHolder;
				this.cmbPicPerPage.BackColor = colorHolder;
				this.selectAlbumTypeCtrl1.cmbAlbumCategory.BackColor = colorHolder;
				this.selectAlbumTypeCtrl1.cmbAlbumCover.BackColor = colorHolder;
				this.selectAlbumTypeCtrl1.lboxAlbumTypes.BackColor = colorHolder;
			}
		}
		/// <summary>
		/// Colors the design thumbnail list from the page-layout skin keys; undefined keys leave
		/// the designer colors.
		/// </summary>
		private void CustomizeInitialDesign()
		{
			Color colorHolder = Color.Black;
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.BgColor")) != Color.Empty)
			{
				this.mplvInitialDesign.BackColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.BorderColor")) != Color.Empty)
			{
				this.mplvInitialDesign.FrameColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.SelectedColor")) != Color.Empty)
			{
				this.mplvInitialDesign.SelBgColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.LabelColor")) != Color.Empty)
			{
				this.mplvInitialDesign.TextColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.LabelSelectedColor")) != Color.Empty)
			{
				this.mplvInitialDesign.SelectedTextColor = colorHolder;
			}
			if ((colorHolder = AlbumMakerRuntimeEnvironment.GetElementColor ("Wizards.SelectPageLayoutList.SelectedBorderColor")) != Color.Empty)
			{
				this.mplvInitialDesign.SelColor = colorHolder;
			}
		}
		/// <summary>
		/// Stores the cover choice; TryToFinish and BuildAlbumStructure later tell a cover record
		/// from a template path by its type.
		/// </summary>
		private void selectAlbumTypeCtrl1_SelectAlbumCover(object sender, object coverData)
		{
			m_coverData = coverData;
		}
		/// <summary>
		/// Sets the step, default, minimum and maximum page counts for the chosen type; the price
		/// entry, when there is one, sets the step and default. For soft and hard covers, the step
		/// is rounded up to 4 and then to a multiple of 8 unless it is 4 (12 -&gt; 16, 20 -&gt; 24,
		/// 6 -&gt; 8). Then the default and minimum are rounded up to the step and the maximum is
		/// rounded down (step 8: min 10 -&gt; 16, max 100 -&gt; 96). With no type, all four are 0.
		/// </summary>
		private void InitPageCount()
		{
			if (m_templateFileAlbumType != null)
			{
				AlbumPriceData albumPriceData = OrderPriceData.GetAlbumPriceData(m_commonData.Prices, m_templateFileAlbumType.AlbumTypeData.Name, m_commonData.IsLabUser ? string.Empty : m_commonData.CustomerData.Number);
				if (albumPriceData == null)
				{
					m_incrPageCount = m_templateFileAlbumType.AlbumTypeData.PrintData.PageNumPerSheet;
					m_basePageCount = m_templateFileAlbumType.AlbumTypeData.MinPageCount;
					m_minPageCount = m_templateFileAlbumType.AlbumTypeData.MinPageCount;
					m_maxPageCount = m_templateFileAlbumType.AlbumTypeData.MaxPageCount;
				}
				else
				{
					// A price step below 1 is raised to 1.
					m_incrPageCount = System.Math.Max(albumPriceData.AddPageCount, 1);
					if ((m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Softcover) || (m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Hardcover))
					{
						// For covers, a price step that is not a multiple of 4 is replaced by the
						// sheet's page count, before the general rounding below.
						if ((m_incrPageCount % 4) != 0)
						{
							m_incrPageCount = m_templateFileAlbumType.AlbumTypeData.PrintData.PageNumPerSheet;
						}
					}
					m_basePageCount = System.Math.Max(albumPriceData.BasicPageCount, m_templateFileAlbumType.AlbumTypeData.MinPageCount);
					m_minPageCount = m_templateFileAlbumType.AlbumTypeData.MinPageCount;
					m_maxPageCount = m_templateFileAlbumType.AlbumTypeData.MaxPageCount;
				}
				if ((m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Softcover) || (m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Hardcover))
				{
					if ((m_incrPageCount % 4) != 0)
					{
						m_incrPageCount = ((m_incrPageCount / 4) + 1) * 4;
					}
					if ((m_incrPageCount != 4) && (((m_incrPageCount / 4) % 2) != 0))
					{
						m_incrPageCount = ((m_incrPageCount/4/2 + 1)*2)*4;
					}
					if ((m_basePageCount % m_incrPageCount) != 0)
					{
						m_basePageCount = ((m_basePageCount / m_incrPageCount) + 1) * m_incrPageCount;
					}
					if ((m_minPageCount % m_incrPageCount) != 0)
					{
						m_minPageCount = ((m_minPageCount / m_incrPageCount) + 1) * m_incrPageCount;
					}
					if ((m_maxPageCount % m_incrPageCount) != 0)
					{
						m_maxPageCount = (m_maxPageCount / m_incrPageCount) * m_incrPageCount;
					}
				}
				else if (m_templateFileAlbumType.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
				{
					// Saddle stitch: the step and default are rounded up to even, and the minimum
					// and maximum are rounded down to even (min 11 -> 10, base 11 -> 12).
					m_incrPageCount = ((m_incrPageCount % 2) == 0) ? m_incrPageCount : ((m_incrPageCount/2) + 1) * 2;
					m_basePageCount = ((m_basePageCount % 2) == 0) ? m_basePageCount : ((m_basePageCount/2) + 1) * 2;
					m_minPageCount  = ((m_minPageCount  % 2) == 0) ? m_minPageCount  : ((m_minPageCount / 2) * 2);
					m_maxPageCount  = ((m_maxPageCount  % 2) == 0) ? m_maxPageCount  : ((m_maxPageCount / 2) * 2);
				}
			}
			else
			{
				m_incrPageCount = 0;
				m_basePageCount = 0;
				m_minPageCount = 0;
				m_maxPageCount = 0;
			}
		}
		/// <summary>
		/// Stores the type and template set, recomputes the page limits, and checks the auto-fill
		/// Yes or No radio button depending on the type's NoAutoFill flag.
		/// </summary>
		private void selectAlbumTypeCtrl1_SelectAlbumType (object sender, TemplateFileAlbumType templateFileAlbumType, FileTemplateSet fileTemplateSet)
		{
			m_templateFileAlbumType = templateFileAlbumType;
			m_fileTemplateSet = fileTemplateSet;
			InitPageCount();
			((m_templateFileAlbumType.AlbumTypeData.Features & AlbumTypeFeatures.NoAutoFill) == 0 ? this.radAutomaticFillYes : this.radAutomaticFillNo).Checked = true;
			// Once the background panel exists, a type whose background folder is SOLID_COLOR
			// selects the matching combo entry and refills the list at once, because the panel
			// will not be rebuilt.
			if (m_buildAlbumBackgroundsView == false)
			{
				if ((!string.IsNullOrEmpty(m_templateFileAlbumType.AlbumTypeData.BackgroundFolder)) && 
					(string.Compare(m_templateFileAlbumType.AlbumTypeData.BackgroundFolder, "SOLID_COLOR", true, System.Globalization.CultureInfo.InvariantCulture) == 0))
				{
					foreach(object bgHolder in cmbBackgrounds.Items)
					{
						if ((bgHolder is string) && (string.Compare((string)bgHolder, m_templateFileAlbumType.AlbumTypeData.BackgroundFolder, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
						{
							cmbBackgrounds.SelectedItem = bgHolder;
							OnCmbBackgroundsSelectionChangeCommitted();
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// When the picture selection changes, both the count label and the recommendation are
		/// refreshed.
		/// </summary>
		private void selectImagesCtrl1_ImagesCountChanged(object sender, EventArgs e)
		{
			DisplayPicturesCount();
			DisplayRecomendedAlbumPageNumber();
		}
		/// <summary>
		/// Returns an empty folder for the path after a UNC path is mapped to a local one. An
		/// existing folder is first sent to the recycle bin silently (undo allowed, no prompts or
		/// error UI) and then recreated. If the shell delete returns non-zero, the existing folder
		/// info is returned as it is; any exception gives null.
		/// </summary>
		protected DirectoryInfo MakeDirectory(string path)
		{
			DirectoryInfo result = null;
			try
			{
				result = new DirectoryInfo(ShareCollection.UncToPathEx(path, true));
				if (result.Exists)
				{
					Win32Api.Shell.SHFILEOPSTRUCT fileOp;
					fileOp.hwnd = IntPtr.Zero;
					fileOp.wFunc = (uint)Win32Api.Shell.FO_Func.FO_DELETE;
					// SHFileOperation expects pFrom as a list ended by a double null, hence the
					// two appended terminators.
					fileOp.pFrom = result.FullName + "\0\0";
					fileOp.pTo = string.Empty;
					fileOp.fFlags = (ushort)(Win32Api.Shell.FILEOP_FLAGS.FOF_ALLOWUNDO | Win32Api.Shell.FILEOP_FLAGS.FOF_NOCONFIRMATION | Win32Api.Shell.FILEOP_FLAGS.FOF_NOERRORUI | Win32Api.Shell.FILEOP_FLAGS.FOF_SILENT);
					fileOp.fAnyOperationsAborted = 0;
					fileOp.hNameMappings = IntPtr.Zero;
					fileOp.lpszProgressTitle = string.Empty;
					if (Win32Api.Shell.SHFileOperation (ref fileOp) == 0)
					{
						result = Directory.CreateDirectory (result.FullName);
					}
				}
				else
				{
					result = Directory.CreateDirectory (result.FullName);
				}
			}
			catch (Exception) 
			{
				result = null;
			}
			return result;
		}
		protected string GetAlbumPath(AlbumCommonData albumData)
		{
			// The album folder is the configured base folder joined with the order number.
			return Path.Combine(m_commonData.LocalConfig.BaseFolder, albumData.AlbumOrderData.OrderData.Number);
		}
		protected DirectoryInfo CreateAlbumDirectory(AlbumCommonData albumData)
		{
			return MakeDirectory(GetAlbumPath(albumData));
		}

		private string GetTemplateFilePath(string templateFolder)
		{
			// Template packages sit in their folder under the folder's own name: "C:\T\Classic"
			// gives "C:\T\Classic\Classic.pck".
			return Path.Combine(templateFolder, Path.ChangeExtension(Path.GetFileName(templateFolder), ".pck"));
		}

		/// <summary>
		/// Only for layflat photo albums: returns the folder of the first CoverPrinted page in the
		/// template set, or an empty string otherwise.
		/// </summary>
		private string GetFirstPageTemplate(AlbumCommonData albumData)
		{
			if ((albumData.AlbumTypeData.BindingMethod == BindingMethodTypes.LayflatBook) && (albumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.PhotoAlbum))
			{
				for (int i = 0; i < albumData.TemplateSetData.Pages.Count; i++)
				{
					TemplateSetData.Page page = (TemplateSetData.Page)albumData.TemplateSetData.Pages[i];
					if (page.PageType == AlbumPageType.CoverPrinted)
					{
						return m_commonData.ConfigData.TemplateSetFolder + "\\" + albumData.TemplateSetData.Name + "\\" + page.Name;
					}
				}
			}
			return "";
		}

		private Dictionary<AlbumPageType,string> BuildAlbumStructure(AlbumCommonData albumData)
		{
			return BuildAlbumStructure(albumData.AlbumTypeData, albumData.TemplateSetData);
		}
		/// <summary>
		/// Maps each page type in the album structure to a .pck path, or to an empty string when no
		/// template applies. Cover, back and last pages take the first matching template in the
		/// set, middle pages take the chosen design path, and external covers take a cover path
		/// string. Dictionary.Add throws if the structure lists a page type twice.
		/// </summary>
		private Dictionary<AlbumPageType,string> BuildAlbumStructure(AlbumTypeData albumTypeData, TemplateSetData templateSetData)
		{
			Dictionary<AlbumPageType,string> result = new Dictionary<AlbumPageType,string>();
			ArrayList albumStruct = GeneralUtils.BuildAlbumStructure(albumTypeData);
			for (int i = 0; i < albumStruct.Count; i++)
			{
				string templatePath = string.Empty;
				if (albumStruct[i] is AlbumPageType)
				{
					switch ((AlbumPageType)albumStruct[i])
					{
						case AlbumPageType.CoverPrinted:
						case AlbumPageType.CoverBack:
						case AlbumPageType.LastPage:
						case AlbumPageType.CoverBackWithExternalImage:
						case AlbumPageType.LastWithExternalImage:
							{
								ArrayList matchingTemplates = new ArrayList();
								GeneralUtils.FindMatchingTemplates(templateSetData, m_commonData.ConfigData.TemplateSetFolder, -1, (AlbumPageType)albumStruct[i], matchingTemplates, true, true);
								if (matchingTemplates.Count > 0)
								{
									templatePath = (string)matchingTemplates[0];
								}
							}
							break;
						case AlbumPageType.MiddlePage:
							if (m_initialDesingElement is string)
							{
								templatePath = (string)m_initialDesingElement;
							}
							break;
						case AlbumPageType.CoverWithExternalImage:
						case AlbumPageType.CoverContinuos8:
							if (m_coverData is string)
							{
								templatePath = (string)m_coverData;
							}
							break;
						default:
							break;
					}
				}
				result.Add((AlbumPageType)albumStruct[i], string.IsNullOrEmpty(templatePath) ? string.Empty : GetTemplateFilePath(templatePath));
			}
			return result;
		}
		/// <summary>
		/// Creates the album and returns false with errMessage set, or left empty, when a step
		/// fails. The order is: order number check, order creation, pictures added, pages built
		/// from a template or copied from an existing album, then save and sample images. Every
		/// failure after the order exists deletes the album folder and clears m_albumData.
		/// </summary>
		public bool TryToFinish(ref string errMessage)
		{
			txtOrderId.BackColor = Color.White;
			string orderNumber = string.Empty;
			// Lab users type the order number; an empty entry turns the box red and returns with
			// no message, and a number already in the database is rejected.
			if (m_commonData.IsLabUser)
			{
				orderNumber = txtOrderId.Text.Trim();
				if (string.IsNullOrEmpty(orderNumber))
				{
					txtOrderId.BackColor = Color.Red;
					txtOrderId.Focus();
					return false;
				}
				if (new DBOrder(m_commonData.DataBase.Handle).ReadOrderID(orderNumber) > 0)
				{
					txtOrderId.Focus();
					errMessage = ApplicationTexts.Global.Text(5020);
					return false;
				}
			}
			else
			{
				// Other users always get a generated number.
				orderNumber = m_albumIO.GetNewOrderNumber();
			}
			// The current common album is saved here because common data is pointed at the new
			// album while it is built; it is put back at the end and on most failure paths.
			AlbumCommonData saveAlbumData = m_commonData.AlbumData;
			m_albumData = new AlbumCommonData();
			m_albumData.AlbumTypeData = m_templateFileAlbumType.AlbumTypeData;
			m_albumData.TemplateSetData = m_fileTemplateSet.TemplateSet;
			m_albumData.AlbumOrderData = new AlbumOrderData();
			m_albumData.AlbumOrderData.FileVersion = 552;
			m_albumData.AlbumOrderData.OrderData.Number = orderNumber;
			m_albumData.AlbumOrderData.OrderData.CreatedTime = DateTime.Now;
			m_albumData.AlbumOrderData.OrderData.Description = txtAlbumDescription.Text;
			m_albumData.AlbumOrderData.OrderData.CustomerId = 0;
			m_albumData.AlbumOrderData.OrderData.CustomerNumber = (m_commonData.IsLabUser ? string.Empty : m_commonData.CustomerData.Number);
			m_albumData.AlbumOrderData.CoverName = m_albumData.AlbumTypeData.Name;
			m_albumData.AlbumOrderData.PhysicalAlbumName = m_albumData.AlbumTypeData.Name;
			m_albumData.AlbumOrderData.TemplateSetName = m_fileTemplateSet.TemplateSet.Name;
			m_albumData.AlbumOrderData.PhotoLabName = m_commonData.PhotoLab.Company;
			m_albumData.AlbumOrderData.SampleAlbum = false;
			m_albumData.PagesData = new ArrayList();
			m_commonData.AlbumData = m_albumData;
			if (m_albumIO.NewOrder(m_albumData) == false)
			{
				errMessage = ApplicationTexts.Global.Text(10004);
				string albumPath = GetAlbumPath(m_albumData);
				try
				{
					if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
					{
						Directory.Delete(albumPath, true);
					}
				}
				catch {}
				m_albumData = null;
				return false;
			}
			// Pictures are added in the order of their adjusted file names, using
			// string.CompareTo, which compares by culture.
			List<PictureFileData> albumFiles = selectImagesCtrl1.GetAlbumFilesCollection();
			albumFiles.Sort(delegate(PictureFileData a, PictureFileData b)
			{
				return a.AdjustedFileName.CompareTo(b.AdjustedFileName);
			});
			if (m_albumIO.AddPictureFilesToAlbum (albumFiles, m_albumData) == false)
			{
				errMessage = ApplicationTexts.Global.Text(10004);
				// A lab order may already have a database record by now, so it is removed along
				// with the folder.
				if (m_commonData.IsLabUser)
				{
					long orderKey = 0;
					DBOrder dbOrder = new DBOrder(m_commonData.DataBase.Handle);
					if ((orderKey = dbOrder.ReadOrderID(m_commonData.AlbumData.AlbumOrderData.OrderData.Number)) > 0)
					{
						dbOrder.RemoveOrder(orderKey);
					}
				}
				string albumPath = GetAlbumPath(m_albumData);
				try
				{
					if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
					{
						Directory.Delete(albumPath, true);
					}
				}
				catch {}
				m_commonData.AlbumData = saveAlbumData;
				m_albumData = null;
				return false;
			}

			// Template design: the background and cover are stored first, then the pages are added
			// as cover, back cover, body pages and last page. All AddPage calls share the same
			// nextPageNum variable by reference.
			if (m_initialDesingElement is string)
			{
				if (m_backgroundData is string)
				{
					// Only the file name of an image background is stored.
					m_albumData.AlbumOrderData.BGImage = Path.GetFileName ((string)m_backgroundData);
				} 
				else if (m_backgroundData is Color)
				{
					m_albumData.AlbumOrderData.BGColor = (Color)m_backgroundData;
				}
				if (m_coverData != null)
				{
					if (m_coverData is AlbumCoverData)
					{
						m_albumData.AlbumOrderData.CoverColor = ((AlbumCoverData)m_coverData).Color;
						m_albumData.AlbumOrderData.CoverMaterial = ((AlbumCoverData)m_coverData).Material;
					}
					else if (m_coverData is string)
					{
						m_albumData.AlbumOrderData.CoverColor = string.Empty;
						m_albumData.AlbumOrderData.CoverMaterial = string.Empty;
					}
				}
				else
				{
					m_albumData.AlbumOrderData.CoverColor = string.Empty;
					m_albumData.AlbumOrderData.CoverMaterial = string.Empty;
				}
				Dictionary<AlbumPageType,string> albumStruct = BuildAlbumStructure(m_albumData);
				int nextPageNum = 0;
				bool clearPages = radPageDesingAdjustPictures.Checked;
				bool fakeCoverInserted = false;
				// Create cover page if required
				AlbumPageType coverType = AlbumPageType.Body;
				// A continuous cover wins over an external-image cover when the structure has
				// both.
				if (albumStruct.ContainsKey(AlbumPageType.CoverContinuos8))
				{
					coverType = AlbumPageType.CoverContinuos8;
				} 
				else if (albumStruct.ContainsKey(AlbumPageType.CoverWithExternalImage))
				{
					coverType = AlbumPageType.CoverWithExternalImage;
				}
				if (coverType != AlbumPageType.Body)
				{
					// A cover page comes from the template only when no physical cover color or
					// material was chosen; otherwise placeholder entries go to index 0 of both
					// page lists and are removed after the remaining pages are built.
					if (string.IsNullOrEmpty(m_albumData.AlbumOrderData.CoverColor) && string.IsNullOrEmpty(m_albumData.AlbumOrderData.CoverMaterial))
					{
						if (m_albumIO.AddPage(albumStruct[coverType], m_albumData.PagesData.Count - 1, clearPages, coverType, (m_autoFillAlbum ? m_commonData.Files : null), ref nextPageNum) == false)
						{
							errMessage = ApplicationTexts.Global.Text(10004);
							string albumPath = GetAlbumPath(m_albumData);
							try
							{
								if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
								{
									Directory.Delete(albumPath, true);
								}
							}
							catch {}
							m_commonData.AlbumData = saveAlbumData;
							m_albumData = null;
							return false;
						}
					} 
					else
					{
						fakeCoverInserted = true;
						// add a fake page in the page array to be replace after the album pages data are generated
						PageData fakePageData = new PageData(null, null);
						fakePageData.m_changed = false;
						fakePageData.m_sampleFileChanged = false;
						m_commonData.PagesData.Insert(0, fakePageData);
						// add a fake album page to be replaced after the pages are generated
						AlbumOrderData.AlbumPage orderPage = new AlbumOrderData.AlbumPage();
						orderPage.Name = "covers";
						orderPage.PageType = coverType;
						m_albumIO.AlbumData.AlbumOrderData.Pages.Insert(0, orderPage);
					}
				}
				// Create back cover page if required
				AlbumPageType coverBackType = AlbumPageType.Body;
				if (albumStruct.ContainsKey(AlbumPageType.CoverBack))
				{
					coverBackType = AlbumPageType.CoverBack;
				} 
				else if (albumStruct.ContainsKey(AlbumPageType.CoverBackWithExternalImage))
				{
					coverBackType = AlbumPageType.CoverBackWithExternalImage;
				}
				if (coverBackType != AlbumPageType.Body)
				{
					if (m_albumIO.AddPage(albumStruct[coverBackType], m_albumData.PagesData.Count - 1, clearPages, coverBackType, (m_autoFillAlbum ? m_commonData.Files : null), ref nextPageNum) == false)
					{
						errMessage = ApplicationTexts.Global.Text(10004);
						string albumPath = GetAlbumPath(m_albumData);
						try
						{
							if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
							{
								Directory.Delete(albumPath, true);
							}
						}
						catch {}
						m_commonData.AlbumData = saveAlbumData;
						m_albumData = null;
						return false;
					}
				}				
				// Create the body pages
				AlbumPageType bodyType = AlbumPageType.Body;
				if (albumStruct.ContainsKey(AlbumPageType.MiddlePage))
				{
					bodyType = AlbumPageType.MiddlePage;
				}
				if (bodyType != AlbumPageType.Body)
				{
					// repeated main pages
					int repPageCount  = m_albumPageNumber;
					if ((m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Softcover) || (m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Hardcover))
					{
						int pagesToReserveForSpine = 0;
						if (m_templateFileAlbumType.AlbumTypeData.PrintData.SaddleStitchSeparateCover)
						{
							if (m_templateFileAlbumType.AlbumTypeData.EditableInsideCover)
							{
								pagesToReserveForSpine = -2;
							}
							else
							{
								pagesToReserveForSpine = 2;
							}
						}
						else if (m_templateFileAlbumType.AlbumTypeData.EditableInsideCover)
						{
							pagesToReserveForSpine = -2;
						}
						else
						{
							pagesToReserveForSpine = 2;
						}
						repPageCount += pagesToReserveForSpine;
					}
					else
					{
						// Back cover is included in Main pages ->-2
						int backPages = 0;
						if ((m_templateFileAlbumType.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch) && (m_templateFileAlbumType.AlbumTypeData.EditableInsideCover))
						{
							backPages = -2;
						}
						repPageCount += backPages;
					}

					bool addPagesOK = false;
					// Saddle stitch adds half as many body pages (20 -> 10 calls). If the count
					// ends at 0 or below, no page is added and addPagesOK stays false, so the
					// method reports failure.
					int pgToCopy = (m_albumData.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch) ? repPageCount/2 : repPageCount;
					for (int i = 0; i < pgToCopy ; i++)
					{
						// For layflat photo albums without an editable inside cover, the first
						// body page uses the CoverPrinted template but is still added with the
						// body page type.
						if ((i == 0) && (m_albumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.PhotoAlbum) && (m_albumData.AlbumTypeData.BindingMethod == BindingMethodTypes.LayflatBook) && (!m_albumData.AlbumTypeData.EditableInsideCover) && albumStruct.ContainsKey(AlbumPageType.CoverPrinted))
						{
							if ((addPagesOK = m_albumIO.AddPage (albumStruct[AlbumPageType.CoverPrinted], m_albumData.PagesData.Count-1, clearPages, bodyType, (m_autoFillAlbum ? m_commonData.Files : null), ref nextPageNum)) == false)
							{
								break;
							}
						}
						else
						{
							if ((addPagesOK = m_albumIO.AddPage (albumStruct[bodyType], m_albumData.PagesData.Count-1, clearPages, bodyType, (m_autoFillAlbum ? m_commonData.Files : null), ref nextPageNum)) == false)
							{
								break;
							}
						}
					}
					if (addPagesOK == false)
					{
						errMessage = ApplicationTexts.Global.Text(10004);
						try
						{
							string albumPath = GetAlbumPath(m_albumData);
							if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
							{
								Directory.Delete(albumPath, true);
							}
						}
						catch {}
						m_commonData.AlbumData = saveAlbumData;
						m_albumData = null;
						return false;
					}
				}
				// plus one last insert page if set (AlbumPage.LastPage)
				AlbumPageType lastType = AlbumPageType.Body;
				if (albumStruct.ContainsKey(AlbumPageType.LastPage))
				{
					lastType = AlbumPageType.LastPage;
				}
				else if (albumStruct.ContainsKey(AlbumPageType.LastWithExternalImage))
				{
					lastType = AlbumPageType.LastWithExternalImage;
				}
				if (lastType != AlbumPageType.Body)
				{
					if (m_albumIO.AddPage (albumStruct[lastType], m_albumData.PagesData.Count-1, clearPages, lastType, (m_autoFillAlbum ? m_commonData.Files : null), ref nextPageNum) == false)
					{
						errMessage = ApplicationTexts.Global.Text(10004);
						string albumPath = GetAlbumPath(m_albumData);
						try
						{
							if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
							{
								Directory.Delete(albumPath, true);
							}
						}
						catch {}
						m_commonData.AlbumData = saveAlbumData;
						m_albumData = null;
						return false;
					}
				}
				// Remove fake values
				if (fakeCoverInserted)
				{
					m_commonData.PagesData.RemoveAt (0);
					m_albumIO.AlbumData.AlbumOrderData.Pages.RemoveAt (0);
				}
			} 
			else if (m_initialDesingElement is AlbumOrderData)
			{
				AlbumOrderData albumOrderData = m_initialDesingElement as AlbumOrderData;
				// A locked album keeps its own middle page count; otherwise the chosen count is
				// used, plus 2 for soft or hard covers without an editable inside cover.
				int albumOrderPageNumber = albumOrderData.LockAlbumPages ? albumOrderData.MiddlePageCount : m_albumPageNumber;
				if ((m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Softcover) || (m_templateFileAlbumType.AlbumTypeData.AlbumProductType == AlbumProductTypes.Hardcover))
				{
					int pagesToReserveForSpine = 0;
					if (m_templateFileAlbumType.AlbumTypeData.PrintData.SaddleStitchSeparateCover)
					{
						if (m_templateFileAlbumType.AlbumTypeData.EditableInsideCover)
						{
							pagesToReserveForSpine = 0;
						}
						else
						{
							pagesToReserveForSpine = 2;
						}
					}
					else if (m_templateFileAlbumType.AlbumTypeData.EditableInsideCover)
					{
						pagesToReserveForSpine = 0;
					}
					else
					{
						pagesToReserveForSpine = 2;
					}
					albumOrderPageNumber += pagesToReserveForSpine;
				}
						
				if (m_albumIO.DuplicateAlbum(albumOrderData, m_autoFillAlbum, albumOrderPageNumber) == false)
				{
					errMessage = ApplicationTexts.Global.Text(10004);
					string albumPath = GetAlbumPath(m_albumData);
					try
					{
						if ((!string.IsNullOrEmpty(albumPath)) && Directory.Exists(albumPath))
						{
							Directory.Delete(albumPath, true);
						}
					}
					catch {}
					m_commonData.AlbumData = saveAlbumData;
					m_albumData = null;
					return false;
				}
				// The copied album takes over the model album's cover color and material.
				m_albumData.AlbumOrderData.CoverColor = (m_initialDesingElement as AlbumOrderData).CoverColor;
				m_albumData.AlbumOrderData.CoverMaterial = (m_initialDesingElement as AlbumOrderData).CoverMaterial;
			}
			// create external cover mool
			if (AlbumOrderData.GetAlbumPageType(m_albumIO.AlbumData.AlbumOrderData, m_albumIO.AlbumData.AlbumTypeData, 0) == AlbumPageType.CoverWithExternalImage)
			{
				if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) == false)
				{
					m_albumIO.MakeDynamicAlbumCover(((PageData)m_albumIO.AlbumData.PagesData[0]).TemplateFileSingle);
				}
			}
			m_albumIO.SaveAlbum(false);
			// Saving comes first; a failure while making sample images only shows a message and
			// still counts as success.
			if (m_albumIO.CreateAlbumSampleImages(this, true, 10133) == false)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10155), ApplicationTexts.Global.Text(3));
			}
			m_commonData.AlbumData = saveAlbumData;
			return true;
		}
		/// <summary>
		/// Prepares a panel just before it is shown: the type and picture panels need nothing, the
		/// design panel is rebuilt only after the album type changes, and the background panel is
		/// built only once.
		/// </summary>
		private void BuildWizardPanel(int panelIndex)
		{
			if (wizardCtrl1.Panels[panelIndex] == this.wizardCtrlPanel2) 
			{
				return;
			}
			else if (wizardCtrl1.Panels[panelIndex] == this.wizardCtrlPanel3)
			{
				return;
			}
			else if (wizardCtrl1.Panels[panelIndex] == this.wizardCtrlPanel4) 
			{
				if (m_prevTemplateFileAlbumType != m_templateFileAlbumType)
				{
					Application.UseWaitCursor = true;
					BuildAlbumDesingView();
					m_prevTemplateFileAlbumType = m_templateFileAlbumType;
					Application.UseWaitCursor = false;
				}
			}
			else if (wizardCtrl1.Panels[panelIndex] == this.wizardCtrlPanel5) 
			{
				if (m_buildAlbumBackgroundsView)
				{
					Application.UseWaitCursor = true;
					// The flag is cleared before the build, so the build is not attempted again
					// even if it fails.
					m_buildAlbumBackgroundsView = false;
					BuildAlbumBackgroundsView();
					Application.UseWaitCursor = false;
				}
			}
		}
		/// <summary>
		/// Returns whether the move may happen. Moving forward checks the current panel, staying on
		/// the same index checks the last panel before finishing, and moving back is always
		/// allowed. BuildWizardPanel runs for the target index even when the move is refused.
		/// </summary>
		private bool wizardCtrl1_PanelChanging(TelbeLia.Controls.WizardCtrl sender, TelbeLia.Controls.WizardCtrl.PanelChangingEventArgs eventArgs)
		{
			bool toReturn = false;
			if (eventArgs.NewPanelIndex > eventArgs.CurrentPanelIndex)
			{
				if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel2) 
				{
					toReturn = (m_templateFileAlbumType != null) && (m_fileTemplateSet != null);
				}
				else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel3) 
				{
					// The picture panel needs at least one selected picture.
					toReturn = true;
					if (selectImagesCtrl1.SelectedPictures.Count <= 0)
					{
						toReturn = false;
						CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13000), ApplicationTexts.Global.Text(2));
					}
				}
				else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel4) 
				{
					toReturn = (m_initialDesingElement != null);
					if (toReturn)
					{
						AskAboutRecommededPage();
					}
				}
				else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel5) 
				{
					toReturn = (m_initialDesingElement != null);
					if (toReturn)
					{
						AskAboutRecommededPage();
					}
				}
				else
				{
					toReturn = true;
				}
			}
			else if (eventArgs.NewPanelIndex == eventArgs.CurrentPanelIndex)
			{
				// Staying on a panel that is neither the first nor the last leaves toReturn false.
				if (eventArgs.CurrentPanelIndex == 0)
				{
					toReturn = true;
				}
				else if (eventArgs.CurrentPanelIndex == (wizardCtrl1.Panels.Count - 1))
				{
					// Finishing needs a non-blank album name, then a design selection (design
					// panel last) or a background (background panel last).
					toReturn = txtAlbumDescription.Text.Trim().Length > 0;
					if (toReturn)
					{
						if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel4) 
						{
							toReturn = (m_initialDesingElement != null);
							if (toReturn)
							{
								AskAboutRecommededPage();
							}
						}
						else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel5) 
						{
							if ((toReturn = (m_backgroundData != null)) == false)
							{
								CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(4078), ApplicationTexts.Global.Text(3), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							}
						}
					}
					else
					{
						CultureSupport.ShowMessageBox("The \"Album name\" is empty. You must type a value in this field.", ApplicationTexts.Global.Text(3), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						txtAlbumDescription.Focus();
					}
				}
			}
			else 
			{
				toReturn = true;
			}
			BuildWizardPanel(eventArgs.NewPanelIndex);
			return toReturn;
		}
		/// <summary>
		/// Offers the recommended page count when it is higher than the chosen one; skipped for
		/// albums that lock their page count. Answering Yes selects that count and refreshes the
		/// warning label.
		/// </summary>
		private void AskAboutRecommededPage()
		{
			if ((m_initialDesingElement is AlbumOrderData) && (m_initialDesingElement as AlbumOrderData).LockAlbumPages)
			{
				return;
			}
			if (m_recomendedAlbumPageNumber > m_albumPageNumber)
			{
				string mesage = ApplicationTexts.Global.Text(13041) + " " + m_albumPageNumber + " " + ApplicationTexts.Global.Text(419) + ". \n" + ApplicationTexts.Global.Text(13042) + " (" + m_recomendedAlbumPageNumber + " " + ApplicationTexts.Global.Text(419) + ")?"; 
				if (CultureSupport.ShowMessageBox(mesage, ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.cmbAlbumPageNumber.SelectedItem = m_recomendedAlbumPageNumber;
					this.OnCmbAlbumPageNumberSelectionChanged();
				}
				this.Refresh();
			}
		}
		/// <summary>
		/// Shows the step's tooltip on the Next button, sets the progress marker (1-based) and
		/// enables Prev on every panel after the first.
		/// </summary>
		private void wizardCtrl1_PanelChanged(TelbeLia.Controls.WizardCtrl sender, TelbeLia.Controls.WizardCtrl.PanelChangedEventArgs eventArgs)
		{
			string toolTipText = string.Empty;
			if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel2) 
			{
				toolTipText = ApplicationTexts.Global.Text(11010);
			}
			else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel3) 
			{
				toolTipText = ApplicationTexts.Global.Text(11012);
			}
			else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel4) 
			{
				toolTipText = ApplicationTexts.Global.Text(11008);
			}
			else if (sender.Panels[eventArgs.CurrentPanelIndex] == this.wizardCtrlPanel5) 
			{
				toolTipText = ApplicationTexts.Global.Text(11006);
			}
			this.progressCtrl1.Value = eventArgs.CurrentPanelIndex + 1;
			this.btnPrev.Enabled = (eventArgs.CurrentPanelIndex > 0);
			if ((sender.NextButton != null) && (!string.IsNullOrEmpty(toolTipText)))
			{
				this.toolTip.SetToolTip(sender.NextButton, toolTipText);
				this.toolTip.Show(toolTipText, sender.NextButton, this.duration);
			}
		}
		/// <summary>
		/// On success it stops the background image loaders before closing with OK; on failure a
		/// message appears only if errMessage was set.
		/// </summary>
		private void wizardCtrl1_Finish(TelbeLia.Controls.WizardCtrl sender, TelbeLia.Controls.WizardCtrl.FinishEventArgs eventArgs)
		{
			string errMesasage = string.Empty;
			if (TryToFinish(ref errMesasage))
			{
				selectImagesCtrl1.StopAddImagesMechanism();
				mplvInitialDesign.KillLoadingImagesEngine();
				mplvBackgrounds.KillLoadingImagesEngine();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else if (errMesasage != string.Empty)
			{
				CultureSupport.ShowMessageBox(errMesasage, ApplicationTexts.Global.Text(3));
			}
		}
		private void DisplayPicturesCount()
		{
			lblAlbumPicturesCount.Text = selectImagesCtrl1.SelectedPictures.Count.ToString();
		}
		/// <summary>
		/// The warning label is shown while the chosen count is below the recommendation.
		/// </summary>
		private void OnCmbAlbumPageNumberSelectionChanged()
		{
			if (cmbAlbumPageNumber.SelectedItem != null)
			{
				m_albumPageNumber = (int)cmbAlbumPageNumber.SelectedItem;
				lblPageCountWarning.Visible = (m_albumPageNumber < m_recomendedAlbumPageNumber);
			}
		}
		private void OnSetAutoFill()
		{
			m_autoFillAlbum = radAutomaticFillYes.Checked;
		}
		/// <summary>
		/// Rebuilds the design panel for the current type. Existing orders whose physical album
		/// name equals the template set name (case-insensitive) decide which radio buttons show;
		/// sample albums win over customer albums, and template adjust mode is the fallback.
		/// Checking a radio button fills the list through OnInitialDesignChanged.
		/// </summary>
		private void BuildAlbumDesingView()
		{
			// reset album design radiobuttons
			this.radDesingBySampleAlbum.Checked = this.radDesingByCustomerAlbum.Checked = this.radPageDesingWholePictures.Checked = this.radPageDesingAdjustPictures.Checked = false;
			bool existSampleAlbum = false;
			bool existCustAlbum = false;
			foreach(AlbumOrderData album in m_existingOrders)
			{
				if (string.Compare(album.PhysicalAlbumName, m_fileTemplateSet.TemplateSet.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					if (album.SampleAlbum)
					{
						existSampleAlbum = true;
					}
					else
					{
						existCustAlbum = true;
					}
				}
				if ((existSampleAlbum) && (existCustAlbum))
				{
					break;
				}
			}
			this.radDesingBySampleAlbum.Visible = existSampleAlbum;
			this.radDesingByCustomerAlbum.Visible = existCustAlbum;
			// The two template modes are hidden for non-lab users when the type has the Locked
			// feature.
			this.radPageDesingWholePictures.Visible = this.radPageDesingAdjustPictures.Visible = (m_commonData.IsLabUser || ((m_templateFileAlbumType.AlbumTypeData.Features & AlbumTypeFeatures.Locked) == 0));
			if (existSampleAlbum)
			{
				this.radDesingBySampleAlbum.Checked = true;
			}
			else if (existCustAlbum)
			{
				this.radDesingByCustomerAlbum.Checked = true;
			}
			else
			{
				this.radPageDesingAdjustPictures.Checked = true;
			}
			cmbAlbumPageNumber.Items.Clear();
			cmbAlbumPageNumber.Text = string.Empty;
			// Offers every count from the minimum to the maximum in steps: min 16, max 48, step 8
			// gives 16, 24, 32, 40, 48.
			for (int i = m_minPageCount; i <= m_maxPageCount; i += m_incrPageCount)
			{
				cmbAlbumPageNumber.Items.Add(i);
			}
			if (cmbAlbumPageNumber.Items.Count > 0)
			{
				// Preselects the default count when it is in the list, otherwise the first entry.
				cmbAlbumPageNumber.SelectedIndex = cmbAlbumPageNumber.Items.Contains(m_basePageCount) ? cmbAlbumPageNumber.Items.IndexOf(m_basePageCount) : 0;
				OnCmbAlbumPageNumberSelectionChanged();
			}
			DisplayPicturesCount();
			DisplayRecomendedAlbumPageNumber();
		}
		/// <summary>
		/// Adds an existing order only if it has a middle page. It uses the first page whose sample
		/// file exists, or the default sample in the startup folder, and the order is recorded only
		/// when an image is actually added, so the parallel list stays aligned.
		/// </summary>
		private void AddExistingOrderView(AlbumOrderData albumOrderData)
		{
			bool existsMainPages = false;
			for (int i = 0; i < albumOrderData.Pages.Count; i++)
			{
				if (existsMainPages = ((albumOrderData.Pages[i] as AlbumOrderData.AlbumPage).PageType == AlbumPageType.MiddlePage))
				{
					break;
				}
			}
			if (existsMainPages)
			{
				string samplePath = string.Empty;
				for (int i = 0; i < albumOrderData.Pages.Count; i++)
				{
					if (File.Exists(samplePath = GeneralUtils.GetSamplePath(albumOrderData, m_commonData, i)))
					{
						break;
					}
				}
				if (!File.Exists(samplePath))
				{
					samplePath = System.IO.Path.Combine (System.Windows.Forms.Application.StartupPath, "TemplateDefaultSample.jpg");
				}
				if (File.Exists(samplePath))
				{
					mplvInitialDesign.AddImage(samplePath, albumOrderData.OrderData.Description);
					m_displayedDesingElements.Add(albumOrderData);
				}
			}
		}
		/// <summary>
		/// Shows matching sample or customer albums in a 2x2 grid; the grid is re-initialized only
		/// when its size differs.
		/// </summary>
		private void BuildViewByExistingOrders(bool sample)
		{
			m_displayedDesingElements.Clear();
			mplvInitialDesign.Clear();
			if ((mplvInitialDesign.Rows != 2) || (mplvInitialDesign.Cols != 2))
			{
				mplvInitialDesign.Rows = 2;
				mplvInitialDesign.Cols = 2;
				mplvInitialDesign.Init();
			}
			for (int i = 0; i < m_existingOrders.Count; i++) 
			{
				if (m_existingOrders[i] is AlbumOrderData)
				{
					AlbumOrderData albumOrderData = m_existingOrders[i] as AlbumOrderData;
					if (string.Compare(albumOrderData.PhysicalAlbumName, m_fileTemplateSet.TemplateSet.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						if (sample ? albumOrderData.SampleAlbum : !albumOrderData.SampleAlbum)
						{
							// An order read without pages is read in full from disk and replaced
							// in the shared list, so later scans see its pages.
							if (albumOrderData.Pages.Count == 0) 
							{
								FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();
								fileAlbumOrder.ReadAlbumOrder(m_commonData.LocalConfig.BaseFolder, albumOrderData.OrderData.Number, m_commonData.ConfigData.AlbumFolder);
								m_existingOrders[i] = albumOrderData = fileAlbumOrder.AlbumOrder;
							}
							AddExistingOrderView(albumOrderData);
						}
					}
				}
			}
			if (mplvInitialDesign.ImageCount > 0)
			{
				mplvInitialDesign.GoFirst();
			}
		}
		/// <summary>
		/// Fills the pictures-per-page combo and selects its first entry, which builds the template
		/// view for that count.
		/// </summary>
		private void BuildViewByTempalesets(int maxPicNumber)
		{
			this.BuildCmbPicPerPage(maxPicNumber);
			if (cmbPicPerPage.Items.Count > 0) 
			{
				cmbPicPerPage.SelectedItem = cmbPicPerPage.Items[0];
				OnCmbPicPerPageSelectionChangeCommitted();
			}
		}
		
		/// <summary>
		/// Shows middle page templates for the given picture count in a 3x4 grid. Each template
		/// uses its own sample file or the default one, and the template folder goes into the
		/// parallel list.
		/// </summary>
		private void BuildViewByExistingTempalesets(int picPerPage)
		{
			m_displayedDesingElements.Clear();
			mplvInitialDesign.Clear();
			if ((mplvInitialDesign.Rows != 3) || (mplvInitialDesign.Cols != 4))
			{
				mplvInitialDesign.Rows = 3;
				mplvInitialDesign.Cols = 4;
				mplvInitialDesign.Init();
			}
			string sampleName = string.Empty;
			ArrayList matchingTemplates = new ArrayList();
			GeneralUtils.FindMatchingTemplates(m_fileTemplateSet.TemplateSet, m_commonData.ConfigData.TemplateSetFolder, picPerPage, AlbumPageType.MiddlePage, matchingTemplates, false);
			for (int i = 0; i < matchingTemplates.Count; i++) 
			{
				if (!File.Exists(sampleName = System.IO.Path.Combine ((string)matchingTemplates[i], GeneralUtils.SAMPLE_FILE_NAME)))
				{
					sampleName = System.IO.Path.Combine (System.Windows.Forms.Application.StartupPath, "TemplateDefaultSample.jpg");
				}
				if (File.Exists(sampleName))
				{
					mplvInitialDesign.AddImage(sampleName, string.Empty);
					m_displayedDesingElements.Add((string)matchingTemplates[i]);
				}
			}
			if (mplvInitialDesign.ImageCount > 0)
			{
				mplvInitialDesign.GoFirst();
			}
		}
		/// <summary>
		/// A maximum of 0 or below adds an entry with value -1 first and then lists every positive
		/// picture count. A positive maximum lists counts up to it. Counts are those of middle
		/// pages, without duplicates and sorted ascending: pages with 2, 4, 2 and 1 pictures give
		/// 1, 2, 4.
		/// </summary>
		private void BuildCmbPicPerPage(int maxPicNumber)
		{
			cmbPicPerPage.Items.Clear();
			List<int> picCountPerPage = new List<int>();
			if (maxPicNumber <= 0)
			{
				cmbPicPerPage.Items.Add(new CmbPicPerPageItem(ApplicationTexts.Global.Text(12000), -1));
			}
			int templatePicCount = -1;
			foreach(TemplateSetData.Page page in m_fileTemplateSet.TemplateSet.Pages)
			{
				if (page.PageType == AlbumPageType.MiddlePage)
				{
					templatePicCount = (int)(page.PortraitCount + page.LandscapeCount);
					if (((maxPicNumber > 0 ? templatePicCount <= maxPicNumber : templatePicCount > 0)) && (picCountPerPage.IndexOf(templatePicCount) < 0)) 
					{
						picCountPerPage.Add(templatePicCount);
					}
				}
			}
			if (picCountPerPage.Count > 0)
			{
				picCountPerPage.Sort(delegate(int a, int b) { return a.CompareTo(b); });
				for (int i = 0; i < picCountPerPage.Count; i++)
				{
					cmbPicPerPage.Items.Add(new CmbPicPerPageItem(string.Format("{0} {1} {2}", ApplicationTexts.Global.Text(12001), picCountPerPage[i], ApplicationTexts.Global.Text(12002)), picCountPerPage[i]));
				}
			}
		}
		/// <summary>
		/// cmbPicPerPage event handler
		/// </summary>
		private void OnCmbPicPerPageSelectionChangeCommitted()
		{
			// Only entries of the item class carry a count, so anything else is ignored.
			if (cmbPicPerPage.SelectedItem is CmbPicPerPageItem)
			{
				BuildViewByExistingTempalesets((cmbPicPerPage.SelectedItem as CmbPicPerPageItem).PicPerPage);
			}
		}
		/// <summary>
		/// Existing album designs show the View button and remove the background panel; template
		/// designs show the pictures-per-page combo and add the background panel back. Each time,
		/// the progress maximum is updated to match the panel count.
		/// </summary>
		private void OnInitialDesignChanged()
		{
			cmbPicPerPage.Visible = !(this.btnView.Visible = (radDesingBySampleAlbum.Checked || radDesingByCustomerAlbum.Checked));
			if (radDesingBySampleAlbum.Checked || radDesingByCustomerAlbum.Checked)
			{
				if (this.wizardCtrl1.Panels.Contains(this.wizardCtrlPanel5))
				{
					this.wizardCtrl1.Panels.Remove(this.wizardCtrlPanel5);
					this.progressCtrl1.Maximum = this.wizardCtrl1.Panels.Count;
					this.progressCtrl1.Invalidate();
				}
				BuildViewByExistingOrders(radDesingBySampleAlbum.Checked);
			} 
			else if (radPageDesingAdjustPictures.Checked || radPageDesingWholePictures.Checked)
			{
				if (m_fileTemplateSet != null)
				{
					if (!this.wizardCtrl1.Panels.Contains(this.wizardCtrlPanel5))
					{
						this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel5);
						this.progressCtrl1.Maximum = this.wizardCtrl1.Panels.Count;
						this.progressCtrl1.Invalidate();
					}
					BuildViewByTempalesets(-1);
				}
				else
				{
					mplvInitialDesign.Clear();
				}
			}
			else
			{
				mplvInitialDesign.Clear();
			}
		}
		/// <summary>
		/// A single selection is mapped to its design element through the parallel list, and the
		/// page combo is disabled when that album locks its page count. Without an album type, the
		/// recommendation shows "?".
		/// </summary>
		private void DisplayRecomendedAlbumPageNumber()
		{
			if ((m_templateFileAlbumType != null) && (m_templateFileAlbumType.AlbumTypeData != null))
			{
				if (mplvInitialDesign.SelectedItems.Count == 1)
				{
					m_initialDesingElement = m_displayedDesingElements[mplvInitialDesign.GetSelectedItemIndex()];
					this.cmbAlbumPageNumber.Enabled = this.label11.Enabled = (m_initialDesingElement is AlbumOrderData) ? (!(m_initialDesingElement as AlbumOrderData).LockAlbumPages) : true;
				}
				else
				{
					m_initialDesingElement = null;
					this.cmbAlbumPageNumber.Enabled = true;
				}
				m_recomendedAlbumPageNumber = GetRecomendedAlbumPageNumber();
				lblRecomendedPageNumger.Text = m_recomendedAlbumPageNumber.ToString();
			}
			else
			{
				m_initialDesingElement = null;
				this.cmbAlbumPageNumber.Enabled = true;
				m_recomendedAlbumPageNumber = 0;
				lblRecomendedPageNumger.Text = "?";
			}
		}
		/// <summary>
		/// Counts the picture elements in a template by reading only its text; returns 0 for a
		/// missing or unreadable file.
		/// </summary>
		private int GetTemplatePicturesCount(string temaplatePath)
		{
			int picturesCount = 0;
			if (File.Exists(temaplatePath))
			{
				TemplateFileSingle templateFile = new TemplateFileSingle();
				if (templateFile.ReadTemplateTextOnly(temaplatePath))
				{
					foreach(TmplFileElement templateElement in templateFile.Elements)
					{
						if (templateElement.Type == TmplFileElement.ElTypes.Picture)
						{
							picturesCount++;
						}
					}
				}
			}
			return picturesCount;
		}
		/// <summary>
		/// Subtracts the pictures placed on non-middle pages, then divides the rest by the middle
		/// template's picture count, rounding to nearest, and doubles the result for saddle stitch.
		/// Example: 25 pictures with a 1-picture cover leave 24; 4 per page gives 6, or 12 for
		/// saddle stitch. When no pictures are left, the minimum page count is used; a middle
		/// template without pictures leaves -1.
		/// </summary>
		private int GetRecomendedAlbumPageNumber(int picturesCount)
		{
			Dictionary<AlbumPageType,string> albumStruct = BuildAlbumStructure(m_templateFileAlbumType.AlbumTypeData, m_fileTemplateSet.TemplateSet);
			int pageImageCount = -1;
			foreach(KeyValuePair<AlbumPageType,string> pair in albumStruct)
			{
				if (pair.Key != AlbumPageType.MiddlePage)
				{
					if (!string.IsNullOrEmpty(pair.Value))
					{
						picturesCount -= GetTemplatePicturesCount(pair.Value);
					}
				}
			}
			int result = -1;
			if (picturesCount <= 0)
			{
				result = m_templateFileAlbumType.AlbumTypeData.MinPageCount;
			}
			else
			{
				if ((pageImageCount = GetTemplatePicturesCount(albumStruct[AlbumPageType.MiddlePage])) > 0)
				{
					result = (int)(((double)picturesCount/(double)pageImageCount) + 0.5);
				}
				if (m_templateFileAlbumType.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
				{
					result *= 2;
				}
			}
			return result;
		}
		private string GetTemaplatePath(AlbumOrderData albumOrderData, AlbumOrderData.AlbumPage albumPage)
		{
			return m_commonData.LocalConfig.BaseFolder + "\\" + albumOrderData.OrderData.Number + "\\" + albumPage.Name + "\\" + albumPage.Name + ".pck";
		}
		/// <summary>
		/// True when at least one middle page of the album has picture slots.
		/// </summary>
		private bool CheckSampleAlbum(AlbumOrderData albumOrderData)
		{
			int picturesCount = 0;
			for (int i = 0; i < albumOrderData.Pages.Count; i++)
			{
				if ((albumOrderData.Pages[i] as AlbumOrderData.AlbumPage).PageType == AlbumPageType.MiddlePage)
				{
					if ((picturesCount = GetTemplatePicturesCount(GetTemaplatePath(albumOrderData, (AlbumOrderData.AlbumPage)albumOrderData.Pages[i]))) > 0)
					{
						break;
					}
				}
			}
			return picturesCount > 0;
		}
		/// <summary>
		/// Counts the slots on non-middle pages, then cycles through the middle pages, wrapping
		/// around, and counts pages until the slots cover the pictures. Example: 2 cover slots with
		/// middle pages of 3 and 5 slots and 12 pictures: 5, 10, then 13, so 3 pages. The loop can
		/// end only because CheckSampleAlbum made sure some middle page has slots. If the pictures
		/// already fit, the answer is 1 page; saddle stitch doubles it, and without slots the
		/// result is -1.
		/// </summary>
		private int GetRecomendedAlbumPageNumber(AlbumOrderData albumOrderData, int picturesCount)
		{
			int result = -1;
			if (CheckSampleAlbum(albumOrderData))
			{
				int templatePages = 0;
				int sampleTemplatePages = 0;
				int templatePictures = 0;
				for (int i = 0; i < albumOrderData.Pages.Count; i++)
				{
					if ((albumOrderData.Pages[i] as AlbumOrderData.AlbumPage).PageType != AlbumPageType.MiddlePage)
					{
						templatePages++;
						templatePictures += GetTemplatePicturesCount(GetTemaplatePath(albumOrderData, (AlbumOrderData.AlbumPage)albumOrderData.Pages[i]));
					}
				}
				if (picturesCount > templatePictures)
				{
					int pictureCount = 0;
					for (int i = 0; picturesCount > templatePictures; i = ((i + 1) == albumOrderData.Pages.Count) ? 0 : (i + 1))
					{
						if ((albumOrderData.Pages[i] as AlbumOrderData.AlbumPage).PageType == AlbumPageType.MiddlePage)
						{
							if ((pictureCount = GetTemplatePicturesCount(GetTemaplatePath(albumOrderData, (AlbumOrderData.AlbumPage)albumOrderData.Pages[i]))) > 0)
							{
								sampleTemplatePages++;
								templatePictures += pictureCount;
							}
						}
					}
				} 
				else
				{
					sampleTemplatePages = 1;
				}
				if ((templatePages > 0) || (sampleTemplatePages > 0))
				{
					if (m_templateFileAlbumType.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
					{
						sampleTemplatePages *= 2;
					}
					result = sampleTemplatePages;
				}
			}
			return result;
		}
		/// <summary>
		/// Without a selection, the default count is returned. Otherwise the result is rounded up
		/// to the step and clamped between the default and the maximum: 13 with step 4 gives 16,
		/// then a default of 20 gives 20. A result of -1 ends up as the default.
		/// </summary>
		private int GetRecomendedAlbumPageNumber()
		{
			int result = m_basePageCount;

			if (m_initialDesingElement != null)
			{
				if (m_initialDesingElement is string)
				{
					result = GetRecomendedAlbumPageNumber(selectImagesCtrl1.SelectedPictures.Count);
				}
				else if (m_initialDesingElement is AlbumOrderData)
				{
					result = GetRecomendedAlbumPageNumber((AlbumOrderData)m_initialDesingElement, selectImagesCtrl1.SelectedPictures.Count);
				}
				if ((result > 0) && ((result % m_incrPageCount) != 0))
				{
					result = ((result/m_incrPageCount) + 1) * m_incrPageCount;
				}
				result = System.Math.Min(System.Math.Max(m_basePageCount, result), m_maxPageCount);
			}
			
			return result;
		}
		/// <summary>
		/// Only an existing album can be previewed; a template selection does nothing.
		/// </summary>
		private void ViewSampleAlbum()
		{
			if (m_initialDesingElement is AlbumOrderData)
			{
				AlbumViewDlg albumViewDlg = new AlbumViewDlg(m_templateFileAlbumType, m_initialDesingElement as AlbumOrderData, m_commonData, m_albumIO);
				albumViewDlg.ShowDialog();
			}
		}
		/// <summary>
		/// Loads the background groups into the combo and preselects the type's own folder, where
		/// the solid-color key maps to its display entry. Otherwise it picks the general group,
		/// then solid color, then the first entry, and fills the list for that choice.
		/// </summary>
		protected void BuildAlbumBackgroundsView()
		{
			m_backgrounds = BackgroundUtils.BuildBackgroundsHashtable(m_commonData.ConfigData.BackgroundFolder);
			BackgroundUtils.BuildBackgroundsComboBox (m_backgrounds, cmbBackgrounds);
			if (cmbBackgrounds.Items.Count > 0)
			{
				int curIndex = -1;
				if ((m_templateFileAlbumType != null) && (!string.IsNullOrEmpty(m_templateFileAlbumType.AlbumTypeData.BackgroundFolder)))
				{
					string curBackgroundName = string.Empty;
					if (string.Compare(m_templateFileAlbumType.AlbumTypeData.BackgroundFolder, BackgroundUtils.SOLID_COLOR_STR, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						curBackgroundName = BackgroundUtils.SOLID_COLOR;
					}
					else
					{
						curBackgroundName = m_templateFileAlbumType.AlbumTypeData.BackgroundFolder;
					}
					for (int j = 0; j < cmbBackgrounds.Items.Count; j++)
					{
						if ((cmbBackgrounds.Items[j] as string) != null) 
						{
							if (string.Compare((string)cmbBackgrounds.Items[j], curBackgroundName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
							{
								curIndex = j;
								break;
							}
						}
					}
				}
				if (curIndex == -1)
				{
					if ((curIndex = cmbBackgrounds.Items.IndexOf(BackgroundUtils.GENERAL)) < 0)
					{
						if ((curIndex = cmbBackgrounds.Items.IndexOf(BackgroundUtils.SOLID_COLOR)) < 0)
						{
							curIndex = 0;
						}
					}
				}
				cmbBackgrounds.SelectedIndex = curIndex;
				OnCmbBackgroundsSelectionChangeCommitted();
				cmbBackgrounds.Refresh();
			}
		}
		/// <summary>
		/// The selection as it was when the dropdown opened, so it can be restored after the custom
		/// color entry is picked.
		/// </summary>
		private string m_prevItem = string.Empty;
		protected void OnCmbBackgroundsDropDown()
		{
			if (cmbBackgrounds.SelectedItem is string)
			{
				m_prevItem = (string)cmbBackgrounds.SelectedItem;
			}
			else
			{
				m_prevItem = string.Empty;
			}
		}
		/// <summary>
		/// A known group refills the list in a grid sized for its content: 3x5 for image files, 3x8
		/// for bitmaps. The custom color entry puts the previous selection back, opens a color
		/// picker that starts at white and, after a color is chosen, stores it and advances the
		/// wizard.
		/// </summary>
		protected void OnCmbBackgroundsSelectionChangeCommitted()
		{
			if ((m_backgrounds != null) && (cmbBackgrounds.SelectedItem is string))
			{
				string subfolder = cmbBackgrounds.SelectedItem as string;
				if (m_backgrounds.ContainsKey(subfolder))
				{
					mplvBackgrounds.Clear();
					int rows = mplvBackgrounds.Rows;
					int cols = mplvBackgrounds.Cols;
					object bckgData = m_backgrounds[subfolder];
					if (bckgData is List<string>)
					{
						rows = 3;
						cols = 5;
					}
					else if (bckgData is List<Bitmap>)
					{
						rows = 3;
						cols = 8;
					}
					if ((mplvBackgrounds.Rows != rows) || (mplvBackgrounds.Cols != cols))
					{
						mplvBackgrounds.Rows = rows;
						mplvBackgrounds.Cols = cols;
						mplvBackgrounds.Init();
					}
					if (bckgData is List<string>)
					{
						// if item are bmp files
						List<string> bmpFile = bckgData as List<string>;
						for (int i = 0; i < bmpFile.Count; i++)
						{
							mplvBackgrounds.AddImage(bmpFile[i], Path.GetFileName(bmpFile[i]));
						}
					} else if (bckgData is List<Bitmap>)
					{
						// if item are bitmaps
						List<Bitmap> images = bckgData as List<Bitmap>;
						for (int i = 0; i < images.Count; i++)
						{
							// Bitmaps are read column by column with rows taken bottom-up: with 3
							// rows and 8 columns, cell 0 shows bitmap 2, cell 1 shows bitmap 5,
							// and cell 8 shows bitmap 1.
							mplvBackgrounds.AddImage(images[(mplvBackgrounds.Rows - 1 - (i / mplvBackgrounds.Cols)) + ((i % mplvBackgrounds.Cols) * mplvBackgrounds.Rows)], string.Empty);
						}
					}
					if (mplvBackgrounds.ImageCount > 0)
					{
						mplvBackgrounds.GoFirst();
					}
					mplvBackgrounds.Refresh();
				} 
				else if (string.Compare((string)cmbBackgrounds.SelectedItem, BackgroundUtils.CUSTOM_COLOR, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					if (m_prevItem != string.Empty)
					{
						cmbBackgrounds.SelectedItem = m_prevItem;
					}
					Color selColor = Color.White;
					if (GeneralUtils.SelectColor (ref selColor))
					{
						m_backgroundData = selColor;
						wizardCtrl1.GoToNext();
					}
				}
			}
		}
		/// <summary>
		/// A single selected item gives its file path; without a path, a solid color read from the
		/// image is used. No selection, more than one selected item, or an image that gives no
		/// color clears the background.
		/// </summary>
		protected void OnMplvBackgroundsSelChanged()
		{
			if (mplvBackgrounds.SelectedItems.Count == 1)
			{
				int indx = (int)mplvBackgrounds.SelectedItems[0];
				string bmpFile = string.Empty;
				if ((bmpFile = mplvBackgrounds.GetImagePath(indx)) != string.Empty)
				{
					m_backgroundData = bmpFile;
				}
				else
				{
					Color solidColor = Color.Empty;
					if ((solidColor = BackgroundUtils.GetSolidColor(mplvBackgrounds.GetImage(indx))) != Color.Empty)
					{
						m_backgroundData = solidColor;
					}
					else
					{
						m_backgroundData = null;
					}
				}
			}
			else
			{
				m_backgroundData = null;
			}
		}
		/// <summary>
		/// The order id box appears only for lab users and starts with a generated number. The
		/// background panel is removed here, so the progress range counts only the remaining
		/// panels.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.lblOrderId.Visible = this.txtOrderId.Visible = m_commonData.IsLabUser;
			if (m_commonData.IsLabUser)
			{
				this.txtOrderId.Text = m_albumIO.GetNewOrderNumber();
			}
			this.btnPrev.Enabled = (this.wizardCtrl1.Index > 0);
			wizardCtrl1.Panels.Remove(this.wizardCtrlPanel5);
			progressCtrl1.Minimum = 1;
			progressCtrl1.Maximum = wizardCtrl1.Panels.Count;
			progressCtrl1.Increment = 1;
			progressCtrl1.Value = progressCtrl1.Minimum ;
		}
		private void cmbBackgrounds_SelectionChangeCommitted(object sender, EventArgs e)
		{
			OnCmbBackgroundsSelectionChangeCommitted();
		}
		private void mplvBackgrounds_SelChanged(object sender, TelbeLia.Controls.SelChangedEventArgs e) 
		{
			OnMplvBackgroundsSelChanged();
		}
		private void radPageDesing_CheckedChanged(object sender, EventArgs e) 
		{
			// Acts only on the radio button that becomes checked, so switching options rebuilds
			// the list once.
			if (((sender as RadioButton) != null) && (((RadioButton)sender).Checked)) 
			{
				this.OnInitialDesignChanged (); 
			} 
		}
		private void cmbPicPerPage_SelectionChangeCommitted(object sender, EventArgs e) 
		{
			OnCmbPicPerPageSelectionChangeCommitted();
		}
		private void cmbAutoFill_SelectionChangeCommitted(object sender, EventArgs e) 
		{
			OnSetAutoFill();
		}
		private void mplvInitialDesign_SelChanged(object sender, TelbeLia.Controls.SelChangedEventArgs e)
		{
			DisplayRecomendedAlbumPageNumber();
		}
		private void cmbAlbumPageNumber_SelectionChangeCommitted(object sender, EventArgs e)
		{
			OnCmbAlbumPageNumberSelectionChanged();
		}
		private void btnView_Click(object sender, EventArgs e)
		{
			ViewSampleAlbum();
		}
		private void cmbBackgrounds_DropDown(object sender, EventArgs e)
		{
			// Applies the common dropdown handling, then remembers the current selection.
			this.comboBox_DropDown(sender, e);
			OnCmbBackgroundsDropDown();
		}
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			m_commonData.ShowHelp("AlbumMakerHelp.htm");
		}
		private void comboBox_DropDown(object sender, EventArgs e)
		{
			if (sender is ComboBox) 
			{
				AlbumMaker.Utils.GeneralUtils.OnComboBoxDropDown(sender as ComboBox);
			}
		}
		private void mplvInitialDesign_DoubleClick(object sender, EventArgs e)
		{
			if (m_initialDesingElement != null)
			{
				wizardCtrl1.GoToNext();
			}
		}
		private void mplvBackgrounds_DoubleClick(object sender, EventArgs e)
		{
			if (m_backgroundData != null)
			{
				wizardCtrl1.GoToNext();
			}
		}
		private void selectAlbumTypeCtrl1_DoubleClick(object sender, EventArgs e)
		{
			wizardCtrl1.GoToNext();
		}
		/// <summary>
		/// Writes 0 when the box is checked and 1 otherwise; the constructor reads the same key to
		/// decide whether the screen is shown.
		/// </summary>
		private void chkDontShowExplanationScreen_Click(object sender, EventArgs e)
		{
			Win32Api.WritePrivateProfileString("DISPLAY", "EXPLANATION_SCREEN_CREATE", (this.chkDontShowExplanationScreen.Checked ? 0 : 1).ToString(), m_commonData.MainForm.Profile);
		}
		private void radAutomaticFillYes_CheckedChanged(object sender, EventArgs e)
		{
			this.m_autoFillAlbum = radAutomaticFillYes.Checked;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and lays out all controls, registers the five wizard panels in order and wires
		/// the wizard and list events; the constructor changes this layout afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAlbumDlg));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pboxLogo = new System.Windows.Forms.PictureBox();
			this.pboxBottom = new System.Windows.Forms.PictureBox();
			this.pboxTop = new System.Windows.Forms.PictureBox();
			this.wizardCtrl1 = new TelbeLia.Controls.WizardCtrl();
			this.wizardCtrlPanel1 = new TelbeLia.Controls.WizardCtrlPanel();
			this.chkDontShowExplanationScreen = new System.Windows.Forms.CheckBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.wizardCtrlPanel2 = new TelbeLia.Controls.WizardCtrlPanel();
			this.selectAlbumTypeCtrl1 = new AlbumMaker.SelectAlbumTypeCtrl();
			this.wizardCtrlPanel3 = new TelbeLia.Controls.WizardCtrlPanel();
			this.selectImagesCtrl1 = new AlbumMaker.SelectImagesCtrl();
			this.wizardCtrlPanel4 = new TelbeLia.Controls.WizardCtrlPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.radAutomaticFillYes = new System.Windows.Forms.RadioButton();
			this.radAutomaticFillNo = new System.Windows.Forms.RadioButton();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbAlbumPageNumber = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lblAlbumPicturesCount = new System.Windows.Forms.Label();
			this.lblRecomendedPageNumger = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.radDesingBySampleAlbum = new System.Windows.Forms.RadioButton();
			this.radDesingByCustomerAlbum = new System.Windows.Forms.RadioButton();
			this.radPageDesingWholePictures = new System.Windows.Forms.RadioButton();
			this.radPageDesingAdjustPictures = new System.Windows.Forms.RadioButton();
			this.btnView = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbPicPerPage = new System.Windows.Forms.ComboBox();
			this.lblPageCountWarning = new System.Windows.Forms.Label();
			this.mplvInitialDesign = new TelbeLia.Controls.TelbeLiaListView();
			this.wizardCtrlPanel5 = new TelbeLia.Controls.WizardCtrlPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.mplvBackgrounds = new TelbeLia.Controls.TelbeLiaListView();
			this.cmbBackgrounds = new System.Windows.Forms.ComboBox();
			this.btnNext = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPrev = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.pnlButtons = new AlbumMaker.Controls.MirroredPanel();
			this.txtOrderId = new System.Windows.Forms.TextBox();
			this.lblOrderId = new System.Windows.Forms.Label();
			this.txtAlbumDescription = new System.Windows.Forms.TextBox();
			this.lblAlbumDescription = new System.Windows.Forms.Label();
			this.progressCtrl1 = new TelbeLia.Controls.ProgressCtrl();
			this.btnHelp = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.pboxButtonsBackground = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).BeginInit();
			this.wizardCtrl1.SuspendLayout();
			this.wizardCtrlPanel1.SuspendLayout();
			this.wizardCtrlPanel2.SuspendLayout();
			this.wizardCtrlPanel3.SuspendLayout();
			this.wizardCtrlPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
			this.wizardCtrlPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			// 
			// pboxLogo
			// 
			this.pboxLogo.BackColor = System.Drawing.Color.White;
			this.pboxLogo.Location = new System.Drawing.Point(8, 9);
			this.pboxLogo.Name = "pboxLogo";
			this.pboxLogo.Size = new System.Drawing.Size(234, 59);
			this.pboxLogo.TabIndex = 6;
			this.pboxLogo.TabStop = false;
			// 
			// pboxBottom
			// 
			this.pboxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pboxBottom.Location = new System.Drawing.Point(0, 647);
			this.pboxBottom.Name = "pboxBottom";
			this.pboxBottom.Size = new System.Drawing.Size(980, 18);
			this.pboxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pboxBottom.TabIndex = 4;
			this.pboxBottom.TabStop = false;
			// 
			// pboxTop
			// 
			this.pboxTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pboxTop.Location = new System.Drawing.Point(0, 0);
			this.pboxTop.Name = "pboxTop";
			this.pboxTop.Size = new System.Drawing.Size(980, 76);
			this.pboxTop.TabIndex = 2;
			this.pboxTop.TabStop = false;
			// 
			// wizardCtrl1
			// 
			this.wizardCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel1);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel2);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel3);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel4);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel5);
			this.wizardCtrl1.Location = new System.Drawing.Point(0, 138);
			this.wizardCtrl1.Name = "wizardCtrl1";
			this.wizardCtrl1.NextButton = this.btnNext;
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel1);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel2);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel3);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel4);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel5);
			this.wizardCtrl1.PrevButton = this.btnPrev;
			this.wizardCtrl1.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrl1.TabIndex = 1;
			this.wizardCtrl1.Finish += new TelbeLia.Controls.WizardCtrl.FinishEventHanler(this.wizardCtrl1_Finish);
			this.wizardCtrl1.PanelChanged += new TelbeLia.Controls.WizardCtrl.PanelChangedEventHanler(this.wizardCtrl1_PanelChanged);
			this.wizardCtrl1.PanelChanging += new TelbeLia.Controls.WizardCtrl.PanelChangingEventHanler(this.wizardCtrl1_PanelChanging);
			// 
			// wizardCtrlPanel1
			// 
			this.wizardCtrlPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.wizardCtrlPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel1.Controls.Add(this.chkDontShowExplanationScreen);
			this.wizardCtrlPanel1.Controls.Add(this.webBrowser1);
			this.wizardCtrlPanel1.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel1.Name = "wizardCtrlPanel1";
			this.wizardCtrlPanel1.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel1.TabIndex = 0;
			// 
			// chkDontShowExplanationScreen
			// 
			this.chkDontShowExplanationScreen.AutoSize = true;
			this.chkDontShowExplanationScreen.Location = new System.Drawing.Point(7, 486);
			this.chkDontShowExplanationScreen.Name = "chkDontShowExplanationScreen";
			this.chkDontShowExplanationScreen.Size = new System.Drawing.Size(176, 18);
			this.chkDontShowExplanationScreen.TabIndex = 1;
			this.chkDontShowExplanationScreen.Text = "Don\'t show explanation screen";
			this.chkDontShowExplanationScreen.UseVisualStyleBackColor = true;
			this.chkDontShowExplanationScreen.Click += new System.EventHandler(this.chkDontShowExplanationScreen_Click);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Location = new System.Drawing.Point(7, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(967, 483);
			this.webBrowser1.TabIndex = 0;
			// 
			// wizardCtrlPanel2
			// 
			this.wizardCtrlPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.wizardCtrlPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel2.Controls.Add(this.selectAlbumTypeCtrl1);
			this.wizardCtrlPanel2.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel2.Name = "wizardCtrlPanel2";
			this.wizardCtrlPanel2.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel2.TabIndex = 1;
			// 
			// selectAlbumTypeCtrl1
			// 
			this.selectAlbumTypeCtrl1.AllowSelectAlbumCover = true;
			this.selectAlbumTypeCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.selectAlbumTypeCtrl1.CommonData = null;
			this.selectAlbumTypeCtrl1.ExistingOrders = ((System.Collections.ArrayList)(resources.GetObject("selectAlbumTypeCtrl1.ExistingOrders")));
			this.selectAlbumTypeCtrl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.selectAlbumTypeCtrl1.Location = new System.Drawing.Point(6, 0);
			this.selectAlbumTypeCtrl1.MaximumSize = new System.Drawing.Size(967, 488);
			this.selectAlbumTypeCtrl1.MinimumSize = new System.Drawing.Size(967, 488);
			this.selectAlbumTypeCtrl1.Name = "selectAlbumTypeCtrl1";
			this.selectAlbumTypeCtrl1.ReorderAlbum = false;
			this.selectAlbumTypeCtrl1.Size = new System.Drawing.Size(967, 488);
			this.selectAlbumTypeCtrl1.TabIndex = 0;
			this.selectAlbumTypeCtrl1.DoubleClick += new System.EventHandler(this.selectAlbumTypeCtrl1_DoubleClick);
			// 
			// wizardCtrlPanel3
			// 
			this.wizardCtrlPanel3.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel3.Controls.Add(this.selectImagesCtrl1);
			this.wizardCtrlPanel3.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel3.Name = "wizardCtrlPanel3";
			this.wizardCtrlPanel3.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel3.TabIndex = 2;
			// 
			// selectImagesCtrl1
			// 
			this.selectImagesCtrl1.BackColor = System.Drawing.SystemColors.Control;
			this.selectImagesCtrl1.CommonData = null;
			this.selectImagesCtrl1.ExistingFiles = null;
			this.selectImagesCtrl1.Location = new System.Drawing.Point(0, 0);
			this.selectImagesCtrl1.Name = "selectImagesCtrl1";
			this.selectImagesCtrl1.Size = new System.Drawing.Size(978, 508);
			this.selectImagesCtrl1.TabIndex = 0;
			// 
			// wizardCtrlPanel4
			// 
			this.wizardCtrlPanel4.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel4.Controls.Add(this.tableLayoutPanel3);
			this.wizardCtrlPanel4.Controls.Add(this.btnView);
			this.wizardCtrlPanel4.Controls.Add(this.label14);
			this.wizardCtrlPanel4.Controls.Add(this.cmbPicPerPage);
			this.wizardCtrlPanel4.Controls.Add(this.lblPageCountWarning);
			this.wizardCtrlPanel4.Controls.Add(this.mplvInitialDesign);
			this.wizardCtrlPanel4.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel4.Name = "wizardCtrlPanel4";
			this.wizardCtrlPanel4.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel4.TabIndex = 3;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(10, 33);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(320, 359);
			this.tableLayoutPanel3.TabIndex = 24;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label10, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.label11, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.cmbAlbumPageNumber, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.label6, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumPicturesCount, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblRecomendedPageNumger, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.label8, 0, 3);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 153);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 4;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(314, 203);
			this.tableLayoutPanel2.TabIndex = 23;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.radAutomaticFillYes, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.radAutomaticFillNo, 0, 1);
			this.tableLayoutPanel4.Location = new System.Drawing.Point(235, 3);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.Size = new System.Drawing.Size(76, 62);
			this.tableLayoutPanel4.TabIndex = 26;
			// 
			// radAutomaticFillYes
			// 
			this.radAutomaticFillYes.Checked = true;
			this.radAutomaticFillYes.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radAutomaticFillYes.Location = new System.Drawing.Point(3, 3);
			this.radAutomaticFillYes.Name = "radAutomaticFillYes";
			this.radAutomaticFillYes.Size = new System.Drawing.Size(70, 25);
			this.radAutomaticFillYes.TabIndex = 16;
			this.radAutomaticFillYes.TabStop = true;
			this.radAutomaticFillYes.Text = "Yes";
			this.radAutomaticFillYes.UseVisualStyleBackColor = true;
			this.radAutomaticFillYes.CheckedChanged += new System.EventHandler(this.radAutomaticFillYes_CheckedChanged);
			// 
			// radAutomaticFillNo
			// 
			this.radAutomaticFillNo.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radAutomaticFillNo.Location = new System.Drawing.Point(3, 34);
			this.radAutomaticFillNo.Name = "radAutomaticFillNo";
			this.radAutomaticFillNo.Size = new System.Drawing.Size(70, 25);
			this.radAutomaticFillNo.TabIndex = 17;
			this.radAutomaticFillNo.Text = "No";
			this.radAutomaticFillNo.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.SystemColors.Control;
			this.label10.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.ForeColor = System.Drawing.Color.Black;
			this.label10.Location = new System.Drawing.Point(3, 6);
			this.label10.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(211, 25);
			this.label10.TabIndex = 15;
			this.label10.Text = "Automatic fill images in pages";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.SystemColors.Control;
			this.label11.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(3, 68);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(211, 28);
			this.label11.TabIndex = 16;
			this.label11.Text = "Desired # of pages";
			// 
			// cmbAlbumPageNumber
			// 
			this.cmbAlbumPageNumber.BackColor = System.Drawing.Color.White;
			this.cmbAlbumPageNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlbumPageNumber.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbAlbumPageNumber.ForeColor = System.Drawing.Color.Black;
			this.cmbAlbumPageNumber.FormattingEnabled = true;
			this.cmbAlbumPageNumber.Location = new System.Drawing.Point(235, 71);
			this.cmbAlbumPageNumber.Name = "cmbAlbumPageNumber";
			this.cmbAlbumPageNumber.Size = new System.Drawing.Size(74, 25);
			this.cmbAlbumPageNumber.TabIndex = 9;
			this.cmbAlbumPageNumber.SelectionChangeCommitted += new System.EventHandler(this.cmbAlbumPageNumber_SelectionChangeCommitted);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.Control;
			this.label6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(3, 99);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(211, 28);
			this.label6.TabIndex = 13;
			this.label6.Text = "Image number:";
			// 
			// lblAlbumPicturesCount
			// 
			this.lblAlbumPicturesCount.BackColor = System.Drawing.SystemColors.Control;
			this.lblAlbumPicturesCount.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlbumPicturesCount.ForeColor = System.Drawing.Color.Black;
			this.lblAlbumPicturesCount.Location = new System.Drawing.Point(235, 99);
			this.lblAlbumPicturesCount.Name = "lblAlbumPicturesCount";
			this.lblAlbumPicturesCount.Size = new System.Drawing.Size(56, 27);
			this.lblAlbumPicturesCount.TabIndex = 12;
			this.lblAlbumPicturesCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRecomendedPageNumger
			// 
			this.lblRecomendedPageNumger.BackColor = System.Drawing.SystemColors.Control;
			this.lblRecomendedPageNumger.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecomendedPageNumger.ForeColor = System.Drawing.Color.Black;
			this.lblRecomendedPageNumger.Location = new System.Drawing.Point(235, 127);
			this.lblRecomendedPageNumger.Name = "lblRecomendedPageNumger";
			this.lblRecomendedPageNumger.Size = new System.Drawing.Size(56, 27);
			this.lblRecomendedPageNumger.TabIndex = 11;
			this.lblRecomendedPageNumger.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.SystemColors.Control;
			this.label8.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(3, 127);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(226, 76);
			this.label8.TabIndex = 10;
			this.label8.Text = "Recommended # of pages per the amaunt of images selected";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.radDesingBySampleAlbum, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.radDesingByCustomerAlbum, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.radPageDesingWholePictures, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.radPageDesingAdjustPictures, 0, 2);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(311, 144);
			this.tableLayoutPanel1.TabIndex = 22;
			// 
			// radDesingBySampleAlbum
			// 
			this.radDesingBySampleAlbum.BackColor = System.Drawing.SystemColors.Control;
			this.radDesingBySampleAlbum.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radDesingBySampleAlbum.ForeColor = System.Drawing.Color.Black;
			this.radDesingBySampleAlbum.Location = new System.Drawing.Point(3, 3);
			this.radDesingBySampleAlbum.Name = "radDesingBySampleAlbum";
			this.radDesingBySampleAlbum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radDesingBySampleAlbum.Size = new System.Drawing.Size(305, 30);
			this.radDesingBySampleAlbum.TabIndex = 7;
			this.radDesingBySampleAlbum.Text = "Sample album design";
			this.radDesingBySampleAlbum.UseVisualStyleBackColor = false;
			this.radDesingBySampleAlbum.CheckedChanged += new System.EventHandler(this.radPageDesing_CheckedChanged);
			// 
			// radDesingByCustomerAlbum
			// 
			this.radDesingByCustomerAlbum.BackColor = System.Drawing.SystemColors.Control;
			this.radDesingByCustomerAlbum.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radDesingByCustomerAlbum.ForeColor = System.Drawing.Color.Black;
			this.radDesingByCustomerAlbum.Location = new System.Drawing.Point(3, 39);
			this.radDesingByCustomerAlbum.Name = "radDesingByCustomerAlbum";
			this.radDesingByCustomerAlbum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radDesingByCustomerAlbum.Size = new System.Drawing.Size(305, 30);
			this.radDesingByCustomerAlbum.TabIndex = 6;
			this.radDesingByCustomerAlbum.Text = "My albums design";
			this.radDesingByCustomerAlbum.UseVisualStyleBackColor = false;
			this.radDesingByCustomerAlbum.CheckedChanged += new System.EventHandler(this.radPageDesing_CheckedChanged);
			// 
			// radPageDesingWholePictures
			// 
			this.radPageDesingWholePictures.BackColor = System.Drawing.SystemColors.Control;
			this.radPageDesingWholePictures.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radPageDesingWholePictures.ForeColor = System.Drawing.Color.Black;
			this.radPageDesingWholePictures.Location = new System.Drawing.Point(3, 111);
			this.radPageDesingWholePictures.Name = "radPageDesingWholePictures";
			this.radPageDesingWholePictures.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radPageDesingWholePictures.Size = new System.Drawing.Size(305, 30);
			this.radPageDesingWholePictures.TabIndex = 4;
			this.radPageDesingWholePictures.Text = "Page design (show whole pictures)";
			this.radPageDesingWholePictures.UseVisualStyleBackColor = false;
			this.radPageDesingWholePictures.CheckedChanged += new System.EventHandler(this.radPageDesing_CheckedChanged);
			// 
			// radPageDesingAdjustPictures
			// 
			this.radPageDesingAdjustPictures.BackColor = System.Drawing.SystemColors.Control;
			this.radPageDesingAdjustPictures.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radPageDesingAdjustPictures.ForeColor = System.Drawing.Color.Black;
			this.radPageDesingAdjustPictures.Location = new System.Drawing.Point(3, 75);
			this.radPageDesingAdjustPictures.Name = "radPageDesingAdjustPictures";
			this.radPageDesingAdjustPictures.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radPageDesingAdjustPictures.Size = new System.Drawing.Size(305, 30);
			this.radPageDesingAdjustPictures.TabIndex = 5;
			this.radPageDesingAdjustPictures.Text = "Page design (adjust pictures to design)";
			this.radPageDesingAdjustPictures.UseVisualStyleBackColor = false;
			this.radPageDesingAdjustPictures.CheckedChanged += new System.EventHandler(this.radPageDesing_CheckedChanged);
			// 
			// btnView
			// 
			this.btnView.BackColor = System.Drawing.SystemColors.Control;
			this.btnView.ColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.btnView.ColorInactive = System.Drawing.Color.Gainsboro;
			this.btnView.ColorNormal = System.Drawing.Color.White;
			this.btnView.ColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnView.Image = ((System.Drawing.Image)(resources.GetObject("btnView.Image")));
			this.btnView.ImageActive = ((System.Drawing.Image)(resources.GetObject("btnView.ImageActive")));
			this.btnView.ImageInactive = ((System.Drawing.Image)(resources.GetObject("btnView.ImageInactive")));
			this.btnView.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnView.ImageNormal")));
			this.btnView.ImagePushed = ((System.Drawing.Image)(resources.GetObject("btnView.ImagePushed")));
			this.btnView.Location = new System.Drawing.Point(207, 476);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(122, 24);
			this.btnView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnView.TabIndex = 21;
			this.btnView.TabStop = false;
			this.btnView.Text = "View";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.SystemColors.Control;
			this.label14.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.label14.Location = new System.Drawing.Point(5, 5);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(967, 25);
			this.label14.TabIndex = 20;
			this.label14.Text = "Select the desired design by";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbPicPerPage
			// 
			this.cmbPicPerPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPicPerPage.BackColor = System.Drawing.Color.White;
			this.cmbPicPerPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPicPerPage.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbPicPerPage.ForeColor = System.Drawing.Color.Black;
			this.cmbPicPerPage.Location = new System.Drawing.Point(5, 475);
			this.cmbPicPerPage.Name = "cmbPicPerPage";
			this.cmbPicPerPage.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmbPicPerPage.Size = new System.Drawing.Size(323, 25);
			this.cmbPicPerPage.TabIndex = 14;
			this.cmbPicPerPage.SelectionChangeCommitted += new System.EventHandler(this.cmbPicPerPage_SelectionChangeCommitted);
			this.cmbPicPerPage.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// lblPageCountWarning
			// 
			this.lblPageCountWarning.BackColor = System.Drawing.SystemColors.Control;
			this.lblPageCountWarning.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPageCountWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(124)))), ((int)(((byte)(14)))));
			this.lblPageCountWarning.Location = new System.Drawing.Point(5, 402);
			this.lblPageCountWarning.Name = "lblPageCountWarning";
			this.lblPageCountWarning.Size = new System.Drawing.Size(321, 71);
			this.lblPageCountWarning.TabIndex = 14;
			this.lblPageCountWarning.Text = "Note: some images will be left out of the pages: you can either select more pages" +
    " now or add pages later during the editing stage";
			this.lblPageCountWarning.Visible = false;
			// 
			// mplvInitialDesign
			// 
			this.mplvInitialDesign.AlignPicMiddle = false;
			this.mplvInitialDesign.AllowCapitalLetters = true;
			this.mplvInitialDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mplvInitialDesign.AutoRotate = false;
			this.mplvInitialDesign.BackColor = System.Drawing.SystemColors.Control;
			this.mplvInitialDesign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mplvInitialDesign.BottomMargin = 0;
			this.mplvInitialDesign.CellWidth = 0;
			this.mplvInitialDesign.Cols = 5;
			this.mplvInitialDesign.Draw3D = false;
			this.mplvInitialDesign.DrawFlag = false;
			this.mplvInitialDesign.DrawLabel = true;
			this.mplvInitialDesign.ErrorImage = ((System.Drawing.Image)(resources.GetObject("mplvInitialDesign.ErrorImage")));
			this.mplvInitialDesign.FlagColor = System.Drawing.Color.LightYellow;
			this.mplvInitialDesign.FlagPlusColor = System.Drawing.Color.LightYellow;
			this.mplvInitialDesign.FlagSize = 14;
			this.mplvInitialDesign.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mplvInitialDesign.ForeColor = System.Drawing.Color.White;
			this.mplvInitialDesign.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.mplvInitialDesign.HScrolling = false;
			this.mplvInitialDesign.IgnoreSelectAll = true;
			this.mplvInitialDesign.ImageFrameColor = System.Drawing.Color.White;
			this.mplvInitialDesign.KeepSquare = false;
			this.mplvInitialDesign.LabelAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mplvInitialDesign.LabelImageSpace = 4;
			this.mplvInitialDesign.LabelLineCount = 1;
			this.mplvInitialDesign.LeftMargin = 2;
			this.mplvInitialDesign.ListBackColor = System.Drawing.Color.Black;
			this.mplvInitialDesign.Location = new System.Drawing.Point(332, 33);
			this.mplvInitialDesign.MultipleSelection = false;
			this.mplvInitialDesign.Name = "mplvInitialDesign";
			this.mplvInitialDesign.NotUsedImage = null;
			this.mplvInitialDesign.ResizeMethodISource = AlbumMaker.Utils.GridPicList.HResizeMethodEnum.UseRows;
			this.mplvInitialDesign.ResponseToKeyboard = true;
			this.mplvInitialDesign.RightMargin = 0;
			this.mplvInitialDesign.Rows = 5;
			this.mplvInitialDesign.SelBgColor = System.Drawing.Color.LightGray;
			this.mplvInitialDesign.SelBorder = 2;
			this.mplvInitialDesign.SelColor = System.Drawing.Color.LightGray;
			this.mplvInitialDesign.SelectedTextColor = System.Drawing.Color.Black;
			this.mplvInitialDesign.ShadowColorFrom = System.Drawing.Color.Black;
			this.mplvInitialDesign.ShadowColorTo = System.Drawing.Color.Gray;
			this.mplvInitialDesign.ShadowExponentLevel = 0.85F;
			this.mplvInitialDesign.ShadowWidth = 5;
			this.mplvInitialDesign.ShowScroll = true;
			this.mplvInitialDesign.Size = new System.Drawing.Size(642, 437);
			this.mplvInitialDesign.TabIndex = 12;
			this.mplvInitialDesign.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.mplvInitialDesign.TextFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.mplvInitialDesign.TopMargin = 2;
			this.mplvInitialDesign.TryUsingFileThumbs = true;
			this.mplvInitialDesign.UsedImage = null;
			this.mplvInitialDesign.UsedSelImage = null;
			this.mplvInitialDesign.VScrolling = true;
			this.mplvInitialDesign.XSpace = 2;
			this.mplvInitialDesign.YSpace = 2;
			this.mplvInitialDesign.DoubleClick += new System.EventHandler(this.mplvInitialDesign_DoubleClick);
			this.mplvInitialDesign.SelChanged += new TelbeLia.Controls.SelChangedEventHandler(this.mplvInitialDesign_SelChanged);
			// 
			// wizardCtrlPanel5
			// 
			this.wizardCtrlPanel5.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel5.Controls.Add(this.label9);
			this.wizardCtrlPanel5.Controls.Add(this.mplvBackgrounds);
			this.wizardCtrlPanel5.Controls.Add(this.cmbBackgrounds);
			this.wizardCtrlPanel5.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel5.Name = "wizardCtrlPanel5";
			this.wizardCtrlPanel5.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel5.TabIndex = 4;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.SystemColors.Control;
			this.label9.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.label9.Location = new System.Drawing.Point(5, 5);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(967, 25);
			this.label9.TabIndex = 13;
			this.label9.Text = "Select the desired page backround";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mplvBackgrounds
			// 
			this.mplvBackgrounds.AlignPicMiddle = false;
			this.mplvBackgrounds.AllowCapitalLetters = true;
			this.mplvBackgrounds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mplvBackgrounds.AutoRotate = false;
			this.mplvBackgrounds.BackColor = System.Drawing.SystemColors.Control;
			this.mplvBackgrounds.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mplvBackgrounds.BottomMargin = 0;
			this.mplvBackgrounds.CellWidth = 0;
			this.mplvBackgrounds.Cols = 5;
			this.mplvBackgrounds.Draw3D = false;
			this.mplvBackgrounds.DrawFlag = false;
			this.mplvBackgrounds.DrawLabel = true;
			this.mplvBackgrounds.ErrorImage = ((System.Drawing.Image)(resources.GetObject("mplvBackgrounds.ErrorImage")));
			this.mplvBackgrounds.FlagColor = System.Drawing.Color.LightYellow;
			this.mplvBackgrounds.FlagPlusColor = System.Drawing.Color.LightYellow;
			this.mplvBackgrounds.FlagSize = 14;
			this.mplvBackgrounds.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mplvBackgrounds.ForeColor = System.Drawing.Color.White;
			this.mplvBackgrounds.FrameColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.mplvBackgrounds.HScrolling = false;
			this.mplvBackgrounds.IgnoreSelectAll = false;
			this.mplvBackgrounds.ImageFrameColor = System.Drawing.Color.White;
			this.mplvBackgrounds.KeepSquare = false;
			this.mplvBackgrounds.LabelAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mplvBackgrounds.LabelImageSpace = 4;
			this.mplvBackgrounds.LabelLineCount = 1;
			this.mplvBackgrounds.LeftMargin = 2;
			this.mplvBackgrounds.ListBackColor = System.Drawing.Color.Black;
			this.mplvBackgrounds.Location = new System.Drawing.Point(5, 67);
			this.mplvBackgrounds.MultipleSelection = true;
			this.mplvBackgrounds.Name = "mplvBackgrounds";
			this.mplvBackgrounds.NotUsedImage = null;
			this.mplvBackgrounds.ResizeMethodISource = AlbumMaker.Utils.GridPicList.HResizeMethodEnum.UseRows;
			this.mplvBackgrounds.ResponseToKeyboard = true;
			this.mplvBackgrounds.RightMargin = 0;
			this.mplvBackgrounds.Rows = 5;
			this.mplvBackgrounds.RubberBand = true;
			this.mplvBackgrounds.SelBgColor = System.Drawing.Color.LightGray;
			this.mplvBackgrounds.SelBorder = 2;
			this.mplvBackgrounds.SelColor = System.Drawing.Color.LightGray;
			this.mplvBackgrounds.SelectedTextColor = System.Drawing.Color.Black;
			this.mplvBackgrounds.ShadowColorFrom = System.Drawing.Color.Black;
			this.mplvBackgrounds.ShadowColorTo = System.Drawing.Color.Gray;
			this.mplvBackgrounds.ShadowExponentLevel = 0.85F;
			this.mplvBackgrounds.ShadowWidth = 5;
			this.mplvBackgrounds.ShowScroll = true;
			this.mplvBackgrounds.Size = new System.Drawing.Size(969, 402);
			this.mplvBackgrounds.TabIndex = 12;
			this.mplvBackgrounds.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.mplvBackgrounds.TextFont = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.mplvBackgrounds.TopMargin = 0;
			this.mplvBackgrounds.TryUsingFileThumbs = true;
			this.mplvBackgrounds.UsedImage = null;
			this.mplvBackgrounds.UsedSelImage = null;
			this.mplvBackgrounds.VScrolling = true;
			this.mplvBackgrounds.XSpace = 2;
			this.mplvBackgrounds.YSpace = 2;
			this.mplvBackgrounds.DoubleClick += new System.EventHandler(this.mplvBackgrounds_DoubleClick);
			this.mplvBackgrounds.SelChanged += new TelbeLia.Controls.SelChangedEventHandler(this.mplvBackgrounds_SelChanged);
			// 
			// cmbBackgrounds
			// 
			this.cmbBackgrounds.BackColor = System.Drawing.Color.White;
			this.cmbBackgrounds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBackgrounds.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.cmbBackgrounds.ForeColor = System.Drawing.Color.Black;
			this.cmbBackgrounds.FormattingEnabled = true;
			this.cmbBackgrounds.Location = new System.Drawing.Point(5, 33);
			this.cmbBackgrounds.Name = "cmbBackgrounds";
			this.cmbBackgrounds.Size = new System.Drawing.Size(258, 25);
			this.cmbBackgrounds.TabIndex = 1;
			this.cmbBackgrounds.SelectionChangeCommitted += new System.EventHandler(this.cmbBackgrounds_SelectionChangeCommitted);
			this.cmbBackgrounds.DropDown += new System.EventHandler(this.cmbBackgrounds_DropDown);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.BackColor = System.Drawing.Color.Transparent;
			this.btnNext.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnNext.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnNext.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnNext.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNext.Location = new System.Drawing.Point(889, 13);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(41, 34);
			this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnNext.TabIndex = 1;
			this.btnNext.TabStop = false;
			this.btnNext.Text = "";
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrev.BackColor = System.Drawing.Color.Transparent;
			this.btnPrev.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnPrev.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnPrev.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnPrev.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPrev.Location = new System.Drawing.Point(848, 18);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(29, 24);
			this.btnPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnPrev.TabIndex = 0;
			this.btnPrev.TabStop = false;
			this.btnPrev.Text = "";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pnlButtons.Controls.Add(this.txtOrderId);
			this.pnlButtons.Controls.Add(this.lblOrderId);
			this.pnlButtons.Controls.Add(this.txtAlbumDescription);
			this.pnlButtons.Controls.Add(this.lblAlbumDescription);
			this.pnlButtons.Controls.Add(this.progressCtrl1);
			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Controls.Add(this.btnPrev);
			this.pnlButtons.Controls.Add(this.pboxButtonsBackground);
			this.pnlButtons.Location = new System.Drawing.Point(0, 76);
			this.pnlButtons.MinimumSize = new System.Drawing.Size(980, 61);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(980, 61);
			this.pnlButtons.TabIndex = 0;
			// 
			// txtOrderId
			// 
			this.txtOrderId.BackColor = System.Drawing.Color.White;
			this.txtOrderId.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtOrderId.Location = new System.Drawing.Point(550, 17);
			this.txtOrderId.MaxLength = 64;
			this.txtOrderId.Name = "txtOrderId";
			this.txtOrderId.Size = new System.Drawing.Size(139, 25);
			this.txtOrderId.TabIndex = 13;
			// 
			// lblOrderId
			// 
			this.lblOrderId.BackColor = System.Drawing.Color.Transparent;
			this.lblOrderId.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderId.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.lblOrderId.Location = new System.Drawing.Point(399, 18);
			this.lblOrderId.Name = "lblOrderId";
			this.lblOrderId.Size = new System.Drawing.Size(150, 25);
			this.lblOrderId.TabIndex = 14;
			this.lblOrderId.Text = "Order id";
			this.lblOrderId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAlbumDescription
			// 
			this.txtAlbumDescription.BackColor = System.Drawing.Color.White;
			this.txtAlbumDescription.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtAlbumDescription.Location = new System.Drawing.Point(130, 17);
			this.txtAlbumDescription.Name = "txtAlbumDescription";
			this.txtAlbumDescription.Size = new System.Drawing.Size(263, 25);
			this.txtAlbumDescription.TabIndex = 10;
			this.txtAlbumDescription.Text = "My family album";
			// 
			// lblAlbumDescription
			// 
			this.lblAlbumDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblAlbumDescription.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlbumDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.lblAlbumDescription.Location = new System.Drawing.Point(7, 18);
			this.lblAlbumDescription.Name = "lblAlbumDescription";
			this.lblAlbumDescription.Size = new System.Drawing.Size(122, 25);
			this.lblAlbumDescription.TabIndex = 11;
			this.lblAlbumDescription.Text = "Album name";
			this.lblAlbumDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressCtrl1
			// 
			this.progressCtrl1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.progressCtrl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
			this.progressCtrl1.Increment = 1;
			this.progressCtrl1.Location = new System.Drawing.Point(715, 8);
			this.progressCtrl1.Maximum = 3;
			this.progressCtrl1.Minimum = 1;
			this.progressCtrl1.Name = "progressCtrl1";
			this.progressCtrl1.Size = new System.Drawing.Size(106, 46);
			this.progressCtrl1.TabIndex = 6;
			this.progressCtrl1.Value = 1;
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHelp.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnHelp.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnHelp.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnHelp.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelp.Location = new System.Drawing.Point(946, 14);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(21, 33);
			this.btnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnHelp.TabIndex = 2;
			this.btnHelp.TabStop = false;
			this.btnHelp.Text = "";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pboxButtonsBackground
			// 
			this.pboxButtonsBackground.Location = new System.Drawing.Point(0, 0);
			this.pboxButtonsBackground.Name = "pboxButtonsBackground";
			this.pboxButtonsBackground.Size = new System.Drawing.Size(980, 61);
			this.pboxButtonsBackground.TabIndex = 12;
			this.pboxButtonsBackground.TabStop = false;
			// 
			// NewAlbumDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(978, 662);
			this.Controls.Add(this.pboxLogo);
			this.Controls.Add(this.pboxBottom);
			this.Controls.Add(this.wizardCtrl1);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.pboxTop);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewAlbumDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NewAlbumDlg";
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).EndInit();
			this.wizardCtrl1.ResumeLayout(false);
			this.wizardCtrlPanel1.ResumeLayout(false);
			this.wizardCtrlPanel1.PerformLayout();
			this.wizardCtrlPanel2.ResumeLayout(false);
			this.wizardCtrlPanel3.ResumeLayout(false);
			this.wizardCtrlPanel4.ResumeLayout(false);
			this.wizardCtrlPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
			this.wizardCtrlPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Combo item that pairs a display text with a pictures-per-page count, where -1 marks the
		/// entry added when no maximum is given; ToString supplies the text the combo shows.
		/// </summary>
		protected class CmbPicPerPageItem
		{
			public string Text
			{
				get
				{
					return m_text;
				}
			}
			public int PicPerPage
			{
				get
				{
					return m_picPerPage;
				}
			}
			string m_text = string.Empty;
			int m_picPerPage = -1;
			public CmbPicPerPageItem(string text, int picPerPage)
			{
				m_text = text;
				m_picPerPage = picPerPage;
			}
			public override string ToString()
			{
				return m_text;
			}
		}
	}
}
