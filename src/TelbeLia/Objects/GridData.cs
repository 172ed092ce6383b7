using System;
using System.Drawing;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The grid drawn over the edited page: its step, colour, where it is anchored and whether
	/// elements snap to it. Sizes are in page units (centimeters).
	/// </summary>
	public class GridData
	{
		/// <summary>
		/// Where the grid is anchored along one side of the page: a grid line on the near edge
		/// (left or top), on the middle of the page, or on the far edge (right or bottom).
		/// </summary>
		public enum GridAlignment
		{
			Near,
			Center,
			Far
		}

		protected bool m_show = false;
		protected bool m_snap = false;
		protected SizeF m_size = new SizeF(1f, 1f);
		protected Color m_color = Color.LightGray;
		protected GridAlignment m_horizontalAlignment = GridAlignment.Near;
		protected GridAlignment m_verticalAlignment = GridAlignment.Near;
		protected Pen m_pen;

		/// <summary>The grid is drawn.</summary>
		public bool Show
		{
			get { return m_show; }
			set { m_show = value; }
		}
		/// <summary>Moved and resized elements snap to the grid.</summary>
		public bool Snap
		{
			get { return m_snap; }
			set { m_snap = value; }
		}
		/// <summary>Grid step across and down.</summary>
		public SizeF Size
		{
			get { return m_size; }
			set { m_size = value; }
		}
		/// <summary>Colour of the grid lines.</summary>
		public Color Color
		{
			get { return m_color; }
			set
			{
				m_color = value;
				m_pen = null;
			}
		}
		/// <summary>Where the grid is anchored across the page.</summary>
		public GridAlignment HorizontalAlignment
		{
			get { return m_horizontalAlignment; }
			set { m_horizontalAlignment = value; }
		}
		/// <summary>Where the grid is anchored down the page.</summary>
		public GridAlignment VerticalAlignment
		{
			get { return m_verticalAlignment; }
			set { m_verticalAlignment = value; }
		}
		/// <summary>Pen of the grid lines, in Color.</summary>
		public Pen Pen
		{
			get
			{
				if (m_pen == null)
				{
					m_pen = new Pen(m_color);
				}
				return m_pen;
			}
		}

		/// <summary>
		/// The offset of the first grid line from the page's left and top edges (cX, cY) for a
		/// grid of gridSize anchored by hAlign and vAlign on a page of pageSize.
		/// </summary>
		public static void GetGridOffset(ref double cX, ref double cY, SizeF gridSize, SizeF pageSize,
			GridAlignment hAlign, GridAlignment vAlign)
		{
			cX = GetOffset(gridSize.Width, pageSize.Width, hAlign);
			cY = GetOffset(gridSize.Height, pageSize.Height, vAlign);
		}

		/// <summary>
		/// Moves cX and cY to the nearest multiple of the grid step. A step of 0 or less leaves
		/// the value as it is.
		/// </summary>
		public static void SnapToGrid(ref double cX, ref double cY, SizeF gridSize)
		{
			cX = SnapValue(cX, gridSize.Width);
			cY = SnapValue(cY, gridSize.Height);
		}

		private static double GetOffset(double step, double length, GridAlignment alignment)
		{
			if (step <= 0)
			{
				return 0;
			}
			double anchor = 0;
			if (alignment == GridAlignment.Center)
			{
				anchor = length / 2;
			}
			else if (alignment == GridAlignment.Far)
			{
				anchor = length;
			}
			return anchor % step;
		}

		private static double SnapValue(double value, double step)
		{
			if (step <= 0)
			{
				return value;
			}
			return Math.Round(value / step) * step;
		}
	}
}
