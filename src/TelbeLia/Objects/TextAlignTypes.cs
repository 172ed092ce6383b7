namespace TelbeLia.Objects
{
	/// <summary>
	/// Horizontal alignment of a text.
	/// </summary>
	public enum TextAlignTypes
	{
		TextAlignType_Left,
		TextAlignType_Center,
		TextAlignType_Right
	}
}
