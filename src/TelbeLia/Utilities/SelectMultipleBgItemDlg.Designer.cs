namespace TelbeLia.Utilities
{
	partial class SelectMultipleBgItemDlg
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
			this.radWholePage = new System.Windows.Forms.RadioButton();
			this.radLeftSide = new System.Windows.Forms.RadioButton();
			this.radRightSide = new System.Windows.Forms.RadioButton();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// radWholePage
			// 
			this.radWholePage.AutoSize = true;
			this.radWholePage.Checked = true;
			this.radWholePage.Location = new System.Drawing.Point(12, 14);
			this.radWholePage.Name = "radWholePage";
			this.radWholePage.Size = new System.Drawing.Size(83, 17);
			this.radWholePage.TabIndex = 0;
			this.radWholePage.TabStop = true;
			this.radWholePage.Text = "Whole page";
			this.radWholePage.UseVisualStyleBackColor = true;
			this.radWholePage.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
			// 
			// radLeftSide
			// 
			this.radLeftSide.AutoSize = true;
			this.radLeftSide.Location = new System.Drawing.Point(12, 40);
			this.radLeftSide.Name = "radLeftSide";
			this.radLeftSide.Size = new System.Drawing.Size(66, 17);
			this.radLeftSide.TabIndex = 1;
			this.radLeftSide.Text = "Left side";
			this.radLeftSide.UseVisualStyleBackColor = true;
			this.radLeftSide.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
			// 
			// radRightSide
			// 
			this.radRightSide.AutoSize = true;
			this.radRightSide.Location = new System.Drawing.Point(12, 66);
			this.radRightSide.Name = "radRightSide";
			this.radRightSide.Size = new System.Drawing.Size(73, 17);
			this.radRightSide.TabIndex = 2;
			this.radRightSide.Text = "Right side";
			this.radRightSide.UseVisualStyleBackColor = true;
			this.radRightSide.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
			// 
			// pnlPreview
			// 
			this.pnlPreview.Location = new System.Drawing.Point(130, 10);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(150, 100);
			this.pnlPreview.TabIndex = 3;
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(112, 122);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 23);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 122);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// SelectMultipleBgItemDlg
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(292, 157);
			this.Controls.Add(this.radWholePage);
			this.Controls.Add(this.radLeftSide);
			this.Controls.Add(this.radRightSide);
			this.Controls.Add(this.pnlPreview);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectMultipleBgItemDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set as Background";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton radWholePage;
		private System.Windows.Forms.RadioButton radLeftSide;
		private System.Windows.Forms.RadioButton radRightSide;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
	}
}
