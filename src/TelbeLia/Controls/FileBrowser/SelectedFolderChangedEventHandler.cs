namespace TelbeLia.Controls.FileBrowser
{
	/// <summary>
	/// Handles FolderBrowser.SelectedFolderChanged.
	/// </summary>
	public delegate void SelectedFolderChangedEventHandler(object sender, SelectedFolderChangedEventArgs e);
}
