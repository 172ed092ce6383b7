// Stand-in for the card-payment gateway's data (TelbeLia.Utilities.PayUtility): the order handed
// to the gateway and its answer. The gateway itself is PelecardUtility beside this file.
using System;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The card payment's order, answer and result.
	/// </summary>
	public class PayUtility
	{
		/// <summary>
		/// The result of a payment call.
		/// </summary>
		public enum ReturnStatus
		{
			Successful,
			NotSuccessful,
			Rejected
		}

		/// <summary>
		/// The payment asked of the gateway.
		/// </summary>
		public class OrderData
		{
			/// <summary>The amount to charge.</summary>
			public double Amount;
			/// <summary>The card's number.</summary>
			public string CreditCardNumber;
			/// <summary>The card's expiry, MMyy.</summary>
			public string CreditCardDateMMYY;
			/// <summary>The order's details (its number).</summary>
			public string Details;
			/// <summary>The gateway's currency code.</summary>
			public string Currency;
		}

		/// <summary>
		/// The gateway's answer.
		/// </summary>
		public class AnswerData
		{
			/// <summary>
			/// What the gateway answered.
			/// </summary>
			public enum PayAnswerTypes
			{
				Success,
				Verify,
				Rejected
			}

			/// <summary>The answer.</summary>
			public PayAnswerTypes OrderStatus = PayAnswerTypes.Rejected;
			/// <summary>The gateway's status code.</summary>
			public string OrderStatusCode = string.Empty;
			/// <summary>When the gateway answered.</summary>
			public DateTime OrderDate = DateTime.Now;
		}
	}
}
