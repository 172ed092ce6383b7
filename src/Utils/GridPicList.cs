namespace AlbumMaker.Utils
{
	/// <summary>
	/// The picture grid of the thumbnail lists: how a list fits its cells to its width.
	/// </summary>
	public static class GridPicList
	{
		/// <summary>
		/// UseColumns (0, the default) keeps the column count and fits the cells to the width;
		/// UseRows keeps the row count and fits the cells to the height.
		/// </summary>
		public enum HResizeMethodEnum
		{
			UseColumns = 0,
			UseRows = 1
		}
	}
}
