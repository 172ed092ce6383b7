namespace TelbeLia.Objects
{
	/// <summary>
	/// Whether an order was paid.
	/// </summary>
	public enum PaymentStatusTypes
	{
		NotPaid,
		Paid,
		ZeroPriced
	}
}
