namespace TelbeLia.Controls.FileBrowser
{
	/// <summary>
	/// The special folders a FolderBrowser can start from.
	/// </summary>
	public enum SpecialFolders
	{
		/// <summary>
		/// The user's desktop folder.
		/// </summary>
		Desktop
	}
}
