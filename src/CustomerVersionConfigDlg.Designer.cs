namespace AlbumMaker
{
	partial class CustomerVersionConfigDlg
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
			this.lblCurrency = new System.Windows.Forms.Label();
			this.txtCurrency = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Text = "Name of the customer version in each language:";
			// 
			// lstItems
			// 
			this.lstItems.Size = new System.Drawing.Size(336, 136);
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblName.Location = new System.Drawing.Point(12, 176);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(336, 18);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Name in the selected language:";
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(12, 197);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(336, 20);
			this.txtName.TabIndex = 3;
			// 
			// lblCurrency
			// 
			this.lblCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCurrency.Location = new System.Drawing.Point(12, 224);
			this.lblCurrency.Name = "lblCurrency";
			this.lblCurrency.Size = new System.Drawing.Size(336, 18);
			this.lblCurrency.TabIndex = 4;
			this.lblCurrency.Text = "Currency of the prices:";
			// 
			// txtCurrency
			// 
			this.txtCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCurrency.Location = new System.Drawing.Point(12, 245);
			this.txtCurrency.Name = "txtCurrency";
			this.txtCurrency.Size = new System.Drawing.Size(336, 20);
			this.txtCurrency.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// CustomerVersionConfigDlg
			// 
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCurrency);
			this.Controls.Add(this.txtCurrency);
			this.Name = "CustomerVersionConfigDlg";
			this.Text = "Customer Version";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblCurrency;
		private System.Windows.Forms.TextBox txtCurrency;
	}
}
