namespace TelbeLia.Objects
{
	/// <summary>
	/// Text ids of error messages that the code names rather than numbers, looked up through
	/// ApplicationTexts in a range of their own.
	/// </summary>
	public enum ExceptionsTextID
	{
		AddElementFailure = 91001
	}
}
