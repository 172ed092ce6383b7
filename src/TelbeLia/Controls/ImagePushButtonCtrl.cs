using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A picture button with an image and a text colour for each state: normal, active (under the
	/// mouse), pushed (pressed) and inactive (disabled). The text is drawn over the image.
	/// </summary>
	public class ImagePushButtonCtrl : PictureBox
	{
		#region Fields
		private Image m_image = null;
		private Image m_imageNormal = null;
		private Image m_imageActive = null;
		private Image m_imagePushed = null;
		private Image m_imageInactive = null;
		private Color m_colorNormal = SystemColors.ControlText;
		private Color m_colorActive = SystemColors.ControlText;
		private Color m_colorPushed = SystemColors.ControlText;
		private Color m_colorInactive = SystemColors.GrayText;
		private bool m_mouseOver = false;
		private bool m_mouseDown = false;
		#endregion

		#region Properties
		/// <summary>
		/// The image shown when no image is set for the current state.
		/// </summary>
		public new Image Image
		{
			get { return m_image; }
			set
			{
				m_image = value;
				RefreshState();
			}
		}

		/// <summary>
		/// The image of the normal state.
		/// </summary>
		[Category("ImagePushButtonCtrl"), DefaultValue(null)]
		public Image ImageNormal
		{
			get { return m_imageNormal; }
			set
			{
				m_imageNormal = value;
				RefreshState();
			}
		}

		/// <summary>
		/// The image shown while the mouse is over the button; the normal image when null.
		/// </summary>
		[Category("ImagePushButtonCtrl"), DefaultValue(null)]
		public Image ImageActive
		{
			get { return m_imageActive; }
			set
			{
				m_imageActive = value;
				RefreshState();
			}
		}

		/// <summary>
		/// The image shown while the button is pressed; the active image when null.
		/// </summary>
		[Category("ImagePushButtonCtrl"), DefaultValue(null)]
		public Image ImagePushed
		{
			get { return m_imagePushed; }
			set
			{
				m_imagePushed = value;
				RefreshState();
			}
		}

		/// <summary>
		/// The image shown while the button is disabled; the normal image when null.
		/// </summary>
		[Category("ImagePushButtonCtrl"), DefaultValue(null)]
		public Image ImageInactive
		{
			get { return m_imageInactive; }
			set
			{
				m_imageInactive = value;
				RefreshState();
			}
		}

		/// <summary>
		/// The text colour of the normal state.
		/// </summary>
		[Category("ImagePushButtonCtrl")]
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
		/// The text colour while the mouse is over the button.
		/// </summary>
		[Category("ImagePushButtonCtrl")]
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
		/// The text colour while the button is pressed.
		/// </summary>
		[Category("ImagePushButtonCtrl")]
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
		/// The text colour while the button is disabled.
		/// </summary>
		[Category("ImagePushButtonCtrl")]
		public Color ColorInactive
		{
			get { return m_colorInactive; }
			set
			{
				m_colorInactive = value;
				Invalidate();
			}
		}

		/// <summary>
		/// True when the button is drawn pushed: pressed with the mouse still over it.
		/// </summary>
		protected virtual bool IsPushed
		{
			get { return m_mouseDown && m_mouseOver; }
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Shows the image of the current state and repaints. A state without its own image falls
		/// back to the next plainer one, and finally to Image.
		/// </summary>
		protected void RefreshState()
		{
			Image image;
			if (!Enabled)
			{
				image = m_imageInactive ?? m_imageNormal ?? m_image;
			}
			else if (IsPushed)
			{
				image = m_imagePushed ?? m_imageActive ?? m_imageNormal ?? m_image;
			}
			else if (m_mouseOver)
			{
				image = m_imageActive ?? m_imageNormal ?? m_image;
			}
			else
			{
				image = m_imageNormal ?? m_image;
			}

			if (!object.ReferenceEquals(base.Image, image))
			{
				base.Image = image;
			}
			Invalidate();
		}

		/// <summary>
		/// The text colour of the current state.
		/// </summary>
		private Color GetStateColor()
		{
			if (!Enabled)
			{
				return m_colorInactive;
			}
			if (IsPushed)
			{
				return m_colorPushed;
			}
			return m_mouseOver ? m_colorActive : m_colorNormal;
		}
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (string.IsNullOrEmpty(Text))
			{
				return;
			}

			Color color = GetStateColor();
			using (SolidBrush brush = new SolidBrush(color.IsEmpty ? ForeColor : color))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				if (RightToLeft == RightToLeft.Yes)
				{
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				}
				pe.Graphics.DrawString(Text, Font, brush, ClientRectangle, format);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			RefreshState();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			m_mouseOver = true;
			RefreshState();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			m_mouseOver = false;
			RefreshState();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				m_mouseDown = true;
				RefreshState();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// While pressed the mouse is captured, so leaving the button shows it raised again.
			bool over = ClientRectangle.Contains(e.Location);
			if (m_mouseDown && over != m_mouseOver)
			{
				m_mouseOver = over;
				RefreshState();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_mouseDown)
			{
				m_mouseDown = false;
				m_mouseOver = ClientRectangle.Contains(e.Location);
				RefreshState();
			}
		}
		#endregion
	}
}
