namespace AlbumMaker
{
	partial class ZoomDlg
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
			this.lblZoom = new System.Windows.Forms.Label();
			this.numZoom = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numZoom)).BeginInit();
			this.SuspendLayout();
			// 
			// lblZoom
			// 
			this.lblZoom.Location = new System.Drawing.Point(12, 16);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new System.Drawing.Size(100, 20);
			this.lblZoom.TabIndex = 0;
			this.lblZoom.Text = "Zoom (%):";
			// 
			// numZoom
			// 
			this.numZoom.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.numZoom.Location = new System.Drawing.Point(118, 14);
			this.numZoom.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
			this.numZoom.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numZoom.Name = "numZoom";
			this.numZoom.Size = new System.Drawing.Size(74, 20);
			this.numZoom.TabIndex = 1;
			this.numZoom.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(36, 52);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(117, 52);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// ZoomDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(204, 87);
			this.Controls.Add(this.lblZoom);
			this.Controls.Add(this.numZoom);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZoomDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zoom";
			((System.ComponentModel.ISupportInitialize)(this.numZoom)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblZoom;
		private System.Windows.Forms.NumericUpDown numZoom;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
