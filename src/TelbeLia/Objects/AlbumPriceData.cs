using System;
using System.Collections.Generic;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Price of an album type: a basic price for the first BasicPageCount middle pages, AddPrice
	/// for each started block of AddPageCount pages more, and the extra prices of its covers and
	/// finishing methods.
	/// </summary>
	public class AlbumPriceData
	{
		/// <summary>
		/// Extra price of a cover, by material and color.
		/// </summary>
		public class CoverPrice
		{
			protected string m_material = string.Empty;
			protected string m_color = string.Empty;
			protected float m_price = 0f;

			/// <summary>
			/// Material of the cover (empty for the album's own cover).
			/// </summary>
			public string Material
			{
				get { return m_material; }
				set { m_material = value; }
			}
			/// <summary>
			/// Color of the cover (empty for the album's own cover).
			/// </summary>
			public string Color
			{
				get { return m_color; }
				set { m_color = value; }
			}
			/// <summary>
			/// Extra price of the cover.
			/// </summary>
			public float Price
			{
				get { return m_price; }
				set { m_price = value; }
			}
		}

		/// <summary>
		/// Extra price of a finishing method.
		/// </summary>
		public class FinishingPrice
		{
			protected string m_name = string.Empty;
			protected float m_price = 0f;

			/// <summary>
			/// Name of the finishing method.
			/// </summary>
			public string Name
			{
				get { return m_name; }
				set { m_name = value; }
			}
			/// <summary>
			/// Extra price of the finishing method.
			/// </summary>
			public float Price
			{
				get { return m_price; }
				set { m_price = value; }
			}
		}

		protected string m_name = string.Empty;
		protected float m_basicPrice = 0f;
		protected int m_basicPageCount = 0;
		protected float m_addPrice = 0f;
		protected int m_addPageCount = 0;
		protected List<CoverPrice> m_coverPrices = new List<CoverPrice>();
		protected List<FinishingPrice> m_finishingPrices = new List<FinishingPrice>();

		/// <summary>
		/// Name of the album type priced.
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		/// <summary>
		/// Price of the album with up to BasicPageCount middle pages.
		/// </summary>
		public float BasicPrice
		{
			get { return m_basicPrice; }
			set { m_basicPrice = value; }
		}
		/// <summary>
		/// Middle pages the basic price covers.
		/// </summary>
		public int BasicPageCount
		{
			get { return m_basicPageCount; }
			set { m_basicPageCount = value; }
		}
		/// <summary>
		/// Price of each started block of AddPageCount pages over BasicPageCount.
		/// </summary>
		public float AddPrice
		{
			get { return m_addPrice; }
			set { m_addPrice = value; }
		}
		/// <summary>
		/// Pages in a block of additional pages.
		/// </summary>
		public int AddPageCount
		{
			get { return m_addPageCount; }
			set { m_addPageCount = value; }
		}
		/// <summary>
		/// Extra prices of the covers.
		/// </summary>
		public List<CoverPrice> CoverPrices
		{
			get { return m_coverPrices; }
			set { m_coverPrices = value; }
		}
		/// <summary>
		/// Extra prices of the finishing methods.
		/// </summary>
		public List<FinishingPrice> FinishingPrices
		{
			get { return m_finishingPrices; }
			set { m_finishingPrices = value; }
		}
	}
}
