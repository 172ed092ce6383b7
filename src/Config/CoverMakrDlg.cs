using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;

namespace AlbumMaker.Config
{
	/// <summary>
	/// The cover marks dialog working straight on an album type's cover marks: they are shown
	/// when it opens and stored on OK. Spine marks follow the folding marks.
	/// </summary>
	public class CoverMakrDlg : MultiPartCoverMarkDlg
	{
		private AlbumTypeData m_albumData;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public CoverMakrDlg(bool forTexts)
			: base(forTexts)
		{
		}

		/// <summary>
		/// Edits the cover marks of albumData, in the unit of commonData.
		/// </summary>
		public CoverMakrDlg(CommonData commonData, AlbumTypeData albumData)
		{
			m_albumData = albumData;
			AlbumCoverMarks marks = albumData.CoverMarks;
			Metric = (commonData.ConfigData.Unit == UnitTypes.Centimeters);
			FullBleed = marks.FullBleed;
			FullBleedSize = marks.FullBleedSize;
			CutMarkTopLeft = (marks.ShowCoverMarks & AlbumCoverMarks.CoverMarks.CutMarkTopLeft) != 0;
			CutMarkTopRight = (marks.ShowCoverMarks & AlbumCoverMarks.CoverMarks.CutMarkTopRight) != 0;
			CutMarkBottomLeft = (marks.ShowCoverMarks & AlbumCoverMarks.CoverMarks.CutMarkBottomLeft) != 0;
			CutMarkBottomRight = (marks.ShowCoverMarks & AlbumCoverMarks.CoverMarks.CutMarkBottomRight) != 0;
			CutMarkOffsetLeft = marks.CutMarkOffsetLeft;
			CutMarkOffsetRight = marks.CutMarkOffsetRight;
			CutMarkOffsetTop = marks.CutMarkOffsetTop;
			CutMarkOffsetBottom = marks.CutMarkOffsetBottom;
			CutMarkOffsetX = marks.CutMarkOffsetX;
			CutMarkOffsetY = marks.CutMarkOffsetY;
			CutMarkSizeLeft = marks.CutMarkSizeLeft;
			CutMarkSizeRight = marks.CutMarkSizeRight;
			CutMarkSizeTop = marks.CutMarkSizeTop;
			CutMarkSizeBottom = marks.CutMarkSizeBottom;
			FoldingMark = marks.ShowFoldingMarks;
			FoldingMarkSize = marks.FoldingMarkHeight;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (m_albumData == null || DialogResult != DialogResult.OK)
			{
				return;
			}
			AlbumCoverMarks marks = m_albumData.CoverMarks;
			// A bleed replaces the offsets, so only the side chosen is stored.
			if (marks.FullBleed = FullBleed)
			{
				marks.FullBleedSize = FullBleedSize;
			}
			else
			{
				marks.CutMarkOffsetLeft = CutMarkOffsetLeft;
				marks.CutMarkOffsetRight = CutMarkOffsetRight;
				marks.CutMarkOffsetTop = CutMarkOffsetTop;
				marks.CutMarkOffsetBottom = CutMarkOffsetBottom;
			}
			marks.ShowCoverMarks = AlbumCoverMarks.CoverMarks.None;
			if (CutMarkTopLeft)
				marks.ShowCoverMarks |= AlbumCoverMarks.CoverMarks.CutMarkTopLeft;
			if (CutMarkTopRight)
				marks.ShowCoverMarks |= AlbumCoverMarks.CoverMarks.CutMarkTopRight;
			if (CutMarkBottomLeft)
				marks.ShowCoverMarks |= AlbumCoverMarks.CoverMarks.CutMarkBottomLeft;
			if (CutMarkBottomRight)
				marks.ShowCoverMarks |= AlbumCoverMarks.CoverMarks.CutMarkBottomRight;
			marks.CutMarkOffsetX = CutMarkOffsetX;
			marks.CutMarkOffsetY = CutMarkOffsetY;
			marks.CutMarkSizeLeft = CutMarkSizeLeft;
			marks.CutMarkSizeRight = CutMarkSizeRight;
			marks.CutMarkSizeTop = CutMarkSizeTop;
			marks.CutMarkSizeBottom = CutMarkSizeBottom;
			if (marks.ShowSpineMarks = marks.ShowFoldingMarks = FoldingMark)
			{
				marks.SpineMarkHeight = marks.FoldingMarkHeight = FoldingMarkSize;
			}
		}
	}
}
