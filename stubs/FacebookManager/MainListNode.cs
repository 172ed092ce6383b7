// Stand-in for the Facebook photo service client (FacebookManager): a node (friend or album) of
// the main list.
namespace FacebookManager
{
	/// <summary>
	/// A friend or an album in the service's tree.
	/// </summary>
	public class MainListNode
	{
		protected string m_displayName = string.Empty;
		protected MainListNode m_parent = null;
		protected MainListNode[] m_childNodes = new MainListNode[0];
		protected ThumbnailData[] m_thumbnails = new ThumbnailData[0];
		protected string[] m_thumbnailsRefference = null;
		protected bool m_wasSubNodesRefferenceDataLoaded = false;

		/// <summary>The name shown for the node.</summary>
		public string DisplayName { get { return m_displayName; } }
		/// <summary>The parent node; null for the root.</summary>
		public MainListNode Parent { get { return m_parent; } }
		/// <summary>The sub-nodes read so far.</summary>
		public MainListNode[] ChildNodes { get { return m_childNodes; } }
		/// <summary>The album's thumbnails read so far.</summary>
		public ThumbnailData[] Thumbnails { get { return m_thumbnails; } }
		/// <summary>The ids of the album's pictures; null until the picture list was read.</summary>
		public string[] ThumbnailsRefference { get { return m_thumbnailsRefference; } }
		/// <summary>True once the sub-nodes were read.</summary>
		public bool WasSubNodesRefferenceDataLoaded { get { return m_wasSubNodesRefferenceDataLoaded; } }
	}
}
