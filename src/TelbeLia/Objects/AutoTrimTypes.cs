namespace TelbeLia.Objects
{
	/// <summary>
	/// How a picture is fitted into its frame.
	/// </summary>
	public enum AutoTrimTypes
	{
		NoTrim,
		OnlyIfBiggerThanSize,
		WhenRequred,
		AutoTrimmingOn,
		Fit,
		Fill,
		Cut,
		Enlarge
	}
}
