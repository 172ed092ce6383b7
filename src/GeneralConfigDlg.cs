using System;
using System.IO;
using System.Windows.Forms;

using TelbeLia.Database;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// The lab configuration: default language, unit, the resolutions under which pictures get
	/// quality warnings and the resolution and JPEG quality of the pictures sent with an order.
	/// On OK they are saved to the database and take effect at once.
	/// </summary>
	public partial class GeneralConfigDlg : Form
	{
		private CommonData m_commonData = null;
		private DBCommonConfig m_dbConfig = null;
		private CommonConfigData m_config = new CommonConfigData();

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public GeneralConfigDlg(bool forText)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the configuration of commonData's database. The database keeps the folders
		/// relative while the configuration in memory has them absolute, so the settings are
		/// edited on a copy read from the database; OK stays off when it can't be read.
		/// </summary>
		public GeneralConfigDlg(CommonData commonData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
			m_commonData = commonData;
			m_dbConfig = new DBCommonConfig(commonData.DataBase.Handle);
			btnOK.Enabled = m_dbConfig.ReadConfig(m_config);

			if (Directory.Exists(commonData.ConfigData.LangFolder))
			{
				foreach (string folder in Directory.GetDirectories(commonData.ConfigData.LangFolder))
				{
					cmbLang.Items.Add(Path.GetFileName(folder));
				}
			}
			if (!cmbLang.Items.Contains(m_config.Lang))
			{
				cmbLang.Items.Add(m_config.Lang);
			}
			cmbLang.SelectedItem = m_config.Lang;
			cmbUnit.SelectedIndex = (int)m_config.Unit;
			numLowDPI.Value = Math.Min(numLowDPI.Maximum, m_config.LowDPI);
			numMediumDPI.Value = Math.Min(numMediumDPI.Maximum, m_config.MediumDPI);
			numSentPicDPI.Value = Math.Min(numSentPicDPI.Maximum, m_config.SentPicDPI);
			numJpgCompression.Value = Math.Min(numJpgCompression.Maximum, m_config.SentPicJpgCompression);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SetSettings(m_config);
			if (m_dbConfig.SaveConfig(m_config))
			{
				SetSettings(m_commonData.ConfigData);
			}
		}

		private void SetSettings(CommonConfigData config)
		{
			config.Lang = (string)cmbLang.SelectedItem;
			config.Unit = (UnitTypes)cmbUnit.SelectedIndex;
			config.LowDPI = (long)numLowDPI.Value;
			config.MediumDPI = (long)numMediumDPI.Value;
			config.SentPicDPI = (long)numSentPicDPI.Value;
			config.SentPicJpgCompression = (long)numJpgCompression.Value;
		}
	}
}
