namespace TelbeLia.Utilities
{
	partial class TextFormatDlgEx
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
			this.rtbText = new System.Windows.Forms.RichTextBox();
			this.btnFont = new System.Windows.Forms.Button();
			this.btnColor = new System.Windows.Forms.Button();
			this.btnAlignLeft = new System.Windows.Forms.Button();
			this.btnAlignCenter = new System.Windows.Forms.Button();
			this.btnAlignRight = new System.Windows.Forms.Button();
			this.chkAutoFontSize = new System.Windows.Forms.CheckBox();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnFont
			// 
			this.btnFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.btnFont.Location = new System.Drawing.Point(12, 12);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(80, 23);
			this.btnFont.TabIndex = 0;
			this.btnFont.Text = "Font...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// btnColor
			// 
			this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.btnColor.Location = new System.Drawing.Point(98, 12);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(80, 23);
			this.btnColor.TabIndex = 1;
			this.btnColor.Text = "Color...";
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnAlignLeft
			// 
			this.btnAlignLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAlignLeft.Location = new System.Drawing.Point(196, 12);
			this.btnAlignLeft.Name = "btnAlignLeft";
			this.btnAlignLeft.Size = new System.Drawing.Size(64, 23);
			this.btnAlignLeft.TabIndex = 2;
			this.btnAlignLeft.Text = "Left";
			this.btnAlignLeft.UseVisualStyleBackColor = true;
			this.btnAlignLeft.Click += new System.EventHandler(this.btnAlignLeft_Click);
			// 
			// btnAlignCenter
			// 
			this.btnAlignCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAlignCenter.Location = new System.Drawing.Point(266, 12);
			this.btnAlignCenter.Name = "btnAlignCenter";
			this.btnAlignCenter.Size = new System.Drawing.Size(64, 23);
			this.btnAlignCenter.TabIndex = 3;
			this.btnAlignCenter.Text = "Center";
			this.btnAlignCenter.UseVisualStyleBackColor = true;
			this.btnAlignCenter.Click += new System.EventHandler(this.btnAlignCenter_Click);
			// 
			// btnAlignRight
			// 
			this.btnAlignRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAlignRight.Location = new System.Drawing.Point(336, 12);
			this.btnAlignRight.Name = "btnAlignRight";
			this.btnAlignRight.Size = new System.Drawing.Size(64, 23);
			this.btnAlignRight.TabIndex = 4;
			this.btnAlignRight.Text = "Right";
			this.btnAlignRight.UseVisualStyleBackColor = true;
			this.btnAlignRight.Click += new System.EventHandler(this.btnAlignRight_Click);
			// 
			// rtbText
			// 
			this.rtbText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbText.Font = new System.Drawing.Font("Arial", 12F);
			this.rtbText.Location = new System.Drawing.Point(12, 44);
			this.rtbText.Name = "rtbText";
			this.rtbText.Size = new System.Drawing.Size(460, 200);
			this.rtbText.TabIndex = 5;
			this.rtbText.Text = "";
			// 
			// chkAutoFontSize
			// 
			this.chkAutoFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkAutoFontSize.AutoSize = true;
			this.chkAutoFontSize.Location = new System.Drawing.Point(12, 254);
			this.chkAutoFontSize.Name = "chkAutoFontSize";
			this.chkAutoFontSize.Size = new System.Drawing.Size(94, 17);
			this.chkAutoFontSize.TabIndex = 6;
			this.chkAutoFontSize.Text = "Auto font size";
			this.chkAutoFontSize.UseVisualStyleBackColor = true;
			// 
			// btnPreview
			// 
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPreview.Location = new System.Drawing.Point(12, 280);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(80, 23);
			this.btnPreview.TabIndex = 7;
			this.btnPreview.Text = "Preview";
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(304, 280);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 8;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// TextFormatDlgEx
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(484, 315);
			this.Controls.Add(this.rtbText);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnAlignLeft);
			this.Controls.Add(this.btnAlignCenter);
			this.Controls.Add(this.btnAlignRight);
			this.Controls.Add(this.chkAutoFontSize);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(420, 240);
			this.Name = "TextFormatDlgEx";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RichTextBox rtbText;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Button btnAlignLeft;
		private System.Windows.Forms.Button btnAlignCenter;
		private System.Windows.Forms.Button btnAlignRight;
		private System.Windows.Forms.CheckBox chkAutoFontSize;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
	}
}
