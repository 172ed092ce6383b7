using System;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Asks the user for one line of text.
	/// </summary>
	public partial class InputStringDlg : Form
	{
		protected bool m_allowEmpty;
		protected string m_invalidChars;

		/// <summary>
		/// caption titles the dialog and prompt labels the box, which starts with answer. OK
		/// stays disabled while the text is empty (unless allowEmpty) or holds one of
		/// invalidChars.
		/// </summary>
		public InputStringDlg(string caption, string prompt, string answer, bool allowEmpty, string invalidChars)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			m_allowEmpty = allowEmpty;
			m_invalidChars = invalidChars ?? string.Empty;
			Text = caption;
			labelCtl.Text = prompt;
			Answer = answer;
		}

		/// <summary>
		/// The text in the box.
		/// </summary>
		public string Answer
		{
			get
			{
				return textCtl.Text;
			}
			set
			{
				textCtl.Text = value ?? string.Empty;
				UpdateOk();
			}
		}

		private void UpdateOk()
		{
			okBtn.Enabled = (m_allowEmpty || textCtl.Text.Length > 0)
				&& (m_invalidChars.Length == 0 || textCtl.Text.IndexOfAny(m_invalidChars.ToCharArray()) < 0);
		}

		private void textCtl_TextChanged(object sender, EventArgs e)
		{
			UpdateOk();
		}
	}
}
