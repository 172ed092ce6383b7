namespace TelbeLia.Objects
{
	/// <summary>
	/// The colour correction an order asks for.
	/// </summary>
	public enum ColorCorrectTypes
	{
		None,
		OPerform,
		Always
	}
}
