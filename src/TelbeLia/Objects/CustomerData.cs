using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A customer of the lab as the database holds it: contact details and the database id.
	/// </summary>
	public class CustomerData : ContactData
	{
		protected long m_id = 0;

		/// <summary>
		/// Database id of the customer.
		/// </summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
	}
}
