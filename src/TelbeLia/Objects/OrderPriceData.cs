using System;
using System.Collections.Generic;
using System.Globalization;

using TelbeLia.Files;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The prices of an order, as CalculatePrice works them out from the price list:
	/// AlbumPrice = AlbumBlockPrice + CoverPrice + FinishingPrice (one copy);
	/// OrderPrice = AlbumPrice * copies + ColorCorrectionPrice + CdPrice;
	/// OrderPriceIncludingTaxes = OrderPrice + Taxes; TotalPrice = that + ShipmentPrice.
	/// </summary>
	public class OrderPriceData
	{
		/// <summary>
		/// One tax of the order: its name and amount.
		/// </summary>
		public class TaxPrice
		{
			protected string m_tax = string.Empty;
			protected float m_price = 0f;

			/// <summary>
			/// An empty tax.
			/// </summary>
			public TaxPrice()
			{
			}

			/// <summary>
			/// A tax named tax of amount price.
			/// </summary>
			public TaxPrice(string tax, float price)
			{
				m_tax = tax;
				m_price = price;
			}

			/// <summary>
			/// Name of the tax.
			/// </summary>
			public string Tax
			{
				get { return m_tax; }
				set { m_tax = value; }
			}
			/// <summary>
			/// Amount of the tax.
			/// </summary>
			public float Price
			{
				get { return m_price; }
				set { m_price = value; }
			}
		}

		protected float m_albumBlockPrice = 0f;
		protected float m_coverPrice = 0f;
		protected float m_finishingPrice = 0f;
		protected float m_albumPrice = 0f;
		protected float m_colorCorrectionPrice = 0f;
		protected float m_cdPrice = 0f;
		protected float m_orderPrice = 0f;
		protected List<TaxPrice> m_taxes = new List<TaxPrice>();
		protected float m_orderPriceIncludingTaxes = 0f;
		protected float m_shipmentPrice = 0f;
		protected float m_totalPrice = 0f;
		protected float m_paidAmount = 0f;

		/// <summary>
		/// Works out the prices of albumOrder: its album type's entry in prices (for the order's
		/// customer), its middle pages, cover, finishing, copies, color correction of
		/// albumPicNumber pictures, CDs, the tax of localConfig and the shipments of
		/// shippedCustomers when the order is shipped.
		/// </summary>
		public static OrderPriceData CalculatePrice(LocalCommonData localConfig, AlbumOrderData albumOrder, IList<AlbumShippedCustomer> shippedCustomers, int albumPicNumber, AlbumTypeData albumType, PricesFile prices)
		{
			OrderPriceData priceData = new OrderPriceData();
			AlbumPriceData albumPrice = GetAlbumPriceData(prices, albumOrder.PhysicalAlbumName, albumOrder.OrderData.CustomerNumber);
			if (albumPrice != null)
			{
				priceData.m_albumBlockPrice = GetAlbumBlockPrice(albumPrice, AlbumOrderData.CalcMiddlePagesNumber(albumOrder, albumType));
				priceData.m_coverPrice = GetCoverPrice(albumPrice, albumOrder.CoverMaterial, albumOrder.CoverColor);
				priceData.m_finishingPrice = GetFinishingPrice(albumPrice, albumOrder.Finishing);
			}
			priceData.m_albumPrice = priceData.m_albumBlockPrice + priceData.m_coverPrice + priceData.m_finishingPrice;
			if (albumOrder.OrderData.RequestColorCorrect == ColorCorrectTypes.OPerform)
			{
				priceData.m_colorCorrectionPrice = GetNonPrintablePrice(prices, NonPrintablePriceData.NonPrintableTypes.ColorCorrection) * albumPicNumber;
			}
			else if (albumOrder.OrderData.RequestColorCorrect == ColorCorrectTypes.Always)
			{
				priceData.m_colorCorrectionPrice = GetNonPrintablePrice(prices, NonPrintablePriceData.NonPrintableTypes.ColorEnhancement) * albumPicNumber;
			}
			priceData.m_cdPrice = GetCdOutputPrice(prices) * albumOrder.OrderData.CDOutput;
			priceData.m_orderPrice = priceData.m_albumPrice * albumOrder.OrderData.Copies + priceData.m_colorCorrectionPrice + priceData.m_cdPrice;

			priceData.m_orderPriceIncludingTaxes = priceData.m_orderPrice;
			if (localConfig.CalcutateTaxes && localConfig.TaxRate != 0f)
			{
				TaxPrice tax = new TaxPrice(localConfig.TaxName, priceData.m_orderPrice * localConfig.TaxRate / 100f);
				priceData.m_taxes.Add(tax);
				priceData.m_orderPriceIncludingTaxes += tax.Price;
			}

			if (albumOrder.Shipment && shippedCustomers != null && prices != null)
			{
				foreach (AlbumShippedCustomer customer in shippedCustomers)
				{
					foreach (ShipmentPriceData shipmentPrice in prices.ShipmentPrices)
					{
						if (string.Compare(shipmentPrice.Method, customer.ShipMethod, true, CultureInfo.InvariantCulture) == 0)
						{
							priceData.m_shipmentPrice += shipmentPrice.Price;
							break;
						}
					}
				}
			}
			priceData.m_totalPrice = priceData.m_orderPriceIncludingTaxes + priceData.m_shipmentPrice;
			return priceData;
		}

		/// <summary>
		/// Price of an album of pageCount middle pages: the basic price, plus AddPrice for each
		/// started block of AddPageCount pages over BasicPageCount.
		/// </summary>
		protected static float GetAlbumBlockPrice(AlbumPriceData albumPrice, int pageCount)
		{
			float price = albumPrice.BasicPrice;
			if (pageCount > albumPrice.BasicPageCount && albumPrice.AddPageCount > 0)
			{
				int blocks = (pageCount - albumPrice.BasicPageCount + albumPrice.AddPageCount - 1) / albumPrice.AddPageCount;
				price += blocks * albumPrice.AddPrice;
			}
			return price;
		}

		/// <summary>
		/// The price entry of album type albumName for the customer numbered customerNumber: the
		/// entry of the customer's group if it has one, else the general entry; null when neither
		/// exists.
		/// </summary>
		public static AlbumPriceData GetAlbumPriceData(PricesFile prices, string albumName, string customerNumber)
		{
			if (prices == null)
			{
				return null;
			}
			AlbumPriceData albumPrice = null;
			if (!string.IsNullOrEmpty(customerNumber) && prices.Groups != null)
			{
				PricesFile.CustomerGroup group = PricesFile.GetCustomerGroup(customerNumber, prices.Groups);
				if (group != null)
				{
					albumPrice = FindAlbumPrice(group.AlbumPrices, albumName);
				}
			}
			return albumPrice ?? FindAlbumPrice(prices.AlbumPrices, albumName);
		}

		/// <summary>
		/// Extra price of the cover of material and color (both empty for the album's own cover);
		/// 0 when albumPrice is null or has no such cover.
		/// </summary>
		public static float GetCoverPrice(AlbumPriceData albumPrice, string material, string color)
		{
			if (albumPrice != null)
			{
				foreach (AlbumPriceData.CoverPrice coverPrice in albumPrice.CoverPrices)
				{
					if (string.Compare(coverPrice.Material, material ?? string.Empty, true, CultureInfo.InvariantCulture) == 0 &&
						string.Compare(coverPrice.Color, color ?? string.Empty, true, CultureInfo.InvariantCulture) == 0)
					{
						return coverPrice.Price;
					}
				}
			}
			return 0f;
		}

		/// <summary>
		/// Extra price of the finishing method named finishing; 0 when albumPrice is null or has
		/// no such method.
		/// </summary>
		public static float GetFinishingPrice(AlbumPriceData albumPrice, string finishing)
		{
			if (albumPrice != null && !string.IsNullOrEmpty(finishing))
			{
				foreach (AlbumPriceData.FinishingPrice finishingPrice in albumPrice.FinishingPrices)
				{
					if (string.Compare(finishingPrice.Name, finishing, true, CultureInfo.InvariantCulture) == 0)
					{
						return finishingPrice.Price;
					}
				}
			}
			return 0f;
		}

		/// <summary>
		/// Price of one CD of the album's pictures; 0 when the price list has none.
		/// </summary>
		public static float GetCdOutputPrice(PricesFile prices)
		{
			return GetNonPrintablePrice(prices, NonPrintablePriceData.NonPrintableTypes.CdOutput);
		}

		protected static float GetNonPrintablePrice(PricesFile prices, NonPrintablePriceData.NonPrintableTypes itemType)
		{
			if (prices != null)
			{
				foreach (NonPrintablePriceData nonPrintable in prices.NonPrintablePrices)
				{
					if (nonPrintable.ItemType == itemType)
					{
						return nonPrintable.Price;
					}
				}
			}
			return 0f;
		}

		protected static AlbumPriceData FindAlbumPrice(List<AlbumPriceData> albumPrices, string albumName)
		{
			if (albumPrices != null)
			{
				foreach (AlbumPriceData albumPrice in albumPrices)
				{
					if (string.Compare(albumPrice.Name, albumName, true, CultureInfo.InvariantCulture) == 0)
					{
						return albumPrice;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Price of the album's pages (basic price and additional page blocks), one copy.
		/// </summary>
		public float AlbumBlockPrice
		{
			get { return m_albumBlockPrice; }
			set { m_albumBlockPrice = value; }
		}
		/// <summary>
		/// Extra price of the chosen cover, one copy.
		/// </summary>
		public float CoverPrice
		{
			get { return m_coverPrice; }
			set { m_coverPrice = value; }
		}
		/// <summary>
		/// Extra price of the chosen finishing, one copy.
		/// </summary>
		public float FinishingPrice
		{
			get { return m_finishingPrice; }
			set { m_finishingPrice = value; }
		}
		/// <summary>
		/// Price of one copy of the album.
		/// </summary>
		public float AlbumPrice
		{
			get { return m_albumPrice; }
			set { m_albumPrice = value; }
		}
		/// <summary>
		/// Price of the color correction of the album's pictures.
		/// </summary>
		public float ColorCorrectionPrice
		{
			get { return m_colorCorrectionPrice; }
			set { m_colorCorrectionPrice = value; }
		}
		/// <summary>
		/// Price of the CDs ordered.
		/// </summary>
		public float CdPrice
		{
			get { return m_cdPrice; }
			set { m_cdPrice = value; }
		}
		/// <summary>
		/// Price of the order before taxes and shipment.
		/// </summary>
		public float OrderPrice
		{
			get { return m_orderPrice; }
			set { m_orderPrice = value; }
		}
		/// <summary>
		/// Taxes on the order price.
		/// </summary>
		public List<TaxPrice> Taxes
		{
			get { return m_taxes; }
			set { m_taxes = value; }
		}
		/// <summary>
		/// Price of the order with its taxes, before shipment.
		/// </summary>
		public float OrderPriceIncludingTaxes
		{
			get { return m_orderPriceIncludingTaxes; }
			set { m_orderPriceIncludingTaxes = value; }
		}
		/// <summary>
		/// Price of the shipments.
		/// </summary>
		public float ShipmentPrice
		{
			get { return m_shipmentPrice; }
			set { m_shipmentPrice = value; }
		}
		/// <summary>
		/// Price to pay.
		/// </summary>
		public float TotalPrice
		{
			get { return m_totalPrice; }
			set { m_totalPrice = value; }
		}
		/// <summary>
		/// Amount the payment service confirmed as paid.
		/// </summary>
		public float PaidAmount
		{
			get { return m_paidAmount; }
			set { m_paidAmount = value; }
		}
	}
}
