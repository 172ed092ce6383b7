using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Low-res copies of pictures and backgrounds, and the dimensions of image files.
	/// </summary>
	public static class ImageManipulation
	{
		/// <summary>
		/// Starts the image functions when the main form starts: GDI+ (libgdiplus) is loaded here,
		/// so a missing library shows at start-up and not at the first picture.
		/// </summary>
		public static void Init(Form mainForm)
		{
			using (new Bitmap(1, 1))
			{
			}
		}

		/// <summary>
		/// Writes to destFile a copy of sourceFile whose longer side is at most maxSize pixels,
		/// with the same aspect; JPEG of the given quality unless destFile is .png, .gif or .bmp.
		/// False when the source can't be read or the copy can't be written.
		/// </summary>
		public static bool CreateLowResFile(string sourceFile, string destFile, int maxSize, int quality)
		{
			try
			{
				using (Bitmap source = ImageUtil.SafeOpenBitmap(sourceFile))
				{
					if (source == null)
						return false;
					using (Bitmap copy = ImageUtilEx.ScaleToFit(source, maxSize, maxSize))
					{
						string extension = Path.GetExtension(destFile).ToLowerInvariant();
						if (extension == ".png")
							copy.Save(destFile, ImageFormat.Png);
						else if (extension == ".gif")
							copy.Save(destFile, ImageFormat.Gif);
						else if (extension == ".bmp")
							copy.Save(destFile, ImageFormat.Bmp);
						else
							ImageUtilEx.SaveJpeg(copy, destFile, quality);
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
		/// Reads the width and height in pixels and the bytes per pixel of an image file. False,
		/// with the values left as they were, when the file can't be read.
		/// </summary>
		public static bool GetImageFileDimensions(string fileName, ref int bytesPerPixel, ref int width, ref int height)
		{
			try
			{
				using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (Image image = Image.FromStream(stream, false, false))
				{
					width = image.Width;
					height = image.Height;
					bytesPerPixel = Image.GetPixelFormatSize(image.PixelFormat) / 8;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
