/*
 * A dialog for editing one stored mail message: the subject, CC, body, body type and attachments.
 * It sets up its texts and right-to-left layout when constructed, and opens the content by id when
 * the form loads. It then fills the dynamic data list and the body type combo, and copies the
 * content into the boxes. Each edit is written straight into m_Content. Activating a list row
 * inserts that row's token into whichever text box was entered last. OK saves the content, with an
 * abort, retry or ignore prompt if saving fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TelbeLia.Utilities;
using TelbeLia.Objects;

namespace AlbumMaker
{
    public partial class EmailConfigDlg : Form
    {
        /// <summary>
        /// Extended window styles added in CreateParams when the application texts are right to
        /// left; the first mirrors the window layout and the second stops that mirroring from
        /// passing to child windows.
        /// </summary>
        const int WS_EX_LAYOUTRTL = 0x400000;
        const int WS_EX_NOINHERITLAYOUT = 0x100000;

        /// <summary>
        /// Set in OnLoad; the TextChanged, combo and attachments handlers all read or write it, so
        /// they depend on the load having succeeded.
        /// </summary>
        MailContentUtil m_Content;
        string m_ContentId = string.Empty;
        /// <summary>
        /// The subject, CC or body box entered most recently; tokens are inserted here and
        /// FocusSelectedGBox gives focus back to it.
        /// </summary>
        TextBoxBase m_CurrentSelectedBox;
        /// <summary>
        /// Stays -1 until a row is picked, and keeps its value when the selection is cleared.
        /// </summary>
        int m_LastDynDataListSelectedItem = -1;
        /// <summary>
        /// True while code fills the boxes, so the TextChanged handlers do not copy that text back
        /// into m_Content.
        /// </summary>
        bool m_IsUpdating;

        public EmailConfigDlg(bool forText)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor applies the texts and right-to-left layout and hooks Load; the id
        /// is opened later, in OnLoad.
        /// </summary>
        public EmailConfigDlg(string ContentId)
        {
            InitializeComponent();
            ApplicationTexts.Global.SetDialogTexts(this);
            SetRightToLeft();
            m_ContentId = ContentId;
            this.Load += new EventHandler(OnLoad);
        }

        /// <summary>
        /// Sets only the direct children of the form, which are the two group boxes and two
        /// buttons; their children inherit the ambient RightToLeft value.
        /// </summary>
        void SetRightToLeft()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control ctrl = this.Controls[i];
                if (ApplicationTexts.Global.RightToLeft)
                {
                    ctrl.RightToLeft = RightToLeft.Yes;
                }
            }
        }

        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // ApplicationTexts.Global is null-checked here because the window handle can be
                // created before anything else has run.
                if (!DesignMode && ApplicationTexts.Global != null)
                {
                    if (ApplicationTexts.Global.RightToLeft)
                    {
                        cp.ExStyle |= WS_EX_LAYOUTRTL | WS_EX_NOINHERITLAYOUT;
                    }
                }
                return cp;
            }
        }


        private void OnFormShown(object sender, EventArgs e)
        {
            // Raised so that reassigning the body below neither writes to m_Content nor calls
            // Focus from the body's TextChanged handler.
            m_IsUpdating = true;
            // The next line is actually to get RTL on the body in case RTL needs to be applied on
            // the body
            m_MailBodyText.Text = m_MailBodyText.Text;
            m_IsUpdating = false;
        }

        
        void OnLoad(object sender, EventArgs e)
        {
            // A null result shows MailContentUtil.LastError and closes the dialog before the list,
            // the combo and the boxes are filled.
            m_Content = MailContentUtil.OpenMailContent(m_ContentId, true);
            if (m_Content == null)
            {
                MessageBox.Show("Error opening mail content.\n" + MailContentUtil.LastError , 
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            SetupDynData();
            SetupBodyType();
            LoadContent();
            m_CurrentSelectedBox = m_MailBodyText;
        }

        /// <summary>
        /// For example, "order" becomes "[%order]", which is shown in the Variable column and
        /// inserted unchanged.
        /// </summary>
        string WrapDynText(string dynText)
        {
            return "[%" + dynText + "]";
        }


        void SetupDynData()
        {
            
            // Each row pairs a caption from the application texts (column 0) with its wrapped
            // token (column 1).
            string[,] dyns = new string[,] { 
                { ApplicationTexts.Global.Text(10506), WrapDynText("order") },
                { ApplicationTexts.Global.Text(10508), WrapDynText("phr_name") },
                { ApplicationTexts.Global.Text(10510), WrapDynText("phr_address") },
                { ApplicationTexts.Global.Text(10511), WrapDynText("phr_phone") },
                { ApplicationTexts.Global.Text(10912), WrapDynText("phr_number") },
                { ApplicationTexts.Global.Text(10913), WrapDynText("affiliate_company_name") },
                { ApplicationTexts.Global.Text(10915), WrapDynText("affiliate_email") },
                { ApplicationTexts.Global.Text(10914), WrapDynText("affiliate_group_name") },
                { ApplicationTexts.Global.Text(10512), WrapDynText("album_type") },
                { ApplicationTexts.Global.Text(10447), WrapDynText("album_page_count") },
                { ApplicationTexts.Global.Text(10537), WrapDynText("color_correction_type")},
                { ApplicationTexts.Global.Text(10516), WrapDynText("finishing") },
                { ApplicationTexts.Global.Text(10539), WrapDynText("copies") },
                { ApplicationTexts.Global.Text(396), WrapDynText("price") },
                { ApplicationTexts.Global.Text(371), WrapDynText("lab_name") },
                { ApplicationTexts.Global.Text(382), WrapDynText("lab_phone") },
                { ApplicationTexts.Global.Text(385), WrapDynText("lab_email") },
                { ApplicationTexts.Global.Text(52152), WrapDynText("date") },
            };

            for (int i = 0; i < dyns.GetLength(0); i++)
            {
                // The token is the item key and the caption fills the Data column; the added
                // subitem fills the Variable column, which ItemActivated reads as SubItems[1].
                m_DynDataList.Items.Add(dyns[i, 1], dyns[i, 0], -1);
                m_DynDataList.Items[m_DynDataList.Items.Count - 1].SubItems.Add(dyns[i, 1]);
            }
        }

        void SetupBodyType()
        {
            MailBodyType[] vals = (MailBodyType[])Enum.GetValues(typeof(MailBodyType));
            // The item order must match MailBodyType, because LoadContent casts BodyType to an
            // index and the combo handler maps indexes 0, 1 and 2 back to it.
            m_BodyTypeCombo.Items.Add("Plain text");
            m_BodyTypeCombo.Items.Add("HTML (recommended)");
            m_BodyTypeCombo.Items.Add("HTML source code");
            m_BodyTypeCombo.SelectedIndex = -1;
        }

        void LoadContent()
        {
            m_IsUpdating = true;
            // The alignment and direction are set before the text, so the body appears with the
            // stored direction.
            m_MailBodyText.SelectionAlignment = m_Content.BodyAlignment;
            m_MailBodyText.RightToLeft = (m_Content.BodyAlignment == HorizontalAlignment.Right) ? RightToLeft.Yes : RightToLeft.No;
            m_MailCCText.Text = m_Content.CC;
            m_MailBodyText.Text = m_Content.Body;
            m_MailBodyText.Bounds = m_MailBodyText.Bounds;
            m_MailSubjectText.Text = m_Content.Subject;
            // This fires the combo handler, which m_IsUpdating does not guard; it writes the same
            // body type back into m_Content.
            m_BodyTypeCombo.SelectedIndex = (int)m_Content.BodyType;
            m_IsUpdating = false;
        }

        bool SaveContent()
        {
            // Only the alignment is copied here; the other fields were already written into
            // m_Content during editing.
            m_Content.BodyAlignment = m_MailBodyText.SelectionAlignment;
            // Retry saves again, Abort returns false so the dialog stays open, and Ignore returns
            // true, which lets OK close even though the save failed.
            while (!m_Content.SaveContent())
            {
                string msg = "Error saving mail contents\n";
                msg += MailContentUtil.LastError + "\n";
                msg += "Press 'Abort' to abort exit , 'Retry' to try again or 'Ignore' to continue";
                DialogResult res = MessageBox.Show(msg , "Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                if (res == DialogResult.Retry)
                    continue;
                else if (res == DialogResult.Abort)
                    return false;
                return true;
            }
            return true;
        }
        
        
        void OnOkClick(object sender , EventArgs e)
        {
            if (!SaveContent())
            {
                return;
            }
            // Cancel never reaches this point; it closes without saving whatever was changed in
            // m_Content.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void OnCancelClick(object sender , EventArgs e)
        {
            this.Close();
        }

        void OnAttachmentsClick(object sender, EventArgs e)
        {
            MailAttachmentsDlg dlg = new MailAttachmentsDlg();   
            dlg.Attachments = m_Content.AttachMents;
            // The attachments are replaced only when the attachments dialog returns OK.
            DialogResult res = dlg.ShowDialog();
            if (res != DialogResult.OK)
            {
                return;
            }
            m_Content.AttachMents = dlg.Attachments;
        }

        private void m_MailBodyText_TextChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) 
                return;
            // Body edits go straight into m_Content but reach storage only through SaveContent.
            m_Content.Body = m_MailBodyText.Text;
            // Focus on body, since RTL changes and other changes
            // may move the focus to CC box
            m_MailBodyText.Focus();
        }

        private void m_MailSubjectText_TextChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) 
                return;
            m_Content.Subject = m_MailSubjectText.Text;
        }

        private void DynDataList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_DynDataList.SelectedItems.Count != 0)
            {
                // An empty selection keeps the previous index, so activation still uses the last
                // row picked.
                m_LastDynDataListSelectedItem = m_DynDataList.SelectedItems[0].Index;
            }
            FocusSelectedGBox();
        }

        

        private void DynDataList_ItemActivated(object sender, EventArgs e)
        {
            if (m_LastDynDataListSelectedItem < 0 ||
                m_LastDynDataListSelectedItem >= m_DynDataList.Items.Count )
                return;

            // The start is taken before inserting; SelectedText replaces any selection with the
            // token, and start plus length then reselect it. For example, with the caret at 5,
            // "[%date]" becomes selected from 5 through 11.
            int start = m_CurrentSelectedBox.SelectionStart;
            string text = m_DynDataList.Items[m_LastDynDataListSelectedItem].SubItems[1].Text;
            // insert
            if (m_CurrentSelectedBox == null)
                return;
            m_CurrentSelectedBox.SelectedText = text;
            // select the inserted part
            m_CurrentSelectedBox.SelectionStart = start;
            m_CurrentSelectedBox.SelectionLength = text.Length;
            FocusSelectedGBox();
        }

        private void OnDynTextMouseClick(object sender, MouseEventArgs e)
        {
            FocusSelectedGBox();
        }

        void FocusSelectedGBox()
        {
            // The form takes focus first, then the current box inside the email contents group
            // gets it back, so its caret and selection return after the list is clicked; a box not
            // found there (index -1) is left unfocused.
            this.Focus();
            int tempIndex = this.Controls.IndexOf(m_EmailContentGBox);
            if (tempIndex != -1) {
                int tempControlIndex = 
                    this.Controls[tempIndex].Controls.IndexOf(m_CurrentSelectedBox);
                    if (tempControlIndex != -1)
                        this.Controls[tempIndex].Controls[tempControlIndex].Focus();
            }
        }

        private void OnSelectedTextBox(object sender, EventArgs e)
        {
            // Only the Enter events of the subject, CC and body boxes are wired here, so the cast
            // holds.
            m_CurrentSelectedBox = (TextBoxBase)sender;
        }

        private void m_BodyTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_BodyTypeCombo.SelectedIndex == -1)
                return;
            // This index-to-enum mapping follows the order of the items added in SetupBodyType.
            if (m_BodyTypeCombo.SelectedIndex == 0)
            {
                m_Content.BodyType = MailBodyType.Text;
                return;
            }
            else if (m_BodyTypeCombo.SelectedIndex == 1)
            {
                m_Content.BodyType = MailBodyType.HTML_Trusted;
                return;
            }
            else if (m_BodyTypeCombo.SelectedIndex == 2)
            {
                m_Content.BodyType = MailBodyType.HTML_CustomerSource;
                return;
            }
        }

        private void m_MailCCText_TextChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating)
                return;
            // Like the body and subject, CC changes from LoadContent are skipped and user edits
            // are stored at once.
            m_Content.CC = m_MailCCText.Text;
        }
    }
}
