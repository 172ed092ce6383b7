namespace TelbeLia.Objects
{
	/// <summary>
	/// The page border a margin text is anchored to.
	/// </summary>
	public enum AnchorTypes
	{
		AnchorPoint_LeftPageBorder,
		AnchorPoint_RightPageBorder,
		AnchorPoint_TopPageBorder,
		AnchorPoint_BottomPageBorder
	}
}
