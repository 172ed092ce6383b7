using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Sets the safe area of an album type's printed cover or of its inner pages: how far from
	/// each border the design should stay (the folding of the cover, the binding of the pages).
	/// Shown in the lab's unit, kept in centimeters.
	/// </summary>
	public partial class CoverSafeAreaDlg : Form
	{
		private Form m_owner;
		private AlbumTypeData m_albumData;
		private bool m_cover;
		private bool m_metric = true;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public CoverSafeAreaDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the cover's safe area of albumData when cover, else the inner pages' one; owner's
		/// previews are redrawn after OK.
		/// </summary>
		public CoverSafeAreaDlg(DefineAlbumTypeDLG owner, CommonData commonData, AlbumTypeData albumData, bool cover)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_owner = owner;
			m_albumData = albumData;
			m_cover = cover;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;
			MarginsSettingsDlg.SetLength(numLeft, cover ? albumData.CoverFoldingLeft : albumData.InnerFoldingLeft, m_metric);
			MarginsSettingsDlg.SetLength(numRight, cover ? albumData.CoverFoldingRight : albumData.InnerFoldingRight, m_metric);
			MarginsSettingsDlg.SetLength(numTop, cover ? albumData.CoverFoldingTop : albumData.InnerFoldingTop, m_metric);
			MarginsSettingsDlg.SetLength(numBottom, cover ? albumData.CoverFoldingBottom : albumData.InnerFoldingBottom, m_metric);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			double left = MarginsSettingsDlg.GetLength(numLeft, m_metric);
			double right = MarginsSettingsDlg.GetLength(numRight, m_metric);
			double top = MarginsSettingsDlg.GetLength(numTop, m_metric);
			double bottom = MarginsSettingsDlg.GetLength(numBottom, m_metric);
			if (m_cover)
			{
				m_albumData.CoverFoldingLeft = left;
				m_albumData.CoverFoldingRight = right;
				m_albumData.CoverFoldingTop = top;
				m_albumData.CoverFoldingBottom = bottom;
			}
			else
			{
				m_albumData.InnerFoldingLeft = left;
				m_albumData.InnerFoldingRight = right;
				m_albumData.InnerFoldingTop = top;
				m_albumData.InnerFoldingBottom = bottom;
			}
			m_owner.Refresh();
			DialogResult = DialogResult.OK;
		}
	}
}
