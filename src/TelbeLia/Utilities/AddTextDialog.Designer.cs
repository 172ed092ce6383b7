namespace TelbeLia.Utilities
{
	partial class AddTextDialog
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
			this.lblText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblFont = new System.Windows.Forms.Label();
			this.cmbFont = new System.Windows.Forms.ComboBox();
			this.numFontSize = new System.Windows.Forms.NumericUpDown();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.pnlForeColor = new System.Windows.Forms.Panel();
			this.btnForeColor = new System.Windows.Forms.Button();
			this.lblBackColor = new System.Windows.Forms.Label();
			this.pnlBackColor = new System.Windows.Forms.Panel();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.btnNoBackColor = new System.Windows.Forms.Button();
			this.lblAlign = new System.Windows.Forms.Label();
			this.cmbAlign = new System.Windows.Forms.ComboBox();
			this.chkBarcode = new System.Windows.Forms.CheckBox();
			this.grpBarcode = new System.Windows.Forms.GroupBox();
			this.lblBarcodeType = new System.Windows.Forms.Label();
			this.cmbBarcodeType = new System.Windows.Forms.ComboBox();
			this.chkAutoWidth = new System.Windows.Forms.CheckBox();
			this.lblZoom = new System.Windows.Forms.Label();
			this.numZoom = new System.Windows.Forms.NumericUpDown();
			this.lblRotate = new System.Windows.Forms.Label();
			this.numRotate = new System.Windows.Forms.NumericUpDown();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpBarcode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numRotate)).BeginInit();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Location = new System.Drawing.Point(12, 12);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(60, 13);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "Text:";
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			this.txtText.Multiline = true;
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.TextChanged += new System.EventHandler(this.OnControlChanged);
			this.txtText.Location = new System.Drawing.Point(12, 30);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(396, 80);
			this.txtText.TabIndex = 1;
			// 
			// lblFont
			// 
			this.lblFont.AutoSize = true;
			this.lblFont.Location = new System.Drawing.Point(12, 123);
			this.lblFont.Name = "lblFont";
			this.lblFont.Size = new System.Drawing.Size(60, 13);
			this.lblFont.TabIndex = 2;
			this.lblFont.Text = "Font:";
			// 
			// cmbFont
			// 
			this.cmbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFont.Location = new System.Drawing.Point(90, 120);
			this.cmbFont.Name = "cmbFont";
			this.cmbFont.Size = new System.Drawing.Size(200, 21);
			this.cmbFont.TabIndex = 3;
			// 
			// numFontSize
			// 
			this.numFontSize.Minimum = new decimal(new int[] {
			4,
			0,
			0,
			0});
			this.numFontSize.Maximum = new decimal(new int[] {
			500,
			0,
			0,
			0});
			this.numFontSize.DecimalPlaces = 1;
			this.numFontSize.Increment = new decimal(new int[] {
			5,
			0,
			0,
			65536});
			this.numFontSize.Location = new System.Drawing.Point(296, 120);
			this.numFontSize.Name = "numFontSize";
			this.numFontSize.Size = new System.Drawing.Size(60, 20);
			this.numFontSize.TabIndex = 4;
			// 
			// chkBold
			// 
			this.chkBold.AutoSize = true;
			this.chkBold.Location = new System.Drawing.Point(90, 148);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(60, 17);
			this.chkBold.TabIndex = 5;
			this.chkBold.Text = "Bold";
			this.chkBold.UseVisualStyleBackColor = true;
			// 
			// chkItalic
			// 
			this.chkItalic.AutoSize = true;
			this.chkItalic.Location = new System.Drawing.Point(160, 148);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(60, 17);
			this.chkItalic.TabIndex = 6;
			this.chkItalic.Text = "Italic";
			this.chkItalic.UseVisualStyleBackColor = true;
			// 
			// lblColor
			// 
			this.lblColor.AutoSize = true;
			this.lblColor.Location = new System.Drawing.Point(12, 178);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(60, 13);
			this.lblColor.TabIndex = 7;
			this.lblColor.Text = "Color:";
			// 
			// pnlForeColor
			// 
			this.pnlForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlForeColor.Location = new System.Drawing.Point(90, 174);
			this.pnlForeColor.Name = "pnlForeColor";
			this.pnlForeColor.Size = new System.Drawing.Size(30, 21);
			this.pnlForeColor.TabIndex = 8;
			// 
			// btnForeColor
			// 
			this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
			this.btnForeColor.Location = new System.Drawing.Point(126, 173);
			this.btnForeColor.Name = "btnForeColor";
			this.btnForeColor.Size = new System.Drawing.Size(34, 23);
			this.btnForeColor.TabIndex = 9;
			this.btnForeColor.Text = "...";
			this.btnForeColor.UseVisualStyleBackColor = true;
			// 
			// lblBackColor
			// 
			this.lblBackColor.AutoSize = true;
			this.lblBackColor.Location = new System.Drawing.Point(12, 207);
			this.lblBackColor.Name = "lblBackColor";
			this.lblBackColor.Size = new System.Drawing.Size(70, 13);
			this.lblBackColor.TabIndex = 10;
			this.lblBackColor.Text = "Background:";
			// 
			// pnlBackColor
			// 
			this.pnlBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBackColor.Location = new System.Drawing.Point(90, 203);
			this.pnlBackColor.Name = "pnlBackColor";
			this.pnlBackColor.Size = new System.Drawing.Size(30, 21);
			this.pnlBackColor.TabIndex = 11;
			// 
			// btnBackColor
			// 
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			this.btnBackColor.Location = new System.Drawing.Point(126, 202);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(34, 23);
			this.btnBackColor.TabIndex = 12;
			this.btnBackColor.Text = "...";
			this.btnBackColor.UseVisualStyleBackColor = true;
			// 
			// btnNoBackColor
			// 
			this.btnNoBackColor.Click += new System.EventHandler(this.btnNoBackColor_Click);
			this.btnNoBackColor.Location = new System.Drawing.Point(166, 202);
			this.btnNoBackColor.Name = "btnNoBackColor";
			this.btnNoBackColor.Size = new System.Drawing.Size(60, 23);
			this.btnNoBackColor.TabIndex = 13;
			this.btnNoBackColor.Text = "None";
			this.btnNoBackColor.UseVisualStyleBackColor = true;
			// 
			// lblAlign
			// 
			this.lblAlign.AutoSize = true;
			this.lblAlign.Location = new System.Drawing.Point(12, 236);
			this.lblAlign.Name = "lblAlign";
			this.lblAlign.Size = new System.Drawing.Size(60, 13);
			this.lblAlign.TabIndex = 14;
			this.lblAlign.Text = "Alignment:";
			// 
			// cmbAlign
			// 
			this.cmbAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlign.Items.AddRange(new object[] {
			"Left",
			"Center",
			"Right"});
			this.cmbAlign.Location = new System.Drawing.Point(90, 233);
			this.cmbAlign.Name = "cmbAlign";
			this.cmbAlign.Size = new System.Drawing.Size(100, 21);
			this.cmbAlign.TabIndex = 15;
			// 
			// chkBarcode
			// 
			this.chkBarcode.AutoSize = true;
			this.chkBarcode.CheckedChanged += new System.EventHandler(this.OnControlChanged);
			this.chkBarcode.Location = new System.Drawing.Point(12, 264);
			this.chkBarcode.Name = "chkBarcode";
			this.chkBarcode.Size = new System.Drawing.Size(70, 17);
			this.chkBarcode.TabIndex = 16;
			this.chkBarcode.Text = "Barcode";
			this.chkBarcode.UseVisualStyleBackColor = true;
			// 
			// grpBarcode
			// 
			this.grpBarcode.Controls.Add(this.lblBarcodeType);
			this.grpBarcode.Controls.Add(this.cmbBarcodeType);
			this.grpBarcode.Controls.Add(this.chkAutoWidth);
			this.grpBarcode.Controls.Add(this.lblZoom);
			this.grpBarcode.Controls.Add(this.numZoom);
			this.grpBarcode.Controls.Add(this.lblRotate);
			this.grpBarcode.Controls.Add(this.numRotate);
			this.grpBarcode.Location = new System.Drawing.Point(12, 288);
			this.grpBarcode.Name = "grpBarcode";
			this.grpBarcode.Size = new System.Drawing.Size(396, 108);
			this.grpBarcode.TabIndex = 17;
			this.grpBarcode.Text = "Barcode";
			// 
			// lblBarcodeType
			// 
			this.lblBarcodeType.AutoSize = true;
			this.lblBarcodeType.Location = new System.Drawing.Point(12, 23);
			this.lblBarcodeType.Name = "lblBarcodeType";
			this.lblBarcodeType.Size = new System.Drawing.Size(60, 13);
			this.lblBarcodeType.TabIndex = 18;
			this.lblBarcodeType.Text = "Type:";
			// 
			// cmbBarcodeType
			// 
			this.cmbBarcodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBarcodeType.Location = new System.Drawing.Point(78, 20);
			this.cmbBarcodeType.Name = "cmbBarcodeType";
			this.cmbBarcodeType.Size = new System.Drawing.Size(160, 21);
			this.cmbBarcodeType.TabIndex = 19;
			// 
			// chkAutoWidth
			// 
			this.chkAutoWidth.AutoSize = true;
			this.chkAutoWidth.CheckedChanged += new System.EventHandler(this.OnControlChanged);
			this.chkAutoWidth.Location = new System.Drawing.Point(15, 50);
			this.chkAutoWidth.Name = "chkAutoWidth";
			this.chkAutoWidth.Size = new System.Drawing.Size(80, 17);
			this.chkAutoWidth.TabIndex = 20;
			this.chkAutoWidth.Text = "Auto width";
			this.chkAutoWidth.UseVisualStyleBackColor = true;
			// 
			// lblZoom
			// 
			this.lblZoom.AutoSize = true;
			this.lblZoom.Location = new System.Drawing.Point(150, 51);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new System.Drawing.Size(40, 13);
			this.lblZoom.TabIndex = 21;
			this.lblZoom.Text = "Zoom:";
			// 
			// numZoom
			// 
			this.numZoom.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numZoom.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numZoom.DecimalPlaces = 1;
			this.numZoom.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numZoom.Location = new System.Drawing.Point(200, 48);
			this.numZoom.Name = "numZoom";
			this.numZoom.Size = new System.Drawing.Size(60, 20);
			this.numZoom.TabIndex = 22;
			// 
			// lblRotate
			// 
			this.lblRotate.AutoSize = true;
			this.lblRotate.Location = new System.Drawing.Point(12, 79);
			this.lblRotate.Name = "lblRotate";
			this.lblRotate.Size = new System.Drawing.Size(60, 13);
			this.lblRotate.TabIndex = 23;
			this.lblRotate.Text = "Rotate:";
			// 
			// numRotate
			// 
			this.numRotate.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.numRotate.Maximum = new decimal(new int[] {
			359,
			0,
			0,
			0});
			this.numRotate.Location = new System.Drawing.Point(78, 76);
			this.numRotate.Name = "numRotate";
			this.numRotate.Size = new System.Drawing.Size(60, 20);
			this.numRotate.TabIndex = 24;
			// 
			// btnOk
			// 
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnOk.Location = new System.Drawing.Point(248, 406);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 25;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 406);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 26;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AddTextDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 441);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.lblFont);
			this.Controls.Add(this.cmbFont);
			this.Controls.Add(this.numFontSize);
			this.Controls.Add(this.chkBold);
			this.Controls.Add(this.chkItalic);
			this.Controls.Add(this.lblColor);
			this.Controls.Add(this.pnlForeColor);
			this.Controls.Add(this.btnForeColor);
			this.Controls.Add(this.lblBackColor);
			this.Controls.Add(this.pnlBackColor);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.btnNoBackColor);
			this.Controls.Add(this.lblAlign);
			this.Controls.Add(this.cmbAlign);
			this.Controls.Add(this.chkBarcode);
			this.Controls.Add(this.grpBarcode);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddTextDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text";
			((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numRotate)).EndInit();
			this.grpBarcode.ResumeLayout(false);
			this.grpBarcode.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblFont;
		private System.Windows.Forms.ComboBox cmbFont;
		private System.Windows.Forms.NumericUpDown numFontSize;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.Panel pnlForeColor;
		private System.Windows.Forms.Button btnForeColor;
		private System.Windows.Forms.Label lblBackColor;
		private System.Windows.Forms.Panel pnlBackColor;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Button btnNoBackColor;
		private System.Windows.Forms.Label lblAlign;
		private System.Windows.Forms.ComboBox cmbAlign;
		private System.Windows.Forms.CheckBox chkBarcode;
		private System.Windows.Forms.GroupBox grpBarcode;
		private System.Windows.Forms.Label lblBarcodeType;
		private System.Windows.Forms.ComboBox cmbBarcodeType;
		private System.Windows.Forms.CheckBox chkAutoWidth;
		private System.Windows.Forms.Label lblZoom;
		private System.Windows.Forms.NumericUpDown numZoom;
		private System.Windows.Forms.Label lblRotate;
		private System.Windows.Forms.NumericUpDown numRotate;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
	}
}
