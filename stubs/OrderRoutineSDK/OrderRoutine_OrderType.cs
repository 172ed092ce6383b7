// Stand-in for the ordering service's types (OrderRoutineSDK): the package an order is sent as.
namespace OrderRoutineSDK
{
	/// <summary>
	/// How the order package is built for the ordering service.
	/// </summary>
	public enum OrderRoutine_OrderType
	{
		Zipped,
		Internet
	}
}
