namespace AlbumMaker.Config
{
	partial class MarginTextDlg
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
			this.chkMarginPrint = new System.Windows.Forms.CheckBox();
			this.grpItems = new System.Windows.Forms.GroupBox();
			this.chkOrder = new System.Windows.Forms.CheckBox();
			this.chkPage = new System.Windows.Forms.CheckBox();
			this.chkCustomer = new System.Windows.Forms.CheckBox();
			this.chkDate = new System.Windows.Forms.CheckBox();
			this.chkBarcode = new System.Windows.Forms.CheckBox();
			this.chkFree = new System.Windows.Forms.CheckBox();
			this.txtFree = new System.Windows.Forms.TextBox();
			this.grpAnchor = new System.Windows.Forms.GroupBox();
			this.radLeft = new System.Windows.Forms.RadioButton();
			this.radRight = new System.Windows.Forms.RadioButton();
			this.radTop = new System.Windows.Forms.RadioButton();
			this.radBottom = new System.Windows.Forms.RadioButton();
			this.grpAlign = new System.Windows.Forms.GroupBox();
			this.radAlignLeft = new System.Windows.Forms.RadioButton();
			this.radAlignCenter = new System.Windows.Forms.RadioButton();
			this.radAlignRight = new System.Windows.Forms.RadioButton();
			this.lblLoc = new System.Windows.Forms.Label();
			this.numLoc = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.btnFont = new System.Windows.Forms.Button();
			this.lblPreview = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLoc)).BeginInit();
			this.grpItems.SuspendLayout();
			this.grpAnchor.SuspendLayout();
			this.grpAlign.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkMarginPrint
			// 
			this.chkMarginPrint.Location = new System.Drawing.Point(12, 12);
			this.chkMarginPrint.Name = "chkMarginPrint";
			this.chkMarginPrint.Size = new System.Drawing.Size(300, 20);
			this.chkMarginPrint.TabIndex = 0;
			this.chkMarginPrint.Text = "Print a text in the margin";
			this.chkMarginPrint.UseVisualStyleBackColor = true;
			// 
			// grpItems
			// 
			this.grpItems.Controls.Add(this.chkOrder);
			this.grpItems.Controls.Add(this.chkPage);
			this.grpItems.Controls.Add(this.chkCustomer);
			this.grpItems.Controls.Add(this.chkDate);
			this.grpItems.Controls.Add(this.chkBarcode);
			this.grpItems.Controls.Add(this.chkFree);
			this.grpItems.Controls.Add(this.txtFree);
			this.grpItems.Location = new System.Drawing.Point(12, 40);
			this.grpItems.Name = "grpItems";
			this.grpItems.Size = new System.Drawing.Size(215, 186);
			this.grpItems.TabIndex = 1;
			this.grpItems.Text = "Items";
			// 
			// chkOrder
			// 
			this.chkOrder.Location = new System.Drawing.Point(8, 20);
			this.chkOrder.Name = "chkOrder";
			this.chkOrder.Size = new System.Drawing.Size(200, 20);
			this.chkOrder.TabIndex = 0;
			this.chkOrder.Text = "Order number";
			this.chkOrder.UseVisualStyleBackColor = true;
			this.chkOrder.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// chkPage
			// 
			this.chkPage.Location = new System.Drawing.Point(8, 44);
			this.chkPage.Name = "chkPage";
			this.chkPage.Size = new System.Drawing.Size(200, 20);
			this.chkPage.TabIndex = 1;
			this.chkPage.Text = "Page number";
			this.chkPage.UseVisualStyleBackColor = true;
			this.chkPage.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// chkCustomer
			// 
			this.chkCustomer.Location = new System.Drawing.Point(8, 68);
			this.chkCustomer.Name = "chkCustomer";
			this.chkCustomer.Size = new System.Drawing.Size(200, 20);
			this.chkCustomer.TabIndex = 2;
			this.chkCustomer.Text = "Customer";
			this.chkCustomer.UseVisualStyleBackColor = true;
			this.chkCustomer.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// chkDate
			// 
			this.chkDate.Location = new System.Drawing.Point(8, 92);
			this.chkDate.Name = "chkDate";
			this.chkDate.Size = new System.Drawing.Size(200, 20);
			this.chkDate.TabIndex = 3;
			this.chkDate.Text = "Date";
			this.chkDate.UseVisualStyleBackColor = true;
			this.chkDate.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// chkBarcode
			// 
			this.chkBarcode.Location = new System.Drawing.Point(8, 116);
			this.chkBarcode.Name = "chkBarcode";
			this.chkBarcode.Size = new System.Drawing.Size(200, 20);
			this.chkBarcode.TabIndex = 4;
			this.chkBarcode.Text = "Barcode";
			this.chkBarcode.UseVisualStyleBackColor = true;
			this.chkBarcode.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// chkFree
			// 
			this.chkFree.Location = new System.Drawing.Point(8, 140);
			this.chkFree.Name = "chkFree";
			this.chkFree.Size = new System.Drawing.Size(80, 20);
			this.chkFree.TabIndex = 5;
			this.chkFree.Text = "Text:";
			this.chkFree.UseVisualStyleBackColor = true;
			this.chkFree.CheckedChanged += new System.EventHandler(this.item_Changed);
			// 
			// txtFree
			// 
			this.txtFree.Location = new System.Drawing.Point(94, 140);
			this.txtFree.Name = "txtFree";
			this.txtFree.Size = new System.Drawing.Size(113, 20);
			this.txtFree.TabIndex = 6;
			this.txtFree.TextChanged += new System.EventHandler(this.item_Changed);
			// 
			// grpAnchor
			// 
			this.grpAnchor.Controls.Add(this.radLeft);
			this.grpAnchor.Controls.Add(this.radRight);
			this.grpAnchor.Controls.Add(this.radTop);
			this.grpAnchor.Controls.Add(this.radBottom);
			this.grpAnchor.Location = new System.Drawing.Point(237, 40);
			this.grpAnchor.Name = "grpAnchor";
			this.grpAnchor.Size = new System.Drawing.Size(215, 120);
			this.grpAnchor.TabIndex = 2;
			this.grpAnchor.Text = "Border";
			// 
			// radLeft
			// 
			this.radLeft.Location = new System.Drawing.Point(8, 20);
			this.radLeft.Name = "radLeft";
			this.radLeft.Size = new System.Drawing.Size(200, 20);
			this.radLeft.TabIndex = 0;
			this.radLeft.Text = "Left";
			this.radLeft.UseVisualStyleBackColor = true;
			// 
			// radRight
			// 
			this.radRight.Location = new System.Drawing.Point(8, 44);
			this.radRight.Name = "radRight";
			this.radRight.Size = new System.Drawing.Size(200, 20);
			this.radRight.TabIndex = 1;
			this.radRight.Text = "Right";
			this.radRight.UseVisualStyleBackColor = true;
			// 
			// radTop
			// 
			this.radTop.Location = new System.Drawing.Point(8, 68);
			this.radTop.Name = "radTop";
			this.radTop.Size = new System.Drawing.Size(200, 20);
			this.radTop.TabIndex = 2;
			this.radTop.Text = "Top";
			this.radTop.UseVisualStyleBackColor = true;
			// 
			// radBottom
			// 
			this.radBottom.Location = new System.Drawing.Point(8, 92);
			this.radBottom.Name = "radBottom";
			this.radBottom.Size = new System.Drawing.Size(200, 20);
			this.radBottom.TabIndex = 3;
			this.radBottom.Text = "Bottom";
			this.radBottom.UseVisualStyleBackColor = true;
			// 
			// grpAlign
			// 
			this.grpAlign.Controls.Add(this.radAlignLeft);
			this.grpAlign.Controls.Add(this.radAlignCenter);
			this.grpAlign.Controls.Add(this.radAlignRight);
			this.grpAlign.Location = new System.Drawing.Point(237, 166);
			this.grpAlign.Name = "grpAlign";
			this.grpAlign.Size = new System.Drawing.Size(215, 96);
			this.grpAlign.TabIndex = 3;
			this.grpAlign.Text = "Alignment";
			// 
			// radAlignLeft
			// 
			this.radAlignLeft.Location = new System.Drawing.Point(8, 20);
			this.radAlignLeft.Name = "radAlignLeft";
			this.radAlignLeft.Size = new System.Drawing.Size(200, 20);
			this.radAlignLeft.TabIndex = 0;
			this.radAlignLeft.Text = "Left";
			this.radAlignLeft.UseVisualStyleBackColor = true;
			// 
			// radAlignCenter
			// 
			this.radAlignCenter.Location = new System.Drawing.Point(8, 44);
			this.radAlignCenter.Name = "radAlignCenter";
			this.radAlignCenter.Size = new System.Drawing.Size(200, 20);
			this.radAlignCenter.TabIndex = 1;
			this.radAlignCenter.Text = "Center";
			this.radAlignCenter.UseVisualStyleBackColor = true;
			// 
			// radAlignRight
			// 
			this.radAlignRight.Location = new System.Drawing.Point(8, 68);
			this.radAlignRight.Name = "radAlignRight";
			this.radAlignRight.Size = new System.Drawing.Size(200, 20);
			this.radAlignRight.TabIndex = 2;
			this.radAlignRight.Text = "Right";
			this.radAlignRight.UseVisualStyleBackColor = true;
			// 
			// lblLoc
			// 
			this.lblLoc.Location = new System.Drawing.Point(12, 273);
			this.lblLoc.Name = "lblLoc";
			this.lblLoc.Size = new System.Drawing.Size(160, 17);
			this.lblLoc.TabIndex = 4;
			this.lblLoc.Text = "Distance from the border:";
			// 
			// numLoc
			// 
			this.numLoc.DecimalPlaces = 3;
			this.numLoc.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numLoc.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numLoc.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numLoc.Location = new System.Drawing.Point(178, 270);
			this.numLoc.Name = "numLoc";
			this.numLoc.Size = new System.Drawing.Size(80, 20);
			this.numLoc.TabIndex = 5;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(264, 273);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(60, 17);
			this.lblUnit.TabIndex = 6;
			this.lblUnit.Text = "cm";
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(12, 300);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(75, 23);
			this.btnFont.TabIndex = 7;
			this.btnFont.Text = "Font...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// lblPreview
			// 
			this.lblPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPreview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPreview.Location = new System.Drawing.Point(12, 330);
			this.lblPreview.Name = "lblPreview";
			this.lblPreview.Size = new System.Drawing.Size(440, 32);
			this.lblPreview.TabIndex = 8;
			this.lblPreview.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(296, 370);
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
			this.btnCancel.Location = new System.Drawing.Point(377, 370);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// MarginTextDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 405);
			this.Controls.Add(this.chkMarginPrint);
			this.Controls.Add(this.grpItems);
			this.Controls.Add(this.grpAnchor);
			this.Controls.Add(this.grpAlign);
			this.Controls.Add(this.lblLoc);
			this.Controls.Add(this.numLoc);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.lblPreview);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MarginTextDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Margin Text";
			((System.ComponentModel.ISupportInitialize)(this.numLoc)).EndInit();
			this.grpItems.ResumeLayout(false);
			this.grpItems.PerformLayout();
			this.grpAnchor.ResumeLayout(false);
			this.grpAlign.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox chkMarginPrint;
		private System.Windows.Forms.GroupBox grpItems;
		private System.Windows.Forms.CheckBox chkOrder;
		private System.Windows.Forms.CheckBox chkPage;
		private System.Windows.Forms.CheckBox chkCustomer;
		private System.Windows.Forms.CheckBox chkDate;
		private System.Windows.Forms.CheckBox chkBarcode;
		private System.Windows.Forms.CheckBox chkFree;
		private System.Windows.Forms.TextBox txtFree;
		private System.Windows.Forms.GroupBox grpAnchor;
		private System.Windows.Forms.RadioButton radLeft;
		private System.Windows.Forms.RadioButton radRight;
		private System.Windows.Forms.RadioButton radTop;
		private System.Windows.Forms.RadioButton radBottom;
		private System.Windows.Forms.GroupBox grpAlign;
		private System.Windows.Forms.RadioButton radAlignLeft;
		private System.Windows.Forms.RadioButton radAlignCenter;
		private System.Windows.Forms.RadioButton radAlignRight;
		private System.Windows.Forms.Label lblLoc;
		private System.Windows.Forms.NumericUpDown numLoc;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Label lblPreview;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
