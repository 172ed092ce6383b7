namespace TelbeLia.Objects
{
	/// <summary>
	/// How an order is paid.
	/// </summary>
	public enum PaymentTypes
	{
		None,
		CreditCard,
		CREDIT_IN_PAYMENT,
		Phone,
		Offline,
		Online,
		OrderRoutineSDK,
		PaymentsCenter,
		CashOnDelivery,
		ShopPaidComputerSigned
	}
}
