using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// The price list Prices.dat, in XML: the general album prices, the customer groups (each
	/// with the customer codes it holds and its own album prices), the shipment prices and the
	/// prices of the extras that are not printed (color correction, CD ...).
	/// </summary>
	[XmlRoot("Prices")]
	public class PricesFile
	{
		/// <summary>
		/// A group of customers, known by their codes, with album prices of its own.
		/// </summary>
		public class CustomerGroup
		{
			protected string m_name = string.Empty;
			protected List<string> m_customerCodes = new List<string>();
			protected List<AlbumPriceData> m_albumPrices = new List<AlbumPriceData>();

			/// <summary>Name of the group.</summary>
			public string Name
			{
				get { return m_name; }
				set { m_name = value; }
			}
			/// <summary>Codes of the group's customers.</summary>
			public List<string> CustomerCodes
			{
				get { return m_customerCodes; }
				set { m_customerCodes = value; }
			}
			/// <summary>The group's album prices.</summary>
			public List<AlbumPriceData> AlbumPrices
			{
				get { return m_albumPrices; }
				set { m_albumPrices = value; }
			}
		}

		protected List<AlbumPriceData> m_albumPrices = new List<AlbumPriceData>();
		protected List<CustomerGroup> m_groups = new List<CustomerGroup>();
		protected List<ShipmentPriceData> m_shipmentPrices = new List<ShipmentPriceData>();
		protected List<NonPrintablePriceData> m_nonPrintablePrices = new List<NonPrintablePriceData>();

		/// <summary>Album prices of customers in no group.</summary>
		public List<AlbumPriceData> AlbumPrices
		{
			get { return m_albumPrices; }
			set { m_albumPrices = value; }
		}
		/// <summary>The customer groups.</summary>
		public List<CustomerGroup> Groups
		{
			get { return m_groups; }
			set { m_groups = value; }
		}
		/// <summary>Price of each shipment method.</summary>
		public List<ShipmentPriceData> ShipmentPrices
		{
			get { return m_shipmentPrices; }
			set { m_shipmentPrices = value; }
		}
		/// <summary>Prices of the extras that are not printed.</summary>
		public List<NonPrintablePriceData> NonPrintablePrices
		{
			get { return m_nonPrintablePrices; }
			set { m_nonPrintablePrices = value; }
		}

		/// <summary>
		/// Reads the price list from fileName. On failure the lists are left as they were and false
		/// is returned.
		/// </summary>
		public bool ReadPrices(string fileName)
		{
			PricesFile prices = FileTemplateSet.ReadXml<PricesFile>(fileName);
			if (prices != null)
			{
				m_albumPrices = prices.m_albumPrices;
				m_groups = prices.m_groups;
				m_shipmentPrices = prices.m_shipmentPrices;
				m_nonPrintablePrices = prices.m_nonPrintablePrices;
			}
			return prices != null;
		}

		/// <summary>
		/// Writes the price list to fileName (the lab's prices are built and published this way).
		/// </summary>
		public bool WritePrices(string fileName)
		{
			return FileTemplateSet.WriteXml(fileName, this);
		}

		/// <summary>
		/// The group of groups holding customerCode (compared ignoring case), or null.
		/// </summary>
		public static CustomerGroup GetCustomerGroup(string customerCode, List<CustomerGroup> groups)
		{
			foreach (CustomerGroup group in groups)
			{
				foreach (string code in group.CustomerCodes)
				{
					if (string.Compare(code, customerCode, true, CultureInfo.InvariantCulture) == 0)
					{
						return group;
					}
				}
			}
			return null;
		}
	}
}
