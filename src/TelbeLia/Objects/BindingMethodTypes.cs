namespace TelbeLia.Objects
{
	/// <summary>
	/// How the pages of an album are bound.
	/// </summary>
	public enum BindingMethodTypes
	{
		None,
		Default,
		BindingMethodBySinglePage,
		BindingMethodByCouple,
		Paper,
		Cloth,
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
		WireBound
	}
}
