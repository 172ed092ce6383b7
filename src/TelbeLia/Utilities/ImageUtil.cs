using System;
using System.Drawing;
using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Opening pictures without keeping their files locked.
	/// </summary>
	public static class ImageUtil
	{
		/// <summary>
		/// A copy of the picture in path, the file closed again; null when it can't be read.
		/// </summary>
		public static Bitmap SafeOpenBitmap(string path)
		{
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (Image image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
