using System;

namespace TelbeLia.Controls.FileBrowser
{
	/// <summary>
	/// Data of FolderBrowser.SelectedFolderChanged: the folder now selected.
	/// </summary>
	public class SelectedFolderChangedEventArgs : EventArgs
	{
		private readonly ShellItem m_item;

		/// <summary>
		/// Creates the data for the selected item.
		/// </summary>
		public SelectedFolderChangedEventArgs(ShellItem item)
		{
			m_item = item;
		}

		/// <summary>
		/// The folder now selected.
		/// </summary>
		public ShellItem Item
		{
			get { return m_item; }
		}

		/// <summary>
		/// The full path of the folder now selected.
		/// </summary>
		public string Path
		{
			get { return m_item.Path; }
		}
	}
}
