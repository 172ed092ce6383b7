namespace AlbumMaker
{
    partial class EmailConfigDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_OKButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_DynDataGBox = new System.Windows.Forms.GroupBox();
            this.m_DynDataList = new System.Windows.Forms.ListView();
            this.DataColumn = new System.Windows.Forms.ColumnHeader();
            this.VariableColumn = new System.Windows.Forms.ColumnHeader();
            this.m_DynDataLabel = new System.Windows.Forms.Label();
            this.m_EmailContentGBox = new System.Windows.Forms.GroupBox();
            this.m_MailCCText = new System.Windows.Forms.TextBox();
            this.m_MailCCLabel = new System.Windows.Forms.Label();
            this.m_MailBodyText = new System.Windows.Forms.RichTextBox();
            this.m_MailAttachmentsButton = new System.Windows.Forms.Button();
            this.m_BodyTypeCombo = new System.Windows.Forms.ComboBox();
            this.m_BodyLabel = new System.Windows.Forms.Label();
            this.m_MailSubjectText = new System.Windows.Forms.TextBox();
            this.m_MailSubjectLabel = new System.Windows.Forms.Label();
            this.m_DynDataGBox.SuspendLayout();
            this.m_EmailContentGBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_OKButton
            // 
            this.m_OKButton.Location = new System.Drawing.Point(491, 443);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "OK";
            this.m_OKButton.UseVisualStyleBackColor = true;
            this.m_OKButton.Click += new System.EventHandler(this.OnOkClick);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Location = new System.Drawing.Point(580, 443);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_DynDataGBox
            // 
            this.m_DynDataGBox.Controls.Add(this.m_DynDataList);
            this.m_DynDataGBox.Controls.Add(this.m_DynDataLabel);
            this.m_DynDataGBox.Location = new System.Drawing.Point(362, 12);
            this.m_DynDataGBox.Name = "m_DynDataGBox";
            this.m_DynDataGBox.Size = new System.Drawing.Size(295, 425);
            this.m_DynDataGBox.TabIndex = 2;
            this.m_DynDataGBox.TabStop = false;
            this.m_DynDataGBox.Text = "Dynamic data";
            // 
            // m_DynDataList
            // 
            this.m_DynDataList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DataColumn,
            this.VariableColumn});
            this.m_DynDataList.FullRowSelect = true;
            this.m_DynDataList.HideSelection = false;
            this.m_DynDataList.Location = new System.Drawing.Point(6, 74);
            this.m_DynDataList.MultiSelect = false;
            this.m_DynDataList.Name = "m_DynDataList";
            this.m_DynDataList.Size = new System.Drawing.Size(283, 340);
            this.m_DynDataList.TabIndex = 1;
            this.m_DynDataList.UseCompatibleStateImageBehavior = false;
            this.m_DynDataList.View = System.Windows.Forms.View.Details;
            this.m_DynDataList.ItemActivate += new System.EventHandler(this.DynDataList_ItemActivated);
            this.m_DynDataList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnDynTextMouseClick);
            this.m_DynDataList.SelectedIndexChanged += new System.EventHandler(this.DynDataList_SelectedIndexChanged);
            // 
            // DataColumn
            // 
            this.DataColumn.Text = "Data";
            this.DataColumn.Width = 136;
            // 
            // VariableColumn
            // 
            this.VariableColumn.Text = "Variable";
            this.VariableColumn.Width = 142;
            // 
            // m_DynDataLabel
            // 
            this.m_DynDataLabel.Location = new System.Drawing.Point(6, 28);
            this.m_DynDataLabel.Name = "m_DynDataLabel";
            this.m_DynDataLabel.Size = new System.Drawing.Size(283, 43);
            this.m_DynDataLabel.TabIndex = 0;
            this.m_DynDataLabel.Text = "To pass a dynamic data to the body or subject , select the location to pass the data to , then double click the desired data on this list:";
            // 
            // m_EmailContentGBox
            // 
            this.m_EmailContentGBox.Controls.Add(this.m_MailCCText);
            this.m_EmailContentGBox.Controls.Add(this.m_MailCCLabel);
            this.m_EmailContentGBox.Controls.Add(this.m_MailBodyText);
            this.m_EmailContentGBox.Controls.Add(this.m_MailAttachmentsButton);
            this.m_EmailContentGBox.Controls.Add(this.m_BodyTypeCombo);
            this.m_EmailContentGBox.Controls.Add(this.m_BodyLabel);
            this.m_EmailContentGBox.Controls.Add(this.m_MailSubjectText);
            this.m_EmailContentGBox.Controls.Add(this.m_MailSubjectLabel);
            this.m_EmailContentGBox.Location = new System.Drawing.Point(12, 12);
            this.m_EmailContentGBox.Name = "m_EmailContentGBox";
            this.m_EmailContentGBox.Size = new System.Drawing.Size(344, 425);
            this.m_EmailContentGBox.TabIndex = 3;
            this.m_EmailContentGBox.TabStop = false;
            this.m_EmailContentGBox.Text = "Email contents";
            // 
            // m_MailCCText
            // 
            this.m_MailCCText.AcceptsTab = true;
            this.m_MailCCText.HideSelection = false;
            this.m_MailCCText.Location = new System.Drawing.Point(7, 34);
            this.m_MailCCText.Name = "m_MailCCText";
            this.m_MailCCText.Size = new System.Drawing.Size(329, 20);
            this.m_MailCCText.TabIndex = 7;
            this.m_MailCCText.TextChanged += new System.EventHandler(this.m_MailCCText_TextChanged);
            this.m_MailCCText.Enter += new System.EventHandler(this.OnSelectedTextBox);
            // 
            // m_MailCCLabel
            // 
            this.m_MailCCLabel.Location = new System.Drawing.Point(4, 18);
            this.m_MailCCLabel.Name = "m_MailCCLabel";
            this.m_MailCCLabel.Size = new System.Drawing.Size(332, 13);
            this.m_MailCCLabel.TabIndex = 6;
            this.m_MailCCLabel.Text = "Bcc:";
            // 
            // m_MailBodyText
            // 
            this.m_MailBodyText.AcceptsTab = true;
            this.m_MailBodyText.HideSelection = false;
            this.m_MailBodyText.Location = new System.Drawing.Point(6, 142);
            this.m_MailBodyText.Name = "m_MailBodyText";
            this.m_MailBodyText.Size = new System.Drawing.Size(332, 272);
            this.m_MailBodyText.TabIndex = 5;
            this.m_MailBodyText.Text = "";
            this.m_MailBodyText.WordWrap = false;
            this.m_MailBodyText.Enter += new System.EventHandler(this.OnSelectedTextBox);
            this.m_MailBodyText.TextChanged += new System.EventHandler(this.m_MailBodyText_TextChanged);
            // 
            // m_MailAttachmentsButton
            // 
            this.m_MailAttachmentsButton.Location = new System.Drawing.Point(212, 113);
            this.m_MailAttachmentsButton.Name = "m_MailAttachmentsButton";
            this.m_MailAttachmentsButton.Size = new System.Drawing.Size(125, 23);
            this.m_MailAttachmentsButton.TabIndex = 4;
            this.m_MailAttachmentsButton.Text = "Attachments ...";
            this.m_MailAttachmentsButton.UseVisualStyleBackColor = true;
            this.m_MailAttachmentsButton.Click += new System.EventHandler(this.OnAttachmentsClick);
            // 
            // m_BodyTypeCombo
            // 
            this.m_BodyTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_BodyTypeCombo.FormattingEnabled = true;
            this.m_BodyTypeCombo.Location = new System.Drawing.Point(7, 113);
            this.m_BodyTypeCombo.Name = "m_BodyTypeCombo";
            this.m_BodyTypeCombo.Size = new System.Drawing.Size(189, 21);
            this.m_BodyTypeCombo.TabIndex = 3;
            this.m_BodyTypeCombo.SelectedIndexChanged += new System.EventHandler(this.m_BodyTypeCombo_SelectedIndexChanged);
            // 
            // m_BodyLabel
            // 
            this.m_BodyLabel.Location = new System.Drawing.Point(4, 96);
            this.m_BodyLabel.Name = "m_BodyLabel";
            this.m_BodyLabel.Size = new System.Drawing.Size(332, 14);
            this.m_BodyLabel.TabIndex = 2;
            this.m_BodyLabel.Text = "Body:";
            // 
            // m_MailSubjectText
            // 
            this.m_MailSubjectText.AcceptsTab = true;
            this.m_MailSubjectText.HideSelection = false;
            this.m_MailSubjectText.Location = new System.Drawing.Point(7, 73);
            this.m_MailSubjectText.Name = "m_MailSubjectText";
            this.m_MailSubjectText.Size = new System.Drawing.Size(331, 20);
            this.m_MailSubjectText.TabIndex = 1;
            this.m_MailSubjectText.TextChanged += new System.EventHandler(this.m_MailSubjectText_TextChanged);
            this.m_MailSubjectText.Enter += new System.EventHandler(this.OnSelectedTextBox);
            // 
            // m_MailSubjectLabel
            // 
            this.m_MailSubjectLabel.Location = new System.Drawing.Point(4, 57);
            this.m_MailSubjectLabel.Name = "m_MailSubjectLabel";
            this.m_MailSubjectLabel.Size = new System.Drawing.Size(332, 13);
            this.m_MailSubjectLabel.TabIndex = 0;
            this.m_MailSubjectLabel.Text = "Subject:";
            // 
            // EmailConfigDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(663, 471);
            this.Controls.Add(this.m_EmailContentGBox);
            this.Controls.Add(this.m_DynDataGBox);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailConfigDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email Content";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.m_DynDataGBox.ResumeLayout(false);
            this.m_EmailContentGBox.ResumeLayout(false);
            this.m_EmailContentGBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button m_OKButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.GroupBox m_DynDataGBox;
        private System.Windows.Forms.ListView m_DynDataList;
        private System.Windows.Forms.Label m_DynDataLabel;
        private System.Windows.Forms.GroupBox m_EmailContentGBox;
        private System.Windows.Forms.Label m_BodyLabel;
        private System.Windows.Forms.TextBox m_MailSubjectText;
        private System.Windows.Forms.Label m_MailSubjectLabel;
        private System.Windows.Forms.RichTextBox m_MailBodyText;
        private System.Windows.Forms.Button m_MailAttachmentsButton;
        private System.Windows.Forms.ComboBox m_BodyTypeCombo;
        private System.Windows.Forms.ColumnHeader DataColumn;
        private System.Windows.Forms.ColumnHeader VariableColumn;
        private System.Windows.Forms.TextBox m_MailCCText;
        private System.Windows.Forms.Label m_MailCCLabel;
    }
}
