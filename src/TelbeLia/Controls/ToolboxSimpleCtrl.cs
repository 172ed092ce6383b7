using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A toolbox of stacked panels: a header button for each panel, and the active panel filling
	/// the space under its header. The headers of the panels before it sit at the top, those after
	/// it at the bottom. A click on a header activates its panel.
	/// </summary>
	public class ToolboxSimpleCtrl : UserControl
	{
		#region Fields
		private readonly ToolboxPlanelCollection m_panels;
		private int m_activePanel = 0;
		private int m_hotHeader = -1;
		private int m_pushedHeader = -1;
		private Image m_imageNormal = null;
		private Image m_imageActive = null;
		private Image m_imagePushed = null;
		private Image m_imageInactive = null;
		private Color m_colorNormal = SystemColors.ControlText;
		private Color m_colorActive = SystemColors.ControlText;
		private Color m_colorPushed = SystemColors.ControlText;
		private Color m_colorInactive = SystemColors.GrayText;
		#endregion

		/// <summary>
		/// Creates an empty toolbox.
		/// </summary>
		public ToolboxSimpleCtrl()
		{
			m_panels = new ToolboxPlanelCollection(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
		}

		#region Properties
		/// <summary>
		/// The toolbox panels in header order; each must also be among the toolbox's controls.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolboxPlanelCollection Panels
		{
			get { return m_panels; }
		}

		/// <summary>
		/// The header image of the normal state, stretched over the header.
		/// </summary>
		[Category("ToolboxSimpleCtrl"), DefaultValue(null)]
		public Image ImageNormal
		{
			get { return m_imageNormal; }
			set
			{
				m_imageNormal = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>
		/// The header image under the mouse; the normal image when null.
		/// </summary>
		[Category("ToolboxSimpleCtrl"), DefaultValue(null)]
		public Image ImageActive
		{
			get { return m_imageActive; }
			set
			{
				m_imageActive = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header image while pressed; the active image when null.
		/// </summary>
		[Category("ToolboxSimpleCtrl"), DefaultValue(null)]
		public Image ImagePushed
		{
			get { return m_imagePushed; }
			set
			{
				m_imagePushed = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header image of a disabled panel; the normal image when null.
		/// </summary>
		[Category("ToolboxSimpleCtrl"), DefaultValue(null)]
		public Image ImageInactive
		{
			get { return m_imageInactive; }
			set
			{
				m_imageInactive = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header text colour of the normal state.
		/// </summary>
		[Category("ToolboxSimpleCtrl")]
		public Color ColorNormal
		{
			get { return m_colorNormal; }
			set
			{
				m_colorNormal = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header text colour under the mouse.
		/// </summary>
		[Category("ToolboxSimpleCtrl")]
		public Color ColorActive
		{
			get { return m_colorActive; }
			set
			{
				m_colorActive = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header text colour while pressed.
		/// </summary>
		[Category("ToolboxSimpleCtrl")]
		public Color ColorPushed
		{
			get { return m_colorPushed; }
			set
			{
				m_colorPushed = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The header text colour of a disabled panel.
		/// </summary>
		[Category("ToolboxSimpleCtrl")]
		public Color ColorInactive
		{
			get { return m_colorInactive; }
			set
			{
				m_colorInactive = value;
				Invalidate();
			}
		}

		private int HeaderHeight
		{
			get { return m_imageNormal != null ? m_imageNormal.Height : Font.Height + 10; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Shows the panel at index under its header. An index outside the panels is ignored.
		/// </summary>
		public void ActivatePanel(int index)
		{
			if (index >= 0 && index < m_panels.Count)
			{
				m_activePanel = index;
				PerformLayout();
				Invalidate();
			}
		}
		#endregion

		#region Implementation
		private Rectangle GetHeaderRect(int index)
		{
			int height = HeaderHeight;
			int top = index <= m_activePanel ? index * height : ClientSize.Height - (m_panels.Count - index) * height;
			return new Rectangle(0, top, ClientSize.Width, height);
		}

		private int GetHeaderAt(Point point)
		{
			for (int i = 0; i < m_panels.Count; i++)
			{
				if (GetHeaderRect(i).Contains(point))
				{
					return i;
				}
			}
			return -1;
		}

		private void DrawHeader(Graphics graphics, int index)
		{
			Rectangle rect = GetHeaderRect(index);
			ToolboxPanel panel = m_panels[index];
			Image image;
			Color color;
			if (!Enabled || !panel.Enabled)
			{
				image = m_imageInactive ?? m_imageNormal;
				color = m_colorInactive;
			}
			else if (index == m_pushedHeader && index == m_hotHeader)
			{
				image = m_imagePushed ?? m_imageActive ?? m_imageNormal;
				color = m_colorPushed;
			}
			else if (index == m_hotHeader)
			{
				image = m_imageActive ?? m_imageNormal;
				color = m_colorActive;
			}
			else
			{
				image = m_imageNormal;
				color = m_colorNormal;
			}

			if (image != null)
			{
				graphics.DrawImage(image, rect);
			}
			else
			{
				ControlPaint.DrawButton(graphics, rect, index == m_pushedHeader && index == m_hotHeader ? ButtonState.Pushed : ButtonState.Normal);
			}

			using (SolidBrush brush = new SolidBrush(color))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags |= StringFormatFlags.NoWrap;
				if (RightToLeft == RightToLeft.Yes)
				{
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				}
				graphics.DrawString(panel.Text, Font, brush, rect, format);
			}
		}
		#endregion

		#region Overrides
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int height = HeaderHeight;
			for (int i = 0; i < m_panels.Count; i++)
			{
				ToolboxPanel panel = m_panels[i];
				if (i == m_activePanel)
				{
					panel.Bounds = new Rectangle(0, (i + 1) * height, ClientSize.Width,
						Math.Max(0, ClientSize.Height - m_panels.Count * height));
					panel.Visible = true;
				}
				else
				{
					panel.Visible = false;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < m_panels.Count; i++)
			{
				DrawHeader(e.Graphics, i);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int hot = GetHeaderAt(e.Location);
			if (hot != m_hotHeader)
			{
				m_hotHeader = hot;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_hotHeader = -1;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				m_pushedHeader = GetHeaderAt(e.Location);
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int header = GetHeaderAt(e.Location);
			// Only a press and release on the same header of an enabled panel activates it.
			if (header >= 0 && header == m_pushedHeader && m_panels[header].Enabled)
			{
				ActivatePanel(header);
			}
			m_pushedHeader = -1;
			Invalidate();
		}
		#endregion
	}
}
