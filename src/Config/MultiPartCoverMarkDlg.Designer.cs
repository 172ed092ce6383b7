namespace AlbumMaker.Config
{
	partial class MultiPartCoverMarkDlg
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
			this.chkFullBleed = new System.Windows.Forms.CheckBox();
			this.numFullBleed = new System.Windows.Forms.NumericUpDown();
			this.grpCorners = new System.Windows.Forms.GroupBox();
			this.chkTopLeft = new System.Windows.Forms.CheckBox();
			this.chkTopRight = new System.Windows.Forms.CheckBox();
			this.chkBottomLeft = new System.Windows.Forms.CheckBox();
			this.chkBottomRight = new System.Windows.Forms.CheckBox();
			this.grpOffsets = new System.Windows.Forms.GroupBox();
			this.grpSizes = new System.Windows.Forms.GroupBox();
			this.lblOffsetLeft = new System.Windows.Forms.Label();
			this.numOffsetLeft = new System.Windows.Forms.NumericUpDown();
			this.lblOffsetRight = new System.Windows.Forms.Label();
			this.numOffsetRight = new System.Windows.Forms.NumericUpDown();
			this.lblOffsetTop = new System.Windows.Forms.Label();
			this.numOffsetTop = new System.Windows.Forms.NumericUpDown();
			this.lblOffsetBottom = new System.Windows.Forms.Label();
			this.numOffsetBottom = new System.Windows.Forms.NumericUpDown();
			this.lblSizeLeft = new System.Windows.Forms.Label();
			this.numSizeLeft = new System.Windows.Forms.NumericUpDown();
			this.lblSizeRight = new System.Windows.Forms.Label();
			this.numSizeRight = new System.Windows.Forms.NumericUpDown();
			this.lblSizeTop = new System.Windows.Forms.Label();
			this.numSizeTop = new System.Windows.Forms.NumericUpDown();
			this.lblSizeBottom = new System.Windows.Forms.Label();
			this.numSizeBottom = new System.Windows.Forms.NumericUpDown();
			this.lblOffsetX = new System.Windows.Forms.Label();
			this.numOffsetX = new System.Windows.Forms.NumericUpDown();
			this.lblOffsetY = new System.Windows.Forms.Label();
			this.numOffsetY = new System.Windows.Forms.NumericUpDown();
			this.chkFoldingMark = new System.Windows.Forms.CheckBox();
			this.numFoldingMark = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numFullBleed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFoldingMark)).BeginInit();
			this.grpCorners.SuspendLayout();
			this.grpOffsets.SuspendLayout();
			this.grpSizes.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkFullBleed
			// 
			this.chkFullBleed.Location = new System.Drawing.Point(12, 12);
			this.chkFullBleed.Name = "chkFullBleed";
			this.chkFullBleed.Size = new System.Drawing.Size(140, 20);
			this.chkFullBleed.TabIndex = 0;
			this.chkFullBleed.Text = "Full bleed:";
			this.chkFullBleed.UseVisualStyleBackColor = true;
			this.chkFullBleed.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// 
			// numFullBleed
			// 
			this.numFullBleed.DecimalPlaces = 3;
			this.numFullBleed.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numFullBleed.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numFullBleed.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numFullBleed.Location = new System.Drawing.Point(158, 12);
			this.numFullBleed.Name = "numFullBleed";
			this.numFullBleed.Size = new System.Drawing.Size(80, 20);
			this.numFullBleed.TabIndex = 1;
			// 
			// grpCorners
			// 
			this.grpCorners.Controls.Add(this.chkTopLeft);
			this.grpCorners.Controls.Add(this.chkTopRight);
			this.grpCorners.Controls.Add(this.chkBottomLeft);
			this.grpCorners.Controls.Add(this.chkBottomRight);
			this.grpCorners.Location = new System.Drawing.Point(12, 40);
			this.grpCorners.Name = "grpCorners";
			this.grpCorners.Size = new System.Drawing.Size(440, 48);
			this.grpCorners.TabIndex = 2;
			this.grpCorners.Text = "Cut marks";
			// 
			// chkTopLeft
			// 
			this.chkTopLeft.Location = new System.Drawing.Point(8, 20);
			this.chkTopLeft.Name = "chkTopLeft";
			this.chkTopLeft.Size = new System.Drawing.Size(100, 20);
			this.chkTopLeft.TabIndex = 0;
			this.chkTopLeft.Text = "Top left";
			this.chkTopLeft.UseVisualStyleBackColor = true;
			// 
			// chkTopRight
			// 
			this.chkTopRight.Location = new System.Drawing.Point(114, 20);
			this.chkTopRight.Name = "chkTopRight";
			this.chkTopRight.Size = new System.Drawing.Size(100, 20);
			this.chkTopRight.TabIndex = 1;
			this.chkTopRight.Text = "Top right";
			this.chkTopRight.UseVisualStyleBackColor = true;
			// 
			// chkBottomLeft
			// 
			this.chkBottomLeft.Location = new System.Drawing.Point(220, 20);
			this.chkBottomLeft.Name = "chkBottomLeft";
			this.chkBottomLeft.Size = new System.Drawing.Size(100, 20);
			this.chkBottomLeft.TabIndex = 2;
			this.chkBottomLeft.Text = "Bottom left";
			this.chkBottomLeft.UseVisualStyleBackColor = true;
			// 
			// chkBottomRight
			// 
			this.chkBottomRight.Location = new System.Drawing.Point(326, 20);
			this.chkBottomRight.Name = "chkBottomRight";
			this.chkBottomRight.Size = new System.Drawing.Size(100, 20);
			this.chkBottomRight.TabIndex = 3;
			this.chkBottomRight.Text = "Bottom right";
			this.chkBottomRight.UseVisualStyleBackColor = true;
			// 
			// grpOffsets
			// 
			this.grpOffsets.Controls.Add(this.lblOffsetLeft);
			this.grpOffsets.Controls.Add(this.numOffsetLeft);
			this.grpOffsets.Controls.Add(this.lblOffsetRight);
			this.grpOffsets.Controls.Add(this.numOffsetRight);
			this.grpOffsets.Controls.Add(this.lblOffsetTop);
			this.grpOffsets.Controls.Add(this.numOffsetTop);
			this.grpOffsets.Controls.Add(this.lblOffsetBottom);
			this.grpOffsets.Controls.Add(this.numOffsetBottom);
			this.grpOffsets.Location = new System.Drawing.Point(12, 96);
			this.grpOffsets.Name = "grpOffsets";
			this.grpOffsets.Size = new System.Drawing.Size(215, 132);
			this.grpOffsets.TabIndex = 3;
			this.grpOffsets.Text = "Distance from the cover";
			// 
			// grpSizes
			// 
			this.grpSizes.Controls.Add(this.lblSizeLeft);
			this.grpSizes.Controls.Add(this.numSizeLeft);
			this.grpSizes.Controls.Add(this.lblSizeRight);
			this.grpSizes.Controls.Add(this.numSizeRight);
			this.grpSizes.Controls.Add(this.lblSizeTop);
			this.grpSizes.Controls.Add(this.numSizeTop);
			this.grpSizes.Controls.Add(this.lblSizeBottom);
			this.grpSizes.Controls.Add(this.numSizeBottom);
			this.grpSizes.Location = new System.Drawing.Point(237, 96);
			this.grpSizes.Name = "grpSizes";
			this.grpSizes.Size = new System.Drawing.Size(215, 132);
			this.grpSizes.TabIndex = 4;
			this.grpSizes.Text = "Length";
			// 
			// lblOffsetLeft
			// 
			this.lblOffsetLeft.Location = new System.Drawing.Point(8, 23);
			this.lblOffsetLeft.Name = "lblOffsetLeft";
			this.lblOffsetLeft.Size = new System.Drawing.Size(110, 17);
			this.lblOffsetLeft.TabIndex = 0;
			this.lblOffsetLeft.Text = "Left:";
			// 
			// numOffsetLeft
			// 
			this.numOffsetLeft.DecimalPlaces = 3;
			this.numOffsetLeft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetLeft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetLeft.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numOffsetLeft.Location = new System.Drawing.Point(124, 20);
			this.numOffsetLeft.Name = "numOffsetLeft";
			this.numOffsetLeft.Size = new System.Drawing.Size(80, 20);
			this.numOffsetLeft.TabIndex = 1;
			// 
			// lblOffsetRight
			// 
			this.lblOffsetRight.Location = new System.Drawing.Point(8, 49);
			this.lblOffsetRight.Name = "lblOffsetRight";
			this.lblOffsetRight.Size = new System.Drawing.Size(110, 17);
			this.lblOffsetRight.TabIndex = 2;
			this.lblOffsetRight.Text = "Right:";
			// 
			// numOffsetRight
			// 
			this.numOffsetRight.DecimalPlaces = 3;
			this.numOffsetRight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetRight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetRight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numOffsetRight.Location = new System.Drawing.Point(124, 46);
			this.numOffsetRight.Name = "numOffsetRight";
			this.numOffsetRight.Size = new System.Drawing.Size(80, 20);
			this.numOffsetRight.TabIndex = 3;
			// 
			// lblOffsetTop
			// 
			this.lblOffsetTop.Location = new System.Drawing.Point(8, 75);
			this.lblOffsetTop.Name = "lblOffsetTop";
			this.lblOffsetTop.Size = new System.Drawing.Size(110, 17);
			this.lblOffsetTop.TabIndex = 4;
			this.lblOffsetTop.Text = "Top:";
			// 
			// numOffsetTop
			// 
			this.numOffsetTop.DecimalPlaces = 3;
			this.numOffsetTop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetTop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetTop.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numOffsetTop.Location = new System.Drawing.Point(124, 72);
			this.numOffsetTop.Name = "numOffsetTop";
			this.numOffsetTop.Size = new System.Drawing.Size(80, 20);
			this.numOffsetTop.TabIndex = 5;
			// 
			// lblOffsetBottom
			// 
			this.lblOffsetBottom.Location = new System.Drawing.Point(8, 101);
			this.lblOffsetBottom.Name = "lblOffsetBottom";
			this.lblOffsetBottom.Size = new System.Drawing.Size(110, 17);
			this.lblOffsetBottom.TabIndex = 6;
			this.lblOffsetBottom.Text = "Bottom:";
			// 
			// numOffsetBottom
			// 
			this.numOffsetBottom.DecimalPlaces = 3;
			this.numOffsetBottom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetBottom.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetBottom.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numOffsetBottom.Location = new System.Drawing.Point(124, 98);
			this.numOffsetBottom.Name = "numOffsetBottom";
			this.numOffsetBottom.Size = new System.Drawing.Size(80, 20);
			this.numOffsetBottom.TabIndex = 7;
			// 
			// lblSizeLeft
			// 
			this.lblSizeLeft.Location = new System.Drawing.Point(8, 23);
			this.lblSizeLeft.Name = "lblSizeLeft";
			this.lblSizeLeft.Size = new System.Drawing.Size(110, 17);
			this.lblSizeLeft.TabIndex = 0;
			this.lblSizeLeft.Text = "Left:";
			// 
			// numSizeLeft
			// 
			this.numSizeLeft.DecimalPlaces = 3;
			this.numSizeLeft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSizeLeft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeLeft.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeLeft.Location = new System.Drawing.Point(124, 20);
			this.numSizeLeft.Name = "numSizeLeft";
			this.numSizeLeft.Size = new System.Drawing.Size(80, 20);
			this.numSizeLeft.TabIndex = 1;
			// 
			// lblSizeRight
			// 
			this.lblSizeRight.Location = new System.Drawing.Point(8, 49);
			this.lblSizeRight.Name = "lblSizeRight";
			this.lblSizeRight.Size = new System.Drawing.Size(110, 17);
			this.lblSizeRight.TabIndex = 2;
			this.lblSizeRight.Text = "Right:";
			// 
			// numSizeRight
			// 
			this.numSizeRight.DecimalPlaces = 3;
			this.numSizeRight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSizeRight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeRight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeRight.Location = new System.Drawing.Point(124, 46);
			this.numSizeRight.Name = "numSizeRight";
			this.numSizeRight.Size = new System.Drawing.Size(80, 20);
			this.numSizeRight.TabIndex = 3;
			// 
			// lblSizeTop
			// 
			this.lblSizeTop.Location = new System.Drawing.Point(8, 75);
			this.lblSizeTop.Name = "lblSizeTop";
			this.lblSizeTop.Size = new System.Drawing.Size(110, 17);
			this.lblSizeTop.TabIndex = 4;
			this.lblSizeTop.Text = "Top:";
			// 
			// numSizeTop
			// 
			this.numSizeTop.DecimalPlaces = 3;
			this.numSizeTop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSizeTop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeTop.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeTop.Location = new System.Drawing.Point(124, 72);
			this.numSizeTop.Name = "numSizeTop";
			this.numSizeTop.Size = new System.Drawing.Size(80, 20);
			this.numSizeTop.TabIndex = 5;
			// 
			// lblSizeBottom
			// 
			this.lblSizeBottom.Location = new System.Drawing.Point(8, 101);
			this.lblSizeBottom.Name = "lblSizeBottom";
			this.lblSizeBottom.Size = new System.Drawing.Size(110, 17);
			this.lblSizeBottom.TabIndex = 6;
			this.lblSizeBottom.Text = "Bottom:";
			// 
			// numSizeBottom
			// 
			this.numSizeBottom.DecimalPlaces = 3;
			this.numSizeBottom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSizeBottom.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeBottom.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeBottom.Location = new System.Drawing.Point(124, 98);
			this.numSizeBottom.Name = "numSizeBottom";
			this.numSizeBottom.Size = new System.Drawing.Size(80, 20);
			this.numSizeBottom.TabIndex = 7;
			// 
			// lblOffsetX
			// 
			this.lblOffsetX.Location = new System.Drawing.Point(12, 239);
			this.lblOffsetX.Name = "lblOffsetX";
			this.lblOffsetX.Size = new System.Drawing.Size(140, 17);
			this.lblOffsetX.TabIndex = 5;
			this.lblOffsetX.Text = "Shift across:";
			// 
			// numOffsetX
			// 
			this.numOffsetX.DecimalPlaces = 3;
			this.numOffsetX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetX.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetX.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numOffsetX.Location = new System.Drawing.Point(158, 236);
			this.numOffsetX.Name = "numOffsetX";
			this.numOffsetX.Size = new System.Drawing.Size(80, 20);
			this.numOffsetX.TabIndex = 6;
			// 
			// lblOffsetY
			// 
			this.lblOffsetY.Location = new System.Drawing.Point(12, 265);
			this.lblOffsetY.Name = "lblOffsetY";
			this.lblOffsetY.Size = new System.Drawing.Size(140, 17);
			this.lblOffsetY.TabIndex = 7;
			this.lblOffsetY.Text = "Shift down:";
			// 
			// numOffsetY
			// 
			this.numOffsetY.DecimalPlaces = 3;
			this.numOffsetY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numOffsetY.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numOffsetY.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
			this.numOffsetY.Location = new System.Drawing.Point(158, 262);
			this.numOffsetY.Name = "numOffsetY";
			this.numOffsetY.Size = new System.Drawing.Size(80, 20);
			this.numOffsetY.TabIndex = 8;
			// 
			// chkFoldingMark
			// 
			this.chkFoldingMark.Location = new System.Drawing.Point(12, 290);
			this.chkFoldingMark.Name = "chkFoldingMark";
			this.chkFoldingMark.Size = new System.Drawing.Size(140, 20);
			this.chkFoldingMark.TabIndex = 9;
			this.chkFoldingMark.Text = "Folding marks:";
			this.chkFoldingMark.UseVisualStyleBackColor = true;
			this.chkFoldingMark.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
			// 
			// numFoldingMark
			// 
			this.numFoldingMark.DecimalPlaces = 3;
			this.numFoldingMark.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numFoldingMark.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numFoldingMark.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numFoldingMark.Location = new System.Drawing.Point(158, 290);
			this.numFoldingMark.Name = "numFoldingMark";
			this.numFoldingMark.Size = new System.Drawing.Size(80, 20);
			this.numFoldingMark.TabIndex = 10;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(296, 306);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(377, 306);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// MultiPartCoverMarkDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 341);
			this.Controls.Add(this.chkFullBleed);
			this.Controls.Add(this.numFullBleed);
			this.Controls.Add(this.grpCorners);
			this.Controls.Add(this.grpOffsets);
			this.Controls.Add(this.grpSizes);
			this.Controls.Add(this.lblOffsetX);
			this.Controls.Add(this.numOffsetX);
			this.Controls.Add(this.lblOffsetY);
			this.Controls.Add(this.numOffsetY);
			this.Controls.Add(this.chkFoldingMark);
			this.Controls.Add(this.numFoldingMark);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiPartCoverMarkDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cover Marks";
			((System.ComponentModel.ISupportInitialize)(this.numFullBleed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOffsetY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFoldingMark)).EndInit();
			this.grpCorners.ResumeLayout(false);
			this.grpOffsets.ResumeLayout(false);
			this.grpSizes.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox chkFullBleed;
		private System.Windows.Forms.NumericUpDown numFullBleed;
		private System.Windows.Forms.GroupBox grpCorners;
		private System.Windows.Forms.CheckBox chkTopLeft;
		private System.Windows.Forms.CheckBox chkTopRight;
		private System.Windows.Forms.CheckBox chkBottomLeft;
		private System.Windows.Forms.CheckBox chkBottomRight;
		private System.Windows.Forms.GroupBox grpOffsets;
		private System.Windows.Forms.GroupBox grpSizes;
		private System.Windows.Forms.Label lblOffsetLeft;
		private System.Windows.Forms.NumericUpDown numOffsetLeft;
		private System.Windows.Forms.Label lblOffsetRight;
		private System.Windows.Forms.NumericUpDown numOffsetRight;
		private System.Windows.Forms.Label lblOffsetTop;
		private System.Windows.Forms.NumericUpDown numOffsetTop;
		private System.Windows.Forms.Label lblOffsetBottom;
		private System.Windows.Forms.NumericUpDown numOffsetBottom;
		private System.Windows.Forms.Label lblSizeLeft;
		private System.Windows.Forms.NumericUpDown numSizeLeft;
		private System.Windows.Forms.Label lblSizeRight;
		private System.Windows.Forms.NumericUpDown numSizeRight;
		private System.Windows.Forms.Label lblSizeTop;
		private System.Windows.Forms.NumericUpDown numSizeTop;
		private System.Windows.Forms.Label lblSizeBottom;
		private System.Windows.Forms.NumericUpDown numSizeBottom;
		private System.Windows.Forms.Label lblOffsetX;
		private System.Windows.Forms.NumericUpDown numOffsetX;
		private System.Windows.Forms.Label lblOffsetY;
		private System.Windows.Forms.NumericUpDown numOffsetY;
		private System.Windows.Forms.CheckBox chkFoldingMark;
		private System.Windows.Forms.NumericUpDown numFoldingMark;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
