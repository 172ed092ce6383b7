namespace TelbeLia.Objects
{
	/// <summary>
	/// The kind of printable cover of an album type.
	/// </summary>
	public enum EditableCoverTypes
	{
		NONEDITABLE,
		SpiralBinding,
		CoverWithDynamicSpine,
		EditableMultiCover,
		EditableSaddleStitchCover,
		Both,
		EnDyn,
		Fold_Dynamic,
		Hard_Cover_Dynamic,
		EditableFrontCover,
		FullyEditableCover,
		OneEditablePageCover,
		TwoEditablePagesCover,
		FourEditablePagesCover,
		CoverFromThreePages,
		SpreadCoverWithExternalImage,
		WrapAround
	}
}
