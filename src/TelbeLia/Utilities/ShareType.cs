namespace TelbeLia.Utilities
{
	/// <summary>
	/// Where a shared folder is.
	/// </summary>
	public enum ShareType
	{
		/// <summary>A folder of this machine that it shares.</summary>
		LocalFolder,
		/// <summary>A share of another machine.</summary>
		NetworkShare
	}
}
