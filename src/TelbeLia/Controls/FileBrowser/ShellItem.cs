namespace TelbeLia.Controls.FileBrowser
{
	/// <summary>
	/// A folder shown in the FolderBrowser tree.
	/// </summary>
	public class ShellItem
	{
		private readonly string m_path;

		/// <summary>
		/// Creates the item of the folder at path.
		/// </summary>
		internal ShellItem(string path)
		{
			m_path = path;
		}

		/// <summary>
		/// The full path of the folder.
		/// </summary>
		public string Path
		{
			get { return m_path; }
		}
	}
}
