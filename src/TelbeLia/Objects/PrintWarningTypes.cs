namespace TelbeLia.Objects
{
	/// <summary>
	/// The print quality warning of a picture or text.
	/// </summary>
	public enum PrintWarningTypes
	{
		NoWarning,
		MinorResolution,
		CriticalResolution,
		ColorSpace,
		Cut,
		Unknown
	}
}
