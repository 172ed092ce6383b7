using System;
using System.IO;

using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Edits a customer version's names in each language and its currency (its Config.dat),
	/// written on OK. Without the licence's customer version module it only shows them.
	/// </summary>
	public partial class CustomerVersionConfigDlg : VersionManagementBaseDlg
	{
		private CustomerVersionConfig m_versionConfig;
		private bool m_canEdit;

		/// <summary>
		/// Edits versionConfig when canEdit (the licence has the customer version module);
		/// configData gives the languages. The database is not needed for these settings.
		/// </summary>
		public CustomerVersionConfigDlg(DBDatabase dataBase, CommonConfigData configData, CustomerVersionConfig versionConfig, bool canEdit)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			m_versionConfig = versionConfig;
			m_canEdit = canEdit;
			Text = Text + " - " + versionConfig.DefaultName;
			EditNames(Path.Combine(versionConfig.ConfigFolder, ConfigurationConfig.CONFIG_FILE_NAME), txtName);
			txtCurrency.Text = versionConfig.Currency;
			txtName.ReadOnly = txtCurrency.ReadOnly = !canEdit;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (m_canEdit)
			{
				SaveNames();
				m_versionConfig.Currency = txtCurrency.Text.Trim();
				m_versionConfig.Save();
			}
		}
	}
}
