namespace AlbumMaker
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miFileNew = new System.Windows.Forms.MenuItem();
			this.miFileOpen = new System.Windows.Forms.MenuItem();
			this.miFileLoad = new System.Windows.Forms.MenuItem();
			this.miFileClose = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miFileSave = new System.Windows.Forms.MenuItem();
			this.miFileSaveAs = new System.Windows.Forms.MenuItem();
			this.miFileDelete = new System.Windows.Forms.MenuItem();
			this.miFileRefreshTSSample = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miBackupOrder = new System.Windows.Forms.MenuItem();
			this.miRestoreOrder = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.miFileExit = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miEditUndo = new System.Windows.Forms.MenuItem();
			this.miEditRedo = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.miEditCopy = new System.Windows.Forms.MenuItem();
			this.miEditPaste = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecial = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialDesign = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialFrame = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialMask = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialEffect = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialOpacity = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAll = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllDesign = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllFrame = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllMask = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllEffect = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllOpacity = new System.Windows.Forms.MenuItem();
			this.miEditPasteSpecialAllBackground = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.miEditCopyBG = new System.Windows.Forms.MenuItem();
			this.miEditPasteBG = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.miEditDelete = new System.Windows.Forms.MenuItem();
			this.miEditClearSelected = new System.Windows.Forms.MenuItem();
			this.miEditSelAll = new System.Windows.Forms.MenuItem();
			this.miView = new System.Windows.Forms.MenuItem();
			this.miViewHtmlPreview = new System.Windows.Forms.MenuItem();
			this.miViewReport = new System.Windows.Forms.MenuItem();
			this.miViewCustomerReport = new System.Windows.Forms.MenuItem();
			this.miCreateFlashPreview = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.miViewTemplates = new System.Windows.Forms.MenuItem();
			this.miViewCliparts = new System.Windows.Forms.MenuItem();
			this.miViewFrames = new System.Windows.Forms.MenuItem();
			this.miViewMasks = new System.Windows.Forms.MenuItem();
			this.miViewEffects = new System.Windows.Forms.MenuItem();
			this.miViewBG = new System.Windows.Forms.MenuItem();
			this.menuItem193 = new System.Windows.Forms.MenuItem();
			this.miZoom = new System.Windows.Forms.MenuItem();
			this.miZoomCurrent = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.miZoomFit = new System.Windows.Forms.MenuItem();
			this.miZoom50 = new System.Windows.Forms.MenuItem();
			this.miZoom100 = new System.Windows.Forms.MenuItem();
			this.miZoom150 = new System.Windows.Forms.MenuItem();
			this.miZoom200 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.miZoomCustom = new System.Windows.Forms.MenuItem();
			this.miGrid = new System.Windows.Forms.MenuItem();
			this.miGridShow = new System.Windows.Forms.MenuItem();
			this.miGridSnap = new System.Windows.Forms.MenuItem();
			this.miGridProperties = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.miViewLanguage = new System.Windows.Forms.MenuItem();
			this.miViewSkin = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.miShowMoveTip = new System.Windows.Forms.MenuItem();
			this.miShowElemetsList = new System.Windows.Forms.MenuItem();
			this.miDesign = new System.Windows.Forms.MenuItem();
			this.miDesignFrames = new System.Windows.Forms.MenuItem();
			this.miDesignFramesSet = new System.Windows.Forms.MenuItem();
			this.miDesignFramesRemove = new System.Windows.Forms.MenuItem();
			this.miDesignMasks = new System.Windows.Forms.MenuItem();
			this.miDesignMasksSet = new System.Windows.Forms.MenuItem();
			this.miDesignMasksRemove = new System.Windows.Forms.MenuItem();
			this.miDesignEffects = new System.Windows.Forms.MenuItem();
			this.miDesignEffectsSet = new System.Windows.Forms.MenuItem();
			this.miDesignEffectsRemove = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.miDesignEffectsSetOpacity = new System.Windows.Forms.MenuItem();
			this.miDesignEffectsRemoveOpacity = new System.Windows.Forms.MenuItem();
			this.miDesignText = new System.Windows.Forms.MenuItem();
			this.miDesignTextAdd = new System.Windows.Forms.MenuItem();
			this.miDesignTextSetOptions = new System.Windows.Forms.MenuItem();
			this.miDesignClipArt = new System.Windows.Forms.MenuItem();
			this.miDesignAddClipArt = new System.Windows.Forms.MenuItem();
			this.miDesignBG = new System.Windows.Forms.MenuItem();
			this.miDesignBGSetColor = new System.Windows.Forms.MenuItem();
			this.miDesignBGSetOpacity = new System.Windows.Forms.MenuItem();
			this.miDesignBGReset = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miDesignAdvanced = new System.Windows.Forms.MenuItem();
			this.miFormat = new System.Windows.Forms.MenuItem();
			this.miFormatImageSize = new System.Windows.Forms.MenuItem();
			this.miFormatImageSizeOrig = new System.Windows.Forms.MenuItem();
			this.miFormatImageSizeFit = new System.Windows.Forms.MenuItem();
			this.miFormatImageSizeFill = new System.Windows.Forms.MenuItem();
			this.miFormatImageSizeCrop = new System.Windows.Forms.MenuItem();
			this.miFormatImageSizeSetAsBG = new System.Windows.Forms.MenuItem();
			this.miFormatFlip = new System.Windows.Forms.MenuItem();
			this.miFormatFlipHorisontal = new System.Windows.Forms.MenuItem();
			this.miFormatFlipVertical = new System.Windows.Forms.MenuItem();
			this.miFormatRotate = new System.Windows.Forms.MenuItem();
			this.miFormatRotateLeft = new System.Windows.Forms.MenuItem();
			this.miFormatRotateRight = new System.Windows.Forms.MenuItem();
			this.miFormatRotateLeftSmall = new System.Windows.Forms.MenuItem();
			this.miFormatRotateRightSmall = new System.Windows.Forms.MenuItem();
			this.miFormatAlign = new System.Windows.Forms.MenuItem();
			this.miFormatAlignLeft = new System.Windows.Forms.MenuItem();
			this.miFormatAlignCenter = new System.Windows.Forms.MenuItem();
			this.miFormatAlignRight = new System.Windows.Forms.MenuItem();
			this.miFormatAlignTop = new System.Windows.Forms.MenuItem();
			this.miFormatAlignMiddle = new System.Windows.Forms.MenuItem();
			this.miFormatAlignBottom = new System.Windows.Forms.MenuItem();
			this.miFormatCenter = new System.Windows.Forms.MenuItem();
			this.miFormatCenterInPageH = new System.Windows.Forms.MenuItem();
			this.miFormatCenterInPageV = new System.Windows.Forms.MenuItem();
			this.miFormatCenterHDoublePage = new System.Windows.Forms.MenuItem();
			this.miFormatCenterVDoublePage = new System.Windows.Forms.MenuItem();
			this.miFormatSameSize = new System.Windows.Forms.MenuItem();
			this.miFormatSameSizeBoth = new System.Windows.Forms.MenuItem();
			this.miFormatSameSizeW = new System.Windows.Forms.MenuItem();
			this.miFormatSameSizeH = new System.Windows.Forms.MenuItem();
			this.miFormatSpacing = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingHEqual = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingSetH = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingRemoveH = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingVEqual = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingSetV = new System.Windows.Forms.MenuItem();
			this.miFormatSpacingRemoveV = new System.Windows.Forms.MenuItem();
			this.miFormatOrder = new System.Windows.Forms.MenuItem();
			this.miFormatOrderToFront = new System.Windows.Forms.MenuItem();
			this.miFormatOrderForward = new System.Windows.Forms.MenuItem();
			this.miFormatOrderBack = new System.Windows.Forms.MenuItem();
			this.miFormatOrderToBack = new System.Windows.Forms.MenuItem();
			this.miPages = new System.Windows.Forms.MenuItem();
			this.miPagesFirst = new System.Windows.Forms.MenuItem();
			this.miPagesPrev = new System.Windows.Forms.MenuItem();
			this.miPagesNext = new System.Windows.Forms.MenuItem();
			this.miPagesLast = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.miPagesDispCover = new System.Windows.Forms.MenuItem();
			this.miPagesAdd = new System.Windows.Forms.MenuItem();
			this.miPagesDuplicate = new System.Windows.Forms.MenuItem();
			this.miPagesRemove = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miPagesSetLayout = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.miPagesMoveForward = new System.Windows.Forms.MenuItem();
			this.miPageBackwards = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.miSaveAsTemplate = new System.Windows.Forms.MenuItem();
			this.miImages = new System.Windows.Forms.MenuItem();
			this.miImagesAlbumImagesAdd = new System.Windows.Forms.MenuItem();
			this.miImagesAlbumImagesRemoveSelected = new System.Windows.Forms.MenuItem();
			this.miImagesAlbumImagesRemoveAll = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.miImagesRotateLeft = new System.Windows.Forms.MenuItem();
			this.miImagesRotateRight = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.miFixRedEye = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.miColorCorrection = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.miImageAddPlaceHolder = new System.Windows.Forms.MenuItem();
			this.miOrder = new System.Windows.Forms.MenuItem();
			this.miOrderOrderAlbum = new System.Windows.Forms.MenuItem();
			this.miOrderAnotherCopy = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.miStartFTPUploader = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miPrintAlbum = new System.Windows.Forms.MenuItem();
			this.miPrintShowJobsList = new System.Windows.Forms.MenuItem();
			this.miConfiguration = new System.Windows.Forms.MenuItem();
			this.miConfigLabConfiguration = new System.Windows.Forms.MenuItem();
			this.miConfigSystemConfig = new System.Windows.Forms.MenuItem();
			this.miConfigLabProperties = new System.Windows.Forms.MenuItem();
			this.menuItem196 = new System.Windows.Forms.MenuItem();
			this.miConfigShipment = new System.Windows.Forms.MenuItem();
			this.miConfigPrices = new System.Windows.Forms.MenuItem();
			this.menuItem201 = new System.Windows.Forms.MenuItem();
			this.miConfigSampleAlbum = new System.Windows.Forms.MenuItem();
			this.miSampleAlbumSave = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.miSampleLockAlbum = new System.Windows.Forms.MenuItem();
			this.menuItem188 = new System.Windows.Forms.MenuItem();
			this.miSampleLockPages = new System.Windows.Forms.MenuItem();
			this.miConfigCheckUpdates = new System.Windows.Forms.MenuItem();
			this.miConfigManuallyUpdate = new System.Windows.Forms.MenuItem();
			this.miSep = new System.Windows.Forms.MenuItem();
			this.miDisplayCreateExplanationScreen = new System.Windows.Forms.MenuItem();
			this.miDisplayOrderExplanationScreen = new System.Windows.Forms.MenuItem();
			this.menuItem200 = new System.Windows.Forms.MenuItem();
			this.miConfigCustomerVersionsMenagment = new System.Windows.Forms.MenuItem();
			this.miConfigSkins = new System.Windows.Forms.MenuItem();
			this.menuItem191 = new System.Windows.Forms.MenuItem();
			this.miConfigConfigs = new System.Windows.Forms.MenuItem();
			this.menuItem199 = new System.Windows.Forms.MenuItem();
			this.miConfigCustomerVersions = new System.Windows.Forms.MenuItem();
			this.menuItem189 = new System.Windows.Forms.MenuItem();
			this.miConfigAffiliateMenagment = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelpShowHelp = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.miHelpAbout = new System.Windows.Forms.MenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.albumPicturesContextMenu = new System.Windows.Forms.ContextMenu();
			this.pnlMainToolbar = new System.Windows.Forms.Panel();
			this.btnNew = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblNew = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnOpen = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblOpen = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnLoad = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblLoad = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnOrder = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblOrder = new TelbeLia.Controls.ImageLabelCtrl();
			this.bntConfig = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblConfig = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnPrice = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblPrice = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnSite = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblSite = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnHelp = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblHelp = new TelbeLia.Controls.ImageLabelCtrl();
			this.multipleBanner = new TelbeLia.Controls.MultipleBannerCtrl();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.toolboxSimpleCtrl1 = new TelbeLia.Controls.ToolboxSimpleCtrl();
			this.toolboxPageLayouts = new TelbeLia.Controls.ToolboxPanel();
			this.toolboxCliparts = new TelbeLia.Controls.ToolboxPanel();
			this.toolboxFrames = new TelbeLia.Controls.ToolboxPanel();
			this.toolboxMasks = new TelbeLia.Controls.ToolboxPanel();
			this.toolboxEffects = new TelbeLia.Controls.ToolboxPanel();
			this.toolboxBackgrounds = new TelbeLia.Controls.ToolboxPanel();
			this.pnlRadioButtons = new System.Windows.Forms.Panel();
			this.radEditableCovers = new System.Windows.Forms.RadioButton();
			this.radExternalCovers = new System.Windows.Forms.RadioButton();
			this.listViewTemplates = new TelbeLia.Controls.TelbeLiaListView();
			this.lstViewExternalCovers = new TelbeLia.Controls.TelbeLiaListView();
			this.cmbPicNumber = new System.Windows.Forms.ComboBox();
			this.listViewClipart = new TelbeLia.Controls.TelbeLiaListView();
			this.cmbClipartTheme = new System.Windows.Forms.ComboBox();
			this.listViewFrames = new TelbeLia.Controls.TelbeLiaListView();
			this.listViewMasks = new TelbeLia.Controls.TelbeLiaListView();
			this.listViewEffects = new TelbeLia.Controls.TelbeLiaListView();
			this.cmbEffects = new System.Windows.Forms.ComboBox();
			this.listViewBG = new TelbeLia.Controls.TelbeLiaListView();
			this.cmbBackgrounds = new System.Windows.Forms.ComboBox();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.panelDisplayedImage = new System.Windows.Forms.Panel();
			this.picDisplayedPage1 = new System.Windows.Forms.PictureBox();
			this.pnlAlbumToolbar = new System.Windows.Forms.Panel();
			this.pnlPageCtrls = new System.Windows.Forms.Panel();
			this.btnGoToFirst = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnGoToPrev = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.lblPages = new TelbeLia.Controls.ImageLabelCtrl();
			this.btnGoToNext = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnGoToLast = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPageAdd = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPageRemove = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPageDup = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPageBackward = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnPageForward = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.pnlEditCtrls = new System.Windows.Forms.Panel();
			this.btnUndo = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnRedo = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnAdvanced = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnZoomOut = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnZoomIn = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgFit = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgFill = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnElemLeftRotate = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnElemRightRotate = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnAddTextElement = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlImageCtrls = new System.Windows.Forms.Panel();
			this.btnImgAdd = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgRemove = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgRLeft = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgRRight = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgSort = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgFilter = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnImgRedEye = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.ltvAlbPicThumbnails = new System.Windows.Forms.ListView();
			this.trbAlbPicThumbnailsSize = new System.Windows.Forms.TrackBar();
			this.lblAlbPicStatus = new System.Windows.Forms.Label();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.listViewAlbumPages = new TelbeLia.Controls.TelbeLiaListView();
			this.pnlMainToolbar.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.toolboxSimpleCtrl1.SuspendLayout();
			this.toolboxPageLayouts.SuspendLayout();
			this.toolboxCliparts.SuspendLayout();
			this.toolboxFrames.SuspendLayout();
			this.toolboxMasks.SuspendLayout();
			this.toolboxEffects.SuspendLayout();
			this.toolboxBackgrounds.SuspendLayout();
			this.pnlRadioButtons.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.panelDisplayedImage.SuspendLayout();
			this.pnlAlbumToolbar.SuspendLayout();
			this.pnlPageCtrls.SuspendLayout();
			this.pnlEditCtrls.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlImageCtrls.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblNew)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOpen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblLoad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bntConfig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConfig)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDisplayedPage1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToFirst)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToPrev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToLast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageRemove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageDup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageBackward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageForward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUndo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRedo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdvanced)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFill)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnElemLeftRotate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnElemRightRotate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddTextElement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRemove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgSort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRedEye)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trbAlbPicThumbnailsSize)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFile,
			this.miEdit,
			this.miView,
			this.miDesign,
			this.miFormat,
			this.miPages,
			this.miImages,
			this.miOrder,
			this.miPrint,
			this.miConfiguration,
			this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFileNew,
			this.miFileOpen,
			this.miFileLoad,
			this.miFileClose,
			this.menuItem1,
			this.miFileSave,
			this.miFileSaveAs,
			this.miFileDelete,
			this.miFileRefreshTSSample,
			this.menuItem5,
			this.miBackupOrder,
			this.miRestoreOrder,
			this.menuItem6,
			this.miFileExit});
			this.miFile.Text = "&File";
			this.miFile.Popup += new System.EventHandler(this.miFile_Popup);
			// 
			// miFileNew
			// 
			this.miFileNew.Index = 0;
			this.miFileNew.Text = "&New...";
			this.miFileNew.Click += new System.EventHandler(this.miFileNew_Click);
			// 
			// miFileOpen
			// 
			this.miFileOpen.Index = 1;
			this.miFileOpen.Text = "&Open...";
			this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
			// 
			// miFileLoad
			// 
			this.miFileLoad.Index = 2;
			this.miFileLoad.Text = "&Load Order...";
			this.miFileLoad.Click += new System.EventHandler(this.miFileLoad_Click);
			// 
			// miFileClose
			// 
			this.miFileClose.Index = 3;
			this.miFileClose.Text = "&Close";
			this.miFileClose.Click += new System.EventHandler(this.miFileClose_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// miFileSave
			// 
			this.miFileSave.Index = 5;
			this.miFileSave.Text = "&Save";
			this.miFileSave.Click += new System.EventHandler(this.miFileSave_Click);
			// 
			// miFileSaveAs
			// 
			this.miFileSaveAs.Index = 6;
			this.miFileSaveAs.Text = "Save &As...";
			this.miFileSaveAs.Click += new System.EventHandler(this.miFileSaveAs_Click);
			// 
			// miFileDelete
			// 
			this.miFileDelete.Index = 7;
			this.miFileDelete.Text = "&Delete...";
			this.miFileDelete.Click += new System.EventHandler(this.miFileOpen_Click);
			// 
			// miFileRefreshTSSample
			// 
			this.miFileRefreshTSSample.Index = 8;
			this.miFileRefreshTSSample.Text = "&Refresh Template Set Sample";
			this.miFileRefreshTSSample.Click += new System.EventHandler(this.miFileRefreshTSSample_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 9;
			this.menuItem5.Text = "-";
			// 
			// miBackupOrder
			// 
			this.miBackupOrder.Index = 10;
			this.miBackupOrder.Text = "&Backup Order...";
			this.miBackupOrder.Click += new System.EventHandler(this.miBackupOrder_Click);
			// 
			// miRestoreOrder
			// 
			this.miRestoreOrder.Index = 11;
			this.miRestoreOrder.Text = "Res&tore Order...";
			this.miRestoreOrder.Click += new System.EventHandler(this.miRestoreOrder_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 12;
			this.menuItem6.Text = "-";
			// 
			// miFileExit
			// 
			this.miFileExit.Index = 13;
			this.miFileExit.Text = "E&xit";
			this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miEditUndo,
			this.miEditRedo,
			this.menuItem7,
			this.miEditCopy,
			this.miEditPaste,
			this.miEditPasteSpecial,
			this.miEditPasteSpecialAll,
			this.menuItem10,
			this.miEditCopyBG,
			this.miEditPasteBG,
			this.menuItem11,
			this.miEditDelete,
			this.miEditClearSelected,
			this.miEditSelAll});
			this.miEdit.Text = "&Edit";
			this.miEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
			// 
			// miEditUndo
			// 
			this.miEditUndo.Index = 0;
			this.miEditUndo.Text = "&Undo";
			this.miEditUndo.Click += new System.EventHandler(this.miEditUndo_Click);
			// 
			// miEditRedo
			// 
			this.miEditRedo.Index = 1;
			this.miEditRedo.Text = "&Redo";
			this.miEditRedo.Click += new System.EventHandler(this.miEditRedo_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// miEditCopy
			// 
			this.miEditCopy.Index = 3;
			this.miEditCopy.Text = "&Copy";
			this.miEditCopy.Click += new System.EventHandler(this.miEditCopy_Click);
			// 
			// miEditPaste
			// 
			this.miEditPaste.Index = 4;
			this.miEditPaste.Text = "&Paste";
			this.miEditPaste.Click += new System.EventHandler(this.miEditPaste_Click);
			// 
			// miEditPasteSpecial
			// 
			this.miEditPasteSpecial.Index = 5;
			this.miEditPasteSpecial.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miEditPasteSpecialDesign,
			this.miEditPasteSpecialFrame,
			this.miEditPasteSpecialMask,
			this.miEditPasteSpecialEffect,
			this.miEditPasteSpecialOpacity});
			this.miEditPasteSpecial.Text = "Paste &Special";
			// 
			// miEditPasteSpecialDesign
			// 
			this.miEditPasteSpecialDesign.Index = 0;
			this.miEditPasteSpecialDesign.Text = "&Design";
			this.miEditPasteSpecialDesign.Click += new System.EventHandler(this.miEditPasteDesign_Click);
			// 
			// miEditPasteSpecialFrame
			// 
			this.miEditPasteSpecialFrame.Index = 1;
			this.miEditPasteSpecialFrame.Text = "&Frame";
			this.miEditPasteSpecialFrame.Click += new System.EventHandler(this.miEditPasteFrame_Click);
			// 
			// miEditPasteSpecialMask
			// 
			this.miEditPasteSpecialMask.Index = 2;
			this.miEditPasteSpecialMask.Text = "&Mask";
			this.miEditPasteSpecialMask.Click += new System.EventHandler(this.miEditPasteMask_Click);
			// 
			// miEditPasteSpecialEffect
			// 
			this.miEditPasteSpecialEffect.Index = 3;
			this.miEditPasteSpecialEffect.Text = "&Effect";
			this.miEditPasteSpecialEffect.Click += new System.EventHandler(this.miEditPasteEffect_Click);
			// 
			// miEditPasteSpecialOpacity
			// 
			this.miEditPasteSpecialOpacity.Index = 4;
			this.miEditPasteSpecialOpacity.Text = "&Opacity";
			this.miEditPasteSpecialOpacity.Click += new System.EventHandler(this.miEditPasteOpacity_Click);
			// 
			// miEditPasteSpecialAll
			// 
			this.miEditPasteSpecialAll.Index = 6;
			this.miEditPasteSpecialAll.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miEditPasteSpecialAllDesign,
			this.miEditPasteSpecialAllFrame,
			this.miEditPasteSpecialAllMask,
			this.miEditPasteSpecialAllEffect,
			this.miEditPasteSpecialAllOpacity,
			this.miEditPasteSpecialAllBackground});
			this.miEditPasteSpecialAll.Text = "Paste Special to &All Pages";
			// 
			// miEditPasteSpecialAllDesign
			// 
			this.miEditPasteSpecialAllDesign.Index = 0;
			this.miEditPasteSpecialAllDesign.Text = "&Design";
			this.miEditPasteSpecialAllDesign.Click += new System.EventHandler(this.miEditPasteSpecialAllDesign_Click);
			// 
			// miEditPasteSpecialAllFrame
			// 
			this.miEditPasteSpecialAllFrame.Index = 1;
			this.miEditPasteSpecialAllFrame.Text = "&Frame";
			this.miEditPasteSpecialAllFrame.Click += new System.EventHandler(this.miEditPasteSpecialAllFrame_Click);
			// 
			// miEditPasteSpecialAllMask
			// 
			this.miEditPasteSpecialAllMask.Index = 2;
			this.miEditPasteSpecialAllMask.Text = "&Mask";
			this.miEditPasteSpecialAllMask.Click += new System.EventHandler(this.miEditPasteSpecialAllMask_Click);
			// 
			// miEditPasteSpecialAllEffect
			// 
			this.miEditPasteSpecialAllEffect.Index = 3;
			this.miEditPasteSpecialAllEffect.Text = "&Effect";
			this.miEditPasteSpecialAllEffect.Click += new System.EventHandler(this.miEditPasteSpecialAllEffect_Click);
			// 
			// miEditPasteSpecialAllOpacity
			// 
			this.miEditPasteSpecialAllOpacity.Index = 4;
			this.miEditPasteSpecialAllOpacity.Text = "&Opacity";
			this.miEditPasteSpecialAllOpacity.Click += new System.EventHandler(this.miEditPasteSpecialAllOpacity_Click);
			// 
			// miEditPasteSpecialAllBackground
			// 
			this.miEditPasteSpecialAllBackground.Index = 5;
			this.miEditPasteSpecialAllBackground.Text = "&Background";
			this.miEditPasteSpecialAllBackground.Click += new System.EventHandler(this.miEditPasteSpecialAllBackground_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 7;
			this.menuItem10.Text = "-";
			// 
			// miEditCopyBG
			// 
			this.miEditCopyBG.Index = 8;
			this.miEditCopyBG.Text = "Copy &Background";
			this.miEditCopyBG.Click += new System.EventHandler(this.miEditCopyBG_Click);
			// 
			// miEditPasteBG
			// 
			this.miEditPasteBG.Index = 9;
			this.miEditPasteBG.Text = "Paste Bac&kground";
			this.miEditPasteBG.Click += new System.EventHandler(this.miEditPasteBG_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 10;
			this.menuItem11.Text = "-";
			// 
			// miEditDelete
			// 
			this.miEditDelete.Index = 11;
			this.miEditDelete.Text = "&Delete";
			this.miEditDelete.Click += new System.EventHandler(this.miEditDelete_Click);
			// 
			// miEditClearSelected
			// 
			this.miEditClearSelected.Index = 12;
			this.miEditClearSelected.Text = "C&lear Selected";
			this.miEditClearSelected.Click += new System.EventHandler(this.miEditClearSelected_Click);
			// 
			// miEditSelAll
			// 
			this.miEditSelAll.Index = 13;
			this.miEditSelAll.Text = "Select &All";
			this.miEditSelAll.Click += new System.EventHandler(this.miEditSelAll_Click);
			// 
			// miView
			// 
			this.miView.Index = 2;
			this.miView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miViewHtmlPreview,
			this.miViewReport,
			this.miViewCustomerReport,
			this.miCreateFlashPreview,
			this.menuItem9,
			this.miViewTemplates,
			this.miViewCliparts,
			this.miViewFrames,
			this.miViewMasks,
			this.miViewEffects,
			this.miViewBG,
			this.menuItem193,
			this.miZoom,
			this.miGrid,
			this.menuItem13,
			this.miViewLanguage,
			this.miViewSkin,
			this.menuItem14,
			this.miShowMoveTip,
			this.miShowElemetsList});
			this.miView.Text = "&View";
			this.miView.Popup += new System.EventHandler(this.miView_Popup);
			// 
			// miViewHtmlPreview
			// 
			this.miViewHtmlPreview.Index = 0;
			this.miViewHtmlPreview.Text = "Album &Preview...";
			this.miViewHtmlPreview.Click += new System.EventHandler(this.miViewHtmlPreview_Click);
			// 
			// miViewReport
			// 
			this.miViewReport.Index = 1;
			this.miViewReport.Text = "&Report";
			this.miViewReport.Click += new System.EventHandler(this.miViewReport_Click);
			// 
			// miViewCustomerReport
			// 
			this.miViewCustomerReport.Index = 2;
			this.miViewCustomerReport.Text = "&Customer Report";
			this.miViewCustomerReport.Click += new System.EventHandler(this.miViewCustomerReport_Click);
			// 
			// miCreateFlashPreview
			// 
			this.miCreateFlashPreview.Index = 3;
			this.miCreateFlashPreview.Text = "Create &Flash Preview...";
			this.miCreateFlashPreview.Click += new System.EventHandler(this.miCreateFlashPreview_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 4;
			this.menuItem9.Text = "-";
			// 
			// miViewTemplates
			// 
			this.miViewTemplates.Index = 5;
			this.miViewTemplates.Text = "Page &Layouts";
			this.miViewTemplates.Click += new System.EventHandler(this.miViewTemplates_Click);
			// 
			// miViewCliparts
			// 
			this.miViewCliparts.Index = 6;
			this.miViewCliparts.Text = "Clipar&ts";
			this.miViewCliparts.Click += new System.EventHandler(this.miViewCliparts_Click);
			// 
			// miViewFrames
			// 
			this.miViewFrames.Index = 7;
			this.miViewFrames.Text = "&Frames";
			this.miViewFrames.Click += new System.EventHandler(this.miViewFrames_Click);
			// 
			// miViewMasks
			// 
			this.miViewMasks.Index = 8;
			this.miViewMasks.Text = "&Masks";
			this.miViewMasks.Click += new System.EventHandler(this.miViewMasks_Click);
			// 
			// miViewEffects
			// 
			this.miViewEffects.Index = 9;
			this.miViewEffects.Text = "&Effects";
			this.miViewEffects.Click += new System.EventHandler(this.miViewEffects_Click);
			// 
			// miViewBG
			// 
			this.miViewBG.Index = 10;
			this.miViewBG.Text = "&Backgrounds";
			this.miViewBG.Click += new System.EventHandler(this.miViewBG_Click);
			// 
			// menuItem193
			// 
			this.menuItem193.Index = 11;
			this.menuItem193.Text = "-";
			// 
			// miZoom
			// 
			this.miZoom.Index = 12;
			this.miZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miZoomCurrent,
			this.menuItem15,
			this.miZoomFit,
			this.miZoom50,
			this.miZoom100,
			this.miZoom150,
			this.miZoom200,
			this.menuItem16,
			this.miZoomCustom});
			this.miZoom.Text = "&Zoom";
			this.miZoom.Popup += new System.EventHandler(this.miZoom_Popup);
			// 
			// miZoomCurrent
			// 
			this.miZoomCurrent.Enabled = false;
			this.miZoomCurrent.Index = 0;
			this.miZoomCurrent.Text = "Current Zoom";
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.Text = "-";
			// 
			// miZoomFit
			// 
			this.miZoomFit.Index = 2;
			this.miZoomFit.Tag = "-1";
			this.miZoomFit.Text = "&Fit to Window";
			this.miZoomFit.Click += new System.EventHandler(this.miZoomItem_Click);
			// 
			// miZoom50
			// 
			this.miZoom50.Index = 3;
			this.miZoom50.Tag = "50";
			this.miZoom50.Text = "50%";
			this.miZoom50.Click += new System.EventHandler(this.miZoomItem_Click);
			// 
			// miZoom100
			// 
			this.miZoom100.Index = 4;
			this.miZoom100.Tag = "100";
			this.miZoom100.Text = "100%";
			this.miZoom100.Click += new System.EventHandler(this.miZoomItem_Click);
			// 
			// miZoom150
			// 
			this.miZoom150.Index = 5;
			this.miZoom150.Tag = "150";
			this.miZoom150.Text = "150%";
			this.miZoom150.Click += new System.EventHandler(this.miZoomItem_Click);
			// 
			// miZoom200
			// 
			this.miZoom200.Index = 6;
			this.miZoom200.Tag = "200";
			this.miZoom200.Text = "200%";
			this.miZoom200.Click += new System.EventHandler(this.miZoomItem_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 7;
			this.menuItem16.Text = "-";
			// 
			// miZoomCustom
			// 
			this.miZoomCustom.Index = 8;
			this.miZoomCustom.Text = "&Custom...";
			this.miZoomCustom.Click += new System.EventHandler(this.miZoomCustom_Click);
			// 
			// miGrid
			// 
			this.miGrid.Index = 13;
			this.miGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miGridShow,
			this.miGridSnap,
			this.miGridProperties});
			this.miGrid.Text = "&Grid";
			this.miGrid.Popup += new System.EventHandler(this.miGrid_Popup);
			// 
			// miGridShow
			// 
			this.miGridShow.Index = 0;
			this.miGridShow.Text = "&Show Grid";
			this.miGridShow.Click += new System.EventHandler(this.miGridShow_Click);
			// 
			// miGridSnap
			// 
			this.miGridSnap.Index = 1;
			this.miGridSnap.Text = "S&nap to Grid";
			this.miGridSnap.Click += new System.EventHandler(this.miGridSnap_Click);
			// 
			// miGridProperties
			// 
			this.miGridProperties.Index = 2;
			this.miGridProperties.Text = "Grid &Properties...";
			this.miGridProperties.Click += new System.EventHandler(this.miGridProperties_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 14;
			this.menuItem13.Text = "-";
			// 
			// miViewLanguage
			// 
			this.miViewLanguage.Index = 15;
			this.miViewLanguage.Text = "L&anguage";
			// 
			// miViewSkin
			// 
			this.miViewSkin.Index = 16;
			this.miViewSkin.Text = "S&kin";
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 17;
			this.menuItem14.Text = "-";
			// 
			// miShowMoveTip
			// 
			this.miShowMoveTip.Index = 18;
			this.miShowMoveTip.Text = "Show M&ove Tip";
			this.miShowMoveTip.Click += new System.EventHandler(this.miShowMoveTip_Click);
			// 
			// miShowElemetsList
			// 
			this.miShowElemetsList.Index = 19;
			this.miShowElemetsList.Text = "Show Elements &List";
			this.miShowElemetsList.Click += new System.EventHandler(this.miShowElemetsList_Click);
			// 
			// miDesign
			// 
			this.miDesign.Index = 3;
			this.miDesign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignFrames,
			this.miDesignMasks,
			this.miDesignEffects,
			this.miDesignText,
			this.miDesignClipArt,
			this.miDesignBG,
			this.menuItem2,
			this.miDesignAdvanced});
			this.miDesign.Text = "&Design";
			this.miDesign.Popup += new System.EventHandler(this.menuDesign_Popup);
			// 
			// miDesignFrames
			// 
			this.miDesignFrames.Index = 0;
			this.miDesignFrames.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignFramesSet,
			this.miDesignFramesRemove});
			this.miDesignFrames.Text = "&Frames";
			// 
			// miDesignFramesSet
			// 
			this.miDesignFramesSet.Index = 0;
			this.miDesignFramesSet.Text = "&Set Frame";
			this.miDesignFramesSet.Click += new System.EventHandler(this.miDesignFramesSet_Click);
			// 
			// miDesignFramesRemove
			// 
			this.miDesignFramesRemove.Index = 1;
			this.miDesignFramesRemove.Text = "&Remove Frame";
			this.miDesignFramesRemove.Click += new System.EventHandler(this.miDesignFramesRemove_Click);
			// 
			// miDesignMasks
			// 
			this.miDesignMasks.Index = 1;
			this.miDesignMasks.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignMasksSet,
			this.miDesignMasksRemove});
			this.miDesignMasks.Text = "&Masks";
			// 
			// miDesignMasksSet
			// 
			this.miDesignMasksSet.Index = 0;
			this.miDesignMasksSet.Text = "&Set Mask";
			this.miDesignMasksSet.Click += new System.EventHandler(this.miDesignMasksSet_Click);
			// 
			// miDesignMasksRemove
			// 
			this.miDesignMasksRemove.Index = 1;
			this.miDesignMasksRemove.Text = "&Remove Mask";
			this.miDesignMasksRemove.Click += new System.EventHandler(this.miDesignMasksRemove_Click);
			// 
			// miDesignEffects
			// 
			this.miDesignEffects.Index = 2;
			this.miDesignEffects.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignEffectsSet,
			this.miDesignEffectsRemove,
			this.menuItem17,
			this.miDesignEffectsSetOpacity,
			this.miDesignEffectsRemoveOpacity});
			this.miDesignEffects.Text = "&Effects";
			// 
			// miDesignEffectsSet
			// 
			this.miDesignEffectsSet.Index = 0;
			this.miDesignEffectsSet.Text = "&Set Effect";
			this.miDesignEffectsSet.Click += new System.EventHandler(this.miDesignEffectsSet_Click);
			// 
			// miDesignEffectsRemove
			// 
			this.miDesignEffectsRemove.Index = 1;
			this.miDesignEffectsRemove.Text = "&Remove Effect";
			this.miDesignEffectsRemove.Click += new System.EventHandler(this.miDesignEffectsRemove_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 2;
			this.menuItem17.Text = "-";
			// 
			// miDesignEffectsSetOpacity
			// 
			this.miDesignEffectsSetOpacity.Index = 3;
			this.miDesignEffectsSetOpacity.Text = "Set &Opacity...";
			this.miDesignEffectsSetOpacity.Click += new System.EventHandler(this.miDesignEffectsSetOpacity_Click);
			// 
			// miDesignEffectsRemoveOpacity
			// 
			this.miDesignEffectsRemoveOpacity.Index = 4;
			this.miDesignEffectsRemoveOpacity.Text = "Remove O&pacity";
			this.miDesignEffectsRemoveOpacity.Click += new System.EventHandler(this.miDesignEffectsRemoveOpacity_Click);
			// 
			// miDesignText
			// 
			this.miDesignText.Index = 3;
			this.miDesignText.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignTextAdd,
			this.miDesignTextSetOptions});
			this.miDesignText.Text = "&Text";
			// 
			// miDesignTextAdd
			// 
			this.miDesignTextAdd.Index = 0;
			this.miDesignTextAdd.Text = "&Add Text";
			this.miDesignTextAdd.Click += new System.EventHandler(this.miDesignTextAdd_Click);
			// 
			// miDesignTextSetOptions
			// 
			this.miDesignTextSetOptions.Index = 1;
			this.miDesignTextSetOptions.Text = "Text &Options...";
			this.miDesignTextSetOptions.Click += new System.EventHandler(this.miDesignTextSetOptions_Click);
			// 
			// miDesignClipArt
			// 
			this.miDesignClipArt.Index = 4;
			this.miDesignClipArt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignAddClipArt});
			this.miDesignClipArt.Text = "&Clipart";
			// 
			// miDesignAddClipArt
			// 
			this.miDesignAddClipArt.Index = 0;
			this.miDesignAddClipArt.Text = "&Add Clipart";
			this.miDesignAddClipArt.Click += new System.EventHandler(this.miDesignAddClipArt_Click);
			// 
			// miDesignBG
			// 
			this.miDesignBG.Index = 5;
			this.miDesignBG.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miDesignBGSetColor,
			this.miDesignBGSetOpacity,
			this.miDesignBGReset});
			this.miDesignBG.Text = "&Background";
			// 
			// miDesignBGSetColor
			// 
			this.miDesignBGSetColor.Index = 0;
			this.miDesignBGSetColor.Text = "Set Background &Color...";
			// 
			// miDesignBGSetOpacity
			// 
			this.miDesignBGSetOpacity.Index = 1;
			this.miDesignBGSetOpacity.Text = "Set Background &Opacity...";
			// 
			// miDesignBGReset
			// 
			this.miDesignBGReset.Index = 2;
			this.miDesignBGReset.Text = "&Reset Background";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "-";
			// 
			// miDesignAdvanced
			// 
			this.miDesignAdvanced.Index = 7;
			this.miDesignAdvanced.Text = "&Advanced Edit...";
			this.miDesignAdvanced.Click += new System.EventHandler(this.miDesignAdvanced_Click);
			// 
			// miFormat
			// 
			this.miFormat.Index = 4;
			this.miFormat.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatImageSize,
			this.miFormatFlip,
			this.miFormatRotate,
			this.miFormatAlign,
			this.miFormatCenter,
			this.miFormatSameSize,
			this.miFormatSpacing,
			this.miFormatOrder});
			this.miFormat.Text = "F&ormat";
			this.miFormat.Popup += new System.EventHandler(this.miFormat_Popup);
			// 
			// miFormatImageSize
			// 
			this.miFormatImageSize.Index = 0;
			this.miFormatImageSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatImageSizeOrig,
			this.miFormatImageSizeFit,
			this.miFormatImageSizeFill,
			this.miFormatImageSizeCrop,
			this.miFormatImageSizeSetAsBG});
			this.miFormatImageSize.Text = "&Image Size";
			// 
			// miFormatImageSizeOrig
			// 
			this.miFormatImageSizeOrig.Index = 0;
			this.miFormatImageSizeOrig.Text = "&Original";
			this.miFormatImageSizeOrig.Click += new System.EventHandler(this.miFormatImageSizeOrig_Click);
			// 
			// miFormatImageSizeFit
			// 
			this.miFormatImageSizeFit.Index = 1;
			this.miFormatImageSizeFit.Text = "&Fit";
			this.miFormatImageSizeFit.Click += new System.EventHandler(this.miFormatImageSizeFit_Click);
			// 
			// miFormatImageSizeFill
			// 
			this.miFormatImageSizeFill.Index = 2;
			this.miFormatImageSizeFill.Text = "F&ill";
			this.miFormatImageSizeFill.Click += new System.EventHandler(this.miFormatImageSizeFill_Click);
			// 
			// miFormatImageSizeCrop
			// 
			this.miFormatImageSizeCrop.Index = 3;
			this.miFormatImageSizeCrop.Text = "&Crop";
			this.miFormatImageSizeCrop.Click += new System.EventHandler(this.miFormatImageSizeCrop_Click);
			// 
			// miFormatImageSizeSetAsBG
			// 
			this.miFormatImageSizeSetAsBG.Index = 4;
			this.miFormatImageSizeSetAsBG.Text = "Set as &Background";
			this.miFormatImageSizeSetAsBG.Click += new System.EventHandler(this.miFormatImageSizeSetAsBG_Click);
			// 
			// miFormatFlip
			// 
			this.miFormatFlip.Index = 1;
			this.miFormatFlip.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatFlipHorisontal,
			this.miFormatFlipVertical});
			this.miFormatFlip.Text = "F&lip";
			// 
			// miFormatFlipHorisontal
			// 
			this.miFormatFlipHorisontal.Index = 0;
			this.miFormatFlipHorisontal.Text = "&Horizontal";
			this.miFormatFlipHorisontal.Click += new System.EventHandler(this.miFormatFlipHorizontal_Click);
			// 
			// miFormatFlipVertical
			// 
			this.miFormatFlipVertical.Index = 1;
			this.miFormatFlipVertical.Text = "&Vertical";
			this.miFormatFlipVertical.Click += new System.EventHandler(this.miFormatFlipVertical_Click);
			// 
			// miFormatRotate
			// 
			this.miFormatRotate.Index = 2;
			this.miFormatRotate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatRotateLeft,
			this.miFormatRotateRight,
			this.miFormatRotateLeftSmall,
			this.miFormatRotateRightSmall});
			this.miFormatRotate.Text = "&Rotate";
			// 
			// miFormatRotateLeft
			// 
			this.miFormatRotateLeft.Index = 0;
			this.miFormatRotateLeft.Text = "Rotate &Left";
			this.miFormatRotateLeft.Click += new System.EventHandler(this.miFormatRotateLeft_Click);
			// 
			// miFormatRotateRight
			// 
			this.miFormatRotateRight.Index = 1;
			this.miFormatRotateRight.Text = "Rotate &Right";
			this.miFormatRotateRight.Click += new System.EventHandler(this.miFormatRotateRight_Click);
			// 
			// miFormatRotateLeftSmall
			// 
			this.miFormatRotateLeftSmall.Index = 2;
			this.miFormatRotateLeftSmall.Text = "Rotate L&eft Slightly";
			this.miFormatRotateLeftSmall.Click += new System.EventHandler(this.miFormatRotateLeftSmall_Click);
			// 
			// miFormatRotateRightSmall
			// 
			this.miFormatRotateRightSmall.Index = 3;
			this.miFormatRotateRightSmall.Text = "Rotate R&ight Slightly";
			this.miFormatRotateRightSmall.Click += new System.EventHandler(this.miFormatRotateRightSmall_Click);
			// 
			// miFormatAlign
			// 
			this.miFormatAlign.Index = 3;
			this.miFormatAlign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatAlignLeft,
			this.miFormatAlignCenter,
			this.miFormatAlignRight,
			this.miFormatAlignTop,
			this.miFormatAlignMiddle,
			this.miFormatAlignBottom});
			this.miFormatAlign.Text = "&Align";
			// 
			// miFormatAlignLeft
			// 
			this.miFormatAlignLeft.Index = 0;
			this.miFormatAlignLeft.Text = "&Left";
			this.miFormatAlignLeft.Click += new System.EventHandler(this.miFormatAlignLeft_Click);
			// 
			// miFormatAlignCenter
			// 
			this.miFormatAlignCenter.Index = 1;
			this.miFormatAlignCenter.Text = "&Center";
			this.miFormatAlignCenter.Click += new System.EventHandler(this.miFormatAlignCenter_Click);
			// 
			// miFormatAlignRight
			// 
			this.miFormatAlignRight.Index = 2;
			this.miFormatAlignRight.Text = "&Right";
			this.miFormatAlignRight.Click += new System.EventHandler(this.miFormatAlignRight_Click);
			// 
			// miFormatAlignTop
			// 
			this.miFormatAlignTop.Index = 3;
			this.miFormatAlignTop.Text = "&Top";
			this.miFormatAlignTop.Click += new System.EventHandler(this.miFormatAlignTop_Click);
			// 
			// miFormatAlignMiddle
			// 
			this.miFormatAlignMiddle.Index = 4;
			this.miFormatAlignMiddle.Text = "&Middle";
			this.miFormatAlignMiddle.Click += new System.EventHandler(this.miFormatAlignMiddle_Click);
			// 
			// miFormatAlignBottom
			// 
			this.miFormatAlignBottom.Index = 5;
			this.miFormatAlignBottom.Text = "&Bottom";
			this.miFormatAlignBottom.Click += new System.EventHandler(this.miFormatAlignBottom_Click);
			// 
			// miFormatCenter
			// 
			this.miFormatCenter.Index = 4;
			this.miFormatCenter.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatCenterInPageH,
			this.miFormatCenterInPageV,
			this.miFormatCenterHDoublePage,
			this.miFormatCenterVDoublePage});
			this.miFormatCenter.Text = "C&enter in Page";
			// 
			// miFormatCenterInPageH
			// 
			this.miFormatCenterInPageH.Index = 0;
			this.miFormatCenterInPageH.Text = "&Horizontally";
			this.miFormatCenterInPageH.Click += new System.EventHandler(this.miFormatCenterInPageH_Click);
			// 
			// miFormatCenterInPageV
			// 
			this.miFormatCenterInPageV.Index = 1;
			this.miFormatCenterInPageV.Text = "&Vertically";
			this.miFormatCenterInPageV.Click += new System.EventHandler(this.miFormatCenterInPageV_Click);
			// 
			// miFormatCenterHDoublePage
			// 
			this.miFormatCenterHDoublePage.Index = 2;
			this.miFormatCenterHDoublePage.Text = "Horizontally in &Double Page";
			this.miFormatCenterHDoublePage.Click += new System.EventHandler(this.miFormatCenterInDoublePageH_Click);
			// 
			// miFormatCenterVDoublePage
			// 
			this.miFormatCenterVDoublePage.Index = 3;
			this.miFormatCenterVDoublePage.Text = "Vertically in Double &Page";
			this.miFormatCenterVDoublePage.Click += new System.EventHandler(this.miFormatCenterVDoublePage_Click);
			// 
			// miFormatSameSize
			// 
			this.miFormatSameSize.Index = 5;
			this.miFormatSameSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatSameSizeBoth,
			this.miFormatSameSizeW,
			this.miFormatSameSizeH});
			this.miFormatSameSize.Text = "Make Same &Size";
			// 
			// miFormatSameSizeBoth
			// 
			this.miFormatSameSizeBoth.Index = 0;
			this.miFormatSameSizeBoth.Text = "&Both";
			this.miFormatSameSizeBoth.Click += new System.EventHandler(this.miFormatSameSizeBoth_Click);
			// 
			// miFormatSameSizeW
			// 
			this.miFormatSameSizeW.Index = 1;
			this.miFormatSameSizeW.Text = "&Width";
			this.miFormatSameSizeW.Click += new System.EventHandler(this.miFormatSameSizeW_Click);
			// 
			// miFormatSameSizeH
			// 
			this.miFormatSameSizeH.Index = 2;
			this.miFormatSameSizeH.Text = "&Height";
			this.miFormatSameSizeH.Click += new System.EventHandler(this.miFormatSameSizeH_Click);
			// 
			// miFormatSpacing
			// 
			this.miFormatSpacing.Index = 6;
			this.miFormatSpacing.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatSpacingHEqual,
			this.miFormatSpacingSetH,
			this.miFormatSpacingRemoveH,
			this.miFormatSpacingVEqual,
			this.miFormatSpacingSetV,
			this.miFormatSpacingRemoveV});
			this.miFormatSpacing.Text = "S&pacing";
			// 
			// miFormatSpacingHEqual
			// 
			this.miFormatSpacingHEqual.Index = 0;
			this.miFormatSpacingHEqual.Text = "Make &Horizontal Spacing Equal";
			this.miFormatSpacingHEqual.Click += new System.EventHandler(this.miFormatSpacingHEqual_Click);
			// 
			// miFormatSpacingSetH
			// 
			this.miFormatSpacingSetH.Index = 1;
			this.miFormatSpacingSetH.Text = "Set H&orizontal Spacing...";
			this.miFormatSpacingSetH.Click += new System.EventHandler(this.miFormatSpacingSetH_Click);
			// 
			// miFormatSpacingRemoveH
			// 
			this.miFormatSpacingRemoveH.Index = 2;
			this.miFormatSpacingRemoveH.Text = "&Remove Horizontal Spacing";
			this.miFormatSpacingRemoveH.Click += new System.EventHandler(this.miFormatSpacingRemoveH_Click);
			// 
			// miFormatSpacingVEqual
			// 
			this.miFormatSpacingVEqual.Index = 3;
			this.miFormatSpacingVEqual.Text = "Make &Vertical Spacing Equal";
			this.miFormatSpacingVEqual.Click += new System.EventHandler(this.miFormatSpacingVEqual_Click);
			// 
			// miFormatSpacingSetV
			// 
			this.miFormatSpacingSetV.Index = 4;
			this.miFormatSpacingSetV.Text = "Set V&ertical Spacing...";
			this.miFormatSpacingSetV.Click += new System.EventHandler(this.miFormatSpacingSetV_Click);
			// 
			// miFormatSpacingRemoveV
			// 
			this.miFormatSpacingRemoveV.Index = 5;
			this.miFormatSpacingRemoveV.Text = "Re&move Vertical Spacing";
			this.miFormatSpacingRemoveV.Click += new System.EventHandler(this.miFormatSpacingRemoveV_Click);
			// 
			// miFormatOrder
			// 
			this.miFormatOrder.Index = 7;
			this.miFormatOrder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miFormatOrderToFront,
			this.miFormatOrderForward,
			this.miFormatOrderBack,
			this.miFormatOrderToBack});
			this.miFormatOrder.Text = "&Order";
			// 
			// miFormatOrderToFront
			// 
			this.miFormatOrderToFront.Index = 0;
			this.miFormatOrderToFront.Text = "Bring to &Front";
			this.miFormatOrderToFront.Click += new System.EventHandler(this.miFormatOrderToFront_Click);
			// 
			// miFormatOrderForward
			// 
			this.miFormatOrderForward.Index = 1;
			this.miFormatOrderForward.Text = "Bring F&orward";
			this.miFormatOrderForward.Click += new System.EventHandler(this.miFormatOrderForward_Click);
			// 
			// miFormatOrderBack
			// 
			this.miFormatOrderBack.Index = 2;
			this.miFormatOrderBack.Text = "Send &Backward";
			this.miFormatOrderBack.Click += new System.EventHandler(this.miFormatOrderBack_Click);
			// 
			// miFormatOrderToBack
			// 
			this.miFormatOrderToBack.Index = 3;
			this.miFormatOrderToBack.Text = "Send to Bac&k";
			this.miFormatOrderToBack.Click += new System.EventHandler(this.miFormatOrderToBack_Click);
			// 
			// miPages
			// 
			this.miPages.Index = 5;
			this.miPages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miPagesFirst,
			this.miPagesPrev,
			this.miPagesNext,
			this.miPagesLast,
			this.menuItem18,
			this.miPagesDispCover,
			this.miPagesAdd,
			this.miPagesDuplicate,
			this.miPagesRemove,
			this.menuItem4,
			this.miPagesSetLayout,
			this.menuItem19,
			this.miPagesMoveForward,
			this.miPageBackwards,
			this.menuItem20,
			this.miSaveAsTemplate});
			this.miPages.Text = "&Pages";
			this.miPages.Popup += new System.EventHandler(this.miPages_Popup);
			// 
			// miPagesFirst
			// 
			this.miPagesFirst.Index = 0;
			this.miPagesFirst.Text = "&First Page";
			this.miPagesFirst.Click += new System.EventHandler(this.miPagesFirst_Click);
			// 
			// miPagesPrev
			// 
			this.miPagesPrev.Index = 1;
			this.miPagesPrev.Text = "&Previous Page";
			this.miPagesPrev.Click += new System.EventHandler(this.miPagesPrev_Click);
			// 
			// miPagesNext
			// 
			this.miPagesNext.Index = 2;
			this.miPagesNext.Text = "&Next Page";
			this.miPagesNext.Click += new System.EventHandler(this.miPagesNext_Click);
			// 
			// miPagesLast
			// 
			this.miPagesLast.Index = 3;
			this.miPagesLast.Text = "&Last Page";
			this.miPagesLast.Click += new System.EventHandler(this.miPagesLast_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 4;
			this.menuItem18.Text = "-";
			// 
			// miPagesDispCover
			// 
			this.miPagesDispCover.Index = 5;
			this.miPagesDispCover.Text = "Display &Cover";
			this.miPagesDispCover.Click += new System.EventHandler(this.miPagesDispCover_Click);
			// 
			// miPagesAdd
			// 
			this.miPagesAdd.Index = 6;
			this.miPagesAdd.Text = "&Add Page";
			this.miPagesAdd.Click += new System.EventHandler(this.miPagesAdd_Click);
			// 
			// miPagesDuplicate
			// 
			this.miPagesDuplicate.Index = 7;
			this.miPagesDuplicate.Text = "&Duplicate Page";
			this.miPagesDuplicate.Click += new System.EventHandler(this.miPagesDuplicate_Click);
			// 
			// miPagesRemove
			// 
			this.miPagesRemove.Index = 8;
			this.miPagesRemove.Text = "&Remove Page";
			this.miPagesRemove.Click += new System.EventHandler(this.miPagesRemove_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 9;
			this.menuItem4.Text = "-";
			// 
			// miPagesSetLayout
			// 
			this.miPagesSetLayout.Index = 10;
			this.miPagesSetLayout.Text = "Set Page La&yout";
			this.miPagesSetLayout.Click += new System.EventHandler(this.miPagesSetLayout_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 11;
			this.menuItem19.Text = "-";
			// 
			// miPagesMoveForward
			// 
			this.miPagesMoveForward.Index = 12;
			this.miPagesMoveForward.Text = "Move Page F&orward";
			this.miPagesMoveForward.Click += new System.EventHandler(this.miPagesMoveForward_Click);
			// 
			// miPageBackwards
			// 
			this.miPageBackwards.Index = 13;
			this.miPageBackwards.Text = "Move Page &Backward";
			this.miPageBackwards.Click += new System.EventHandler(this.miPageBackwards_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 14;
			this.menuItem20.Text = "-";
			// 
			// miSaveAsTemplate
			// 
			this.miSaveAsTemplate.Index = 15;
			this.miSaveAsTemplate.Text = "&Save Page as Template";
			this.miSaveAsTemplate.Click += new System.EventHandler(this.miSaveAsTemplate_Click);
			// 
			// miImages
			// 
			this.miImages.Index = 6;
			this.miImages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miImagesAlbumImagesAdd,
			this.miImagesAlbumImagesRemoveSelected,
			this.miImagesAlbumImagesRemoveAll,
			this.menuItem21,
			this.miImagesRotateLeft,
			this.miImagesRotateRight,
			this.menuItem8,
			this.miFixRedEye,
			this.menuItem3,
			this.miColorCorrection,
			this.menuItem22,
			this.miImageAddPlaceHolder});
			this.miImages.Text = "&Images";
			this.miImages.Popup += new System.EventHandler(this.miImages_Popup);
			// 
			// miImagesAlbumImagesAdd
			// 
			this.miImagesAlbumImagesAdd.Index = 0;
			this.miImagesAlbumImagesAdd.Text = "&Add Pictures...";
			this.miImagesAlbumImagesAdd.Click += new System.EventHandler(this.miImagesAlbumImagesAdd_Click);
			// 
			// miImagesAlbumImagesRemoveSelected
			// 
			this.miImagesAlbumImagesRemoveSelected.Index = 1;
			this.miImagesAlbumImagesRemoveSelected.Text = "&Remove Selected Pictures";
			this.miImagesAlbumImagesRemoveSelected.Click += new System.EventHandler(this.miImagesAlbumImagesRemoveSelected_Click);
			// 
			// miImagesAlbumImagesRemoveAll
			// 
			this.miImagesAlbumImagesRemoveAll.Index = 2;
			this.miImagesAlbumImagesRemoveAll.Text = "Remove A&ll Pictures";
			this.miImagesAlbumImagesRemoveAll.Click += new System.EventHandler(this.miImagesAlbumImagesRemoveAll_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 3;
			this.menuItem21.Text = "-";
			// 
			// miImagesRotateLeft
			// 
			this.miImagesRotateLeft.Index = 4;
			this.miImagesRotateLeft.Text = "Rotate &Left";
			this.miImagesRotateLeft.Click += new System.EventHandler(this.miImagesRotateLeft_Click);
			// 
			// miImagesRotateRight
			// 
			this.miImagesRotateRight.Index = 5;
			this.miImagesRotateRight.Text = "Rotate R&ight";
			this.miImagesRotateRight.Click += new System.EventHandler(this.miImagesRotateRight_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "-";
			// 
			// miFixRedEye
			// 
			this.miFixRedEye.Index = 7;
			this.miFixRedEye.Text = "Fix Red &Eye";
			this.miFixRedEye.Click += new System.EventHandler(this.miFixRedEye_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 8;
			this.menuItem3.Text = "-";
			// 
			// miColorCorrection
			// 
			this.miColorCorrection.Index = 9;
			this.miColorCorrection.Text = "&Color Correction";
			this.miColorCorrection.Click += new System.EventHandler(this.miColorCorrection_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 10;
			this.menuItem22.Text = "-";
			// 
			// miImageAddPlaceHolder
			// 
			this.miImageAddPlaceHolder.Index = 11;
			this.miImageAddPlaceHolder.Text = "Add Picture &Placeholder";
			this.miImageAddPlaceHolder.Click += new System.EventHandler(this.miImageAddPlaceHolder_Click);
			// 
			// miOrder
			// 
			this.miOrder.Index = 7;
			this.miOrder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miOrderOrderAlbum,
			this.miOrderAnotherCopy,
			this.menuItem23,
			this.miStartFTPUploader});
			this.miOrder.Text = "&Order";
			// 
			// miOrderOrderAlbum
			// 
			this.miOrderOrderAlbum.Index = 0;
			this.miOrderOrderAlbum.Text = "&Order Album...";
			this.miOrderOrderAlbum.Click += new System.EventHandler(this.miOrderOrderAlbum_Click);
			// 
			// miOrderAnotherCopy
			// 
			this.miOrderAnotherCopy.Index = 1;
			this.miOrderAnotherCopy.Text = "Order &Another Copy...";
			this.miOrderAnotherCopy.Click += new System.EventHandler(this.miOrderAnotherCopy_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 2;
			this.menuItem23.Text = "-";
			// 
			// miStartFTPUploader
			// 
			this.miStartFTPUploader.Index = 3;
			this.miStartFTPUploader.Text = "Start &Uploader";
			this.miStartFTPUploader.Click += new System.EventHandler(this.miStartFTPUploader_Click);
			// 
			// miPrint
			// 
			this.miPrint.Index = 8;
			this.miPrint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miPrintAlbum,
			this.miPrintShowJobsList});
			this.miPrint.Text = "P&rint";
			// 
			// miPrintAlbum
			// 
			this.miPrintAlbum.Index = 0;
			this.miPrintAlbum.Text = "&Print Album";
			this.miPrintAlbum.Click += new System.EventHandler(this.miPrintAlbum_Click);
			// 
			// miPrintShowJobsList
			// 
			this.miPrintShowJobsList.Index = 1;
			this.miPrintShowJobsList.Text = "Show &Jobs List";
			this.miPrintShowJobsList.Click += new System.EventHandler(this.miPrintShowJobsList_Click);
			// 
			// miConfiguration
			// 
			this.miConfiguration.Index = 9;
			this.miConfiguration.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miConfigLabConfiguration,
			this.miConfigSystemConfig,
			this.miConfigLabProperties,
			this.menuItem196,
			this.miConfigShipment,
			this.miConfigPrices,
			this.menuItem201,
			this.miConfigSampleAlbum,
			this.miConfigCheckUpdates,
			this.miConfigManuallyUpdate,
			this.miSep,
			this.miDisplayCreateExplanationScreen,
			this.miDisplayOrderExplanationScreen,
			this.menuItem200,
			this.miConfigCustomerVersionsMenagment,
			this.menuItem189,
			this.miConfigAffiliateMenagment});
			this.miConfiguration.Text = "&Configuration";
			this.miConfiguration.Popup += new System.EventHandler(this.miConfiguration_Popup);
			// 
			// miConfigLabConfiguration
			// 
			this.miConfigLabConfiguration.Index = 0;
			this.miConfigLabConfiguration.Text = "&Lab Configuration...";
			this.miConfigLabConfiguration.Click += new System.EventHandler(this.miLabConfiguration_Click);
			// 
			// miConfigSystemConfig
			// 
			this.miConfigSystemConfig.Index = 1;
			this.miConfigSystemConfig.Text = "&System Configuration...";
			this.miConfigSystemConfig.Click += new System.EventHandler(this.miConfigSystemConfig_Click);
			// 
			// miConfigLabProperties
			// 
			this.miConfigLabProperties.Index = 2;
			this.miConfigLabProperties.Text = "Lab &Properties...";
			this.miConfigLabProperties.Click += new System.EventHandler(this.miConfigLabProperties_Click);
			// 
			// menuItem196
			// 
			this.menuItem196.Index = 3;
			this.menuItem196.Text = "-";
			// 
			// miConfigShipment
			// 
			this.miConfigShipment.Index = 4;
			this.miConfigShipment.Text = "S&hipment Methods...";
			this.miConfigShipment.Click += new System.EventHandler(this.miConfigShipment_Click);
			// 
			// miConfigPrices
			// 
			this.miConfigPrices.Index = 5;
			this.miConfigPrices.Text = "P&rices...";
			this.miConfigPrices.Click += new System.EventHandler(this.miConfigPrices_Click);
			// 
			// menuItem201
			// 
			this.menuItem201.Index = 6;
			this.menuItem201.Text = "-";
			// 
			// miConfigSampleAlbum
			// 
			this.miConfigSampleAlbum.Index = 7;
			this.miConfigSampleAlbum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miSampleAlbumSave,
			this.menuItem12,
			this.miSampleLockAlbum,
			this.menuItem188,
			this.miSampleLockPages});
			this.miConfigSampleAlbum.Text = "Sa&mple Album";
			this.miConfigSampleAlbum.Popup += new System.EventHandler(this.miConfigSampleAlbum_Popup);
			// 
			// miSampleAlbumSave
			// 
			this.miSampleAlbumSave.Index = 0;
			this.miSampleAlbumSave.Text = "&Sample Album";
			this.miSampleAlbumSave.Click += new System.EventHandler(this.miConfigSampleAlbum_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.Text = "-";
			// 
			// miSampleLockAlbum
			// 
			this.miSampleLockAlbum.Index = 2;
			this.miSampleLockAlbum.Text = "&Lock Album Pages";
			this.miSampleLockAlbum.Click += new System.EventHandler(this.miSampleLockAlbum_Click);
			// 
			// menuItem188
			// 
			this.menuItem188.Index = 3;
			this.menuItem188.Text = "-";
			// 
			// miSampleLockPages
			// 
			this.miSampleLockPages.Index = 4;
			this.miSampleLockPages.Text = "Lock &Pages...";
			this.miSampleLockPages.Click += new System.EventHandler(this.miSampleLockPages_Click);
			// 
			// miConfigCheckUpdates
			// 
			this.miConfigCheckUpdates.Index = 8;
			this.miConfigCheckUpdates.Text = "Check for &Updates";
			this.miConfigCheckUpdates.Click += new System.EventHandler(this.miConfigCheckUpdates_Click);
			// 
			// miConfigManuallyUpdate
			// 
			this.miConfigManuallyUpdate.Index = 9;
			this.miConfigManuallyUpdate.Text = "&Manual Update...";
			this.miConfigManuallyUpdate.Click += new System.EventHandler(this.miConfigManuallyUpdate_Click);
			// 
			// miSep
			// 
			this.miSep.Index = 10;
			this.miSep.Text = "-";
			// 
			// miDisplayCreateExplanationScreen
			// 
			this.miDisplayCreateExplanationScreen.Index = 11;
			this.miDisplayCreateExplanationScreen.Text = "Display &Create Explanation Screen";
			this.miDisplayCreateExplanationScreen.Click += new System.EventHandler(this.miDisplayCreateExplanationScreen_Click);
			// 
			// miDisplayOrderExplanationScreen
			// 
			this.miDisplayOrderExplanationScreen.Index = 12;
			this.miDisplayOrderExplanationScreen.Text = "Display &Order Explanation Screen";
			this.miDisplayOrderExplanationScreen.Click += new System.EventHandler(this.miDisplayOrderExplanationScreen_Click);
			// 
			// menuItem200
			// 
			this.menuItem200.Index = 13;
			this.menuItem200.Text = "-";
			// 
			// miConfigCustomerVersionsMenagment
			// 
			this.miConfigCustomerVersionsMenagment.Index = 14;
			this.miConfigCustomerVersionsMenagment.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miConfigSkins,
			this.menuItem191,
			this.miConfigConfigs,
			this.menuItem199,
			this.miConfigCustomerVersions});
			this.miConfigCustomerVersionsMenagment.Text = "Customer &Versions Management";
			// 
			// miConfigSkins
			// 
			this.miConfigSkins.Index = 0;
			this.miConfigSkins.Text = "&Skins";
			// 
			// menuItem191
			// 
			this.menuItem191.Index = 1;
			this.menuItem191.Text = "-";
			// 
			// miConfigConfigs
			// 
			this.miConfigConfigs.Index = 2;
			this.miConfigConfigs.Text = "&Configurations";
			// 
			// menuItem199
			// 
			this.menuItem199.Index = 3;
			this.menuItem199.Text = "-";
			// 
			// miConfigCustomerVersions
			// 
			this.miConfigCustomerVersions.Index = 4;
			this.miConfigCustomerVersions.Text = "Customer &Versions";
			// 
			// menuItem189
			// 
			this.menuItem189.Index = 15;
			this.menuItem189.Text = "-";
			// 
			// miConfigAffiliateMenagment
			// 
			this.miConfigAffiliateMenagment.Index = 16;
			this.miConfigAffiliateMenagment.Text = "&Affiliate Management...";
			this.miConfigAffiliateMenagment.Click += new System.EventHandler(this.miConfigCustomers_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 10;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.miHelpShowHelp,
			this.menuItem24,
			this.miHelpAbout});
			this.miHelp.Text = "&Help";
			this.miHelp.Popup += new System.EventHandler(this.miHelp_Popup);
			// 
			// miHelpShowHelp
			// 
			this.miHelpShowHelp.Index = 0;
			this.miHelpShowHelp.Text = "&Help";
			this.miHelpShowHelp.Click += new System.EventHandler(this.miHelpShowHelp_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 1;
			this.menuItem24.Text = "-";
			// 
			// miHelpAbout
			// 
			this.miHelpAbout.Index = 2;
			this.miHelpAbout.Text = "&About...";
			this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
			// 
			// pnlMainToolbar
			// 
			this.pnlMainToolbar.Controls.Add(this.btnNew);
			this.pnlMainToolbar.Controls.Add(this.lblNew);
			this.pnlMainToolbar.Controls.Add(this.btnOpen);
			this.pnlMainToolbar.Controls.Add(this.lblOpen);
			this.pnlMainToolbar.Controls.Add(this.btnLoad);
			this.pnlMainToolbar.Controls.Add(this.lblLoad);
			this.pnlMainToolbar.Controls.Add(this.btnOrder);
			this.pnlMainToolbar.Controls.Add(this.lblOrder);
			this.pnlMainToolbar.Controls.Add(this.bntConfig);
			this.pnlMainToolbar.Controls.Add(this.lblConfig);
			this.pnlMainToolbar.Controls.Add(this.btnPrice);
			this.pnlMainToolbar.Controls.Add(this.lblPrice);
			this.pnlMainToolbar.Controls.Add(this.btnSite);
			this.pnlMainToolbar.Controls.Add(this.lblSite);
			this.pnlMainToolbar.Controls.Add(this.btnHelp);
			this.pnlMainToolbar.Controls.Add(this.lblHelp);
			this.pnlMainToolbar.Location = new System.Drawing.Point(0, 0);
			this.pnlMainToolbar.Name = "pnlMainToolbar";
			this.pnlMainToolbar.Size = new System.Drawing.Size(512, 62);
			this.pnlMainToolbar.TabIndex = 0;
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.Color.Transparent;
			this.btnNew.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNew.Location = new System.Drawing.Point(0, 2);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(64, 40);
			this.btnNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnNew.TabIndex = 0;
			this.btnNew.TabStop = false;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// lblNew
			// 
			this.lblNew.BackColor = System.Drawing.Color.Transparent;
			this.lblNew.Location = new System.Drawing.Point(0, 42);
			this.lblNew.Name = "lblNew";
			this.lblNew.Size = new System.Drawing.Size(64, 18);
			this.lblNew.TabIndex = 1;
			this.lblNew.TabStop = false;
			this.lblNew.Text = "New";
			this.lblNew.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.Color.Transparent;
			this.btnOpen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOpen.Location = new System.Drawing.Point(64, 2);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(64, 40);
			this.btnOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnOpen.TabIndex = 2;
			this.btnOpen.TabStop = false;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// lblOpen
			// 
			this.lblOpen.BackColor = System.Drawing.Color.Transparent;
			this.lblOpen.Location = new System.Drawing.Point(64, 42);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(64, 18);
			this.lblOpen.TabIndex = 3;
			this.lblOpen.TabStop = false;
			this.lblOpen.Text = "Open";
			this.lblOpen.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnLoad
			// 
			this.btnLoad.BackColor = System.Drawing.Color.Transparent;
			this.btnLoad.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLoad.Location = new System.Drawing.Point(128, 2);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(64, 40);
			this.btnLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnLoad.TabIndex = 4;
			this.btnLoad.TabStop = false;
			this.btnLoad.Click += new System.EventHandler(this.bntLoad_Click);
			// 
			// lblLoad
			// 
			this.lblLoad.BackColor = System.Drawing.Color.Transparent;
			this.lblLoad.Location = new System.Drawing.Point(128, 42);
			this.lblLoad.Name = "lblLoad";
			this.lblLoad.Size = new System.Drawing.Size(64, 18);
			this.lblLoad.TabIndex = 5;
			this.lblLoad.TabStop = false;
			this.lblLoad.Text = "Load";
			this.lblLoad.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOrder
			// 
			this.btnOrder.BackColor = System.Drawing.Color.Transparent;
			this.btnOrder.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOrder.Location = new System.Drawing.Point(192, 2);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(64, 40);
			this.btnOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnOrder.TabIndex = 6;
			this.btnOrder.TabStop = false;
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// lblOrder
			// 
			this.lblOrder.BackColor = System.Drawing.Color.Transparent;
			this.lblOrder.Location = new System.Drawing.Point(192, 42);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(64, 18);
			this.lblOrder.TabIndex = 7;
			this.lblOrder.TabStop = false;
			this.lblOrder.Text = "Order";
			this.lblOrder.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bntConfig
			// 
			this.bntConfig.BackColor = System.Drawing.Color.Transparent;
			this.bntConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bntConfig.Location = new System.Drawing.Point(256, 2);
			this.bntConfig.Name = "bntConfig";
			this.bntConfig.Size = new System.Drawing.Size(64, 40);
			this.bntConfig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.bntConfig.TabIndex = 8;
			this.bntConfig.TabStop = false;
			this.bntConfig.Click += new System.EventHandler(this.bntConfig_Click);
			// 
			// lblConfig
			// 
			this.lblConfig.BackColor = System.Drawing.Color.Transparent;
			this.lblConfig.Location = new System.Drawing.Point(256, 42);
			this.lblConfig.Name = "lblConfig";
			this.lblConfig.Size = new System.Drawing.Size(64, 18);
			this.lblConfig.TabIndex = 9;
			this.lblConfig.TabStop = false;
			this.lblConfig.Text = "Config";
			this.lblConfig.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnPrice
			// 
			this.btnPrice.BackColor = System.Drawing.Color.Transparent;
			this.btnPrice.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPrice.Location = new System.Drawing.Point(320, 2);
			this.btnPrice.Name = "btnPrice";
			this.btnPrice.Size = new System.Drawing.Size(64, 40);
			this.btnPrice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPrice.TabIndex = 10;
			this.btnPrice.TabStop = false;
			this.btnPrice.Click += new System.EventHandler(this.btnPrice_Click);
			// 
			// lblPrice
			// 
			this.lblPrice.BackColor = System.Drawing.Color.Transparent;
			this.lblPrice.Location = new System.Drawing.Point(320, 42);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(64, 18);
			this.lblPrice.TabIndex = 11;
			this.lblPrice.TabStop = false;
			this.lblPrice.Text = "Price";
			this.lblPrice.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnSite
			// 
			this.btnSite.BackColor = System.Drawing.Color.Transparent;
			this.btnSite.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSite.Location = new System.Drawing.Point(384, 2);
			this.btnSite.Name = "btnSite";
			this.btnSite.Size = new System.Drawing.Size(64, 40);
			this.btnSite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnSite.TabIndex = 12;
			this.btnSite.TabStop = false;
			this.btnSite.Click += new System.EventHandler(this.btnSite_Click);
			// 
			// lblSite
			// 
			this.lblSite.BackColor = System.Drawing.Color.Transparent;
			this.lblSite.Location = new System.Drawing.Point(384, 42);
			this.lblSite.Name = "lblSite";
			this.lblSite.Size = new System.Drawing.Size(64, 18);
			this.lblSite.TabIndex = 13;
			this.lblSite.TabStop = false;
			this.lblSite.Text = "Site";
			this.lblSite.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnHelp
			// 
			this.btnHelp.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelp.Location = new System.Drawing.Point(448, 2);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(64, 40);
			this.btnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnHelp.TabIndex = 14;
			this.btnHelp.TabStop = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// lblHelp
			// 
			this.lblHelp.BackColor = System.Drawing.Color.Transparent;
			this.lblHelp.Location = new System.Drawing.Point(448, 42);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(64, 18);
			this.lblHelp.TabIndex = 15;
			this.lblHelp.TabStop = false;
			this.lblHelp.Text = "Help";
			this.lblHelp.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// multipleBanner
			// 
			this.multipleBanner.Location = new System.Drawing.Point(540, 0);
			this.multipleBanner.Name = "multipleBanner";
			this.multipleBanner.Size = new System.Drawing.Size(468, 60);
			this.multipleBanner.TabIndex = 1;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlLeft);
			this.pnlMain.Controls.Add(this.pnlCenter);
			this.pnlMain.Controls.Add(this.pnlRight);
			this.pnlMain.Controls.Add(this.pnlBottom);
			this.pnlMain.Location = new System.Drawing.Point(0, 62);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(1008, 619);
			this.pnlMain.TabIndex = 2;
			this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
			this.pnlMain.Resize += new System.EventHandler(this.pnlMain_Resize);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.toolboxSimpleCtrl1);
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(200, 460);
			this.pnlLeft.TabIndex = 0;
			this.pnlLeft.SizeChanged += new System.EventHandler(this.pnlLeft_SizeChanged);
			// 
			// toolboxSimpleCtrl1
			// 
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxPageLayouts);
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxCliparts);
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxFrames);
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxMasks);
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxEffects);
			this.toolboxSimpleCtrl1.Controls.Add(this.toolboxBackgrounds);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxPageLayouts);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxCliparts);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxFrames);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxMasks);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxEffects);
			this.toolboxSimpleCtrl1.Panels.Add(this.toolboxBackgrounds);
			this.toolboxSimpleCtrl1.Location = new System.Drawing.Point(0, 0);
			this.toolboxSimpleCtrl1.Name = "toolboxSimpleCtrl1";
			this.toolboxSimpleCtrl1.Size = new System.Drawing.Size(200, 460);
			this.toolboxSimpleCtrl1.TabIndex = 0;
			// 
			// toolboxPageLayouts
			// 
			this.toolboxPageLayouts.Controls.Add(this.pnlRadioButtons);
			this.toolboxPageLayouts.Controls.Add(this.listViewTemplates);
			this.toolboxPageLayouts.Controls.Add(this.lstViewExternalCovers);
			this.toolboxPageLayouts.Controls.Add(this.cmbPicNumber);
			this.toolboxPageLayouts.Location = new System.Drawing.Point(0, 23);
			this.toolboxPageLayouts.Name = "toolboxPageLayouts";
			this.toolboxPageLayouts.Size = new System.Drawing.Size(200, 322);
			this.toolboxPageLayouts.TabIndex = 0;
			this.toolboxPageLayouts.Text = "Page Layouts";
			this.toolboxPageLayouts.SizeChanged += new System.EventHandler(this.toolboxPageLayouts_SizeChanged);
			// 
			// toolboxCliparts
			// 
			this.toolboxCliparts.Controls.Add(this.listViewClipart);
			this.toolboxCliparts.Controls.Add(this.cmbClipartTheme);
			this.toolboxCliparts.Location = new System.Drawing.Point(0, 23);
			this.toolboxCliparts.Name = "toolboxCliparts";
			this.toolboxCliparts.Size = new System.Drawing.Size(200, 322);
			this.toolboxCliparts.TabIndex = 1;
			this.toolboxCliparts.Text = "Cliparts";
			this.toolboxCliparts.SizeChanged += new System.EventHandler(this.toolboxCliparts_SizeChanged);
			// 
			// toolboxFrames
			// 
			this.toolboxFrames.Controls.Add(this.listViewFrames);
			this.toolboxFrames.Location = new System.Drawing.Point(0, 23);
			this.toolboxFrames.Name = "toolboxFrames";
			this.toolboxFrames.Size = new System.Drawing.Size(200, 322);
			this.toolboxFrames.TabIndex = 2;
			this.toolboxFrames.Text = "Frames";
			this.toolboxFrames.SizeChanged += new System.EventHandler(this.toolboxFrames_SizeChanged);
			// 
			// toolboxMasks
			// 
			this.toolboxMasks.Controls.Add(this.listViewMasks);
			this.toolboxMasks.Location = new System.Drawing.Point(0, 23);
			this.toolboxMasks.Name = "toolboxMasks";
			this.toolboxMasks.Size = new System.Drawing.Size(200, 322);
			this.toolboxMasks.TabIndex = 3;
			this.toolboxMasks.Text = "Masks";
			this.toolboxMasks.SizeChanged += new System.EventHandler(this.toolboxMasks_SizeChanged);
			// 
			// toolboxEffects
			// 
			this.toolboxEffects.Controls.Add(this.listViewEffects);
			this.toolboxEffects.Controls.Add(this.cmbEffects);
			this.toolboxEffects.Location = new System.Drawing.Point(0, 23);
			this.toolboxEffects.Name = "toolboxEffects";
			this.toolboxEffects.Size = new System.Drawing.Size(200, 322);
			this.toolboxEffects.TabIndex = 4;
			this.toolboxEffects.Text = "Effects";
			this.toolboxEffects.SizeChanged += new System.EventHandler(this.toolboxEffects_SizeChanged);
			// 
			// toolboxBackgrounds
			// 
			this.toolboxBackgrounds.Controls.Add(this.listViewBG);
			this.toolboxBackgrounds.Controls.Add(this.cmbBackgrounds);
			this.toolboxBackgrounds.Location = new System.Drawing.Point(0, 23);
			this.toolboxBackgrounds.Name = "toolboxBackgrounds";
			this.toolboxBackgrounds.Size = new System.Drawing.Size(200, 322);
			this.toolboxBackgrounds.TabIndex = 5;
			this.toolboxBackgrounds.Text = "Backgrounds";
			this.toolboxBackgrounds.SizeChanged += new System.EventHandler(this.toolboxBackgrounds_SizeChanged);
			// 
			// pnlRadioButtons
			// 
			this.pnlRadioButtons.Controls.Add(this.radEditableCovers);
			this.pnlRadioButtons.Controls.Add(this.radExternalCovers);
			this.pnlRadioButtons.Location = new System.Drawing.Point(4, 4);
			this.pnlRadioButtons.Name = "pnlRadioButtons";
			this.pnlRadioButtons.Size = new System.Drawing.Size(192, 48);
			this.pnlRadioButtons.TabIndex = 0;
			this.pnlRadioButtons.Visible = false;
			// 
			// radEditableCovers
			// 
			this.radEditableCovers.Location = new System.Drawing.Point(4, 2);
			this.radEditableCovers.Name = "radEditableCovers";
			this.radEditableCovers.Size = new System.Drawing.Size(184, 20);
			this.radEditableCovers.TabIndex = 0;
			this.radEditableCovers.Text = "Editable Covers";
			this.radEditableCovers.CheckedChanged += new System.EventHandler(this.radCovers_CheckedChanged);
			// 
			// radExternalCovers
			// 
			this.radExternalCovers.Location = new System.Drawing.Point(4, 24);
			this.radExternalCovers.Name = "radExternalCovers";
			this.radExternalCovers.Size = new System.Drawing.Size(184, 20);
			this.radExternalCovers.TabIndex = 1;
			this.radExternalCovers.Text = "External Covers";
			this.radExternalCovers.CheckedChanged += new System.EventHandler(this.radCovers_CheckedChanged);
			// 
			// listViewTemplates
			// 
			this.listViewTemplates.Cols = 2;
			this.listViewTemplates.DrawLabel = false;
			this.listViewTemplates.Location = new System.Drawing.Point(4, 4);
			this.listViewTemplates.Name = "listViewTemplates";
			this.listViewTemplates.Rows = 3;
			this.listViewTemplates.Size = new System.Drawing.Size(192, 289);
			this.listViewTemplates.TabIndex = 1;
			this.listViewTemplates.DoubleClick += new System.EventHandler(this.listViewTemplates_DoubleClick);
			this.listViewTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewTemplates.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewTemplates.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewTemplates.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// lstViewExternalCovers
			// 
			this.lstViewExternalCovers.Cols = 2;
			this.lstViewExternalCovers.Location = new System.Drawing.Point(4, 4);
			this.lstViewExternalCovers.Name = "lstViewExternalCovers";
			this.lstViewExternalCovers.Rows = 3;
			this.lstViewExternalCovers.Size = new System.Drawing.Size(192, 314);
			this.lstViewExternalCovers.TabIndex = 2;
			this.lstViewExternalCovers.Visible = false;
			this.lstViewExternalCovers.DoubleClick += new System.EventHandler(this.lstViewExternalCovers_DoubleClick);
			this.lstViewExternalCovers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewExternalCovers_MouseDown);
			this.lstViewExternalCovers.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstViewExternalCovers_MouseMove);
			this.lstViewExternalCovers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewExternalCovers_MouseUp);
			this.lstViewExternalCovers.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// cmbPicNumber
			// 
			this.cmbPicNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPicNumber.Location = new System.Drawing.Point(4, 297);
			this.cmbPicNumber.Name = "cmbPicNumber";
			this.cmbPicNumber.Size = new System.Drawing.Size(192, 21);
			this.cmbPicNumber.TabIndex = 3;
			this.cmbPicNumber.DropDown += new System.EventHandler(this.comboBox_DropDown);
			this.cmbPicNumber.SelectedIndexChanged += new System.EventHandler(this.comboNumPics_SelectedIndexChanged);
			// 
			// listViewClipart
			// 
			this.listViewClipart.Cols = 2;
			this.listViewClipart.Location = new System.Drawing.Point(4, 4);
			this.listViewClipart.Name = "listViewClipart";
			this.listViewClipart.Rows = 3;
			this.listViewClipart.Size = new System.Drawing.Size(192, 289);
			this.listViewClipart.TabIndex = 0;
			this.listViewClipart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewClipart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewClipart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewClipart.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// cmbClipartTheme
			// 
			this.cmbClipartTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClipartTheme.Location = new System.Drawing.Point(4, 297);
			this.cmbClipartTheme.Name = "cmbClipartTheme";
			this.cmbClipartTheme.Size = new System.Drawing.Size(192, 21);
			this.cmbClipartTheme.TabIndex = 1;
			this.cmbClipartTheme.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// listViewFrames
			// 
			this.listViewFrames.Cols = 2;
			this.listViewFrames.Location = new System.Drawing.Point(4, 4);
			this.listViewFrames.Name = "listViewFrames";
			this.listViewFrames.Rows = 3;
			this.listViewFrames.Size = new System.Drawing.Size(192, 314);
			this.listViewFrames.TabIndex = 0;
			this.listViewFrames.DoubleClick += new System.EventHandler(this.listViewFrames_DoubleClick);
			this.listViewFrames.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewFrames.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewFrames.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewFrames.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// listViewMasks
			// 
			this.listViewMasks.Cols = 2;
			this.listViewMasks.Location = new System.Drawing.Point(4, 4);
			this.listViewMasks.Name = "listViewMasks";
			this.listViewMasks.Rows = 3;
			this.listViewMasks.Size = new System.Drawing.Size(192, 314);
			this.listViewMasks.TabIndex = 0;
			this.listViewMasks.DoubleClick += new System.EventHandler(this.listViewMasks_DoubleClick);
			this.listViewMasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewMasks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewMasks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewMasks.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// listViewEffects
			// 
			this.listViewEffects.Cols = 2;
			this.listViewEffects.Location = new System.Drawing.Point(4, 4);
			this.listViewEffects.Name = "listViewEffects";
			this.listViewEffects.Rows = 3;
			this.listViewEffects.Size = new System.Drawing.Size(192, 289);
			this.listViewEffects.TabIndex = 0;
			this.listViewEffects.DoubleClick += new System.EventHandler(this.listViewEffects_DoubleClick);
			this.listViewEffects.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewEffects.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewEffects.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewEffects.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
			// 
			// cmbEffects
			// 
			this.cmbEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEffects.Location = new System.Drawing.Point(4, 297);
			this.cmbEffects.Name = "cmbEffects";
			this.cmbEffects.Size = new System.Drawing.Size(192, 21);
			this.cmbEffects.TabIndex = 1;
			this.cmbEffects.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// listViewBG
			// 
			this.listViewBG.Cols = 2;
			this.listViewBG.Location = new System.Drawing.Point(4, 4);
			this.listViewBG.Name = "listViewBG";
			this.listViewBG.Rows = 3;
			this.listViewBG.Size = new System.Drawing.Size(192, 289);
			this.listViewBG.TabIndex = 0;
			this.listViewBG.DoubleClick += new System.EventHandler(this.listViewBG_DoubleClick);
			this.listViewBG.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseDown);
			this.listViewBG.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseMove);
			this.listViewBG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViews_MouseUp);
			this.listViewBG.SizeChanged += new System.EventHandler(this.listViewBG_SizeChanged);
			// 
			// cmbBackgrounds
			// 
			this.cmbBackgrounds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBackgrounds.Location = new System.Drawing.Point(4, 297);
			this.cmbBackgrounds.Name = "cmbBackgrounds";
			this.cmbBackgrounds.Size = new System.Drawing.Size(192, 21);
			this.cmbBackgrounds.TabIndex = 1;
			this.cmbBackgrounds.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.panelDisplayedImage);
			this.pnlCenter.Controls.Add(this.pnlAlbumToolbar);
			this.pnlCenter.Location = new System.Drawing.Point(209, 0);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(590, 460);
			this.pnlCenter.TabIndex = 1;
			this.pnlCenter.LocationChanged += new System.EventHandler(this.pnlCenter_LocationChanged);
			this.pnlCenter.SizeChanged += new System.EventHandler(this.pnlCenter_SizeChanged);
			// 
			// panelDisplayedImage
			// 
			this.panelDisplayedImage.Controls.Add(this.picDisplayedPage1);
			this.panelDisplayedImage.Location = new System.Drawing.Point(0, 0);
			this.panelDisplayedImage.Name = "panelDisplayedImage";
			this.panelDisplayedImage.Size = new System.Drawing.Size(590, 411);
			this.panelDisplayedImage.TabIndex = 0;
			this.panelDisplayedImage.SizeChanged += new System.EventHandler(this.panelDisplayedImage_SizeChanged);
			// 
			// picDisplayedPage1
			// 
			this.picDisplayedPage1.Location = new System.Drawing.Point(4, 4);
			this.picDisplayedPage1.Name = "picDisplayedPage1";
			this.picDisplayedPage1.Size = new System.Drawing.Size(582, 403);
			this.picDisplayedPage1.TabIndex = 0;
			this.picDisplayedPage1.TabStop = false;
			this.picDisplayedPage1.Visible = false;
			this.picDisplayedPage1.DoubleClick += new System.EventHandler(this.picDisplayedPage_DoubleClick);
			this.picDisplayedPage1.Paint += new System.Windows.Forms.PaintEventHandler(this.picDisplayedPage_Paint);
			this.picDisplayedPage1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picDisplayedPage_MouseDown);
			this.picDisplayedPage1.MouseEnter += new System.EventHandler(this.picDisplayedPage_MouseEnter);
			this.picDisplayedPage1.MouseLeave += new System.EventHandler(this.picDisplayedPage1_MouseLeave);
			this.picDisplayedPage1.MouseLeave += new System.EventHandler(this.picDisplayedPage_MouseLeave);
			this.picDisplayedPage1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picDisplayedPage_MouseMove);
			this.picDisplayedPage1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picDisplayedPage_MouseUp);
			// 
			// pnlAlbumToolbar
			// 
			this.pnlAlbumToolbar.Controls.Add(this.pnlPageCtrls);
			this.pnlAlbumToolbar.Controls.Add(this.pnlEditCtrls);
			this.pnlAlbumToolbar.Location = new System.Drawing.Point(0, 411);
			this.pnlAlbumToolbar.Name = "pnlAlbumToolbar";
			this.pnlAlbumToolbar.Size = new System.Drawing.Size(590, 49);
			this.pnlAlbumToolbar.TabIndex = 1;
			this.pnlAlbumToolbar.SizeChanged += new System.EventHandler(this.pnlAlbumToolbar_SizeChanged);
			// 
			// pnlPageCtrls
			// 
			this.pnlPageCtrls.Controls.Add(this.btnGoToFirst);
			this.pnlPageCtrls.Controls.Add(this.btnGoToPrev);
			this.pnlPageCtrls.Controls.Add(this.lblPages);
			this.pnlPageCtrls.Controls.Add(this.btnGoToNext);
			this.pnlPageCtrls.Controls.Add(this.btnGoToLast);
			this.pnlPageCtrls.Controls.Add(this.btnPageAdd);
			this.pnlPageCtrls.Controls.Add(this.btnPageRemove);
			this.pnlPageCtrls.Controls.Add(this.btnPageDup);
			this.pnlPageCtrls.Controls.Add(this.btnPageBackward);
			this.pnlPageCtrls.Controls.Add(this.btnPageForward);
			this.pnlPageCtrls.Location = new System.Drawing.Point(0, 8);
			this.pnlPageCtrls.Name = "pnlPageCtrls";
			this.pnlPageCtrls.Size = new System.Drawing.Size(308, 32);
			this.pnlPageCtrls.TabIndex = 0;
			this.pnlPageCtrls.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPageCtrls_Paint);
			// 
			// btnGoToFirst
			// 
			this.btnGoToFirst.BackColor = System.Drawing.Color.Transparent;
			this.btnGoToFirst.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGoToFirst.Location = new System.Drawing.Point(2, 4);
			this.btnGoToFirst.Name = "btnGoToFirst";
			this.btnGoToFirst.Size = new System.Drawing.Size(24, 24);
			this.btnGoToFirst.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnGoToFirst.TabIndex = 0;
			this.btnGoToFirst.TabStop = false;
			this.btnGoToFirst.Click += new System.EventHandler(this.btnFirst_Click);
			// 
			// btnGoToPrev
			// 
			this.btnGoToPrev.BackColor = System.Drawing.Color.Transparent;
			this.btnGoToPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGoToPrev.Location = new System.Drawing.Point(28, 4);
			this.btnGoToPrev.Name = "btnGoToPrev";
			this.btnGoToPrev.Size = new System.Drawing.Size(24, 24);
			this.btnGoToPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnGoToPrev.TabIndex = 1;
			this.btnGoToPrev.TabStop = false;
			this.btnGoToPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// lblPages
			// 
			this.lblPages.BackColor = System.Drawing.Color.Transparent;
			this.lblPages.Location = new System.Drawing.Point(54, 4);
			this.lblPages.Name = "lblPages";
			this.lblPages.Size = new System.Drawing.Size(64, 24);
			this.lblPages.TabIndex = 2;
			this.lblPages.TabStop = false;
			this.lblPages.Text = "";
			this.lblPages.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnGoToNext
			// 
			this.btnGoToNext.BackColor = System.Drawing.Color.Transparent;
			this.btnGoToNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGoToNext.Location = new System.Drawing.Point(120, 4);
			this.btnGoToNext.Name = "btnGoToNext";
			this.btnGoToNext.Size = new System.Drawing.Size(24, 24);
			this.btnGoToNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnGoToNext.TabIndex = 3;
			this.btnGoToNext.TabStop = false;
			this.btnGoToNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnGoToLast
			// 
			this.btnGoToLast.BackColor = System.Drawing.Color.Transparent;
			this.btnGoToLast.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGoToLast.Location = new System.Drawing.Point(146, 4);
			this.btnGoToLast.Name = "btnGoToLast";
			this.btnGoToLast.Size = new System.Drawing.Size(24, 24);
			this.btnGoToLast.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnGoToLast.TabIndex = 4;
			this.btnGoToLast.TabStop = false;
			this.btnGoToLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// btnPageAdd
			// 
			this.btnPageAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnPageAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPageAdd.Location = new System.Drawing.Point(176, 4);
			this.btnPageAdd.Name = "btnPageAdd";
			this.btnPageAdd.Size = new System.Drawing.Size(24, 24);
			this.btnPageAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPageAdd.TabIndex = 5;
			this.btnPageAdd.TabStop = false;
			this.btnPageAdd.Click += new System.EventHandler(this.btnAddPage_Click);
			// 
			// btnPageRemove
			// 
			this.btnPageRemove.BackColor = System.Drawing.Color.Transparent;
			this.btnPageRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPageRemove.Location = new System.Drawing.Point(202, 4);
			this.btnPageRemove.Name = "btnPageRemove";
			this.btnPageRemove.Size = new System.Drawing.Size(24, 24);
			this.btnPageRemove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPageRemove.TabIndex = 6;
			this.btnPageRemove.TabStop = false;
			this.btnPageRemove.Click += new System.EventHandler(this.btnRemovePage_Click);
			// 
			// btnPageDup
			// 
			this.btnPageDup.BackColor = System.Drawing.Color.Transparent;
			this.btnPageDup.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPageDup.Location = new System.Drawing.Point(228, 4);
			this.btnPageDup.Name = "btnPageDup";
			this.btnPageDup.Size = new System.Drawing.Size(24, 24);
			this.btnPageDup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPageDup.TabIndex = 7;
			this.btnPageDup.TabStop = false;
			this.btnPageDup.Click += new System.EventHandler(this.btnPageDup_Click);
			// 
			// btnPageBackward
			// 
			this.btnPageBackward.BackColor = System.Drawing.Color.Transparent;
			this.btnPageBackward.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPageBackward.Location = new System.Drawing.Point(254, 4);
			this.btnPageBackward.Name = "btnPageBackward";
			this.btnPageBackward.Size = new System.Drawing.Size(24, 24);
			this.btnPageBackward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPageBackward.TabIndex = 8;
			this.btnPageBackward.TabStop = false;
			this.btnPageBackward.Click += new System.EventHandler(this.btnPageBackward_Click);
			// 
			// btnPageForward
			// 
			this.btnPageForward.BackColor = System.Drawing.Color.Transparent;
			this.btnPageForward.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPageForward.Location = new System.Drawing.Point(280, 4);
			this.btnPageForward.Name = "btnPageForward";
			this.btnPageForward.Size = new System.Drawing.Size(24, 24);
			this.btnPageForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnPageForward.TabIndex = 9;
			this.btnPageForward.TabStop = false;
			this.btnPageForward.Click += new System.EventHandler(this.btnPageForward_Click);
			// 
			// pnlEditCtrls
			// 
			this.pnlEditCtrls.Controls.Add(this.btnUndo);
			this.pnlEditCtrls.Controls.Add(this.btnRedo);
			this.pnlEditCtrls.Controls.Add(this.btnAdvanced);
			this.pnlEditCtrls.Controls.Add(this.btnZoomOut);
			this.pnlEditCtrls.Controls.Add(this.btnZoomIn);
			this.pnlEditCtrls.Controls.Add(this.btnImgFit);
			this.pnlEditCtrls.Controls.Add(this.btnImgFill);
			this.pnlEditCtrls.Controls.Add(this.btnElemLeftRotate);
			this.pnlEditCtrls.Controls.Add(this.btnElemRightRotate);
			this.pnlEditCtrls.Controls.Add(this.btnAddTextElement);
			this.pnlEditCtrls.AutoScroll = true;
			this.pnlEditCtrls.Location = new System.Drawing.Point(328, 0);
			this.pnlEditCtrls.Name = "pnlEditCtrls";
			this.pnlEditCtrls.Size = new System.Drawing.Size(262, 32);
			this.pnlEditCtrls.TabIndex = 1;
			// 
			// btnUndo
			// 
			this.btnUndo.BackColor = System.Drawing.Color.Transparent;
			this.btnUndo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUndo.Location = new System.Drawing.Point(2, 4);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Size = new System.Drawing.Size(24, 24);
			this.btnUndo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnUndo.TabIndex = 0;
			this.btnUndo.TabStop = false;
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// btnRedo
			// 
			this.btnRedo.BackColor = System.Drawing.Color.Transparent;
			this.btnRedo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnRedo.Location = new System.Drawing.Point(28, 4);
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new System.Drawing.Size(24, 24);
			this.btnRedo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnRedo.TabIndex = 1;
			this.btnRedo.TabStop = false;
			this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.BackColor = System.Drawing.Color.Transparent;
			this.btnAdvanced.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAdvanced.Location = new System.Drawing.Point(54, 4);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.Size = new System.Drawing.Size(24, 24);
			this.btnAdvanced.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnAdvanced.TabIndex = 2;
			this.btnAdvanced.TabStop = false;
			this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnZoomOut.Location = new System.Drawing.Point(80, 4);
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new System.Drawing.Size(24, 24);
			this.btnZoomOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnZoomOut.TabIndex = 3;
			this.btnZoomOut.TabStop = false;
			this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
			// 
			// btnZoomIn
			// 
			this.btnZoomIn.BackColor = System.Drawing.Color.Transparent;
			this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnZoomIn.Location = new System.Drawing.Point(106, 4);
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.Size = new System.Drawing.Size(24, 24);
			this.btnZoomIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnZoomIn.TabIndex = 4;
			this.btnZoomIn.TabStop = false;
			this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
			// 
			// btnImgFit
			// 
			this.btnImgFit.BackColor = System.Drawing.Color.Transparent;
			this.btnImgFit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgFit.Location = new System.Drawing.Point(132, 4);
			this.btnImgFit.Name = "btnImgFit";
			this.btnImgFit.Size = new System.Drawing.Size(24, 24);
			this.btnImgFit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgFit.TabIndex = 5;
			this.btnImgFit.TabStop = false;
			this.btnImgFit.Click += new System.EventHandler(this.btnImgFit_Click);
			// 
			// btnImgFill
			// 
			this.btnImgFill.BackColor = System.Drawing.Color.Transparent;
			this.btnImgFill.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgFill.Location = new System.Drawing.Point(158, 4);
			this.btnImgFill.Name = "btnImgFill";
			this.btnImgFill.Size = new System.Drawing.Size(24, 24);
			this.btnImgFill.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgFill.TabIndex = 6;
			this.btnImgFill.TabStop = false;
			this.btnImgFill.Click += new System.EventHandler(this.btnImgFill_Click);
			// 
			// btnElemLeftRotate
			// 
			this.btnElemLeftRotate.BackColor = System.Drawing.Color.Transparent;
			this.btnElemLeftRotate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnElemLeftRotate.Location = new System.Drawing.Point(184, 4);
			this.btnElemLeftRotate.Name = "btnElemLeftRotate";
			this.btnElemLeftRotate.Size = new System.Drawing.Size(24, 24);
			this.btnElemLeftRotate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnElemLeftRotate.TabIndex = 7;
			this.btnElemLeftRotate.TabStop = false;
			this.btnElemLeftRotate.Click += new System.EventHandler(this.btnElemLeftRotate_Click);
			// 
			// btnElemRightRotate
			// 
			this.btnElemRightRotate.BackColor = System.Drawing.Color.Transparent;
			this.btnElemRightRotate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnElemRightRotate.Location = new System.Drawing.Point(210, 4);
			this.btnElemRightRotate.Name = "btnElemRightRotate";
			this.btnElemRightRotate.Size = new System.Drawing.Size(24, 24);
			this.btnElemRightRotate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnElemRightRotate.TabIndex = 8;
			this.btnElemRightRotate.TabStop = false;
			this.btnElemRightRotate.Click += new System.EventHandler(this.btnElemRightRotate_Click);
			// 
			// btnAddTextElement
			// 
			this.btnAddTextElement.BackColor = System.Drawing.Color.Transparent;
			this.btnAddTextElement.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddTextElement.Location = new System.Drawing.Point(236, 4);
			this.btnAddTextElement.Name = "btnAddTextElement";
			this.btnAddTextElement.Size = new System.Drawing.Size(24, 24);
			this.btnAddTextElement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnAddTextElement.TabIndex = 9;
			this.btnAddTextElement.TabStop = false;
			this.btnAddTextElement.Click += new System.EventHandler(this.btnAddTextElement_Click);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.tableLayoutPanel1);
			this.pnlRight.Location = new System.Drawing.Point(808, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(200, 460);
			this.pnlRight.TabIndex = 2;
			this.pnlRight.SizeChanged += new System.EventHandler(this.pnlRight_SizeChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Controls.Add(this.pnlImageCtrls, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ltvAlbPicThumbnails, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.trbAlbPicThumbnailsSize, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblAlbPicStatus, 0, 3);
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 460);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// pnlImageCtrls
			// 
			this.pnlImageCtrls.Controls.Add(this.btnImgAdd);
			this.pnlImageCtrls.Controls.Add(this.btnImgRemove);
			this.pnlImageCtrls.Controls.Add(this.btnImgRLeft);
			this.pnlImageCtrls.Controls.Add(this.btnImgRRight);
			this.pnlImageCtrls.Controls.Add(this.btnImgSort);
			this.pnlImageCtrls.Controls.Add(this.btnImgFilter);
			this.pnlImageCtrls.Controls.Add(this.btnImgRedEye);
			this.pnlImageCtrls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlImageCtrls.Location = new System.Drawing.Point(0, 0);
			this.pnlImageCtrls.Margin = new System.Windows.Forms.Padding(0);
			this.pnlImageCtrls.Name = "pnlImageCtrls";
			this.pnlImageCtrls.Size = new System.Drawing.Size(200, 32);
			this.pnlImageCtrls.TabIndex = 0;
			this.pnlImageCtrls.SizeChanged += new System.EventHandler(this.pnlImageCtrls_SizeChanged);
			// 
			// btnImgAdd
			// 
			this.btnImgAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnImgAdd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgAdd.Location = new System.Drawing.Point(2, 4);
			this.btnImgAdd.Name = "btnImgAdd";
			this.btnImgAdd.Size = new System.Drawing.Size(24, 24);
			this.btnImgAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgAdd.TabIndex = 0;
			this.btnImgAdd.TabStop = false;
			this.btnImgAdd.Click += new System.EventHandler(this.btnAddImages_Click);
			// 
			// btnImgRemove
			// 
			this.btnImgRemove.BackColor = System.Drawing.Color.Transparent;
			this.btnImgRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgRemove.Location = new System.Drawing.Point(28, 4);
			this.btnImgRemove.Name = "btnImgRemove";
			this.btnImgRemove.Size = new System.Drawing.Size(24, 24);
			this.btnImgRemove.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgRemove.TabIndex = 1;
			this.btnImgRemove.TabStop = false;
			this.btnImgRemove.Click += new System.EventHandler(this.btnRemoveImages_Click);
			// 
			// btnImgRLeft
			// 
			this.btnImgRLeft.BackColor = System.Drawing.Color.Transparent;
			this.btnImgRLeft.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgRLeft.Location = new System.Drawing.Point(54, 4);
			this.btnImgRLeft.Name = "btnImgRLeft";
			this.btnImgRLeft.Size = new System.Drawing.Size(24, 24);
			this.btnImgRLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgRLeft.TabIndex = 2;
			this.btnImgRLeft.TabStop = false;
			this.btnImgRLeft.Click += new System.EventHandler(this.btnImgRLeft_Click);
			// 
			// btnImgRRight
			// 
			this.btnImgRRight.BackColor = System.Drawing.Color.Transparent;
			this.btnImgRRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgRRight.Location = new System.Drawing.Point(80, 4);
			this.btnImgRRight.Name = "btnImgRRight";
			this.btnImgRRight.Size = new System.Drawing.Size(24, 24);
			this.btnImgRRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgRRight.TabIndex = 3;
			this.btnImgRRight.TabStop = false;
			this.btnImgRRight.Click += new System.EventHandler(this.btnImgRRight_Click);
			// 
			// btnImgSort
			// 
			this.btnImgSort.BackColor = System.Drawing.Color.Transparent;
			this.btnImgSort.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgSort.Location = new System.Drawing.Point(106, 4);
			this.btnImgSort.Name = "btnImgSort";
			this.btnImgSort.Size = new System.Drawing.Size(24, 24);
			this.btnImgSort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgSort.TabIndex = 4;
			this.btnImgSort.TabStop = false;
			this.btnImgSort.Click += new System.EventHandler(this.btnImgSort_Click);
			// 
			// btnImgFilter
			// 
			this.btnImgFilter.BackColor = System.Drawing.Color.Transparent;
			this.btnImgFilter.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgFilter.Location = new System.Drawing.Point(132, 4);
			this.btnImgFilter.Name = "btnImgFilter";
			this.btnImgFilter.Size = new System.Drawing.Size(24, 24);
			this.btnImgFilter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgFilter.TabIndex = 5;
			this.btnImgFilter.TabStop = false;
			this.btnImgFilter.Click += new System.EventHandler(this.btnImgFilter_Click);
			// 
			// btnImgRedEye
			// 
			this.btnImgRedEye.BackColor = System.Drawing.Color.Transparent;
			this.btnImgRedEye.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImgRedEye.Location = new System.Drawing.Point(158, 4);
			this.btnImgRedEye.Name = "btnImgRedEye";
			this.btnImgRedEye.Size = new System.Drawing.Size(24, 24);
			this.btnImgRedEye.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.btnImgRedEye.TabIndex = 6;
			this.btnImgRedEye.TabStop = false;
			this.btnImgRedEye.Click += new System.EventHandler(this.btnImgRedEye_Click);
			// 
			// ltvAlbPicThumbnails
			// 
			this.ltvAlbPicThumbnails.HideSelection = false;
			this.ltvAlbPicThumbnails.Location = new System.Drawing.Point(3, 35);
			this.ltvAlbPicThumbnails.Name = "ltvAlbPicThumbnails";
			this.ltvAlbPicThumbnails.Size = new System.Drawing.Size(194, 370);
			this.ltvAlbPicThumbnails.TabIndex = 1;
			this.ltvAlbPicThumbnails.UseCompatibleStateImageBehavior = false;
			// 
			// trbAlbPicThumbnailsSize
			// 
			this.trbAlbPicThumbnailsSize.AutoSize = false;
			this.trbAlbPicThumbnailsSize.Location = new System.Drawing.Point(3, 411);
			this.trbAlbPicThumbnailsSize.Name = "trbAlbPicThumbnailsSize";
			this.trbAlbPicThumbnailsSize.Size = new System.Drawing.Size(194, 26);
			this.trbAlbPicThumbnailsSize.TabIndex = 2;
			this.trbAlbPicThumbnailsSize.TabStop = false;
			this.trbAlbPicThumbnailsSize.TickStyle = System.Windows.Forms.TickStyle.None;
			// 
			// lblAlbPicStatus
			// 
			this.lblAlbPicStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAlbPicStatus.Location = new System.Drawing.Point(3, 440);
			this.lblAlbPicStatus.Name = "lblAlbPicStatus";
			this.lblAlbPicStatus.Size = new System.Drawing.Size(194, 20);
			this.lblAlbPicStatus.TabIndex = 3;
			this.lblAlbPicStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.listViewAlbumPages);
			this.pnlBottom.Location = new System.Drawing.Point(0, 469);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(1008, 150);
			this.pnlBottom.TabIndex = 3;
			this.pnlBottom.SizeChanged += new System.EventHandler(this.pnlBottom_SizeChanged);
			// 
			// listViewAlbumPages
			// 
			this.listViewAlbumPages.Cols = 6;
			this.listViewAlbumPages.HScrolling = true;
			this.listViewAlbumPages.Location = new System.Drawing.Point(0, 0);
			this.listViewAlbumPages.MultipleSelection = true;
			this.listViewAlbumPages.Name = "listViewAlbumPages";
			this.listViewAlbumPages.Rows = 1;
			this.listViewAlbumPages.Size = new System.Drawing.Size(1008, 150);
			this.listViewAlbumPages.TabIndex = 0;
			this.listViewAlbumPages.VScrolling = false;
			this.listViewAlbumPages.SelChanged += new TelbeLia.Controls.SelChangedEventHandler(this.listViewAlbumPages_SelChanged);
			this.listViewAlbumPages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewAlbumPages_MouseDown);
			this.listViewAlbumPages.SizeChanged += new System.EventHandler(this.listViewAlbumPages_SizeChanged);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1008, 681);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.multipleBanner);
			this.Controls.Add(this.pnlMainToolbar);
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "AlbumMaker";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblNew)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOpen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnLoad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblLoad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bntConfig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConfig)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblSite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDisplayedPage1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToFirst)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToPrev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnGoToLast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageRemove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageDup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageBackward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPageForward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnUndo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnRedo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAdvanced)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFill)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnElemLeftRotate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnElemRightRotate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddTextElement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRemove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgSort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnImgRedEye)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trbAlbPicThumbnailsSize)).EndInit();
			this.pnlMainToolbar.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.toolboxSimpleCtrl1.ResumeLayout(false);
			this.toolboxPageLayouts.ResumeLayout(false);
			this.toolboxCliparts.ResumeLayout(false);
			this.toolboxFrames.ResumeLayout(false);
			this.toolboxMasks.ResumeLayout(false);
			this.toolboxEffects.ResumeLayout(false);
			this.toolboxBackgrounds.ResumeLayout(false);
			this.pnlRadioButtons.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.panelDisplayedImage.ResumeLayout(false);
			this.pnlAlbumToolbar.ResumeLayout(false);
			this.pnlPageCtrls.ResumeLayout(false);
			this.pnlEditCtrls.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.pnlImageCtrls.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFileNew;
		private System.Windows.Forms.MenuItem miFileOpen;
		private System.Windows.Forms.MenuItem miFileLoad;
		private System.Windows.Forms.MenuItem miFileClose;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miFileSave;
		private System.Windows.Forms.MenuItem miFileSaveAs;
		private System.Windows.Forms.MenuItem miFileDelete;
		private System.Windows.Forms.MenuItem miFileRefreshTSSample;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem miBackupOrder;
		private System.Windows.Forms.MenuItem miRestoreOrder;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem miFileExit;
		public System.Windows.Forms.MenuItem miEdit;
		public System.Windows.Forms.MenuItem miEditUndo;
		public System.Windows.Forms.MenuItem miEditRedo;
		private System.Windows.Forms.MenuItem menuItem7;
		public System.Windows.Forms.MenuItem miEditCopy;
		public System.Windows.Forms.MenuItem miEditPaste;
		public System.Windows.Forms.MenuItem miEditPasteSpecial;
		public System.Windows.Forms.MenuItem miEditPasteSpecialDesign;
		public System.Windows.Forms.MenuItem miEditPasteSpecialFrame;
		public System.Windows.Forms.MenuItem miEditPasteSpecialMask;
		public System.Windows.Forms.MenuItem miEditPasteSpecialEffect;
		public System.Windows.Forms.MenuItem miEditPasteSpecialOpacity;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAll;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllDesign;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllFrame;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllMask;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllEffect;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllOpacity;
		public System.Windows.Forms.MenuItem miEditPasteSpecialAllBackground;
		private System.Windows.Forms.MenuItem menuItem10;
		public System.Windows.Forms.MenuItem miEditCopyBG;
		public System.Windows.Forms.MenuItem miEditPasteBG;
		private System.Windows.Forms.MenuItem menuItem11;
		public System.Windows.Forms.MenuItem miEditDelete;
		public System.Windows.Forms.MenuItem miEditClearSelected;
		public System.Windows.Forms.MenuItem miEditSelAll;
		private System.Windows.Forms.MenuItem miView;
		private System.Windows.Forms.MenuItem miViewHtmlPreview;
		private System.Windows.Forms.MenuItem miViewReport;
		private System.Windows.Forms.MenuItem miViewCustomerReport;
		private System.Windows.Forms.MenuItem miCreateFlashPreview;
		private System.Windows.Forms.MenuItem menuItem193;
		private System.Windows.Forms.MenuItem miZoom;
		private System.Windows.Forms.MenuItem miZoomCurrent;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem miZoomFit;
		private System.Windows.Forms.MenuItem miZoom50;
		private System.Windows.Forms.MenuItem miZoom100;
		private System.Windows.Forms.MenuItem miZoom150;
		private System.Windows.Forms.MenuItem miZoom200;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem miZoomCustom;
		private System.Windows.Forms.MenuItem miGrid;
		private System.Windows.Forms.MenuItem miGridShow;
		private System.Windows.Forms.MenuItem miGridSnap;
		private System.Windows.Forms.MenuItem miGridProperties;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		public System.Windows.Forms.MenuItem miDesign;
		public System.Windows.Forms.MenuItem miDesignFrames;
		public System.Windows.Forms.MenuItem miDesignFramesSet;
		public System.Windows.Forms.MenuItem miDesignFramesRemove;
		public System.Windows.Forms.MenuItem miDesignMasks;
		public System.Windows.Forms.MenuItem miDesignMasksSet;
		public System.Windows.Forms.MenuItem miDesignMasksRemove;
		public System.Windows.Forms.MenuItem miDesignEffects;
		public System.Windows.Forms.MenuItem miDesignEffectsSet;
		public System.Windows.Forms.MenuItem miDesignEffectsRemove;
		private System.Windows.Forms.MenuItem menuItem17;
		public System.Windows.Forms.MenuItem miDesignEffectsSetOpacity;
		public System.Windows.Forms.MenuItem miDesignEffectsRemoveOpacity;
		public System.Windows.Forms.MenuItem miDesignText;
		public System.Windows.Forms.MenuItem miDesignTextAdd;
		public System.Windows.Forms.MenuItem miDesignTextSetOptions;
		public System.Windows.Forms.MenuItem miDesignClipArt;
		public System.Windows.Forms.MenuItem miDesignAddClipArt;
		public System.Windows.Forms.MenuItem miDesignBG;
		public System.Windows.Forms.MenuItem miDesignBGSetColor;
		public System.Windows.Forms.MenuItem miDesignBGSetOpacity;
		public System.Windows.Forms.MenuItem miDesignBGReset;
		private System.Windows.Forms.MenuItem menuItem2;
		public System.Windows.Forms.MenuItem miDesignAdvanced;
		public System.Windows.Forms.MenuItem miFormat;
		public System.Windows.Forms.MenuItem miFormatImageSize;
		private System.Windows.Forms.MenuItem miFormatImageSizeOrig;
		private System.Windows.Forms.MenuItem miFormatImageSizeFit;
		private System.Windows.Forms.MenuItem miFormatImageSizeFill;
		public System.Windows.Forms.MenuItem miFormatImageSizeCrop;
		public System.Windows.Forms.MenuItem miFormatImageSizeSetAsBG;
		public System.Windows.Forms.MenuItem miFormatFlip;
		public System.Windows.Forms.MenuItem miFormatFlipHorisontal;
		public System.Windows.Forms.MenuItem miFormatFlipVertical;
		public System.Windows.Forms.MenuItem miFormatRotate;
		private System.Windows.Forms.MenuItem miFormatRotateLeft;
		private System.Windows.Forms.MenuItem miFormatRotateRight;
		private System.Windows.Forms.MenuItem miFormatRotateLeftSmall;
		private System.Windows.Forms.MenuItem miFormatRotateRightSmall;
		public System.Windows.Forms.MenuItem miFormatAlign;
		private System.Windows.Forms.MenuItem miFormatAlignLeft;
		private System.Windows.Forms.MenuItem miFormatAlignCenter;
		private System.Windows.Forms.MenuItem miFormatAlignRight;
		private System.Windows.Forms.MenuItem miFormatAlignTop;
		private System.Windows.Forms.MenuItem miFormatAlignMiddle;
		private System.Windows.Forms.MenuItem miFormatAlignBottom;
		public System.Windows.Forms.MenuItem miFormatCenter;
		private System.Windows.Forms.MenuItem miFormatCenterInPageH;
		private System.Windows.Forms.MenuItem miFormatCenterInPageV;
		public System.Windows.Forms.MenuItem miFormatCenterHDoublePage;
		public System.Windows.Forms.MenuItem miFormatCenterVDoublePage;
		public System.Windows.Forms.MenuItem miFormatSameSize;
		private System.Windows.Forms.MenuItem miFormatSameSizeBoth;
		private System.Windows.Forms.MenuItem miFormatSameSizeW;
		private System.Windows.Forms.MenuItem miFormatSameSizeH;
		public System.Windows.Forms.MenuItem miFormatSpacing;
		public System.Windows.Forms.MenuItem miFormatSpacingHEqual;
		private System.Windows.Forms.MenuItem miFormatSpacingSetH;
		public System.Windows.Forms.MenuItem miFormatSpacingRemoveH;
		public System.Windows.Forms.MenuItem miFormatSpacingVEqual;
		private System.Windows.Forms.MenuItem miFormatSpacingSetV;
		public System.Windows.Forms.MenuItem miFormatSpacingRemoveV;
		public System.Windows.Forms.MenuItem miFormatOrder;
		private System.Windows.Forms.MenuItem miFormatOrderToFront;
		private System.Windows.Forms.MenuItem miFormatOrderForward;
		private System.Windows.Forms.MenuItem miFormatOrderBack;
		private System.Windows.Forms.MenuItem miFormatOrderToBack;
		private System.Windows.Forms.MenuItem miPages;
		private System.Windows.Forms.MenuItem miPagesFirst;
		private System.Windows.Forms.MenuItem miPagesPrev;
		private System.Windows.Forms.MenuItem miPagesNext;
		private System.Windows.Forms.MenuItem miPagesLast;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem miPagesDispCover;
		private System.Windows.Forms.MenuItem miPagesAdd;
		private System.Windows.Forms.MenuItem miPagesDuplicate;
		private System.Windows.Forms.MenuItem miPagesRemove;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem miPagesSetLayout;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem miPagesMoveForward;
		private System.Windows.Forms.MenuItem miPageBackwards;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem miSaveAsTemplate;
		private System.Windows.Forms.MenuItem miImages;
		private System.Windows.Forms.MenuItem miImagesAlbumImagesAdd;
		public System.Windows.Forms.MenuItem miImagesAlbumImagesRemoveSelected;
		private System.Windows.Forms.MenuItem miImagesAlbumImagesRemoveAll;
		private System.Windows.Forms.MenuItem menuItem21;
		public System.Windows.Forms.MenuItem miImagesRotateLeft;
		public System.Windows.Forms.MenuItem miImagesRotateRight;
		public System.Windows.Forms.MenuItem menuItem8;
		public System.Windows.Forms.MenuItem miFixRedEye;
		public System.Windows.Forms.MenuItem menuItem3;
		public System.Windows.Forms.MenuItem miColorCorrection;
		private System.Windows.Forms.MenuItem menuItem22;
		public System.Windows.Forms.MenuItem miImageAddPlaceHolder;
		private System.Windows.Forms.MenuItem miOrder;
		private System.Windows.Forms.MenuItem miOrderOrderAlbum;
		private System.Windows.Forms.MenuItem miOrderAnotherCopy;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem miStartFTPUploader;
		private System.Windows.Forms.MenuItem miPrint;
		private System.Windows.Forms.MenuItem miPrintAlbum;
		private System.Windows.Forms.MenuItem miPrintShowJobsList;
		private System.Windows.Forms.MenuItem miConfiguration;
		private System.Windows.Forms.MenuItem miConfigLabConfiguration;
		private System.Windows.Forms.MenuItem miConfigSystemConfig;
		private System.Windows.Forms.MenuItem miConfigLabProperties;
		private System.Windows.Forms.MenuItem menuItem196;
		private System.Windows.Forms.MenuItem miConfigShipment;
		private System.Windows.Forms.MenuItem miConfigPrices;
		private System.Windows.Forms.MenuItem menuItem201;
		private System.Windows.Forms.MenuItem miConfigCheckUpdates;
		private System.Windows.Forms.MenuItem miConfigManuallyUpdate;
		private System.Windows.Forms.MenuItem miSep;
		private System.Windows.Forms.MenuItem menuItem200;
		private System.Windows.Forms.MenuItem miConfigCustomerVersionsMenagment;
		private System.Windows.Forms.MenuItem miConfigSkins;
		private System.Windows.Forms.MenuItem menuItem191;
		private System.Windows.Forms.MenuItem miConfigConfigs;
		private System.Windows.Forms.MenuItem menuItem199;
		private System.Windows.Forms.MenuItem miConfigCustomerVersions;
		private System.Windows.Forms.MenuItem menuItem189;
		private System.Windows.Forms.MenuItem miConfigAffiliateMenagment;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelpShowHelp;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem miHelpAbout;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.ContextMenu albumPicturesContextMenu;
		private System.Windows.Forms.Panel pnlMainToolbar;
		private TelbeLia.Controls.ImagePushButtonCtrl btnNew;
		private TelbeLia.Controls.ImageLabelCtrl lblNew;
		private TelbeLia.Controls.ImagePushButtonCtrl btnOpen;
		private TelbeLia.Controls.ImageLabelCtrl lblOpen;
		private TelbeLia.Controls.ImagePushButtonCtrl btnLoad;
		private TelbeLia.Controls.ImageLabelCtrl lblLoad;
		private TelbeLia.Controls.ImagePushButtonCtrl btnOrder;
		private TelbeLia.Controls.ImageLabelCtrl lblOrder;
		private TelbeLia.Controls.ImagePushButtonCtrl bntConfig;
		private TelbeLia.Controls.ImageLabelCtrl lblConfig;
		private TelbeLia.Controls.ImagePushButtonCtrl btnPrice;
		private TelbeLia.Controls.ImageLabelCtrl lblPrice;
		private TelbeLia.Controls.ImagePushButtonCtrl btnSite;
		private TelbeLia.Controls.ImageLabelCtrl lblSite;
		private TelbeLia.Controls.ImagePushButtonCtrl btnHelp;
		private TelbeLia.Controls.ImageLabelCtrl lblHelp;
		private TelbeLia.Controls.MultipleBannerCtrl multipleBanner;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlLeft;
		private TelbeLia.Controls.ToolboxSimpleCtrl toolboxSimpleCtrl1;
		private TelbeLia.Controls.ToolboxPanel toolboxPageLayouts;
		private TelbeLia.Controls.ToolboxPanel toolboxCliparts;
		private TelbeLia.Controls.ToolboxPanel toolboxFrames;
		private TelbeLia.Controls.ToolboxPanel toolboxMasks;
		private TelbeLia.Controls.ToolboxPanel toolboxEffects;
		private TelbeLia.Controls.ToolboxPanel toolboxBackgrounds;
		private System.Windows.Forms.Panel pnlRadioButtons;
		private System.Windows.Forms.RadioButton radEditableCovers;
		private System.Windows.Forms.RadioButton radExternalCovers;
		public TelbeLia.Controls.TelbeLiaListView listViewTemplates;
		public TelbeLia.Controls.TelbeLiaListView lstViewExternalCovers;
		public System.Windows.Forms.ComboBox cmbPicNumber;
		public TelbeLia.Controls.TelbeLiaListView listViewClipart;
		public System.Windows.Forms.ComboBox cmbClipartTheme;
		public TelbeLia.Controls.TelbeLiaListView listViewFrames;
		public TelbeLia.Controls.TelbeLiaListView listViewMasks;
		public TelbeLia.Controls.TelbeLiaListView listViewEffects;
		public System.Windows.Forms.ComboBox cmbEffects;
		public TelbeLia.Controls.TelbeLiaListView listViewBG;
		public System.Windows.Forms.ComboBox cmbBackgrounds;
		private System.Windows.Forms.Panel pnlCenter;
		public System.Windows.Forms.Panel panelDisplayedImage;
		public System.Windows.Forms.PictureBox picDisplayedPage1;
		private System.Windows.Forms.Panel pnlAlbumToolbar;
		private System.Windows.Forms.Panel pnlPageCtrls;
		private TelbeLia.Controls.ImagePushButtonCtrl btnGoToFirst;
		private TelbeLia.Controls.ImagePushButtonCtrl btnGoToPrev;
		private TelbeLia.Controls.ImageLabelCtrl lblPages;
		private TelbeLia.Controls.ImagePushButtonCtrl btnGoToNext;
		private TelbeLia.Controls.ImagePushButtonCtrl btnGoToLast;
		private System.Windows.Forms.Panel pnlEditCtrls;
		private TelbeLia.Controls.ImagePushButtonCtrl btnUndo;
		private TelbeLia.Controls.ImagePushButtonCtrl btnRedo;
		private TelbeLia.Controls.ImagePushButtonCtrl btnAdvanced;
		private TelbeLia.Controls.ImagePushButtonCtrl btnZoomOut;
		private TelbeLia.Controls.ImagePushButtonCtrl btnZoomIn;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgFit;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgFill;
		private TelbeLia.Controls.ImagePushButtonCtrl btnElemLeftRotate;
		private TelbeLia.Controls.ImagePushButtonCtrl btnElemRightRotate;
		private TelbeLia.Controls.ImagePushButtonCtrl btnAddTextElement;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel pnlImageCtrls;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgAdd;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgRemove;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgRLeft;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgRRight;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgSort;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgFilter;
		private TelbeLia.Controls.ImagePushButtonCtrl btnImgRedEye;
		public System.Windows.Forms.ListView ltvAlbPicThumbnails;
		private System.Windows.Forms.TrackBar trbAlbPicThumbnailsSize;
		private System.Windows.Forms.Label lblAlbPicStatus;
		private System.Windows.Forms.Panel pnlBottom;
		public TelbeLia.Controls.TelbeLiaListView listViewAlbumPages;
		private TelbeLia.Utilities.GridPropertiesFrm gridPropertiesFrm;
	}
}
