namespace TelbeLia.Utilities
{
	/// <summary>
	/// A shared folder: its share name, its local path (for a share of this machine) and where
	/// it is.
	/// </summary>
	public class Share
	{
		private string m_name;
		private string m_path;
		private ShareType m_shareType;

		internal Share(string name, string path, ShareType shareType)
		{
			m_name = name;
			m_path = path;
			m_shareType = shareType;
		}

		/// <summary>The share name.</summary>
		internal string Name
		{
			get { return m_name; }
		}
		/// <summary>The shared folder on this machine; null for a share of another machine.</summary>
		internal string Path
		{
			get { return m_path; }
		}
		/// <summary>Whether the share is of this machine or of another one.</summary>
		public ShareType ShareType
		{
			get { return m_shareType; }
		}
	}
}
