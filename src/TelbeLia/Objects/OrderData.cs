using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The order part of an album order: its number, customer, copies and price.
	/// </summary>
	public class OrderData
	{
		protected long m_id = 0;
		protected string m_number = string.Empty;
		protected string m_description = string.Empty;
		protected string m_comment = string.Empty;
		protected DateTime m_createdTime = DateTime.MinValue;
		protected long m_customerId = 0;
		protected string m_customerNumber = string.Empty;
		protected long m_endCustomerId = 0;
		protected long m_copies = 1;
		protected int m_cdOutput = 0;
		protected ColorCorrectTypes m_requestColorCorrect = ColorCorrectTypes.None;
		protected OrderStatusTypes m_status = OrderStatusTypes.None;
		protected double m_totalPrice = 0;

		/// <summary>Database id of the order (0 while it is not in the database).</summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
		/// <summary>Order number, also the name of the album folder.</summary>
		public string Number
		{
			get { return m_number; }
			set { m_number = value; }
		}
		/// <summary>Description the user gave the album.</summary>
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
		/// <summary>Comment of the order.</summary>
		public string Comment
		{
			get { return m_comment; }
			set { m_comment = value; }
		}
		/// <summary>When the album was made.</summary>
		public DateTime CreatedTime
		{
			get { return m_createdTime; }
			set { m_createdTime = value; }
		}
		/// <summary>Database id of the lab customer.</summary>
		public long CustomerId
		{
			get { return m_customerId; }
			set { m_customerId = value; }
		}
		/// <summary>Number of the customer who made the album.</summary>
		public string CustomerNumber
		{
			get { return m_customerNumber; }
			set { m_customerNumber = value; }
		}
		/// <summary>Database id of the end customer.</summary>
		public long EndCustomerId
		{
			get { return m_endCustomerId; }
			set { m_endCustomerId = value; }
		}
		/// <summary>Number of copies ordered.</summary>
		public long Copies
		{
			get { return m_copies; }
			set { m_copies = value; }
		}
		/// <summary>Number of CDs ordered.</summary>
		public int CDOutput
		{
			get { return m_cdOutput; }
			set { m_cdOutput = value; }
		}
		/// <summary>Colour correction asked for.</summary>
		public ColorCorrectTypes RequestColorCorrect
		{
			get { return m_requestColorCorrect; }
			set { m_requestColorCorrect = value; }
		}
		/// <summary>Where the order stands.</summary>
		public OrderStatusTypes Status
		{
			get { return m_status; }
			set { m_status = value; }
		}
		/// <summary>Total price of the order.</summary>
		public double TotalPrice
		{
			get { return m_totalPrice; }
			set { m_totalPrice = value; }
		}
	}
}
