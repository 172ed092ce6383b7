using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks the skin a new skin is copied from.
	/// </summary>
	public partial class SkinSelectDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Lists skins by name in the lab user's language.
		/// </summary>
		public SkinSelectDlg(List<SkinConfig> skins, CommonConfigData configData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			SetItems(skins);
		}

		/// <summary>
		/// The skins listed.
		/// </summary>
		public List<SkinConfig> Skins
		{
			get { return (List<SkinConfig>)m_items; }
		}

		/// <summary>
		/// The skin selected.
		/// </summary>
		public SkinConfig SelectedSkin
		{
			get { return (lstItems.SelectedIndex >= 0) ? (SkinConfig)m_items[lstItems.SelectedIndex] : null; }
		}
	}
}
