/*
 * Lists four display kinds; None is zero, making it the default value.
 */
namespace AlbumMaker.Utils
{
	public enum DisplayTypes 
	{
		None = 0,
		Album = 1,
		TemplateSet = 2,
		Catagory = 3
	}	
}
