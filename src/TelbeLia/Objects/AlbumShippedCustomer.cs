namespace TelbeLia.Objects
{
	/// <summary>
	/// A recipient of copies of an order: contact details, how many copies and how they are
	/// shipped.
	/// </summary>
	public class AlbumShippedCustomer : ContactData
	{
		protected long m_copies = 0;
		protected string m_shipMethod = string.Empty;

		/// <summary>Number of copies shipped to this recipient.</summary>
		public long Copies
		{
			get { return m_copies; }
			set { m_copies = value; }
		}
		/// <summary>Shipment method, as the shipment prices name it.</summary>
		public string ShipMethod
		{
			get { return m_shipMethod; }
			set { m_shipMethod = value; }
		}

		/// <summary>
		/// Copies the contact details, copies and shipment method of source.
		/// </summary>
		public override void Copy(ContactData source)
		{
			base.Copy(source);
			AlbumShippedCustomer shipped = source as AlbumShippedCustomer;
			if (shipped != null)
			{
				m_copies = shipped.m_copies;
				m_shipMethod = shipped.m_shipMethod;
			}
		}

		/// <summary>
		/// The album order's recipient made from one the ordering service returned.
		/// </summary>
		public static AlbumShippedCustomer CreateAlbumShippedCustomer(AlbumShippedCustomer serviceData)
		{
			AlbumShippedCustomer result = new AlbumShippedCustomer();
			result.Copy(serviceData);
			return result;
		}

		/// <summary>
		/// The recipient handed to the ordering service, made from the album order's one.
		/// </summary>
		public static AlbumShippedCustomer CreateOrderRoutine_ShipmentData(AlbumShippedCustomer albumData)
		{
			return CreateAlbumShippedCustomer(albumData);
		}
	}
}
