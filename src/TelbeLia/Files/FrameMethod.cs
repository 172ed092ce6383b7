namespace TelbeLia.Files
{
	/// <summary>How a picture is fitted into its frame.</summary>
	public enum FrameMethod
	{
		None,
		SizeTrim
	}
}
