/*
 * Enumerates six toolbar kinds with explicit values from zero through five.
 */
namespace AlbumMaker.Utils
{
	public enum ToolbarType {
		Left = 0, 
		Bottom = 1, 
		PagesImages = 2,
		Text = 3,
		Crop = 4,
		NewSend=5
	}
}
