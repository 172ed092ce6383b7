namespace TelbeLia.Objects
{
	/// <summary>
	/// Where an order stands at the lab.
	/// </summary>
	public enum OrderStatusTypes
	{
		None,
		OnSite
	}
}
