namespace TelbeLia.Objects
{
	/// <summary>
	/// The kind of a single template file.
	/// </summary>
	public enum TemplateSingleTypes
	{
		Prototype,
		FRAME
	}
}
