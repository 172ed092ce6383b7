using System;
using System.IO;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Edits a configuration's names in each language (its Config.dat), written on OK.
	/// </summary>
	public partial class ConfigurationConfigDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Edits config; configData gives the languages.
		/// </summary>
		public ConfigurationConfigDlg(CommonConfigData configData, ConfigurationConfig config)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			Text = Text + " - " + config.DefaultName;
			EditNames(Path.Combine(config.ConfigurationFolder, ConfigurationConfig.CONFIG_FILE_NAME), txtName);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveNames();
		}
	}
}
