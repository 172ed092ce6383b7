namespace TelbeLia.Objects
{
	/// <summary>
	/// The unit of sizes: centimeters or inches as shown to the user, pixels as the lab jobs hold them.
	/// </summary>
	public enum UnitTypes
	{
		Centimeters,
		Inches,
		Pixel
	}
}
