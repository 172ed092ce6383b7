// Stand-in for the photo-sharing SDK (PhotoShareSDK): a shared folder.
namespace PhotoShareSDK
{
	/// <summary>
	/// A folder of shared pictures.
	/// </summary>
	public class PhotoShare_Folder
	{
		protected string m_id;
		protected string m_label;

		/// <summary>
		/// Makes a folder with the plug-in's id for it and the name shown.
		/// </summary>
		public PhotoShare_Folder(string id, string label)
		{
			m_id = id;
			m_label = label;
		}

		/// <summary>The plug-in's id of the folder.</summary>
		public string Id { get { return m_id; } }
		/// <summary>The name shown.</summary>
		public string Label { get { return m_label; } }
	}
}
