namespace TelbeLia.Files
{
	/// <summary>
	/// What the user may do with a page template or one of its elements. The callers spell the
	/// value of a normal editable page in several ways: each of these spellings is Editable.
	/// </summary>
	public enum EditTypes
	{
		Editable,
		ActionsDisabled,
		DontEdit,
		EditNotAllowed,
		FileDisabled,
		Fixed,
		FixedMaskType,
		FullyRestrict,
		Half_access,
		Hardware_crop,
		Hidden,
		ImageAndText,
		ImageDxD,
		ImageMaskEdit,
		Locked,
		MultipleBg,
		No_access,
		ProLayoutEditable,
		ReadOnly,
		StrongReadonly,
		Template,
		UserProtected,
		WeakReadonly,
		pageEditForbidden,
		pageEditForbiddenAddDelete,
		All = Editable,
		Full_access = Editable,
		Multiple = Editable,
		Photo = Editable,
		RemovableEditable = Editable,
		Simple = Editable,
		SinglePic = Editable,
		Tool = Editable
	}
}
