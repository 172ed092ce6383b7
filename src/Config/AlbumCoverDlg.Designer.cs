namespace AlbumMaker.Config
{
	partial class AlbumCoverDlg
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
			this.lblMaterial = new System.Windows.Forms.Label();
			this.txtMaterial = new System.Windows.Forms.TextBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.txtColor = new System.Windows.Forms.TextBox();
			this.lblPicture = new System.Windows.Forms.Label();
			this.picCover = new System.Windows.Forms.PictureBox();
			this.btnPicture = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picCover)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMaterial
			// 
			this.lblMaterial.Location = new System.Drawing.Point(12, 15);
			this.lblMaterial.Name = "lblMaterial";
			this.lblMaterial.Size = new System.Drawing.Size(100, 17);
			this.lblMaterial.TabIndex = 0;
			this.lblMaterial.Text = "Material:";
			// 
			// txtMaterial
			// 
			this.txtMaterial.Location = new System.Drawing.Point(118, 12);
			this.txtMaterial.Name = "txtMaterial";
			this.txtMaterial.Size = new System.Drawing.Size(214, 20);
			this.txtMaterial.TabIndex = 1;
			// 
			// lblColor
			// 
			this.lblColor.Location = new System.Drawing.Point(12, 41);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(100, 17);
			this.lblColor.TabIndex = 2;
			this.lblColor.Text = "Color:";
			// 
			// txtColor
			// 
			this.txtColor.Location = new System.Drawing.Point(118, 38);
			this.txtColor.Name = "txtColor";
			this.txtColor.Size = new System.Drawing.Size(214, 20);
			this.txtColor.TabIndex = 3;
			// 
			// lblPicture
			// 
			this.lblPicture.Location = new System.Drawing.Point(12, 67);
			this.lblPicture.Name = "lblPicture";
			this.lblPicture.Size = new System.Drawing.Size(100, 17);
			this.lblPicture.TabIndex = 4;
			this.lblPicture.Text = "Picture:";
			// 
			// picCover
			// 
			this.picCover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picCover.TabStop = false;
			this.picCover.Location = new System.Drawing.Point(118, 64);
			this.picCover.Name = "picCover";
			this.picCover.Size = new System.Drawing.Size(214, 180);
			this.picCover.TabIndex = 5;
			// 
			// btnPicture
			// 
			this.btnPicture.Location = new System.Drawing.Point(118, 250);
			this.btnPicture.Name = "btnPicture";
			this.btnPicture.Size = new System.Drawing.Size(100, 23);
			this.btnPicture.TabIndex = 6;
			this.btnPicture.Text = "Picture...";
			this.btnPicture.UseVisualStyleBackColor = true;
			this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(176, 286);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(257, 286);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AlbumCoverDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(344, 321);
			this.Controls.Add(this.lblMaterial);
			this.Controls.Add(this.txtMaterial);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.txtColor);
			this.Controls.Add(this.lblPicture);
			this.Controls.Add(this.picCover);
			this.Controls.Add(this.btnPicture);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlbumCoverDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Album Cover";
			((System.ComponentModel.ISupportInitialize)(this.picCover)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblMaterial;
		private System.Windows.Forms.TextBox txtMaterial;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.TextBox txtColor;
		private System.Windows.Forms.Label lblPicture;
		private System.Windows.Forms.PictureBox picCover;
		private System.Windows.Forms.Button btnPicture;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
