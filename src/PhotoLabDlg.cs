using System;
using System.Windows.Forms;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// The lab's properties: its contact details and web site, and the order settings of the
	/// common configuration (currency, zip password, FTP account, the SMTP server of the lab's
	/// mail). The caller hands in both, they are edited in place on OK, and it copies them on with
	/// GetPhotoLabData and GetCommonData. The lab's mail content is edited and test-mailed from here.
	/// </summary>
	public partial class PhotoLabDlg : Form
	{
		private PhotoLabData m_photoLab = new PhotoLabData();
		private CommonConfigData m_comnonData = new CommonConfigData();
		// Id of the lab's mail content (a file of MailContentUtil.DefaultContentPath).
		private const string MAIL_CONTENT_ID = "Order";

		public PhotoLabDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>
		/// The lab's contact details, shown when the dialog opens.
		/// </summary>
		public PhotoLabData PhotoLab
		{
			get { return m_photoLab; }
			set { m_photoLab = value; }
		}

		/// <summary>
		/// The common configuration whose order settings are edited, shown when the dialog opens.
		/// </summary>
		public CommonConfigData ComnonData
		{
			get { return m_comnonData; }
			set { m_comnonData = value; }
		}

		/// <summary>
		/// Copies the lab's contact details into photoLab.
		/// </summary>
		public void GetPhotoLabData(PhotoLabData photoLab)
		{
			photoLab.Copy(m_photoLab);
		}

		/// <summary>
		/// Copies the order settings edited here into config; its other settings (the folders
		/// above all) stay.
		/// </summary>
		public void GetCommonData(CommonConfigData config)
		{
			config.Currency = m_comnonData.Currency;
			config.ZipPassword = m_comnonData.ZipPassword;
			config.FtpAddress = m_comnonData.FtpAddress;
			config.FtpPort = m_comnonData.FtpPort;
			config.FtpUser = m_comnonData.FtpUser;
			config.FtpPwd = m_comnonData.FtpPwd;
			config.FtpUseRelativePath = m_comnonData.FtpUseRelativePath;
			config.FtpPayDir = m_comnonData.FtpPayDir;
			config.FtpPayResultDir = m_comnonData.FtpPayResultDir;
			config.SmtpServer = m_comnonData.SmtpServer;
			config.SmtpPort = m_comnonData.SmtpPort;
		}

		/// <summary>
		/// Shows the data: the caller fills the objects after handing them in.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			txtCompany.Text = m_photoLab.Company;
			txtFirstName.Text = m_photoLab.FirstName;
			txtLastName.Text = m_photoLab.LastName;
			txtStreet.Text = m_photoLab.Street;
			txtStreetNumber.Text = m_photoLab.StreetNumber;
			txtCity.Text = m_photoLab.City;
			txtState.Text = m_photoLab.State;
			txtZipCode.Text = m_photoLab.ZipCode;
			txtCountry.Text = m_photoLab.Country;
			txtPhone.Text = m_photoLab.Phone;
			txtCellular.Text = m_photoLab.Cellular;
			txtEmail.Text = m_photoLab.Email;
			txtWeb.Text = m_photoLab.Web;

			txtCurrency.Text = m_comnonData.Currency;
			txtZipPassword.Text = m_comnonData.ZipPassword;
			txtFtpAddress.Text = m_comnonData.FtpAddress;
			numFtpPort.Value = Math.Max(numFtpPort.Minimum, Math.Min(numFtpPort.Maximum, m_comnonData.FtpPort));
			txtFtpUser.Text = m_comnonData.FtpUser;
			txtFtpPwd.Text = m_comnonData.FtpPwd;
			chkFtpUseRelativePath.Checked = m_comnonData.FtpUseRelativePath;
			txtFtpPayDir.Text = m_comnonData.FtpPayDir;
			txtFtpPayResultDir.Text = m_comnonData.FtpPayResultDir;
			txtSmtpServer.Text = m_comnonData.SmtpServer;
			numSmtpPort.Value = Math.Max(numSmtpPort.Minimum, Math.Min(numSmtpPort.Maximum, m_comnonData.SmtpPort));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			m_photoLab.Company = txtCompany.Text;
			m_photoLab.FirstName = txtFirstName.Text;
			m_photoLab.LastName = txtLastName.Text;
			m_photoLab.Street = txtStreet.Text;
			m_photoLab.StreetNumber = txtStreetNumber.Text;
			m_photoLab.City = txtCity.Text;
			m_photoLab.State = txtState.Text;
			m_photoLab.ZipCode = txtZipCode.Text;
			m_photoLab.Country = txtCountry.Text;
			m_photoLab.Phone = txtPhone.Text;
			m_photoLab.Cellular = txtCellular.Text;
			m_photoLab.Email = txtEmail.Text;
			m_photoLab.Web = txtWeb.Text;

			m_comnonData.Currency = txtCurrency.Text;
			m_comnonData.ZipPassword = txtZipPassword.Text;
			m_comnonData.FtpAddress = txtFtpAddress.Text;
			m_comnonData.FtpPort = (int)numFtpPort.Value;
			m_comnonData.FtpUser = txtFtpUser.Text;
			m_comnonData.FtpPwd = txtFtpPwd.Text;
			m_comnonData.FtpUseRelativePath = chkFtpUseRelativePath.Checked;
			m_comnonData.FtpPayDir = txtFtpPayDir.Text;
			m_comnonData.FtpPayResultDir = txtFtpPayResultDir.Text;
			m_comnonData.SmtpServer = txtSmtpServer.Text;
			m_comnonData.SmtpPort = (int)numSmtpPort.Value;
		}

		private void btnMailContent_Click(object sender, EventArgs e)
		{
			using (EmailConfigDlg dlg = new EmailConfigDlg(MAIL_CONTENT_ID))
			{
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Sends the saved mail content from the lab's email through the SMTP server shown.
		/// </summary>
		private void btnTestMail_Click(object sender, EventArgs e)
		{
			MailContentUtil content = MailContentUtil.OpenMailContent(MAIL_CONTENT_ID, true);
			using (TestMailDlg dlg = new TestMailDlg(new MailUtil(txtSmtpServer.Text, (int)numSmtpPort.Value, txtEmail.Text, content)))
			{
				dlg.ShowDialog();
			}
		}
	}
}
