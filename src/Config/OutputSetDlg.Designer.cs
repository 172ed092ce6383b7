namespace AlbumMaker.Config
{
	partial class OutputSetDlg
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
			this.lblOutputSets = new System.Windows.Forms.Label();
			this.lstOutputSets = new System.Windows.Forms.ListBox();
			this.radLandscape = new System.Windows.Forms.RadioButton();
			this.radPortrait = new System.Windows.Forms.RadioButton();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOutputSets
			// 
			this.lblOutputSets.Location = new System.Drawing.Point(12, 12);
			this.lblOutputSets.Name = "lblOutputSets";
			this.lblOutputSets.Size = new System.Drawing.Size(260, 17);
			this.lblOutputSets.TabIndex = 0;
			this.lblOutputSets.Text = "Output sets:";
			// 
			// lstOutputSets
			// 
			this.lstOutputSets.Location = new System.Drawing.Point(12, 32);
			this.lstOutputSets.Name = "lstOutputSets";
			this.lstOutputSets.Size = new System.Drawing.Size(260, 199);
			this.lstOutputSets.TabIndex = 1;
			this.lstOutputSets.DoubleClick += new System.EventHandler(this.btnOK_Click);
			this.lstOutputSets.SelectedIndexChanged += new System.EventHandler(this.lstOutputSets_SelectedIndexChanged);
			// 
			// radLandscape
			// 
			this.radLandscape.Location = new System.Drawing.Point(12, 238);
			this.radLandscape.Name = "radLandscape";
			this.radLandscape.Size = new System.Drawing.Size(125, 20);
			this.radLandscape.TabIndex = 2;
			this.radLandscape.Text = "Landscape";
			this.radLandscape.UseVisualStyleBackColor = true;
			// 
			// radPortrait
			// 
			this.radPortrait.Location = new System.Drawing.Point(147, 238);
			this.radPortrait.Name = "radPortrait";
			this.radPortrait.Size = new System.Drawing.Size(125, 20);
			this.radPortrait.TabIndex = 3;
			this.radPortrait.Text = "Portrait";
			this.radPortrait.UseVisualStyleBackColor = true;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 268);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "Add...";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(116, 297);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 297);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// OutputSetDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 331);
			this.Controls.Add(this.lblOutputSets);
			this.Controls.Add(this.lstOutputSets);
			this.Controls.Add(this.radLandscape);
			this.Controls.Add(this.radPortrait);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OutputSetDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Output Set";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblOutputSets;
		private System.Windows.Forms.ListBox lstOutputSets;
		private System.Windows.Forms.RadioButton radLandscape;
		private System.Windows.Forms.RadioButton radPortrait;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
