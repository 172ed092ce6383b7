using System;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// The start screen: new album, open album, load an order (when allowed) or exit, and the
	/// links to the demo and welcome pages. The choice is read from Result after it closes.
	/// </summary>
	public partial class WelcomeScreenDlg : Form
	{
		/// <summary>
		/// The user's choice on the start screen.
		/// </summary>
		public enum WelcomScreenDialogResult
		{
			None,
			New,
			Open,
			Load,
			Exit
		}

		private WelcomScreenDialogResult m_result = WelcomScreenDialogResult.None;
		private string m_demoURL = string.Empty;
		private string m_welcomeURL = string.Empty;
		private string m_affiliateId = string.Empty;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public WelcomeScreenDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Offers Load only when allowLoad (a lab whose licence loads external albums); takes its
		/// background colour from mainForm.
		/// </summary>
		public WelcomeScreenDlg(bool allowLoad, Form mainForm)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			btnLoad.Visible = allowLoad;
			BackColor = mainForm.BackColor;
		}

		/// <summary>
		/// The choice made; None when the screen was closed otherwise.
		/// </summary>
		public WelcomScreenDialogResult Result
		{
			get { return m_result; }
		}

		/// <summary>
		/// Address of the demo page; its link shows only when it is set.
		/// </summary>
		public string DemoURL
		{
			get { return m_demoURL; }
			set
			{
				m_demoURL = value;
				lnkDemo.Visible = !string.IsNullOrEmpty(value);
			}
		}

		/// <summary>
		/// Address of the welcome page; its link shows only when it is set.
		/// </summary>
		public string WelcomeURL
		{
			get { return m_welcomeURL; }
			set
			{
				m_welcomeURL = value;
				lnkWelcome.Visible = !string.IsNullOrEmpty(value);
			}
		}

		/// <summary>
		/// The customer's number, applied to the pages' addresses as affiliate id.
		/// </summary>
		public string AffiliateId
		{
			get { return m_affiliateId; }
			set { m_affiliateId = value; }
		}

		private void Choose(WelcomScreenDialogResult result)
		{
			m_result = result;
			Close();
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			Choose(WelcomScreenDialogResult.New);
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			Choose(WelcomScreenDialogResult.Open);
		}

		private void btnLoad_Click(object sender, EventArgs e)
		{
			Choose(WelcomScreenDialogResult.Load);
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Choose(WelcomScreenDialogResult.Exit);
		}

		private void lnkDemo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AffiliateIdUtil.OpenURL(m_demoURL, m_affiliateId);
		}

		private void lnkWelcome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AffiliateIdUtil.OpenURL(m_welcomeURL, m_affiliateId);
		}
	}
}
