using System.Data.Odbc;
using System.Drawing;

using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// What TemplateMakerUtils needs to draw a page's sample image, and the image it draws.
	/// </summary>
	public class SampleImageData
	{
		/// <summary>The configuration whose folders hold backgrounds, cliparts, frames and masks.</summary>
		public CommonConfigData m_commonData;
		/// <summary>Path of the page template file (its folder holds the page's own files).</summary>
		public string m_pck;
		/// <summary>The page template to draw.</summary>
		public TemplateFileSingle m_tmpl;
		/// <summary>
		/// True for an album page: its pictures are drawn from the album's thumbnails
		/// (m_baseFolder\m_orderNumber\Thumbs) instead of the file names they hold.
		/// </summary>
		public bool m_redirectThumbs;
		/// <summary>Folder of the album orders.</summary>
		public string m_baseFolder;
		/// <summary>Order number of the album the page belongs to.</summary>
		public string m_orderNumber;
		/// <summary>Album type of the page, when it is an album page (else null).</summary>
		public AlbumTypeData m_albumType;
		/// <summary>Lab database of the page's order (null for a client).</summary>
		public OdbcConnection m_dataBase;
		/// <summary>Largest size, in pixels, of the image drawn.</summary>
		public Size m_maxImageSize;
		/// <summary>File the sample image is saved to by CreateSampleImageFile.</summary>
		public string m_sampleFileName;
		/// <summary>The image drawn (set by TemplateMakerUtils).</summary>
		public Bitmap m_image;
	}
}
