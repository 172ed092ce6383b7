// Stand-in for the photo-sharing SDK (PhotoShareSDK): the base class of the user-side plug-in
// (PhotoShareUserSideSDK.dll), which the program loads from its own folder.
using System.Collections.Generic;

namespace PhotoShareSDK
{
	/// <summary>
	/// The user side of a photo-sharing service: log-in, and the shared folders and pictures.
	/// </summary>
	public abstract class PhotoShare_UserSide
	{
		/// <summary>
		/// Logs the user in. An empty userName asks for the account's name, which is returned.
		/// </summary>
		public abstract bool PhotoShare_LogIn(ref string userName);

		/// <summary>
		/// The folders at the top of the share.
		/// </summary>
		public abstract List<PhotoShare_Folder> PhotoShare_GetFolders();

		/// <summary>
		/// The folders inside the folder rootId.
		/// </summary>
		public abstract List<PhotoShare_Folder> PhotoShare_GetFolders(string rootId);

		/// <summary>
		/// The pictures at the top of the share.
		/// </summary>
		public abstract List<PhotoShare_Image> PhotoShare_GetFiles();

		/// <summary>
		/// The pictures in the folder folderId.
		/// </summary>
		public abstract List<PhotoShare_Image> PhotoShare_GetFiles(string folderId);
	}
}
