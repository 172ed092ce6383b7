using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker
{
	/// <summary>
	/// Picks the customer versions to delete; the caller deletes their folders.
	/// </summary>
	public partial class CustomerVersionDeleteDlg : VersionManagementBaseDlg
	{
		/// <summary>
		/// Lists versions by name in the lab user's language.
		/// </summary>
		public CustomerVersionDeleteDlg(List<CustomerVersionConfig> versions, CommonConfigData configData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			SetRightToLeft(this);
			m_configData = configData;
			SetItems(versions);
		}

		/// <summary>
		/// The customer versions selected for deletion.
		/// </summary>
		public List<CustomerVersionConfig> SelectedVersionConfigs
		{
			get { return GetSelectedItems<CustomerVersionConfig>(); }
		}
	}
}
