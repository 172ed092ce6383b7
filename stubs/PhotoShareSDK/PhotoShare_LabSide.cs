// Stand-in for the photo-sharing SDK (PhotoShareSDK): the base class of the lab-side plug-in
// (PhotoShareLabSideSDK.dll), which the program loads from its own folder when there is one.
using System.Collections.Generic;

namespace PhotoShareSDK
{
	/// <summary>
	/// The lab side of a photo-sharing service: the pictures of an order by their ids.
	/// </summary>
	public abstract class PhotoShare_LabSide
	{
		/// <summary>
		/// The picture with the id fileId.
		/// </summary>
		public abstract PhotoShare_Image PhotoShare_GetFile(string fileId);

		/// <summary>
		/// The pictures with the ids fileIds.
		/// </summary>
		public abstract List<PhotoShare_Image> PhotoShare_GetFiles(string[] fileIds);
	}
}
