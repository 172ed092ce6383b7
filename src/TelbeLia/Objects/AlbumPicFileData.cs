using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A picture of an album: its file name, the folders of its thumbnail and of the picture,
	/// its size in pixels, the pages that use it and, for a picture of a photo sharing site, where
	/// it comes from.
	/// </summary>
	public class AlbumPicFileData
	{
		protected string m_name;
		protected string m_folder;
		protected string m_picturesFolder;
		protected int m_realWidth = 0;
		protected int m_realHeight = 0;
		protected int m_maxSize = 0;
		protected ArrayList m_used = new ArrayList();
		protected bool m_isSharedFile = false;
		protected string m_sharedFileId = string.Empty;
		protected string m_imageUri = string.Empty;
		protected int m_imageWidth = 0;
		protected int m_imageHeight = 0;

		/// <summary>
		/// The picture called name, its thumbnail in folder and the picture in picturesFolder.
		/// </summary>
		public AlbumPicFileData(string name, string folder, string picturesFolder)
		{
			m_name = name;
			m_folder = folder;
			m_picturesFolder = picturesFolder;
		}

		/// <summary>File name of the picture (the same in both folders).</summary>
		public string Name
		{
			get { return m_name; }
		}
		/// <summary>Folder of the picture's thumbnail.</summary>
		public string Folder
		{
			get { return m_folder; }
		}
		/// <summary>Width of the picture in pixels (0 until CalculateSize).</summary>
		public int RealWidth
		{
			get { return m_realWidth; }
		}
		/// <summary>Height of the picture in pixels (0 until CalculateSize).</summary>
		public int RealHeight
		{
			get { return m_realHeight; }
		}
		/// <summary>The picture is higher than it is wide.</summary>
		public bool Portrait
		{
			get { return m_realHeight > m_realWidth; }
		}
		/// <summary>
		/// Longest side a shared picture is kept at on disk (0: no limit); CalculateSize uses it
		/// for a shared picture that is not downloaded yet.
		/// </summary>
		public int MaxSize
		{
			get { return m_maxSize; }
			set { m_maxSize = value; }
		}
		/// <summary>Indexes of the album pages that use the picture.</summary>
		public ArrayList Used
		{
			get { return m_used; }
		}
		/// <summary>The picture comes from a photo sharing site.</summary>
		public bool IsSharedFile
		{
			get { return m_isSharedFile; }
			set { m_isSharedFile = value; }
		}
		/// <summary>Id of the shared picture on its site.</summary>
		public string SharedFileId
		{
			get { return m_sharedFileId; }
			set { m_sharedFileId = value; }
		}
		/// <summary>Address the shared picture is downloaded from.</summary>
		public string ImageUri
		{
			get { return m_imageUri; }
			set { m_imageUri = value; }
		}
		/// <summary>Width of the shared picture on its site.</summary>
		public int ImageWidth
		{
			get { return m_imageWidth; }
			set { m_imageWidth = value; }
		}
		/// <summary>Height of the shared picture on its site.</summary>
		public int ImageHeight
		{
			get { return m_imageHeight; }
			set { m_imageHeight = value; }
		}

		/// <summary>
		/// Reads RealWidth and RealHeight from the picture file. A shared picture whose file cannot
		/// be read takes its size on the site, scaled down to MaxSize. False when no size is known.
		/// </summary>
		public bool CalculateSize()
		{
			try
			{
				using (FileStream stream = new FileStream(Path.Combine(m_picturesFolder, m_name), FileMode.Open, FileAccess.Read, FileShare.Read))
				using (Image image = Image.FromStream(stream, false, false))
				{
					m_realWidth = image.Width;
					m_realHeight = image.Height;
				}
				return true;
			}
			catch (Exception)
			{
				if (!m_isSharedFile || m_imageWidth <= 0 || m_imageHeight <= 0)
				{
					return false;
				}
				double scale = 1.0;
				int longSide = Math.Max(m_imageWidth, m_imageHeight);
				if (m_maxSize > 0 && longSide > m_maxSize)
				{
					scale = (double)m_maxSize / longSide;
				}
				m_realWidth = (int)(m_imageWidth * scale + 0.5);
				m_realHeight = (int)(m_imageHeight * scale + 0.5);
				return true;
			}
		}

		/// <summary>
		/// Updates the size after the picture file was turned by degrees (a multiple of 90): a
		/// quarter or three-quarter turn swaps width and height.
		/// </summary>
		public void Rotate90(int degrees)
		{
			if ((degrees / 90) % 2 != 0)
			{
				int width = m_realWidth;
				m_realWidth = m_realHeight;
				m_realHeight = width;
				width = m_imageWidth;
				m_imageWidth = m_imageHeight;
				m_imageHeight = width;
			}
		}

		/// <summary>
		/// The sharing details (id, size on the site and address) as one line of text, read back
		/// by FileSharingFromString.
		/// </summary>
		public string FileSharingToString()
		{
			return string.Join("|", new string[] { m_sharedFileId,
				m_imageWidth.ToString(CultureInfo.InvariantCulture),
				m_imageHeight.ToString(CultureInfo.InvariantCulture), m_imageUri });
		}

		/// <summary>
		/// Sets the sharing details from text written by FileSharingToString. Text that does not
		/// hold all of them leaves the details as they are.
		/// </summary>
		public void FileSharingFromString(string text)
		{
			string[] parts = text.Split(new char[] { '|' }, 4);
			int width, height;
			if (parts.Length == 4
				&& int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out width)
				&& int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out height))
			{
				m_sharedFileId = parts[0];
				m_imageWidth = width;
				m_imageHeight = height;
				m_imageUri = parts[3];
			}
		}
	}
}
