using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Removes red eyes from a picture: each frame the user drags on the picture has its red
	/// pupils darkened. GeneralUtils.RunFixRedEye hands the picture in and takes the result
	/// through ProcessedImage, and calls Clean when done.
	/// </summary>
	public partial class RedEyeDlg : Form
	{
		private Bitmap m_source;
		private Bitmap m_working;
		private Point m_dragStart;
		private Rectangle m_dragFrame = Rectangle.Empty;

		/// <summary>
		/// Creates the dialog.
		/// </summary>
		public RedEyeDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>
		/// The picture to correct (it stays the caller's). After OK, the corrected copy.
		/// </summary>
		public Bitmap ProcessedImage
		{
			get { return (DialogResult == DialogResult.OK) ? m_working : null; }
			set
			{
				Clean();
				m_source = value;
				if (m_source != null)
				{
					m_working = CopyOf(m_source);
					picImage.Image = m_working;
				}
			}
		}

		/// <summary>
		/// Frees the working copy unless it was handed out as the result.
		/// </summary>
		public void Clean()
		{
			picImage.Image = null;
			if (m_working != null && DialogResult != DialogResult.OK)
			{
				m_working.Dispose();
			}
			m_working = null;
		}

		/// <summary>
		/// Darkens the red pixels of bitmap (24 bit) inside area: a pixel whose red is above 60
		/// and more than 1.8 times the mean of its green and blue gets that mean as
		/// red, which turns a red pupil dark and leaves skin tones alone.
		/// </summary>
		public static void FixRedEye(Bitmap bitmap, Rectangle area)
		{
			area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			if (area.Width <= 0 || area.Height <= 0)
			{
				return;
			}
			BitmapData data = bitmap.LockBits(area, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			byte[] bytes = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
			for (int y = 0; y < data.Height; y++)
			{
				for (int x = 0; x < data.Width; x++)
				{
					int i = y * data.Stride + x * 3;
					int mean = (bytes[i] + bytes[i + 1]) / 2;
					if (bytes[i + 2] > 60 && bytes[i + 2] > mean * 1.8)
					{
						bytes[i + 2] = (byte)mean;
					}
				}
			}
			Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
			bitmap.UnlockBits(data);
		}

		private static Bitmap CopyOf(Bitmap source)
		{
			Bitmap copy = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
			// A picture made in memory may have no resolution (0) under libgdiplus.
			if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
			{
				copy.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			}
			using (Graphics graphics = Graphics.FromImage(copy))
			{
				graphics.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
			}
			return copy;
		}

		/// <summary>
		/// The picture's pixel under a point of the picture box, which shows it zoomed and
		/// centred.
		/// </summary>
		private Point ToImage(Point point)
		{
			double scale = Math.Min((double)picImage.Width / m_working.Width, (double)picImage.Height / m_working.Height);
			double left = (picImage.Width - m_working.Width * scale) / 2;
			double top = (picImage.Height - m_working.Height * scale) / 2;
			return new Point((int)((point.X - left) / scale), (int)((point.Y - top) / scale));
		}

		private void picImage_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_working != null && e.Button == MouseButtons.Left)
			{
				m_dragStart = e.Location;
				m_dragFrame = new Rectangle(e.Location, Size.Empty);
			}
		}

		private void picImage_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_working != null)
			{
				m_dragFrame = Rectangle.FromLTRB(Math.Min(m_dragStart.X, e.X), Math.Min(m_dragStart.Y, e.Y), Math.Max(m_dragStart.X, e.X), Math.Max(m_dragStart.Y, e.Y));
				picImage.Invalidate();
			}
		}

		private void picImage_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_working == null || e.Button != MouseButtons.Left)
			{
				return;
			}
			Point from = ToImage(new Point(Math.Min(m_dragStart.X, e.X), Math.Min(m_dragStart.Y, e.Y)));
			Point to = ToImage(new Point(Math.Max(m_dragStart.X, e.X), Math.Max(m_dragStart.Y, e.Y)));
			m_dragFrame = Rectangle.Empty;
			FixRedEye(m_working, Rectangle.FromLTRB(from.X, from.Y, to.X + 1, to.Y + 1));
			picImage.Invalidate();
		}

		private void picImage_Paint(object sender, PaintEventArgs e)
		{
			if (m_dragFrame.Width > 0 && m_dragFrame.Height > 0)
			{
				e.Graphics.DrawRectangle(Pens.Yellow, m_dragFrame);
			}
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			if (m_source != null)
			{
				Bitmap old = m_working;
				m_working = CopyOf(m_source);
				picImage.Image = m_working;
				old.Dispose();
			}
		}
	}
}
