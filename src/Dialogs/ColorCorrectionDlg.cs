using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Corrects the brightness, contrast and colour balance of a picture, with a preview.
	/// GeneralUtils.RunImageColorCorrection hands the picture in and takes the result through
	/// ProcessedImage, and calls Clean when done.
	/// </summary>
	public partial class ColorCorrectionDlg : Form
	{
		private const int PREVIEW_SIZE = 480;

		private Bitmap m_source;
		private Bitmap m_previewSource;
		private Bitmap m_result;

		/// <summary>
		/// Creates the dialog with every setting at 0.
		/// </summary>
		public ColorCorrectionDlg()
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);
		}

		/// <summary>
		/// The picture to correct (it stays the caller's). After OK, a new corrected picture;
		/// null before that.
		/// </summary>
		public Bitmap ProcessedImage
		{
			get { return m_result; }
			set
			{
				Clean();
				m_source = value;
				m_result = null;
				if (m_source != null)
				{
					double scale = Math.Min(1.0, (double)PREVIEW_SIZE / Math.Max(m_source.Width, m_source.Height));
					m_previewSource = new Bitmap(m_source, Math.Max(1, (int)(m_source.Width * scale)), Math.Max(1, (int)(m_source.Height * scale)));
					UpdatePreview();
				}
			}
		}

		/// <summary>
		/// Frees the preview pictures.
		/// </summary>
		public void Clean()
		{
			Image shown = picPreview.Image;
			picPreview.Image = null;
			if (shown != null)
			{
				shown.Dispose();
			}
			if (m_previewSource != null)
			{
				m_previewSource.Dispose();
				m_previewSource = null;
			}
		}

		/// <summary>
		/// A corrected copy of source. brightness and the red, green and blue shifts run from -100
		/// to 100 and move the channels by up to half the value range; contrast runs from -100
		/// (flat grey) over 0 (unchanged) to 100 (four times the spread around the middle).
		/// </summary>
		public static Bitmap Correct(Bitmap source, int brightness, int contrast, int red, int green, int blue)
		{
			// One lookup table per channel, in the order of the bytes of a 24 bit pixel.
			int[] shifts = new int[] { blue, green, red };
			double factor = (100.0 + contrast) / 100.0;
			factor *= factor;
			byte[][] tables = new byte[3][];
			for (int channel = 0; channel < 3; channel++)
			{
				tables[channel] = new byte[256];
				double shift = (brightness + shifts[channel]) * 127.5 / 100.0;
				for (int value = 0; value < 256; value++)
				{
					double corrected = (value + shift - 127.5) * factor + 127.5;
					tables[channel][value] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round(corrected)));
				}
			}

			Bitmap result = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
			// A picture made in memory may have no resolution (0) under libgdiplus.
			if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
			{
				result.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			}
			Rectangle all = new Rectangle(0, 0, source.Width, source.Height);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.DrawImage(source, all);
			}
			BitmapData data = result.LockBits(all, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			byte[] bytes = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
			for (int y = 0; y < data.Height; y++)
			{
				int i = y * data.Stride;
				for (int x = 0; x < data.Width * 3; x++, i++)
				{
					bytes[i] = tables[x % 3][bytes[i]];
				}
			}
			Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
			result.UnlockBits(data);
			return result;
		}

		private Bitmap Correct(Bitmap source)
		{
			return Correct(source, trkBrightness.Value, trkContrast.Value, trkRed.Value, trkGreen.Value, trkBlue.Value);
		}

		private void UpdatePreview()
		{
			if (m_previewSource == null)
			{
				return;
			}
			Image old = picPreview.Image;
			picPreview.Image = Correct(m_previewSource);
			if (old != null)
			{
				old.Dispose();
			}
		}

		private void trk_ValueChanged(object sender, EventArgs e)
		{
			UpdatePreview();
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			trkBrightness.Value = trkContrast.Value = trkRed.Value = trkGreen.Value = trkBlue.Value = 0;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (m_source != null)
			{
				Cursor = Cursors.WaitCursor;
				m_result = Correct(m_source);
				Cursor = Cursors.Default;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
