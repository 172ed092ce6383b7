// Stand-in for the lab-side photo-sharing plug-in (PhotoShareLabSideSDK.dll): gives the pictures
// of a local folder, named in the plug-in's settings (PhotoShareLabSideSDK.dll.config), by the ids
// the user-side plug-in gave them (the path relative to that folder).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using PhotoShareSDK;

namespace PhotoShareLabSideSDK
{
	/// <summary>
	/// The pictures of the configured folder by their ids.
	/// </summary>
	public class LabFolderShare : PhotoShare_LabSide
	{
		/// <summary>
		/// The picture with the id fileId; null when the folder has no such picture.
		/// </summary>
		public override PhotoShare_Image PhotoShare_GetFile(string fileId)
		{
			KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
			if (settings["PicturesFolder"] == null || string.IsNullOrEmpty(fileId))
			{
				return null;
			}
			string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), settings["PicturesFolder"].Value));
			string path = Path.GetFullPath(Path.Combine(root, fileId));
			if (!path.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(path))
			{
				return null;
			}
			try
			{
				using (Image picture = Image.FromFile(path))
				{
					string uri = new Uri(path).AbsoluteUri;
					return new PhotoShare_Image(fileId, Path.GetFileName(path), uri, uri, picture.Width, picture.Height);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The pictures with the ids fileIds that the folder has.
		/// </summary>
		public override List<PhotoShare_Image> PhotoShare_GetFiles(string[] fileIds)
		{
			List<PhotoShare_Image> images = new List<PhotoShare_Image>();
			foreach (string fileId in fileIds)
			{
				PhotoShare_Image image = PhotoShare_GetFile(fileId);
				if (image != null)
				{
					images.Add(image);
				}
			}
			return images;
		}
	}
}
