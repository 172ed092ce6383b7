/*
 * Lists three resize modes with implicit values 0, 1, 2; StretchAll is default.
 */
namespace AlbumMaker.Utils
{
	public enum TSResizeType
	{		
		StretchAll,
		KeepImgProp,
		PlaceInCenter
	}
}
