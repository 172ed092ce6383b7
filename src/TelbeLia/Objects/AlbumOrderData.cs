using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace TelbeLia.Objects
{
	/// <summary>
	/// An album order: the album's pages, product, template set, background and cover choices,
	/// and the order, delivery, price, payment and upload data. It is saved as the .aorder file
	/// of the album folder.
	/// </summary>
	public class AlbumOrderData
	{
		/// <summary>
		/// A page of the album: its name (also its folder) and its kind.
		/// </summary>
		public class AlbumPage
		{
			protected string m_name = string.Empty;
			protected AlbumPageType m_pageType = AlbumPageType.Unknown;

			/// <summary>Name of the page, also the name of its folder.</summary>
			public string Name
			{
				get { return m_name; }
				set { m_name = value; }
			}
			/// <summary>Kind of page.</summary>
			public AlbumPageType PageType
			{
				get { return m_pageType; }
				set { m_pageType = value; }
			}
		}

		protected OrderData m_orderData = new OrderData();
		protected List<AlbumPage> m_pages = new List<AlbumPage>();
		protected List<AlbumShippedCustomer> m_shippedCustomers = new List<AlbumShippedCustomer>();
		protected List<SelfPickupPointData> m_pickupPoints = new List<SelfPickupPointData>();
		protected Color m_bgColor = Color.Transparent;
		protected Color m_bgOpacityColor = Color.White;
		protected string m_physicalAlbumName = string.Empty;
		protected string m_templateSetName = string.Empty;
		protected string m_photoLabName = string.Empty;
		protected int m_fileVersion = 0;
		protected bool m_sampleAlbum = false;
		protected bool m_lockAlbumPages = false;
		protected int m_middlePageCount = 0;
		protected string m_bgImage = string.Empty;
		protected int m_bgOpacity = 100;
		protected string m_coverName = string.Empty;
		protected string m_coverColor = string.Empty;
		protected string m_coverMaterial = string.Empty;
		protected string m_coverTexture = string.Empty;
		protected string m_finishing = string.Empty;
		protected string m_paperSurface = string.Empty;
		protected bool m_shipment = false;
		protected bool m_pickup = false;
		protected OrderPriceData m_priceData = null;
		protected PaymentTypes m_paymentType = PaymentTypes.None;
		protected PaymentStatusTypes m_wasPaid = PaymentStatusTypes.NotPaid;
		protected string m_paymentStatus = string.Empty;
		protected string m_payConfirmNumber = string.Empty;
		protected double m_payedAmmount = 0;
		protected DateTime m_paymentTime = DateTime.MinValue;
		protected UploadStatusTypes m_uploadStatus = UploadStatusTypes.NotStarted;
		protected bool m_uploadToFtp = false;
		protected string m_uploadZipLocalFilePath = string.Empty;

		/// <summary>Name of the album type (product) of the album.</summary>
		public string PhysicalAlbumName
		{
			get { return m_physicalAlbumName; }
			set { m_physicalAlbumName = value; }
		}
		/// <summary>Template set the album was made from.</summary>
		public string TemplateSetName
		{
			get { return m_templateSetName; }
			set { m_templateSetName = value; }
		}
		/// <summary>Photo lab the album was made for.</summary>
		public string PhotoLabName
		{
			get { return m_photoLabName; }
			set { m_photoLabName = value; }
		}
		/// <summary>Version of the order file format.</summary>
		public int FileVersion
		{
			get { return m_fileVersion; }
			set { m_fileVersion = value; }
		}
		/// <summary>The album is a sample album new albums can be made from.</summary>
		public bool SampleAlbum
		{
			get { return m_sampleAlbum; }
			set { m_sampleAlbum = value; }
		}
		/// <summary>Pages may not be added, removed or moved.</summary>
		public bool LockAlbumPages
		{
			get { return m_lockAlbumPages; }
			set { m_lockAlbumPages = value; }
		}
		/// <summary>Number of middle pages, as CalcMiddlePagesNumber last counted them.</summary>
		public int MiddlePageCount
		{
			get { return m_middlePageCount; }
			set { m_middlePageCount = value; }
		}
		/// <summary>Background picture of the album's pages (empty: BGColor).</summary>
		public string BGImage
		{
			get { return m_bgImage; }
			set { m_bgImage = value; }
		}
		/// <summary>Opacity of the background picture in percent.</summary>
		public int BGOpacity
		{
			get { return m_bgOpacity; }
			set { m_bgOpacity = value; }
		}
		/// <summary>Name of the cover product.</summary>
		public string CoverName
		{
			get { return m_coverName; }
			set { m_coverName = value; }
		}
		/// <summary>Colour of the physical cover chosen (empty: printed cover).</summary>
		public string CoverColor
		{
			get { return m_coverColor; }
			set { m_coverColor = value; }
		}
		/// <summary>Material of the physical cover chosen (empty: printed cover).</summary>
		public string CoverMaterial
		{
			get { return m_coverMaterial; }
			set { m_coverMaterial = value; }
		}
		/// <summary>Texture of the cover.</summary>
		public string CoverTexture
		{
			get { return m_coverTexture; }
			set { m_coverTexture = value; }
		}
		/// <summary>Finishing method chosen (empty: none).</summary>
		public string Finishing
		{
			get { return m_finishing; }
			set { m_finishing = value; }
		}
		/// <summary>Paper surface the album is printed on.</summary>
		public string PaperSurface
		{
			get { return m_paperSurface; }
			set { m_paperSurface = value; }
		}
		/// <summary>The copies are shipped to ShippedCustomers.</summary>
		public bool Shipment
		{
			get { return m_shipment; }
			set { m_shipment = value; }
		}
		/// <summary>The copies are collected at PickupPoints.</summary>
		public bool Pickup
		{
			get { return m_pickup; }
			set { m_pickup = value; }
		}
		/// <summary>Prices worked out for the order (null until worked out).</summary>
		public OrderPriceData PriceData
		{
			get { return m_priceData; }
			set { m_priceData = value; }
		}
		/// <summary>How the order is paid.</summary>
		public PaymentTypes PaymentType
		{
			get { return m_paymentType; }
			set { m_paymentType = value; }
		}
		/// <summary>Whether the order was paid.</summary>
		public PaymentStatusTypes WasPaid
		{
			get { return m_wasPaid; }
			set { m_wasPaid = value; }
		}
		/// <summary>Status code the payment service answered.</summary>
		public string PaymentStatus
		{
			get { return m_paymentStatus; }
			set { m_paymentStatus = value; }
		}
		/// <summary>Confirmation number of the payment.</summary>
		public string PayConfirmNumber
		{
			get { return m_payConfirmNumber; }
			set { m_payConfirmNumber = value; }
		}
		/// <summary>Amount paid.</summary>
		public double PayedAmmount
		{
			get { return m_payedAmmount; }
			set { m_payedAmmount = value; }
		}
		/// <summary>When the order was paid.</summary>
		public DateTime PaymentTime
		{
			get { return m_paymentTime; }
			set { m_paymentTime = value; }
		}
		/// <summary>How far the upload of the order has gone.</summary>
		public UploadStatusTypes UploadStatus
		{
			get { return m_uploadStatus; }
			set { m_uploadStatus = value; }
		}
		/// <summary>The order is uploaded to the lab's FTP server.</summary>
		public bool UploadToFtp
		{
			get { return m_uploadToFtp; }
			set { m_uploadToFtp = value; }
		}
		/// <summary>Zip file of the order made for the upload.</summary>
		public string UploadZipLocalFilePath
		{
			get { return m_uploadZipLocalFilePath; }
			set { m_uploadZipLocalFilePath = value; }
		}

		/// <summary>An empty album order.</summary>
		public AlbumOrderData()
		{
		}

		/// <summary>A copy of source that shares no object with it.</summary>
		public AlbumOrderData(AlbumOrderData source)
		{
			Copy(source);
		}

		/// <summary>The order data: number, customer, copies, price.</summary>
		public OrderData OrderData
		{
			get { return m_orderData; }
			set { m_orderData = value; }
		}
		/// <summary>Pages of the album, in order.</summary>
		public List<AlbumPage> Pages
		{
			get { return m_pages; }
		}
		/// <summary>Recipients of the copies when the order is shipped.</summary>
		public List<AlbumShippedCustomer> ShippedCustomers
		{
			get { return m_shippedCustomers; }
		}
		/// <summary>Pickup points of the copies when they are collected.</summary>
		public List<SelfPickupPointData> PickupPoints
		{
			get { return m_pickupPoints; }
		}
		/// <summary>Background colour of the album's pages (Transparent: none chosen).</summary>
		[XmlIgnore]
		public Color BGColor
		{
			get { return m_bgColor; }
			set { m_bgColor = value; }
		}
		/// <summary>BGColor as text, the form it is saved in.</summary>
		public string BGColorText
		{
			get { return ColorToText(m_bgColor); }
			set { m_bgColor = TextToColor(value); }
		}
		/// <summary>Colour shown through the background picture where it is not opaque.</summary>
		[XmlIgnore]
		public Color BGOpacityColor
		{
			get { return m_bgOpacityColor; }
			set { m_bgOpacityColor = value; }
		}
		/// <summary>BGOpacityColor as text, the form it is saved in.</summary>
		public string BGOpacityColorText
		{
			get { return ColorToText(m_bgOpacityColor); }
			set { m_bgOpacityColor = TextToColor(value); }
		}

		/// <summary>
		/// Makes this order a copy of source that shares no object with it.
		/// </summary>
		public void Copy(AlbumOrderData source)
		{
			CopyByXml(this, source);
		}

		/// <summary>
		/// Counts the middle pages for albumType and keeps the count in MiddlePageCount.
		/// </summary>
		public int CalcMiddlePagesNumber(AlbumTypeData albumType)
		{
			m_middlePageCount = CalcMiddlePagesNumber(this, albumType);
			return m_middlePageCount;
		}

		/// <summary>
		/// Number of the pages of albumOrder that are middle pages for albumType.
		/// </summary>
		public static int CalcMiddlePagesNumber(AlbumOrderData albumOrder, AlbumTypeData albumType)
		{
			int count = 0;
			for (int i = 0; i < albumOrder.Pages.Count; i++)
			{
				if (GetAlbumPageType(albumOrder, albumType, i) == AlbumPageType.MiddlePage)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Kind of the page at index of albumOrder, from its place in the album and albumType's
		/// covers and binding: a printed cover is page 0; a printed inside cover is the first page
		/// after it and the last page (paper binding: FirstPage and LastPage; cloth binding: BGp
		/// and BGa, with a printed cover the last two pages are BGa); the rest are middle pages.
		/// </summary>
		public static AlbumPageType GetAlbumPageType(AlbumOrderData albumOrder, AlbumTypeData albumType, int index)
		{
			int lastIndex = albumOrder.Pages.Count - 1;
			bool cover = albumType.EditableCover;
			if (index == 0 && cover)
			{
				return AlbumPageType.CoverPrinted;
			}
			if (albumType.EditableInsideCover)
			{
				bool first = index == (cover ? 1 : 0);
				if (albumType.BindingMethod == BindingMethodTypes.Paper)
				{
					if (first)
					{
						return AlbumPageType.FirstPage;
					}
					if (index == lastIndex && index != 1)
					{
						return AlbumPageType.LastPage;
					}
				}
				else if (albumType.BindingMethod == BindingMethodTypes.Cloth)
				{
					if (first)
					{
						return AlbumPageType.BGp;
					}
					if (index != 1 && (index == lastIndex || (cover && index == lastIndex - 1)))
					{
						return AlbumPageType.BGa;
					}
				}
			}
			return AlbumPageType.MiddlePage;
		}

		/// <summary>
		/// Name of the page at index shown to the user: a middle page's number counted from the
		/// first middle page (1 for the first), else the folder name of its kind.
		/// </summary>
		public static string GetAlbumPageName(AlbumOrderData albumOrder, AlbumTypeData albumType, int index)
		{
			AlbumPageType pageType = GetAlbumPageType(albumOrder, albumType, index);
			if (pageType == AlbumPageType.MiddlePage)
			{
				return (index - AlbumTypeData.GetFirstMiddlePage(albumType) + 1).ToString();
			}
			return PageFolderName(pageType);
		}

		/// <summary>
		/// Folder name of pages of pageType: "Cover" for the printed cover, "Middle" for middle
		/// pages (numbered as Middle_1, Middle_2...), else the kind's name.
		/// </summary>
		public static string PageFolderName(AlbumPageType pageType)
		{
			if (pageType == AlbumPageType.CoverPrinted)
			{
				return "Cover";
			}
			if (pageType == AlbumPageType.MiddlePage)
			{
				return "Middle";
			}
			return pageType.ToString();
		}

		/// <summary>
		/// Resets the fields that belong to one order (payment and upload state, total price) of
		/// an order copied from another, so it counts as a new, unpaid order.
		/// </summary>
		public static void CleanNewAlbumFields(AlbumOrderData albumOrder)
		{
			albumOrder.UploadStatus = UploadStatusTypes.NotStarted;
			albumOrder.UploadToFtp = false;
			albumOrder.UploadZipLocalFilePath = string.Empty;
			albumOrder.WasPaid = PaymentStatusTypes.NotPaid;
			albumOrder.PaymentType = PaymentTypes.None;
			albumOrder.PaymentStatus = string.Empty;
			albumOrder.PayConfirmNumber = string.Empty;
			albumOrder.PayedAmmount = 0;
			albumOrder.PaymentTime = DateTime.MinValue;
			albumOrder.OrderData.TotalPrice = 0;
		}

		/// <summary>
		/// The physical cover of albumType that albumOrder chose (by material and colour); null
		/// for an album with a printed cover.
		/// </summary>
		public static AlbumCoverData GetExternalAlbumCoverData(AlbumOrderData albumOrder, AlbumTypeData albumType)
		{
			foreach (AlbumCoverData cover in albumType.AlbumCovers)
			{
				if (cover.Material == albumOrder.CoverMaterial && cover.Color == albumOrder.CoverColor)
				{
					return cover;
				}
			}
			return null;
		}

		/// <summary>
		/// Makes target (of source's type) a copy of source that shares no object with it, by
		/// writing source as XML and reading it back.
		/// </summary>
		internal static void CopyByXml(object target, object source)
		{
			Type type = target.GetType();
			XmlSerializer serializer = new XmlSerializer(type);
			object copy;
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.Serialize(stream, source);
				stream.Position = 0;
				copy = serializer.Deserialize(stream);
			}
			for (; type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(target, field.GetValue(copy));
				}
			}
		}

		private static string ColorToText(Color color)
		{
			return TypeDescriptor.GetConverter(typeof(Color)).ConvertToInvariantString(color);
		}

		private static Color TextToColor(string text)
		{
			return (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFromInvariantString(text);
		}
	}
}
