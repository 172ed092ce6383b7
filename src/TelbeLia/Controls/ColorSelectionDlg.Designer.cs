namespace TelbeLia.Controls
{
	partial class ColorSelectionDlg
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
			this.pnlPalette = new System.Windows.Forms.Panel();
			this.grpAdvanced = new System.Windows.Forms.GroupBox();
			this.lblRed = new System.Windows.Forms.Label();
			this.lblGreen = new System.Windows.Forms.Label();
			this.lblBlue = new System.Windows.Forms.Label();
			this.numRed = new System.Windows.Forms.NumericUpDown();
			this.numGreen = new System.Windows.Forms.NumericUpDown();
			this.numBlue = new System.Windows.Forms.NumericUpDown();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBlue)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPalette
			// 
			this.pnlPalette.Location = new System.Drawing.Point(10, 10);
			this.pnlPalette.Name = "pnlPalette";
			this.pnlPalette.Size = new System.Drawing.Size(200, 150);
			this.pnlPalette.TabIndex = 0;
			this.pnlPalette.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPalette_Paint);
			this.pnlPalette.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlPalette_MouseClick);
			this.pnlPalette.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pnlPalette_MouseDoubleClick);
			// 
			// grpAdvanced
			// 
			this.grpAdvanced.Controls.Add(this.lblRed);
			this.grpAdvanced.Controls.Add(this.lblGreen);
			this.grpAdvanced.Controls.Add(this.lblBlue);
			this.grpAdvanced.Controls.Add(this.numRed);
			this.grpAdvanced.Controls.Add(this.numGreen);
			this.grpAdvanced.Controls.Add(this.numBlue);
			this.grpAdvanced.Controls.Add(this.pnlPreview);
			this.grpAdvanced.Location = new System.Drawing.Point(220, 4);
			this.grpAdvanced.Name = "grpAdvanced";
			this.grpAdvanced.Size = new System.Drawing.Size(190, 156);
			this.grpAdvanced.TabIndex = 1;
			this.grpAdvanced.TabStop = false;
			this.grpAdvanced.Text = "Custom color";
			// 
			// lblRed
			// 
			this.lblRed.Location = new System.Drawing.Point(10, 24);
			this.lblRed.Name = "lblRed";
			this.lblRed.Size = new System.Drawing.Size(60, 20);
			this.lblRed.TabIndex = 0;
			this.lblRed.Text = "Red:";
			// 
			// lblGreen
			// 
			this.lblGreen.Location = new System.Drawing.Point(10, 52);
			this.lblGreen.Name = "lblGreen";
			this.lblGreen.Size = new System.Drawing.Size(60, 20);
			this.lblGreen.TabIndex = 2;
			this.lblGreen.Text = "Green:";
			// 
			// lblBlue
			// 
			this.lblBlue.Location = new System.Drawing.Point(10, 80);
			this.lblBlue.Name = "lblBlue";
			this.lblBlue.Size = new System.Drawing.Size(60, 20);
			this.lblBlue.TabIndex = 4;
			this.lblBlue.Text = "Blue:";
			// 
			// numRed
			// 
			this.numRed.Location = new System.Drawing.Point(76, 22);
			this.numRed.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numRed.Name = "numRed";
			this.numRed.Size = new System.Drawing.Size(60, 20);
			this.numRed.TabIndex = 1;
			this.numRed.ValueChanged += new System.EventHandler(this.numColor_ValueChanged);
			// 
			// numGreen
			// 
			this.numGreen.Location = new System.Drawing.Point(76, 50);
			this.numGreen.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numGreen.Name = "numGreen";
			this.numGreen.Size = new System.Drawing.Size(60, 20);
			this.numGreen.TabIndex = 3;
			this.numGreen.ValueChanged += new System.EventHandler(this.numColor_ValueChanged);
			// 
			// numBlue
			// 
			this.numBlue.Location = new System.Drawing.Point(76, 78);
			this.numBlue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numBlue.Name = "numBlue";
			this.numBlue.Size = new System.Drawing.Size(60, 20);
			this.numBlue.TabIndex = 5;
			this.numBlue.ValueChanged += new System.EventHandler(this.numColor_ValueChanged);
			// 
			// pnlPreview
			// 
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreview.Location = new System.Drawing.Point(10, 110);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(170, 36);
			this.pnlPreview.TabIndex = 6;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(10, 170);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(95, 25);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(115, 170);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 25);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ColorSelectionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 205);
			this.Controls.Add(this.pnlPalette);
			this.Controls.Add(this.grpAdvanced);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorSelectionDlg";
			this.ShowInTaskbar = false;
			this.Text = "Select color";
			this.grpAdvanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBlue)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel pnlPalette;
		private System.Windows.Forms.GroupBox grpAdvanced;
		private System.Windows.Forms.Label lblRed;
		private System.Windows.Forms.Label lblGreen;
		private System.Windows.Forms.Label lblBlue;
		private System.Windows.Forms.NumericUpDown numRed;
		private System.Windows.Forms.NumericUpDown numGreen;
		private System.Windows.Forms.NumericUpDown numBlue;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
