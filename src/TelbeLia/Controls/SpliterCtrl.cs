using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A transparent splitter bar. Dragging it reports each move across the bar through Split;
	/// moving the panels, and the bar with them, is left to the handler.
	/// </summary>
	public class SpliterCtrl : UserControl
	{
		/// <summary>
		/// A vertical bar is dragged left and right, a horizontal bar up and down.
		/// </summary>
		public enum SplitetrType
		{
			Vertical,
			Horizontal
		}

		/// <summary>
		/// Handles Split: delta is the move in pixels, positive to the right or down.
		/// </summary>
		public delegate void SplitEventHandler(object sender, int delta);

		private readonly SplitetrType m_type;
		private bool m_dragging = false;
		private Point m_lastPoint;

		/// <summary>
		/// Raised for each mouse move while the bar is dragged.
		/// </summary>
		public event SplitEventHandler Split;

		/// <summary>
		/// Creates a splitter bar of the given direction.
		/// </summary>
		public SpliterCtrl(SplitetrType type)
		{
			m_type = type;
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			Cursor = type == SplitetrType.Vertical ? Cursors.VSplit : Cursors.HSplit;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				m_dragging = true;
				// Screen coordinates, because the handler moves the bar under the mouse.
				m_lastPoint = PointToScreen(e.Location);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_dragging)
			{
				Point point = PointToScreen(e.Location);
				int delta = m_type == SplitetrType.Vertical ? point.X - m_lastPoint.X : point.Y - m_lastPoint.Y;
				if (delta != 0)
				{
					m_lastPoint = point;
					if (Split != null)
					{
						Split(this, delta);
					}
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			m_dragging = false;
		}
	}
}
