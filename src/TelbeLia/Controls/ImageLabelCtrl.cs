using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelbeLia.Controls
{
	/// <summary>
	/// A label drawn over a picture, in its normal colour or, while disabled, its inactive colour.
	/// </summary>
	public class ImageLabelCtrl : PictureBox
	{
		private Color m_colorNormal = SystemColors.ControlText;
		private Color m_colorInactive = SystemColors.GrayText;
		private ContentAlignment m_textAlignment = ContentAlignment.MiddleLeft;

		/// <summary>
		/// The text colour while enabled.
		/// </summary>
		[Category("ImageLabelCtrl")]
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
		/// The text colour while disabled.
		/// </summary>
		[Category("ImageLabelCtrl")]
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
		/// Where the text sits in the label. Under right-to-left, left and right swap.
		/// </summary>
		[Category("ImageLabelCtrl"), DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TextAlignment
		{
			get { return m_textAlignment; }
			set
			{
				m_textAlignment = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			if (string.IsNullOrEmpty(Text))
			{
				return;
			}

			using (SolidBrush brush = new SolidBrush(Enabled ? m_colorNormal : m_colorInactive))
			using (StringFormat format = new StringFormat())
			{
				int align = (int)m_textAlignment;
				// ContentAlignment holds one bit per cell of a 3x3 grid: left column 0x111,
				// centre 0x222, right 0x444; top row 0x007, middle 0x070, bottom 0x700.
				format.Alignment = (align & 0x111) != 0 ? StringAlignment.Near :
					((align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far);
				format.LineAlignment = (align & 0x007) != 0 ? StringAlignment.Near :
					((align & 0x070) != 0 ? StringAlignment.Center : StringAlignment.Far);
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
			Invalidate();
		}
	}
}
