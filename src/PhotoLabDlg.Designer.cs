namespace AlbumMaker
{
	partial class PhotoLabDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCompany = new System.Windows.Forms.Label();
			this.txtCompany = new System.Windows.Forms.TextBox();
			this.lblFirstName = new System.Windows.Forms.Label();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.lblLastName = new System.Windows.Forms.Label();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.lblStreet = new System.Windows.Forms.Label();
			this.txtStreet = new System.Windows.Forms.TextBox();
			this.lblStreetNumber = new System.Windows.Forms.Label();
			this.txtStreetNumber = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblState = new System.Windows.Forms.Label();
			this.txtState = new System.Windows.Forms.TextBox();
			this.lblZipCode = new System.Windows.Forms.Label();
			this.txtZipCode = new System.Windows.Forms.TextBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.txtCountry = new System.Windows.Forms.TextBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.lblCellular = new System.Windows.Forms.Label();
			this.txtCellular = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblWeb = new System.Windows.Forms.Label();
			this.txtWeb = new System.Windows.Forms.TextBox();
			this.lblCurrency = new System.Windows.Forms.Label();
			this.txtCurrency = new System.Windows.Forms.TextBox();
			this.lblZipPassword = new System.Windows.Forms.Label();
			this.txtZipPassword = new System.Windows.Forms.TextBox();
			this.lblFtpAddress = new System.Windows.Forms.Label();
			this.txtFtpAddress = new System.Windows.Forms.TextBox();
			this.lblFtpPort = new System.Windows.Forms.Label();
			this.numFtpPort = new System.Windows.Forms.NumericUpDown();
			this.lblFtpUser = new System.Windows.Forms.Label();
			this.txtFtpUser = new System.Windows.Forms.TextBox();
			this.lblFtpPwd = new System.Windows.Forms.Label();
			this.txtFtpPwd = new System.Windows.Forms.TextBox();
			this.chkFtpUseRelativePath = new System.Windows.Forms.CheckBox();
			this.lblFtpPayDir = new System.Windows.Forms.Label();
			this.txtFtpPayDir = new System.Windows.Forms.TextBox();
			this.lblFtpPayResultDir = new System.Windows.Forms.Label();
			this.txtFtpPayResultDir = new System.Windows.Forms.TextBox();
			this.lblSmtpServer = new System.Windows.Forms.Label();
			this.txtSmtpServer = new System.Windows.Forms.TextBox();
			this.lblSmtpPort = new System.Windows.Forms.Label();
			this.numSmtpPort = new System.Windows.Forms.NumericUpDown();
			this.btnMailContent = new System.Windows.Forms.Button();
			this.btnTestMail = new System.Windows.Forms.Button();
			this.grpLab = new System.Windows.Forms.GroupBox();
			this.grpOrders = new System.Windows.Forms.GroupBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numFtpPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmtpPort)).BeginInit();
			this.grpLab.SuspendLayout();
			this.grpOrders.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCompany
			// 
			this.lblCompany.Location = new System.Drawing.Point(10, 23);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(100, 20);
			this.lblCompany.TabIndex = 0;
			this.lblCompany.Text = "Company:";
			// 
			// txtCompany
			// 
			this.txtCompany.Location = new System.Drawing.Point(116, 20);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(180, 20);
			this.txtCompany.TabIndex = 1;
			// 
			// lblFirstName
			// 
			this.lblFirstName.Location = new System.Drawing.Point(10, 49);
			this.lblFirstName.Name = "lblFirstName";
			this.lblFirstName.Size = new System.Drawing.Size(100, 20);
			this.lblFirstName.TabIndex = 2;
			this.lblFirstName.Text = "First name:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(116, 46);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(180, 20);
			this.txtFirstName.TabIndex = 3;
			// 
			// lblLastName
			// 
			this.lblLastName.Location = new System.Drawing.Point(10, 75);
			this.lblLastName.Name = "lblLastName";
			this.lblLastName.Size = new System.Drawing.Size(100, 20);
			this.lblLastName.TabIndex = 4;
			this.lblLastName.Text = "Last name:";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(116, 72);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(180, 20);
			this.txtLastName.TabIndex = 5;
			// 
			// lblStreet
			// 
			this.lblStreet.Location = new System.Drawing.Point(10, 101);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(100, 20);
			this.lblStreet.TabIndex = 6;
			this.lblStreet.Text = "Street:";
			// 
			// txtStreet
			// 
			this.txtStreet.Location = new System.Drawing.Point(116, 98);
			this.txtStreet.Name = "txtStreet";
			this.txtStreet.Size = new System.Drawing.Size(180, 20);
			this.txtStreet.TabIndex = 7;
			// 
			// lblStreetNumber
			// 
			this.lblStreetNumber.Location = new System.Drawing.Point(10, 127);
			this.lblStreetNumber.Name = "lblStreetNumber";
			this.lblStreetNumber.Size = new System.Drawing.Size(100, 20);
			this.lblStreetNumber.TabIndex = 8;
			this.lblStreetNumber.Text = "Street number:";
			// 
			// txtStreetNumber
			// 
			this.txtStreetNumber.Location = new System.Drawing.Point(116, 124);
			this.txtStreetNumber.Name = "txtStreetNumber";
			this.txtStreetNumber.Size = new System.Drawing.Size(180, 20);
			this.txtStreetNumber.TabIndex = 9;
			// 
			// lblCity
			// 
			this.lblCity.Location = new System.Drawing.Point(10, 153);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(100, 20);
			this.lblCity.TabIndex = 10;
			this.lblCity.Text = "City:";
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(116, 150);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(180, 20);
			this.txtCity.TabIndex = 11;
			// 
			// lblState
			// 
			this.lblState.Location = new System.Drawing.Point(10, 179);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(100, 20);
			this.lblState.TabIndex = 12;
			this.lblState.Text = "State:";
			// 
			// txtState
			// 
			this.txtState.Location = new System.Drawing.Point(116, 176);
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(180, 20);
			this.txtState.TabIndex = 13;
			// 
			// lblZipCode
			// 
			this.lblZipCode.Location = new System.Drawing.Point(10, 205);
			this.lblZipCode.Name = "lblZipCode";
			this.lblZipCode.Size = new System.Drawing.Size(100, 20);
			this.lblZipCode.TabIndex = 14;
			this.lblZipCode.Text = "Zip code:";
			// 
			// txtZipCode
			// 
			this.txtZipCode.Location = new System.Drawing.Point(116, 202);
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(180, 20);
			this.txtZipCode.TabIndex = 15;
			// 
			// lblCountry
			// 
			this.lblCountry.Location = new System.Drawing.Point(10, 231);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(100, 20);
			this.lblCountry.TabIndex = 16;
			this.lblCountry.Text = "Country:";
			// 
			// txtCountry
			// 
			this.txtCountry.Location = new System.Drawing.Point(116, 228);
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(180, 20);
			this.txtCountry.TabIndex = 17;
			// 
			// lblPhone
			// 
			this.lblPhone.Location = new System.Drawing.Point(10, 257);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(100, 20);
			this.lblPhone.TabIndex = 18;
			this.lblPhone.Text = "Phone:";
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(116, 254);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(180, 20);
			this.txtPhone.TabIndex = 19;
			// 
			// lblCellular
			// 
			this.lblCellular.Location = new System.Drawing.Point(10, 283);
			this.lblCellular.Name = "lblCellular";
			this.lblCellular.Size = new System.Drawing.Size(100, 20);
			this.lblCellular.TabIndex = 20;
			this.lblCellular.Text = "Cellular:";
			// 
			// txtCellular
			// 
			this.txtCellular.Location = new System.Drawing.Point(116, 280);
			this.txtCellular.Name = "txtCellular";
			this.txtCellular.Size = new System.Drawing.Size(180, 20);
			this.txtCellular.TabIndex = 21;
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(10, 309);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(100, 20);
			this.lblEmail.TabIndex = 22;
			this.lblEmail.Text = "Email:";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(116, 306);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(180, 20);
			this.txtEmail.TabIndex = 23;
			// 
			// lblWeb
			// 
			this.lblWeb.Location = new System.Drawing.Point(10, 335);
			this.lblWeb.Name = "lblWeb";
			this.lblWeb.Size = new System.Drawing.Size(100, 20);
			this.lblWeb.TabIndex = 24;
			this.lblWeb.Text = "Web site:";
			// 
			// txtWeb
			// 
			this.txtWeb.Location = new System.Drawing.Point(116, 332);
			this.txtWeb.Name = "txtWeb";
			this.txtWeb.Size = new System.Drawing.Size(180, 20);
			this.txtWeb.TabIndex = 25;
			// 
			// lblCurrency
			// 
			this.lblCurrency.Location = new System.Drawing.Point(10, 23);
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size(120, 20);
			this.lblCurrency.TabIndex = 26;
			this.lblCurrency.Text = "Currency:";
			// 
			// txtCurrency
			// 
			this.txtCurrency.Location = new System.Drawing.Point(136, 20);
			this.txtCurrency.Name = "txtCurrency";
			this.txtCurrency.Size = new System.Drawing.Size(160, 20);
			this.txtCurrency.TabIndex = 27;
			// 
			// lblZipPassword
			// 
			this.lblZipPassword.Location = new System.Drawing.Point(10, 49);
			this.lblZipPassword.Name = "lblZipPassword";
			this.lblZipPassword.Size = new System.Drawing.Size(120, 20);
			this.lblZipPassword.TabIndex = 28;
			this.lblZipPassword.Text = "Zip password:";
			// 
			// txtZipPassword
			// 
			this.txtZipPassword.Location = new System.Drawing.Point(136, 46);
			this.txtZipPassword.Name = "txtZipPassword";
			this.txtZipPassword.Size = new System.Drawing.Size(160, 20);
			this.txtZipPassword.TabIndex = 29;
			this.txtZipPassword.PasswordChar = '*';
			// 
			// lblFtpAddress
			// 
			this.lblFtpAddress.Location = new System.Drawing.Point(10, 75);
			this.lblFtpAddress.Name = "lblFtpAddress";
			this.lblFtpAddress.Size = new System.Drawing.Size(120, 20);
			this.lblFtpAddress.TabIndex = 30;
			this.lblFtpAddress.Text = "FTP server:";
			// 
			// txtFtpAddress
			// 
			this.txtFtpAddress.Location = new System.Drawing.Point(136, 72);
			this.txtFtpAddress.Name = "txtFtpAddress";
			this.txtFtpAddress.Size = new System.Drawing.Size(160, 20);
			this.txtFtpAddress.TabIndex = 31;
			// 
			// lblFtpPort
			// 
			this.lblFtpPort.Location = new System.Drawing.Point(10, 101);
			this.lblFtpPort.Name = "lblFtpPort";
			this.lblFtpPort.Size = new System.Drawing.Size(120, 20);
			this.lblFtpPort.TabIndex = 32;
			this.lblFtpPort.Text = "FTP port:";
			// 
			// numFtpPort
			// 
			this.numFtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numFtpPort.Location = new System.Drawing.Point(136, 98);
			this.numFtpPort.Name = "numFtpPort";
			this.numFtpPort.Size = new System.Drawing.Size(160, 20);
			this.numFtpPort.TabIndex = 33;
			// 
			// lblFtpUser
			// 
			this.lblFtpUser.Location = new System.Drawing.Point(10, 127);
			this.lblFtpUser.Name = "lblFtpUser";
			this.lblFtpUser.Size = new System.Drawing.Size(120, 20);
			this.lblFtpUser.TabIndex = 34;
			this.lblFtpUser.Text = "FTP user:";
			// 
			// txtFtpUser
			// 
			this.txtFtpUser.Location = new System.Drawing.Point(136, 124);
			this.txtFtpUser.Name = "txtFtpUser";
			this.txtFtpUser.Size = new System.Drawing.Size(160, 20);
			this.txtFtpUser.TabIndex = 35;
			// 
			// lblFtpPwd
			// 
			this.lblFtpPwd.Location = new System.Drawing.Point(10, 153);
			this.lblFtpPwd.Name = "lblFtpPwd";
			this.lblFtpPwd.Size = new System.Drawing.Size(120, 20);
			this.lblFtpPwd.TabIndex = 36;
			this.lblFtpPwd.Text = "FTP password:";
			// 
			// txtFtpPwd
			// 
			this.txtFtpPwd.Location = new System.Drawing.Point(136, 150);
			this.txtFtpPwd.Name = "txtFtpPwd";
			this.txtFtpPwd.Size = new System.Drawing.Size(160, 20);
			this.txtFtpPwd.TabIndex = 37;
			this.txtFtpPwd.PasswordChar = '*';
			// 
			// chkFtpUseRelativePath
			// 
			this.chkFtpUseRelativePath.Location = new System.Drawing.Point(10, 176);
			this.chkFtpUseRelativePath.Name = "chkFtpUseRelativePath";
			this.chkFtpUseRelativePath.Size = new System.Drawing.Size(286, 20);
			this.chkFtpUseRelativePath.TabIndex = 38;
			this.chkFtpUseRelativePath.Text = "FTP folders are relative to the login folder";
			// 
			// lblFtpPayDir
			// 
			this.lblFtpPayDir.Location = new System.Drawing.Point(10, 205);
			this.lblFtpPayDir.Name = "lblFtpPayDir";
			this.lblFtpPayDir.Size = new System.Drawing.Size(120, 20);
			this.lblFtpPayDir.TabIndex = 39;
			this.lblFtpPayDir.Text = "Payment folder:";
			// 
			// txtFtpPayDir
			// 
			this.txtFtpPayDir.Location = new System.Drawing.Point(136, 202);
			this.txtFtpPayDir.Name = "txtFtpPayDir";
			this.txtFtpPayDir.Size = new System.Drawing.Size(160, 20);
			this.txtFtpPayDir.TabIndex = 40;
			// 
			// lblFtpPayResultDir
			// 
			this.lblFtpPayResultDir.Location = new System.Drawing.Point(10, 231);
			this.lblFtpPayResultDir.Name = "lblFtpPayResultDir";
			this.lblFtpPayResultDir.Size = new System.Drawing.Size(120, 20);
			this.lblFtpPayResultDir.TabIndex = 41;
			this.lblFtpPayResultDir.Text = "Payment results:";
			// 
			// txtFtpPayResultDir
			// 
			this.txtFtpPayResultDir.Location = new System.Drawing.Point(136, 228);
			this.txtFtpPayResultDir.Name = "txtFtpPayResultDir";
			this.txtFtpPayResultDir.Size = new System.Drawing.Size(160, 20);
			this.txtFtpPayResultDir.TabIndex = 42;
			// 
			// lblSmtpServer
			// 
			this.lblSmtpServer.Location = new System.Drawing.Point(10, 257);
			this.lblSmtpServer.Name = "lblSmtpServer";
			this.lblSmtpServer.Size = new System.Drawing.Size(120, 20);
			this.lblSmtpServer.TabIndex = 47;
			this.lblSmtpServer.Text = "SMTP server:";
			// 
			// txtSmtpServer
			// 
			this.txtSmtpServer.Location = new System.Drawing.Point(136, 254);
			this.txtSmtpServer.Name = "txtSmtpServer";
			this.txtSmtpServer.Size = new System.Drawing.Size(160, 20);
			this.txtSmtpServer.TabIndex = 48;
			// 
			// lblSmtpPort
			// 
			this.lblSmtpPort.Location = new System.Drawing.Point(10, 283);
			this.lblSmtpPort.Name = "lblSmtpPort";
			this.lblSmtpPort.Size = new System.Drawing.Size(120, 20);
			this.lblSmtpPort.TabIndex = 49;
			this.lblSmtpPort.Text = "SMTP port:";
			// 
			// numSmtpPort
			// 
			this.numSmtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numSmtpPort.Location = new System.Drawing.Point(136, 280);
			this.numSmtpPort.Name = "numSmtpPort";
			this.numSmtpPort.Size = new System.Drawing.Size(160, 20);
			this.numSmtpPort.TabIndex = 50;
			// 
			// btnMailContent
			// 
			this.btnMailContent.Location = new System.Drawing.Point(10, 312);
			this.btnMailContent.Name = "btnMailContent";
			this.btnMailContent.Size = new System.Drawing.Size(140, 23);
			this.btnMailContent.TabIndex = 51;
			this.btnMailContent.Text = "Mail content...";
			this.btnMailContent.Click += new System.EventHandler(this.btnMailContent_Click);
			// 
			// btnTestMail
			// 
			this.btnTestMail.Location = new System.Drawing.Point(156, 312);
			this.btnTestMail.Name = "btnTestMail";
			this.btnTestMail.Size = new System.Drawing.Size(140, 23);
			this.btnTestMail.TabIndex = 52;
			this.btnTestMail.Text = "Test mail...";
			this.btnTestMail.Click += new System.EventHandler(this.btnTestMail_Click);
			// 
			// grpLab
			// 
			this.grpLab.Controls.Add(this.lblCompany);
			this.grpLab.Controls.Add(this.txtCompany);
			this.grpLab.Controls.Add(this.lblFirstName);
			this.grpLab.Controls.Add(this.txtFirstName);
			this.grpLab.Controls.Add(this.lblLastName);
			this.grpLab.Controls.Add(this.txtLastName);
			this.grpLab.Controls.Add(this.lblStreet);
			this.grpLab.Controls.Add(this.txtStreet);
			this.grpLab.Controls.Add(this.lblStreetNumber);
			this.grpLab.Controls.Add(this.txtStreetNumber);
			this.grpLab.Controls.Add(this.lblCity);
			this.grpLab.Controls.Add(this.txtCity);
			this.grpLab.Controls.Add(this.lblState);
			this.grpLab.Controls.Add(this.txtState);
			this.grpLab.Controls.Add(this.lblZipCode);
			this.grpLab.Controls.Add(this.txtZipCode);
			this.grpLab.Controls.Add(this.lblCountry);
			this.grpLab.Controls.Add(this.txtCountry);
			this.grpLab.Controls.Add(this.lblPhone);
			this.grpLab.Controls.Add(this.txtPhone);
			this.grpLab.Controls.Add(this.lblCellular);
			this.grpLab.Controls.Add(this.txtCellular);
			this.grpLab.Controls.Add(this.lblEmail);
			this.grpLab.Controls.Add(this.txtEmail);
			this.grpLab.Controls.Add(this.lblWeb);
			this.grpLab.Controls.Add(this.txtWeb);
			this.grpLab.Location = new System.Drawing.Point(12, 8);
			this.grpLab.Name = "grpLab";
			this.grpLab.Size = new System.Drawing.Size(310, 370);
			this.grpLab.TabIndex = 43;
			this.grpLab.TabStop = false;
			this.grpLab.Text = "Photo lab";
			// 
			// grpOrders
			// 
			this.grpOrders.Controls.Add(this.lblCurrency);
			this.grpOrders.Controls.Add(this.txtCurrency);
			this.grpOrders.Controls.Add(this.lblZipPassword);
			this.grpOrders.Controls.Add(this.txtZipPassword);
			this.grpOrders.Controls.Add(this.lblFtpAddress);
			this.grpOrders.Controls.Add(this.txtFtpAddress);
			this.grpOrders.Controls.Add(this.lblFtpPort);
			this.grpOrders.Controls.Add(this.numFtpPort);
			this.grpOrders.Controls.Add(this.lblFtpUser);
			this.grpOrders.Controls.Add(this.txtFtpUser);
			this.grpOrders.Controls.Add(this.lblFtpPwd);
			this.grpOrders.Controls.Add(this.txtFtpPwd);
			this.grpOrders.Controls.Add(this.chkFtpUseRelativePath);
			this.grpOrders.Controls.Add(this.lblFtpPayDir);
			this.grpOrders.Controls.Add(this.txtFtpPayDir);
			this.grpOrders.Controls.Add(this.lblFtpPayResultDir);
			this.grpOrders.Controls.Add(this.txtFtpPayResultDir);
			this.grpOrders.Controls.Add(this.lblSmtpServer);
			this.grpOrders.Controls.Add(this.txtSmtpServer);
			this.grpOrders.Controls.Add(this.lblSmtpPort);
			this.grpOrders.Controls.Add(this.numSmtpPort);
			this.grpOrders.Controls.Add(this.btnMailContent);
			this.grpOrders.Controls.Add(this.btnTestMail);
			this.grpOrders.Location = new System.Drawing.Point(334, 8);
			this.grpOrders.Name = "grpOrders";
			this.grpOrders.Size = new System.Drawing.Size(310, 370);
			this.grpOrders.TabIndex = 44;
			this.grpOrders.TabStop = false;
			this.grpOrders.Text = "Orders";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(488, 390);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 45;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(569, 390);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 46;
			this.btnCancel.Text = "Cancel";
			// 
			// PhotoLabDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(656, 425);
			this.Controls.Add(this.grpLab);
			this.Controls.Add(this.grpOrders);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhotoLabDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lab Properties";
			((System.ComponentModel.ISupportInitialize)(this.numFtpPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSmtpPort)).EndInit();
			this.grpLab.ResumeLayout(false);
			this.grpLab.PerformLayout();
			this.grpOrders.ResumeLayout(false);
			this.grpOrders.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.TextBox txtStreet;
		private System.Windows.Forms.Label lblStreetNumber;
		private System.Windows.Forms.TextBox txtStreetNumber;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.TextBox txtState;
		private System.Windows.Forms.Label lblZipCode;
		private System.Windows.Forms.TextBox txtZipCode;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.TextBox txtCountry;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.Label lblCellular;
		private System.Windows.Forms.TextBox txtCellular;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblWeb;
		private System.Windows.Forms.TextBox txtWeb;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.TextBox txtCurrency;
		private System.Windows.Forms.Label lblZipPassword;
		private System.Windows.Forms.TextBox txtZipPassword;
		private System.Windows.Forms.Label lblFtpAddress;
		private System.Windows.Forms.TextBox txtFtpAddress;
		private System.Windows.Forms.Label lblFtpPort;
		private System.Windows.Forms.NumericUpDown numFtpPort;
		private System.Windows.Forms.Label lblFtpUser;
		private System.Windows.Forms.TextBox txtFtpUser;
		private System.Windows.Forms.Label lblFtpPwd;
		private System.Windows.Forms.TextBox txtFtpPwd;
		private System.Windows.Forms.CheckBox chkFtpUseRelativePath;
		private System.Windows.Forms.Label lblFtpPayDir;
		private System.Windows.Forms.TextBox txtFtpPayDir;
		private System.Windows.Forms.Label lblFtpPayResultDir;
		private System.Windows.Forms.TextBox txtFtpPayResultDir;
		private System.Windows.Forms.Label lblSmtpServer;
		private System.Windows.Forms.TextBox txtSmtpServer;
		private System.Windows.Forms.Label lblSmtpPort;
		private System.Windows.Forms.NumericUpDown numSmtpPort;
		private System.Windows.Forms.Button btnMailContent;
		private System.Windows.Forms.Button btnTestMail;
		private System.Windows.Forms.GroupBox grpLab;
		private System.Windows.Forms.GroupBox grpOrders;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
