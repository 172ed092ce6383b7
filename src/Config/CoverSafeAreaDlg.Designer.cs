namespace AlbumMaker.Config
{
	partial class CoverSafeAreaDlg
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
			this.lblLeft = new System.Windows.Forms.Label();
			this.numLeft = new System.Windows.Forms.NumericUpDown();
			this.lblRight = new System.Windows.Forms.Label();
			this.numRight = new System.Windows.Forms.NumericUpDown();
			this.lblTop = new System.Windows.Forms.Label();
			this.numTop = new System.Windows.Forms.NumericUpDown();
			this.lblBottom = new System.Windows.Forms.Label();
			this.numBottom = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(12, 15);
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
			this.numLeft.Location = new System.Drawing.Point(128, 12);
			this.numLeft.Name = "numLeft";
			this.numLeft.Size = new System.Drawing.Size(80, 20);
			this.numLeft.TabIndex = 1;
			// 
			// lblRight
			// 
			this.lblRight.Location = new System.Drawing.Point(12, 41);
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
			this.numRight.Location = new System.Drawing.Point(128, 38);
			this.numRight.Name = "numRight";
			this.numRight.Size = new System.Drawing.Size(80, 20);
			this.numRight.TabIndex = 3;
			// 
			// lblTop
			// 
			this.lblTop.Location = new System.Drawing.Point(12, 67);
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
			this.numTop.Location = new System.Drawing.Point(128, 64);
			this.numTop.Name = "numTop";
			this.numTop.Size = new System.Drawing.Size(80, 20);
			this.numTop.TabIndex = 5;
			// 
			// lblBottom
			// 
			this.lblBottom.Location = new System.Drawing.Point(12, 93);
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
			this.numBottom.Location = new System.Drawing.Point(128, 90);
			this.numBottom.Name = "numBottom";
			this.numBottom.Size = new System.Drawing.Size(80, 20);
			this.numBottom.TabIndex = 7;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(214, 15);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(58, 17);
			this.lblUnit.TabIndex = 8;
			this.lblUnit.Text = "cm";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(116, 116);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 116);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// CoverSafeAreaDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 151);
			this.Controls.Add(this.lblLeft);
			this.Controls.Add(this.numLeft);
			this.Controls.Add(this.lblRight);
			this.Controls.Add(this.numRight);
			this.Controls.Add(this.lblTop);
			this.Controls.Add(this.numTop);
			this.Controls.Add(this.lblBottom);
			this.Controls.Add(this.numBottom);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CoverSafeAreaDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Safe Area";
			((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.NumericUpDown numLeft;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.NumericUpDown numRight;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.NumericUpDown numTop;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.NumericUpDown numBottom;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
