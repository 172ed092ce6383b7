// Stand-in for the Facebook photo service client (FacebookManager): the manager that signs in and
// feeds the friends/albums tree and the thumbnails. Facebook can't be reached from here, so the
// sign-in fails and the manager never runs.
using System;

namespace FacebookManager
{
	/// <summary>
	/// Runs a main-list manager that signs in to the service and reports its nodes and thumbnails.
	/// </summary>
	public class ListViewExManager
	{
		/// <summary>
		/// Called when a node of the main list was updated.
		/// </summary>
		public delegate void NodeUpdateHandler(MainListNode node);

		/// <summary>
		/// Called when thumbnails of the current node were listed.
		/// </summary>
		public delegate void ThumbnailUpdateHandler(ThumbnailData[] thumbnails);

		/// <summary>
		/// Raised when a node of the main list was updated.
		/// </summary>
		public event NodeUpdateHandler MainListUpdated;

		/// <summary>
		/// Raised when thumbnails of the current node were listed.
		/// </summary>
		public event ThumbnailUpdateHandler ThumbnailListUpdated;

		protected FaceBookMainListManager m_mainListManager = null;
		protected MainListNode m_currentNode = null;

		/// <summary>
		/// True while a main-list manager is signed in and running.
		/// </summary>
		public bool IsRunning
		{
			get { return m_mainListManager != null; }
		}

		/// <summary>
		/// Stops the running manager and starts one of managerType, which runs only when it signs in.
		/// </summary>
		public void SwitchMainListManager(Type managerType)
		{
			StopManager();
			FaceBookMainListManager manager = (FaceBookMainListManager)Activator.CreateInstance(managerType);
			if (manager.LogIn())
			{
				m_mainListManager = manager;
			}
		}

		/// <summary>
		/// Makes node the one whose sub-nodes and thumbnails are read next.
		/// </summary>
		public void SetCurentMainListNode(MainListNode node)
		{
			m_currentNode = node;
		}

		/// <summary>
		/// Stops the running manager.
		/// </summary>
		public void StopManager()
		{
			m_mainListManager = null;
			m_currentNode = null;
		}
	}
}
