namespace AlbumMaker.Config
{
	partial class AddOutputSetDlg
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
			this.lblCmName = new System.Windows.Forms.Label();
			this.txtCmName = new System.Windows.Forms.TextBox();
			this.lblInchName = new System.Windows.Forms.Label();
			this.txtInchName = new System.Windows.Forms.TextBox();
			this.lblWidth = new System.Windows.Forms.Label();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.lblHeight = new System.Windows.Forms.Label();
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCmName
			// 
			this.lblCmName.Location = new System.Drawing.Point(12, 15);
			this.lblCmName.Name = "lblCmName";
			this.lblCmName.Size = new System.Drawing.Size(110, 17);
			this.lblCmName.TabIndex = 0;
			this.lblCmName.Text = "Name (cm):";
			// 
			// txtCmName
			// 
			this.txtCmName.Location = new System.Drawing.Point(128, 12);
			this.txtCmName.Name = "txtCmName";
			this.txtCmName.Size = new System.Drawing.Size(160, 20);
			this.txtCmName.TabIndex = 1;
			// 
			// lblInchName
			// 
			this.lblInchName.Location = new System.Drawing.Point(12, 41);
			this.lblInchName.Name = "lblInchName";
			this.lblInchName.Size = new System.Drawing.Size(110, 17);
			this.lblInchName.TabIndex = 2;
			this.lblInchName.Text = "Name (inch):";
			// 
			// txtInchName
			// 
			this.txtInchName.Location = new System.Drawing.Point(128, 38);
			this.txtInchName.Name = "txtInchName";
			this.txtInchName.Size = new System.Drawing.Size(160, 20);
			this.txtInchName.TabIndex = 3;
			// 
			// lblWidth
			// 
			this.lblWidth.Location = new System.Drawing.Point(12, 67);
			this.lblWidth.Name = "lblWidth";
			this.lblWidth.Size = new System.Drawing.Size(110, 17);
			this.lblWidth.TabIndex = 4;
			this.lblWidth.Text = "Width:";
			// 
			// numWidth
			// 
			this.numWidth.DecimalPlaces = 3;
			this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numWidth.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numWidth.Location = new System.Drawing.Point(128, 64);
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(80, 20);
			this.numWidth.TabIndex = 5;
			// 
			// lblHeight
			// 
			this.lblHeight.Location = new System.Drawing.Point(12, 93);
			this.lblHeight.Name = "lblHeight";
			this.lblHeight.Size = new System.Drawing.Size(110, 17);
			this.lblHeight.TabIndex = 6;
			this.lblHeight.Text = "Height:";
			// 
			// numHeight
			// 
			this.numHeight.DecimalPlaces = 3;
			this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numHeight.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numHeight.Location = new System.Drawing.Point(128, 90);
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(80, 20);
			this.numHeight.TabIndex = 7;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(214, 67);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(74, 17);
			this.lblUnit.TabIndex = 8;
			this.lblUnit.Text = "cm";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(132, 136);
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
			this.btnCancel.Location = new System.Drawing.Point(213, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AddOutputSetDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 171);
			this.Controls.Add(this.lblCmName);
			this.Controls.Add(this.txtCmName);
			this.Controls.Add(this.lblInchName);
			this.Controls.Add(this.txtInchName);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddOutputSetDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Output Set";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblCmName;
		private System.Windows.Forms.TextBox txtCmName;
		private System.Windows.Forms.Label lblInchName;
		private System.Windows.Forms.TextBox txtInchName;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
