/*
 * Builds and themes the album editor's main window and loads and saves its grid and panel layout
 * settings. The constructor first lets InitializeComponent create the designer controls, and then
 * restores saved grid settings. It registers the thumbnail filters and sort comparers, and applies
 * theme images and colours taken from AlbumMakerRuntimeEnvironment; Color.Empty means "no theme
 * value", so the designer colour is kept. It then adds three splitters, fixes the form to the
 * primary screen's working area and restores the saved panel sizes. SaveUiConfig writes the grid
 * and panel values back. The remaining helpers look up thumbnails in ltvAlbPicThumbnails by the
 * key from GetKeys, report the selection, and swap the navigation tooltips.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Collections.Generic;
using System.Reflection;

using TelbeLia.Controls;
using TelbeLia.Utilities;
using TelbeLia.Objects;

namespace AlbumMaker
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Path of Settings.ini inside the folder the application started from.
		/// </summary>
		private string m_profile = Path.Combine(Application.StartupPath, "Settings.ini");
		private GridData m_gridData = new GridData();

		/// <summary>
		/// Copies the six grid values from Properties.Settings.Default into m_gridData. Any
		/// exception ends the copy early: fields assigned before the failure keep their loaded
		/// values, and the rest keep their GridData defaults.
		/// </summary>
		private void LoadUiConfig()
		{
			try
			{
				m_gridData.Snap = Properties.Settings.Default.MainForm_Grid_Snap;
				m_gridData.Show = Properties.Settings.Default.MainForm_Grid_Show;
				m_gridData.Size = Properties.Settings.Default.MainForm_Grid_Size;
				m_gridData.Color = Properties.Settings.Default.MainForm_Grid_Color;
				// The alignments are stored as integers and cast back to GridData.GridAlignment; a
				// C# enum cast does not check that the number is a defined member.
				m_gridData.VerticalAlignment = (GridData.GridAlignment)Properties.Settings.Default.MainForm_Grid_VerticalAlignment;
				m_gridData.HorizontalAlignment = (GridData.GridAlignment)Properties.Settings.Default.MainForm_Grid_HorizontalAlignment;
			}
			catch (Exception)
			{
				//Ignore since no UI config settings are important enough to terminate the application start up process.
			}
		}

		/// <summary>
		/// Mirror of LoadUiConfig that also records the three panel sizes. Save comes last, so a
		/// throwing assignment skips the Save and nothing from this call reaches disk.
		/// </summary>
		private void SaveUiConfig()
		{
			try
			{
				Properties.Settings.Default.MainForm_Grid_Snap = m_gridData.Snap;
				Properties.Settings.Default.MainForm_Grid_Show = m_gridData.Show;
				Properties.Settings.Default.MainForm_Grid_Size = m_gridData.Size;
				Properties.Settings.Default.MainForm_Grid_Color = m_gridData.Color;
				Properties.Settings.Default.MainForm_Grid_VerticalAlignment = (int)m_gridData.VerticalAlignment;
				Properties.Settings.Default.MainForm_Grid_HorizontalAlignment = (int)m_gridData.HorizontalAlignment;
				// These go through the PnlLeftWidth, PnlRightWidth and PnlBottomHeight properties,
				// which the constructor reads back when it sizes pnlLeft, pnlRight and pnlBottom.
				PnlLeftWidth = pnlLeft.Width;
				PnlRightWidth = pnlRight.Width;
				PnlBottomHeight = pnlBottom.Height;
				Properties.Settings.Default.Save();
			}
			catch (Exception)
			{
				//Ignore since no UI config settings are important enough to terminate the application.
			}
		}

		public MainForm(Utils.CommonData commonData)
		{
			// Must run first: every later step reads or changes controls that the designer code
			// creates here.
			InitializeComponent();

			// Load previously saved UI configuration settings 
			LoadUiConfig();

			// Maps each filter object to its localized display text. The first entry is also
			// stored in m_filter, so the DummyFilter instance is both the key and the initially
			// active filter.
			m_filters = new Dictionary<IThumbnailsFilter, string>();
			m_filters[m_filter = new DummyFilter()] = ApplicationTexts.Global.Text(61125);
			m_filters[new UsedFilter()] = ApplicationTexts.Global.Text(61126);
			m_filters[new NotUsedFilter()] = ApplicationTexts.Global.Text(61127);

			ltvAlbPicThumbnails.Sorting = SortOrder.Ascending;

			m_compares = new Dictionary<IComparer, string>();
			// Same pattern as the filters: the NameComparer becomes the list's active sorter and
			// is also registered under its display text. Sorting is set to ascending on the line
			// above.
			m_compares[ltvAlbPicThumbnails.ListViewItemSorter = new NameComparer()] = ApplicationTexts.Global.Text(61128);
			m_compares[new UsedComparer()] = ApplicationTexts.Global.Text(61129);
			m_compares[new PixelSizeComparer()] = ApplicationTexts.Global.Text(61130);

			// xPixelSpace comes from a field initializer, which runs before the constructor body,
			// so it is already 4 here; a 200-pixel toolbox gives a minimum width of 208.
			m_minWidth = toolboxSimpleCtrl1.Width + 2 * xPixelSpace;

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnNew, "MainScreen.GeneralButtons.New");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnOpen, "MainScreen.GeneralButtons.Open");
			// Lab users get Load, Print and Config buttons; everyone else gets Order, and the Load
			// and Config buttons and their labels are taken off the toolbar.
			if (commonData.IsLabUser)
			{
				AlbumMakerRuntimeEnvironment.SetButtonImages(btnLoad, "MainScreen.GeneralButtons.Load");
				AlbumMakerRuntimeEnvironment.SetButtonImages(btnOrder, "MainScreen.GeneralButtons.Print");
				// This label text is a literal, not a lookup through ApplicationTexts.
				lblOrder.Text = "Print"; 
				AlbumMakerRuntimeEnvironment.SetButtonImages(bntConfig, "MainScreen.GeneralButtons.Config");
			}
			else
			{
				AlbumMakerRuntimeEnvironment.SetButtonImages(btnOrder, "MainScreen.GeneralButtons.Order");
				lblOrder.Text = "Order"; 
				RemoveToolbarControl(btnLoad, false);
				RemoveToolbarControl(lblLoad, true);
				RemoveToolbarControl(bntConfig, false);
				RemoveToolbarControl(lblConfig, true);
			}
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPrice, "MainScreen.GeneralButtons.Price");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnSite, "MainScreen.GeneralButtons.Site");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnHelp, "MainScreen.GeneralButtons.Help");

			//	icon toolbar, albpic toolbar: control default
			Color color = Color.Empty;
			// The assignment inside the test keeps the fetched colour for the body. An empty
			// result leaves the designer colours of the toolbar and lblPages unchanged.
			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.GeneralButtons.TextColor")) != Color.Empty)
			{
				SetPropertyRecursive(pnlMainToolbar, "ColorNormal", color);
				lblPages.ColorNormal = color;
			}
			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.GeneralButtons.DisabledTextColor")) != Color.Empty)
			{
				SetPropertyRecursive(pnlMainToolbar, "ColorInactive", color);
				lblPages.ColorInactive = color;
			}
			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.GeneralButtons.BgColor")) != Color.Empty)
			{
				// The chained assignment gives the banner and the form the same background.
				multipleBanner.BackColor = this.BackColor = color;
			}

			//	toolbox: toolbuttons, label, bg color, combo + list colors
			CustomUIElement customUIElement = null;
			// The toolbox button pictures are replaced only when the theme entry exists and is a
			// CustomUIElementButton. Even then each picture is replaced only when that state's
			// image is present.
			if ((customUIElement = AlbumMakerRuntimeEnvironment.GetCustomUIElement("MainScreen.ToolboxButtons.ToolButton")) != null &&
				customUIElement is CustomUIElementButton)
			{
				CustomUIElementButton tb = (CustomUIElementButton)customUIElement;
				if (tb.NormalPic != null)
				{
					toolboxSimpleCtrl1.ImageNormal = tb.NormalPic;
				}
				if (tb.HiglightPic != null)
				{
					toolboxSimpleCtrl1.ImageActive = tb.HiglightPic;
				}
				if (tb.DisabledPic != null)
				{
					toolboxSimpleCtrl1.ImageInactive = tb.DisabledPic;
				}
				if (tb.DownPic != null)
				{
					toolboxSimpleCtrl1.ImagePushed = tb.DownPic;
				}
			}
			// Holds each toolbox button colour in turn (text, highlight, disabled, selected), and
			// each one is applied only when non-empty.
			Color bgColor = Color.Empty;
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.ToolboxButtons.TextColor")) != Color.Empty)
			{
				toolboxSimpleCtrl1.ColorNormal = bgColor;
			}
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.ToolboxButtons.HighlightColor")) != Color.Empty)
			{
				toolboxSimpleCtrl1.ColorActive = bgColor;
			}
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.ToolboxButtons.DisabledColor")) != Color.Empty)
			{
				toolboxSimpleCtrl1.ColorInactive = bgColor;
			}
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.ToolboxButtons.SelectedColor")) != Color.Empty)
			{
				toolboxSimpleCtrl1.ColorPushed = bgColor;
			}

			Image toolboxBgImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.Toolbox.Background");
			Color toolboxBgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.BgColor");
			Color toolboxListborderColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.BorderColor");
			Color toolboxListSelectedColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.SelectedColor");
			Color toolboxListTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.LabelColor");
			Color toolboxListSelectedTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.LabelSelectedColor");
			Color toolboxListSeparatorColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.SelectedBorderColor");
			Color toolboxComboTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.ComboTextColor");
			Color toolboxComboBgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.Toolbox.ComboBgColor");

			// The toolbox colours are all fetched above, so the loop below can test each one once
			// per widget. Each empty value leaves that property as designed.
			if (toolboxBgColor != Color.Empty)
			{
				toolboxSimpleCtrl1.BackColor = toolboxBgColor;
			}
			// Only direct ToolboxPanel children of the toolbox are restyled, and within them only
			// their direct ComboBox and TelbeLiaListView children. Deeper controls keep their
			// designer colours.
			foreach (Control ctrl in toolboxSimpleCtrl1.Controls)
			{
				if (ctrl is ToolboxPanel)
				{
					ToolboxPanel toolPanel = ctrl as ToolboxPanel;
					if (toolboxBgColor != Color.Empty)
					{
						toolPanel.BackColor = toolboxBgColor;
					}
					foreach (Control widget in toolPanel.Controls)
					{
						// Combo boxes take only the combo text and background colours.
						// TelbeLiaListView controls take the list colours, and any other widget is
						// left untouched.
						if (widget is ComboBox)
						{
							ComboBox combo = widget as ComboBox;
							if (toolboxComboTextColor != Color.Empty)
							{
								combo.ForeColor = toolboxComboTextColor;
							}
							if (toolboxComboBgColor != Color.Empty)
							{
								combo.BackColor = toolboxComboBgColor;
							}
						}
						else if (widget is TelbeLiaListView)
						{
							TelbeLiaListView toolListView = widget as TelbeLiaListView;
							if (toolboxBgColor != Color.Empty)
							{
								toolListView.BackColor = toolboxBgColor;
							}
							if (toolboxListborderColor != Color.Empty)
							{
								// BorderColor maps to FrameColor here and, further down,
								// SelectedBorderColor maps to SelColor; the pages list uses the
								// same mapping.
								toolListView.FrameColor = toolboxListborderColor;
							}
							if (toolboxListSelectedColor != Color.Empty)
							{
								toolListView.SelBgColor = toolboxListSelectedColor;
							}
							if (toolboxListTextColor != Color.Empty)
							{
								toolListView.TextColor = toolboxListTextColor;
							}
							if (toolboxListSelectedTextColor != Color.Empty)
							{
								toolListView.SelectedTextColor = toolboxListSelectedTextColor;
							}
							if (toolboxListSeparatorColor != Color.Empty)
							{
								toolListView.SelColor = toolboxListSeparatorColor;
							}
						}
					}
				}
			}

			//	albpic toolbar: buttons, bg color
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnGoToFirst, "MainScreen.AlbumButtons.FirstPage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnGoToPrev, "MainScreen.AlbumButtons.PrevPage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnGoToNext, "MainScreen.AlbumButtons.NextPage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnGoToLast, "MainScreen.AlbumButtons.LastPage");

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPageAdd, "MainScreen.AlbumButtons.AddPage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPageRemove, "MainScreen.AlbumButtons.RemovePage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPageDup, "MainScreen.AlbumButtons.DupPage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPageBackward, "MainScreen.AlbumButtons.MovePageBack");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnPageForward, "MainScreen.AlbumButtons.MovePageForward");

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnZoomOut, "MainScreen.AlbumButtons.ZoomOut");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnZoomIn, "MainScreen.AlbumButtons.ZoomIn");

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnUndo, "MainScreen.AlbumButtons.Undo");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnRedo, "MainScreen.AlbumButtons.Redo");

			// The Advanced button stays when the user is a lab user or the local configuration
			// enables advanced mode; otherwise it is removed from the toolbar.
			if (commonData.IsLabUser || commonData.LocalConfig.EnableAdvancedMode)
			{
				AlbumMakerRuntimeEnvironment.SetButtonImages(btnAdvanced, "MainScreen.AlbumButtons.Advanced");
			}
			else
			{
				RemoveToolbarControl(btnAdvanced, true);
			}

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgFit, "MainScreen.AlbumButtons.FitImage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgFill, "MainScreen.AlbumButtons.FillImage");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnElemLeftRotate, "MainScreen.AlbumButtons.RotateLeft");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnElemRightRotate, "MainScreen.AlbumButtons.RotateRight");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnAddTextElement, "MainScreen.AlbumButtons.AddText");

			if ((color = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.AlbumButtons.TextColor")) != Color.Empty)
			{
				SetPropertyRecursive(pnlAlbumToolbar, "ColorNormal", color);
			}
			// Unlike the other theme colours, this background is assigned even when it is
			// Color.Empty. It goes to the album toolbar and to each of its direct children, not to
			// deeper descendants.
			color = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.AlbumButtons.BgColor");
			pnlAlbumToolbar.BackColor = color;
			foreach (Control ctrl in pnlAlbumToolbar.Controls)
			{
				ctrl.BackColor = color;
			}

			// The designer size of pnlEditCtrls is recorded before anything resizes it. The album
			// toolbar is then made tall enough for the edit controls plus one horizontal scroll
			// bar.
			m_pnlEditCtrlsDesignSize = pnlEditCtrls.Size;
			pnlAlbumToolbar.Size = new System.Drawing.Size(pnlAlbumToolbar.Width, pnlEditCtrls.Height + SystemInformation.HorizontalScrollBarHeight);

			if (!DesignMode)
			{
				// For right-to-left texts the six directional navigation buttons are handed to
				// FlipButtons. Global is checked for null first because it is dereferenced here.
				if (ApplicationTexts.Global != null && ApplicationTexts.Global.RightToLeft)
				{
					FlipButtons(new ImagePushButtonCtrl[] {btnGoToFirst, btnGoToPrev, btnGoToNext, btnGoToLast, btnPageBackward, btnPageForward});
				}
			}

			//	pageslist, imgstlist: selection rect + text + backcolor
			Image listImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.PagesList.Background");
			Color pagesListBgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.BgColor");
			Color pagesListborderColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.BorderColor");
			Color pagesListSelectedColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.SelectedColor");
			Color pagesListTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.LabelColor");
			Color pagesListSelectedTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.LabelSelectedColor");
			Color pagesListSeparatorColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PagesList.SelectedBorderColor");
			// The pages list follows the same rule as the toolbox lists: each theme colour
			// replaces the designer value only when it is non-empty.
			if (pagesListBgColor != Color.Empty)
			{
				listViewAlbumPages.BackColor = pagesListBgColor;
			}
			if (pagesListborderColor != Color.Empty)
			{
				listViewAlbumPages.FrameColor = pagesListborderColor;
			}
			if (pagesListSelectedColor != Color.Empty)
			{
				listViewAlbumPages.SelBgColor = pagesListSelectedColor;
			}
			if (pagesListTextColor != Color.Empty)
			{
				listViewAlbumPages.TextColor = pagesListTextColor;
			}
			if (pagesListSelectedTextColor != Color.Empty)
			{
				listViewAlbumPages.SelectedTextColor = pagesListSelectedTextColor;
			}
			if (pagesListSeparatorColor != Color.Empty)
			{
				listViewAlbumPages.SelColor = pagesListSeparatorColor;
			}

			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgAdd, "MainScreen.PicturesList.PictureAdd");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgRemove, "MainScreen.PicturesList.PictureRemove");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgRLeft, "MainScreen.PicturesList.PictureRotateLeft");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgRRight, "MainScreen.PicturesList.PictureRotateRight");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgSort, "MainScreen.PicturesList.PictureSort");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgFilter, "MainScreen.PicturesList.PictureFilter");
			AlbumMakerRuntimeEnvironment.SetButtonImages(btnImgRedEye, "MainScreen.PicturesList.PictureRedEye");

			Color imgLstBgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PicturesList.BgColor");
			Color imgLstSelectedColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PicturesList.SelectedColor");
			Color imgLstTextColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PicturesList.LabelColor");
			Color imgLstUsedColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.PicturesList.UsedColor");
			// The "used" colour is the only list colour with a fallback, DarkGreen. Its shadow is
			// derived from it with ControlPaint.DarkDark, so the shadow always tracks the chosen
			// colour.
			if (imgLstUsedColor == Color.Empty)
			{
				imgLstUsedColor = Color.DarkGreen;
			}
			Color imgLstShadowUsedColor = ControlPaint.DarkDark(imgLstUsedColor);

			// These brushes are built from the theme colours whether or not they are empty. The
			// background brush is therefore independent of the check at the BackColor assignment
			// below.
			m_backBrush = new SolidBrush(imgLstBgColor);
			m_selectedBrush = new SolidBrush(imgLstSelectedColor);
			m_labelBrush = new SolidBrush(imgLstTextColor);
			m_usedBrush = new SolidBrush(imgLstUsedColor);
			m_usedShadowBrush = new SolidBrush(imgLstShadowUsedColor);
			// Italic, two points larger than the thumbnail list font; for example, an 8.25 pt list
			// font gives 10.25 pt.
			m_usedFont = new Font(ltvAlbPicThumbnails.Font.FontFamily, ltvAlbPicThumbnails.Font.SizeInPoints + 2, FontStyle.Italic);

			// Text drawn with this format is centred horizontally and anchored to the top of its
			// layout rectangle.
			m_stringFormat = StringFormat.GenericTypographic;
			m_stringFormat.Alignment = StringAlignment.Center;
			m_stringFormat.LineAlignment = StringAlignment.Near;

			if (imgLstBgColor != Color.Empty)
			{
				pnlRight.BackColor = ltvAlbPicThumbnails.BackColor = imgLstBgColor;
			}
			m_aboutImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.AboutImage");

			// m_commonData is assigned only here, after theming, which reads commonData through
			// the constructor parameter instead.
			m_commonData = commonData;

			// Layout is held while the splitters are added and the panels are sized.
			// ResumeLayout(true) then performs the pending layout in one pass.
			this.SuspendLayout();

			m_spliterLeft = new SpliterCtrl(SpliterCtrl.SplitetrType.Vertical);
			m_spliterRight = new SpliterCtrl(SpliterCtrl.SplitetrType.Vertical);
			m_spliterBottom = new SpliterCtrl(SpliterCtrl.SplitetrType.Horizontal);
			// The splitters are added after the designer controls and then brought to the front,
			// so they sit above the docked panels in z-order.
			this.Controls.AddRange(new Control[] { m_spliterLeft, m_spliterRight, m_spliterBottom });

			try
			{
				// The vertical image is copied into a new Bitmap because an Image from
				// Image.FromStream needs its stream for its whole life; the copy lets the stream
				// be disposed. The horizontal image is a further copy rotated by 90 degrees.
				Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AlbumMaker.Resources.spliter.png");
				if (stream != null)
				{
					m_verticalSpliterImage = new Bitmap(Image.FromStream(stream));
					m_horizontalSpliterImage = new Bitmap(m_verticalSpliterImage);
					m_horizontalSpliterImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
					stream.Dispose();
				}
			}
			catch
			{
				// Any failure while loading leaves both splitter images null. A missing resource
				// (null stream) skips the block and leaves them unassigned.
				m_verticalSpliterImage = null;
				m_horizontalSpliterImage = null;
			}

			// Each splitter gets the same four handlers: mouse down, mouse up, double click and
			// split.
			m_spliterLeft.MouseDown += new MouseEventHandler(m_spliterLeft_MouseDown);
			m_spliterLeft.MouseUp += new MouseEventHandler(m_spliterLeft_MouseUp);
			m_spliterLeft.DoubleClick += new EventHandler(m_spliterLeft_DoubleClick);
			m_spliterLeft.Split += new SpliterCtrl.SplitEventHandler(m_spliterLeft_SplitEvent);

			m_spliterRight.MouseDown += new MouseEventHandler(m_spliterRight_MouseDown);
			m_spliterRight.MouseUp += new MouseEventHandler(m_spliterRight_MouseUp);
			m_spliterRight.DoubleClick += new EventHandler(m_spliterRight_DoubleClick);
			m_spliterRight.Split += new SpliterCtrl.SplitEventHandler(m_spliterRight_SplitEvent);

			m_spliterBottom.MouseDown += new MouseEventHandler(m_spliterBottom_MouseDown);
			m_spliterBottom.MouseUp += new MouseEventHandler(m_spliterBottom_MouseUp);
			m_spliterBottom.DoubleClick += new EventHandler(m_spliterBottom_DoubleClick);
			m_spliterBottom.Split += new SpliterCtrl.SplitEventHandler(m_spliterBottom_SplitEvent);

			m_spliterLeft.BringToFront();
			m_spliterRight.BringToFront();
			m_spliterBottom.BringToFront();

			StartPosition = FormStartPosition.CenterScreen;
			// The chained assignment sets Size, MaximumSize and MinimumSize to the same
			// working-area size, for example 1920x1040, so the user cannot resize the window.
			MinimumSize = MaximumSize = Size = Screen.PrimaryScreen.WorkingArea.Size;

			// Saved widths are restored only after the form has its final size.
			pnlLeft.Width = PnlLeftWidth;
			pnlRight.Width = PnlRightWidth;
			ltvAlbPicThumbnails.Dock = DockStyle.Fill;
			trbAlbPicThumbnailsSize.Dock = DockStyle.Bottom;
			tableLayoutPanel1.Dock = DockStyle.Fill;

			pnlBottom.Height = PnlBottomHeight;
			// The toolbar is pinned to the top-left corner, and the main panel starts directly
			// below it.
			pnlMainToolbar.Location = new Point(0, 0);
			pnlMain.Location = new Point(0, pnlMainToolbar.Bottom);

			this.ResumeLayout(true);

			// The thumbnail list is initialised after layout resumes. pnlMain then takes the
			// client height minus a menu bar button height and the toolbar bottom: for example,
			// 1040 - 19 - 80 gives 941.
			InitAlbPicThumbnailsCtrl();
			pnlMain.Size = new System.Drawing.Size(ClientRectangle.Width, ClientRectangle.Height - SystemInformation.MenuBarButtonSize.Height - pnlMainToolbar.Bottom);
		}

		protected OpenFileDialog m_loadBrowseDialog = new OpenFileDialog();

		public Color m_shadowColorFrom = Color.FromArgb(170, 170, 170);
		public Color m_shadowColorTo = Color.FromArgb(145, 145, 145);
		public float m_shadowExponentLevel = (float)0.35;
		public int m_shadowWidth = 5;

		protected System.Collections.Specialized.NameValueCollection m_pagesImages = new System.Collections.Specialized.NameValueCollection();
		protected int m_lastDynamicCoverPagesNumber = -1;
		private System.Drawing.Size m_pnlEditCtrlsDesignSize = System.Drawing.Size.Empty;
		private StringFormat m_stringFormat = StringFormat.GenericTypographic;
		private ThumbnailDictionary m_imgLstThumbnails = new ThumbnailDictionary();

		private Rectangle m_dragBoxFromMouseDown = Rectangle.Empty;

		private int m_decimals = 4;
		private string _coverColor = string.Empty;
		private string _coverMaterial = string.Empty;
		private int xPixelSpace = 4;
		private int yPixelSpace = 4;

		private System.Collections.ArrayList m_waitList = new System.Collections.ArrayList();

		/// <summary>
		/// Returns the thumbnail item stored under the key from GetKeys. It returns null when
		/// GetKeys fails or the list has no such key; only the first key is used in the lookup.
		/// </summary>
		private ListViewItem GetAlbPicThumbnail(AlbumPicFileData albPicFileData)
		{
			ListViewItem listItem = null;
			string key = string.Empty;
			string lrkey = string.Empty;
			if (GetKeys(albPicFileData, ref key, ref lrkey) && ltvAlbPicThumbnails.Items.ContainsKey(key))
			{
				listItem = ltvAlbPicThumbnails.Items[key];
			}
			return listItem;
		}

		/// <summary>
		/// Same key test as GetAlbPicThumbnail, but reports only whether the item exists.
		/// </summary>
		private bool HasAlbPicThumbnail(AlbumPicFileData albPicFileData)
		{
			bool ret = false;
			string key = string.Empty;
			string lrkey = string.Empty;
			if (GetKeys(albPicFileData, ref key, ref lrkey))
			{
				ret = ltvAlbPicThumbnails.Items.ContainsKey(key);
			}
			return ret;
		}

		public int GetSelectedAlbPicCount()
		{
			return ltvAlbPicThumbnails.SelectedItems.Count;
		}

		/// <summary>
		/// Returns the Tag of the first selected item, in SelectedItems order, that holds an
		/// AlbumPicFileData. It returns null when nothing is selected or no selected Tag has that
		/// type.
		/// </summary>
		public AlbumPicFileData GetSelectedAlbPicFileData()
		{
			AlbumPicFileData fileData = null;
			foreach (ListViewItem itemSel in ltvAlbPicThumbnails.SelectedItems)
			{
				if (itemSel.Tag != null && itemSel.Tag is AlbumPicFileData)
				{
					fileData = itemSel.Tag as AlbumPicFileData;
					break;
				}
			}
			return fileData;
		}

		private int m_zoomStep = 15;

		/// <summary>
		/// With flipFlop true, each pair swaps its texts: first with last, previous with next, and
		/// forward with backward. With false, each button gets its own text.
		/// </summary>
		public void InitRightToLeftTooltips(bool flipFlop)
		{
			if (flipFlop)
			{
				toolTip.SetToolTip(btnGoToFirst, ApplicationTexts.Global.Text(10425));
				toolTip.SetToolTip(btnGoToLast, ApplicationTexts.Global.Text(10422));
				toolTip.SetToolTip(btnGoToPrev, ApplicationTexts.Global.Text(10424));
				toolTip.SetToolTip(btnGoToNext, ApplicationTexts.Global.Text(10423));
				toolTip.SetToolTip(btnPageForward, ApplicationTexts.Global.Text(10407));
				toolTip.SetToolTip(btnPageBackward, ApplicationTexts.Global.Text(10406));
			}
			else
			{
				toolTip.SetToolTip(btnGoToFirst, ApplicationTexts.Global.Text(10422));
				toolTip.SetToolTip(btnGoToLast, ApplicationTexts.Global.Text(10425));
				toolTip.SetToolTip(btnGoToPrev, ApplicationTexts.Global.Text(10423));
				toolTip.SetToolTip(btnGoToNext, ApplicationTexts.Global.Text(10424));
				toolTip.SetToolTip(btnPageForward, ApplicationTexts.Global.Text(10406));
				toolTip.SetToolTip(btnPageBackward, ApplicationTexts.Global.Text(10407));
			}
		}
	}
}
