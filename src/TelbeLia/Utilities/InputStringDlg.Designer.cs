namespace TelbeLia.Utilities
{
	partial class InputStringDlg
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
			this.labelCtl = new System.Windows.Forms.Label();
			this.textCtl = new System.Windows.Forms.TextBox();
			this.okBtn = new System.Windows.Forms.Button();
			this.cancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCtl
			// 
			this.labelCtl.Location = new System.Drawing.Point(12, 9);
			this.labelCtl.Name = "labelCtl";
			this.labelCtl.Size = new System.Drawing.Size(320, 20);
			this.labelCtl.TabIndex = 0;
			// 
			// textCtl
			// 
			this.textCtl.Location = new System.Drawing.Point(12, 32);
			this.textCtl.Name = "textCtl";
			this.textCtl.Size = new System.Drawing.Size(320, 20);
			this.textCtl.TabIndex = 1;
			this.textCtl.TextChanged += new System.EventHandler(this.textCtl_TextChanged);
			// 
			// okBtn
			// 
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(164, 66);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(80, 23);
			this.okBtn.TabIndex = 2;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = true;
			// 
			// cancelBtn
			// 
			this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelBtn.Location = new System.Drawing.Point(252, 66);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new System.Drawing.Size(80, 23);
			this.cancelBtn.TabIndex = 3;
			this.cancelBtn.Text = "Cancel";
			this.cancelBtn.UseVisualStyleBackColor = true;
			// 
			// InputStringDlg
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new System.Drawing.Size(344, 101);
			this.Controls.Add(this.labelCtl);
			this.Controls.Add(this.textCtl);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.cancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputStringDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Input";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.Label labelCtl;
		public System.Windows.Forms.TextBox textCtl;
		public System.Windows.Forms.Button okBtn;
		public System.Windows.Forms.Button cancelBtn;
	}
}
