namespace TelbeLia.Utilities
{
	partial class GridPropertiesFrm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.lblWidth = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.lblHeight = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.lblColor = new System.Windows.Forms.Label();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.btnColor = new System.Windows.Forms.Button();
			this.lblHAlign = new System.Windows.Forms.Label();
			this.cmbHAlign = new System.Windows.Forms.ComboBox();
			this.lblVAlign = new System.Windows.Forms.Label();
			this.cmbVAlign = new System.Windows.Forms.ComboBox();
			this.chkShow = new System.Windows.Forms.CheckBox();
			this.chkSnap = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// lblWidth
			// 
			this.lblWidth.AutoSize = true;
			this.lblWidth.Location = new System.Drawing.Point(12, 15);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(38, 13);
			this.lblWidth.TabIndex = 0;
			this.lblWidth.Text = "Width:";
			// 
			// numWidth
			// 
			this.numWidth.DecimalPlaces = 2;
			this.numWidth.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numWidth.Location = new System.Drawing.Point(130, 13);
			this.numWidth.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(70, 20);
			this.numWidth.TabIndex = 1;
			this.numWidth.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numWidth.ValueChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// lblHeight
			// 
			this.lblHeight.AutoSize = true;
			this.lblHeight.Location = new System.Drawing.Point(12, 41);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(41, 13);
			this.lblHeight.TabIndex = 2;
			this.lblHeight.Text = "Height:";
			// 
			// numHeight
			// 
			this.numHeight.DecimalPlaces = 2;
			this.numHeight.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numHeight.Location = new System.Drawing.Point(130, 39);
			this.numHeight.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			131072});
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(70, 20);
			this.numHeight.TabIndex = 3;
			this.numHeight.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numHeight.ValueChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// lblUnit
			// 
			this.lblUnit.AutoSize = true;
			this.lblUnit.Location = new System.Drawing.Point(206, 28);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(0, 13);
			this.lblUnit.TabIndex = 4;
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(12, 70);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(34, 13);
			this.lblColor.TabIndex = 5;
			this.lblColor.Text = "Color:";
			// 
			// pnlColor
			// 
			this.pnlColor.BackColor = System.Drawing.Color.LightGray;
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlColor.Location = new System.Drawing.Point(130, 66);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(30, 21);
			this.pnlColor.TabIndex = 6;
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(166, 65);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(34, 23);
			this.btnColor.TabIndex = 7;
			this.btnColor.Text = "...";
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// lblHAlign
			// 
			this.lblHAlign.AutoSize = true;
			this.lblHAlign.Location = new System.Drawing.Point(12, 99);
			this.lblHAlign.Name = "lblHAlign";
			this.lblHAlign.Size = new System.Drawing.Size(107, 13);
			this.lblHAlign.TabIndex = 8;
			this.lblHAlign.Text = "Horizontal alignment:";
			// 
			// cmbHAlign
			// 
			this.cmbHAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHAlign.Items.AddRange(new object[] {
			"Left",
			"Center",
			"Right"});
			this.cmbHAlign.Location = new System.Drawing.Point(130, 96);
			this.cmbHAlign.Name = "cmbHAlign";
			this.cmbHAlign.Size = new System.Drawing.Size(100, 21);
			this.cmbHAlign.TabIndex = 9;
			this.cmbHAlign.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// lblVAlign
			// 
			this.lblVAlign.AutoSize = true;
			this.lblVAlign.Location = new System.Drawing.Point(12, 126);
			this.lblVAlign.Name = "lblVAlign";
			this.lblVAlign.Size = new System.Drawing.Size(95, 13);
			this.lblVAlign.TabIndex = 10;
			this.lblVAlign.Text = "Vertical alignment:";
			// 
			// cmbVAlign
			// 
			this.cmbVAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVAlign.Items.AddRange(new object[] {
			"Top",
			"Middle",
			"Bottom"});
			this.cmbVAlign.Location = new System.Drawing.Point(130, 123);
			this.cmbVAlign.Name = "cmbVAlign";
			this.cmbVAlign.Size = new System.Drawing.Size(100, 21);
			this.cmbVAlign.TabIndex = 11;
			this.cmbVAlign.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// chkShow
			// 
			this.chkShow.AutoSize = true;
			this.chkShow.Location = new System.Drawing.Point(15, 154);
			this.chkShow.Name = "chkShow";
			this.chkShow.Size = new System.Drawing.Size(74, 17);
			this.chkShow.TabIndex = 12;
			this.chkShow.Text = "Show grid";
			this.chkShow.UseVisualStyleBackColor = true;
			this.chkShow.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// chkSnap
			// 
			this.chkSnap.AutoSize = true;
			this.chkSnap.Location = new System.Drawing.Point(15, 177);
			this.chkSnap.Name = "chkSnap";
			this.chkSnap.Size = new System.Drawing.Size(83, 17);
			this.chkSnap.TabIndex = 13;
			this.chkSnap.Text = "Snap to grid";
			this.chkSnap.UseVisualStyleBackColor = true;
			this.chkSnap.CheckedChanged += new System.EventHandler(this.OnValueChanged);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(150, 205);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.TabIndex = 14;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// GridPropertiesFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(242, 240);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.lblHAlign);
			this.Controls.Add(this.cmbHAlign);
			this.Controls.Add(this.lblVAlign);
			this.Controls.Add(this.cmbVAlign);
			this.Controls.Add(this.chkShow);
			this.Controls.Add(this.chkSnap);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GridPropertiesFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Grid Properties";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Label lblHAlign;
		private System.Windows.Forms.ComboBox cmbHAlign;
		private System.Windows.Forms.Label lblVAlign;
		private System.Windows.Forms.ComboBox cmbVAlign;
		private System.Windows.Forms.CheckBox chkShow;
		private System.Windows.Forms.CheckBox chkSnap;
		private System.Windows.Forms.Button btnClose;
	}
}
