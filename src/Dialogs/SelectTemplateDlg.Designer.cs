namespace AlbumMaker.Dialogs
{
	partial class SelectTemplateDlg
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
			this.components = new System.ComponentModel.Container();
			this.imlSamples = new System.Windows.Forms.ImageList(this.components);
			this.lvTemplates = new System.Windows.Forms.ListView();
			this.chkUseTemplateBackground = new System.Windows.Forms.CheckBox();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// imlSamples
			// 
			this.imlSamples.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imlSamples.ImageSize = new System.Drawing.Size(120, 90);
			// 
			// lvTemplates
			// 
			this.lvTemplates.HideSelection = false;
			this.lvTemplates.LargeImageList = this.imlSamples;
			this.lvTemplates.MultiSelect = false;
			this.lvTemplates.Location = new System.Drawing.Point(12, 12);
			this.lvTemplates.Name = "lvTemplates";
			this.lvTemplates.Size = new System.Drawing.Size(560, 336);
			this.lvTemplates.TabIndex = 0;
			this.lvTemplates.DoubleClick += new System.EventHandler(this.lvTemplates_DoubleClick);
			this.lvTemplates.SelectedIndexChanged += new System.EventHandler(this.lvTemplates_SelectedIndexChanged);
			// 
			// chkUseTemplateBackground
			// 
			this.chkUseTemplateBackground.Location = new System.Drawing.Point(12, 356);
			this.chkUseTemplateBackground.Name = "chkUseTemplateBackground";
			this.chkUseTemplateBackground.Size = new System.Drawing.Size(360, 20);
			this.chkUseTemplateBackground.TabIndex = 1;
			this.chkUseTemplateBackground.Text = "Use the background of the layout";
			this.chkUseTemplateBackground.UseVisualStyleBackColor = true;
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(12, 386);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 23);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "Edit...";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(93, 386);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(416, 386);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(497, 386);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// SelectTemplateDlg
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(584, 421);
			this.Controls.Add(this.lvTemplates);
			this.Controls.Add(this.chkUseTemplateBackground);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTemplateDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Page Layout";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ImageList imlSamples;
		private System.Windows.Forms.ListView lvTemplates;
		private System.Windows.Forms.CheckBox chkUseTemplateBackground;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
