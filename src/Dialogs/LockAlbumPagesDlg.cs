using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Locks pages of the album shown: a locked page's design can't be edited (its template's
	/// EditType is pageEditForbidden instead of Editable).
	/// </summary>
	public partial class LockAlbumPagesDlg : Form
	{
		private CommonData m_commonData;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public LockAlbumPagesDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the pages of the album shown, the locked ones checked.
		/// </summary>
		public LockAlbumPagesDlg(CommonData commonData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_commonData = commonData;
			for (int i = 0; i < commonData.PagesData.Count; i++)
			{
				lstPages.Items.Add(GeneralUtils.GetAlbumPageName(commonData, i), IsLocked((PageData)commonData.PagesData[i]));
			}
		}

		private static bool IsLocked(PageData page)
		{
			return page.TemplateFileSingle != null && page.TemplateFileSingle.EditType != EditTypes.Editable;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < m_commonData.PagesData.Count; i++)
			{
				PageData page = (PageData)m_commonData.PagesData[i];
				bool locked = lstPages.GetItemChecked(i);
				// Only a change is written, so another edit type of a locked page is kept.
				if (page.TemplateFileSingle != null && locked != IsLocked(page))
				{
					page.TemplateFileSingle.EditType = locked ? EditTypes.pageEditForbidden : EditTypes.Editable;
					page.m_changed = true;
				}
			}
			DialogResult = DialogResult.OK;
		}
	}
}
