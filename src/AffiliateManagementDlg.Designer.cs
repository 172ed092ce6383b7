namespace AlbumMaker
{
	partial class AffiliateManagementDlg
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCustomers = new System.Windows.Forms.Label();
			this.lvCustomers = new System.Windows.Forms.ListView();
			this.colNumber = new System.Windows.Forms.ColumnHeader();
			this.colCompany = new System.Windows.Forms.ColumnHeader();
			this.colGroup = new System.Windows.Forms.ColumnHeader();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnSettings = new System.Windows.Forms.Button();
			this.btnSetup = new System.Windows.Forms.Button();
			this.btnSoftwareUpdate = new System.Windows.Forms.Button();
			this.btnFullUpdate = new System.Windows.Forms.Button();
			this.btnNewContent = new System.Windows.Forms.Button();
			this.btnPrices = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// AffiliateManagementDlg
			// 
			this.ClientSize = new System.Drawing.Size(700, 400);
			// 
			// lblCustomers
			// 
			this.lblCustomers.Location = new System.Drawing.Point(12, 9);
			this.lblCustomers.Name = "lblCustomers";
			this.lblCustomers.Size = new System.Drawing.Size(330, 20);
			this.lblCustomers.TabIndex = 10;
			this.lblCustomers.Text = "Customers:";
			// 
			// lvCustomers
			// 
			this.lvCustomers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.lvCustomers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colNumber, this.colCompany, this.colGroup });
			this.lvCustomers.FullRowSelect = true;
			this.lvCustomers.Location = new System.Drawing.Point(12, 32);
			this.lvCustomers.Name = "lvCustomers";
			this.lvCustomers.Size = new System.Drawing.Size(330, 320);
			this.lvCustomers.TabIndex = 11;
			this.lvCustomers.View = System.Windows.Forms.View.Details;
			// 
			// colNumber
			// 
			this.colNumber.Text = "Number";
			this.colNumber.Width = 80;
			// 
			// colCompany
			// 
			this.colCompany.Text = "Company";
			this.colCompany.Width = 150;
			// 
			// colGroup
			// 
			this.colGroup.Text = "Group";
			this.colGroup.Width = 96;
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new System.Drawing.Point(354, 9);
			this.lblPrompt.Size = new System.Drawing.Size(200, 20);
			this.lblPrompt.Text = "Customer versions:";
			// 
			// lstItems
			// 
			this.lstItems.Location = new System.Drawing.Point(354, 32);
			this.lstItems.Size = new System.Drawing.Size(200, 320);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(566, 32);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(122, 23);
			this.btnNew.TabIndex = 2;
			this.btnNew.Text = "New...";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(566, 61);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(122, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete...";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSettings
			// 
			this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSettings.Location = new System.Drawing.Point(566, 90);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(122, 23);
			this.btnSettings.TabIndex = 4;
			this.btnSettings.Text = "Settings...";
			this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
			// 
			// btnSetup
			// 
			this.btnSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetup.Location = new System.Drawing.Point(566, 131);
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new System.Drawing.Size(122, 23);
			this.btnSetup.TabIndex = 5;
			this.btnSetup.Text = "Create Setup";
			this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
			// 
			// btnSoftwareUpdate
			// 
			this.btnSoftwareUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSoftwareUpdate.Location = new System.Drawing.Point(566, 160);
			this.btnSoftwareUpdate.Name = "btnSoftwareUpdate";
			this.btnSoftwareUpdate.Size = new System.Drawing.Size(122, 23);
			this.btnSoftwareUpdate.TabIndex = 6;
			this.btnSoftwareUpdate.Text = "Software Update";
			this.btnSoftwareUpdate.Click += new System.EventHandler(this.btnSoftwareUpdate_Click);
			// 
			// btnFullUpdate
			// 
			this.btnFullUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFullUpdate.Location = new System.Drawing.Point(566, 189);
			this.btnFullUpdate.Name = "btnFullUpdate";
			this.btnFullUpdate.Size = new System.Drawing.Size(122, 23);
			this.btnFullUpdate.TabIndex = 7;
			this.btnFullUpdate.Text = "Full Update";
			this.btnFullUpdate.Click += new System.EventHandler(this.btnFullUpdate_Click);
			// 
			// btnNewContent
			// 
			this.btnNewContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNewContent.Location = new System.Drawing.Point(566, 218);
			this.btnNewContent.Name = "btnNewContent";
			this.btnNewContent.Size = new System.Drawing.Size(122, 23);
			this.btnNewContent.TabIndex = 8;
			this.btnNewContent.Text = "New Content";
			this.btnNewContent.Click += new System.EventHandler(this.btnNewContent_Click);
			// 
			// btnPrices
			// 
			this.btnPrices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrices.Location = new System.Drawing.Point(566, 247);
			this.btnPrices.Name = "btnPrices";
			this.btnPrices.Size = new System.Drawing.Size(122, 23);
			this.btnPrices.TabIndex = 9;
			this.btnPrices.Text = "Prices Update";
			this.btnPrices.Click += new System.EventHandler(this.btnPrices_Click);
			// 
			// btnOK
			// 
			this.btnOK.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(613, 365);
			this.btnCancel.Text = "Close";
			// 
			// AffiliateManagementDlg
			// 
			this.Controls.Add(this.lblCustomers);
			this.Controls.Add(this.lvCustomers);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnSettings);
			this.Controls.Add(this.btnSetup);
			this.Controls.Add(this.btnSoftwareUpdate);
			this.Controls.Add(this.btnFullUpdate);
			this.Controls.Add(this.btnNewContent);
			this.Controls.Add(this.btnPrices);
			this.Name = "AffiliateManagementDlg";
			this.Text = "Customers";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblCustomers;
		private System.Windows.Forms.ListView lvCustomers;
		private System.Windows.Forms.ColumnHeader colNumber;
		private System.Windows.Forms.ColumnHeader colCompany;
		private System.Windows.Forms.ColumnHeader colGroup;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.Button btnSetup;
		private System.Windows.Forms.Button btnSoftwareUpdate;
		private System.Windows.Forms.Button btnFullUpdate;
		private System.Windows.Forms.Button btnNewContent;
		private System.Windows.Forms.Button btnPrices;
	}
}
