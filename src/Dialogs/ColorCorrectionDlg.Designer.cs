namespace AlbumMaker.Dialogs
{
	partial class ColorCorrectionDlg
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
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.lblBrightness = new System.Windows.Forms.Label();
			this.trkBrightness = new System.Windows.Forms.TrackBar();
			this.lblContrast = new System.Windows.Forms.Label();
			this.trkContrast = new System.Windows.Forms.TrackBar();
			this.lblRed = new System.Windows.Forms.Label();
			this.trkRed = new System.Windows.Forms.TrackBar();
			this.lblGreen = new System.Windows.Forms.Label();
			this.trkGreen = new System.Windows.Forms.TrackBar();
			this.lblBlue = new System.Windows.Forms.Label();
			this.trkBlue = new System.Windows.Forms.TrackBar();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trkBlue)).BeginInit();
			this.SuspendLayout();
			// 
			// picPreview
			// 
			this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPreview.TabStop = false;
			this.picPreview.Location = new System.Drawing.Point(12, 12);
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size(480, 480);
			this.picPreview.TabIndex = 0;
			// 
			// lblBrightness
			// 
			this.lblBrightness.Location = new System.Drawing.Point(504, 15);
			this.lblBrightness.Name = "lblBrightness";
			this.lblBrightness.Size = new System.Drawing.Size(228, 17);
			this.lblBrightness.TabIndex = 1;
			this.lblBrightness.Text = "Brightness:";
			// 
			// trkBrightness
			// 
			this.trkBrightness.Maximum = 100;
			this.trkBrightness.Minimum = -100;
			this.trkBrightness.TickFrequency = 10;
			this.trkBrightness.Location = new System.Drawing.Point(504, 32);
			this.trkBrightness.Name = "trkBrightness";
			this.trkBrightness.Size = new System.Drawing.Size(228, 45);
			this.trkBrightness.TabIndex = 2;
			this.trkBrightness.ValueChanged += new System.EventHandler(this.trk_ValueChanged);
			// 
			// lblContrast
			// 
			this.lblContrast.Location = new System.Drawing.Point(504, 85);
			this.lblContrast.Name = "lblContrast";
			this.lblContrast.Size = new System.Drawing.Size(228, 17);
			this.lblContrast.TabIndex = 3;
			this.lblContrast.Text = "Contrast:";
			// 
			// trkContrast
			// 
			this.trkContrast.Maximum = 100;
			this.trkContrast.Minimum = -100;
			this.trkContrast.TickFrequency = 10;
			this.trkContrast.Location = new System.Drawing.Point(504, 102);
			this.trkContrast.Name = "trkContrast";
			this.trkContrast.Size = new System.Drawing.Size(228, 45);
			this.trkContrast.TabIndex = 4;
			this.trkContrast.ValueChanged += new System.EventHandler(this.trk_ValueChanged);
			// 
			// lblRed
			// 
			this.lblRed.Location = new System.Drawing.Point(504, 155);
			this.lblRed.Name = "lblRed";
			this.lblRed.Size = new System.Drawing.Size(228, 17);
			this.lblRed.TabIndex = 5;
			this.lblRed.Text = "Red:";
			// 
			// trkRed
			// 
			this.trkRed.Maximum = 100;
			this.trkRed.Minimum = -100;
			this.trkRed.TickFrequency = 10;
			this.trkRed.Location = new System.Drawing.Point(504, 172);
			this.trkRed.Name = "trkRed";
			this.trkRed.Size = new System.Drawing.Size(228, 45);
			this.trkRed.TabIndex = 6;
			this.trkRed.ValueChanged += new System.EventHandler(this.trk_ValueChanged);
			// 
			// lblGreen
			// 
			this.lblGreen.Location = new System.Drawing.Point(504, 225);
			this.lblGreen.Name = "lblGreen";
			this.lblGreen.Size = new System.Drawing.Size(228, 17);
			this.lblGreen.TabIndex = 7;
			this.lblGreen.Text = "Green:";
			// 
			// trkGreen
			// 
			this.trkGreen.Maximum = 100;
			this.trkGreen.Minimum = -100;
			this.trkGreen.TickFrequency = 10;
			this.trkGreen.Location = new System.Drawing.Point(504, 242);
			this.trkGreen.Name = "trkGreen";
			this.trkGreen.Size = new System.Drawing.Size(228, 45);
			this.trkGreen.TabIndex = 8;
			this.trkGreen.ValueChanged += new System.EventHandler(this.trk_ValueChanged);
			// 
			// lblBlue
			// 
			this.lblBlue.Location = new System.Drawing.Point(504, 295);
			this.lblBlue.Name = "lblBlue";
			this.lblBlue.Size = new System.Drawing.Size(228, 17);
			this.lblBlue.TabIndex = 9;
			this.lblBlue.Text = "Blue:";
			// 
			// trkBlue
			// 
			this.trkBlue.Maximum = 100;
			this.trkBlue.Minimum = -100;
			this.trkBlue.TickFrequency = 10;
			this.trkBlue.Location = new System.Drawing.Point(504, 312);
			this.trkBlue.Name = "trkBlue";
			this.trkBlue.Size = new System.Drawing.Size(228, 45);
			this.trkBlue.TabIndex = 10;
			this.trkBlue.ValueChanged += new System.EventHandler(this.trk_ValueChanged);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(504, 420);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 23);
			this.btnReset.TabIndex = 11;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(576, 469);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(657, 469);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ColorCorrectionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(744, 512);
			this.Controls.Add(this.picPreview);
			this.Controls.Add(this.lblBrightness);
			this.Controls.Add(this.trkBrightness);
			this.Controls.Add(this.lblContrast);
			this.Controls.Add(this.trkContrast);
			this.Controls.Add(this.lblRed);
			this.Controls.Add(this.trkRed);
			this.Controls.Add(this.lblGreen);
			this.Controls.Add(this.trkGreen);
			this.Controls.Add(this.lblBlue);
			this.Controls.Add(this.trkBlue);
			this.Controls.Add(this.btnReset);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorCorrectionDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Color Correction";
			((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trkBlue)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox picPreview;
		private System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.TrackBar trkBrightness;
		private System.Windows.Forms.Label lblContrast;
		private System.Windows.Forms.TrackBar trkContrast;
		private System.Windows.Forms.Label lblRed;
		private System.Windows.Forms.TrackBar trkRed;
		private System.Windows.Forms.Label lblGreen;
		private System.Windows.Forms.TrackBar trkGreen;
		private System.Windows.Forms.Label lblBlue;
		private System.Windows.Forms.TrackBar trkBlue;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
