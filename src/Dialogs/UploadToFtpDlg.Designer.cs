namespace AlbumMaker.Dialogs
{
	partial class UploadToFtpDlg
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
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtVersion = new System.Windows.Forms.TextBox();
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.lblHost = new System.Windows.Forms.Label();
			this.txtHost = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.numPort = new System.Windows.Forms.NumericUpDown();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.btnUpload = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 15);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(100, 17);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.Text = "Customer version:";
			// 
			// txtVersion
			// 
			this.txtVersion.ReadOnly = true;
			this.txtVersion.Location = new System.Drawing.Point(118, 12);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Size = new System.Drawing.Size(294, 20);
			this.txtVersion.TabIndex = 1;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(12, 41);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(100, 17);
			this.lblFile.TabIndex = 2;
			this.lblFile.Text = "File:";
			// 
			// txtFile
			// 
			this.txtFile.ReadOnly = true;
			this.txtFile.Location = new System.Drawing.Point(118, 38);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(294, 20);
			this.txtFile.TabIndex = 3;
			// 
			// lblHost
			// 
			this.lblHost.Location = new System.Drawing.Point(12, 67);
			this.lblHost.Name = "lblHost";
			this.lblHost.Size = new System.Drawing.Size(100, 17);
			this.lblHost.TabIndex = 4;
			this.lblHost.Text = "FTP server:";
			// 
			// txtHost
			// 
			this.txtHost.Location = new System.Drawing.Point(118, 64);
			this.txtHost.Name = "txtHost";
			this.txtHost.Size = new System.Drawing.Size(200, 20);
			this.txtHost.TabIndex = 5;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 93);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(100, 17);
			this.lblPort.TabIndex = 6;
			this.lblPort.Text = "Port:";
			// 
			// numPort
			// 
			this.numPort.DecimalPlaces = 0;
			this.numPort.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numPort.Location = new System.Drawing.Point(118, 90);
			this.numPort.Name = "numPort";
			this.numPort.Size = new System.Drawing.Size(80, 20);
			this.numPort.TabIndex = 7;
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(12, 119);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(100, 17);
			this.lblUser.TabIndex = 8;
			this.lblUser.Text = "User:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(118, 116);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(200, 20);
			this.txtUser.TabIndex = 9;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 145);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(100, 17);
			this.lblPassword.TabIndex = 10;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.Location = new System.Drawing.Point(118, 142);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(200, 20);
			this.txtPassword.TabIndex = 11;
			// 
			// lblFolder
			// 
			this.lblFolder.Location = new System.Drawing.Point(12, 171);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(100, 17);
			this.lblFolder.TabIndex = 12;
			this.lblFolder.Text = "Folder:";
			// 
			// txtFolder
			// 
			this.txtFolder.Location = new System.Drawing.Point(118, 168);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(200, 20);
			this.txtFolder.TabIndex = 13;
			// 
			// txtLog
			// 
			this.txtLog.Multiline = true;
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Location = new System.Drawing.Point(12, 198);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(400, 132);
			this.txtLog.TabIndex = 14;
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(256, 342);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(75, 23);
			this.btnUpload.TabIndex = 15;
			this.btnUpload.Text = "Upload";
			this.btnUpload.UseVisualStyleBackColor = true;
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(337, 342);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 16;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// UploadToFtpDlg
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(424, 377);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.txtVersion);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.lblHost);
			this.Controls.Add(this.txtHost);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.numPort);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this.txtFolder);
			this.Controls.Add(this.txtLog);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UploadToFtpDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Upload to FTP";
			((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.TextBox txtVersion;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Label lblHost;
		private System.Windows.Forms.TextBox txtHost;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.NumericUpDown numPort;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Button btnClose;
	}
}
