using System.IO;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// The album order file: &lt;base folder&gt;\&lt;order number&gt;\&lt;order number&gt;.aorder, the album
	/// order in XML. The album's pictures live in its Pictures subfolder, their thumbnails in the
	/// Thumbs subfolder of Pictures, so that a copy of the pictures folder takes the thumbnails along.
	/// </summary>
	public class FileAlbumOrder
	{
		/// <summary>Extension of the album order file.</summary>
		public const string EXTENSION = ".aorder";
		/// <summary>Album subfolder of the pictures.</summary>
		public const string PICTURES_FOLDER = "Pictures";
		/// <summary>Subfolder of the album's pictures folder holding their thumbnails.</summary>
		public const string THUMBS_FOLDER = "Thumbs";

		protected AlbumOrderData m_albumOrder = new AlbumOrderData();

		/// <summary>The album order (empty until read or assigned).</summary>
		public AlbumOrderData AlbumOrder
		{
			get
			{
				return m_albumOrder;
			}
			set
			{
				m_albumOrder = value;
			}
		}

		/// <summary>The folder of the album's pictures.</summary>
		public static string GetAlbumPicturesFolder(string baseFolder, string orderNumber)
		{
			return Path.Combine(Path.Combine(baseFolder, orderNumber), PICTURES_FOLDER);
		}

		/// <summary>The folder of the thumbnails of the album's pictures.</summary>
		public static string GetAlbumThumbsFolder(string baseFolder, string orderNumber)
		{
			return Path.Combine(GetAlbumPicturesFolder(baseFolder, orderNumber), THUMBS_FOLDER);
		}

		/// <summary>
		/// Reads the order numbered orderNumber from baseFolder. Its middle page count is worked out
		/// from its album type in albumTypesFolder; when that type cannot be read the count stays
		/// unknown. On failure AlbumOrder is left as it was and false is returned.
		/// </summary>
		public bool ReadAlbumOrder(string baseFolder, string orderNumber, string albumTypesFolder)
		{
			AlbumOrderData albumOrder = FileTemplateSet.ReadXml<AlbumOrderData>(
				Path.Combine(Path.Combine(baseFolder, orderNumber), orderNumber + EXTENSION), typeof(AlbumOrderData.AlbumPage));
			if (albumOrder != null)
			{
				TemplateFileAlbumType albumType = new TemplateFileAlbumType(albumTypesFolder);
				if (albumType.ReadPhysicalAlbum(albumOrder.PhysicalAlbumName))
				{
					albumOrder.CalcMiddlePagesNumber(albumType.AlbumTypeData);
				}
				m_albumOrder = albumOrder;
			}
			return albumOrder != null;
		}

		/// <summary>
		/// Writes AlbumOrder into its album folder under baseFolder (named after its order number),
		/// making the folder when it is missing.
		/// </summary>
		public bool WriteAlbumOrder(string baseFolder)
		{
			string number = m_albumOrder.OrderData.Number;
			return FileTemplateSet.WriteXml(Path.Combine(Path.Combine(baseFolder, number), number + EXTENSION),
				m_albumOrder, typeof(AlbumOrderData.AlbumPage));
		}
	}
}
