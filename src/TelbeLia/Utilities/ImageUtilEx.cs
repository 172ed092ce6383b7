using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Thumbnails and JPEG saving with System.Drawing, turning pictures upright by their EXIF
	/// orientation while UseOrientationMethodFilter is on.
	/// </summary>
	public static class ImageUtilEx
	{
		private const int JPEG_QUALITY = 95;
		private const int ORIENTATION_TAG = 0x0112;

		private static ImageCodecInfo m_jpegCodec;
		private static bool m_useOrientationMethodFilter = true;

		/// <summary>
		/// True (the default): thumbnails and saved pictures are turned by the EXIF orientation of
		/// the source. The code turns it off while pictures are inserted into an album.
		/// </summary>
		public static bool UseOrientationMethodFilter
		{
			get { return m_useOrientationMethodFilter; }
			set { m_useOrientationMethodFilter = value; }
		}

		/// <summary>
		/// Starts the image library: finds the JPEG encoder the saving functions use.
		/// </summary>
		public static void InitAurigma()
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				if (codec.FormatID == ImageFormat.Jpeg.Guid)
					m_jpegCodec = codec;
			}
		}

		/// <summary>
		/// Saves a JPEG copy of image at path, no larger than maxWidth x maxHeight and with the
		/// same aspect. False when it can't be written.
		/// </summary>
		public static bool GetThumbnailImageEx(Image image, string path, int maxWidth, int maxHeight)
		{
			try
			{
				RotateFlipType orientation = GetOrientation(image);
				// A picture turned by 90 degrees gets the bounds the other way round.
				bool turned = orientation == RotateFlipType.Rotate90FlipNone || orientation == RotateFlipType.Rotate270FlipNone ||
					orientation == RotateFlipType.Rotate90FlipX || orientation == RotateFlipType.Rotate270FlipX;
				using (Bitmap thumbnail = ScaleToFit(image, turned ? maxHeight : maxWidth, turned ? maxWidth : maxHeight))
				{
					thumbnail.RotateFlip(orientation);
					SaveJpeg(thumbnail, path, JPEG_QUALITY);
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Saves image as a JPEG file at path. False when it can't be written.
		/// </summary>
		public static bool SaveBitmapAsJpegEx(string path, Bitmap image)
		{
			try
			{
				RotateFlipType orientation = GetOrientation(image);
				if (orientation == RotateFlipType.RotateNoneFlipNone)
				{
					SaveJpeg(image, path, JPEG_QUALITY);
				}
				else
				{
					using (Bitmap upright = new Bitmap(image))
					{
						upright.RotateFlip(orientation);
						SaveJpeg(upright, path, JPEG_QUALITY);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// A copy of image scaled down, keeping its aspect, to fit maxWidth x maxHeight; a smaller
		/// image is copied at its size.
		/// </summary>
		internal static Bitmap ScaleToFit(Image image, int maxWidth, int maxHeight)
		{
			double scale = Math.Min(1.0, Math.Min((double)maxWidth / image.Width, (double)maxHeight / image.Height));
			Bitmap result = new Bitmap(Math.Max(1, (int)Math.Round(image.Width * scale)), Math.Max(1, (int)Math.Round(image.Height * scale)));
			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawImage(image, 0, 0, result.Width, result.Height);
			}
			return result;
		}

		/// <summary>
		/// Saves image as a JPEG file of the given quality (0-100).
		/// </summary>
		internal static void SaveJpeg(Image image, string path, long quality)
		{
			if (m_jpegCodec == null)
				InitAurigma();
			using (EncoderParameters parameters = new EncoderParameters(1))
			{
				parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
				image.Save(path, m_jpegCodec, parameters);
			}
		}

		// The turn that makes image upright by its EXIF orientation, while the filter is on.
		private static RotateFlipType GetOrientation(Image image)
		{
			if (!m_useOrientationMethodFilter || Array.IndexOf(image.PropertyIdList, ORIENTATION_TAG) < 0)
				return RotateFlipType.RotateNoneFlipNone;
			switch (BitConverter.ToUInt16(image.GetPropertyItem(ORIENTATION_TAG).Value, 0))
			{
				case 2: return RotateFlipType.RotateNoneFlipX;
				case 3: return RotateFlipType.Rotate180FlipNone;
				case 4: return RotateFlipType.Rotate180FlipX;
				case 5: return RotateFlipType.Rotate90FlipX;
				case 6: return RotateFlipType.Rotate90FlipNone;
				case 7: return RotateFlipType.Rotate270FlipX;
				case 8: return RotateFlipType.Rotate270FlipNone;
				default: return RotateFlipType.RotateNoneFlipNone;
			}
		}
	}
}
