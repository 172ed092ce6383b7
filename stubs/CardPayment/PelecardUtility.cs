// Stand-in for the card-payment gateway (TelbeLia.Utilities.PelecardUtility). The gateway is not
// here: every payment is refused.
namespace TelbeLia.Utilities
{
	/// <summary>
	/// Pays an order by credit card through the gateway.
	/// </summary>
	public class PelecardUtility
	{
		private string m_termNo = string.Empty;

		/// <summary>
		/// The lab's terminal number at the gateway.
		/// </summary>
		public string TermNo
		{
			get { return m_termNo; }
			set { m_termNo = value; }
		}

		/// <summary>
		/// Charges the card. Rejected: the gateway is not here, so nothing is charged and the
		/// answer stays unpaid.
		/// </summary>
		public PayUtility.ReturnStatus Pay(PayUtility.OrderData order, PayUtility.AnswerData answer)
		{
			answer.OrderStatus = PayUtility.AnswerData.PayAnswerTypes.Rejected;
			return PayUtility.ReturnStatus.Rejected;
		}
	}
}
