using System;
using System.Drawing;
using System.Windows.Forms;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Lets the user choose the part of a picture to keep: a rectangle over the picture that is
	/// dragged to move it and, when resizing is allowed, resized by its bottom-right corner. The
	/// crop is given and read back as the fractions (0 to 1) of the picture's width and height cut
	/// from each side, measured on the picture before it is flipped; the picture itself is shown
	/// flipped, as it appears on the page.
	/// </summary>
	public partial class ManualCropDlg : Form
	{
		private enum DragMode
		{
			None,
			Move,
			Resize
		}

		// Smallest part kept, as a fraction of the picture's side.
		private const float MIN_FRACTION = 0.02f;
		// Distance in pixels from the corner at which a drag resizes.
		private const int HANDLE_SIZE = 8;

		protected Image m_image;
		protected bool m_flipH;
		protected bool m_flipV;
		// The part kept, in fractions of the picture as shown (flipped).
		protected RectangleF m_crop;
		protected SizeF m_placeHolderSize = SizeF.Empty;
		protected AutoTrimTypes m_autoTrim = AutoTrimTypes.Fit;
		protected bool m_allowResize = true;

		private DragMode m_dragMode = DragMode.None;
		private Point m_dragStart;
		private RectangleF m_dragStartCrop;

		/// <summary>
		/// image is the picture (not yet flipped); left, top, right and bottom are the fractions
		/// cut from its sides; flipH and flipV tell how it is flipped on the page.
		/// </summary>
		public ManualCropDlg(Image image, float left, float top, float right, float bottom, bool flipH, bool flipV)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			m_flipH = flipH;
			m_flipV = flipV;
			m_image = new Bitmap(image);
			if (flipH || flipV)
			{
				m_image.RotateFlip(flipH ? (flipV ? RotateFlipType.RotateNoneFlipXY : RotateFlipType.RotateNoneFlipX) : RotateFlipType.RotateNoneFlipY);
			}
			float shownLeft = flipH ? right : left;
			float shownTop = flipV ? bottom : top;
			m_crop = new RectangleF(shownLeft, shownTop, 1f - left - right, 1f - top - bottom);
		}

		/// <summary>
		/// Fraction of the picture's width cut from its left side.
		/// </summary>
		public float CropLeft
		{
			get
			{
				return m_flipH ? 1f - m_crop.Right : m_crop.Left;
			}
		}

		/// <summary>
		/// Fraction of the picture's height cut from its top.
		/// </summary>
		public float CropTop
		{
			get
			{
				return m_flipV ? 1f - m_crop.Bottom : m_crop.Top;
			}
		}

		/// <summary>
		/// Fraction of the picture's width cut from its right side.
		/// </summary>
		public float CropRight
		{
			get
			{
				return m_flipH ? m_crop.Left : 1f - m_crop.Right;
			}
		}

		/// <summary>
		/// Fraction of the picture's height cut from its bottom.
		/// </summary>
		public float CropBottom
		{
			get
			{
				return m_flipV ? m_crop.Top : 1f - m_crop.Bottom;
			}
		}

		/// <summary>
		/// Size of the frame the picture is placed in. Unless the picture is fitted into it
		/// (PictureAutoTrim Fit), a resized crop keeps the frame's proportions, because the frame
		/// is filled with the part kept.
		/// </summary>
		public SizeF PicturePlaceHolderSize
		{
			get
			{
				return m_placeHolderSize;
			}
			set
			{
				m_placeHolderSize = value;
			}
		}

		/// <summary>
		/// How the part kept is placed in its frame.
		/// </summary>
		public AutoTrimTypes PictureAutoTrim
		{
			get
			{
				return m_autoTrim;
			}
			set
			{
				m_autoTrim = value;
			}
		}

		/// <summary>
		/// The crop may be resized; otherwise it can only be moved.
		/// </summary>
		public bool AllowResize
		{
			get
			{
				return m_allowResize;
			}
			set
			{
				m_allowResize = value;
				picImage.Invalidate();
			}
		}

		private bool KeepsProportions
		{
			get
			{
				return m_autoTrim != AutoTrimTypes.Fit && m_placeHolderSize.Width > 0 && m_placeHolderSize.Height > 0;
			}
		}

		// Where the picture is drawn: as large as the box allows, in its own proportions.
		private Rectangle GetImageRectangle()
		{
			Rectangle box = picImage.ClientRectangle;
			float scale = Math.Min((float)box.Width / m_image.Width, (float)box.Height / m_image.Height);
			int width = (int)(m_image.Width * scale);
			int height = (int)(m_image.Height * scale);
			return new Rectangle((box.Width - width) / 2, (box.Height - height) / 2, width, height);
		}

		private Rectangle GetCropRectangle(Rectangle imageRectangle)
		{
			return Rectangle.Round(new RectangleF(
				imageRectangle.Left + m_crop.Left * imageRectangle.Width,
				imageRectangle.Top + m_crop.Top * imageRectangle.Height,
				m_crop.Width * imageRectangle.Width,
				m_crop.Height * imageRectangle.Height));
		}

		private DragMode HitTest(Point point)
		{
			Rectangle crop = GetCropRectangle(GetImageRectangle());
			if (m_allowResize && Math.Abs(point.X - crop.Right) <= HANDLE_SIZE && Math.Abs(point.Y - crop.Bottom) <= HANDLE_SIZE)
			{
				return DragMode.Resize;
			}
			return crop.Contains(point) ? DragMode.Move : DragMode.None;
		}

		private void picImage_Paint(object sender, PaintEventArgs e)
		{
			Rectangle imageRectangle = GetImageRectangle();
			Rectangle crop = GetCropRectangle(imageRectangle);
			e.Graphics.DrawImage(m_image, imageRectangle);
			using (Region outside = new Region(imageRectangle))
			using (Brush shade = new SolidBrush(Color.FromArgb(128, Color.Black)))
			{
				outside.Exclude(crop);
				e.Graphics.FillRegion(shade, outside);
			}
			e.Graphics.DrawRectangle(Pens.White, crop);
			if (m_allowResize)
			{
				e.Graphics.FillRectangle(Brushes.White, crop.Right - HANDLE_SIZE / 2, crop.Bottom - HANDLE_SIZE / 2, HANDLE_SIZE, HANDLE_SIZE);
			}
		}

		private void picImage_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_dragMode = HitTest(e.Location);
				m_dragStart = e.Location;
				m_dragStartCrop = m_crop;
			}
		}

		private void picImage_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_dragMode == DragMode.None)
			{
				DragMode hit = HitTest(e.Location);
				picImage.Cursor = hit == DragMode.Resize ? Cursors.SizeNWSE : (hit == DragMode.Move ? Cursors.SizeAll : Cursors.Default);
				return;
			}
			Rectangle imageRectangle = GetImageRectangle();
			float dx = (float)(e.X - m_dragStart.X) / imageRectangle.Width;
			float dy = (float)(e.Y - m_dragStart.Y) / imageRectangle.Height;
			if (m_dragMode == DragMode.Move)
			{
				m_crop.X = Clamp(m_dragStartCrop.X + dx, 0f, 1f - m_crop.Width);
				m_crop.Y = Clamp(m_dragStartCrop.Y + dy, 0f, 1f - m_crop.Height);
			}
			else
			{
				ResizeCrop(m_dragStartCrop.Width + dx, m_dragStartCrop.Height + dy);
			}
			picImage.Invalidate();
		}

		private void picImage_MouseUp(object sender, MouseEventArgs e)
		{
			m_dragMode = DragMode.None;
		}

		/// <summary>
		/// Gives the crop the width and height asked, kept inside the picture and not below the
		/// smallest part; keeping the frame's proportions, the height follows the width.
		/// </summary>
		private void ResizeCrop(float width, float height)
		{
			float maxWidth = 1f - m_crop.X;
			float maxHeight = 1f - m_crop.Y;
			width = Clamp(width, MIN_FRACTION, maxWidth);
			if (KeepsProportions)
			{
				// Height fraction per width fraction giving the frame's proportions on this picture.
				float ratio = m_placeHolderSize.Height / m_placeHolderSize.Width * m_image.Width / m_image.Height;
				width = Math.Max(MIN_FRACTION, Math.Min(width, maxHeight / ratio));
				height = width * ratio;
			}
			else
			{
				height = Clamp(height, MIN_FRACTION, maxHeight);
			}
			m_crop.Width = width;
			m_crop.Height = height;
		}

		private static float Clamp(float value, float min, float max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_image.Dispose();
			base.OnFormClosed(e);
		}
	}
}
