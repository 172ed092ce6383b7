// Stand-in for the user-side photo-sharing plug-in (PhotoShareUserSideSDK.dll): shares the
// pictures of a local folder, named in the plug-in's settings (PhotoShareUserSideSDK.dll.config),
// as folders and images with thumbnails. Log-in accepts the user named there.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using PhotoShareSDK;

namespace PhotoShareUserSideSDK
{
	/// <summary>
	/// Shares the pictures of the configured folder: its sub-folders are the shared folders, and
	/// an id is the path relative to it.
	/// </summary>
	public class LocalFolderShare : PhotoShare_UserSide
	{
		private const int THUMBNAIL_SIDE = 160;
		private static readonly string[] m_pictureExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".tif", ".tiff" };

		protected string m_root = null;

		/// <summary>
		/// Accepts the configured user when the configured folder exists. An empty userName gets
		/// the configured user's name.
		/// </summary>
		public override bool PhotoShare_LogIn(ref string userName)
		{
			m_root = null;
			KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(GetType().Assembly.Location).AppSettings.Settings;
			string user = settings["UserName"] != null ? settings["UserName"].Value : string.Empty;
			string folder = settings["PicturesFolder"] != null ? settings["PicturesFolder"].Value : string.Empty;
			if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(folder))
			{
				return false;
			}
			folder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), folder));
			if (!Directory.Exists(folder) ||
				!(string.IsNullOrEmpty(userName) || string.Equals(userName, user, StringComparison.OrdinalIgnoreCase)))
			{
				return false;
			}
			userName = user;
			m_root = folder.TrimEnd(Path.DirectorySeparatorChar);
			return true;
		}

		/// <summary>
		/// The sub-folders of the shared folder.
		/// </summary>
		public override List<PhotoShare_Folder> PhotoShare_GetFolders()
		{
			return PhotoShare_GetFolders(string.Empty);
		}

		/// <summary>
		/// The sub-folders of the folder rootId; none before log-in or for an unknown id.
		/// </summary>
		public override List<PhotoShare_Folder> PhotoShare_GetFolders(string rootId)
		{
			List<PhotoShare_Folder> folders = new List<PhotoShare_Folder>();
			string path = ResolveFolder(rootId);
			if (path != null)
			{
				string[] directories = Directory.GetDirectories(path);
				Array.Sort(directories, StringComparer.OrdinalIgnoreCase);
				foreach (string directory in directories)
				{
					folders.Add(new PhotoShare_Folder(MakeId(directory), Path.GetFileName(directory)));
				}
			}
			return folders;
		}

		/// <summary>
		/// The pictures at the top of the shared folder.
		/// </summary>
		public override List<PhotoShare_Image> PhotoShare_GetFiles()
		{
			return PhotoShare_GetFiles(string.Empty);
		}

		/// <summary>
		/// The pictures of the folder folderId, each with a thumbnail made for it; none before
		/// log-in or for an unknown id. Files that are not readable pictures are left out.
		/// </summary>
		public override List<PhotoShare_Image> PhotoShare_GetFiles(string folderId)
		{
			List<PhotoShare_Image> images = new List<PhotoShare_Image>();
			string path = ResolveFolder(folderId);
			if (path != null)
			{
				string[] files = Directory.GetFiles(path);
				Array.Sort(files, StringComparer.OrdinalIgnoreCase);
				foreach (string file in files)
				{
					if (Array.IndexOf(m_pictureExtensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
					{
						PhotoShare_Image image = MakeImage(file);
						if (image != null)
						{
							images.Add(image);
						}
					}
				}
			}
			return images;
		}

		/// <summary>
		/// The full path of the folder with the id, or null when not logged in or outside the share.
		/// </summary>
		private string ResolveFolder(string id)
		{
			if (m_root == null)
			{
				return null;
			}
			string path = Path.GetFullPath(Path.Combine(m_root, id ?? string.Empty)).TrimEnd(Path.DirectorySeparatorChar);
			bool inside = path == m_root || path.StartsWith(m_root + Path.DirectorySeparatorChar, StringComparison.Ordinal);
			return inside && Directory.Exists(path) ? path : null;
		}

		private string MakeId(string path)
		{
			return path.Substring(m_root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
		}

		/// <summary>
		/// The picture at path with its size and a thumbnail (in the temp folder, made again when
		/// the picture is newer); null when it can't be read as a picture.
		/// </summary>
		private PhotoShare_Image MakeImage(string path)
		{
			try
			{
				string thumbnailPath = Path.Combine(Path.GetTempPath(), "PhotoShareThumbnails", HashName(path) + ".jpg");
				int width, height;
				using (Image picture = Image.FromFile(path))
				{
					width = picture.Width;
					height = picture.Height;
					if (!File.Exists(thumbnailPath) || File.GetLastWriteTimeUtc(thumbnailPath) < File.GetLastWriteTimeUtc(path))
					{
						double scale = Math.Min(1.0, (double)THUMBNAIL_SIDE / Math.Max(width, height));
						Directory.CreateDirectory(Path.GetDirectoryName(thumbnailPath));
						using (Bitmap thumbnail = new Bitmap(picture, Math.Max(1, (int)(width * scale)), Math.Max(1, (int)(height * scale))))
						{
							thumbnail.Save(thumbnailPath, ImageFormat.Jpeg);
						}
					}
				}
				return new PhotoShare_Image(MakeId(path), Path.GetFileName(path), new Uri(path).AbsoluteUri,
					new Uri(thumbnailPath).AbsoluteUri, width, height);
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static string HashName(string path)
		{
			using (SHA1 sha = SHA1.Create())
			{
				return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(path))).Replace("-", string.Empty);
			}
		}
	}
}
