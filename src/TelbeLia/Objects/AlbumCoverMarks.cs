using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The marks printed on the cover of an album type: cut marks at its corners, and folding and spine marks.
	/// </summary>
	public class AlbumCoverMarks
	{
		/// <summary>
		/// The corners of a cover that get a cut mark.
		/// </summary>
		[Flags]
		public enum CoverMarks
		{
			None = 0,
			CutMarkTopLeft = 1,
			CutMarkTopRight = 2,
			CutMarkBottomLeft = 4,
			CutMarkBottomRight = 8
		}

		protected CoverMarks m_showCoverMarks = CoverMarks.None;
		protected bool m_fullBleed = false;
		protected double m_fullBleedSize = 0;
		protected double m_cutMarkOffsetLeft = 0;
		protected double m_cutMarkOffsetRight = 0;
		protected double m_cutMarkOffsetTop = 0;
		protected double m_cutMarkOffsetBottom = 0;
		protected double m_cutMarkOffsetX = 0;
		protected double m_cutMarkOffsetY = 0;
		protected double m_cutMarkSizeLeft = 0;
		protected double m_cutMarkSizeRight = 0;
		protected double m_cutMarkSizeTop = 0;
		protected double m_cutMarkSizeBottom = 0;
		protected bool m_showFoldingMarks = false;
		protected double m_foldingMarkHeight = 0;
		protected bool m_showSpineMarks = false;
		protected double m_spineMarkHeight = 0;
		protected double m_foldingSpace = 0;
		protected double m_coverPhisicalWidth = 0;
		protected double m_coverPhisicalHeight = 0;

		/// <summary>Corners that get a cut mark.</summary>
		public CoverMarks ShowCoverMarks
		{
			get { return m_showCoverMarks; }
			set { m_showCoverMarks = value; }
		}
		/// <summary>The cover is printed with a bleed instead of cut mark offsets.</summary>
		public bool FullBleed
		{
			get { return m_fullBleed; }
			set { m_fullBleed = value; }
		}
		/// <summary>Width of the bleed.</summary>
		public double FullBleedSize
		{
			get { return m_fullBleedSize; }
			set { m_fullBleedSize = value; }
		}
		/// <summary>Distance of the cut marks from the left cover border.</summary>
		public double CutMarkOffsetLeft
		{
			get { return m_cutMarkOffsetLeft; }
			set { m_cutMarkOffsetLeft = value; }
		}
		/// <summary>Distance of the cut marks from the right cover border.</summary>
		public double CutMarkOffsetRight
		{
			get { return m_cutMarkOffsetRight; }
			set { m_cutMarkOffsetRight = value; }
		}
		/// <summary>Distance of the cut marks from the top cover border.</summary>
		public double CutMarkOffsetTop
		{
			get { return m_cutMarkOffsetTop; }
			set { m_cutMarkOffsetTop = value; }
		}
		/// <summary>Distance of the cut marks from the bottom cover border.</summary>
		public double CutMarkOffsetBottom
		{
			get { return m_cutMarkOffsetBottom; }
			set { m_cutMarkOffsetBottom = value; }
		}
		/// <summary>Horizontal shift of all cut marks.</summary>
		public double CutMarkOffsetX
		{
			get { return m_cutMarkOffsetX; }
			set { m_cutMarkOffsetX = value; }
		}
		/// <summary>Vertical shift of all cut marks.</summary>
		public double CutMarkOffsetY
		{
			get { return m_cutMarkOffsetY; }
			set { m_cutMarkOffsetY = value; }
		}
		/// <summary>Length of the cut marks towards the left.</summary>
		public double CutMarkSizeLeft
		{
			get { return m_cutMarkSizeLeft; }
			set { m_cutMarkSizeLeft = value; }
		}
		/// <summary>Length of the cut marks towards the right.</summary>
		public double CutMarkSizeRight
		{
			get { return m_cutMarkSizeRight; }
			set { m_cutMarkSizeRight = value; }
		}
		/// <summary>Length of the cut marks towards the top.</summary>
		public double CutMarkSizeTop
		{
			get { return m_cutMarkSizeTop; }
			set { m_cutMarkSizeTop = value; }
		}
		/// <summary>Length of the cut marks towards the bottom.</summary>
		public double CutMarkSizeBottom
		{
			get { return m_cutMarkSizeBottom; }
			set { m_cutMarkSizeBottom = value; }
		}
		/// <summary>Folding marks are printed.</summary>
		public bool ShowFoldingMarks
		{
			get { return m_showFoldingMarks; }
			set { m_showFoldingMarks = value; }
		}
		/// <summary>Length of the folding marks.</summary>
		public double FoldingMarkHeight
		{
			get { return m_foldingMarkHeight; }
			set { m_foldingMarkHeight = value; }
		}
		/// <summary>Spine marks are printed.</summary>
		public bool ShowSpineMarks
		{
			get { return m_showSpineMarks; }
			set { m_showSpineMarks = value; }
		}
		/// <summary>Length of the spine marks.</summary>
		public double SpineMarkHeight
		{
			get { return m_spineMarkHeight; }
			set { m_spineMarkHeight = value; }
		}
		/// <summary>Width of the folding strip at each side of a multi-part cover.</summary>
		public double FoldingSpace
		{
			get { return m_foldingSpace; }
			set { m_foldingSpace = value; }
		}
		/// <summary>Width of one side of a multi-part cover.</summary>
		public double CoverPhisicalWidth
		{
			get { return m_coverPhisicalWidth; }
			set { m_coverPhisicalWidth = value; }
		}
		/// <summary>Height of a multi-part cover.</summary>
		public double CoverPhisicalHeight
		{
			get { return m_coverPhisicalHeight; }
			set { m_coverPhisicalHeight = value; }
		}
	}
}
