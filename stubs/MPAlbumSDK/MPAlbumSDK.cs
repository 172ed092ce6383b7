// Stand-in for the COM payment component MPAlbumSDK_lib.MPAlbumSDK that SDKWrapper creates. No
// payment service is reachable here: orders are refused and payment answers unpaid. Only a test's
// own call to AcceptPayment makes it answer paid for an order.
using System.Collections.Generic;

namespace MPAlbumSDK_lib
{
	/// <summary>
	/// Sends orders and takes their payment. Answers 1 for success and 0 for a refusal.
	/// </summary>
	public class MPAlbumSDK
	{
		private static HashSet<string> m_paidOrders = new HashSet<string>();

		/// <summary>
		/// For tests only (nothing in the program calls it): from now on the service answers that
		/// the order is paid.
		/// </summary>
		public static void AcceptPayment(string orderNumber)
		{
			lock (m_paidOrders)
			{
				m_paidOrders.Add(orderNumber);
			}
		}

		/// <summary>
		/// True when a test has accepted payment for the order.
		/// </summary>
		internal static bool IsPaid(string orderNumber)
		{
			lock (m_paidOrders)
			{
				return orderNumber != null && m_paidOrders.Contains(orderNumber);
			}
		}

		/// <summary>
		/// Starts the component; 1 when it is ready.
		/// </summary>
		public int init()
		{
			return 1;
		}

		/// <summary>
		/// Takes payment of price for the order: 1 when paid, 0 when refused.
		/// </summary>
		public int pay(string orderNumber, float price)
		{
			return IsPaid(orderNumber) ? 1 : 0;
		}

		/// <summary>
		/// Confirms a paid order: 1 when confirmed, 0 when the order is unpaid.
		/// </summary>
		public int confirm(string orderNumber)
		{
			return IsPaid(orderNumber) ? 1 : 0;
		}

		/// <summary>
		/// Sends the order file to the lab: 0, refused (no service is reachable); onlinePay is left
		/// as given.
		/// </summary>
		public int send(string orderNumber, string fileName, ref bool onlinePay)
		{
			return 0;
		}
	}
}
