namespace AlbumMaker
{
	partial class GeneralConfigDlg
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
			this.lblLang = new System.Windows.Forms.Label();
			this.cmbLang = new System.Windows.Forms.ComboBox();
			this.lblUnit = new System.Windows.Forms.Label();
			this.cmbUnit = new System.Windows.Forms.ComboBox();
			this.lblLowDPI = new System.Windows.Forms.Label();
			this.numLowDPI = new System.Windows.Forms.NumericUpDown();
			this.lblMediumDPI = new System.Windows.Forms.Label();
			this.numMediumDPI = new System.Windows.Forms.NumericUpDown();
			this.lblSentPicDPI = new System.Windows.Forms.Label();
			this.numSentPicDPI = new System.Windows.Forms.NumericUpDown();
			this.lblJpgCompression = new System.Windows.Forms.Label();
			this.numJpgCompression = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numLowDPI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMediumDPI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSentPicDPI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numJpgCompression)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLang
			// 
			this.lblLang.Location = new System.Drawing.Point(12, 15);
			this.lblLang.Name = "lblLang";
			this.lblLang.Size = new System.Drawing.Size(170, 20);
			this.lblLang.TabIndex = 0;
			this.lblLang.Text = "Default language:";
			// 
			// cmbLang
			// 
			this.cmbLang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLang.Location = new System.Drawing.Point(188, 12);
			this.cmbLang.Name = "cmbLang";
			this.cmbLang.Size = new System.Drawing.Size(150, 21);
			this.cmbLang.TabIndex = 1;
			// 
			// lblUnit
			// 
			this.lblUnit.Location = new System.Drawing.Point(12, 43);
			this.lblUnit.Name = "lblUnit";
			this.lblUnit.Size = new System.Drawing.Size(170, 20);
			this.lblUnit.TabIndex = 2;
			this.lblUnit.Text = "Unit:";
			// 
			// cmbUnit
			// 
			this.cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnit.Items.AddRange(new object[] { "Centimeters", "Inches", "Pixels" });
			this.cmbUnit.Location = new System.Drawing.Point(188, 40);
			this.cmbUnit.Name = "cmbUnit";
			this.cmbUnit.Size = new System.Drawing.Size(150, 21);
			this.cmbUnit.TabIndex = 3;
			// 
			// lblLowDPI
			// 
			this.lblLowDPI.Location = new System.Drawing.Point(12, 71);
			this.lblLowDPI.Name = "lblLowDPI";
			this.lblLowDPI.Size = new System.Drawing.Size(170, 20);
			this.lblLowDPI.TabIndex = 4;
			this.lblLowDPI.Text = "Critical warning under (DPI):";
			// 
			// numLowDPI
			// 
			this.numLowDPI.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numLowDPI.Location = new System.Drawing.Point(188, 68);
			this.numLowDPI.Name = "numLowDPI";
			this.numLowDPI.Size = new System.Drawing.Size(80, 20);
			this.numLowDPI.TabIndex = 5;
			// 
			// lblMediumDPI
			// 
			this.lblMediumDPI.Location = new System.Drawing.Point(12, 99);
			this.lblMediumDPI.Name = "lblMediumDPI";
			this.lblMediumDPI.Size = new System.Drawing.Size(170, 20);
			this.lblMediumDPI.TabIndex = 6;
			this.lblMediumDPI.Text = "Warning under (DPI):";
			// 
			// numMediumDPI
			// 
			this.numMediumDPI.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numMediumDPI.Location = new System.Drawing.Point(188, 96);
			this.numMediumDPI.Name = "numMediumDPI";
			this.numMediumDPI.Size = new System.Drawing.Size(80, 20);
			this.numMediumDPI.TabIndex = 7;
			// 
			// lblSentPicDPI
			// 
			this.lblSentPicDPI.Location = new System.Drawing.Point(12, 127);
			this.lblSentPicDPI.Name = "lblSentPicDPI";
			this.lblSentPicDPI.Size = new System.Drawing.Size(170, 20);
			this.lblSentPicDPI.TabIndex = 8;
			this.lblSentPicDPI.Text = "Pictures sent at (DPI):";
			// 
			// numSentPicDPI
			// 
			this.numSentPicDPI.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numSentPicDPI.Location = new System.Drawing.Point(188, 124);
			this.numSentPicDPI.Name = "numSentPicDPI";
			this.numSentPicDPI.Size = new System.Drawing.Size(80, 20);
			this.numSentPicDPI.TabIndex = 9;
			// 
			// lblJpgCompression
			// 
			this.lblJpgCompression.Location = new System.Drawing.Point(12, 155);
			this.lblJpgCompression.Name = "lblJpgCompression";
			this.lblJpgCompression.Size = new System.Drawing.Size(170, 20);
			this.lblJpgCompression.TabIndex = 10;
			this.lblJpgCompression.Text = "JPEG quality of sent pictures:";
			// 
			// numJpgCompression
			// 
			this.numJpgCompression.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
			this.numJpgCompression.Location = new System.Drawing.Point(188, 152);
			this.numJpgCompression.Name = "numJpgCompression";
			this.numJpgCompression.Size = new System.Drawing.Size(80, 20);
			this.numJpgCompression.TabIndex = 11;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(182, 185);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(263, 185);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			// 
			// GeneralConfigDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(350, 220);
			this.Controls.Add(this.lblLang);
			this.Controls.Add(this.cmbLang);
			this.Controls.Add(this.lblUnit);
			this.Controls.Add(this.cmbUnit);
			this.Controls.Add(this.lblLowDPI);
			this.Controls.Add(this.numLowDPI);
			this.Controls.Add(this.lblMediumDPI);
			this.Controls.Add(this.numMediumDPI);
			this.Controls.Add(this.lblSentPicDPI);
			this.Controls.Add(this.numSentPicDPI);
			this.Controls.Add(this.lblJpgCompression);
			this.Controls.Add(this.numJpgCompression);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GeneralConfigDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lab Configuration";
			((System.ComponentModel.ISupportInitialize)(this.numLowDPI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMediumDPI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSentPicDPI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numJpgCompression)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblLang;
		private System.Windows.Forms.ComboBox cmbLang;
		private System.Windows.Forms.Label lblUnit;
		private System.Windows.Forms.ComboBox cmbUnit;
		private System.Windows.Forms.Label lblLowDPI;
		private System.Windows.Forms.NumericUpDown numLowDPI;
		private System.Windows.Forms.Label lblMediumDPI;
		private System.Windows.Forms.NumericUpDown numMediumDPI;
		private System.Windows.Forms.Label lblSentPicDPI;
		private System.Windows.Forms.NumericUpDown numSentPicDPI;
		private System.Windows.Forms.Label lblJpgCompression;
		private System.Windows.Forms.NumericUpDown numJpgCompression;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
