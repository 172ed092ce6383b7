namespace TelbeLia.Objects
{
	/// <summary>
	/// How the pages of an album type are printed.
	/// </summary>
	public enum PrintMethodTypes
	{
		PrintMethodPrintTemplate,
		PrintMethodCutTemplate
	}
}
