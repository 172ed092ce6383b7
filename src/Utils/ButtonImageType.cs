/*
 * Enumerates four button image states, numbered explicitly from zero through three.
 */
namespace AlbumMaker.Utils
{
	public enum ButtonImageType
	{
		Normal = 0,
		Click = 1,
		Move = 2,
		Disabled = 3
	}

}
