/*
 * A dialog for editing a list of attachment file paths, read and set by callers through
 * Attachments. m_Attachments is the model and RefreshAttachments rebuilds the list view from it
 * after each change. A path typed or browsed into the text box is added only if it passes three
 * checks, and selected rows are removed after a confirmation. Right-to-left layout comes from the
 * global text settings through both the window style and the controls' RightToLeft.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	public class MailAttachmentsDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 extended styles: mirror this window's layout right-to-left and keep child windows
		/// from inheriting that mirroring.
		/// </summary>
		private const int WS_EX_LAYOUTRTL = 0x400000;
		private const int WS_EX_NOINHERITLAYOUT = 0x100000;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_OKButton;
		private System.Windows.Forms.Button m_CancelButton;
		private System.Windows.Forms.GroupBox m_EditAttachmentsGbox;
		private System.Windows.Forms.ListView m_AttachmentsList;
		private System.Windows.Forms.Button m_RemoveButton;
		private System.Windows.Forms.Button m_AddButton;
		private System.Windows.Forms.Button m_BrowseButton;
		private System.Windows.Forms.TextBox m_FilePathText;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.GroupBox m_AddAttachmentsGbox;
        /// <summary>
        /// Cancel only closes, so edits stay in this list either way; callers tell the outcomes
        /// apart by DialogResult.
        /// </summary>
        private List<string> m_Attachments = new List<string>();

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_OKButton = new System.Windows.Forms.Button();
			this.m_CancelButton = new System.Windows.Forms.Button();
			this.m_EditAttachmentsGbox = new System.Windows.Forms.GroupBox();
			this.m_BrowseButton = new System.Windows.Forms.Button();
			this.m_FilePathText = new System.Windows.Forms.TextBox();
			this.m_AttachmentsList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_RemoveButton = new System.Windows.Forms.Button();
			this.m_AddButton = new System.Windows.Forms.Button();
			this.m_AddAttachmentsGbox = new System.Windows.Forms.GroupBox();
			this.m_EditAttachmentsGbox.SuspendLayout();
			this.m_AddAttachmentsGbox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_OKButton
			// 
			this.m_OKButton.Location = new System.Drawing.Point(312, 279);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(85, 23);
			this.m_OKButton.TabIndex = 0;
			this.m_OKButton.Text = "OK";
			this.m_OKButton.UseVisualStyleBackColor = true;
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.Location = new System.Drawing.Point(405, 279);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(85, 23);
			this.m_CancelButton.TabIndex = 1;
			this.m_CancelButton.Text = "Cancel";
			this.m_CancelButton.UseVisualStyleBackColor = true;
			this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
			// 
			// m_EditAttachmentsGbox
			// 
			this.m_EditAttachmentsGbox.Controls.Add(this.m_AttachmentsList);
			this.m_EditAttachmentsGbox.Controls.Add(this.m_RemoveButton);
			this.m_EditAttachmentsGbox.Location = new System.Drawing.Point(12, 76);
			this.m_EditAttachmentsGbox.Name = "m_EditAttachmentsGbox";
			this.m_EditAttachmentsGbox.Size = new System.Drawing.Size(484, 193);
			this.m_EditAttachmentsGbox.TabIndex = 2;
			this.m_EditAttachmentsGbox.TabStop = false;
			this.m_EditAttachmentsGbox.Text = "Edit Attachments";
			// 
			// m_BrowseButton
			// 
			this.m_BrowseButton.Location = new System.Drawing.Point(360, 18);
			this.m_BrowseButton.Name = "m_BrowseButton";
			this.m_BrowseButton.Size = new System.Drawing.Size(25, 23);
			this.m_BrowseButton.TabIndex = 4;
			this.m_BrowseButton.Text = "...";
			this.m_BrowseButton.UseVisualStyleBackColor = true;
			this.m_BrowseButton.Click += new System.EventHandler(this.m_BrowseButton_Click);
			// 
			// m_FilePathText
			// 
			this.m_FilePathText.Location = new System.Drawing.Point(6, 20);
			this.m_FilePathText.Name = "m_FilePathText";
			this.m_FilePathText.Size = new System.Drawing.Size(348, 20);
			this.m_FilePathText.TabIndex = 3;
			// 
			// m_AttachmentsList
			// 
			this.m_AttachmentsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1});
			this.m_AttachmentsList.FullRowSelect = true;
			this.m_AttachmentsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_AttachmentsList.HideSelection = false;
			this.m_AttachmentsList.Location = new System.Drawing.Point(6, 19);
			this.m_AttachmentsList.Name = "m_AttachmentsList";
			this.m_AttachmentsList.Size = new System.Drawing.Size(472, 135);
			this.m_AttachmentsList.TabIndex = 2;
			this.m_AttachmentsList.UseCompatibleStateImageBehavior = false;
			this.m_AttachmentsList.View = System.Windows.Forms.View.Details;
			// 
			// m_RemoveButton
			// 
			this.m_RemoveButton.Location = new System.Drawing.Point(393, 164);
			this.m_RemoveButton.Name = "m_RemoveButton";
			this.m_RemoveButton.Size = new System.Drawing.Size(85, 23);
			this.m_RemoveButton.TabIndex = 1;
			this.m_RemoveButton.Text = "Remove";
			this.m_RemoveButton.UseVisualStyleBackColor = true;
			this.m_RemoveButton.Click += new System.EventHandler(this.m_RemoveButton_Click);
			// 
			// m_AddButton
			// 
			this.m_AddButton.Location = new System.Drawing.Point(391, 18);
			this.m_AddButton.Name = "m_AddButton";
			this.m_AddButton.Size = new System.Drawing.Size(85, 23);
			this.m_AddButton.TabIndex = 0;
			this.m_AddButton.Text = "Add";
			this.m_AddButton.UseVisualStyleBackColor = true;
			this.m_AddButton.Click += new System.EventHandler(this.m_AddButton_Click);
			// 
			// m_AddAttachmentsGbox
			// 
			this.m_AddAttachmentsGbox.Controls.Add(this.m_BrowseButton);
			this.m_AddAttachmentsGbox.Controls.Add(this.m_FilePathText);
			this.m_AddAttachmentsGbox.Controls.Add(this.m_AddButton);
			this.m_AddAttachmentsGbox.Location = new System.Drawing.Point(12, 12);
			this.m_AddAttachmentsGbox.Name = "m_AddAttachmentsGbox";
			this.m_AddAttachmentsGbox.Size = new System.Drawing.Size(484, 58);
			this.m_AddAttachmentsGbox.TabIndex = 3;
			this.m_AddAttachmentsGbox.TabStop = false;
			this.m_AddAttachmentsGbox.Text = "Add attachment";
			// 
			// MailAttachmentsDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(508, 310);
			this.Controls.Add(this.m_AddAttachmentsGbox);
			this.Controls.Add(this.m_EditAttachmentsGbox);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MailAttachmentsDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mail Attachments";
			this.m_EditAttachmentsGbox.ResumeLayout(false);
			this.m_AddAttachmentsGbox.ResumeLayout(false);
			this.m_AddAttachmentsGbox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public string[] Attachments
		{
			// ToArray returns a copy, so callers cannot change the internal list.
			get { return m_Attachments.ToArray(); }
			set
			{
				// Null yields an empty list; an array is copied into a new list and shown at once.
				if(value == null)
				{
					m_Attachments = new List<string>();
				}
				else
				{
                    m_Attachments = new List<string>(value);
					RefreshAttachments();
				}
				
			}
		}

		/// <summary>
		/// Runs only InitializeComponent: no localized texts, right-to-left setup or closing
		/// handler.
		/// </summary>
		public MailAttachmentsDlg(bool forText)
		{
			InitializeComponent();
		}

		public MailAttachmentsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			ApplicationTexts.Global.SetDialogTexts(this);

			SetRightToLeft();

			// The list view is rebuilt from m_Attachments when the form closes.
			FormClosing += new FormClosingEventHandler(OnFormClosing);

			if(m_AttachmentsList.Columns.Count > 0)
			{
				// Makes the single headerless column span the list, e.g. 472 - 5 = 467 pixels.
				m_AttachmentsList.Columns[0].Width = m_AttachmentsList.Width - 5;
			}
		}

		
		private void SetRightToLeft()
		{
			// Only direct children of the form are set; controls inside the group boxes inherit
			// RightToLeft as an ambient property. Nothing is set back to No.
			for(int i=0; i<this.Controls.Count; ++i)
			{
				Control c = this.Controls[i];

				if( ApplicationTexts.Global.RightToLeft )
				{
					c.RightToLeft = RightToLeft.Yes;
				}
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams baseParams = base.CreateParams;
				// Skipped in the designer or before the global texts exist.
				if(!DesignMode && ApplicationTexts.Global != null)
				{
					if( ApplicationTexts.Global.RightToLeft )
					{
						baseParams.ExStyle = baseParams.ExStyle | WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT ;
					}
				}

				return baseParams;
			}
		}

		private void RefreshAttachments()
		{
			m_AttachmentsList.Items.Clear();

			foreach(string attachment in m_Attachments)
			{
				m_AttachmentsList.Items.Add( attachment );
			}
		}

		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			RefreshAttachments();
		}

		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_CancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void m_AddButton_Click(object sender, System.EventArgs e)
		{
			if (m_FilePathText.Text == string.Empty)
			{
				MessageBox.Show("Please enter a file in the file box");
				m_FilePathText.Focus();
				return;
			}

			// Exact, case-sensitive match, so "a.txt" and "A.txt" are both accepted.
			if (m_Attachments.IndexOf(m_FilePathText.Text) != -1)
			{
				MessageBox.Show("File allready exists in the list");
				m_FilePathText.Focus();
				return;
			}

			// Only requires an extension ("notes" is rejected, "notes.txt" is accepted); the file
			// is not checked for existence.
			if(!Path.HasExtension(m_FilePathText.Text))
			{
				MessageBox.Show("Invalid file name");
				m_FilePathText.Focus();
				return;
			}
			
			m_Attachments.Add(m_FilePathText.Text);

			RefreshAttachments();
		}

		private void m_RemoveButton_Click(object sender, System.EventArgs e)
		{
			if (m_AttachmentsList.SelectedItems.Count == 0)
			{
				MessageBox.Show("Please select an item from the list");
				return;
			}

			if( MessageBox.Show("Are you sure you want to remove selected items from the list ?", "Are you sure ?", MessageBoxButtons.YesNo) == DialogResult.No )
			{
				return;
			}
			
			// Removes by row text; only the model changes inside the loop, and the view is rebuilt
			// after it.
			foreach(ListViewItem li in m_AttachmentsList.SelectedItems)
			{
				m_Attachments.Remove(li.Text);
			}

			RefreshAttachments();
		}

		private void m_BrowseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			openFile.RestoreDirectory = true;
			openFile.CheckPathExists = true;

			DialogResult result = openFile.ShowDialog();

			if(result != DialogResult.OK)
			{
				return;
			}

			FileSupport.ResolveWorkingDir();
			// The chosen path is only placed in the text box; Add must still be clicked.
			m_FilePathText.Text = openFile.FileName;
		}
	}
}
