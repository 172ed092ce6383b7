namespace AlbumMaker.Dialogs
{
	partial class AlbumPageTypeDlg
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
			this.lblType = new System.Windows.Forms.Label();
			this.cmbType = new System.Windows.Forms.ComboBox();
			this.lblSizeX = new System.Windows.Forms.Label();
			this.numSizeX = new System.Windows.Forms.NumericUpDown();
			this.lblSizeY = new System.Windows.Forms.Label();
			this.numSizeY = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numSizeX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeY)).BeginInit();
			this.SuspendLayout();
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(12, 15);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(100, 17);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Page type:";
			// 
			// cmbType
			// 
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Location = new System.Drawing.Point(118, 12);
			this.cmbType.Name = "cmbType";
			this.cmbType.Size = new System.Drawing.Size(142, 21);
			this.cmbType.TabIndex = 1;
			this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
			// 
			// lblSizeX
			// 
			this.lblSizeX.Location = new System.Drawing.Point(12, 43);
			this.lblSizeX.Name = "lblSizeX";
			this.lblSizeX.Size = new System.Drawing.Size(100, 17);
			this.lblSizeX.TabIndex = 2;
			this.lblSizeX.Text = "Cover width:";
			// 
			// numSizeX
			// 
			this.numSizeX.DecimalPlaces = 0;
			this.numSizeX.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numSizeX.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeX.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeX.Location = new System.Drawing.Point(118, 40);
			this.numSizeX.Name = "numSizeX";
			this.numSizeX.Size = new System.Drawing.Size(80, 20);
			this.numSizeX.TabIndex = 3;
			// 
			// lblSizeY
			// 
			this.lblSizeY.Location = new System.Drawing.Point(12, 69);
			this.lblSizeY.Name = "lblSizeY";
			this.lblSizeY.Size = new System.Drawing.Size(100, 17);
			this.lblSizeY.TabIndex = 4;
			this.lblSizeY.Text = "Cover height:";
			// 
			// numSizeY
			// 
			this.numSizeY.DecimalPlaces = 0;
			this.numSizeY.Increment = new decimal(new int[] { 1, 0, 0, 0 });
			this.numSizeY.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSizeY.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSizeY.Location = new System.Drawing.Point(118, 66);
			this.numSizeY.Name = "numSizeY";
			this.numSizeY.Size = new System.Drawing.Size(80, 20);
			this.numSizeY.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(104, 108);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(185, 108);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AlbumPageTypeDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(272, 143);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cmbType);
			this.Controls.Add(this.lblSizeX);
			this.Controls.Add(this.numSizeX);
			this.Controls.Add(this.lblSizeY);
			this.Controls.Add(this.numSizeY);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlbumPageTypeDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Page";
			((System.ComponentModel.ISupportInitialize)(this.numSizeX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSizeY)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label lblSizeX;
		private System.Windows.Forms.NumericUpDown numSizeX;
		private System.Windows.Forms.Label lblSizeY;
		private System.Windows.Forms.NumericUpDown numSizeY;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
