namespace AlbumMaker.Config
{
	partial class CrossPositionDlg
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
			this.lblUnit = new System.Windows.Forms.Label();
			this.grpCorners = new System.Windows.Forms.GroupBox();
			this.chkTopLeft = new System.Windows.Forms.CheckBox();
			this.chkTopRight = new System.Windows.Forms.CheckBox();
			this.chkBottomLeft = new System.Windows.Forms.CheckBox();
			this.chkBottomRight = new System.Windows.Forms.CheckBox();
			this.grpLocation = new System.Windows.Forms.GroupBox();
			this.grpSize = new System.Windows.Forms.GroupBox();
			this.lblLocLeft = new System.Windows.Forms.Label();
			this.numLocLeft = new System.Windows.Forms.NumericUpDown();
			this.lblLocRight = new System.Windows.Forms.Label();
			this.numLocRight = new System.Windows.Forms.NumericUpDown();
			this.lblLocTop = new System.Windows.Forms.Label();
			this.numLocTop = new System.Windows.Forms.NumericUpDown();
			this.lblLocBottom = new System.Windows.Forms.Label();
			this.numLocBottom = new System.Windows.Forms.NumericUpDown();
			this.lblSizeLeft = new System.Windows.Forms.Label();
			this.numSizeLeft = new System.Windows.Forms.NumericUpDown();
			this.lblSizeRight = new System.Windows.Forms.Label();
			this.numSizeRight = new System.Windows.Forms.NumericUpDown();
			this.lblSizeTop = new System.Windows.Forms.Label();
			this.numSizeTop = new System.Windows.Forms.NumericUpDown();
			this.lblSizeBottom = new System.Windows.Forms.Label();
			this.numSizeBottom = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numFullBleed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeBottom)).BeginInit();
			this.grpCorners.SuspendLayout();
			this.grpLocation.SuspendLayout();
			this.grpSize.SuspendLayout();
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
			this.chkFullBleed.CheckedChanged += new System.EventHandler(this.chkFullBleed_CheckedChanged);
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
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(244, 15);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(80, 17);
			this.lblUnit.TabIndex = 2;
			this.lblUnit.Text = "cm";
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
			this.grpCorners.TabIndex = 3;
			this.grpCorners.Text = "Corners";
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
			// grpLocation
			// 
			this.grpLocation.Controls.Add(this.lblLocLeft);
			this.grpLocation.Controls.Add(this.numLocLeft);
			this.grpLocation.Controls.Add(this.lblLocRight);
			this.grpLocation.Controls.Add(this.numLocRight);
			this.grpLocation.Controls.Add(this.lblLocTop);
			this.grpLocation.Controls.Add(this.numLocTop);
			this.grpLocation.Controls.Add(this.lblLocBottom);
			this.grpLocation.Controls.Add(this.numLocBottom);
			this.grpLocation.Location = new System.Drawing.Point(12, 96);
			this.grpLocation.Name = "grpLocation";
			this.grpLocation.Size = new System.Drawing.Size(215, 132);
			this.grpLocation.TabIndex = 4;
			this.grpLocation.Text = "Distance from the page";
			// 
			// grpSize
			// 
			this.grpSize.Controls.Add(this.lblSizeLeft);
			this.grpSize.Controls.Add(this.numSizeLeft);
			this.grpSize.Controls.Add(this.lblSizeRight);
			this.grpSize.Controls.Add(this.numSizeRight);
			this.grpSize.Controls.Add(this.lblSizeTop);
			this.grpSize.Controls.Add(this.numSizeTop);
			this.grpSize.Controls.Add(this.lblSizeBottom);
			this.grpSize.Controls.Add(this.numSizeBottom);
			this.grpSize.Location = new System.Drawing.Point(237, 96);
			this.grpSize.Name = "grpSize";
			this.grpSize.Size = new System.Drawing.Size(215, 132);
			this.grpSize.TabIndex = 5;
			this.grpSize.Text = "Length";
			// 
			// lblLocLeft
			// 
			this.lblLocLeft.Location = new System.Drawing.Point(8, 23);
			this.lblLocLeft.Name = "lblLocLeft";
			this.lblLocLeft.Size = new System.Drawing.Size(110, 17);
			this.lblLocLeft.TabIndex = 0;
			this.lblLocLeft.Text = "Left:";
			// 
			// numLocLeft
			// 
			this.numLocLeft.DecimalPlaces = 3;
			this.numLocLeft.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLocLeft.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numLocLeft.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLocLeft.Location = new System.Drawing.Point(124, 20);
			this.numLocLeft.Name = "numLocLeft";
			this.numLocLeft.Size = new System.Drawing.Size(80, 20);
			this.numLocLeft.TabIndex = 1;
			// 
			// lblLocRight
			// 
			this.lblLocRight.Location = new System.Drawing.Point(8, 49);
			this.lblLocRight.Name = "lblLocRight";
			this.lblLocRight.Size = new System.Drawing.Size(110, 17);
			this.lblLocRight.TabIndex = 2;
			this.lblLocRight.Text = "Right:";
			// 
			// numLocRight
			// 
			this.numLocRight.DecimalPlaces = 3;
			this.numLocRight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLocRight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numLocRight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLocRight.Location = new System.Drawing.Point(124, 46);
			this.numLocRight.Name = "numLocRight";
			this.numLocRight.Size = new System.Drawing.Size(80, 20);
			this.numLocRight.TabIndex = 3;
			// 
			// lblLocTop
			// 
			this.lblLocTop.Location = new System.Drawing.Point(8, 75);
			this.lblLocTop.Name = "lblLocTop";
			this.lblLocTop.Size = new System.Drawing.Size(110, 17);
			this.lblLocTop.TabIndex = 4;
			this.lblLocTop.Text = "Top:";
			// 
			// numLocTop
			// 
			this.numLocTop.DecimalPlaces = 3;
			this.numLocTop.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLocTop.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numLocTop.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLocTop.Location = new System.Drawing.Point(124, 72);
			this.numLocTop.Name = "numLocTop";
			this.numLocTop.Size = new System.Drawing.Size(80, 20);
			this.numLocTop.TabIndex = 5;
			// 
			// lblLocBottom
			// 
			this.lblLocBottom.Location = new System.Drawing.Point(8, 101);
			this.lblLocBottom.Name = "lblLocBottom";
			this.lblLocBottom.Size = new System.Drawing.Size(110, 17);
			this.lblLocBottom.TabIndex = 6;
			this.lblLocBottom.Text = "Bottom:";
			// 
			// numLocBottom
			// 
			this.numLocBottom.DecimalPlaces = 3;
			this.numLocBottom.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLocBottom.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numLocBottom.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLocBottom.Location = new System.Drawing.Point(124, 98);
			this.numLocBottom.Name = "numLocBottom";
			this.numLocBottom.Size = new System.Drawing.Size(80, 20);
			this.numLocBottom.TabIndex = 7;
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
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(296, 274);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(377, 274);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// CrossPositionDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 309);
			this.Controls.Add(this.chkFullBleed);
			this.Controls.Add(this.numFullBleed);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.grpCorners);
			this.Controls.Add(this.grpLocation);
			this.Controls.Add(this.grpSize);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CrossPositionDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cut Marks";
			((System.ComponentModel.ISupportInitialize)(this.numFullBleed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLocBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeBottom)).EndInit();
			this.grpCorners.ResumeLayout(false);
			this.grpLocation.ResumeLayout(false);
			this.grpSize.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox chkFullBleed;
		private System.Windows.Forms.NumericUpDown numFullBleed;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.GroupBox grpCorners;
		private System.Windows.Forms.CheckBox chkTopLeft;
		private System.Windows.Forms.CheckBox chkTopRight;
		private System.Windows.Forms.CheckBox chkBottomLeft;
		private System.Windows.Forms.CheckBox chkBottomRight;
		private System.Windows.Forms.GroupBox grpLocation;
		private System.Windows.Forms.GroupBox grpSize;
		private System.Windows.Forms.Label lblLocLeft;
		private System.Windows.Forms.NumericUpDown numLocLeft;
		private System.Windows.Forms.Label lblLocRight;
		private System.Windows.Forms.NumericUpDown numLocRight;
		private System.Windows.Forms.Label lblLocTop;
		private System.Windows.Forms.NumericUpDown numLocTop;
		private System.Windows.Forms.Label lblLocBottom;
		private System.Windows.Forms.NumericUpDown numLocBottom;
		private System.Windows.Forms.Label lblSizeLeft;
		private System.Windows.Forms.NumericUpDown numSizeLeft;
		private System.Windows.Forms.Label lblSizeRight;
		private System.Windows.Forms.NumericUpDown numSizeRight;
		private System.Windows.Forms.Label lblSizeTop;
		private System.Windows.Forms.NumericUpDown numSizeTop;
		private System.Windows.Forms.Label lblSizeBottom;
		private System.Windows.Forms.NumericUpDown numSizeBottom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
