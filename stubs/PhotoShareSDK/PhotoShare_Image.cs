// Stand-in for the photo-sharing SDK (PhotoShareSDK): a shared picture.
namespace PhotoShareSDK
{
	/// <summary>
	/// A shared picture: where to get it and its thumbnail, and its size.
	/// </summary>
	public class PhotoShare_Image
	{
		protected string m_id;
		protected string m_label;
		protected string m_imageUri;
		protected string m_thumbnailUri;
		protected int m_imageWidth;
		protected int m_imageHeight;

		/// <summary>
		/// Makes a picture with the plug-in's id, the name shown, the URIs of the picture and of
		/// its thumbnail, and the picture's size in pixels.
		/// </summary>
		public PhotoShare_Image(string id, string label, string imageUri, string thumbnailUri, int imageWidth, int imageHeight)
		{
			m_id = id;
			m_label = label;
			m_imageUri = imageUri;
			m_thumbnailUri = thumbnailUri;
			m_imageWidth = imageWidth;
			m_imageHeight = imageHeight;
		}

		/// <summary>The plug-in's id of the picture.</summary>
		public string Id { get { return m_id; } }
		/// <summary>The name shown.</summary>
		public string Label { get { return m_label; } }
		/// <summary>URI of the picture.</summary>
		public string ImageUri { get { return m_imageUri; } }
		/// <summary>URI of its thumbnail.</summary>
		public string ThumbnailUri { get { return m_thumbnailUri; } }
		/// <summary>Width in pixels.</summary>
		public int ImageWidth { get { return m_imageWidth; } }
		/// <summary>Height in pixels.</summary>
		public int ImageHeight { get { return m_imageHeight; } }
		/// <summary>The local file the caller saved the thumbnail to.</summary>
		public string FileName { get; set; }
	}
}
