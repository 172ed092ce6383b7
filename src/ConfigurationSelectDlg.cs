using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks the configuration a new configuration is copied from.
	/// </summary>
	public partial class ConfigurationSelectDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Lists configs by name in the lab user's language.
		/// </summary>
		public ConfigurationSelectDlg(List<ConfigurationConfig> configs, CommonConfigData configData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			SetItems(configs);
		}

		/// <summary>
		/// The configurations listed.
		/// </summary>
		public List<ConfigurationConfig> Configs
		{
			get { return (List<ConfigurationConfig>)m_items; }
		}

		/// <summary>
		/// The configuration selected.
		/// </summary>
		public ConfigurationConfig SelectedConfig
		{
			get { return (lstItems.SelectedIndex >= 0) ? (ConfigurationConfig)m_items[lstItems.SelectedIndex] : null; }
		}
	}
}
