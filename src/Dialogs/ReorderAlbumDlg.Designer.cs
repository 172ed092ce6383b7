namespace AlbumMaker.Dialogs
{
	partial class ReorderAlbumDlg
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
			this.lblAlbumTypes = new System.Windows.Forms.Label();
			this.lstAlbumTypes = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAlbumTypes
			// 
			this.lblAlbumTypes.Location = new System.Drawing.Point(12, 12);
			this.lblAlbumTypes.Name = "lblAlbumTypes";
			this.lblAlbumTypes.Size = new System.Drawing.Size(260, 17);
			this.lblAlbumTypes.TabIndex = 0;
			this.lblAlbumTypes.Text = "Album type of the copy:";
			// 
			// lstAlbumTypes
			// 
			this.lstAlbumTypes.Location = new System.Drawing.Point(12, 32);
			this.lstAlbumTypes.Name = "lstAlbumTypes";
			this.lstAlbumTypes.Size = new System.Drawing.Size(260, 251);
			this.lstAlbumTypes.TabIndex = 1;
			this.lstAlbumTypes.DoubleClick += new System.EventHandler(this.lstAlbumTypes_DoubleClick);
			this.lstAlbumTypes.SelectedIndexChanged += new System.EventHandler(this.lstAlbumTypes_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 297);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 297);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// ReorderAlbumDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 331);
			this.Controls.Add(this.lblAlbumTypes);
			this.Controls.Add(this.lstAlbumTypes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReorderAlbumDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Album Type";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblAlbumTypes;
		private System.Windows.Forms.ListBox lstAlbumTypes;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
