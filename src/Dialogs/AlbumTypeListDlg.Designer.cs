namespace AlbumMaker.Dialogs
{
	partial class AlbumTypeListDlg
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
			this.lblAlbumTypes = new System.Windows.Forms.Label();
			this.lstAlbumTypes = new System.Windows.Forms.ListBox();
			this.btnNewAlbumType = new System.Windows.Forms.Button();
			this.btnEditAlbumType = new System.Windows.Forms.Button();
			this.lblTemplateSets = new System.Windows.Forms.Label();
			this.lstTemplateSets = new System.Windows.Forms.ListBox();
			this.btnOpenTemplateSet = new System.Windows.Forms.Button();
			this.lblSampleAlbums = new System.Windows.Forms.Label();
			this.lstSampleAlbums = new System.Windows.Forms.ListBox();
			this.btnOpenAlbum = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAlbumTypes
			// 
			this.lblAlbumTypes.Location = new System.Drawing.Point(12, 12);
			this.lblAlbumTypes.Name = "lblAlbumTypes";
			this.lblAlbumTypes.Size = new System.Drawing.Size(180, 17);
			this.lblAlbumTypes.TabIndex = 0;
			this.lblAlbumTypes.Text = "Album types:";
			// 
			// lstAlbumTypes
			// 
			this.lstAlbumTypes.Location = new System.Drawing.Point(12, 32);
			this.lstAlbumTypes.Name = "lstAlbumTypes";
			this.lstAlbumTypes.Size = new System.Drawing.Size(184, 212);
			this.lstAlbumTypes.TabIndex = 1;
			this.lstAlbumTypes.DoubleClick += new System.EventHandler(this.btnEditAlbumType_Click);
			// 
			// btnNewAlbumType
			// 
			this.btnNewAlbumType.Location = new System.Drawing.Point(12, 252);
			this.btnNewAlbumType.Name = "btnNewAlbumType";
			this.btnNewAlbumType.Size = new System.Drawing.Size(88, 23);
			this.btnNewAlbumType.TabIndex = 2;
			this.btnNewAlbumType.Text = "New...";
			this.btnNewAlbumType.UseVisualStyleBackColor = true;
			this.btnNewAlbumType.Click += new System.EventHandler(this.btnNewAlbumType_Click);
			// 
			// btnEditAlbumType
			// 
			this.btnEditAlbumType.Location = new System.Drawing.Point(108, 252);
			this.btnEditAlbumType.Name = "btnEditAlbumType";
			this.btnEditAlbumType.Size = new System.Drawing.Size(88, 23);
			this.btnEditAlbumType.TabIndex = 3;
			this.btnEditAlbumType.Text = "Edit...";
			this.btnEditAlbumType.UseVisualStyleBackColor = true;
			this.btnEditAlbumType.Click += new System.EventHandler(this.btnEditAlbumType_Click);
			// 
			// lblTemplateSets
			// 
			this.lblTemplateSets.Location = new System.Drawing.Point(208, 12);
			this.lblTemplateSets.Name = "lblTemplateSets";
			this.lblTemplateSets.Size = new System.Drawing.Size(180, 17);
			this.lblTemplateSets.TabIndex = 4;
			this.lblTemplateSets.Text = "Template sets:";
			// 
			// lstTemplateSets
			// 
			this.lstTemplateSets.Location = new System.Drawing.Point(208, 32);
			this.lstTemplateSets.Name = "lstTemplateSets";
			this.lstTemplateSets.Size = new System.Drawing.Size(184, 212);
			this.lstTemplateSets.TabIndex = 5;
			this.lstTemplateSets.DoubleClick += new System.EventHandler(this.btnOpenTemplateSet_Click);
			// 
			// btnOpenTemplateSet
			// 
			this.btnOpenTemplateSet.Location = new System.Drawing.Point(208, 252);
			this.btnOpenTemplateSet.Name = "btnOpenTemplateSet";
			this.btnOpenTemplateSet.Size = new System.Drawing.Size(88, 23);
			this.btnOpenTemplateSet.TabIndex = 6;
			this.btnOpenTemplateSet.Text = "Open";
			this.btnOpenTemplateSet.UseVisualStyleBackColor = true;
			this.btnOpenTemplateSet.Click += new System.EventHandler(this.btnOpenTemplateSet_Click);
			// 
			// lblSampleAlbums
			// 
			this.lblSampleAlbums.Location = new System.Drawing.Point(404, 12);
			this.lblSampleAlbums.Name = "lblSampleAlbums";
			this.lblSampleAlbums.Size = new System.Drawing.Size(180, 17);
			this.lblSampleAlbums.TabIndex = 7;
			this.lblSampleAlbums.Text = "Sample albums:";
			// 
			// lstSampleAlbums
			// 
			this.lstSampleAlbums.Location = new System.Drawing.Point(404, 32);
			this.lstSampleAlbums.Name = "lstSampleAlbums";
			this.lstSampleAlbums.Size = new System.Drawing.Size(184, 212);
			this.lstSampleAlbums.TabIndex = 8;
			this.lstSampleAlbums.DoubleClick += new System.EventHandler(this.btnOpenAlbum_Click);
			// 
			// btnOpenAlbum
			// 
			this.btnOpenAlbum.Location = new System.Drawing.Point(404, 252);
			this.btnOpenAlbum.Name = "btnOpenAlbum";
			this.btnOpenAlbum.Size = new System.Drawing.Size(88, 23);
			this.btnOpenAlbum.TabIndex = 9;
			this.btnOpenAlbum.Text = "Open";
			this.btnOpenAlbum.UseVisualStyleBackColor = true;
			this.btnOpenAlbum.Click += new System.EventHandler(this.btnOpenAlbum_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(513, 295);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// AlbumTypeListDlg
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(600, 330);
			this.Controls.Add(this.lblAlbumTypes);
			this.Controls.Add(this.lstAlbumTypes);
			this.Controls.Add(this.btnNewAlbumType);
			this.Controls.Add(this.btnEditAlbumType);
			this.Controls.Add(this.lblTemplateSets);
			this.Controls.Add(this.lstTemplateSets);
			this.Controls.Add(this.btnOpenTemplateSet);
			this.Controls.Add(this.lblSampleAlbums);
			this.Controls.Add(this.lstSampleAlbums);
			this.Controls.Add(this.btnOpenAlbum);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlbumTypeListDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "System Configuration";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblAlbumTypes;
		private System.Windows.Forms.ListBox lstAlbumTypes;
		private System.Windows.Forms.Button btnNewAlbumType;
		private System.Windows.Forms.Button btnEditAlbumType;
		private System.Windows.Forms.Label lblTemplateSets;
		private System.Windows.Forms.ListBox lstTemplateSets;
		private System.Windows.Forms.Button btnOpenTemplateSet;
		private System.Windows.Forms.Label lblSampleAlbums;
		private System.Windows.Forms.ListBox lstSampleAlbums;
		private System.Windows.Forms.Button btnOpenAlbum;
		private System.Windows.Forms.Button btnClose;
	}
}
