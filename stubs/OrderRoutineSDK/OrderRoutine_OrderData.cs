// Stand-in for the ordering service's types (OrderRoutineSDK): the order handed to the service for
// payment. The service may change fields, which the caller copies back after a payment.
using System;
using System.Collections.Generic;
using TelbeLia.Objects;

namespace OrderRoutineSDK
{
	/// <summary>
	/// An order as the ordering service sees it.
	/// </summary>
	public class OrderRoutine_OrderData
	{
		protected PaymentStatusTypes m_paymentStatus = PaymentStatusTypes.NotPaid;
		protected List<SelfPickupPointData> m_pickupData = new List<SelfPickupPointData>();
		protected List<AlbumShippedCustomer> m_shipmentData = new List<AlbumShippedCustomer>();

		/// <summary>The order number.</summary>
		public string OrderId { get; set; }
		/// <summary>When the order was made.</summary>
		public DateTime OrderCreationDateTime { get; set; }
		/// <summary>The product (cover) name.</summary>
		public string OrderType { get; set; }
		/// <summary>Cover colour.</summary>
		public string OrderCoverColor { get; set; }
		/// <summary>Cover material.</summary>
		public string OrderCoverMaterial { get; set; }
		/// <summary>The colour correction requested.</summary>
		public ColorCorrectTypes OrderColorCorrection { get; set; }
		/// <summary>Finishing name.</summary>
		public string OrderFinishing { get; set; }
		/// <summary>Number of middle pages.</summary>
		public int OrderPageCount { get; set; }
		/// <summary>Number of pictures in the album.</summary>
		public int OrderImageCount { get; set; }
		/// <summary>Number of copies.</summary>
		public int OrderCopiesCount { get; set; }
		/// <summary>Number of additional outputs (CDs).</summary>
		public int OrderAdditonalOutputCount { get; set; }
		/// <summary>Upload or immediate delivery.</summary>
		public OrderRoutine_OrderDelivery OrderDelivery { get; set; }
		/// <summary>Currency of the amounts.</summary>
		public string PaymentCurrency { get; set; }
		/// <summary>Total price.</summary>
		public float PaymentTotalPrice { get; set; }
		/// <summary>Discount.</summary>
		public float PaymentDiscount { get; set; }
		/// <summary>Amount paid.</summary>
		public float PaymentPaidAmount { get; set; }
		/// <summary>Whether pickup points are used.</summary>
		public bool Pickup { get; set; }
		/// <summary>Whether the order is shipped.</summary>
		public bool Shipment { get; set; }

		/// <summary>The payment status the service answered; NotPaid until it answers paid.</summary>
		public PaymentStatusTypes PaymentStatus
		{
			get { return m_paymentStatus; }
			internal set { m_paymentStatus = value; }
		}

		/// <summary>The pickup points with copies.</summary>
		public List<SelfPickupPointData> PickupData
		{
			get { return m_pickupData; }
		}

		/// <summary>The recipients with copies.</summary>
		public List<AlbumShippedCustomer> ShipmentData
		{
			get { return m_shipmentData; }
		}
	}
}
