// Stand-in for the Flash preview builder (TelbeLia.Utilities.AlbumFlashPreview), an external program
// that turns an album into a Flash preview. The builder is not here: no preview is made.
namespace TelbeLia.Utilities
{
	/// <summary>
	/// Builds an album's Flash preview.
	/// </summary>
	public class AlbumFlashPreview
	{
		/// <summary>
		/// Builds the preview of the album in albumFolder. False with an empty message: the builder
		/// is not here, so nothing is made and nothing is shown.
		/// </summary>
		public static bool RunAlbumFlashPreview(string albumFolder, string previewExeFolder, string exeFilePath, bool run, bool isLabUser, ref string message)
		{
			message = string.Empty;
			return false;
		}
	}
}
