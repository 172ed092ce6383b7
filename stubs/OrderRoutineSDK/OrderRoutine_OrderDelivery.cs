// Stand-in for the ordering service's types (OrderRoutineSDK): how an order reaches the lab.
namespace OrderRoutineSDK
{
	/// <summary>
	/// Whether the order is uploaded or handed over at once.
	/// </summary>
	public enum OrderRoutine_OrderDelivery
	{
		Immediate,
		Upload
	}
}
