/*
 * Holds one picture's path, names, URIs, label and pixel size, plus static helpers that vet a
 * picture file on disk and turn its file name into a short, valid, unique ".jpg" name.
 * CheckPictureFileState runs a fixed order of checks (leading-dot name, native name validation,
 * size) and returns the first state that matches. The two-argument AdjustPictureFileName takes the
 * file name from a path, cleans it with the one-argument AdjustPictureFileName, then makes it
 * unique with MakeUniqueName. The extension table, the first-time flag and ResourcesFolder are
 * static and shared by every instance, and the thumbnail paths are built from ResourcesFolder.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// class PictureFileData
	/// </summary>
	public class PictureFileData
	{
		protected bool m_isSharedFile = false;

		protected int m_imageWidth = 0;
		protected int m_imageHeight = 0;

		/// <summary>
		/// CharSet.Unicode makes the marshaller pass the path strings to the native library as
		/// UTF-16 wide strings.
		/// </summary>
		[DllImport("VCMPhotoLib.dll", CharSet = CharSet.Unicode)]
		private static extern bool VCMPhoto_GetImageFileDimensions(
												 string imagePath,
												 ref int byteDepth,
												 ref int w,
												 ref int h);

		[DllImport("VCMPhotoLib.dll", CharSet = CharSet.Unicode)]
		private static extern int VCMPhoto_GetImageFileType(string imagePath);

		[DllImport("VCMPhotoLib.dll", CharSet = CharSet.Unicode)]
		private static extern bool VCMPhoto_ValidateFileName(string fileName);
		/// <summary>
		/// The value is static, so setting it changes the folder used by all four thumbnail path
		/// properties for every caller.
		/// </summary>
		public static string ResourcesFolder
		{
			get { return m_resourcesFolder; }
			set { m_resourcesFolder = value; }
		}

		public string Path
		{
			get { return m_path; }
			set { m_path = value; }
		}
		public string AdjustedFileName
		{
			get { return m_adjustedFileName; }
			set { m_adjustedFileName = value; }
		}
		public bool IsSharedFile
		{
			get { return m_isSharedFile; }
			set { m_isSharedFile = value; }
		}
		public string ImageUri
		{
			get { return m_imageUri; }
			set { m_imageUri = value; }
		}
		public string ThumbnailUri
		{
			get { return m_thumbnailUri; }
			set { m_thumbnailUri = value; }
		}

		public int ImageHeight
		{
			get { return m_imageHeight; }
			set { m_imageHeight = value; }
		}

		public int ImageWidth
		{
			get { return m_imageWidth; }
			set { m_imageWidth = value; }
		}

		public string Id
		{
			get { return m_id; }
			set { m_id = value; }
		}
		public string Label
		{
			get { return m_label; }
			set { m_label = value; }
		}

		protected string m_path = string.Empty;
		protected string m_adjustedFileName = string.Empty;
		protected string m_id = string.Empty;
		protected string m_label = string.Empty;
		protected string m_imageUri = string.Empty;
		protected string m_thumbnailUri = string.Empty;

		public PictureFileData()
		{
			m_path = string.Empty;
			m_adjustedFileName = string.Empty;
			m_isSharedFile = false;
			m_id = string.Empty;
			m_label = string.Empty;
			m_imageUri = string.Empty;
			m_thumbnailUri = string.Empty;
			
			m_imageWidth = 0;
			m_imageHeight = 0;
		}
		/// <summary>
		/// CheckPictureFileExtention sorts this table in place on its first call so that
		/// Array.BinarySearch can run on it with the same comparer.
		/// </summary>
		private static string[] m_pictureFileExtentions = { ".bmp", ".jpg", ".jpeg", ".tif", ".tiff" };

		private static CaseInsensitiveComparer m_caseInsensitiveComparer = new CaseInsensitiveComparer(System.Globalization.CultureInfo.InvariantCulture);

		/// <summary>
		/// These are compared against the int returned by VCMPhoto_GetImageFileType, and only the
		/// Jpg value is checked below.
		/// </summary>
		private enum MT_FileTypes
		{	MT_FileType_None=0,
			MT_FileType_Jpg=3,
			MT_FileType_Tif=6,
			MT_FileType_Png=4,
			MT_FileType_Bmp=1
		}

		public enum PictureFileState
		{
			None = 0,
			ValidFile = 1,
			HugeFile = 2,
			MacFile = 3,
			IncorrectFile = 4,
			IncorrectName = 5
		}
		#region File States

		/// <summary>
		/// A file is huge only when it is strictly larger than 30 * 1024 * 1024 = 31,457,280 bytes.
		/// </summary>
		private static long MB = 1024 * 1024;
		private static long MAX_BYTE_NUMBER = 30 * MB; //30M
		private static string m_incorrectFileThumbnail = "incorrectFormatFile.jpg";
		private static string m_incorrectNameThumbnail = "incorrectName.jpg";
		private static string m_hugeFileThumbnail = "hugeFile.jpg";
		private static string m_macFileThumbnail = "macintoshFile.jpg";
		private static string m_resourcesFolder = string.Empty;

		/// <summary>
		/// With an empty ResourcesFolder, Path.Combine returns the bare thumbnail file name.
		/// </summary>
		public static string IncorrectFileThumbnail
		{
			get { return System.IO.Path.Combine(m_resourcesFolder, m_incorrectFileThumbnail); }
		}
		public static string IncorrectNameThumbnail
		{
			get { return System.IO.Path.Combine(m_resourcesFolder, m_incorrectNameThumbnail); }
		}
		public static string HugeFileThumbnail
		{
			get { return System.IO.Path.Combine(m_resourcesFolder, m_hugeFileThumbnail); }
		}
		public static string MacFileThumbnail
		{
			get { return System.IO.Path.Combine(m_resourcesFolder, m_macFileThumbnail); }
		}
		public static bool CheckPictureFileExtention(string path)
		{
			// The sort must use the same case-insensitive comparer as the search, or BinarySearch
			// may miss entries.
			if (m_firstTime)
			{
				m_firstTime = false;

				Array.Sort(m_pictureFileExtentions, 0, m_pictureFileExtentions.Length, m_caseInsensitiveComparer);

			}
			bool bResult = false;

			if (!string.IsNullOrEmpty(path))
			{
				string ext = string.Empty;
				// GetExtension keeps the dot, so "photo.JPG" gives ".JPG", which matches ".jpg". A
				// path with no extension gives an empty string and the result stays false.
				if (!string.IsNullOrEmpty(ext = System.IO.Path.GetExtension(path)))
				{
					bResult = (Array.BinarySearch(m_pictureFileExtentions, ext, m_caseInsensitiveComparer) >= 0);
				}
			}
			return bResult;
		}
		private static bool IsMacFile(string path)
		{
			bool bResult = false;
			string fileName = System.IO.Path.GetFileName(path);
			// This is reached only after File.Exists, so the name has at least one character. A
			// name such as "._photo.jpg" counts as a Mac file.
			bResult = fileName[0] == '.';
			return bResult;
		}
		private static bool IsHugeFile(string path)
		{
			bool bResult = false;
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
			bResult = fileInfo.Length > MAX_BYTE_NUMBER;
			return bResult;
		}
		private static bool IsIncorrectFile(string path)
		{
			bool bResult = false;
			int fileType = VCMPhoto_GetImageFileType(path);
			// Every native type code other than the Jpg value counts as incorrect, including the
			// Png, Bmp and Tif codes.
			bResult = fileType != (int)MT_FileTypes.MT_FileType_Jpg;
			return bResult;
		}
		private static bool IsIncorrectFileName(string path)
		{
			bool bResult = true;
			
			// The native call is tried up to five times, with a 50 ms pause after each exception.
			// If all five throw, bResult stays true, so the name is treated as incorrect after
			// about 250 ms.
			int count = 5;
			for (int i = 0; i < count; i++)
			{
				try
				{
					bResult = !VCMPhoto_ValidateFileName(path);
					break;
				}
				catch (Exception e)
				{
					string msg = e.Message;
					System.Threading.Thread.Sleep(50); //wait 50 ms
				}
			}
			return bResult;
		}
		/// <summary>
		/// A null, empty or missing path gives None. Otherwise the first matching check wins, in
		/// this order: MacFile, then IncorrectName, then HugeFile, and only then ValidFile. An
		/// exception from any check is reported through GeneralUtils.OnException and gives None.
		/// </summary>
		public static PictureFileState CheckPictureFileState(string path)
		{
			PictureFileState resultState = PictureFileState.None;

			try
			{
				if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
				{
					if (IsMacFile(path))
					{
						resultState = PictureFileState.MacFile;
					}
					else if (IsIncorrectFileName(path))
					{
						resultState = PictureFileState.IncorrectName;
					}
					else if (IsHugeFile(path))
					{
						resultState = PictureFileState.HugeFile;
					}
					else
					{
						resultState = PictureFileState.ValidFile;
					}
				}
			}
			catch (Exception e)
			{
				GeneralUtils.OnException(e);
				resultState = PictureFileState.None;
			}
			return resultState;
		}
		#endregion
		#region VALIDATION

		private static char DEFAULT_CHAR = '_';
		private static int FILE_NAME_WITHOUT_EXTENSION_MAX_LENGTH = 50;
		private static int MAX_LENGTH = 64;
		private static bool m_firstTime = true;
		private static string DEFAULT_EXTENTION = ".jpg";
		public static string DEFAULT_NAME = "mpImage.jpg";

		protected static List<char> m_invaldiFileNameChars = new List<char>(System.IO.Path.GetInvalidFileNameChars());

		/// <summary>
		/// Characters in the platform's invalid file name list are rejected first. Letters, digits,
		/// whitespace and punctuation are accepted, symbols are accepted except '=' and '%', and
		/// any other category is rejected.
		/// </summary>
		private static bool IsValidChar(char ch)
		{
			if (m_invaldiFileNameChars.Contains(ch))
				return false;
			if (char.IsLetterOrDigit(ch))
				return true;
			if (char.IsWhiteSpace(ch))
				return true;
			if (char.IsSymbol(ch))
				return ch != '='
						&& ch != '%';
			if (char.IsPunctuation(ch))
				return true;
			return false;
		}

		public static string ReplaseNonPrintableAndInvalindCharacters(string fileName)
		{
			string result = string.Empty;

			for (int i = 0; i < fileName.Length; i++)
			{
				// Each rejected character becomes '_', so "a=b%.jpg" becomes "a_b_.jpg".
				result += IsValidChar(fileName[i]) ? fileName[i] : DEFAULT_CHAR;
			}

			return result;
		}
		public static bool HasInvalideChar(string fileName)
		{
			bool bYes = false;

			for (int i = 0; i < fileName.Length; i++)
			{
				// The assignment inside the condition stores the result and stops at the first
				// invalid character. An empty name returns false.
				if (bYes = !IsValidChar(fileName[i]))
					break;
			}
			return bYes;
		}
		public static string FitFileName(string fileName)
		{
			// A base name longer than 50 characters is cut to the first 50 characters of fileName,
			// and the original extension is appended again.
			if (System.IO.Path.GetFileNameWithoutExtension(fileName).Length > FILE_NAME_WITHOUT_EXTENSION_MAX_LENGTH)
			{
				return fileName.Substring(0, FILE_NAME_WITHOUT_EXTENSION_MAX_LENGTH) + System.IO.Path.GetExtension(fileName);
			}
			return fileName;
		}
		/// <summary>
		/// function AdjustPictureFileName()
		/// </summary>
		public static string AdjustPictureFileName(string fileName)
		{
			string result = string.Empty;
			// Names of 64 or more characters, extension included, and names with any invalid
			// character fall back to DEFAULT_NAME. Any other name has its extension forced to
			// ".jpg", so "beach.png" becomes "beach.jpg" and "notes" becomes "notes.jpg".
			if (fileName.Length >= MAX_LENGTH)
			{
				result = DEFAULT_NAME;//"mpImage.jpg";
			}
			else if (HasInvalideChar(fileName))
			{
				result = DEFAULT_NAME;//"mpImage.jpg";
			}
			else
			{
				result = System.IO.Path.ChangeExtension(fileName, DEFAULT_EXTENTION);
			}
			return result;
		}

		public static string MakeUniqueName(string fileName, string[] existingNames)
		{
			string result = fileName;
			if (existingNames != null)
			{
				string name = System.IO.Path.GetFileNameWithoutExtension(fileName);
				string extention = System.IO.Path.GetExtension(fileName);
				// Array.Sort reorders the caller's array in place, because BinarySearch needs it
				// sorted under this comparer.
				Array.Sort(existingNames, m_caseInsensitiveComparer);
				int tag = 1;
				while (Array.BinarySearch(existingNames, result, m_caseInsensitiveComparer) >= 0)
				{
					// The format "_0000" puts a literal underscore before a four-digit number, so
					// a taken "beach.jpg" becomes "beach_0001.jpg", then "beach_0002.jpg", until
					// no existing name matches.
					result = System.String.Format("{0}{1:_0000}{2}", name, tag++, extention);
				}
			}
			return result;
		} 

		/// <summary>
		/// DEFAULT_NAME is added as a taken name, so a file that falls back to it gets
		/// "mpImage_0001.jpg" or higher. Only the trimmed file name part of path is used, and the
		/// copy keeps the caller's array from being sorted.
		/// </summary>
		public static string AdjustPictureFileName(string path, string[] existingNames)
		{
			string[] strAll = null;
			if (existingNames == null)
			{
				strAll = new string[] { DEFAULT_NAME };
			}
			else
			{
				strAll = new string[existingNames.Length + 1];
				strAll[0] = DEFAULT_NAME;
				Array.Copy(existingNames, 0, strAll, 1, existingNames.Length);
			}
			return MakeUniqueName(AdjustPictureFileName(System.IO.Path.GetFileName(path).Trim()), strAll);
		}
		#endregion VALIDATION
	}
}
