using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks the skins to delete; the caller deletes their folders.
	/// </summary>
	public partial class SkinDeleteDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Lists skins by name in the lab user's language.
		/// </summary>
		public SkinDeleteDlg(List<SkinConfig> skins, CommonConfigData configData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			SetItems(skins);
		}

		/// <summary>
		/// The skins selected for deletion.
		/// </summary>
		public List<SkinConfig> SelectedSkins
		{
			get { return GetSelectedItems<SkinConfig>(); }
		}
	}
}
