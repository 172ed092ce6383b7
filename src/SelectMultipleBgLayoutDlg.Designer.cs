namespace AlbumMaker
{
	partial class SelectMultipleBgLayoutDlg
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
			this.picNone = new System.Windows.Forms.PictureBox();
			this.radNone = new System.Windows.Forms.RadioButton();
			this.picSingleFold = new System.Windows.Forms.PictureBox();
			this.radSingleFold = new System.Windows.Forms.RadioButton();
			this.picDoubleFold = new System.Windows.Forms.PictureBox();
			this.radDoubleFold = new System.Windows.Forms.RadioButton();
			this.picBannerHardCover = new System.Windows.Forms.PictureBox();
			this.radBannerHardCover = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picNone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSingleFold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDoubleFold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBannerHardCover)).BeginInit();
			this.SuspendLayout();
			// 
			// picNone
			// 
			this.picNone.Location = new System.Drawing.Point(12, 12);
			this.picNone.Name = "picNone";
			this.picNone.Size = new System.Drawing.Size(128, 80);
			this.picNone.TabIndex = 0;
			this.picNone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picNone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picNone.TabStop = false;
			this.picNone.Paint += new System.Windows.Forms.PaintEventHandler(this.preview_Paint);
			this.picNone.Click += new System.EventHandler(this.preview_Click);
			// 
			// radNone
			// 
			this.radNone.Location = new System.Drawing.Point(12, 98);
			this.radNone.Name = "radNone";
			this.radNone.Size = new System.Drawing.Size(128, 20);
			this.radNone.TabIndex = 1;
			this.radNone.Text = "One background";
			this.radNone.Checked = true;
			// 
			// picSingleFold
			// 
			this.picSingleFold.Location = new System.Drawing.Point(148, 12);
			this.picSingleFold.Name = "picSingleFold";
			this.picSingleFold.Size = new System.Drawing.Size(128, 80);
			this.picSingleFold.TabIndex = 2;
			this.picSingleFold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picSingleFold.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picSingleFold.TabStop = false;
			this.picSingleFold.Paint += new System.Windows.Forms.PaintEventHandler(this.preview_Paint);
			this.picSingleFold.Click += new System.EventHandler(this.preview_Click);
			// 
			// radSingleFold
			// 
			this.radSingleFold.Location = new System.Drawing.Point(148, 98);
			this.radSingleFold.Name = "radSingleFold";
			this.radSingleFold.Size = new System.Drawing.Size(128, 20);
			this.radSingleFold.TabIndex = 3;
			this.radSingleFold.Text = "Single fold";
			// 
			// picDoubleFold
			// 
			this.picDoubleFold.Location = new System.Drawing.Point(284, 12);
			this.picDoubleFold.Name = "picDoubleFold";
			this.picDoubleFold.Size = new System.Drawing.Size(128, 80);
			this.picDoubleFold.TabIndex = 4;
			this.picDoubleFold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picDoubleFold.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picDoubleFold.TabStop = false;
			this.picDoubleFold.Paint += new System.Windows.Forms.PaintEventHandler(this.preview_Paint);
			this.picDoubleFold.Click += new System.EventHandler(this.preview_Click);
			// 
			// radDoubleFold
			// 
			this.radDoubleFold.Location = new System.Drawing.Point(284, 98);
			this.radDoubleFold.Name = "radDoubleFold";
			this.radDoubleFold.Size = new System.Drawing.Size(128, 20);
			this.radDoubleFold.TabIndex = 5;
			this.radDoubleFold.Text = "Double fold";
			// 
			// picBannerHardCover
			// 
			this.picBannerHardCover.Location = new System.Drawing.Point(420, 12);
			this.picBannerHardCover.Name = "picBannerHardCover";
			this.picBannerHardCover.Size = new System.Drawing.Size(128, 80);
			this.picBannerHardCover.TabIndex = 6;
			this.picBannerHardCover.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picBannerHardCover.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picBannerHardCover.TabStop = false;
			this.picBannerHardCover.Paint += new System.Windows.Forms.PaintEventHandler(this.preview_Paint);
			this.picBannerHardCover.Click += new System.EventHandler(this.preview_Click);
			// 
			// radBannerHardCover
			// 
			this.radBannerHardCover.Location = new System.Drawing.Point(420, 98);
			this.radBannerHardCover.Name = "radBannerHardCover";
			this.radBannerHardCover.Size = new System.Drawing.Size(128, 20);
			this.radBannerHardCover.TabIndex = 7;
			this.radBannerHardCover.Text = "Hard cover with banner";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(388, 130);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(469, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			// 
			// SelectMultipleBgLayoutDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(556, 165);
			this.Controls.Add(this.picNone);
			this.Controls.Add(this.radNone);
			this.Controls.Add(this.picSingleFold);
			this.Controls.Add(this.radSingleFold);
			this.Controls.Add(this.picDoubleFold);
			this.Controls.Add(this.radDoubleFold);
			this.Controls.Add(this.picBannerHardCover);
			this.Controls.Add(this.radBannerHardCover);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectMultipleBgLayoutDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Background Layout";
			((System.ComponentModel.ISupportInitialize)(this.picNone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSingleFold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDoubleFold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBannerHardCover)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox picNone;
		private System.Windows.Forms.RadioButton radNone;
		private System.Windows.Forms.PictureBox picSingleFold;
		private System.Windows.Forms.RadioButton radSingleFold;
		private System.Windows.Forms.PictureBox picDoubleFold;
		private System.Windows.Forms.RadioButton radDoubleFold;
		private System.Windows.Forms.PictureBox picBannerHardCover;
		private System.Windows.Forms.RadioButton radBannerHardCover;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
