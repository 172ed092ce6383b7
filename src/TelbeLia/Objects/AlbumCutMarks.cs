namespace TelbeLia.Objects
{
	/// <summary>
	/// The cut marks printed around the pages of an album type.
	/// </summary>
	public class AlbumCutMarks
	{
		protected bool m_fullBleed = false;
		protected double m_fullBleedSize = 0;
		protected bool m_showTopLeft = false;
		protected bool m_showTopRight = false;
		protected bool m_showBottomLeft = false;
		protected bool m_showBottomRight = false;
		protected double m_locLeft = 0;
		protected double m_locRight = 0;
		protected double m_locTop = 0;
		protected double m_locBottom = 0;
		protected double m_sizeLeft = 0;
		protected double m_sizeRight = 0;
		protected double m_sizeTop = 0;
		protected double m_sizeBottom = 0;

		/// <summary>The page is printed with a bleed instead of cut marks at given places.</summary>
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
		/// <summary>A cut mark is printed at the top left corner.</summary>
		public bool ShowTopLeft
		{
			get { return m_showTopLeft; }
			set { m_showTopLeft = value; }
		}
		/// <summary>A cut mark is printed at the top right corner.</summary>
		public bool ShowTopRight
		{
			get { return m_showTopRight; }
			set { m_showTopRight = value; }
		}
		/// <summary>A cut mark is printed at the bottom left corner.</summary>
		public bool ShowBottomLeft
		{
			get { return m_showBottomLeft; }
			set { m_showBottomLeft = value; }
		}
		/// <summary>A cut mark is printed at the bottom right corner.</summary>
		public bool ShowBottomRight
		{
			get { return m_showBottomRight; }
			set { m_showBottomRight = value; }
		}
		/// <summary>Distance of the marks from the left page border.</summary>
		public double LocLeft
		{
			get { return m_locLeft; }
			set { m_locLeft = value; }
		}
		/// <summary>Distance of the marks from the right page border.</summary>
		public double LocRight
		{
			get { return m_locRight; }
			set { m_locRight = value; }
		}
		/// <summary>Distance of the marks from the top page border.</summary>
		public double LocTop
		{
			get { return m_locTop; }
			set { m_locTop = value; }
		}
		/// <summary>Distance of the marks from the bottom page border.</summary>
		public double LocBottom
		{
			get { return m_locBottom; }
			set { m_locBottom = value; }
		}
		/// <summary>Length of the marks towards the left.</summary>
		public double SizeLeft
		{
			get { return m_sizeLeft; }
			set { m_sizeLeft = value; }
		}
		/// <summary>Length of the marks towards the right.</summary>
		public double SizeRight
		{
			get { return m_sizeRight; }
			set { m_sizeRight = value; }
		}
		/// <summary>Length of the marks towards the top.</summary>
		public double SizeTop
		{
			get { return m_sizeTop; }
			set { m_sizeTop = value; }
		}
		/// <summary>Length of the marks towards the bottom.</summary>
		public double SizeBottom
		{
			get { return m_sizeBottom; }
			set { m_sizeBottom = value; }
		}
	}
}
