namespace TelbeLia.Objects
{
	/// <summary>
	/// How the pages of an album are bound. The callers spell the two bindings of the album type
	/// dialog in several ways: single pages (first, middle and last page) are
	/// BindingMethodBySinglePage; spreads (BGp, middle and BGa pages), a new template set's
	/// default, are BindingMethodByCouple.
	/// </summary>
	public enum BindingMethodTypes
	{
		None,
		BindingMethodBySinglePage,
		BindingMethodByCouple,
		Add_Pages,
		BINDING_POST,
		Coveral,
		Embedded,
		Fill_The_Last_Page,
		HardCover,
		LayflatBook,
		OneSheetBinding,
		Perfect,
		SaddleStitch,
		SoftCover,
		Standard,
		Staple,
		TwoSheetBinding,
		WireBound,
		Default = BindingMethodByCouple,
		Paper = BindingMethodBySinglePage,
		Cloth = BindingMethodByCouple
	}
}
