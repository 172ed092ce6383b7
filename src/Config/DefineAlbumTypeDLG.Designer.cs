namespace AlbumMaker.Config
{
	partial class DefineAlbumTypeDLG
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new AlbumMaker.Controls.MirroredTabControl();
			this.tabPage1 = new AlbumMaker.Controls.MirroredTabPage();
			this.tabPage3 = new AlbumMaker.Controls.MirroredTabPage();
			this.tabPage2 = new AlbumMaker.Controls.MirroredTabPage();
			this.tabPage4 = new AlbumMaker.Controls.MirroredTabPage();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new AlbumMaker.Controls.MirroredGroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.productTypeCtl = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.albumNameCtl = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.albumDescCtl = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.categoryCtl = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.backGroundFolderCtl = new System.Windows.Forms.ComboBox();
			this.rightLeftCtl = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.albumImageCtl = new System.Windows.Forms.PictureBox();
			this.editingModeGroup = new AlbumMaker.Controls.MirroredGroupBox();
			this.doublePageWithBack = new System.Windows.Forms.RadioButton();
			this.doublePageWithoutBack = new System.Windows.Forms.RadioButton();
			this.singlePageWithBack = new System.Windows.Forms.RadioButton();
			this.singlePageWithoutBack = new System.Windows.Forms.RadioButton();
			this.CutToHalfYN = new System.Windows.Forms.CheckBox();
			this.editingModePicture = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new AlbumMaker.Controls.MirroredGroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.minNumPagesCtl = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.maxNumPagesCtl = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.pagesPerSheetCtl = new System.Windows.Forms.TextBox();
			this.groupBox3 = new AlbumMaker.Controls.MirroredGroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.btnEditFinishing = new System.Windows.Forms.Button();
			this.groupBox4 = new AlbumMaker.Controls.MirroredGroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.printPageSize = new System.Windows.Forms.TextBox();
			this.btnSelectPagePrintSize = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.editPageSizeW = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.editPageSizeH = new System.Windows.Forms.TextBox();
			this.btnMarginsSettings = new System.Windows.Forms.Button();
			this.btnCutMarksSettings = new System.Windows.Forms.Button();
			this.btnTextSettings = new System.Windows.Forms.Button();
			this.innerSafeAreaBtn = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.previewCtl = new System.Windows.Forms.PictureBox();
			this.previewLeftCtl = new System.Windows.Forms.PictureBox();
			this.previewRightCtl = new System.Windows.Forms.PictureBox();
			this.grpPrintableCover = new AlbumMaker.Controls.MirroredGroupBox();
			this.NonPrintableCoverYN = new System.Windows.Forms.RadioButton();
			this.spiralCoverYN = new System.Windows.Forms.RadioButton();
			this.dynamicSpineYN = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.label8 = new System.Windows.Forms.Label();
			this.printCover = new System.Windows.Forms.TextBox();
			this.btnSelectCover = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.coverSizeWidth = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.coverSizeHeight = new System.Windows.Forms.TextBox();
			this.dynamicSpinePic = new System.Windows.Forms.PictureBox();
			this.chkSaddleStitchSeparateCover = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.hotFolderCtl = new System.Windows.Forms.TextBox();
			this.selectHotFolderBtn = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.hotFolderCoverCtl = new System.Windows.Forms.TextBox();
			this.selectHotFolderCoverBtn = new System.Windows.Forms.Button();
			this.backCoverHotFolderLabelCtl = new System.Windows.Forms.Label();
			this.hotFolderbackCoverCtl = new System.Windows.Forms.TextBox();
			this.selectHotFolderBackCoverBtn = new System.Windows.Forms.Button();
			this.separateBackCoverPdfCtl = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.doubleCoverPreviewCtl = new System.Windows.Forms.PictureBox();
			this.leftCoverPreviewCtl = new System.Windows.Forms.PictureBox();
			this.rightCoverPreviewCtl = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.coverMarginBtn = new System.Windows.Forms.Button();
			this.coverMarginTextBtn = new System.Windows.Forms.Button();
			this.coverSafeAreaBtn = new System.Windows.Forms.Button();
			this.btnCoverMark = new System.Windows.Forms.Button();
			this.coverCutToHalfCtl = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.externalCoverList = new System.Windows.Forms.ListView();
			this.btnAddExternalCover = new System.Windows.Forms.Button();
			this.btnDeleteExternalCover = new System.Windows.Forms.Button();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.externalCoverImageList = new System.Windows.Forms.ImageList(this.components);
			this.newTemplateYNCtl = new System.Windows.Forms.RadioButton();
			this.createTemplateFromYNCtl = new System.Windows.Forms.RadioButton();
			this.selectTemplateFrom = new System.Windows.Forms.ComboBox();
			this.OnlyProportionalTemplatesYN = new System.Windows.Forms.CheckBox();
			this.templateStretchGrp = new AlbumMaker.Controls.MirroredGroupBox();
			this.strechYNCtl = new System.Windows.Forms.RadioButton();
			this.keepProportionsSameYNCtl = new System.Windows.Forms.RadioButton();
			this.placePictureInTheMiddleYNCtl = new System.Windows.Forms.RadioButton();
			this.previewStretchPic = new System.Windows.Forms.PictureBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.albumImageCtl)).BeginInit();
			this.editingModeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editingModePicture)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previewLeftCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previewRightCtl)).BeginInit();
			this.grpPrintableCover.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dynamicSpinePic)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.doubleCoverPreviewCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftCoverPreviewCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightCoverPreviewCtl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.templateStretchGrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewStretchPic)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(704, 482);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.albumImageCtl);
			this.tabPage1.Controls.Add(this.editingModeGroup);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(696, 456);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "General";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox4);
			this.tabPage3.Controls.Add(this.panel1);
			this.tabPage3.Controls.Add(this.grpPrintableCover);
			this.tabPage3.Controls.Add(this.chkSaddleStitchSeparateCover);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Controls.Add(this.hotFolderCtl);
			this.tabPage3.Controls.Add(this.selectHotFolderBtn);
			this.tabPage3.Controls.Add(this.label19);
			this.tabPage3.Controls.Add(this.hotFolderCoverCtl);
			this.tabPage3.Controls.Add(this.selectHotFolderCoverBtn);
			this.tabPage3.Controls.Add(this.backCoverHotFolderLabelCtl);
			this.tabPage3.Controls.Add(this.hotFolderbackCoverCtl);
			this.tabPage3.Controls.Add(this.selectHotFolderBackCoverBtn);
			this.tabPage3.Controls.Add(this.separateBackCoverPdfCtl);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(696, 456);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "Print";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.panel2);
			this.tabPage2.Controls.Add(this.coverMarginBtn);
			this.tabPage2.Controls.Add(this.coverMarginTextBtn);
			this.tabPage2.Controls.Add(this.coverSafeAreaBtn);
			this.tabPage2.Controls.Add(this.btnCoverMark);
			this.tabPage2.Controls.Add(this.coverCutToHalfCtl);
			this.tabPage2.Controls.Add(this.label12);
			this.tabPage2.Controls.Add(this.externalCoverList);
			this.tabPage2.Controls.Add(this.btnAddExternalCover);
			this.tabPage2.Controls.Add(this.btnDeleteExternalCover);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(696, 456);
			this.tabPage2.TabIndex = 2;
			this.tabPage2.Text = "Cover";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.newTemplateYNCtl);
			this.tabPage4.Controls.Add(this.createTemplateFromYNCtl);
			this.tabPage4.Controls.Add(this.selectTemplateFrom);
			this.tabPage4.Controls.Add(this.OnlyProportionalTemplatesYN);
			this.tabPage4.Controls.Add(this.templateStretchGrp);
			this.tabPage4.Controls.Add(this.previewStretchPic);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.Size = new System.Drawing.Size(696, 456);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Template set";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(376, 500);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(80, 26);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "< Back";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(462, 500);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 26);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(548, 500);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 26);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(634, 500);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.productTypeCtl);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.albumNameCtl);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.albumDescCtl);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.categoryCtl);
			this.groupBox1.Controls.Add(this.label26);
			this.groupBox1.Controls.Add(this.backGroundFolderCtl);
			this.groupBox1.Controls.Add(this.rightLeftCtl);
			this.groupBox1.Location = new System.Drawing.Point(8, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(452, 196);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Album type";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Product type:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// productTypeCtl
			// 
			this.productTypeCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.productTypeCtl.FormattingEnabled = true;
			this.productTypeCtl.Location = new System.Drawing.Point(136, 21);
			this.productTypeCtl.Name = "productTypeCtl";
			this.productTypeCtl.Size = new System.Drawing.Size(300, 21);
			this.productTypeCtl.TabIndex = 2;
			this.productTypeCtl.SelectedValueChanged += new System.EventHandler(this.productTypeCtl_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Name:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// albumNameCtl
			// 
			this.albumNameCtl.Location = new System.Drawing.Point(136, 49);
			this.albumNameCtl.Name = "albumNameCtl";
			this.albumNameCtl.Size = new System.Drawing.Size(300, 20);
			this.albumNameCtl.TabIndex = 4;
			this.albumNameCtl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.albumNameCtl_KeyPress);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 78);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 20);
			this.label6.TabIndex = 5;
			this.label6.Text = "Description:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// albumDescCtl
			// 
			this.albumDescCtl.Location = new System.Drawing.Point(136, 77);
			this.albumDescCtl.Name = "albumDescCtl";
			this.albumDescCtl.Size = new System.Drawing.Size(300, 20);
			this.albumDescCtl.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 106);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 20);
			this.label7.TabIndex = 7;
			this.label7.Text = "Category:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// categoryCtl
			// 
			this.categoryCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.categoryCtl.FormattingEnabled = true;
			this.categoryCtl.Location = new System.Drawing.Point(136, 105);
			this.categoryCtl.Name = "categoryCtl";
			this.categoryCtl.Size = new System.Drawing.Size(300, 21);
			this.categoryCtl.TabIndex = 8;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(12, 134);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(120, 20);
			this.label26.TabIndex = 9;
			this.label26.Text = "Background folder:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// backGroundFolderCtl
			// 
			this.backGroundFolderCtl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.backGroundFolderCtl.FormattingEnabled = true;
			this.backGroundFolderCtl.Location = new System.Drawing.Point(136, 133);
			this.backGroundFolderCtl.Name = "backGroundFolderCtl";
			this.backGroundFolderCtl.Size = new System.Drawing.Size(300, 21);
			this.backGroundFolderCtl.TabIndex = 10;
			// 
			// rightLeftCtl
			// 
			this.rightLeftCtl.Location = new System.Drawing.Point(136, 162);
			this.rightLeftCtl.Name = "rightLeftCtl";
			this.rightLeftCtl.Size = new System.Drawing.Size(300, 20);
			this.rightLeftCtl.TabIndex = 11;
			this.rightLeftCtl.Text = "Right to left";
			this.rightLeftCtl.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(472, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(216, 18);
			this.label3.TabIndex = 12;
			this.label3.Text = "Album picture:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// albumImageCtl
			// 
			this.albumImageCtl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.albumImageCtl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.albumImageCtl.Location = new System.Drawing.Point(472, 26);
			this.albumImageCtl.Name = "albumImageCtl";
			this.albumImageCtl.Size = new System.Drawing.Size(216, 176);
			this.albumImageCtl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.albumImageCtl.TabIndex = 13;
			this.albumImageCtl.TabStop = false;
			this.albumImageCtl.Click += new System.EventHandler(this.albumImage_Click);
			// 
			// editingModeGroup
			// 
			this.editingModeGroup.Controls.Add(this.doublePageWithBack);
			this.editingModeGroup.Controls.Add(this.doublePageWithoutBack);
			this.editingModeGroup.Controls.Add(this.singlePageWithBack);
			this.editingModeGroup.Controls.Add(this.singlePageWithoutBack);
			this.editingModeGroup.Controls.Add(this.CutToHalfYN);
			this.editingModeGroup.Controls.Add(this.editingModePicture);
			this.editingModeGroup.Location = new System.Drawing.Point(8, 208);
			this.editingModeGroup.Name = "editingModeGroup";
			this.editingModeGroup.Size = new System.Drawing.Size(452, 148);
			this.editingModeGroup.TabIndex = 14;
			this.editingModeGroup.TabStop = false;
			this.editingModeGroup.Text = "Binding";
			// 
			// doublePageWithBack
			// 
			this.doublePageWithBack.Location = new System.Drawing.Point(12, 20);
			this.doublePageWithBack.Name = "doublePageWithBack";
			this.doublePageWithBack.Size = new System.Drawing.Size(256, 22);
			this.doublePageWithBack.TabIndex = 15;
			this.doublePageWithBack.TabStop = true;
			this.doublePageWithBack.Text = "Double page with back";
			this.doublePageWithBack.UseVisualStyleBackColor = true;
			this.doublePageWithBack.CheckedChanged += new System.EventHandler(this.editType_CheckedChanged);
			// 
			// doublePageWithoutBack
			// 
			this.doublePageWithoutBack.Location = new System.Drawing.Point(12, 44);
			this.doublePageWithoutBack.Name = "doublePageWithoutBack";
			this.doublePageWithoutBack.Size = new System.Drawing.Size(256, 22);
			this.doublePageWithoutBack.TabIndex = 16;
			this.doublePageWithoutBack.TabStop = true;
			this.doublePageWithoutBack.Text = "Double page without back";
			this.doublePageWithoutBack.UseVisualStyleBackColor = true;
			this.doublePageWithoutBack.CheckedChanged += new System.EventHandler(this.editType_CheckedChanged);
			// 
			// singlePageWithBack
			// 
			this.singlePageWithBack.Location = new System.Drawing.Point(12, 68);
			this.singlePageWithBack.Name = "singlePageWithBack";
			this.singlePageWithBack.Size = new System.Drawing.Size(256, 22);
			this.singlePageWithBack.TabIndex = 17;
			this.singlePageWithBack.TabStop = true;
			this.singlePageWithBack.Text = "Single page with back";
			this.singlePageWithBack.UseVisualStyleBackColor = true;
			this.singlePageWithBack.CheckedChanged += new System.EventHandler(this.editType_CheckedChanged);
			// 
			// singlePageWithoutBack
			// 
			this.singlePageWithoutBack.Location = new System.Drawing.Point(12, 92);
			this.singlePageWithoutBack.Name = "singlePageWithoutBack";
			this.singlePageWithoutBack.Size = new System.Drawing.Size(256, 22);
			this.singlePageWithoutBack.TabIndex = 18;
			this.singlePageWithoutBack.TabStop = true;
			this.singlePageWithoutBack.Text = "Single page without back";
			this.singlePageWithoutBack.UseVisualStyleBackColor = true;
			this.singlePageWithoutBack.CheckedChanged += new System.EventHandler(this.editType_CheckedChanged);
			// 
			// CutToHalfYN
			// 
			this.CutToHalfYN.Location = new System.Drawing.Point(12, 118);
			this.CutToHalfYN.Name = "CutToHalfYN";
			this.CutToHalfYN.Size = new System.Drawing.Size(256, 20);
			this.CutToHalfYN.TabIndex = 19;
			this.CutToHalfYN.Text = "Cut to half";
			this.CutToHalfYN.UseVisualStyleBackColor = true;
			this.CutToHalfYN.CheckedChanged += new System.EventHandler(this.CutToHalfYN_CheckedChanged);
			// 
			// editingModePicture
			// 
			this.editingModePicture.Location = new System.Drawing.Point(276, 18);
			this.editingModePicture.Name = "editingModePicture";
			this.editingModePicture.Size = new System.Drawing.Size(164, 120);
			this.editingModePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.editingModePicture.TabIndex = 20;
			this.editingModePicture.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.minNumPagesCtl);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.maxNumPagesCtl);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.pagesPerSheetCtl);
			this.groupBox2.Location = new System.Drawing.Point(472, 208);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(216, 148);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Pages";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 20);
			this.label5.TabIndex = 22;
			this.label5.Text = "Minimum pages:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// minNumPagesCtl
			// 
			this.minNumPagesCtl.Location = new System.Drawing.Point(134, 21);
			this.minNumPagesCtl.Name = "minNumPagesCtl";
			this.minNumPagesCtl.Size = new System.Drawing.Size(70, 20);
			this.minNumPagesCtl.TabIndex = 23;
			this.minNumPagesCtl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.minNumPagesCtl_KeyPress);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(10, 50);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(120, 20);
			this.label14.TabIndex = 24;
			this.label14.Text = "Maximum pages:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// maxNumPagesCtl
			// 
			this.maxNumPagesCtl.Location = new System.Drawing.Point(134, 49);
			this.maxNumPagesCtl.Name = "maxNumPagesCtl";
			this.maxNumPagesCtl.Size = new System.Drawing.Size(70, 20);
			this.maxNumPagesCtl.TabIndex = 25;
			this.maxNumPagesCtl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.minNumPagesCtl_KeyPress);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(10, 78);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 20);
			this.label15.TabIndex = 26;
			this.label15.Text = "Pages per sheet:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pagesPerSheetCtl
			// 
			this.pagesPerSheetCtl.Location = new System.Drawing.Point(134, 77);
			this.pagesPerSheetCtl.Name = "pagesPerSheetCtl";
			this.pagesPerSheetCtl.Size = new System.Drawing.Size(70, 20);
			this.pagesPerSheetCtl.TabIndex = 27;
			this.pagesPerSheetCtl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.minNumPagesCtl_KeyPress);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.textBox1);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Controls.Add(this.textBox2);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.checkBox2);
			this.groupBox3.Controls.Add(this.btnEditFinishing);
			this.groupBox3.Location = new System.Drawing.Point(8, 362);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(680, 86);
			this.groupBox3.TabIndex = 28;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Order and features";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(12, 22);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(170, 20);
			this.label10.TabIndex = 29;
			this.label10.Text = "Minimum order quantity:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(186, 21);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(70, 20);
			this.textBox1.TabIndex = 30;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.minNumPagesCtl_KeyPress);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(12, 50);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(170, 20);
			this.label16.TabIndex = 31;
			this.label16.Text = "Order quantity increment:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(186, 49);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(70, 20);
			this.textBox2.TabIndex = 32;
			this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.minNumPagesCtl_KeyPress);
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(280, 22);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(220, 20);
			this.checkBox1.TabIndex = 33;
			this.checkBox1.Text = "Allow adding pages";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(280, 50);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(220, 20);
			this.checkBox2.TabIndex = 34;
			this.checkBox2.Text = "Cover cannot be removed";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// btnEditFinishing
			// 
			this.btnEditFinishing.Location = new System.Drawing.Point(520, 20);
			this.btnEditFinishing.Name = "btnEditFinishing";
			this.btnEditFinishing.Size = new System.Drawing.Size(148, 26);
			this.btnEditFinishing.TabIndex = 35;
			this.btnEditFinishing.Text = "Finishing methods";
			this.btnEditFinishing.UseVisualStyleBackColor = true;
			this.btnEditFinishing.Click += new System.EventHandler(this.btnEditFinishing_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label17);
			this.groupBox4.Controls.Add(this.printPageSize);
			this.groupBox4.Controls.Add(this.btnSelectPagePrintSize);
			this.groupBox4.Controls.Add(this.label20);
			this.groupBox4.Controls.Add(this.editPageSizeW);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.editPageSizeH);
			this.groupBox4.Controls.Add(this.btnMarginsSettings);
			this.groupBox4.Controls.Add(this.btnCutMarksSettings);
			this.groupBox4.Controls.Add(this.btnTextSettings);
			this.groupBox4.Controls.Add(this.innerSafeAreaBtn);
			this.groupBox4.Location = new System.Drawing.Point(8, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(452, 172);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Print page";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(12, 22);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(120, 20);
			this.label17.TabIndex = 1;
			this.label17.Text = "Print page size:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// printPageSize
			// 
			this.printPageSize.Location = new System.Drawing.Point(136, 21);
			this.printPageSize.Name = "printPageSize";
			this.printPageSize.ReadOnly = true;
			this.printPageSize.Size = new System.Drawing.Size(220, 20);
			this.printPageSize.TabIndex = 2;
			// 
			// btnSelectPagePrintSize
			// 
			this.btnSelectPagePrintSize.Location = new System.Drawing.Point(362, 18);
			this.btnSelectPagePrintSize.Name = "btnSelectPagePrintSize";
			this.btnSelectPagePrintSize.Size = new System.Drawing.Size(80, 24);
			this.btnSelectPagePrintSize.TabIndex = 3;
			this.btnSelectPagePrintSize.Text = "Select...";
			this.btnSelectPagePrintSize.UseVisualStyleBackColor = true;
			this.btnSelectPagePrintSize.Click += new System.EventHandler(this.btnSelectPagePrintSize_Click);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(12, 50);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(120, 20);
			this.label20.TabIndex = 4;
			this.label20.Text = "Edit page width:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editPageSizeW
			// 
			this.editPageSizeW.Location = new System.Drawing.Point(136, 49);
			this.editPageSizeW.Name = "editPageSizeW";
			this.editPageSizeW.ReadOnly = true;
			this.editPageSizeW.Size = new System.Drawing.Size(220, 20);
			this.editPageSizeW.TabIndex = 5;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(12, 78);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 20);
			this.label11.TabIndex = 6;
			this.label11.Text = "Edit page height:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editPageSizeH
			// 
			this.editPageSizeH.Location = new System.Drawing.Point(136, 77);
			this.editPageSizeH.Name = "editPageSizeH";
			this.editPageSizeH.ReadOnly = true;
			this.editPageSizeH.Size = new System.Drawing.Size(220, 20);
			this.editPageSizeH.TabIndex = 7;
			// 
			// btnMarginsSettings
			// 
			this.btnMarginsSettings.Location = new System.Drawing.Point(12, 110);
			this.btnMarginsSettings.Name = "btnMarginsSettings";
			this.btnMarginsSettings.Size = new System.Drawing.Size(104, 26);
			this.btnMarginsSettings.TabIndex = 8;
			this.btnMarginsSettings.Text = "Margins...";
			this.btnMarginsSettings.UseVisualStyleBackColor = true;
			this.btnMarginsSettings.Click += new System.EventHandler(this.btnMarginsSettings_Click);
			// 
			// btnCutMarksSettings
			// 
			this.btnCutMarksSettings.Location = new System.Drawing.Point(122, 110);
			this.btnCutMarksSettings.Name = "btnCutMarksSettings";
			this.btnCutMarksSettings.Size = new System.Drawing.Size(104, 26);
			this.btnCutMarksSettings.TabIndex = 9;
			this.btnCutMarksSettings.Text = "Cut marks...";
			this.btnCutMarksSettings.UseVisualStyleBackColor = true;
			this.btnCutMarksSettings.Click += new System.EventHandler(this.btnCutMarksSettings_Click);
			// 
			// btnTextSettings
			// 
			this.btnTextSettings.Location = new System.Drawing.Point(232, 110);
			this.btnTextSettings.Name = "btnTextSettings";
			this.btnTextSettings.Size = new System.Drawing.Size(104, 26);
			this.btnTextSettings.TabIndex = 10;
			this.btnTextSettings.Text = "Margin text...";
			this.btnTextSettings.UseVisualStyleBackColor = true;
			this.btnTextSettings.Click += new System.EventHandler(this.btnTextSettings_Click);
			// 
			// innerSafeAreaBtn
			// 
			this.innerSafeAreaBtn.Location = new System.Drawing.Point(342, 110);
			this.innerSafeAreaBtn.Name = "innerSafeAreaBtn";
			this.innerSafeAreaBtn.Size = new System.Drawing.Size(104, 26);
			this.innerSafeAreaBtn.TabIndex = 11;
			this.innerSafeAreaBtn.Text = "Safe area...";
			this.innerSafeAreaBtn.UseVisualStyleBackColor = true;
			this.innerSafeAreaBtn.Click += new System.EventHandler(this.innerSafeAreaBtn_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.previewCtl);
			this.panel1.Controls.Add(this.previewLeftCtl);
			this.panel1.Controls.Add(this.previewRightCtl);
			this.panel1.Location = new System.Drawing.Point(472, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 166);
			this.panel1.TabIndex = 12;
			// 
			// previewCtl
			// 
			this.previewCtl.Location = new System.Drawing.Point(0, 0);
			this.previewCtl.Name = "previewCtl";
			this.previewCtl.Size = new System.Drawing.Size(214, 164);
			this.previewCtl.TabIndex = 13;
			this.previewCtl.TabStop = false;
			this.previewCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.previewCtl_Paint);
			// 
			// previewLeftCtl
			// 
			this.previewLeftCtl.Location = new System.Drawing.Point(0, 0);
			this.previewLeftCtl.Name = "previewLeftCtl";
			this.previewLeftCtl.Size = new System.Drawing.Size(107, 164);
			this.previewLeftCtl.TabIndex = 14;
			this.previewLeftCtl.TabStop = false;
			this.previewLeftCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.previewLeftCtl_Paint);
			// 
			// previewRightCtl
			// 
			this.previewRightCtl.Location = new System.Drawing.Point(107, 0);
			this.previewRightCtl.Name = "previewRightCtl";
			this.previewRightCtl.Size = new System.Drawing.Size(107, 164);
			this.previewRightCtl.TabIndex = 15;
			this.previewRightCtl.TabStop = false;
			this.previewRightCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.previewRightCtl_Paint);
			// 
			// grpPrintableCover
			// 
			this.grpPrintableCover.Controls.Add(this.NonPrintableCoverYN);
			this.grpPrintableCover.Controls.Add(this.spiralCoverYN);
			this.grpPrintableCover.Controls.Add(this.dynamicSpineYN);
			this.grpPrintableCover.Controls.Add(this.radioButton1);
			this.grpPrintableCover.Controls.Add(this.label8);
			this.grpPrintableCover.Controls.Add(this.printCover);
			this.grpPrintableCover.Controls.Add(this.btnSelectCover);
			this.grpPrintableCover.Controls.Add(this.label13);
			this.grpPrintableCover.Controls.Add(this.coverSizeWidth);
			this.grpPrintableCover.Controls.Add(this.label9);
			this.grpPrintableCover.Controls.Add(this.coverSizeHeight);
			this.grpPrintableCover.Controls.Add(this.dynamicSpinePic);
			this.grpPrintableCover.Location = new System.Drawing.Point(8, 184);
			this.grpPrintableCover.Name = "grpPrintableCover";
			this.grpPrintableCover.Size = new System.Drawing.Size(680, 138);
			this.grpPrintableCover.TabIndex = 16;
			this.grpPrintableCover.TabStop = false;
			this.grpPrintableCover.Text = "Printable cover";
			// 
			// NonPrintableCoverYN
			// 
			this.NonPrintableCoverYN.Location = new System.Drawing.Point(12, 20);
			this.NonPrintableCoverYN.Name = "NonPrintableCoverYN";
			this.NonPrintableCoverYN.Size = new System.Drawing.Size(200, 22);
			this.NonPrintableCoverYN.TabIndex = 17;
			this.NonPrintableCoverYN.TabStop = true;
			this.NonPrintableCoverYN.Text = "No printable cover";
			this.NonPrintableCoverYN.UseVisualStyleBackColor = true;
			this.NonPrintableCoverYN.CheckedChanged += new System.EventHandler(this.CoverType_CheckedChanged);
			// 
			// spiralCoverYN
			// 
			this.spiralCoverYN.Location = new System.Drawing.Point(12, 44);
			this.spiralCoverYN.Name = "spiralCoverYN";
			this.spiralCoverYN.Size = new System.Drawing.Size(200, 22);
			this.spiralCoverYN.TabIndex = 18;
			this.spiralCoverYN.TabStop = true;
			this.spiralCoverYN.Text = "Spiral cover";
			this.spiralCoverYN.UseVisualStyleBackColor = true;
			this.spiralCoverYN.CheckedChanged += new System.EventHandler(this.CoverType_CheckedChanged);
			// 
			// dynamicSpineYN
			// 
			this.dynamicSpineYN.Location = new System.Drawing.Point(12, 68);
			this.dynamicSpineYN.Name = "dynamicSpineYN";
			this.dynamicSpineYN.Size = new System.Drawing.Size(200, 22);
			this.dynamicSpineYN.TabIndex = 19;
			this.dynamicSpineYN.TabStop = true;
			this.dynamicSpineYN.Text = "Cover with dynamic spine";
			this.dynamicSpineYN.UseVisualStyleBackColor = true;
			this.dynamicSpineYN.CheckedChanged += new System.EventHandler(this.CoverType_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(12, 92);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(200, 22);
			this.radioButton1.TabIndex = 20;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Multi-part cover";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.CoverType_CheckedChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(220, 22);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(130, 20);
			this.label8.TabIndex = 21;
			this.label8.Text = "Cover print size:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// printCover
			// 
			this.printCover.Location = new System.Drawing.Point(354, 21);
			this.printCover.Name = "printCover";
			this.printCover.ReadOnly = true;
			this.printCover.Size = new System.Drawing.Size(200, 20);
			this.printCover.TabIndex = 22;
			// 
			// btnSelectCover
			// 
			this.btnSelectCover.Location = new System.Drawing.Point(560, 18);
			this.btnSelectCover.Name = "btnSelectCover";
			this.btnSelectCover.Size = new System.Drawing.Size(80, 24);
			this.btnSelectCover.TabIndex = 23;
			this.btnSelectCover.Text = "Select...";
			this.btnSelectCover.UseVisualStyleBackColor = true;
			this.btnSelectCover.Click += new System.EventHandler(this.btnSelectCover_Click);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(220, 50);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(130, 20);
			this.label13.TabIndex = 24;
			this.label13.Text = "Printed cover width:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// coverSizeWidth
			// 
			this.coverSizeWidth.Location = new System.Drawing.Point(354, 49);
			this.coverSizeWidth.Name = "coverSizeWidth";
			this.coverSizeWidth.ReadOnly = true;
			this.coverSizeWidth.Size = new System.Drawing.Size(200, 20);
			this.coverSizeWidth.TabIndex = 25;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(220, 78);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(130, 20);
			this.label9.TabIndex = 26;
			this.label9.Text = "Printed cover height:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// coverSizeHeight
			// 
			this.coverSizeHeight.Location = new System.Drawing.Point(354, 77);
			this.coverSizeHeight.Name = "coverSizeHeight";
			this.coverSizeHeight.ReadOnly = true;
			this.coverSizeHeight.Size = new System.Drawing.Size(200, 20);
			this.coverSizeHeight.TabIndex = 27;
			// 
			// dynamicSpinePic
			// 
			this.dynamicSpinePic.Location = new System.Drawing.Point(560, 46);
			this.dynamicSpinePic.Name = "dynamicSpinePic";
			this.dynamicSpinePic.Size = new System.Drawing.Size(110, 84);
			this.dynamicSpinePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.dynamicSpinePic.TabIndex = 28;
			this.dynamicSpinePic.TabStop = false;
			// 
			// chkSaddleStitchSeparateCover
			// 
			this.chkSaddleStitchSeparateCover.Location = new System.Drawing.Point(16, 190);
			this.chkSaddleStitchSeparateCover.Name = "chkSaddleStitchSeparateCover";
			this.chkSaddleStitchSeparateCover.Size = new System.Drawing.Size(300, 20);
			this.chkSaddleStitchSeparateCover.TabIndex = 29;
			this.chkSaddleStitchSeparateCover.Text = "Separate cover";
			this.chkSaddleStitchSeparateCover.UseVisualStyleBackColor = true;
			this.chkSaddleStitchSeparateCover.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 332);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(140, 20);
			this.label4.TabIndex = 30;
			this.label4.Text = "Hot folder:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hotFolderCtl
			// 
			this.hotFolderCtl.Location = new System.Drawing.Point(152, 331);
			this.hotFolderCtl.Name = "hotFolderCtl";
			this.hotFolderCtl.Size = new System.Drawing.Size(440, 20);
			this.hotFolderCtl.TabIndex = 31;
			// 
			// selectHotFolderBtn
			// 
			this.selectHotFolderBtn.Location = new System.Drawing.Point(598, 329);
			this.selectHotFolderBtn.Name = "selectHotFolderBtn";
			this.selectHotFolderBtn.Size = new System.Drawing.Size(90, 24);
			this.selectHotFolderBtn.TabIndex = 32;
			this.selectHotFolderBtn.Text = "Browse...";
			this.selectHotFolderBtn.UseVisualStyleBackColor = true;
			this.selectHotFolderBtn.Click += new System.EventHandler(this.btnSelectHotFolder_Click);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 360);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(140, 20);
			this.label19.TabIndex = 33;
			this.label19.Text = "Cover hot folder:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hotFolderCoverCtl
			// 
			this.hotFolderCoverCtl.Location = new System.Drawing.Point(152, 359);
			this.hotFolderCoverCtl.Name = "hotFolderCoverCtl";
			this.hotFolderCoverCtl.Size = new System.Drawing.Size(440, 20);
			this.hotFolderCoverCtl.TabIndex = 34;
			// 
			// selectHotFolderCoverBtn
			// 
			this.selectHotFolderCoverBtn.Location = new System.Drawing.Point(598, 357);
			this.selectHotFolderCoverBtn.Name = "selectHotFolderCoverBtn";
			this.selectHotFolderCoverBtn.Size = new System.Drawing.Size(90, 24);
			this.selectHotFolderCoverBtn.TabIndex = 35;
			this.selectHotFolderCoverBtn.Text = "Browse...";
			this.selectHotFolderCoverBtn.UseVisualStyleBackColor = true;
			this.selectHotFolderCoverBtn.Click += new System.EventHandler(this.btnSelectHotFolderCover_Click);
			// 
			// backCoverHotFolderLabelCtl
			// 
			this.backCoverHotFolderLabelCtl.Location = new System.Drawing.Point(8, 388);
			this.backCoverHotFolderLabelCtl.Name = "backCoverHotFolderLabelCtl";
			this.backCoverHotFolderLabelCtl.Size = new System.Drawing.Size(140, 20);
			this.backCoverHotFolderLabelCtl.TabIndex = 36;
			this.backCoverHotFolderLabelCtl.Text = "Back cover hot folder:";
			this.backCoverHotFolderLabelCtl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hotFolderbackCoverCtl
			// 
			this.hotFolderbackCoverCtl.Location = new System.Drawing.Point(152, 387);
			this.hotFolderbackCoverCtl.Name = "hotFolderbackCoverCtl";
			this.hotFolderbackCoverCtl.Size = new System.Drawing.Size(440, 20);
			this.hotFolderbackCoverCtl.TabIndex = 37;
			// 
			// selectHotFolderBackCoverBtn
			// 
			this.selectHotFolderBackCoverBtn.Location = new System.Drawing.Point(598, 385);
			this.selectHotFolderBackCoverBtn.Name = "selectHotFolderBackCoverBtn";
			this.selectHotFolderBackCoverBtn.Size = new System.Drawing.Size(90, 24);
			this.selectHotFolderBackCoverBtn.TabIndex = 38;
			this.selectHotFolderBackCoverBtn.Text = "Browse...";
			this.selectHotFolderBackCoverBtn.UseVisualStyleBackColor = true;
			this.selectHotFolderBackCoverBtn.Click += new System.EventHandler(this.btnSelectHotFolderBackCover_Click);
			// 
			// separateBackCoverPdfCtl
			// 
			this.separateBackCoverPdfCtl.Location = new System.Drawing.Point(152, 414);
			this.separateBackCoverPdfCtl.Name = "separateBackCoverPdfCtl";
			this.separateBackCoverPdfCtl.Size = new System.Drawing.Size(300, 20);
			this.separateBackCoverPdfCtl.TabIndex = 39;
			this.separateBackCoverPdfCtl.Text = "Separate back cover PDF";
			this.separateBackCoverPdfCtl.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.doubleCoverPreviewCtl);
			this.panel2.Controls.Add(this.leftCoverPreviewCtl);
			this.panel2.Controls.Add(this.rightCoverPreviewCtl);
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Location = new System.Drawing.Point(8, 6);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 300);
			this.panel2.TabIndex = 0;
			// 
			// doubleCoverPreviewCtl
			// 
			this.doubleCoverPreviewCtl.Location = new System.Drawing.Point(0, 0);
			this.doubleCoverPreviewCtl.Name = "doubleCoverPreviewCtl";
			this.doubleCoverPreviewCtl.Size = new System.Drawing.Size(438, 298);
			this.doubleCoverPreviewCtl.TabIndex = 1;
			this.doubleCoverPreviewCtl.TabStop = false;
			this.doubleCoverPreviewCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.doubleCoverPreviewCtl_Paint);
			// 
			// leftCoverPreviewCtl
			// 
			this.leftCoverPreviewCtl.Location = new System.Drawing.Point(0, 0);
			this.leftCoverPreviewCtl.Name = "leftCoverPreviewCtl";
			this.leftCoverPreviewCtl.Size = new System.Drawing.Size(219, 298);
			this.leftCoverPreviewCtl.TabIndex = 2;
			this.leftCoverPreviewCtl.TabStop = false;
			this.leftCoverPreviewCtl.Visible = false;
			this.leftCoverPreviewCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.leftCoverPreviewCtl_Paint);
			// 
			// rightCoverPreviewCtl
			// 
			this.rightCoverPreviewCtl.Location = new System.Drawing.Point(219, 0);
			this.rightCoverPreviewCtl.Name = "rightCoverPreviewCtl";
			this.rightCoverPreviewCtl.Size = new System.Drawing.Size(219, 298);
			this.rightCoverPreviewCtl.TabIndex = 3;
			this.rightCoverPreviewCtl.TabStop = false;
			this.rightCoverPreviewCtl.Visible = false;
			this.rightCoverPreviewCtl.Paint += new System.Windows.Forms.PaintEventHandler(this.rightCoverPreviewCtl_Paint);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(438, 298);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// coverMarginBtn
			// 
			this.coverMarginBtn.Location = new System.Drawing.Point(460, 6);
			this.coverMarginBtn.Name = "coverMarginBtn";
			this.coverMarginBtn.Size = new System.Drawing.Size(228, 26);
			this.coverMarginBtn.TabIndex = 5;
			this.coverMarginBtn.Text = "Cover size and margins...";
			this.coverMarginBtn.UseVisualStyleBackColor = true;
			this.coverMarginBtn.Click += new System.EventHandler(this.coverMarginBtn_Click);
			// 
			// coverMarginTextBtn
			// 
			this.coverMarginTextBtn.Location = new System.Drawing.Point(460, 38);
			this.coverMarginTextBtn.Name = "coverMarginTextBtn";
			this.coverMarginTextBtn.Size = new System.Drawing.Size(228, 26);
			this.coverMarginTextBtn.TabIndex = 6;
			this.coverMarginTextBtn.Text = "Cover margin text...";
			this.coverMarginTextBtn.UseVisualStyleBackColor = true;
			this.coverMarginTextBtn.Click += new System.EventHandler(this.coverMarginTextBtn_Click);
			// 
			// coverSafeAreaBtn
			// 
			this.coverSafeAreaBtn.Location = new System.Drawing.Point(460, 70);
			this.coverSafeAreaBtn.Name = "coverSafeAreaBtn";
			this.coverSafeAreaBtn.Size = new System.Drawing.Size(228, 26);
			this.coverSafeAreaBtn.TabIndex = 7;
			this.coverSafeAreaBtn.Text = "Cover safe area...";
			this.coverSafeAreaBtn.UseVisualStyleBackColor = true;
			this.coverSafeAreaBtn.Click += new System.EventHandler(this.coverSafeAreaBtn_Click);
			// 
			// btnCoverMark
			// 
			this.btnCoverMark.Location = new System.Drawing.Point(460, 102);
			this.btnCoverMark.Name = "btnCoverMark";
			this.btnCoverMark.Size = new System.Drawing.Size(228, 26);
			this.btnCoverMark.TabIndex = 8;
			this.btnCoverMark.Text = "Cover marks...";
			this.btnCoverMark.UseVisualStyleBackColor = true;
			this.btnCoverMark.Click += new System.EventHandler(this.btnCoverMark_Click);
			// 
			// coverCutToHalfCtl
			// 
			this.coverCutToHalfCtl.Enabled = false;
			this.coverCutToHalfCtl.Location = new System.Drawing.Point(460, 136);
			this.coverCutToHalfCtl.Name = "coverCutToHalfCtl";
			this.coverCutToHalfCtl.Size = new System.Drawing.Size(228, 20);
			this.coverCutToHalfCtl.TabIndex = 9;
			this.coverCutToHalfCtl.Text = "Cut cover to half";
			this.coverCutToHalfCtl.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 312);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(200, 18);
			this.label12.TabIndex = 10;
			this.label12.Text = "External covers:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// externalCoverList
			// 
			this.externalCoverList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3});
			this.externalCoverList.FullRowSelect = true;
			this.externalCoverList.HideSelection = false;
			this.externalCoverList.Location = new System.Drawing.Point(8, 332);
			this.externalCoverList.Name = "externalCoverList";
			this.externalCoverList.Size = new System.Drawing.Size(560, 116);
			this.externalCoverList.SmallImageList = this.externalCoverImageList;
			this.externalCoverList.TabIndex = 11;
			this.externalCoverList.UseCompatibleStateImageBehavior = false;
			this.externalCoverList.View = System.Windows.Forms.View.Details;
			this.externalCoverList.DoubleClick += new System.EventHandler(this.externalCoverList_DoubleClick);
			// 
			// btnAddExternalCover
			// 
			this.btnAddExternalCover.Location = new System.Drawing.Point(576, 332);
			this.btnAddExternalCover.Name = "btnAddExternalCover";
			this.btnAddExternalCover.Size = new System.Drawing.Size(112, 26);
			this.btnAddExternalCover.TabIndex = 12;
			this.btnAddExternalCover.Text = "Add...";
			this.btnAddExternalCover.UseVisualStyleBackColor = true;
			this.btnAddExternalCover.Click += new System.EventHandler(this.btnAddExternalCover_Click);
			// 
			// btnDeleteExternalCover
			// 
			this.btnDeleteExternalCover.Location = new System.Drawing.Point(576, 364);
			this.btnDeleteExternalCover.Name = "btnDeleteExternalCover";
			this.btnDeleteExternalCover.Size = new System.Drawing.Size(112, 26);
			this.btnDeleteExternalCover.TabIndex = 13;
			this.btnDeleteExternalCover.Text = "Delete";
			this.btnDeleteExternalCover.UseVisualStyleBackColor = true;
			this.btnDeleteExternalCover.Click += new System.EventHandler(this.btnDeleteExternalCover_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Material";
			this.columnHeader2.Width = 250;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Color";
			this.columnHeader3.Width = 250;
			// 
			// externalCoverImageList
			// 
			this.externalCoverImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.externalCoverImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.externalCoverImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// newTemplateYNCtl
			// 
			this.newTemplateYNCtl.Location = new System.Drawing.Point(12, 12);
			this.newTemplateYNCtl.Name = "newTemplateYNCtl";
			this.newTemplateYNCtl.Size = new System.Drawing.Size(300, 22);
			this.newTemplateYNCtl.TabIndex = 0;
			this.newTemplateYNCtl.TabStop = true;
			this.newTemplateYNCtl.Text = "New template set";
			this.newTemplateYNCtl.UseVisualStyleBackColor = true;
			this.newTemplateYNCtl.CheckedChanged += new System.EventHandler(this.newTemplateYNCtl_CheckedChanged);
			// 
			// createTemplateFromYNCtl
			// 
			this.createTemplateFromYNCtl.Location = new System.Drawing.Point(12, 40);
			this.createTemplateFromYNCtl.Name = "createTemplateFromYNCtl";
			this.createTemplateFromYNCtl.Size = new System.Drawing.Size(300, 22);
			this.createTemplateFromYNCtl.TabIndex = 1;
			this.createTemplateFromYNCtl.TabStop = true;
			this.createTemplateFromYNCtl.Text = "Create template set from:";
			this.createTemplateFromYNCtl.UseVisualStyleBackColor = true;
			this.createTemplateFromYNCtl.CheckedChanged += new System.EventHandler(this.createTemplateFromYN_CheckedChanged);
			// 
			// selectTemplateFrom
			// 
			this.selectTemplateFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.selectTemplateFrom.FormattingEnabled = true;
			this.selectTemplateFrom.Location = new System.Drawing.Point(32, 68);
			this.selectTemplateFrom.Name = "selectTemplateFrom";
			this.selectTemplateFrom.Size = new System.Drawing.Size(300, 21);
			this.selectTemplateFrom.TabIndex = 2;
			// 
			// OnlyProportionalTemplatesYN
			// 
			this.OnlyProportionalTemplatesYN.Location = new System.Drawing.Point(32, 96);
			this.OnlyProportionalTemplatesYN.Name = "OnlyProportionalTemplatesYN";
			this.OnlyProportionalTemplatesYN.Size = new System.Drawing.Size(300, 20);
			this.OnlyProportionalTemplatesYN.TabIndex = 3;
			this.OnlyProportionalTemplatesYN.Text = "Only proportional template sets";
			this.OnlyProportionalTemplatesYN.UseVisualStyleBackColor = true;
			this.OnlyProportionalTemplatesYN.CheckedChanged += new System.EventHandler(this.OnlyProportionalTemplatesYN_CheckedChanged);
			// 
			// templateStretchGrp
			// 
			this.templateStretchGrp.Controls.Add(this.strechYNCtl);
			this.templateStretchGrp.Controls.Add(this.keepProportionsSameYNCtl);
			this.templateStretchGrp.Controls.Add(this.placePictureInTheMiddleYNCtl);
			this.templateStretchGrp.Location = new System.Drawing.Point(12, 126);
			this.templateStretchGrp.Name = "templateStretchGrp";
			this.templateStretchGrp.Size = new System.Drawing.Size(320, 110);
			this.templateStretchGrp.TabIndex = 4;
			this.templateStretchGrp.TabStop = false;
			this.templateStretchGrp.Text = "Template elements";
			// 
			// strechYNCtl
			// 
			this.strechYNCtl.Checked = true;
			this.strechYNCtl.Location = new System.Drawing.Point(12, 22);
			this.strechYNCtl.Name = "strechYNCtl";
			this.strechYNCtl.Size = new System.Drawing.Size(290, 22);
			this.strechYNCtl.TabIndex = 5;
			this.strechYNCtl.TabStop = true;
			this.strechYNCtl.Text = "Stretch";
			this.strechYNCtl.UseVisualStyleBackColor = true;
			this.strechYNCtl.CheckedChanged += new System.EventHandler(this.strechYNCtl_CheckedChanged);
			// 
			// keepProportionsSameYNCtl
			// 
			this.keepProportionsSameYNCtl.Location = new System.Drawing.Point(12, 48);
			this.keepProportionsSameYNCtl.Name = "keepProportionsSameYNCtl";
			this.keepProportionsSameYNCtl.Size = new System.Drawing.Size(290, 22);
			this.keepProportionsSameYNCtl.TabIndex = 6;
			this.keepProportionsSameYNCtl.TabStop = true;
			this.keepProportionsSameYNCtl.Text = "Keep proportions";
			this.keepProportionsSameYNCtl.UseVisualStyleBackColor = true;
			this.keepProportionsSameYNCtl.CheckedChanged += new System.EventHandler(this.strechYNCtl_CheckedChanged);
			// 
			// placePictureInTheMiddleYNCtl
			// 
			this.placePictureInTheMiddleYNCtl.Location = new System.Drawing.Point(12, 74);
			this.placePictureInTheMiddleYNCtl.Name = "placePictureInTheMiddleYNCtl";
			this.placePictureInTheMiddleYNCtl.Size = new System.Drawing.Size(290, 22);
			this.placePictureInTheMiddleYNCtl.TabIndex = 7;
			this.placePictureInTheMiddleYNCtl.TabStop = true;
			this.placePictureInTheMiddleYNCtl.Text = "Place in the middle";
			this.placePictureInTheMiddleYNCtl.UseVisualStyleBackColor = true;
			this.placePictureInTheMiddleYNCtl.CheckedChanged += new System.EventHandler(this.strechYNCtl_CheckedChanged);
			// 
			// previewStretchPic
			// 
			this.previewStretchPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.previewStretchPic.Location = new System.Drawing.Point(350, 12);
			this.previewStretchPic.Name = "previewStretchPic";
			this.previewStretchPic.Size = new System.Drawing.Size(330, 224);
			this.previewStretchPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.previewStretchPic.TabIndex = 8;
			this.previewStretchPic.TabStop = false;
			// 
			// DefineAlbumTypeDLG
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(720, 534);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefineAlbumTypeDLG";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Define album type";
			this.Load += new System.EventHandler(this.DefineAlbumTypeDLG_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabControl1.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.albumImageCtl)).EndInit();
			this.editingModeGroup.ResumeLayout(false);
			this.editingModeGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editingModePicture)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previewLeftCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previewRightCtl)).EndInit();
			this.grpPrintableCover.ResumeLayout(false);
			this.grpPrintableCover.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dynamicSpinePic)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.doubleCoverPreviewCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftCoverPreviewCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightCoverPreviewCtl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.templateStretchGrp.ResumeLayout(false);
			this.templateStretchGrp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewStretchPic)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
