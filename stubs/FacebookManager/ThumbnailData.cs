// Stand-in for the Facebook photo service client (FacebookManager): a picture's thumbnail.
using System.Drawing;
using System.Threading;

namespace FacebookManager
{
	/// <summary>
	/// A picture of an album and its downloaded image.
	/// </summary>
	public class ThumbnailData
	{
		protected MainListNode m_ownerNode = null;
		protected bool m_wasThumbnailUpdated = false;

		/// <summary>
		/// Raised with this object once its image was downloaded.
		/// </summary>
		public event ParameterizedThreadStart ThumbnailUpdated;

		/// <summary>The picture's name.</summary>
		public string ThumbnailName { get; set; }
		/// <summary>The downloaded image.</summary>
		public Bitmap OriginalImage { get; set; }
		/// <summary>The album node the picture belongs to.</summary>
		public MainListNode OwnerNode { get { return m_ownerNode; } }
		/// <summary>True once the image was downloaded.</summary>
		public bool WasThumbnailUpdated { get { return m_wasThumbnailUpdated; } }
	}
}
