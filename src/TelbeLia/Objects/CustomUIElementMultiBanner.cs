using System;
using System.Drawing;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A skinned promotion area that shows several banners in turn.
	/// </summary>
	public class CustomUIElementMultiBanner : CustomUIElement
	{
		/// <summary>
		/// One banner: its picture (or the address to fetch it from), the page it links to and how
		/// long it is shown.
		/// </summary>
		public class BannerData
		{
			protected string m_bannerLinkUrl = string.Empty;
			protected string m_bannerUrl = string.Empty;
			protected int m_bannerDuration = 0;
			protected Image m_bannerPicture = null;

			/// <summary>
			/// Page opened when the banner is clicked.
			/// </summary>
			public string BannerLinkUrl
			{
				get { return m_bannerLinkUrl; }
				set { m_bannerLinkUrl = value; }
			}
			/// <summary>
			/// Address of the banner's picture on the net.
			/// </summary>
			public string BannerUrl
			{
				get { return m_bannerUrl; }
				set { m_bannerUrl = value; }
			}
			/// <summary>
			/// Time the banner stays on screen, in seconds.
			/// </summary>
			public int BannerDuration
			{
				get { return m_bannerDuration; }
				set { m_bannerDuration = value; }
			}
			/// <summary>
			/// Local picture of the banner, or null.
			/// </summary>
			public Image BannerPicture
			{
				get { return m_bannerPicture; }
				set { m_bannerPicture = value; }
			}
		}

		protected BannerData[] m_banners = new BannerData[0];

		/// <summary>
		/// The banners in the order they are shown.
		/// </summary>
		public BannerData[] Banners
		{
			get { return m_banners; }
			set { m_banners = value; }
		}
	}
}
