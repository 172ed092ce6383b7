using System;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The payment page address of an order: the customer number in place of {AFFILIATE_ID} and
	/// the order number in place of {ORDER_ID}.
	/// </summary>
	public static class OrderIdFormatUtil
	{
		private const string ORDER_ID_TOKEN = "{ORDER_ID}";

		/// <summary>
		/// url with the customer and order numbers in place of its tokens.
		/// </summary>
		public static string ApplyOrderIdFormat(string url, string customerNumber, string orderNumber)
		{
			url = AffiliateIdUtil.ApplyAffiliateId(url, customerNumber);
			if (string.IsNullOrEmpty(url))
				return url;
			return url.Replace(ORDER_ID_TOKEN, Uri.EscapeDataString(orderNumber ?? string.Empty));
		}
	}
}
