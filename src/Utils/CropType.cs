/*
 * Enumerates nine crop actions numbered one to nine, so default zero matches no member.
 */
namespace AlbumMaker.Utils
{
	public enum CropType
	{
		ZoomIn = 1,
		ZoomOut = 2,
		MoveDown = 3,
		MoveLeft = 4,
		MoveRight = 5,
		MoveUp = 6,
		UndoZoom = 7,
		UndoMove = 8,
		None = 9
	}	
}
