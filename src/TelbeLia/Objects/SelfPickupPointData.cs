using System.Collections.Generic;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A pickup point an order's copies are collected from: the point's details as named pairs
	/// (the columns of the pickup point list) and the number of copies.
	/// </summary>
	public class SelfPickupPointData
	{
		/// <summary>
		/// One detail of a pickup point: its name (the list column) and its value.
		/// </summary>
		public class SelfPickupPointDataItem
		{
			protected string m_name = string.Empty;
			protected string m_value = string.Empty;

			/// <summary>An empty detail, as the saved order file is read.</summary>
			public SelfPickupPointDataItem()
			{
			}

			/// <summary>The detail called name with value.</summary>
			public SelfPickupPointDataItem(string name, string value)
			{
				m_name = name;
				m_value = value;
			}

			/// <summary>Name of the detail.</summary>
			public string Name
			{
				get { return m_name; }
				set { m_name = value; }
			}
			/// <summary>Value of the detail.</summary>
			public string Value
			{
				get { return m_value; }
				set { m_value = value; }
			}
		}

		protected int m_copies = 0;
		protected List<SelfPickupPointDataItem> m_items = new List<SelfPickupPointDataItem>();

		/// <summary>Number of copies collected at this point.</summary>
		public int Copies
		{
			get { return m_copies; }
			set { m_copies = value; }
		}
		/// <summary>Details of the point.</summary>
		public List<SelfPickupPointDataItem> Items
		{
			get { return m_items; }
		}

		/// <summary>
		/// The album order's pickup point made from one the ordering service returned.
		/// </summary>
		public static SelfPickupPointData CreateAlbumShippedCustomer(SelfPickupPointData serviceData)
		{
			SelfPickupPointData result = new SelfPickupPointData();
			result.m_copies = serviceData.m_copies;
			foreach (SelfPickupPointDataItem item in serviceData.m_items)
			{
				result.m_items.Add(new SelfPickupPointDataItem(item.Name, item.Value));
			}
			return result;
		}

		/// <summary>
		/// The pickup point handed to the ordering service, made from the album order's one.
		/// </summary>
		public static SelfPickupPointData CreateOrderRoutine_PickupPointData(SelfPickupPointData albumData)
		{
			return CreateAlbumShippedCustomer(albumData);
		}
	}
}
