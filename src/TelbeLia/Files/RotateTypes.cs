namespace TelbeLia.Files
{
	/// <summary>A rotation in quarter turns.</summary>
	public enum RotateTypes
	{
		NonRotate,
		Rotate90,
		Rotate180,
		Rotate270
	}
}
