using System;
using System.IO;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Edits a skin's names in each language (its Config.dat), written on OK.
	/// </summary>
	public partial class SkinConfigDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Edits skin; configData gives the languages.
		/// </summary>
		public SkinConfigDlg(CommonConfigData configData, SkinConfig skin)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			Text = Text + " - " + skin.DefaultName;
			EditNames(Path.Combine(skin.ConfigFolder, ConfigurationConfig.CONFIG_FILE_NAME), txtName);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			SaveNames();
		}
	}
}
