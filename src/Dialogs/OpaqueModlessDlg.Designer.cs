namespace AlbumMaker.Dialogs
{
	partial class OpaqueModlessDlg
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
			this.lblOpacity = new System.Windows.Forms.Label();
			this.trkOpacity = new System.Windows.Forms.TrackBar();
			this.lblOpacityValue = new System.Windows.Forms.Label();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.pnlBackColor = new System.Windows.Forms.Panel();
			this.chkTransparent = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.trkOpacity)).BeginInit();
			this.pnlBackColor.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblOpacity
			// 
			this.lblOpacity.Location = new System.Drawing.Point(12, 15);
			this.lblOpacity.Name = "lblOpacity";
			this.lblOpacity.Size = new System.Drawing.Size(100, 17);
			this.lblOpacity.TabIndex = 0;
			this.lblOpacity.Text = "Opacity (%):";
			// 
			// trkOpacity
			// 
			this.trkOpacity.Maximum = 100;
			this.trkOpacity.TickFrequency = 10;
			this.trkOpacity.Value = 100;
			this.trkOpacity.Location = new System.Drawing.Point(118, 12);
			this.trkOpacity.Name = "trkOpacity";
			this.trkOpacity.Size = new System.Drawing.Size(150, 45);
			this.trkOpacity.TabIndex = 1;
			this.trkOpacity.ValueChanged += new System.EventHandler(this.trkOpacity_ValueChanged);
			// 
			// lblOpacityValue
			// 
			this.lblOpacityValue.Location = new System.Drawing.Point(274, 15);
			this.lblOpacityValue.Name = "lblOpacityValue";
			this.lblOpacityValue.Size = new System.Drawing.Size(34, 17);
			this.lblOpacityValue.TabIndex = 2;
			this.lblOpacityValue.Text = "100";
			// 
			// btnBackColor
			// 
			this.btnBackColor.Location = new System.Drawing.Point(12, 72);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(100, 23);
			this.btnBackColor.TabIndex = 3;
			this.btnBackColor.Text = "Back color...";
			this.btnBackColor.UseVisualStyleBackColor = true;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// pnlBackColor
			// 
			this.pnlBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBackColor.Location = new System.Drawing.Point(118, 72);
			this.pnlBackColor.Name = "pnlBackColor";
			this.pnlBackColor.Size = new System.Drawing.Size(40, 23);
			this.pnlBackColor.TabIndex = 4;
			// 
			// chkTransparent
			// 
			this.chkTransparent.Location = new System.Drawing.Point(170, 74);
			this.chkTransparent.Name = "chkTransparent";
			this.chkTransparent.Size = new System.Drawing.Size(138, 20);
			this.chkTransparent.TabIndex = 5;
			this.chkTransparent.Text = "Transparent";
			this.chkTransparent.UseVisualStyleBackColor = true;
			this.chkTransparent.CheckedChanged += new System.EventHandler(this.chkTransparent_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(233, 115);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// OpaqueModlessDlg
			// 
			this.AcceptButton = this.btnClose;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(320, 150);
			this.Controls.Add(this.lblOpacity);
			this.Controls.Add(this.trkOpacity);
			this.Controls.Add(this.lblOpacityValue);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.pnlBackColor);
			this.Controls.Add(this.chkTransparent);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpaqueModlessDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Opacity";
			((System.ComponentModel.ISupportInitialize)(this.trkOpacity)).EndInit();
			this.pnlBackColor.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblOpacity;
		private System.Windows.Forms.TrackBar trkOpacity;
		private System.Windows.Forms.Label lblOpacityValue;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Panel pnlBackColor;
		private System.Windows.Forms.CheckBox chkTransparent;
		private System.Windows.Forms.Button btnClose;
	}
}
