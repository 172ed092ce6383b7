using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks the configurations to delete; the caller deletes their folders.
	/// </summary>
	public partial class ConfigurationDeleteDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Lists configs by name in the lab user's language.
		/// </summary>
		public ConfigurationDeleteDlg(List<ConfigurationConfig> configs, CommonConfigData configData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			SetItems(configs);
		}

		/// <summary>
		/// The configurations selected for deletion.
		/// </summary>
		public List<ConfigurationConfig> SelectedConfigs
		{
			get { return GetSelectedItems<ConfigurationConfig>(); }
		}
	}
}
