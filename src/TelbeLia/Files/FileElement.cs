namespace TelbeLia.Files
{
	/// <summary>
	/// Base of the element kinds that a page template file holds.
	/// </summary>
	public abstract class FileElement : TmplFileElement
	{
	}
}
