namespace AlbumMaker.Config
{
	partial class MultiPartCoverDlg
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
			this.grpSize = new System.Windows.Forms.GroupBox();
			this.lblPhysicalWidth = new System.Windows.Forms.Label();
			this.numPhysicalWidth = new System.Windows.Forms.NumericUpDown();
			this.lblPhysicalHeight = new System.Windows.Forms.Label();
			this.numPhysicalHeight = new System.Windows.Forms.NumericUpDown();
			this.lblFolding = new System.Windows.Forms.Label();
			this.numFolding = new System.Windows.Forms.NumericUpDown();
			this.grpMargins = new System.Windows.Forms.GroupBox();
			this.lblLeft = new System.Windows.Forms.Label();
			this.numLeft = new System.Windows.Forms.NumericUpDown();
			this.lblRight = new System.Windows.Forms.Label();
			this.numRight = new System.Windows.Forms.NumericUpDown();
			this.lblTop = new System.Windows.Forms.Label();
			this.numTop = new System.Windows.Forms.NumericUpDown();
			this.lblBottom = new System.Windows.Forms.Label();
			this.numBottom = new System.Windows.Forms.NumericUpDown();
			this.grpSpine = new System.Windows.Forms.GroupBox();
			this.radFixedSpine = new System.Windows.Forms.RadioButton();
			this.numSpineWidth = new System.Windows.Forms.NumericUpDown();
			this.radDynamicSpine = new System.Windows.Forms.RadioButton();
			this.lblPageThickness = new System.Windows.Forms.Label();
			this.numPageThickness = new System.Windows.Forms.NumericUpDown();
			this.lblCoverThickness = new System.Windows.Forms.Label();
			this.numCoverThickness = new System.Windows.Forms.NumericUpDown();
			this.lblMinSpine = new System.Windows.Forms.Label();
			this.numMinSpine = new System.Windows.Forms.NumericUpDown();
			this.lblSpineWidths = new System.Windows.Forms.Label();
			this.lblSpineRange = new System.Windows.Forms.Label();
			this.chkAutotext = new System.Windows.Forms.CheckBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numPhysicalWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPhysicalHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFolding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSpineWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCoverThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinSpine)).BeginInit();
			this.grpSize.SuspendLayout();
			this.grpMargins.SuspendLayout();
			this.grpSpine.SuspendLayout();
			this.pnlPreview.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSize
			// 
			this.grpSize.Controls.Add(this.lblPhysicalWidth);
			this.grpSize.Controls.Add(this.numPhysicalWidth);
			this.grpSize.Controls.Add(this.lblPhysicalHeight);
			this.grpSize.Controls.Add(this.numPhysicalHeight);
			this.grpSize.Controls.Add(this.lblFolding);
			this.grpSize.Controls.Add(this.numFolding);
			this.grpSize.Location = new System.Drawing.Point(12, 12);
			this.grpSize.Name = "grpSize";
			this.grpSize.Size = new System.Drawing.Size(270, 102);
			this.grpSize.TabIndex = 0;
			this.grpSize.Text = "Cover";
			// 
			// lblPhysicalWidth
			// 
			this.lblPhysicalWidth.Location = new System.Drawing.Point(8, 23);
			this.lblPhysicalWidth.Name = "lblPhysicalWidth";
			this.lblPhysicalWidth.Size = new System.Drawing.Size(150, 17);
			this.lblPhysicalWidth.TabIndex = 0;
			this.lblPhysicalWidth.Text = "Width of a side:";
			// 
			// numPhysicalWidth
			// 
			this.numPhysicalWidth.DecimalPlaces = 3;
			this.numPhysicalWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numPhysicalWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numPhysicalWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numPhysicalWidth.Location = new System.Drawing.Point(164, 20);
			this.numPhysicalWidth.Name = "numPhysicalWidth";
			this.numPhysicalWidth.Size = new System.Drawing.Size(80, 20);
			this.numPhysicalWidth.TabIndex = 1;
			this.numPhysicalWidth.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblPhysicalHeight
			// 
			this.lblPhysicalHeight.Location = new System.Drawing.Point(8, 49);
			this.lblPhysicalHeight.Name = "lblPhysicalHeight";
			this.lblPhysicalHeight.Size = new System.Drawing.Size(150, 17);
			this.lblPhysicalHeight.TabIndex = 2;
			this.lblPhysicalHeight.Text = "Height:";
			// 
			// numPhysicalHeight
			// 
			this.numPhysicalHeight.DecimalPlaces = 3;
			this.numPhysicalHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numPhysicalHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numPhysicalHeight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numPhysicalHeight.Location = new System.Drawing.Point(164, 46);
			this.numPhysicalHeight.Name = "numPhysicalHeight";
			this.numPhysicalHeight.Size = new System.Drawing.Size(80, 20);
			this.numPhysicalHeight.TabIndex = 3;
			this.numPhysicalHeight.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblFolding
			// 
			this.lblFolding.Location = new System.Drawing.Point(8, 75);
			this.lblFolding.Name = "lblFolding";
			this.lblFolding.Size = new System.Drawing.Size(150, 17);
			this.lblFolding.TabIndex = 4;
			this.lblFolding.Text = "Folding width:";
			// 
			// numFolding
			// 
			this.numFolding.DecimalPlaces = 3;
			this.numFolding.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numFolding.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numFolding.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numFolding.Location = new System.Drawing.Point(164, 72);
			this.numFolding.Name = "numFolding";
			this.numFolding.Size = new System.Drawing.Size(80, 20);
			this.numFolding.TabIndex = 5;
			this.numFolding.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// grpMargins
			// 
			this.grpMargins.Controls.Add(this.lblLeft);
			this.grpMargins.Controls.Add(this.numLeft);
			this.grpMargins.Controls.Add(this.lblRight);
			this.grpMargins.Controls.Add(this.numRight);
			this.grpMargins.Controls.Add(this.lblTop);
			this.grpMargins.Controls.Add(this.numTop);
			this.grpMargins.Controls.Add(this.lblBottom);
			this.grpMargins.Controls.Add(this.numBottom);
			this.grpMargins.Location = new System.Drawing.Point(12, 120);
			this.grpMargins.Name = "grpMargins";
			this.grpMargins.Size = new System.Drawing.Size(270, 128);
			this.grpMargins.TabIndex = 1;
			this.grpMargins.Text = "Margins";
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(8, 23);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(110, 17);
			this.lblLeft.TabIndex = 0;
			this.lblLeft.Text = "Left:";
			// 
			// numLeft
			// 
			this.numLeft.DecimalPlaces = 3;
			this.numLeft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLeft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numLeft.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLeft.Location = new System.Drawing.Point(124, 20);
			this.numLeft.Name = "numLeft";
			this.numLeft.Size = new System.Drawing.Size(80, 20);
			this.numLeft.TabIndex = 1;
			// 
			// lblRight
			// 
			this.lblRight.Location = new System.Drawing.Point(8, 49);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(110, 17);
			this.lblRight.TabIndex = 2;
			this.lblRight.Text = "Right:";
			// 
			// numRight
			// 
			this.numRight.DecimalPlaces = 3;
			this.numRight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numRight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numRight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numRight.Location = new System.Drawing.Point(124, 46);
			this.numRight.Name = "numRight";
			this.numRight.Size = new System.Drawing.Size(80, 20);
			this.numRight.TabIndex = 3;
			// 
			// lblTop
			// 
			this.lblTop.Location = new System.Drawing.Point(8, 75);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(110, 17);
			this.lblTop.TabIndex = 4;
			this.lblTop.Text = "Top:";
			// 
			// numTop
			// 
			this.numTop.DecimalPlaces = 3;
			this.numTop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numTop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numTop.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numTop.Location = new System.Drawing.Point(124, 72);
			this.numTop.Name = "numTop";
			this.numTop.Size = new System.Drawing.Size(80, 20);
			this.numTop.TabIndex = 5;
			// 
			// lblBottom
			// 
			this.lblBottom.Location = new System.Drawing.Point(8, 101);
			this.lblBottom.Name = "lblBottom";
			this.lblBottom.Size = new System.Drawing.Size(110, 17);
			this.lblBottom.TabIndex = 6;
			this.lblBottom.Text = "Bottom:";
			// 
			// numBottom
			// 
			this.numBottom.DecimalPlaces = 3;
			this.numBottom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numBottom.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numBottom.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numBottom.Location = new System.Drawing.Point(124, 98);
			this.numBottom.Name = "numBottom";
			this.numBottom.Size = new System.Drawing.Size(80, 20);
			this.numBottom.TabIndex = 7;
			// 
			// grpSpine
			// 
			this.grpSpine.Controls.Add(this.radFixedSpine);
			this.grpSpine.Controls.Add(this.numSpineWidth);
			this.grpSpine.Controls.Add(this.radDynamicSpine);
			this.grpSpine.Controls.Add(this.lblPageThickness);
			this.grpSpine.Controls.Add(this.numPageThickness);
			this.grpSpine.Controls.Add(this.lblCoverThickness);
			this.grpSpine.Controls.Add(this.numCoverThickness);
			this.grpSpine.Controls.Add(this.lblMinSpine);
			this.grpSpine.Controls.Add(this.numMinSpine);
			this.grpSpine.Controls.Add(this.lblSpineWidths);
			this.grpSpine.Controls.Add(this.lblSpineRange);
			this.grpSpine.Controls.Add(this.chkAutotext);
			this.grpSpine.Location = new System.Drawing.Point(292, 12);
			this.grpSpine.Name = "grpSpine";
			this.grpSpine.Size = new System.Drawing.Size(270, 212);
			this.grpSpine.TabIndex = 2;
			this.grpSpine.Text = "Spine";
			// 
			// radFixedSpine
			// 
			this.radFixedSpine.Location = new System.Drawing.Point(8, 20);
			this.radFixedSpine.Name = "radFixedSpine";
			this.radFixedSpine.Size = new System.Drawing.Size(150, 20);
			this.radFixedSpine.TabIndex = 0;
			this.radFixedSpine.Text = "Fixed width:";
			this.radFixedSpine.UseVisualStyleBackColor = true;
			this.radFixedSpine.CheckedChanged += new System.EventHandler(this.value_Changed);
			// 
			// numSpineWidth
			// 
			this.numSpineWidth.DecimalPlaces = 3;
			this.numSpineWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSpineWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSpineWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSpineWidth.Location = new System.Drawing.Point(164, 20);
			this.numSpineWidth.Name = "numSpineWidth";
			this.numSpineWidth.Size = new System.Drawing.Size(80, 20);
			this.numSpineWidth.TabIndex = 1;
			this.numSpineWidth.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// radDynamicSpine
			// 
			this.radDynamicSpine.Location = new System.Drawing.Point(8, 48);
			this.radDynamicSpine.Name = "radDynamicSpine";
			this.radDynamicSpine.Size = new System.Drawing.Size(250, 20);
			this.radDynamicSpine.TabIndex = 2;
			this.radDynamicSpine.Text = "Growing with the pages:";
			this.radDynamicSpine.UseVisualStyleBackColor = true;
			this.radDynamicSpine.CheckedChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblPageThickness
			// 
			this.lblPageThickness.Location = new System.Drawing.Point(24, 77);
			this.lblPageThickness.Name = "lblPageThickness";
			this.lblPageThickness.Size = new System.Drawing.Size(134, 17);
			this.lblPageThickness.TabIndex = 3;
			this.lblPageThickness.Text = "Page thickness:";
			// 
			// numPageThickness
			// 
			this.numPageThickness.DecimalPlaces = 4;
			this.numPageThickness.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			this.numPageThickness.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numPageThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numPageThickness.Location = new System.Drawing.Point(164, 74);
			this.numPageThickness.Name = "numPageThickness";
			this.numPageThickness.Size = new System.Drawing.Size(80, 20);
			this.numPageThickness.TabIndex = 4;
			this.numPageThickness.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblCoverThickness
			// 
			this.lblCoverThickness.Location = new System.Drawing.Point(24, 103);
			this.lblCoverThickness.Name = "lblCoverThickness";
			this.lblCoverThickness.Size = new System.Drawing.Size(134, 17);
			this.lblCoverThickness.TabIndex = 5;
			this.lblCoverThickness.Text = "Cover thickness:";
			// 
			// numCoverThickness
			// 
			this.numCoverThickness.DecimalPlaces = 4;
			this.numCoverThickness.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numCoverThickness.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numCoverThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numCoverThickness.Location = new System.Drawing.Point(164, 100);
			this.numCoverThickness.Name = "numCoverThickness";
			this.numCoverThickness.Size = new System.Drawing.Size(80, 20);
			this.numCoverThickness.TabIndex = 6;
			this.numCoverThickness.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblMinSpine
			// 
			this.lblMinSpine.Location = new System.Drawing.Point(24, 129);
			this.lblMinSpine.Name = "lblMinSpine";
			this.lblMinSpine.Size = new System.Drawing.Size(134, 17);
			this.lblMinSpine.TabIndex = 7;
			this.lblMinSpine.Text = "Least width:";
			// 
			// numMinSpine
			// 
			this.numMinSpine.DecimalPlaces = 3;
			this.numMinSpine.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numMinSpine.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numMinSpine.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numMinSpine.Location = new System.Drawing.Point(164, 126);
			this.numMinSpine.Name = "numMinSpine";
			this.numMinSpine.Size = new System.Drawing.Size(80, 20);
			this.numMinSpine.TabIndex = 8;
			this.numMinSpine.ValueChanged += new System.EventHandler(this.value_Changed);
			// 
			// lblSpineWidths
			// 
			this.lblSpineWidths.Location = new System.Drawing.Point(24, 155);
			this.lblSpineWidths.Name = "lblSpineWidths";
			this.lblSpineWidths.Size = new System.Drawing.Size(134, 17);
			this.lblSpineWidths.TabIndex = 9;
			this.lblSpineWidths.Text = "Spine widths:";
			// 
			// lblSpineRange
			// 
			this.lblSpineRange.Location = new System.Drawing.Point(164, 155);
			this.lblSpineRange.Name = "lblSpineRange";
			this.lblSpineRange.Size = new System.Drawing.Size(100, 17);
			this.lblSpineRange.TabIndex = 10;
			this.lblSpineRange.Text = "";
			// 
			// chkAutotext
			// 
			this.chkAutotext.Location = new System.Drawing.Point(8, 182);
			this.chkAutotext.Name = "chkAutotext";
			this.chkAutotext.Size = new System.Drawing.Size(250, 20);
			this.chkAutotext.TabIndex = 11;
			this.chkAutotext.Text = "Text on the spine";
			this.chkAutotext.UseVisualStyleBackColor = true;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(292, 232);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(100, 17);
			this.lblUnit.TabIndex = 3;
			this.lblUnit.Text = "cm";
			// 
			// pnlPreview
			// 
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreview.Location = new System.Drawing.Point(12, 256);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(550, 112);
			this.pnlPreview.TabIndex = 4;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(406, 376);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(487, 376);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// MultiPartCoverDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(574, 411);
			this.Controls.Add(this.grpSize);
			this.Controls.Add(this.grpMargins);
			this.Controls.Add(this.grpSpine);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.pnlPreview);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiPartCoverDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multi-Part Cover";
			((System.ComponentModel.ISupportInitialize)(this.numPhysicalWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPhysicalHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFolding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSpineWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCoverThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinSpine)).EndInit();
			this.grpSize.ResumeLayout(false);
			this.grpMargins.ResumeLayout(false);
			this.grpSpine.ResumeLayout(false);
			this.pnlPreview.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpSize;
		private System.Windows.Forms.Label lblPhysicalWidth;
		private System.Windows.Forms.NumericUpDown numPhysicalWidth;
		private System.Windows.Forms.Label lblPhysicalHeight;
		private System.Windows.Forms.NumericUpDown numPhysicalHeight;
		private System.Windows.Forms.Label lblFolding;
		private System.Windows.Forms.NumericUpDown numFolding;
		private System.Windows.Forms.GroupBox grpMargins;
		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.NumericUpDown numLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.NumericUpDown numRight;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.NumericUpDown numTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.NumericUpDown numBottom;
		private System.Windows.Forms.GroupBox grpSpine;
		private System.Windows.Forms.RadioButton radFixedSpine;
		private System.Windows.Forms.NumericUpDown numSpineWidth;
		private System.Windows.Forms.RadioButton radDynamicSpine;
		private System.Windows.Forms.Label lblPageThickness;
		private System.Windows.Forms.NumericUpDown numPageThickness;
		private System.Windows.Forms.Label lblCoverThickness;
		private System.Windows.Forms.NumericUpDown numCoverThickness;
		private System.Windows.Forms.Label lblMinSpine;
		private System.Windows.Forms.NumericUpDown numMinSpine;
		private System.Windows.Forms.Label lblSpineWidths;
		private System.Windows.Forms.Label lblSpineRange;
		private System.Windows.Forms.CheckBox chkAutotext;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
