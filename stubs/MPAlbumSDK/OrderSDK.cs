// Stand-in for the ordering service client MPAlbumSDK.OrderSDK. No ordering service is reachable
// here: log-in, order type, upload and payment are refused. Payment answers paid only for an order
// that a test's own call to MPAlbumSDK_lib.MPAlbumSDK.AcceptPayment accepted.
using OrderRoutineSDK;
using TelbeLia.Objects;

namespace MPAlbumSDK
{
	/// <summary>
	/// Logs the end user in to the ordering service, pays and uploads orders.
	/// </summary>
	public class OrderSDK
	{
		/// <summary>
		/// Logs the end user in; the service may update the user's details. False: refused.
		/// </summary>
		public bool OrderRoutine_LogIn(OrderRoutine_EndUserData endUserData)
		{
			return false;
		}

		/// <summary>
		/// Pays the order. True, with the order's payment status and paid amount set, only when
		/// its payment was accepted; false otherwise.
		/// </summary>
		public bool OrderRoutine_PayOrder(OrderRoutine_OrderData order, OrderRoutine_EndUserData endUserData)
		{
			bool paid = MPAlbumSDK_lib.MPAlbumSDK.IsPaid(order.OrderId);
			if (paid)
			{
				order.PaymentStatus = PaymentStatusTypes.Paid;
				order.PaymentPaidAmount = order.PaymentTotalPrice - order.PaymentDiscount;
			}
			return paid;
		}

		/// <summary>
		/// Asks which package the service wants for the order. False: refused, orderType unchanged.
		/// </summary>
		public bool OrderRoutine_GetOrderType(ref OrderRoutine_OrderType orderType)
		{
			return false;
		}

		/// <summary>
		/// Uploads the order package at orderPath. False: refused.
		/// </summary>
		public bool OrderRoutine_UploadOrder(OrderRoutine_OrderType orderType, string orderPath)
		{
			return false;
		}
	}
}
