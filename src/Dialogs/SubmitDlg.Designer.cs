namespace AlbumMaker.Dialogs
{
	partial class SubmitDlg
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pboxLogo = new System.Windows.Forms.PictureBox();
			this.pboxTop = new System.Windows.Forms.PictureBox();
			this.pnlButtons = new AlbumMaker.Controls.MirroredPanel();
			this.label23 = new System.Windows.Forms.Label();
			this.lblAlbumDescription = new System.Windows.Forms.Label();
			this.progressCtrl1 = new TelbeLia.Controls.ProgressCtrl();
			this.btnPrev = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnNext = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.btnHelp = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.pboxButtonsBackground = new System.Windows.Forms.PictureBox();
			this.wizardCtrl1 = new TelbeLia.Controls.WizardCtrl();
			this.wizardCtrlPanel1 = new TelbeLia.Controls.WizardCtrlPanel();
			this.wizardCtrlPanel2 = new TelbeLia.Controls.WizardCtrlPanel();
			this.wizardCtrlPanel3 = new TelbeLia.Controls.WizardCtrlPanel();
			this.wizardCtrlPanel4 = new TelbeLia.Controls.WizardCtrlPanel();
			this.wizardCtrlPanel5 = new TelbeLia.Controls.WizardCtrlPanel();
			this.wizardCtrlPanel6 = new TelbeLia.Controls.WizardCtrlPanel();
			this.pboxBottom = new System.Windows.Forms.PictureBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.chkDontShowExplanationScreen = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listViewAlbumPages = new TelbeLia.Controls.TelbeLiaListView();
			this.btnView = new TelbeLia.Controls.ImagePushButtonCtrl();
			this.label1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblAlbum = new System.Windows.Forms.Label();
			this.lblAlbumType = new System.Windows.Forms.Label();
			this.lblAlbumTypePrice = new System.Windows.Forms.Label();
			this.lblAlbumCover = new System.Windows.Forms.Label();
			this.cmbAlbumCover = new System.Windows.Forms.ComboBox();
			this.lblAlbumCoverPrice = new System.Windows.Forms.Label();
			this.lblColorCorrection = new System.Windows.Forms.Label();
			this.cmbColorCorrection = new System.Windows.Forms.ComboBox();
			this.lblColorCorrectionPrice = new System.Windows.Forms.Label();
			this.lblFinishing = new System.Windows.Forms.Label();
			this.cmbFinishing = new System.Windows.Forms.ComboBox();
			this.lblFinishingPrice = new System.Windows.Forms.Label();
			this.lblAlbumPriceCaption = new System.Windows.Forms.Label();
			this.lblAlbumPrice = new System.Windows.Forms.Label();
			this.lblCopies = new System.Windows.Forms.Label();
			this.numCopies = new System.Windows.Forms.NumericUpDown();
			this.lblCopiesPrice = new System.Windows.Forms.Label();
			this.chkOrderCd = new System.Windows.Forms.CheckBox();
			this.txtCdCount = new System.Windows.Forms.TextBox();
			this.lblOrderCdPrice = new System.Windows.Forms.Label();
			this.lblOrderPriceCaption = new System.Windows.Forms.Label();
			this.lblOrderPrice = new System.Windows.Forms.Label();
			this.lblTaxes = new System.Windows.Forms.Label();
			this.lstvTaxes = new System.Windows.Forms.ListView();
			this.clmnTaxName = new System.Windows.Forms.ColumnHeader();
			this.clmnTaxValue = new System.Windows.Forms.ColumnHeader();
			this.lblOrderPriceIncludingTaxesCaption = new System.Windows.Forms.Label();
			this.lblOrderPriceIncludingTaxes = new System.Windows.Forms.Label();
			this.lblDiscountsWarning = new System.Windows.Forms.Label();
			this.lblPriceList = new TelbeLia.Controls.ImageLabelCtrl();
			this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
			this.pboxAlbumCover = new System.Windows.Forms.PictureBox();
			this.lblComment = new System.Windows.Forms.Label();
			this.txtComment = new System.Windows.Forms.TextBox();
			this.pnlContactDetails = new AlbumMaker.Controls.MirroredPanel();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.tlpContactDetails = new System.Windows.Forms.TableLayoutPanel();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.lblAsteriskFirstName = new System.Windows.Forms.Label();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.cmbTitel = new System.Windows.Forms.ComboBox();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.lblAsteriskLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblBirthDate = new System.Windows.Forms.Label();
			this.lblAsteriskBirthDate = new System.Windows.Forms.Label();
			this.dtpBirthDate = new System.Windows.Forms.DateTimePicker();
			this.lblPhone1 = new System.Windows.Forms.Label();
			this.lblAsteriskPhone1 = new System.Windows.Forms.Label();
			this.txtPhone1 = new System.Windows.Forms.TextBox();
			this.lblPhone2 = new System.Windows.Forms.Label();
			this.lblAsteriskPhone2 = new System.Windows.Forms.Label();
			this.txtPhone2 = new System.Windows.Forms.TextBox();
			this.lblEMail = new System.Windows.Forms.Label();
			this.lblAsteriskEMail = new System.Windows.Forms.Label();
			this.txtEMail = new System.Windows.Forms.TextBox();
			this.lblStreet = new System.Windows.Forms.Label();
			this.lblAsteriskStreet = new System.Windows.Forms.Label();
			this.txtStreet = new System.Windows.Forms.TextBox();
			this.lblNeighborhood = new System.Windows.Forms.Label();
			this.lblAsteriskNeighborhood = new System.Windows.Forms.Label();
			this.txtNeighborhood = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblAsteriskCity = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblZipCode = new System.Windows.Forms.Label();
			this.lblAsteriskZipCode = new System.Windows.Forms.Label();
			this.txtZipCode = new System.Windows.Forms.TextBox();
			this.lblState = new System.Windows.Forms.Label();
			this.lblAsteriskState = new System.Windows.Forms.Label();
			this.txtState = new System.Windows.Forms.TextBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.lblAsteriskCountry = new System.Windows.Forms.Label();
			this.cmbCountry = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pnlSendingOrder = new AlbumMaker.Controls.MirroredPanel();
			this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.radInternetOrder = new System.Windows.Forms.RadioButton();
			this.pboxWebOrderIcon = new System.Windows.Forms.PictureBox();
			this.lblInternetOrderComment = new System.Windows.Forms.Label();
			this.radCDOrder = new System.Windows.Forms.RadioButton();
			this.pboxCDOrderIcon = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label25 = new System.Windows.Forms.Label();
			this.radOrderShipment = new System.Windows.Forms.RadioButton();
			this.radOrderSelfPickup = new System.Windows.Forms.RadioButton();
			this.tlpShipment = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.lblShipShipmentTag = new System.Windows.Forms.Label();
			this.cmbShipment = new System.Windows.Forms.ComboBox();
			this.lblCopiesCount = new System.Windows.Forms.Label();
			this.lblShipCopyes = new System.Windows.Forms.Label();
			this.lblShipAsteriskCopyes = new System.Windows.Forms.Label();
			this.cmbShipCopyes = new System.Windows.Forms.ComboBox();
			this.lblShipmentMethod = new System.Windows.Forms.Label();
			this.lblAsteriskShipmentMethod = new System.Windows.Forms.Label();
			this.cmbShipmentMethod = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.lblShipFirstName = new System.Windows.Forms.Label();
			this.lblShipAsteriskFirstName = new System.Windows.Forms.Label();
			this.txtShipFirstName = new System.Windows.Forms.TextBox();
			this.lblShipLastName = new System.Windows.Forms.Label();
			this.lblShipAsteriskLastName = new System.Windows.Forms.Label();
			this.txtShipLastName = new System.Windows.Forms.TextBox();
			this.lblShipPhone1 = new System.Windows.Forms.Label();
			this.lblShipAsteriskPhone1 = new System.Windows.Forms.Label();
			this.txtShipPhone1 = new System.Windows.Forms.TextBox();
			this.lblShipPhone2 = new System.Windows.Forms.Label();
			this.lblShipAsteriskPhtone2 = new System.Windows.Forms.Label();
			this.txtShipPhone2 = new System.Windows.Forms.TextBox();
			this.lblShipEMail = new System.Windows.Forms.Label();
			this.lblShipAsteriskEMail = new System.Windows.Forms.Label();
			this.txtShipEMail = new System.Windows.Forms.TextBox();
			this.lblShipStreet = new System.Windows.Forms.Label();
			this.lblShipAsteriskStreet = new System.Windows.Forms.Label();
			this.txtShipStreet = new System.Windows.Forms.TextBox();
			this.lblShipNeighborhood = new System.Windows.Forms.Label();
			this.txtShipNeighborhood = new System.Windows.Forms.TextBox();
			this.lblShipCity = new System.Windows.Forms.Label();
			this.lblShipAsteriskCity = new System.Windows.Forms.Label();
			this.txtShipCity = new System.Windows.Forms.TextBox();
			this.lblShipZipCode = new System.Windows.Forms.Label();
			this.lblShipAsteriskZipCode = new System.Windows.Forms.Label();
			this.txtShipZipCode = new System.Windows.Forms.TextBox();
			this.lblShipState = new System.Windows.Forms.Label();
			this.lblShipAsteriskState = new System.Windows.Forms.Label();
			this.txtShipState = new System.Windows.Forms.TextBox();
			this.lblShipCountry = new System.Windows.Forms.Label();
			this.lblShipAsteriskCountry = new System.Windows.Forms.Label();
			this.cmbShipCountry = new System.Windows.Forms.ComboBox();
			this.tlpSelfPickupPoints = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.label28 = new System.Windows.Forms.Label();
			this.cmbSelfPickupPointsTabes = new System.Windows.Forms.ComboBox();
			this.ltvPickupPoints = new System.Windows.Forms.ListView();
			this.ltvSelectedPickupPoint = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlPayment = new AlbumMaker.Controls.MirroredPanel();
			this.tlpPayment = new System.Windows.Forms.TableLayoutPanel();
			this.lblOrderPaymentCaption = new System.Windows.Forms.Label();
			this.radPhonePayment = new System.Windows.Forms.RadioButton();
			this.pboxPhonePaymentIcon = new System.Windows.Forms.PictureBox();
			this.radCreditCardPayment = new System.Windows.Forms.RadioButton();
			this.pboxCreditCardPaymentIcon = new System.Windows.Forms.PictureBox();
			this.lblExplain = new System.Windows.Forms.Label();
			this.pnlCreditCardDetails = new AlbumMaker.Controls.MirroredPanel();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.label48 = new System.Windows.Forms.Label();
			this.txtCreditCardNumber = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			this.cmbExpDateMonth = new System.Windows.Forms.ComboBox();
			this.cmbExtDateYear = new System.Windows.Forms.ComboBox();
			this.lblFinalPriceCaption = new System.Windows.Forms.Label();
			this.tlpFinalPrice = new System.Windows.Forms.TableLayoutPanel();
			this.lblFinOrderPriceCaption = new System.Windows.Forms.Label();
			this.lblFinOrderPrice = new System.Windows.Forms.Label();
			this.lblFinTaxes = new System.Windows.Forms.Label();
			this.lstvFinTaxes = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lblFinOrderPriceIncludingTaxesCaption = new System.Windows.Forms.Label();
			this.lblFinOrderPriceIncludingTaxes = new System.Windows.Forms.Label();
			this.lblFinShipmentPriceCaption = new System.Windows.Forms.Label();
			this.lblFinShipmentPrice = new System.Windows.Forms.Label();
			this.lblFinTotalPriceCaption = new System.Windows.Forms.Label();
			this.lblFinTotalPrice = new System.Windows.Forms.Label();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.lblPriceList2 = new TelbeLia.Controls.ImageLabelCtrl();
			this.lblShipPriceList = new TelbeLia.Controls.ImageLabelCtrl();
			this.webBrowser2 = new System.Windows.Forms.WebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).BeginInit();
			this.wizardCtrl1.SuspendLayout();
			this.wizardCtrlPanel1.SuspendLayout();
			this.wizardCtrlPanel2.SuspendLayout();
			this.wizardCtrlPanel3.SuspendLayout();
			this.wizardCtrlPanel4.SuspendLayout();
			this.wizardCtrlPanel5.SuspendLayout();
			this.wizardCtrlPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
			this.tableLayoutPanel16.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCopies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPriceList)).BeginInit();
			this.tableLayoutPanel15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxAlbumCover)).BeginInit();
			this.pnlContactDetails.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			this.tlpContactDetails.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.pnlSendingOrder.SuspendLayout();
			this.tableLayoutPanel14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxWebOrderIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxCDOrderIcon)).BeginInit();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tlpShipment.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tlpSelfPickupPoints.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.pnlPayment.SuspendLayout();
			this.tlpPayment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxPhonePaymentIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxCreditCardPaymentIcon)).BeginInit();
			this.pnlCreditCardDetails.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this.tableLayoutPanel12.SuspendLayout();
			this.tlpFinalPrice.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblPriceList2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblShipPriceList)).BeginInit();
			this.SuspendLayout();
			// 
			// toolTip
			// 
			// 
			// pboxLogo
			// 
			this.pboxLogo.BackColor = System.Drawing.Color.White;
			this.pboxLogo.Location = new System.Drawing.Point(8, 9);
			this.pboxLogo.Name = "pboxLogo";
			this.pboxLogo.Size = new System.Drawing.Size(234, 59);
			this.pboxLogo.TabIndex = 0;
			this.pboxLogo.TabStop = false;
			// 
			// pboxTop
			// 
			this.pboxTop.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.pboxTop.Location = new System.Drawing.Point(0, 0);
			this.pboxTop.Name = "pboxTop";
			this.pboxTop.Size = new System.Drawing.Size(980, 76);
			this.pboxTop.TabIndex = 1;
			this.pboxTop.TabStop = false;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.Controls.Add(this.label23);
			this.pnlButtons.Controls.Add(this.lblAlbumDescription);
			this.pnlButtons.Controls.Add(this.progressCtrl1);
			this.pnlButtons.Controls.Add(this.btnPrev);
			this.pnlButtons.Controls.Add(this.btnNext);
			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Controls.Add(this.pboxButtonsBackground);
			this.pnlButtons.Location = new System.Drawing.Point(0, 76);
			this.pnlButtons.MinimumSize = new System.Drawing.Size(980, 61);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(980, 61);
			this.pnlButtons.TabIndex = 2;
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.Transparent;
			this.label23.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label23.Location = new System.Drawing.Point(7, 18);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(122, 25);
			this.label23.TabIndex = 0;
			this.label23.Text = "Album name";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAlbumDescription
			// 
			this.lblAlbumDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblAlbumDescription.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlbumDescription.Location = new System.Drawing.Point(130, 18);
			this.lblAlbumDescription.Name = "lblAlbumDescription";
			this.lblAlbumDescription.Size = new System.Drawing.Size(400, 25);
			this.lblAlbumDescription.TabIndex = 1;
			this.lblAlbumDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressCtrl1
			// 
			this.progressCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.progressCtrl1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.progressCtrl1.Increment = 1;
			this.progressCtrl1.Location = new System.Drawing.Point(560, 8);
			this.progressCtrl1.Maximum = 6;
			this.progressCtrl1.Minimum = 1;
			this.progressCtrl1.Name = "progressCtrl1";
			this.progressCtrl1.Size = new System.Drawing.Size(180, 46);
			this.progressCtrl1.TabIndex = 2;
			this.progressCtrl1.Value = 1;
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnPrev.BackColor = System.Drawing.Color.Transparent;
			this.btnPrev.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnPrev.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnPrev.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnPrev.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPrev.Location = new System.Drawing.Point(752, 16);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.Size = new System.Drawing.Size(70, 28);
			this.btnPrev.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnPrev.TabIndex = 3;
			this.btnPrev.TabStop = false;
			this.btnPrev.Text = "Previous";
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnNext.BackColor = System.Drawing.Color.Transparent;
			this.btnNext.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnNext.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnNext.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnNext.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnNext.Location = new System.Drawing.Point(828, 16);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(70, 28);
			this.btnNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnNext.TabIndex = 4;
			this.btnNext.TabStop = false;
			this.btnNext.Text = "Next";
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnHelp.BackColor = System.Drawing.Color.Transparent;
			this.btnHelp.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnHelp.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnHelp.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnHelp.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnHelp.Location = new System.Drawing.Point(904, 16);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(66, 28);
			this.btnHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnHelp.TabIndex = 5;
			this.btnHelp.TabStop = false;
			this.btnHelp.Text = "Help";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pboxButtonsBackground
			// 
			this.pboxButtonsBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pboxButtonsBackground.Location = new System.Drawing.Point(0, 0);
			this.pboxButtonsBackground.Name = "pboxButtonsBackground";
			this.pboxButtonsBackground.Size = new System.Drawing.Size(980, 61);
			this.pboxButtonsBackground.TabIndex = 6;
			this.pboxButtonsBackground.TabStop = false;
			// 
			// wizardCtrl1
			// 
			this.wizardCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel1);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel2);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel3);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel4);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel5);
			this.wizardCtrl1.Controls.Add(this.wizardCtrlPanel6);
			this.wizardCtrl1.Location = new System.Drawing.Point(0, 138);
			this.wizardCtrl1.Name = "wizardCtrl1";
			this.wizardCtrl1.NextButton = this.btnNext;
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel1);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel2);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel3);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel4);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel5);
			this.wizardCtrl1.Panels.Add(this.wizardCtrlPanel6);
			this.wizardCtrl1.PrevButton = this.btnPrev;
			this.wizardCtrl1.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrl1.TabIndex = 3;
			this.wizardCtrl1.Finish += new TelbeLia.Controls.WizardCtrl.FinishEventHanler(this.wizardCtrl1_Finish);
			this.wizardCtrl1.PanelChanged += new TelbeLia.Controls.WizardCtrl.PanelChangedEventHanler(this.wizardCtrl1_PanelChanged);
			this.wizardCtrl1.PanelChanging += new TelbeLia.Controls.WizardCtrl.PanelChangingEventHanler(this.wizardCtrl1_PanelChanging);
			// 
			// wizardCtrlPanel1
			// 
			this.wizardCtrlPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel1.Controls.Add(this.webBrowser1);
			this.wizardCtrlPanel1.Controls.Add(this.chkDontShowExplanationScreen);
			this.wizardCtrlPanel1.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel1.Name = "wizardCtrlPanel1";
			this.wizardCtrlPanel1.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel1.TabIndex = 0;
			// 
			// wizardCtrlPanel2
			// 
			this.wizardCtrlPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel2.Controls.Add(this.label2);
			this.wizardCtrlPanel2.Controls.Add(this.listViewAlbumPages);
			this.wizardCtrlPanel2.Controls.Add(this.btnView);
			this.wizardCtrlPanel2.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel2.Name = "wizardCtrlPanel2";
			this.wizardCtrlPanel2.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel2.TabIndex = 1;
			// 
			// wizardCtrlPanel3
			// 
			this.wizardCtrlPanel3.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel3.Controls.Add(this.label1);
			this.wizardCtrlPanel3.Controls.Add(this.tableLayoutPanel16);
			this.wizardCtrlPanel3.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel3.Name = "wizardCtrlPanel3";
			this.wizardCtrlPanel3.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel3.TabIndex = 2;
			// 
			// wizardCtrlPanel4
			// 
			this.wizardCtrlPanel4.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel4.Controls.Add(this.pnlContactDetails);
			this.wizardCtrlPanel4.Controls.Add(this.pnlSendingOrder);
			this.wizardCtrlPanel4.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel4.Name = "wizardCtrlPanel4";
			this.wizardCtrlPanel4.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel4.TabIndex = 3;
			// 
			// wizardCtrlPanel5
			// 
			this.wizardCtrlPanel5.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel5.Controls.Add(this.tableLayoutPanel4);
			this.wizardCtrlPanel5.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel5.Name = "wizardCtrlPanel5";
			this.wizardCtrlPanel5.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel5.TabIndex = 4;
			// 
			// wizardCtrlPanel6
			// 
			this.wizardCtrlPanel6.BackColor = System.Drawing.SystemColors.Control;
			this.wizardCtrlPanel6.Controls.Add(this.webBrowser2);
			this.wizardCtrlPanel6.Location = new System.Drawing.Point(0, 0);
			this.wizardCtrlPanel6.Name = "wizardCtrlPanel6";
			this.wizardCtrlPanel6.Size = new System.Drawing.Size(980, 508);
			this.wizardCtrlPanel6.TabIndex = 5;
			// 
			// pboxBottom
			// 
			this.pboxBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.pboxBottom.Location = new System.Drawing.Point(0, 647);
			this.pboxBottom.Name = "pboxBottom";
			this.pboxBottom.Size = new System.Drawing.Size(980, 18);
			this.pboxBottom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pboxBottom.TabIndex = 4;
			this.pboxBottom.TabStop = false;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.webBrowser1.Location = new System.Drawing.Point(7, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(967, 480);
			this.webBrowser1.TabIndex = 0;
			// 
			// chkDontShowExplanationScreen
			// 
			this.chkDontShowExplanationScreen.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.chkDontShowExplanationScreen.AutoSize = true;
			this.chkDontShowExplanationScreen.Location = new System.Drawing.Point(7, 486);
			this.chkDontShowExplanationScreen.Name = "chkDontShowExplanationScreen";
			this.chkDontShowExplanationScreen.TabIndex = 1;
			this.chkDontShowExplanationScreen.Text = "Don\'t show explanation screen";
			this.chkDontShowExplanationScreen.UseVisualStyleBackColor = true;
			this.chkDontShowExplanationScreen.Click += new System.EventHandler(this.chkDontShowExplanationScreen_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(10, 10);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "Album pages";
			// 
			// listViewAlbumPages
			// 
			this.listViewAlbumPages.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.listViewAlbumPages.BackColor = System.Drawing.Color.White;
			this.listViewAlbumPages.Cols = 5;
			this.listViewAlbumPages.DrawLabel = true;
			this.listViewAlbumPages.LabelLineCount = 1;
			this.listViewAlbumPages.Location = new System.Drawing.Point(10, 34);
			this.listViewAlbumPages.Name = "listViewAlbumPages";
			this.listViewAlbumPages.Rows = 2;
			this.listViewAlbumPages.Size = new System.Drawing.Size(960, 430);
			this.listViewAlbumPages.TabIndex = 1;
			// 
			// btnView
			// 
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnView.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnView.ColorActive = System.Drawing.SystemColors.ControlText;
			this.btnView.ColorInactive = System.Drawing.SystemColors.GrayText;
			this.btnView.ColorNormal = System.Drawing.SystemColors.ControlText;
			this.btnView.ColorPushed = System.Drawing.SystemColors.ControlText;
			this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnView.Location = new System.Drawing.Point(10, 474);
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size(193, 24);
			this.btnView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.btnView.TabIndex = 2;
			this.btnView.TabStop = false;
			this.btnView.Text = "Album preview";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(10, 10);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Order details";
			// 
			// tableLayoutPanel16
			// 
			this.tableLayoutPanel16.AutoSize = true;
			this.tableLayoutPanel16.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel16.ColumnCount = 2;
			this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel15, 1, 0);
			this.tableLayoutPanel16.Location = new System.Drawing.Point(10, 34);
			this.tableLayoutPanel16.Name = "tableLayoutPanel16";
			this.tableLayoutPanel16.RowCount = 1;
			this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel16.TabIndex = 1;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.lblAlbum, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumType, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumTypePrice, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumCover, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.cmbAlbumCover, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumCoverPrice, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblColorCorrection, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.cmbColorCorrection, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblColorCorrectionPrice, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblFinishing, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.cmbFinishing, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblFinishingPrice, 2, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumPriceCaption, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblAlbumPrice, 2, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblCopies, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.numCopies, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblCopiesPrice, 2, 5);
			this.tableLayoutPanel2.Controls.Add(this.chkOrderCd, 0, 6);
			this.tableLayoutPanel2.Controls.Add(this.txtCdCount, 1, 6);
			this.tableLayoutPanel2.Controls.Add(this.lblOrderCdPrice, 2, 6);
			this.tableLayoutPanel2.Controls.Add(this.lblOrderPriceCaption, 0, 7);
			this.tableLayoutPanel2.Controls.Add(this.lblOrderPrice, 2, 7);
			this.tableLayoutPanel2.Controls.Add(this.lblTaxes, 0, 8);
			this.tableLayoutPanel2.Controls.Add(this.lstvTaxes, 1, 8);
			this.tableLayoutPanel2.Controls.Add(this.lblOrderPriceIncludingTaxesCaption, 0, 9);
			this.tableLayoutPanel2.Controls.Add(this.lblOrderPriceIncludingTaxes, 2, 9);
			this.tableLayoutPanel2.Controls.Add(this.lblDiscountsWarning, 0, 10);
			this.tableLayoutPanel2.Controls.Add(this.lblPriceList, 0, 11);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 12;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// lblAlbum
			// 
			this.lblAlbum.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbum.AutoSize = true;
			this.lblAlbum.Name = "lblAlbum";
			this.lblAlbum.TabIndex = 3;
			this.lblAlbum.Text = "Album:";
			// 
			// lblAlbumType
			// 
			this.lblAlbumType.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumType.AutoSize = true;
			this.lblAlbumType.Name = "lblAlbumType";
			this.lblAlbumType.TabIndex = 4;
			// 
			// lblAlbumTypePrice
			// 
			this.lblAlbumTypePrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumTypePrice.AutoSize = true;
			this.lblAlbumTypePrice.Name = "lblAlbumTypePrice";
			this.lblAlbumTypePrice.TabIndex = 5;
			// 
			// lblAlbumCover
			// 
			this.lblAlbumCover.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumCover.AutoSize = true;
			this.lblAlbumCover.Name = "lblAlbumCover";
			this.lblAlbumCover.TabIndex = 6;
			this.lblAlbumCover.Text = "Album cover:";
			// 
			// cmbAlbumCover
			// 
			this.cmbAlbumCover.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbAlbumCover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlbumCover.FormattingEnabled = true;
			this.cmbAlbumCover.Name = "cmbAlbumCover";
			this.cmbAlbumCover.Size = new System.Drawing.Size(280, 22);
			this.cmbAlbumCover.TabIndex = 7;
			this.cmbAlbumCover.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// lblAlbumCoverPrice
			// 
			this.lblAlbumCoverPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumCoverPrice.AutoSize = true;
			this.lblAlbumCoverPrice.Name = "lblAlbumCoverPrice";
			this.lblAlbumCoverPrice.TabIndex = 8;
			// 
			// lblColorCorrection
			// 
			this.lblColorCorrection.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblColorCorrection.AutoSize = true;
			this.lblColorCorrection.Name = "lblColorCorrection";
			this.lblColorCorrection.TabIndex = 9;
			this.lblColorCorrection.Text = "Color correction:";
			// 
			// cmbColorCorrection
			// 
			this.cmbColorCorrection.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbColorCorrection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbColorCorrection.FormattingEnabled = true;
			this.cmbColorCorrection.Name = "cmbColorCorrection";
			this.cmbColorCorrection.Size = new System.Drawing.Size(280, 22);
			this.cmbColorCorrection.TabIndex = 10;
			this.cmbColorCorrection.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// lblColorCorrectionPrice
			// 
			this.lblColorCorrectionPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblColorCorrectionPrice.AutoSize = true;
			this.lblColorCorrectionPrice.Name = "lblColorCorrectionPrice";
			this.lblColorCorrectionPrice.TabIndex = 11;
			// 
			// lblFinishing
			// 
			this.lblFinishing.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinishing.AutoSize = true;
			this.lblFinishing.Name = "lblFinishing";
			this.lblFinishing.TabIndex = 12;
			this.lblFinishing.Text = "Finishing:";
			// 
			// cmbFinishing
			// 
			this.cmbFinishing.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbFinishing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFinishing.FormattingEnabled = true;
			this.cmbFinishing.Name = "cmbFinishing";
			this.cmbFinishing.Size = new System.Drawing.Size(280, 22);
			this.cmbFinishing.TabIndex = 13;
			this.cmbFinishing.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// lblFinishingPrice
			// 
			this.lblFinishingPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinishingPrice.AutoSize = true;
			this.lblFinishingPrice.Name = "lblFinishingPrice";
			this.lblFinishingPrice.TabIndex = 14;
			// 
			// lblAlbumPriceCaption
			// 
			this.lblAlbumPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumPriceCaption.AutoSize = true;
			this.lblAlbumPriceCaption.Name = "lblAlbumPriceCaption";
			this.lblAlbumPriceCaption.TabIndex = 15;
			this.lblAlbumPriceCaption.Text = "Album price:";
			// 
			// lblAlbumPrice
			// 
			this.lblAlbumPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAlbumPrice.AutoSize = true;
			this.lblAlbumPrice.Name = "lblAlbumPrice";
			this.lblAlbumPrice.TabIndex = 16;
			// 
			// lblCopies
			// 
			this.lblCopies.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCopies.AutoSize = true;
			this.lblCopies.Name = "lblCopies";
			this.lblCopies.TabIndex = 17;
			this.lblCopies.Text = "Copies:";
			// 
			// numCopies
			// 
			this.numCopies.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.numCopies.Maximum = new decimal(new int[] {
			10000,
			0,
			0,
			0});
			this.numCopies.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numCopies.Name = "numCopies";
			this.numCopies.Size = new System.Drawing.Size(80, 20);
			this.numCopies.TabIndex = 18;
			this.numCopies.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numCopies.ValueChanged += new System.EventHandler(this.numCopies_ValueChanged);
			// 
			// lblCopiesPrice
			// 
			this.lblCopiesPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCopiesPrice.AutoSize = true;
			this.lblCopiesPrice.Name = "lblCopiesPrice";
			this.lblCopiesPrice.TabIndex = 19;
			// 
			// chkOrderCd
			// 
			this.chkOrderCd.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkOrderCd.AutoSize = true;
			this.chkOrderCd.Name = "chkOrderCd";
			this.chkOrderCd.TabIndex = 20;
			this.chkOrderCd.Text = "Order CD";
			this.chkOrderCd.UseVisualStyleBackColor = true;
			this.chkOrderCd.CheckedChanged += new System.EventHandler(this.chkOrderCd_CheckedChanged);
			// 
			// txtCdCount
			// 
			this.txtCdCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCdCount.Enabled = false;
			this.txtCdCount.Name = "txtCdCount";
			this.txtCdCount.Size = new System.Drawing.Size(80, 20);
			this.txtCdCount.TabIndex = 21;
			this.txtCdCount.TextChanged += new System.EventHandler(this.txtCdCount_TextChanged);
			this.txtCdCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCdCount_KeyPress);
			// 
			// lblOrderCdPrice
			// 
			this.lblOrderCdPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderCdPrice.AutoSize = true;
			this.lblOrderCdPrice.Name = "lblOrderCdPrice";
			this.lblOrderCdPrice.TabIndex = 22;
			// 
			// lblOrderPriceCaption
			// 
			this.lblOrderPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderPriceCaption.AutoSize = true;
			this.lblOrderPriceCaption.Name = "lblOrderPriceCaption";
			this.lblOrderPriceCaption.TabIndex = 23;
			this.lblOrderPriceCaption.Text = "Order price:";
			// 
			// lblOrderPrice
			// 
			this.lblOrderPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderPrice.AutoSize = true;
			this.lblOrderPrice.Name = "lblOrderPrice";
			this.lblOrderPrice.TabIndex = 24;
			// 
			// lblTaxes
			// 
			this.lblTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblTaxes.AutoSize = true;
			this.lblTaxes.Name = "lblTaxes";
			this.lblTaxes.TabIndex = 25;
			this.lblTaxes.Text = "Taxes:";
			// 
			// lstvTaxes
			// 
			this.lstvTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lstvTaxes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.clmnTaxName,
				this.clmnTaxValue});
			this.lstvTaxes.FullRowSelect = true;
			this.lstvTaxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstvTaxes.HideSelection = false;
			this.lstvTaxes.Name = "lstvTaxes";
			this.lstvTaxes.Size = new System.Drawing.Size(280, 70);
			this.lstvTaxes.TabIndex = 26;
			this.lstvTaxes.UseCompatibleStateImageBehavior = false;
			this.lstvTaxes.View = System.Windows.Forms.View.Details;
			// 
			// clmnTaxName
			// 
			this.clmnTaxName.Text = "Tax";
			this.clmnTaxName.Width = 180;
			// 
			// clmnTaxValue
			// 
			this.clmnTaxValue.Text = "Price";
			this.clmnTaxValue.Width = 90;
			// 
			// lblOrderPriceIncludingTaxesCaption
			// 
			this.lblOrderPriceIncludingTaxesCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderPriceIncludingTaxesCaption.AutoSize = true;
			this.lblOrderPriceIncludingTaxesCaption.Name = "lblOrderPriceIncludingTaxesCaption";
			this.lblOrderPriceIncludingTaxesCaption.TabIndex = 27;
			this.lblOrderPriceIncludingTaxesCaption.Text = "Order price including taxes:";
			// 
			// lblOrderPriceIncludingTaxes
			// 
			this.lblOrderPriceIncludingTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderPriceIncludingTaxes.AutoSize = true;
			this.lblOrderPriceIncludingTaxes.Name = "lblOrderPriceIncludingTaxes";
			this.lblOrderPriceIncludingTaxes.TabIndex = 28;
			// 
			// lblDiscountsWarning
			// 
			this.lblDiscountsWarning.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblDiscountsWarning.AutoSize = true;
			this.lblDiscountsWarning.ForeColor = System.Drawing.Color.Red;
			this.lblDiscountsWarning.Name = "lblDiscountsWarning";
			this.tableLayoutPanel2.SetColumnSpan(this.lblDiscountsWarning, 3);
			this.lblDiscountsWarning.TabIndex = 29;
			// 
			// lblPriceList
			// 
			this.lblPriceList.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPriceList.ColorNormal = System.Drawing.Color.Blue;
			this.lblPriceList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPriceList.Name = "lblPriceList";
			this.tableLayoutPanel2.SetColumnSpan(this.lblPriceList, 3);
			this.lblPriceList.Size = new System.Drawing.Size(200, 20);
			this.lblPriceList.TabIndex = 30;
			this.lblPriceList.TabStop = false;
			this.lblPriceList.Text = "Price list";
			this.lblPriceList.Click += new System.EventHandler(this.lblPriceList_Click);
			// 
			// tableLayoutPanel15
			// 
			this.tableLayoutPanel15.AutoSize = true;
			this.tableLayoutPanel15.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel15.ColumnCount = 1;
			this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel15.Controls.Add(this.pboxAlbumCover, 0, 0);
			this.tableLayoutPanel15.Controls.Add(this.lblComment, 0, 1);
			this.tableLayoutPanel15.Controls.Add(this.txtComment, 0, 2);
			this.tableLayoutPanel15.Name = "tableLayoutPanel15";
			this.tableLayoutPanel15.RowCount = 3;
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel15.TabIndex = 31;
			// 
			// pboxAlbumCover
			// 
			this.pboxAlbumCover.Name = "pboxAlbumCover";
			this.pboxAlbumCover.Size = new System.Drawing.Size(320, 240);
			this.pboxAlbumCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pboxAlbumCover.TabIndex = 32;
			this.pboxAlbumCover.TabStop = false;
			this.pboxAlbumCover.Paint += new System.Windows.Forms.PaintEventHandler(this.pbox_Paint);
			// 
			// lblComment
			// 
			this.lblComment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblComment.AutoSize = true;
			this.lblComment.Name = "lblComment";
			this.lblComment.TabIndex = 33;
			this.lblComment.Text = "Comment:";
			// 
			// txtComment
			// 
			this.txtComment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtComment.Multiline = true;
			this.txtComment.Name = "txtComment";
			this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtComment.Size = new System.Drawing.Size(320, 80);
			this.txtComment.TabIndex = 34;
			// 
			// pnlContactDetails
			// 
			this.pnlContactDetails.Controls.Add(this.tableLayoutPanel13);
			this.pnlContactDetails.Controls.Add(this.comboBox1);
			this.pnlContactDetails.Controls.Add(this.label26);
			this.pnlContactDetails.Controls.Add(this.label27);
			this.pnlContactDetails.Controls.Add(this.textBox1);
			this.pnlContactDetails.Location = new System.Drawing.Point(10, 10);
			this.pnlContactDetails.Name = "pnlContactDetails";
			this.pnlContactDetails.Size = new System.Drawing.Size(560, 490);
			this.pnlContactDetails.TabIndex = 0;
			// 
			// tableLayoutPanel13
			// 
			this.tableLayoutPanel13.AutoSize = true;
			this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel13.ColumnCount = 1;
			this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel13.Controls.Add(this.label9, 0, 0);
			this.tableLayoutPanel13.Controls.Add(this.tlpContactDetails, 0, 1);
			this.tableLayoutPanel13.Controls.Add(this.label15, 0, 2);
			this.tableLayoutPanel13.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			this.tableLayoutPanel13.RowCount = 3;
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel13.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Name = "label9";
			this.label9.TabIndex = 2;
			this.label9.Text = "Contact details";
			// 
			// tlpContactDetails
			// 
			this.tlpContactDetails.AutoSize = true;
			this.tlpContactDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpContactDetails.ColumnCount = 3;
			this.tlpContactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpContactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpContactDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpContactDetails.Controls.Add(this.lblFirstName, 0, 0);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskFirstName, 1, 0);
			this.tlpContactDetails.Controls.Add(this.tableLayoutPanel10, 2, 0);
			this.tlpContactDetails.Controls.Add(this.lblLastName, 0, 1);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskLastName, 1, 1);
			this.tlpContactDetails.Controls.Add(this.txtLastName, 2, 1);
			this.tlpContactDetails.Controls.Add(this.lblBirthDate, 0, 2);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskBirthDate, 1, 2);
			this.tlpContactDetails.Controls.Add(this.dtpBirthDate, 2, 2);
			this.tlpContactDetails.Controls.Add(this.lblPhone1, 0, 3);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskPhone1, 1, 3);
			this.tlpContactDetails.Controls.Add(this.txtPhone1, 2, 3);
			this.tlpContactDetails.Controls.Add(this.lblPhone2, 0, 4);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskPhone2, 1, 4);
			this.tlpContactDetails.Controls.Add(this.txtPhone2, 2, 4);
			this.tlpContactDetails.Controls.Add(this.lblEMail, 0, 5);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskEMail, 1, 5);
			this.tlpContactDetails.Controls.Add(this.txtEMail, 2, 5);
			this.tlpContactDetails.Controls.Add(this.lblStreet, 0, 6);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskStreet, 1, 6);
			this.tlpContactDetails.Controls.Add(this.txtStreet, 2, 6);
			this.tlpContactDetails.Controls.Add(this.lblNeighborhood, 0, 7);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskNeighborhood, 1, 7);
			this.tlpContactDetails.Controls.Add(this.txtNeighborhood, 2, 7);
			this.tlpContactDetails.Controls.Add(this.lblCity, 0, 8);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskCity, 1, 8);
			this.tlpContactDetails.Controls.Add(this.txtCity, 2, 8);
			this.tlpContactDetails.Controls.Add(this.lblZipCode, 0, 9);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskZipCode, 1, 9);
			this.tlpContactDetails.Controls.Add(this.txtZipCode, 2, 9);
			this.tlpContactDetails.Controls.Add(this.lblState, 0, 10);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskState, 1, 10);
			this.tlpContactDetails.Controls.Add(this.txtState, 2, 10);
			this.tlpContactDetails.Controls.Add(this.lblCountry, 0, 11);
			this.tlpContactDetails.Controls.Add(this.lblAsteriskCountry, 1, 11);
			this.tlpContactDetails.Controls.Add(this.cmbCountry, 2, 11);
			this.tlpContactDetails.Name = "tlpContactDetails";
			this.tlpContactDetails.RowCount = 12;
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpContactDetails.TabIndex = 3;
			// 
			// lblFirstName
			// 
			this.lblFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFirstName.AutoSize = true;
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.TabIndex = 4;
			this.lblFirstName.Text = "First name:";
			// 
			// lblAsteriskFirstName
			// 
			this.lblAsteriskFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskFirstName.AutoSize = true;
			this.lblAsteriskFirstName.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskFirstName.Name = "lblAsteriskFirstName";
			this.lblAsteriskFirstName.TabIndex = 5;
			this.lblAsteriskFirstName.Text = "*";
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.AutoSize = true;
			this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel10.ColumnCount = 2;
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel10.Controls.Add(this.cmbTitel, 0, 0);
			this.tableLayoutPanel10.Controls.Add(this.txtFirstName, 1, 0);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 1;
			this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel10.TabIndex = 6;
			// 
			// cmbTitel
			// 
			this.cmbTitel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbTitel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTitel.FormattingEnabled = true;
			this.cmbTitel.Name = "cmbTitel";
			this.cmbTitel.Size = new System.Drawing.Size(70, 22);
			this.cmbTitel.TabIndex = 7;
			// 
			// txtFirstName
			// 
			this.txtFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(204, 20);
			this.txtFirstName.TabIndex = 8;
			// 
			// lblLastName
			// 
			this.lblLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblLastName.AutoSize = true;
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.TabIndex = 9;
			this.lblLastName.Text = "Last name:";
			// 
			// lblAsteriskLastName
			// 
			this.lblAsteriskLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskLastName.AutoSize = true;
			this.lblAsteriskLastName.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskLastName.Name = "lblAsteriskLastName";
			this.lblAsteriskLastName.TabIndex = 10;
			this.lblAsteriskLastName.Text = "*";
			// 
			// txtLastName
			// 
			this.txtLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(280, 20);
			this.txtLastName.TabIndex = 11;
			// 
			// lblBirthDate
			// 
			this.lblBirthDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblBirthDate.AutoSize = true;
			this.lblBirthDate.Name = "lblBirthDate";
			this.lblBirthDate.TabIndex = 12;
			this.lblBirthDate.Text = "Birth date:";
			// 
			// lblAsteriskBirthDate
			// 
			this.lblAsteriskBirthDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskBirthDate.AutoSize = true;
			this.lblAsteriskBirthDate.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskBirthDate.Name = "lblAsteriskBirthDate";
			this.lblAsteriskBirthDate.TabIndex = 13;
			this.lblAsteriskBirthDate.Text = "*";
			this.lblAsteriskBirthDate.Visible = false;
			// 
			// dtpBirthDate
			// 
			this.dtpBirthDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.dtpBirthDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpBirthDate.Name = "dtpBirthDate";
			this.dtpBirthDate.ShowCheckBox = true;
			this.dtpBirthDate.Size = new System.Drawing.Size(140, 20);
			this.dtpBirthDate.TabIndex = 14;
			// 
			// lblPhone1
			// 
			this.lblPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPhone1.AutoSize = true;
			this.lblPhone1.Name = "lblPhone1";
			this.lblPhone1.TabIndex = 15;
			this.lblPhone1.Text = "Phone 1:";
			// 
			// lblAsteriskPhone1
			// 
			this.lblAsteriskPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskPhone1.AutoSize = true;
			this.lblAsteriskPhone1.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskPhone1.Name = "lblAsteriskPhone1";
			this.lblAsteriskPhone1.TabIndex = 16;
			this.lblAsteriskPhone1.Text = "*";
			// 
			// txtPhone1
			// 
			this.txtPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtPhone1.Name = "txtPhone1";
			this.txtPhone1.Size = new System.Drawing.Size(280, 20);
			this.txtPhone1.TabIndex = 17;
			// 
			// lblPhone2
			// 
			this.lblPhone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPhone2.AutoSize = true;
			this.lblPhone2.Name = "lblPhone2";
			this.lblPhone2.TabIndex = 18;
			this.lblPhone2.Text = "Phone 2:";
			// 
			// lblAsteriskPhone2
			// 
			this.lblAsteriskPhone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskPhone2.AutoSize = true;
			this.lblAsteriskPhone2.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskPhone2.Name = "lblAsteriskPhone2";
			this.lblAsteriskPhone2.TabIndex = 19;
			this.lblAsteriskPhone2.Text = "*";
			// 
			// txtPhone2
			// 
			this.txtPhone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtPhone2.Name = "txtPhone2";
			this.txtPhone2.Size = new System.Drawing.Size(280, 20);
			this.txtPhone2.TabIndex = 20;
			// 
			// lblEMail
			// 
			this.lblEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblEMail.AutoSize = true;
			this.lblEMail.Name = "lblEMail";
			this.lblEMail.TabIndex = 21;
			this.lblEMail.Text = "E-mail:";
			// 
			// lblAsteriskEMail
			// 
			this.lblAsteriskEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskEMail.AutoSize = true;
			this.lblAsteriskEMail.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskEMail.Name = "lblAsteriskEMail";
			this.lblAsteriskEMail.TabIndex = 22;
			this.lblAsteriskEMail.Text = "*";
			// 
			// txtEMail
			// 
			this.txtEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtEMail.Name = "txtEMail";
			this.txtEMail.Size = new System.Drawing.Size(280, 20);
			this.txtEMail.TabIndex = 23;
			// 
			// lblStreet
			// 
			this.lblStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblStreet.AutoSize = true;
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.TabIndex = 24;
			this.lblStreet.Text = "Street:";
			// 
			// lblAsteriskStreet
			// 
			this.lblAsteriskStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskStreet.AutoSize = true;
			this.lblAsteriskStreet.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskStreet.Name = "lblAsteriskStreet";
			this.lblAsteriskStreet.TabIndex = 25;
			this.lblAsteriskStreet.Text = "*";
			// 
			// txtStreet
			// 
			this.txtStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtStreet.Name = "txtStreet";
			this.txtStreet.Size = new System.Drawing.Size(280, 20);
			this.txtStreet.TabIndex = 26;
			// 
			// lblNeighborhood
			// 
			this.lblNeighborhood.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblNeighborhood.AutoSize = true;
			this.lblNeighborhood.Name = "lblNeighborhood";
			this.lblNeighborhood.TabIndex = 27;
			this.lblNeighborhood.Text = "Neighborhood:";
			// 
			// lblAsteriskNeighborhood
			// 
			this.lblAsteriskNeighborhood.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskNeighborhood.AutoSize = true;
			this.lblAsteriskNeighborhood.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskNeighborhood.Name = "lblAsteriskNeighborhood";
			this.lblAsteriskNeighborhood.TabIndex = 28;
			this.lblAsteriskNeighborhood.Text = "*";
			this.lblAsteriskNeighborhood.Visible = false;
			// 
			// txtNeighborhood
			// 
			this.txtNeighborhood.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtNeighborhood.Name = "txtNeighborhood";
			this.txtNeighborhood.Size = new System.Drawing.Size(280, 20);
			this.txtNeighborhood.TabIndex = 29;
			// 
			// lblCity
			// 
			this.lblCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCity.AutoSize = true;
			this.lblCity.Name = "lblCity";
			this.lblCity.TabIndex = 30;
			this.lblCity.Text = "City:";
			// 
			// lblAsteriskCity
			// 
			this.lblAsteriskCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskCity.AutoSize = true;
			this.lblAsteriskCity.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskCity.Name = "lblAsteriskCity";
			this.lblAsteriskCity.TabIndex = 31;
			this.lblAsteriskCity.Text = "*";
			// 
			// txtCity
			// 
			this.txtCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(280, 20);
			this.txtCity.TabIndex = 32;
			// 
			// lblZipCode
			// 
			this.lblZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblZipCode.AutoSize = true;
			this.lblZipCode.Name = "lblZipCode";
			this.lblZipCode.TabIndex = 33;
			this.lblZipCode.Text = "Zip code:";
			// 
			// lblAsteriskZipCode
			// 
			this.lblAsteriskZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskZipCode.AutoSize = true;
			this.lblAsteriskZipCode.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskZipCode.Name = "lblAsteriskZipCode";
			this.lblAsteriskZipCode.TabIndex = 34;
			this.lblAsteriskZipCode.Text = "*";
			// 
			// txtZipCode
			// 
			this.txtZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(280, 20);
			this.txtZipCode.TabIndex = 35;
			// 
			// lblState
			// 
			this.lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblState.AutoSize = true;
			this.lblState.Name = "lblState";
			this.lblState.TabIndex = 36;
			this.lblState.Text = "State:";
			// 
			// lblAsteriskState
			// 
			this.lblAsteriskState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskState.AutoSize = true;
			this.lblAsteriskState.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskState.Name = "lblAsteriskState";
			this.lblAsteriskState.TabIndex = 37;
			this.lblAsteriskState.Text = "*";
			// 
			// txtState
			// 
			this.txtState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(280, 20);
			this.txtState.TabIndex = 38;
			// 
			// lblCountry
			// 
			this.lblCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCountry.AutoSize = true;
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.TabIndex = 39;
			this.lblCountry.Text = "Country:";
			// 
			// lblAsteriskCountry
			// 
			this.lblAsteriskCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskCountry.AutoSize = true;
			this.lblAsteriskCountry.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskCountry.Name = "lblAsteriskCountry";
			this.lblAsteriskCountry.TabIndex = 40;
			this.lblAsteriskCountry.Text = "*";
			// 
			// cmbCountry
			// 
			this.cmbCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.cmbCountry.FormattingEnabled = true;
			this.cmbCountry.Name = "cmbCountry";
			this.cmbCountry.Size = new System.Drawing.Size(280, 22);
			this.cmbCountry.TabIndex = 41;
			this.cmbCountry.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.AutoSize = true;
			this.label15.Name = "label15";
			this.label15.TabIndex = 42;
			this.label15.Text = "* Required fields";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(0, 470);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(10, 10);
			this.comboBox1.TabIndex = 43;
			this.comboBox1.Visible = false;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(0, 470);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(10, 10);
			this.label26.TabIndex = 44;
			this.label26.Visible = false;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(0, 470);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(10, 10);
			this.label27.TabIndex = 45;
			this.label27.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(0, 470);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(10, 10);
			this.textBox1.TabIndex = 46;
			this.textBox1.Visible = false;
			// 
			// pnlSendingOrder
			// 
			this.pnlSendingOrder.Controls.Add(this.tableLayoutPanel14);
			this.pnlSendingOrder.Location = new System.Drawing.Point(590, 10);
			this.pnlSendingOrder.Name = "pnlSendingOrder";
			this.pnlSendingOrder.Size = new System.Drawing.Size(380, 200);
			this.pnlSendingOrder.TabIndex = 47;
			// 
			// tableLayoutPanel14
			// 
			this.tableLayoutPanel14.AutoSize = true;
			this.tableLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel14.ColumnCount = 2;
			this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel14.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel14.Controls.Add(this.radInternetOrder, 0, 1);
			this.tableLayoutPanel14.Controls.Add(this.pboxWebOrderIcon, 1, 1);
			this.tableLayoutPanel14.Controls.Add(this.lblInternetOrderComment, 0, 2);
			this.tableLayoutPanel14.Controls.Add(this.radCDOrder, 0, 3);
			this.tableLayoutPanel14.Controls.Add(this.pboxCDOrderIcon, 1, 3);
			this.tableLayoutPanel14.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel14.Name = "tableLayoutPanel14";
			this.tableLayoutPanel14.RowCount = 4;
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel14.TabIndex = 48;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Name = "label3";
			this.tableLayoutPanel14.SetColumnSpan(this.label3, 2);
			this.label3.TabIndex = 49;
			this.label3.Text = "Order sending";
			// 
			// radInternetOrder
			// 
			this.radInternetOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radInternetOrder.Name = "radInternetOrder";
			this.radInternetOrder.Size = new System.Drawing.Size(300, 24);
			this.radInternetOrder.TabIndex = 50;
			this.radInternetOrder.TabStop = true;
			this.radInternetOrder.Text = "Internet order";
			this.radInternetOrder.UseVisualStyleBackColor = true;
			this.radInternetOrder.CheckedChanged += new System.EventHandler(this.radOrderSending_CheckedChanged);
			// 
			// pboxWebOrderIcon
			// 
			this.pboxWebOrderIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pboxWebOrderIcon.Name = "pboxWebOrderIcon";
			this.pboxWebOrderIcon.Size = new System.Drawing.Size(32, 32);
			this.pboxWebOrderIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pboxWebOrderIcon.TabIndex = 51;
			this.pboxWebOrderIcon.TabStop = false;
			// 
			// lblInternetOrderComment
			// 
			this.lblInternetOrderComment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblInternetOrderComment.AutoSize = true;
			this.lblInternetOrderComment.Name = "lblInternetOrderComment";
			this.tableLayoutPanel14.SetColumnSpan(this.lblInternetOrderComment, 2);
			this.lblInternetOrderComment.TabIndex = 52;
			// 
			// radCDOrder
			// 
			this.radCDOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radCDOrder.Name = "radCDOrder";
			this.radCDOrder.Size = new System.Drawing.Size(300, 24);
			this.radCDOrder.TabIndex = 53;
			this.radCDOrder.TabStop = true;
			this.radCDOrder.Text = "CD order";
			this.radCDOrder.UseVisualStyleBackColor = true;
			this.radCDOrder.CheckedChanged += new System.EventHandler(this.radOrderSending_CheckedChanged);
			// 
			// pboxCDOrderIcon
			// 
			this.pboxCDOrderIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pboxCDOrderIcon.Name = "pboxCDOrderIcon";
			this.pboxCDOrderIcon.Size = new System.Drawing.Size(32, 32);
			this.pboxCDOrderIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pboxCDOrderIcon.TabIndex = 54;
			this.pboxCDOrderIcon.TabStop = false;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 1, 0);
			this.tableLayoutPanel4.Location = new System.Drawing.Point(10, 6);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tlpShipment, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.tlpSelfPickupPoints, 0, 2);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 3;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.label25, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.radOrderShipment, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.radOrderSelfPickup, 2, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// label25
			// 
			this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label25.AutoSize = true;
			this.label25.Name = "label25";
			this.label25.TabIndex = 3;
			this.label25.Text = "Delivery:";
			// 
			// radOrderShipment
			// 
			this.radOrderShipment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radOrderShipment.Name = "radOrderShipment";
			this.radOrderShipment.Size = new System.Drawing.Size(150, 24);
			this.radOrderShipment.TabIndex = 4;
			this.radOrderShipment.TabStop = true;
			this.radOrderShipment.Text = "Shipment";
			this.radOrderShipment.UseVisualStyleBackColor = true;
			this.radOrderShipment.CheckedChanged += new System.EventHandler(this.radOrderShipment_CheckedChanged);
			// 
			// radOrderSelfPickup
			// 
			this.radOrderSelfPickup.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radOrderSelfPickup.Name = "radOrderSelfPickup";
			this.radOrderSelfPickup.Size = new System.Drawing.Size(150, 24);
			this.radOrderSelfPickup.TabIndex = 5;
			this.radOrderSelfPickup.TabStop = true;
			this.radOrderSelfPickup.Text = "Self pickup";
			this.radOrderSelfPickup.UseVisualStyleBackColor = true;
			// 
			// tlpShipment
			// 
			this.tlpShipment.AutoSize = true;
			this.tlpShipment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpShipment.ColumnCount = 1;
			this.tlpShipment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpShipment.Controls.Add(this.tableLayoutPanel7, 0, 0);
			this.tlpShipment.Controls.Add(this.tableLayoutPanel8, 0, 1);
			this.tlpShipment.Name = "tlpShipment";
			this.tlpShipment.RowCount = 2;
			this.tlpShipment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpShipment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpShipment.TabIndex = 6;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.ColumnCount = 3;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel7.Controls.Add(this.lblShipShipmentTag, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.cmbShipment, 2, 0);
			this.tableLayoutPanel7.Controls.Add(this.lblCopiesCount, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.lblShipCopyes, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.lblShipAsteriskCopyes, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.cmbShipCopyes, 2, 2);
			this.tableLayoutPanel7.Controls.Add(this.lblShipmentMethod, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.lblAsteriskShipmentMethod, 1, 3);
			this.tableLayoutPanel7.Controls.Add(this.cmbShipmentMethod, 2, 3);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 4;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel7.TabIndex = 7;
			// 
			// lblShipShipmentTag
			// 
			this.lblShipShipmentTag.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipShipmentTag.AutoSize = true;
			this.lblShipShipmentTag.Name = "lblShipShipmentTag";
			this.lblShipShipmentTag.TabIndex = 8;
			this.lblShipShipmentTag.Text = "Shipment:";
			// 
			// cmbShipment
			// 
			this.cmbShipment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbShipment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShipment.FormattingEnabled = true;
			this.cmbShipment.Name = "cmbShipment";
			this.cmbShipment.Size = new System.Drawing.Size(280, 22);
			this.cmbShipment.TabIndex = 9;
			this.cmbShipment.SelectionChangeCommitted += new System.EventHandler(this.cmbShipment_SelectionChangeCommitted);
			// 
			// lblCopiesCount
			// 
			this.lblCopiesCount.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCopiesCount.AutoSize = true;
			this.lblCopiesCount.Name = "lblCopiesCount";
			this.tableLayoutPanel7.SetColumnSpan(this.lblCopiesCount, 3);
			this.lblCopiesCount.TabIndex = 10;
			// 
			// lblShipCopyes
			// 
			this.lblShipCopyes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipCopyes.AutoSize = true;
			this.lblShipCopyes.Name = "lblShipCopyes";
			this.lblShipCopyes.TabIndex = 11;
			this.lblShipCopyes.Text = "Copies:";
			// 
			// lblShipAsteriskCopyes
			// 
			this.lblShipAsteriskCopyes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskCopyes.AutoSize = true;
			this.lblShipAsteriskCopyes.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskCopyes.Name = "lblShipAsteriskCopyes";
			this.lblShipAsteriskCopyes.TabIndex = 12;
			this.lblShipAsteriskCopyes.Text = "*";
			// 
			// cmbShipCopyes
			// 
			this.cmbShipCopyes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbShipCopyes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShipCopyes.FormattingEnabled = true;
			this.cmbShipCopyes.Name = "cmbShipCopyes";
			this.cmbShipCopyes.Size = new System.Drawing.Size(80, 22);
			this.cmbShipCopyes.TabIndex = 13;
			this.cmbShipCopyes.SelectionChangeCommitted += new System.EventHandler(this.cmbCopyes_SelectionChangeCommitted);
			// 
			// lblShipmentMethod
			// 
			this.lblShipmentMethod.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipmentMethod.AutoSize = true;
			this.lblShipmentMethod.Name = "lblShipmentMethod";
			this.lblShipmentMethod.TabIndex = 14;
			this.lblShipmentMethod.Text = "Shipment method:";
			// 
			// lblAsteriskShipmentMethod
			// 
			this.lblAsteriskShipmentMethod.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAsteriskShipmentMethod.AutoSize = true;
			this.lblAsteriskShipmentMethod.ForeColor = System.Drawing.Color.Red;
			this.lblAsteriskShipmentMethod.Name = "lblAsteriskShipmentMethod";
			this.lblAsteriskShipmentMethod.TabIndex = 15;
			this.lblAsteriskShipmentMethod.Text = "*";
			// 
			// cmbShipmentMethod
			// 
			this.cmbShipmentMethod.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbShipmentMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShipmentMethod.FormattingEnabled = true;
			this.cmbShipmentMethod.Name = "cmbShipmentMethod";
			this.cmbShipmentMethod.Size = new System.Drawing.Size(280, 22);
			this.cmbShipmentMethod.TabIndex = 16;
			this.cmbShipmentMethod.SelectionChangeCommitted += new System.EventHandler(this.cmbShipmentMethod_SelectionChangeCommitted);
			this.cmbShipmentMethod.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.ColumnCount = 3;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel8.Controls.Add(this.lblShipFirstName, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskFirstName, 1, 0);
			this.tableLayoutPanel8.Controls.Add(this.txtShipFirstName, 2, 0);
			this.tableLayoutPanel8.Controls.Add(this.lblShipLastName, 0, 1);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskLastName, 1, 1);
			this.tableLayoutPanel8.Controls.Add(this.txtShipLastName, 2, 1);
			this.tableLayoutPanel8.Controls.Add(this.lblShipPhone1, 0, 2);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskPhone1, 1, 2);
			this.tableLayoutPanel8.Controls.Add(this.txtShipPhone1, 2, 2);
			this.tableLayoutPanel8.Controls.Add(this.lblShipPhone2, 0, 3);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskPhtone2, 1, 3);
			this.tableLayoutPanel8.Controls.Add(this.txtShipPhone2, 2, 3);
			this.tableLayoutPanel8.Controls.Add(this.lblShipEMail, 0, 4);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskEMail, 1, 4);
			this.tableLayoutPanel8.Controls.Add(this.txtShipEMail, 2, 4);
			this.tableLayoutPanel8.Controls.Add(this.lblShipStreet, 0, 5);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskStreet, 1, 5);
			this.tableLayoutPanel8.Controls.Add(this.txtShipStreet, 2, 5);
			this.tableLayoutPanel8.Controls.Add(this.lblShipNeighborhood, 0, 6);
			this.tableLayoutPanel8.Controls.Add(this.txtShipNeighborhood, 2, 6);
			this.tableLayoutPanel8.Controls.Add(this.lblShipCity, 0, 7);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskCity, 1, 7);
			this.tableLayoutPanel8.Controls.Add(this.txtShipCity, 2, 7);
			this.tableLayoutPanel8.Controls.Add(this.lblShipZipCode, 0, 8);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskZipCode, 1, 8);
			this.tableLayoutPanel8.Controls.Add(this.txtShipZipCode, 2, 8);
			this.tableLayoutPanel8.Controls.Add(this.lblShipState, 0, 9);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskState, 1, 9);
			this.tableLayoutPanel8.Controls.Add(this.txtShipState, 2, 9);
			this.tableLayoutPanel8.Controls.Add(this.lblShipCountry, 0, 10);
			this.tableLayoutPanel8.Controls.Add(this.lblShipAsteriskCountry, 1, 10);
			this.tableLayoutPanel8.Controls.Add(this.cmbShipCountry, 2, 10);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 11;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel8.TabIndex = 17;
			// 
			// lblShipFirstName
			// 
			this.lblShipFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipFirstName.AutoSize = true;
			this.lblShipFirstName.Name = "lblShipFirstName";
			this.lblShipFirstName.TabIndex = 18;
			this.lblShipFirstName.Text = "First name:";
			// 
			// lblShipAsteriskFirstName
			// 
			this.lblShipAsteriskFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskFirstName.AutoSize = true;
			this.lblShipAsteriskFirstName.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskFirstName.Name = "lblShipAsteriskFirstName";
			this.lblShipAsteriskFirstName.TabIndex = 19;
			this.lblShipAsteriskFirstName.Text = "*";
			// 
			// txtShipFirstName
			// 
			this.txtShipFirstName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipFirstName.Name = "txtShipFirstName";
			this.txtShipFirstName.Size = new System.Drawing.Size(280, 20);
			this.txtShipFirstName.TabIndex = 20;
			// 
			// lblShipLastName
			// 
			this.lblShipLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipLastName.AutoSize = true;
			this.lblShipLastName.Name = "lblShipLastName";
			this.lblShipLastName.TabIndex = 21;
			this.lblShipLastName.Text = "Last name:";
			// 
			// lblShipAsteriskLastName
			// 
			this.lblShipAsteriskLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskLastName.AutoSize = true;
			this.lblShipAsteriskLastName.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskLastName.Name = "lblShipAsteriskLastName";
			this.lblShipAsteriskLastName.TabIndex = 22;
			this.lblShipAsteriskLastName.Text = "*";
			// 
			// txtShipLastName
			// 
			this.txtShipLastName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipLastName.Name = "txtShipLastName";
			this.txtShipLastName.Size = new System.Drawing.Size(280, 20);
			this.txtShipLastName.TabIndex = 23;
			// 
			// lblShipPhone1
			// 
			this.lblShipPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipPhone1.AutoSize = true;
			this.lblShipPhone1.Name = "lblShipPhone1";
			this.lblShipPhone1.TabIndex = 24;
			this.lblShipPhone1.Text = "Phone 1:";
			// 
			// lblShipAsteriskPhone1
			// 
			this.lblShipAsteriskPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskPhone1.AutoSize = true;
			this.lblShipAsteriskPhone1.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskPhone1.Name = "lblShipAsteriskPhone1";
			this.lblShipAsteriskPhone1.TabIndex = 25;
			this.lblShipAsteriskPhone1.Text = "*";
			// 
			// txtShipPhone1
			// 
			this.txtShipPhone1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipPhone1.Name = "txtShipPhone1";
			this.txtShipPhone1.Size = new System.Drawing.Size(280, 20);
			this.txtShipPhone1.TabIndex = 26;
			// 
			// lblShipPhone2
			// 
			this.lblShipPhone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipPhone2.AutoSize = true;
			this.lblShipPhone2.Name = "lblShipPhone2";
			this.lblShipPhone2.TabIndex = 27;
			this.lblShipPhone2.Text = "Phone 2:";
			// 
			// lblShipAsteriskPhtone2
			// 
			this.lblShipAsteriskPhtone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskPhtone2.AutoSize = true;
			this.lblShipAsteriskPhtone2.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskPhtone2.Name = "lblShipAsteriskPhtone2";
			this.lblShipAsteriskPhtone2.TabIndex = 28;
			this.lblShipAsteriskPhtone2.Text = "*";
			// 
			// txtShipPhone2
			// 
			this.txtShipPhone2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipPhone2.Name = "txtShipPhone2";
			this.txtShipPhone2.Size = new System.Drawing.Size(280, 20);
			this.txtShipPhone2.TabIndex = 29;
			// 
			// lblShipEMail
			// 
			this.lblShipEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipEMail.AutoSize = true;
			this.lblShipEMail.Name = "lblShipEMail";
			this.lblShipEMail.TabIndex = 30;
			this.lblShipEMail.Text = "E-mail:";
			// 
			// lblShipAsteriskEMail
			// 
			this.lblShipAsteriskEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskEMail.AutoSize = true;
			this.lblShipAsteriskEMail.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskEMail.Name = "lblShipAsteriskEMail";
			this.lblShipAsteriskEMail.TabIndex = 31;
			this.lblShipAsteriskEMail.Text = "*";
			this.lblShipAsteriskEMail.Visible = false;
			// 
			// txtShipEMail
			// 
			this.txtShipEMail.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipEMail.Name = "txtShipEMail";
			this.txtShipEMail.Size = new System.Drawing.Size(280, 20);
			this.txtShipEMail.TabIndex = 32;
			// 
			// lblShipStreet
			// 
			this.lblShipStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipStreet.AutoSize = true;
			this.lblShipStreet.Name = "lblShipStreet";
			this.lblShipStreet.TabIndex = 33;
			this.lblShipStreet.Text = "Street:";
			// 
			// lblShipAsteriskStreet
			// 
			this.lblShipAsteriskStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskStreet.AutoSize = true;
			this.lblShipAsteriskStreet.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskStreet.Name = "lblShipAsteriskStreet";
			this.lblShipAsteriskStreet.TabIndex = 34;
			this.lblShipAsteriskStreet.Text = "*";
			// 
			// txtShipStreet
			// 
			this.txtShipStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipStreet.Name = "txtShipStreet";
			this.txtShipStreet.Size = new System.Drawing.Size(280, 20);
			this.txtShipStreet.TabIndex = 35;
			// 
			// lblShipNeighborhood
			// 
			this.lblShipNeighborhood.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipNeighborhood.AutoSize = true;
			this.lblShipNeighborhood.Name = "lblShipNeighborhood";
			this.lblShipNeighborhood.TabIndex = 36;
			this.lblShipNeighborhood.Text = "Neighborhood:";
			// 
			// txtShipNeighborhood
			// 
			this.txtShipNeighborhood.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipNeighborhood.Name = "txtShipNeighborhood";
			this.txtShipNeighborhood.Size = new System.Drawing.Size(280, 20);
			this.txtShipNeighborhood.TabIndex = 37;
			// 
			// lblShipCity
			// 
			this.lblShipCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipCity.AutoSize = true;
			this.lblShipCity.Name = "lblShipCity";
			this.lblShipCity.TabIndex = 38;
			this.lblShipCity.Text = "City:";
			// 
			// lblShipAsteriskCity
			// 
			this.lblShipAsteriskCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskCity.AutoSize = true;
			this.lblShipAsteriskCity.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskCity.Name = "lblShipAsteriskCity";
			this.lblShipAsteriskCity.TabIndex = 39;
			this.lblShipAsteriskCity.Text = "*";
			// 
			// txtShipCity
			// 
			this.txtShipCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipCity.Name = "txtShipCity";
			this.txtShipCity.Size = new System.Drawing.Size(280, 20);
			this.txtShipCity.TabIndex = 40;
			// 
			// lblShipZipCode
			// 
			this.lblShipZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipZipCode.AutoSize = true;
			this.lblShipZipCode.Name = "lblShipZipCode";
			this.lblShipZipCode.TabIndex = 41;
			this.lblShipZipCode.Text = "Zip code:";
			// 
			// lblShipAsteriskZipCode
			// 
			this.lblShipAsteriskZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskZipCode.AutoSize = true;
			this.lblShipAsteriskZipCode.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskZipCode.Name = "lblShipAsteriskZipCode";
			this.lblShipAsteriskZipCode.TabIndex = 42;
			this.lblShipAsteriskZipCode.Text = "*";
			// 
			// txtShipZipCode
			// 
			this.txtShipZipCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipZipCode.Name = "txtShipZipCode";
			this.txtShipZipCode.Size = new System.Drawing.Size(280, 20);
			this.txtShipZipCode.TabIndex = 43;
			// 
			// lblShipState
			// 
			this.lblShipState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipState.AutoSize = true;
			this.lblShipState.Name = "lblShipState";
			this.lblShipState.TabIndex = 44;
			this.lblShipState.Text = "State:";
			// 
			// lblShipAsteriskState
			// 
			this.lblShipAsteriskState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskState.AutoSize = true;
			this.lblShipAsteriskState.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskState.Name = "lblShipAsteriskState";
			this.lblShipAsteriskState.TabIndex = 45;
			this.lblShipAsteriskState.Text = "*";
			// 
			// txtShipState
			// 
			this.txtShipState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtShipState.Name = "txtShipState";
			this.txtShipState.Size = new System.Drawing.Size(280, 20);
			this.txtShipState.TabIndex = 46;
			// 
			// lblShipCountry
			// 
			this.lblShipCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipCountry.AutoSize = true;
			this.lblShipCountry.Name = "lblShipCountry";
			this.lblShipCountry.TabIndex = 47;
			this.lblShipCountry.Text = "Country:";
			// 
			// lblShipAsteriskCountry
			// 
			this.lblShipAsteriskCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipAsteriskCountry.AutoSize = true;
			this.lblShipAsteriskCountry.ForeColor = System.Drawing.Color.Red;
			this.lblShipAsteriskCountry.Name = "lblShipAsteriskCountry";
			this.lblShipAsteriskCountry.TabIndex = 48;
			this.lblShipAsteriskCountry.Text = "*";
			// 
			// cmbShipCountry
			// 
			this.cmbShipCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbShipCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.cmbShipCountry.FormattingEnabled = true;
			this.cmbShipCountry.Name = "cmbShipCountry";
			this.cmbShipCountry.Size = new System.Drawing.Size(280, 22);
			this.cmbShipCountry.TabIndex = 49;
			this.cmbShipCountry.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// tlpSelfPickupPoints
			// 
			this.tlpSelfPickupPoints.AutoSize = true;
			this.tlpSelfPickupPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpSelfPickupPoints.ColumnCount = 1;
			this.tlpSelfPickupPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpSelfPickupPoints.Controls.Add(this.tableLayoutPanel9, 0, 0);
			this.tlpSelfPickupPoints.Controls.Add(this.ltvPickupPoints, 0, 1);
			this.tlpSelfPickupPoints.Controls.Add(this.ltvSelectedPickupPoint, 0, 2);
			this.tlpSelfPickupPoints.Name = "tlpSelfPickupPoints";
			this.tlpSelfPickupPoints.RowCount = 3;
			this.tlpSelfPickupPoints.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSelfPickupPoints.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSelfPickupPoints.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpSelfPickupPoints.TabIndex = 50;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.AutoSize = true;
			this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel9.Controls.Add(this.label28, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.cmbSelfPickupPointsTabes, 1, 0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel9.TabIndex = 51;
			// 
			// label28
			// 
			this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label28.AutoSize = true;
			this.label28.Name = "label28";
			this.label28.TabIndex = 52;
			this.label28.Text = "Pickup points:";
			// 
			// cmbSelfPickupPointsTabes
			// 
			this.cmbSelfPickupPointsTabes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbSelfPickupPointsTabes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSelfPickupPointsTabes.FormattingEnabled = true;
			this.cmbSelfPickupPointsTabes.Name = "cmbSelfPickupPointsTabes";
			this.cmbSelfPickupPointsTabes.Size = new System.Drawing.Size(280, 22);
			this.cmbSelfPickupPointsTabes.TabIndex = 53;
			this.cmbSelfPickupPointsTabes.SelectionChangeCommitted += new System.EventHandler(this.cmbSelfPickupPointsTabes_SelectionChangeCommitted);
			this.cmbSelfPickupPointsTabes.DropDown += new System.EventHandler(this.comboBox_DropDown);
			// 
			// ltvPickupPoints
			// 
			this.ltvPickupPoints.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ltvPickupPoints.FullRowSelect = true;
			this.ltvPickupPoints.HideSelection = false;
			this.ltvPickupPoints.MultiSelect = false;
			this.ltvPickupPoints.Name = "ltvPickupPoints";
			this.ltvPickupPoints.Size = new System.Drawing.Size(440, 180);
			this.ltvPickupPoints.TabIndex = 54;
			this.ltvPickupPoints.UseCompatibleStateImageBehavior = false;
			this.ltvPickupPoints.View = System.Windows.Forms.View.Details;
			this.ltvPickupPoints.SelectedIndexChanged += new System.EventHandler(this.ltvPickupPoints_SelectedIndexChanged);
			// 
			// ltvSelectedPickupPoint
			// 
			this.ltvSelectedPickupPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ltvSelectedPickupPoint.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader3,
				this.columnHeader4});
			this.ltvSelectedPickupPoint.FullRowSelect = true;
			this.ltvSelectedPickupPoint.GridLines = true;
			this.ltvSelectedPickupPoint.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.ltvSelectedPickupPoint.HideSelection = false;
			this.ltvSelectedPickupPoint.Name = "ltvSelectedPickupPoint";
			this.ltvSelectedPickupPoint.Size = new System.Drawing.Size(440, 150);
			this.ltvSelectedPickupPoint.TabIndex = 55;
			this.ltvSelectedPickupPoint.UseCompatibleStateImageBehavior = false;
			this.ltvSelectedPickupPoint.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Width = 150;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Width = 250;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel5.Controls.Add(this.pnlPayment, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.lblFinalPriceCaption, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.tlpFinalPrice, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 3);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 4;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel5.TabIndex = 56;
			// 
			// pnlPayment
			// 
			this.pnlPayment.Controls.Add(this.tlpPayment);
			this.pnlPayment.Name = "pnlPayment";
			this.pnlPayment.Size = new System.Drawing.Size(460, 230);
			this.pnlPayment.TabIndex = 57;
			// 
			// tlpPayment
			// 
			this.tlpPayment.AutoSize = true;
			this.tlpPayment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpPayment.ColumnCount = 2;
			this.tlpPayment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpPayment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpPayment.Controls.Add(this.lblOrderPaymentCaption, 0, 0);
			this.tlpPayment.Controls.Add(this.radPhonePayment, 0, 1);
			this.tlpPayment.Controls.Add(this.pboxPhonePaymentIcon, 1, 1);
			this.tlpPayment.Controls.Add(this.radCreditCardPayment, 0, 2);
			this.tlpPayment.Controls.Add(this.pboxCreditCardPaymentIcon, 1, 2);
			this.tlpPayment.Controls.Add(this.lblExplain, 0, 3);
			this.tlpPayment.Controls.Add(this.pnlCreditCardDetails, 0, 4);
			this.tlpPayment.Location = new System.Drawing.Point(0, 0);
			this.tlpPayment.Name = "tlpPayment";
			this.tlpPayment.RowCount = 5;
			this.tlpPayment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpPayment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpPayment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpPayment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpPayment.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpPayment.TabIndex = 58;
			// 
			// lblOrderPaymentCaption
			// 
			this.lblOrderPaymentCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblOrderPaymentCaption.AutoSize = true;
			this.lblOrderPaymentCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderPaymentCaption.Name = "lblOrderPaymentCaption";
			this.tlpPayment.SetColumnSpan(this.lblOrderPaymentCaption, 2);
			this.lblOrderPaymentCaption.TabIndex = 59;
			this.lblOrderPaymentCaption.Text = "Payment";
			// 
			// radPhonePayment
			// 
			this.radPhonePayment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radPhonePayment.Name = "radPhonePayment";
			this.radPhonePayment.Size = new System.Drawing.Size(300, 24);
			this.radPhonePayment.TabIndex = 60;
			this.radPhonePayment.TabStop = true;
			this.radPhonePayment.Text = "Phone payment";
			this.radPhonePayment.UseVisualStyleBackColor = true;
			this.radPhonePayment.CheckedChanged += new System.EventHandler(this.radPayment_CheckedChanged);
			// 
			// pboxPhonePaymentIcon
			// 
			this.pboxPhonePaymentIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pboxPhonePaymentIcon.Name = "pboxPhonePaymentIcon";
			this.pboxPhonePaymentIcon.Size = new System.Drawing.Size(32, 32);
			this.pboxPhonePaymentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pboxPhonePaymentIcon.TabIndex = 61;
			this.pboxPhonePaymentIcon.TabStop = false;
			// 
			// radCreditCardPayment
			// 
			this.radCreditCardPayment.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.radCreditCardPayment.Name = "radCreditCardPayment";
			this.radCreditCardPayment.Size = new System.Drawing.Size(300, 24);
			this.radCreditCardPayment.TabIndex = 62;
			this.radCreditCardPayment.TabStop = true;
			this.radCreditCardPayment.Text = "Credit card payment";
			this.radCreditCardPayment.UseVisualStyleBackColor = true;
			this.radCreditCardPayment.CheckedChanged += new System.EventHandler(this.radPayment_CheckedChanged);
			// 
			// pboxCreditCardPaymentIcon
			// 
			this.pboxCreditCardPaymentIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pboxCreditCardPaymentIcon.Name = "pboxCreditCardPaymentIcon";
			this.pboxCreditCardPaymentIcon.Size = new System.Drawing.Size(32, 32);
			this.pboxCreditCardPaymentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pboxCreditCardPaymentIcon.TabIndex = 63;
			this.pboxCreditCardPaymentIcon.TabStop = false;
			// 
			// lblExplain
			// 
			this.lblExplain.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblExplain.AutoSize = true;
			this.lblExplain.Name = "lblExplain";
			this.tlpPayment.SetColumnSpan(this.lblExplain, 2);
			this.lblExplain.TabIndex = 64;
			// 
			// pnlCreditCardDetails
			// 
			this.pnlCreditCardDetails.Controls.Add(this.tableLayoutPanel11);
			this.pnlCreditCardDetails.Name = "pnlCreditCardDetails";
			this.tlpPayment.SetColumnSpan(this.pnlCreditCardDetails, 2);
			this.pnlCreditCardDetails.Size = new System.Drawing.Size(420, 64);
			this.pnlCreditCardDetails.TabIndex = 65;
			// 
			// tableLayoutPanel11
			// 
			this.tableLayoutPanel11.AutoSize = true;
			this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel11.ColumnCount = 2;
			this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel11.Controls.Add(this.label48, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this.txtCreditCardNumber, 1, 0);
			this.tableLayoutPanel11.Controls.Add(this.label49, 0, 1);
			this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel12, 1, 1);
			this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.RowCount = 2;
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel11.TabIndex = 66;
			// 
			// label48
			// 
			this.label48.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label48.AutoSize = true;
			this.label48.Name = "label48";
			this.label48.TabIndex = 67;
			this.label48.Text = "Credit card number:";
			// 
			// txtCreditCardNumber
			// 
			this.txtCreditCardNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txtCreditCardNumber.Name = "txtCreditCardNumber";
			this.txtCreditCardNumber.Size = new System.Drawing.Size(220, 20);
			this.txtCreditCardNumber.TabIndex = 68;
			this.txtCreditCardNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCreditCardNumver_KeyPress);
			// 
			// label49
			// 
			this.label49.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label49.AutoSize = true;
			this.label49.Name = "label49";
			this.label49.TabIndex = 69;
			this.label49.Text = "Expiry date:";
			// 
			// tableLayoutPanel12
			// 
			this.tableLayoutPanel12.AutoSize = true;
			this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel12.ColumnCount = 2;
			this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel12.Controls.Add(this.cmbExpDateMonth, 0, 0);
			this.tableLayoutPanel12.Controls.Add(this.cmbExtDateYear, 1, 0);
			this.tableLayoutPanel12.Name = "tableLayoutPanel12";
			this.tableLayoutPanel12.RowCount = 1;
			this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel12.TabIndex = 70;
			// 
			// cmbExpDateMonth
			// 
			this.cmbExpDateMonth.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbExpDateMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExpDateMonth.FormattingEnabled = true;
			this.cmbExpDateMonth.Name = "cmbExpDateMonth";
			this.cmbExpDateMonth.Size = new System.Drawing.Size(50, 22);
			this.cmbExpDateMonth.TabIndex = 71;
			// 
			// cmbExtDateYear
			// 
			this.cmbExtDateYear.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cmbExtDateYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExtDateYear.FormattingEnabled = true;
			this.cmbExtDateYear.Name = "cmbExtDateYear";
			this.cmbExtDateYear.Size = new System.Drawing.Size(70, 22);
			this.cmbExtDateYear.TabIndex = 72;
			// 
			// lblFinalPriceCaption
			// 
			this.lblFinalPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinalPriceCaption.AutoSize = true;
			this.lblFinalPriceCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinalPriceCaption.Name = "lblFinalPriceCaption";
			this.lblFinalPriceCaption.TabIndex = 73;
			this.lblFinalPriceCaption.Text = "Final price";
			// 
			// tlpFinalPrice
			// 
			this.tlpFinalPrice.AutoSize = true;
			this.tlpFinalPrice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpFinalPrice.ColumnCount = 2;
			this.tlpFinalPrice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpFinalPrice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpFinalPrice.Controls.Add(this.lblFinOrderPriceCaption, 0, 0);
			this.tlpFinalPrice.Controls.Add(this.lblFinOrderPrice, 1, 0);
			this.tlpFinalPrice.Controls.Add(this.lblFinTaxes, 0, 1);
			this.tlpFinalPrice.Controls.Add(this.lstvFinTaxes, 1, 1);
			this.tlpFinalPrice.Controls.Add(this.lblFinOrderPriceIncludingTaxesCaption, 0, 2);
			this.tlpFinalPrice.Controls.Add(this.lblFinOrderPriceIncludingTaxes, 1, 2);
			this.tlpFinalPrice.Controls.Add(this.lblFinShipmentPriceCaption, 0, 3);
			this.tlpFinalPrice.Controls.Add(this.lblFinShipmentPrice, 1, 3);
			this.tlpFinalPrice.Controls.Add(this.lblFinTotalPriceCaption, 0, 4);
			this.tlpFinalPrice.Controls.Add(this.lblFinTotalPrice, 1, 4);
			this.tlpFinalPrice.Name = "tlpFinalPrice";
			this.tlpFinalPrice.RowCount = 5;
			this.tlpFinalPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFinalPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFinalPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFinalPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFinalPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpFinalPrice.TabIndex = 74;
			// 
			// lblFinOrderPriceCaption
			// 
			this.lblFinOrderPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinOrderPriceCaption.AutoSize = true;
			this.lblFinOrderPriceCaption.Name = "lblFinOrderPriceCaption";
			this.lblFinOrderPriceCaption.TabIndex = 75;
			this.lblFinOrderPriceCaption.Text = "Order price:";
			// 
			// lblFinOrderPrice
			// 
			this.lblFinOrderPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinOrderPrice.AutoSize = true;
			this.lblFinOrderPrice.Name = "lblFinOrderPrice";
			this.lblFinOrderPrice.TabIndex = 76;
			// 
			// lblFinTaxes
			// 
			this.lblFinTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinTaxes.AutoSize = true;
			this.lblFinTaxes.Name = "lblFinTaxes";
			this.lblFinTaxes.TabIndex = 77;
			this.lblFinTaxes.Text = "Taxes:";
			// 
			// lstvFinTaxes
			// 
			this.lstvFinTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lstvFinTaxes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.lstvFinTaxes.FullRowSelect = true;
			this.lstvFinTaxes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstvFinTaxes.HideSelection = false;
			this.lstvFinTaxes.Name = "lstvFinTaxes";
			this.lstvFinTaxes.Size = new System.Drawing.Size(260, 70);
			this.lstvFinTaxes.TabIndex = 78;
			this.lstvFinTaxes.UseCompatibleStateImageBehavior = false;
			this.lstvFinTaxes.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Tax";
			this.columnHeader1.Width = 170;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Price";
			this.columnHeader2.Width = 80;
			// 
			// lblFinOrderPriceIncludingTaxesCaption
			// 
			this.lblFinOrderPriceIncludingTaxesCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinOrderPriceIncludingTaxesCaption.AutoSize = true;
			this.lblFinOrderPriceIncludingTaxesCaption.Name = "lblFinOrderPriceIncludingTaxesCaption";
			this.lblFinOrderPriceIncludingTaxesCaption.TabIndex = 79;
			this.lblFinOrderPriceIncludingTaxesCaption.Text = "Order price including taxes:";
			// 
			// lblFinOrderPriceIncludingTaxes
			// 
			this.lblFinOrderPriceIncludingTaxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinOrderPriceIncludingTaxes.AutoSize = true;
			this.lblFinOrderPriceIncludingTaxes.Name = "lblFinOrderPriceIncludingTaxes";
			this.lblFinOrderPriceIncludingTaxes.TabIndex = 80;
			// 
			// lblFinShipmentPriceCaption
			// 
			this.lblFinShipmentPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinShipmentPriceCaption.AutoSize = true;
			this.lblFinShipmentPriceCaption.Name = "lblFinShipmentPriceCaption";
			this.lblFinShipmentPriceCaption.TabIndex = 81;
			this.lblFinShipmentPriceCaption.Text = "Shipment price:";
			// 
			// lblFinShipmentPrice
			// 
			this.lblFinShipmentPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinShipmentPrice.AutoSize = true;
			this.lblFinShipmentPrice.Name = "lblFinShipmentPrice";
			this.lblFinShipmentPrice.TabIndex = 82;
			// 
			// lblFinTotalPriceCaption
			// 
			this.lblFinTotalPriceCaption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinTotalPriceCaption.AutoSize = true;
			this.lblFinTotalPriceCaption.Name = "lblFinTotalPriceCaption";
			this.lblFinTotalPriceCaption.TabIndex = 83;
			this.lblFinTotalPriceCaption.Text = "Total price:";
			// 
			// lblFinTotalPrice
			// 
			this.lblFinTotalPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFinTotalPrice.AutoSize = true;
			this.lblFinTotalPrice.Name = "lblFinTotalPrice";
			this.lblFinTotalPrice.TabIndex = 84;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel6.Controls.Add(this.lblPriceList2, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.lblShipPriceList, 1, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel6.TabIndex = 85;
			// 
			// lblPriceList2
			// 
			this.lblPriceList2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPriceList2.ColorNormal = System.Drawing.Color.Blue;
			this.lblPriceList2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPriceList2.Name = "lblPriceList2";
			this.lblPriceList2.Size = new System.Drawing.Size(150, 20);
			this.lblPriceList2.TabIndex = 86;
			this.lblPriceList2.TabStop = false;
			this.lblPriceList2.Text = "Price list";
			this.lblPriceList2.Click += new System.EventHandler(this.imageLabelCtrl1_Click);
			// 
			// lblShipPriceList
			// 
			this.lblShipPriceList.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblShipPriceList.ColorNormal = System.Drawing.Color.Blue;
			this.lblShipPriceList.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblShipPriceList.Name = "lblShipPriceList";
			this.lblShipPriceList.Size = new System.Drawing.Size(200, 20);
			this.lblShipPriceList.TabIndex = 87;
			this.lblShipPriceList.TabStop = false;
			this.lblShipPriceList.Text = "Shipment price list";
			this.lblShipPriceList.Click += new System.EventHandler(this.lblShipPriceList_Click);
			// 
			// webBrowser2
			// 
			this.webBrowser2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.webBrowser2.Location = new System.Drawing.Point(7, 0);
			this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser2.Name = "webBrowser2";
			this.webBrowser2.Size = new System.Drawing.Size(967, 500);
			this.webBrowser2.TabIndex = 0;
			// 
			// SubmitDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(980, 665);
			this.Controls.Add(this.pboxLogo);
			this.Controls.Add(this.pboxTop);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.wizardCtrl1);
			this.Controls.Add(this.pboxBottom);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SubmitDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Submit order";
			((System.ComponentModel.ISupportInitialize)(this.pboxLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxTop)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.pnlButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxButtonsBackground)).EndInit();
			this.wizardCtrl1.ResumeLayout(false);
			this.wizardCtrl1.PerformLayout();
			this.wizardCtrlPanel1.ResumeLayout(false);
			this.wizardCtrlPanel1.PerformLayout();
			this.wizardCtrlPanel2.ResumeLayout(false);
			this.wizardCtrlPanel2.PerformLayout();
			this.wizardCtrlPanel3.ResumeLayout(false);
			this.wizardCtrlPanel3.PerformLayout();
			this.wizardCtrlPanel4.ResumeLayout(false);
			this.wizardCtrlPanel4.PerformLayout();
			this.wizardCtrlPanel5.ResumeLayout(false);
			this.wizardCtrlPanel5.PerformLayout();
			this.wizardCtrlPanel6.ResumeLayout(false);
			this.wizardCtrlPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
			this.tableLayoutPanel16.ResumeLayout(false);
			this.tableLayoutPanel16.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numCopies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPriceList)).EndInit();
			this.tableLayoutPanel15.ResumeLayout(false);
			this.tableLayoutPanel15.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxAlbumCover)).EndInit();
			this.pnlContactDetails.ResumeLayout(false);
			this.pnlContactDetails.PerformLayout();
			this.tableLayoutPanel13.ResumeLayout(false);
			this.tableLayoutPanel13.PerformLayout();
			this.tlpContactDetails.ResumeLayout(false);
			this.tlpContactDetails.PerformLayout();
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			this.pnlSendingOrder.ResumeLayout(false);
			this.pnlSendingOrder.PerformLayout();
			this.tableLayoutPanel14.ResumeLayout(false);
			this.tableLayoutPanel14.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxWebOrderIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxCDOrderIcon)).EndInit();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tlpShipment.ResumeLayout(false);
			this.tlpShipment.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tlpSelfPickupPoints.ResumeLayout(false);
			this.tlpSelfPickupPoints.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.pnlPayment.ResumeLayout(false);
			this.pnlPayment.PerformLayout();
			this.tlpPayment.ResumeLayout(false);
			this.tlpPayment.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pboxPhonePaymentIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pboxCreditCardPaymentIcon)).EndInit();
			this.pnlCreditCardDetails.ResumeLayout(false);
			this.pnlCreditCardDetails.PerformLayout();
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this.tableLayoutPanel12.ResumeLayout(false);
			this.tableLayoutPanel12.PerformLayout();
			this.tlpFinalPrice.ResumeLayout(false);
			this.tlpFinalPrice.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblPriceList2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblShipPriceList)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
