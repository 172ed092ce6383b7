namespace AlbumMaker.Config
{
	partial class CoverSizeSettingDlg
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
			this.lblMargin = new System.Windows.Forms.Label();
			this.numMargin = new System.Windows.Forms.NumericUpDown();
			this.lblUnit = new System.Windows.Forms.Label();
			this.grpSpine = new System.Windows.Forms.GroupBox();
			this.lblSpine = new System.Windows.Forms.Label();
			this.numSpine = new System.Windows.Forms.NumericUpDown();
			this.lblPageThickness = new System.Windows.Forms.Label();
			this.numPageThickness = new System.Windows.Forms.NumericUpDown();
			this.lblCoverThickness = new System.Windows.Forms.Label();
			this.numCoverThickness = new System.Windows.Forms.NumericUpDown();
			this.lblPrintedSize = new System.Windows.Forms.Label();
			this.lblPrintedSizeValue = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSpine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageThickness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCoverThickness)).BeginInit();
			this.grpSpine.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMargin
			// 
			this.lblMargin.Location = new System.Drawing.Point(12, 15);
			this.lblMargin.Name = "lblMargin";
			this.lblMargin.Size = new System.Drawing.Size(140, 17);
			this.lblMargin.TabIndex = 0;
			this.lblMargin.Text = "Side margin:";
			// 
			// numMargin
			// 
			this.numMargin.DecimalPlaces = 3;
			this.numMargin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numMargin.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numMargin.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numMargin.Location = new System.Drawing.Point(158, 12);
			this.numMargin.Name = "numMargin";
			this.numMargin.Size = new System.Drawing.Size(80, 20);
			this.numMargin.TabIndex = 1;
			this.numMargin.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(244, 15);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(58, 17);
			this.lblUnit.TabIndex = 2;
			this.lblUnit.Text = "cm";
			// 
			// grpSpine
			// 
			this.grpSpine.Controls.Add(this.lblSpine);
			this.grpSpine.Controls.Add(this.numSpine);
			this.grpSpine.Controls.Add(this.lblPageThickness);
			this.grpSpine.Controls.Add(this.numPageThickness);
			this.grpSpine.Controls.Add(this.lblCoverThickness);
			this.grpSpine.Controls.Add(this.numCoverThickness);
			this.grpSpine.Location = new System.Drawing.Point(12, 40);
			this.grpSpine.Name = "grpSpine";
			this.grpSpine.Size = new System.Drawing.Size(290, 110);
			this.grpSpine.TabIndex = 3;
			this.grpSpine.Text = "Spine";
			// 
			// lblSpine
			// 
			this.lblSpine.Location = new System.Drawing.Point(8, 23);
			this.lblSpine.Name = "lblSpine";
			this.lblSpine.Size = new System.Drawing.Size(130, 17);
			this.lblSpine.TabIndex = 0;
			this.lblSpine.Text = "Least width:";
			// 
			// numSpine
			// 
			this.numSpine.DecimalPlaces = 3;
			this.numSpine.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numSpine.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numSpine.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numSpine.Location = new System.Drawing.Point(146, 20);
			this.numSpine.Name = "numSpine";
			this.numSpine.Size = new System.Drawing.Size(80, 20);
			this.numSpine.TabIndex = 1;
			this.numSpine.ValueChanged += new System.EventHandler(this.num_ValueChanged);
			// 
			// lblPageThickness
			// 
			this.lblPageThickness.Location = new System.Drawing.Point(8, 49);
			this.lblPageThickness.Name = "lblPageThickness";
			this.lblPageThickness.Size = new System.Drawing.Size(130, 17);
			this.lblPageThickness.TabIndex = 2;
			this.lblPageThickness.Text = "Page thickness:";
			// 
			// numPageThickness
			// 
			this.numPageThickness.DecimalPlaces = 4;
			this.numPageThickness.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			this.numPageThickness.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numPageThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numPageThickness.Location = new System.Drawing.Point(146, 46);
			this.numPageThickness.Name = "numPageThickness";
			this.numPageThickness.Size = new System.Drawing.Size(80, 20);
			this.numPageThickness.TabIndex = 3;
			// 
			// lblCoverThickness
			// 
			this.lblCoverThickness.Location = new System.Drawing.Point(8, 75);
			this.lblCoverThickness.Name = "lblCoverThickness";
			this.lblCoverThickness.Size = new System.Drawing.Size(130, 17);
			this.lblCoverThickness.TabIndex = 4;
			this.lblCoverThickness.Text = "Cover thickness:";
			// 
			// numCoverThickness
			// 
			this.numCoverThickness.DecimalPlaces = 4;
			this.numCoverThickness.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numCoverThickness.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numCoverThickness.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
			this.numCoverThickness.Location = new System.Drawing.Point(146, 72);
			this.numCoverThickness.Name = "numCoverThickness";
			this.numCoverThickness.Size = new System.Drawing.Size(80, 20);
			this.numCoverThickness.TabIndex = 5;
			// 
			// lblPrintedSize
			// 
			this.lblPrintedSize.Location = new System.Drawing.Point(12, 163);
			this.lblPrintedSize.Name = "lblPrintedSize";
			this.lblPrintedSize.Size = new System.Drawing.Size(140, 17);
			this.lblPrintedSize.TabIndex = 4;
			this.lblPrintedSize.Text = "Printed cover size:";
			// 
			// lblPrintedSizeValue
			// 
			this.lblPrintedSizeValue.Location = new System.Drawing.Point(158, 163);
			this.lblPrintedSizeValue.Name = "lblPrintedSizeValue";
			this.lblPrintedSizeValue.Size = new System.Drawing.Size(144, 17);
			this.lblPrintedSizeValue.TabIndex = 5;
			this.lblPrintedSizeValue.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(146, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(227, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// CoverSizeSettingDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(314, 235);
			this.Controls.Add(this.lblMargin);
			this.Controls.Add(this.numMargin);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.grpSpine);
			this.Controls.Add(this.lblPrintedSize);
			this.Controls.Add(this.lblPrintedSizeValue);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CoverSizeSettingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cover Size";
			((System.ComponentModel.ISupportInitialize)(this.numMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSpine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPageThickness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCoverThickness)).EndInit();
			this.grpSpine.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblMargin;
		private System.Windows.Forms.NumericUpDown numMargin;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.GroupBox grpSpine;
		private System.Windows.Forms.Label lblSpine;
		private System.Windows.Forms.NumericUpDown numSpine;
		private System.Windows.Forms.Label lblPageThickness;
		private System.Windows.Forms.NumericUpDown numPageThickness;
		private System.Windows.Forms.Label lblCoverThickness;
		private System.Windows.Forms.NumericUpDown numCoverThickness;
		private System.Windows.Forms.Label lblPrintedSize;
		private System.Windows.Forms.Label lblPrintedSizeValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
