using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Price of one shipment method, charged once for each shipped customer of an order.
	/// </summary>
	public class ShipmentPriceData
	{
		protected string m_method = string.Empty;
		protected float m_price = 0f;

		/// <summary>
		/// Name of the shipment method, as the order's shipped customers name it.
		/// </summary>
		public string Method
		{
			get { return m_method; }
			set { m_method = value; }
		}
		/// <summary>
		/// Price of one shipment.
		/// </summary>
		public float Price
		{
			get { return m_price; }
			set { m_price = value; }
		}
	}
}
