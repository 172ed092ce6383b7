using System;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Edits the marks printed on a cover: the cut marks at its corners (or a bleed instead of
	/// their offsets) and the folding marks. Lengths are kept in centimeters and shown in
	/// centimeters or inches (Metric). The caller sets the properties, shows the dialog and reads
	/// them back after OK.
	/// </summary>
	public partial class MultiPartCoverMarkDlg : Form
	{
		/// <summary>
		/// Builds the controls only (also for collecting the dialog's texts).
		/// </summary>
		protected MultiPartCoverMarkDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates the dialog with every mark off.
		/// </summary>
		public MultiPartCoverMarkDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>Lengths are shown in centimeters (else inches).</summary>
		public bool Metric { get; set; }
		/// <summary>The cover is printed with a bleed instead of cut mark offsets.</summary>
		public bool FullBleed { get; set; }
		/// <summary>Width of the bleed.</summary>
		public double FullBleedSize { get; set; }
		/// <summary>A cut mark at the top left corner.</summary>
		public bool CutMarkTopLeft { get; set; }
		/// <summary>A cut mark at the top right corner.</summary>
		public bool CutMarkTopRight { get; set; }
		/// <summary>A cut mark at the bottom left corner.</summary>
		public bool CutMarkBottomLeft { get; set; }
		/// <summary>A cut mark at the bottom right corner.</summary>
		public bool CutMarkBottomRight { get; set; }
		/// <summary>Distance of the cut marks from the left border.</summary>
		public double CutMarkOffsetLeft { get; set; }
		/// <summary>Distance of the cut marks from the right border.</summary>
		public double CutMarkOffsetRight { get; set; }
		/// <summary>Distance of the cut marks from the top border.</summary>
		public double CutMarkOffsetTop { get; set; }
		/// <summary>Distance of the cut marks from the bottom border.</summary>
		public double CutMarkOffsetBottom { get; set; }
		/// <summary>Horizontal shift of all cut marks.</summary>
		public double CutMarkOffsetX { get; set; }
		/// <summary>Vertical shift of all cut marks.</summary>
		public double CutMarkOffsetY { get; set; }
		/// <summary>Length of the cut marks towards the left.</summary>
		public double CutMarkSizeLeft { get; set; }
		/// <summary>Length of the cut marks towards the right.</summary>
		public double CutMarkSizeRight { get; set; }
		/// <summary>Length of the cut marks towards the top.</summary>
		public double CutMarkSizeTop { get; set; }
		/// <summary>Length of the cut marks towards the bottom.</summary>
		public double CutMarkSizeBottom { get; set; }
		/// <summary>Folding marks are printed.</summary>
		public bool FoldingMark { get; set; }
		/// <summary>Length of the folding marks.</summary>
		public double FoldingMarkSize { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			chkFullBleed.Checked = FullBleed;
			chkTopLeft.Checked = CutMarkTopLeft;
			chkTopRight.Checked = CutMarkTopRight;
			chkBottomLeft.Checked = CutMarkBottomLeft;
			chkBottomRight.Checked = CutMarkBottomRight;
			chkFoldingMark.Checked = FoldingMark;
			MarginsSettingsDlg.SetLength(numFullBleed, FullBleedSize, Metric);
			MarginsSettingsDlg.SetLength(numOffsetLeft, CutMarkOffsetLeft, Metric);
			MarginsSettingsDlg.SetLength(numOffsetRight, CutMarkOffsetRight, Metric);
			MarginsSettingsDlg.SetLength(numOffsetTop, CutMarkOffsetTop, Metric);
			MarginsSettingsDlg.SetLength(numOffsetBottom, CutMarkOffsetBottom, Metric);
			MarginsSettingsDlg.SetLength(numOffsetX, CutMarkOffsetX, Metric);
			MarginsSettingsDlg.SetLength(numOffsetY, CutMarkOffsetY, Metric);
			MarginsSettingsDlg.SetLength(numSizeLeft, CutMarkSizeLeft, Metric);
			MarginsSettingsDlg.SetLength(numSizeRight, CutMarkSizeRight, Metric);
			MarginsSettingsDlg.SetLength(numSizeTop, CutMarkSizeTop, Metric);
			MarginsSettingsDlg.SetLength(numSizeBottom, CutMarkSizeBottom, Metric);
			MarginsSettingsDlg.SetLength(numFoldingMark, FoldingMarkSize, Metric);
			EnableControls();
		}

		private void EnableControls()
		{
			// A bleed takes the place of the cut mark offsets.
			numFullBleed.Enabled = chkFullBleed.Checked;
			grpOffsets.Enabled = !chkFullBleed.Checked;
			numFoldingMark.Enabled = chkFoldingMark.Checked;
		}

		private void chk_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			FullBleed = chkFullBleed.Checked;
			CutMarkTopLeft = chkTopLeft.Checked;
			CutMarkTopRight = chkTopRight.Checked;
			CutMarkBottomLeft = chkBottomLeft.Checked;
			CutMarkBottomRight = chkBottomRight.Checked;
			FoldingMark = chkFoldingMark.Checked;
			FullBleedSize = MarginsSettingsDlg.GetLength(numFullBleed, Metric);
			CutMarkOffsetLeft = MarginsSettingsDlg.GetLength(numOffsetLeft, Metric);
			CutMarkOffsetRight = MarginsSettingsDlg.GetLength(numOffsetRight, Metric);
			CutMarkOffsetTop = MarginsSettingsDlg.GetLength(numOffsetTop, Metric);
			CutMarkOffsetBottom = MarginsSettingsDlg.GetLength(numOffsetBottom, Metric);
			CutMarkOffsetX = MarginsSettingsDlg.GetLength(numOffsetX, Metric);
			CutMarkOffsetY = MarginsSettingsDlg.GetLength(numOffsetY, Metric);
			CutMarkSizeLeft = MarginsSettingsDlg.GetLength(numSizeLeft, Metric);
			CutMarkSizeRight = MarginsSettingsDlg.GetLength(numSizeRight, Metric);
			CutMarkSizeTop = MarginsSettingsDlg.GetLength(numSizeTop, Metric);
			CutMarkSizeBottom = MarginsSettingsDlg.GetLength(numSizeBottom, Metric);
			FoldingMarkSize = MarginsSettingsDlg.GetLength(numFoldingMark, Metric);
			DialogResult = DialogResult.OK;
		}
	}
}
