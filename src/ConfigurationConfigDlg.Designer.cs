namespace AlbumMaker
{
	partial class ConfigurationConfigDlg
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Text = "Name of the configuration in each language:";
			// 
			// lstItems
			// 
			this.lstItems.Size = new System.Drawing.Size(336, 184);
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblName.Location = new System.Drawing.Point(12, 224);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(336, 18);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name in the selected language:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(12, 245);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(336, 20);
			this.txtName.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// ConfigurationConfigDlg
			// 
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Name = "ConfigurationConfigDlg";
			this.Text = "Configuration";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
	}
}
