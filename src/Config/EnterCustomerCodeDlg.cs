using System;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Asks the customer code the program is registered with. OK is offered only while the code
	/// typed passes ValidateCode.
	/// </summary>
	public partial class EnterCustomerCodeDlg : Form
	{
		private Predicate<string> m_validateCode;

		/// <summary>
		/// Creates the dialog with an empty code.
		/// </summary>
		public EnterCustomerCodeDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			btnOK.Enabled = false;
		}

		/// <summary>
		/// The code typed, without surrounding blanks.
		/// </summary>
		public string CustomerCode
		{
			get { return txtCode.Text.Trim(); }
		}

		/// <summary>
		/// Tells whether a code is valid; it is asked on every change of the code.
		/// </summary>
		public Predicate<string> ValidateCode
		{
			get { return m_validateCode; }
			set { m_validateCode = value; }
		}

		private void txtCode_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = (m_validateCode != null) && m_validateCode(CustomerCode);
		}
	}
}
