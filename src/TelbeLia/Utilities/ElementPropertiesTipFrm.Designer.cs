namespace TelbeLia.Utilities
{
	partial class ElementPropertiesTipFrm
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
			this.lblLeft = new System.Windows.Forms.Label();
			this.lblLeftValue = new System.Windows.Forms.Label();
			this.lblTop = new System.Windows.Forms.Label();
			this.lblTopValue = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.lblWidthValue = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblHeightValue = new System.Windows.Forms.Label();
			this.lblRotate = new System.Windows.Forms.Label();
			this.lblRotateValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblLeft
			// 
			this.lblLeft.Location = new System.Drawing.Point(6, 6);
			this.lblLeft.Name = "lblLeft";
			this.lblLeft.Size = new System.Drawing.Size(56, 16);
			this.lblLeft.TabIndex = 0;
			this.lblLeft.Text = "Left:";
			// 
			// lblLeftValue
			// 
			this.lblLeftValue.Location = new System.Drawing.Point(64, 6);
			this.lblLeftValue.Name = "lblLeftValue";
			this.lblLeftValue.Size = new System.Drawing.Size(96, 16);
			this.lblLeftValue.TabIndex = 1;
			// 
			// lblTop
			// 
			this.lblTop.Location = new System.Drawing.Point(6, 24);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(56, 16);
			this.lblTop.TabIndex = 2;
			this.lblTop.Text = "Top:";
			// 
			// lblTopValue
			// 
			this.lblTopValue.Location = new System.Drawing.Point(64, 24);
			this.lblTopValue.Name = "lblTopValue";
			this.lblTopValue.Size = new System.Drawing.Size(96, 16);
			this.lblTopValue.TabIndex = 3;
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(6, 42);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(56, 16);
			this.lblWidth.TabIndex = 4;
			this.lblWidth.Text = "Width:";
			// 
			// lblWidthValue
			// 
			this.lblWidthValue.Location = new System.Drawing.Point(64, 42);
			this.lblWidthValue.Name = "lblWidthValue";
			this.lblWidthValue.Size = new System.Drawing.Size(96, 16);
			this.lblWidthValue.TabIndex = 5;
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(6, 60);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(56, 16);
			this.lblHeight.TabIndex = 6;
			this.lblHeight.Text = "Height:";
			// 
			// lblHeightValue
			// 
			this.lblHeightValue.Location = new System.Drawing.Point(64, 60);
			this.lblHeightValue.Name = "lblHeightValue";
			this.lblHeightValue.Size = new System.Drawing.Size(96, 16);
			this.lblHeightValue.TabIndex = 7;
			// 
			// lblRotate
			// 
			this.lblRotate.Location = new System.Drawing.Point(6, 78);
			this.lblRotate.Name = "lblRotate";
			this.lblRotate.Size = new System.Drawing.Size(56, 16);
			this.lblRotate.TabIndex = 8;
			this.lblRotate.Text = "Rotate:";
			// 
			// lblRotateValue
			// 
			this.lblRotateValue.Location = new System.Drawing.Point(64, 78);
			this.lblRotateValue.Name = "lblRotateValue";
			this.lblRotateValue.Size = new System.Drawing.Size(96, 16);
			this.lblRotateValue.TabIndex = 9;
			// 
			// ElementPropertiesTipFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(166, 98);
			this.Controls.Add(this.lblLeft);
			this.Controls.Add(this.lblLeftValue);
			this.Controls.Add(this.lblTop);
			this.Controls.Add(this.lblTopValue);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.lblWidthValue);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.lblHeightValue);
			this.Controls.Add(this.lblRotate);
			this.Controls.Add(this.lblRotateValue);
			this.ForeColor = System.Drawing.SystemColors.InfoText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ElementPropertiesTipFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Element Properties";
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblLeft;
		private System.Windows.Forms.Label lblLeftValue;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblTopValue;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblWidthValue;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Label lblHeightValue;
		private System.Windows.Forms.Label lblRotate;
		private System.Windows.Forms.Label lblRotateValue;
	}
}
