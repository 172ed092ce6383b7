using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Sets the cut marks printed around an album type's pages: which corners get one, how far
	/// from the page and how long, or a bleed instead. Shown in the lab's unit, kept in
	/// centimeters; owner's preview shows them after OK.
	/// </summary>
	public partial class CrossPositionDlg : Form
	{
		private DefineAlbumTypeDLG m_owner;
		private AlbumTypeData m_albumData;
		private bool m_metric = true;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public CrossPositionDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the cut marks of albumData.
		/// </summary>
		public CrossPositionDlg(DefineAlbumTypeDLG owner, CommonData commonData, AlbumTypeData albumData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_owner = owner;
			m_albumData = albumData;
			m_metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			lblUnit.Text = commonData.UnitStr;
			AlbumCutMarks marks = albumData.CutMarks;
			chkFullBleed.Checked = marks.FullBleed;
			chkTopLeft.Checked = marks.ShowTopLeft;
			chkTopRight.Checked = marks.ShowTopRight;
			chkBottomLeft.Checked = marks.ShowBottomLeft;
			chkBottomRight.Checked = marks.ShowBottomRight;
			MarginsSettingsDlg.SetLength(numFullBleed, marks.FullBleedSize, m_metric);
			MarginsSettingsDlg.SetLength(numLocLeft, marks.LocLeft, m_metric);
			MarginsSettingsDlg.SetLength(numLocRight, marks.LocRight, m_metric);
			MarginsSettingsDlg.SetLength(numLocTop, marks.LocTop, m_metric);
			MarginsSettingsDlg.SetLength(numLocBottom, marks.LocBottom, m_metric);
			MarginsSettingsDlg.SetLength(numSizeLeft, marks.SizeLeft, m_metric);
			MarginsSettingsDlg.SetLength(numSizeRight, marks.SizeRight, m_metric);
			MarginsSettingsDlg.SetLength(numSizeTop, marks.SizeTop, m_metric);
			MarginsSettingsDlg.SetLength(numSizeBottom, marks.SizeBottom, m_metric);
			EnableControls();
		}

		private void EnableControls()
		{
			// A bleed takes the place of the cut marks.
			numFullBleed.Enabled = chkFullBleed.Checked;
			grpCorners.Enabled = grpLocation.Enabled = grpSize.Enabled = !chkFullBleed.Checked;
		}

		private void chkFullBleed_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			AlbumCutMarks marks = m_albumData.CutMarks;
			marks.FullBleed = chkFullBleed.Checked;
			marks.FullBleedSize = MarginsSettingsDlg.GetLength(numFullBleed, m_metric);
			marks.ShowTopLeft = chkTopLeft.Checked;
			marks.ShowTopRight = chkTopRight.Checked;
			marks.ShowBottomLeft = chkBottomLeft.Checked;
			marks.ShowBottomRight = chkBottomRight.Checked;
			marks.LocLeft = MarginsSettingsDlg.GetLength(numLocLeft, m_metric);
			marks.LocRight = MarginsSettingsDlg.GetLength(numLocRight, m_metric);
			marks.LocTop = MarginsSettingsDlg.GetLength(numLocTop, m_metric);
			marks.LocBottom = MarginsSettingsDlg.GetLength(numLocBottom, m_metric);
			marks.SizeLeft = MarginsSettingsDlg.GetLength(numSizeLeft, m_metric);
			marks.SizeRight = MarginsSettingsDlg.GetLength(numSizeRight, m_metric);
			marks.SizeTop = MarginsSettingsDlg.GetLength(numSizeTop, m_metric);
			marks.SizeBottom = MarginsSettingsDlg.GetLength(numSizeBottom, m_metric);
			m_owner.UpdateCutMarks(marks.FullBleed, marks.FullBleedSize, marks.ShowTopLeft, marks.ShowTopRight, marks.ShowBottomLeft, marks.ShowBottomRight,
				marks.SizeLeft, marks.SizeRight, marks.SizeTop, marks.SizeBottom, marks.LocLeft, marks.LocRight, marks.LocTop, marks.LocBottom);
			DialogResult = DialogResult.OK;
		}
	}
}
