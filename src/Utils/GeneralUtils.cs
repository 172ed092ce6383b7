/*
 * Static helpers shared by the album editor: they resolve on-disk folders and package files for
 * album and template-set pages, classify pages by binding and editable-cover settings, rename and
 * reorder page folders, gather and check album pictures, and drive image-correction dialogs,
 * reports, order packaging and payment. Most methods read state from a CommonData instance, whose
 * DisplayType decides whether Page1 and page indices refer to AlbumOrderData pages or to the
 * loaded template set. The folder layout ties them together: every page lives in <base>\<order
 * number or set name>\<page name>\<page name> plus PCK_EXT, so renaming a page means renaming both
 * its folder and the package file inside it. The page-type helpers expect covers and inside covers
 * at fixed positions around the middle pages. The class keeps a little static state: colour and
 * material lists, a reused colour dialog, a cached invalid-character list and a shared comparer.
 */
namespace AlbumMaker.Utils
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Globalization;
	using System.Reflection;

	using AlbumMaker.Dialogs;

	using TelbeLia;
	using TelbeLia.Database;
	using TelbeLia.Objects;
	using TelbeLia.Controls;
	using TelbeLia.Files;
	using TelbeLia.HaspUtil;
	using TelbeLia.Utilities;

	/// <summary>
	/// Only static members are used; the public constructor creates an object with no state of its
	/// own.
	/// </summary>
	public class GeneralUtils
	{
		/// <summary>
		/// The kind of album image whose usage is counted.
		/// </summary>
		public enum AlbumImageType
		{
			Image = 1
		}

		/// <summary>
		/// Where an image is used: as a picture instance on a page.
		/// </summary>
		public enum ImageUsage
		{
			PageInstance = 1
		}
	
		/// <summary>
		/// Colors() and Materials() return these same list instances, so anything added through
		/// them is seen by every caller.
		/// </summary>
		private static StringList m_sColors = new StringList();
		private static StringList m_sMaterials = new StringList();

		/// <summary>
		/// File name of the page preview image kept in each page folder; the GetSamplePath
		/// overloads join it to a page folder.
		/// </summary>
		public static string SAMPLE_FILE_NAME = "SampleImage.jpg";

		/// <summary>
		/// Pixel layout for CreateExternalCoverPreview: a 636x353 canvas, a 200x200 thumbnail box
		/// 75 from the right edge (left edge for right-to-left albums) and 100 from the top, detail
		/// text 100 from the side at 150 from the top, and a caption 150 from the side at 35 from
		/// the top.
		/// </summary>
		private const string EXTERLAL_COVER_PREVIEW_BACK_RTL = "CoverPreviewBackRtl.jpg";
		private const string EXTERLAL_COVER_PREVIEW_BACK_LTR = "CoverPreviewBackLtr.jpg";
		private const int    EXTERLAL_COVER_PREVIEW_WIDTH = 636;
		private const int    EXTERLAL_COVER_PREVIEW_HEIGHT = 353;
		private const int    EXTERLAL_COVER_THUMBNAIL_WIDTH = 200;
		private const int    EXTERLAL_COVER_THUMBNAIL_HEIGHT = 200;
		private const int    EXTERLAL_COVER_THUMBNAIL_RIGHT = 75;
		private const int    EXTERLAL_COVER_THUMBNAIL_CY = 100;
		private const int    EXTERLAL_COVER_TEXT_LEFT = 100;
		private const int    EXTERLAL_COVER_TEXT_CY = 150;
		private const int    EXTERLAL_COVER_CAPTION_LEFT = 150;
		private const int    EXTERLAL_COVER_CAPTION_CY = 35;

		/// <summary>
		/// Created on first use by SelectColor and kept for the life of the process, so the dialog
		/// keeps its last state between calls.
		/// </summary>
		private static ColorSelectionDlg m_colorSelectionDlg = null;

		/// <summary>
		/// Fallback page shown in the embedded browser by StartInternetPayment when the external
		/// browser is used and no AttentionScreen file is found in the language folder.
		/// </summary>
		private const string m_attentionHtmlText = 
			"<html>" +
			"<head>" +
			"<meta http-equiv=\"Content-Language\" content=\"en-us\">" +
			"<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1252\">" +
			"<title>Attention Please</title>" +
			"<style type=\"text/css\">" +
			".style1" +
			"{font-size: xx-large;" +
			"color: #333333;" +
			"font-weight: bold;" +
			"}" +
			".style2" +
			"{color: #333333;" +
			"font-weight: bold;" +
			"}" +
			"</style>" +
			"</head>" +

			"<body style=\"background-color: #F0F0F0\">" +

			"<font face=\"Arial\" size=\"7\">" +
			"<p align=\"center\" class=\"style1\">Attention Please.</p>" +
			"</font>" +

			"<font face=\"Arial\" size=\"6\">" +
			"<p align=\"center\" class=\"style2\">Right now you are in the middle of the payment process workflow.</p>" +
			"<p align=\"center\" class=\"style2\">Please fill in the form in your browser.</p>" +
			"<p align=\"center\" class=\"style2\">Once you finished, please close the browser and press the arrow to continue.</p>" +
			"</font>" +

			"</body>" +
			"</html>" +
			"</html>";


		// Methods

		public GeneralUtils()
		{
		}

		/// <summary>
		/// Returns the shared static list itself, not a copy.
		/// </summary>
		public static ArrayList Colors()
		{
			return m_sColors;
		}
		public static ArrayList Materials()
		{
			return m_sMaterials;
		}

		// Writes a text into a temporary file
		public static string CreateTxtMessageTempFile(string message)
		{
			// The temp file is created first; on any write failure the method returns an empty
			// string instead of its name.
			string fileName = Path.GetTempFileName();
			StreamWriter file = null;
			try
			{
				// Overwrites the file as UTF-16 (Encoding.Unicode) and writes the text as is,
				// without adding a line break.
				file = new StreamWriter(fileName, false, Encoding.Unicode);
				file.Write(message);
			}
			catch
			{
				fileName = string.Empty;
			}
			finally
			{
				// Closing in finally releases the handle even when Write throws.
				if (file != null) file.Close();
			}
			return fileName;
		}

		// Display a text in a Notepad instance
		public static void ShowTxtMessage(string message)
		{
			// Writes the message to a temp file and opens it in notepad through the shell; every
			// error, including a failed write, is swallowed and then nothing is shown.
			try
			{
				string fileName = CreateTxtMessageTempFile(message);
				if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
				{
					Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "notepad.exe", fileName , null, 1);
				}
			}
			catch
			{
			}
		}

		// Validates a path for recurring file names
		public static bool ValidateFolderFiles(string ValidatePath, string ExcludePath, out Dictionary<string, string[]> RepeatingFiles)
		{
			// Wraps the single excluded folder name in an array for the main overload.
			return ValidateFolderFiles(ValidatePath, new string[] { ExcludePath }, out RepeatingFiles);
		}
		/// <summary>
		/// Returns true when no file name occurs more than once; RepeatingFiles then holds each
		/// repeated lower-cased name with all its full paths. A missing folder counts as valid with
		/// an empty dictionary. Example: a\p.jpg and a\sub\P.JPG share the key "p.jpg", so the
		/// result is false and that key maps to both paths.
		/// </summary>
		public static bool ValidateFolderFiles(string ValidatePath, string[] ExcludePath, out Dictionary<string, string[]> RepeatingFiles)
		{
			RepeatingFiles = new Dictionary<string,string[]>();
			if (Directory.Exists(ValidatePath) == false)
				return true;
			// Subfolders are always included here, and any folder whose path below ValidatePath
			// has a segment equal to an excluded name is skipped.
			Dictionary<string, List<string>> List = ArrangeFiles(ValidatePath, true, ExcludePath);
			foreach(KeyValuePair<string, List<string>> e in List)
				if (e.Value.Count > 1)
					RepeatingFiles.Add(e.Key, e.Value.ToArray());
			return RepeatingFiles.Count == 0;
		}

		// Validates a path for recurring file names. 
		// Retuens a readable string message in case fiels are recurring
		public static string ValidateFolderFiles(string ValidatePath, string ExcludePath)
		{
			return ValidateFolderFiles(ValidatePath, new string[] { ExcludePath });
		}
		/// <summary>
		/// Turns the repeats into text: for each name, a header line in brackets made from
		/// localized text 4546 and the name, then one line per full path. An empty string means no
		/// repeats.
		/// </summary>
		public static string ValidateFolderFiles(string ValidatePath, string[] ExcludePaths)
		{
			Dictionary<string, string[]> RepeatingFiles;
			bool bSucc = ValidateFolderFiles(ValidatePath, ExcludePaths, out RepeatingFiles);
			if (bSucc == true)
				return String.Empty;

			string RepeatingMsg = String.Empty;
			foreach(KeyValuePair<string, string[]> e in RepeatingFiles)
			{
				RepeatingMsg += "\r\n[" + ApplicationTexts.Global.Text(4546) + " " + e.Key + "]\r\n";
				for (int i = 0; i < e.Value.Length; i++)
					RepeatingMsg += e.Value[i] + "\r\n";
			}
			return RepeatingMsg;
		}

		// Validates a path for recurring file names. 
		// Retuens true on success
		// "duplicateItems" string message in case files are recurring
		public static bool ValidateFolderFiles(string validatePath, string excludePath, ref string duplicateItems)
		{
			// The assignment inside the call both fills duplicateItems and tests it, so the ref
			// argument is overwritten on every call.
			return string.IsNullOrEmpty(duplicateItems = ValidateFolderFiles(validatePath, excludePath));
		}

		// Validates a path for recurring file names. 
		// Retuens true on success
		// "duplicateItems" string message in case files are recurring
		public static bool ValidateFolderFiles(string validatePath, ref string duplicateItems)
		{
			// Passes string.Empty as the exclude name; ArrangeFiles compares it with path
			// segments, which RemoveEmptyEntries never makes empty, so no folder is excluded.
			return string.IsNullOrEmpty(duplicateItems = ValidateFolderFiles(validatePath, string.Empty));
		}

		// Arranges all files in a folder tree/subtree
		public static Dictionary<string, List<string>> ArrangeFiles(string PathToArrange, bool IncludeSubFolders)
		{
			// Groups the files of a folder tree by lower-cased file name, each key mapping to
			// every full path where that name occurs.
			return ArrangeFiles(PathToArrange, IncludeSubFolders, string.Empty, null);
		}
		public static Dictionary<string, List<string>> ArrangeFiles(string PathToArrange, bool IncludeSubFolders, string FilterPath)
		{
			// A null or empty filter becomes an empty array, so no folder is skipped.
			string[] FilterPathArr = null;
			if (FilterPath == null || FilterPath == String.Empty)
				FilterPathArr = new string[]{};
			else
				FilterPathArr = new string[]{ FilterPath };
			return ArrangeFiles(PathToArrange, IncludeSubFolders, FilterPathArr);
		}
		public static Dictionary<string, List<string>> ArrangeFiles(string PathToArrange, bool IncludeSubFolders, string[] FilterPathArr)
		{
			return ArrangeFiles(PathToArrange, IncludeSubFolders, FilterPathArr, null);
		}
		public static Dictionary<string, List<string>> ArrangeFiles(string PathToArrange, bool IncludeSubFolders, string FilterPath, Dictionary<string, List<string>> OldFileList)
		{
			string[] FilterPathArr = null;
			if (FilterPath == null || FilterPath == String.Empty)
				FilterPathArr = new string[]{};
			else
				FilterPathArr = new string[]{ FilterPath };
			return ArrangeFiles(PathToArrange, IncludeSubFolders, FilterPathArr, OldFileList);
		}
		/// <summary>
		/// Main overload that all others reach. The folders are the root plus its subfolders (all
		/// levels or one), each reduced to its path below the root and split on backslashes; when
		/// any segment equals an entry of FilterPathArr (case-sensitive) the folder is skipped.
		/// Example: root C:\A, folder C:\A\x\bak and filter "bak" give segments x and bak, so that
		/// folder and its whole subtree, which share the segment, are skipped. Paths from
		/// OldFileList are merged in for names found again. A missing root gives an empty result.
		/// </summary>
		public static Dictionary<string, List<string>> ArrangeFiles(string PathToArrange, bool IncludeSubFolders, string[] FilterPathArr, Dictionary<string, List<string>> OldFileList)
		{
			if (OldFileList == null)
				OldFileList = new Dictionary<string,List<string>>();

			Dictionary<string, List<string>> CurrentList = new Dictionary<string,List<string>>();
			if (Directory.Exists(PathToArrange) == false)
				return CurrentList;

			// Directory.GetDirectories returns only subfolders, so the root is inserted at index 0
			// to include its own files.
			List<string> AllPaths = new List<string>(Directory.GetDirectories(PathToArrange, "*.*", IncludeSubFolders ? SearchOption.AllDirectories
																														 : SearchOption.TopDirectoryOnly));
			AllPaths.Insert(0, PathToArrange);
			for (int i = 0; i < AllPaths.Count; i++ )
			{
				// Replace strips every occurrence of the root string; for the root itself this
				// leaves an empty string with no segments, so the root is never filtered.
				string CurrPath = AllPaths[i].Replace(PathToArrange, String.Empty);
				string[] SplitCurrPath = CurrPath.Split(new char[]{'\\'}, StringSplitOptions.RemoveEmptyEntries);
				bool bSkip = false;
				for (int j = 0; j < SplitCurrPath.Length; j++)
				{
					if (bSkip == true)
						break;
					for (int k = 0; k < FilterPathArr.Length; k++)
					{
						if (SplitCurrPath[j] == FilterPathArr[k])
						{
							bSkip = true;
							break;
						}
					}
				}
				if (bSkip == true)
					continue;

				// Only the files directly in this folder; deeper levels come from their own
				// entries in AllPaths.
				FileInfo[] Files = new DirectoryInfo(AllPaths[i]).GetFiles();
				for (int j = 0; j < Files.Length; j++)
				{
					// Per-file errors are swallowed, so one bad entry only skips that file.
					try
					{
						// Vanished, hidden and system files, and Thumbs.db in any case, are left
						// out.
						if (Files[j].Exists == false)
							continue;
						if ((Files[j].Attributes & FileAttributes.Hidden) != 0)
							continue;
						if ((Files[j].Attributes & FileAttributes.System) != 0)
							continue;
						if (string.Compare(Files[j].Name,"Thumbs.db",true,CultureInfo.InvariantCulture) == 0)
							continue;

						// Lower-cased keys make names that differ only in case count as the same
						// file.
						string Key = Files[j].Name.ToLower();
						if (!CurrentList.ContainsKey(Key))
							CurrentList.Add(Key, new List<string>(new string[]{ Files[j].FullName }));
						else
							CurrentList[Key].Add(Files[j].FullName);

						// Old paths for a name are appended only when not already present and only
						// when the name is seen again in this scan, so names no longer on disk
						// drop out of the result.
						if (OldFileList.ContainsKey(Key))
							for (int k = 0; k < OldFileList[Key].Count; k++ )
								if (CurrentList[Key].IndexOf(OldFileList[Key][k]) == -1)
									CurrentList[Key].Add(OldFileList[Key][k]);
					}
					catch (Exception)
					{
					}
				}
			}
			return CurrentList;
		}

		/// <summary>
		/// Returns the text of the first selected item, else of the first item, and an empty string
		/// for an empty list.
		/// </summary>
		public static string GetSelected(ListView lv)
		{
			if ( lv.SelectedItems.Count > 0)
				return lv.SelectedItems[0].Text;
			else if (lv.Items.Count == 0)
				return "";
			else
				return lv.Items[0].Text;
		}

		/// <summary>
		/// Case-insensitive extension check for jpg, jpeg, png, gif, tif and tiff;
		/// Path.GetExtension includes the dot, so "photo.JPG" matches and a name without an
		/// extension does not.
		/// </summary>
		public static bool IsImageFile(string fileName)
		{
			string ext = Path.GetExtension(fileName);
			return ( String.Compare(ext, ".jpg", true, CultureInfo.InvariantCulture) == 0 ||
					 String.Compare(ext, ".jpeg", true, CultureInfo.InvariantCulture) == 0 ||
					 String.Compare(ext, ".png", true, CultureInfo.InvariantCulture) == 0 ||
					 String.Compare(ext, ".gif", true, CultureInfo.InvariantCulture) == 0 ||
					 String.Compare(ext, ".tif", true, CultureInfo.InvariantCulture) == 0 ||
					 String.Compare(ext, ".tiff", true, CultureInfo.InvariantCulture) == 0);
		}

		/// <summary>
		/// Counts portrait and landscape pictures in the window of at most picsPerPage entries from
		/// currIndex, adding to the caller's counters without resetting them. Example: 5 files,
		/// currIndex 3 and picsPerPage 4 visit indices 3 and 4 only. Items must be
		/// AlbumPicFileData; always returns true.
		/// </summary>
		public static bool CountNextPortraitLandscape(ArrayList files, int currIndex, 
			int picsPerPage, ref int lCount, ref int pCount)
		{
			for(int i = currIndex; i < currIndex + picsPerPage && i < files.Count; i ++)
			{
				AlbumPicFileData var = (AlbumPicFileData) files[i];
				if (var.Portrait)
					pCount ++;
				else
					lCount ++;
			}
			return true;
		}

		/// <summary>
		/// Sets allowZero from the page type: only a MiddlePage search rejects pages with no
		/// picture slots when picsPerPage is -1.
		/// </summary>
		public static bool FindMatchingTemplates(TemplateSetData tsData, string baseTemplatesFolder, 
			int picsPerPage, AlbumPageType pageType, 
			ArrayList matchingTemplates, bool firstOnly)
		{
			bool bAllowZero = (pageType != AlbumPageType.MiddlePage);
			return FindMatchingTemplates(tsData, baseTemplatesFolder, 
				picsPerPage, pageType, 
				matchingTemplates, firstOnly, bAllowZero);
		}

		/// <summary>
		/// Appends &lt;base&gt;\&lt;set name&gt;\&lt;page name&gt; for each page whose type matches
		/// (All matches any) and whose portrait plus landscape count equals picsPerPage; -1 means
		/// any count, with zero-slot pages accepted only when allowZero is set. With firstOnly it
		/// stops at the first match and returns true, or returns false when none matched; without
		/// it the result is always true, so callers read the list instead.
		/// </summary>
		public static bool FindMatchingTemplates(TemplateSetData tsData, string baseTemplatesFolder, 
			int picsPerPage, AlbumPageType pageType, 
			ArrayList matchingTemplates, bool firstOnly, bool allowZero)
		{
			string templateFile = "";

			for(int i = 0; i < tsData.Pages.Count; i ++)
			{
				TemplateSetData.Page p = (TemplateSetData.Page) tsData.Pages[i];

				if (pageType == AlbumPageType.All || pageType == p.PageType)
				{

					bool check = true;
					long P = p.PortraitCount;
					long L = p.LandscapeCount;
					if (picsPerPage != -1)
						check = ((P+L) == picsPerPage);
					else
					{
						if (allowZero)
							check = true;
						else
							check = P + L > 0;
					}
					if (check)
					{
						templateFile = baseTemplatesFolder + "\\" + tsData.Name + "\\" + p.Name;
						matchingTemplates.Add(templateFile);
						if (firstOnly)
							return true;
					}
				}
			}

			return (firstOnly == false);
		}

		/// <summary>
		/// Same search limited to CoverPrinted pages, also requiring the page size to equal the
		/// album type's printed cover size within 0.001 on each axis; picsPerPage -1 accepts any
		/// slot count, zero included, and the return follows the same firstOnly rule.
		/// </summary>
		public static bool FindMatchingSpreadCovers(TemplateSetData tsData, string baseTemplatesFolder, 
			int picsPerPage, ArrayList matchingTemplates, bool firstOnly, AlbumTypeData albumTypeData)
		{
			string templateFile = "";

			for(int i = 0; i < tsData.Pages.Count; i ++)
			{
				TemplateSetData.Page p = (TemplateSetData.Page)tsData.Pages[i];

				if (p.PageType == AlbumPageType.CoverPrinted)
				{
					bool check = true;
					if (picsPerPage != -1)
					{
						long P = p.PortraitCount;
						long L = p.LandscapeCount;
						check = ((P + L) == picsPerPage);
					}
					if (check)
					{
						double widthDiff = Math.Abs (p.SizeX - albumTypeData.PrintedCoverSizeX);
						double heightDiff = Math.Abs (p.SizeY - albumTypeData.PrintedCoverSizeY);
						bool checkCoverSize = widthDiff < 0.001 && heightDiff < 0.001;
						if (checkCoverSize)
						{
							templateFile = baseTemplatesFolder + "\\" + tsData.Name + "\\" + p.Name;
							matchingTemplates.Add(templateFile);
							if (firstOnly)
								return true;
						}
					}
				}
			}

			return !firstOnly;
		}

		/// <summary>
		/// Ignores page type and filters only by slot count; the return follows the same firstOnly
		/// rule.
		/// </summary>
		public static bool FindMatchingTemplates(TemplateSetData tsData,
			string baseTmplFolder, int picsPerPage,
			ArrayList matchingTemplates, bool firstOnly)
		{

			for(int i = 0; i < tsData.Pages.Count; i ++)
			{
				TemplateSetData.Page p = (TemplateSetData.Page) tsData.Pages[i];

				bool check = true;
				if (picsPerPage != -1)
				{
					long P = p.PortraitCount;
					long L = p.LandscapeCount;
					check = ((P+L) == picsPerPage);
				}

				if (check)
				{
					string templateFile = baseTmplFolder + "\\" + tsData.Name + "\\" + p.Name;
					matchingTemplates.Add(templateFile);
					if (firstOnly)
						return true;
				}
			}

			return (firstOnly == false);
		}

		/// <summary>
		/// Adds to the callers' counters without resetting them; only Picture elements, which must
		/// be PicInstance objects, are counted, and square ones (width equal to height) count as
		/// portrait.
		/// </summary>
		public static void CountPortraitLandscape(TemplateFileSingle tmpl, 
			ref long landscape, ref long portrait)
		{
			ArrayList elements = tmpl.Elements;

			for (int i = 0; i < elements.Count; i ++)
			{
				TmplFileElement el = (TmplFileElement) elements[i];
				if (el.Type == TmplFileElement.ElTypes.Picture)
				{
					PicInstance pic = (PicInstance) el;
					if (pic.WidthReal > pic.HeightReal)
						landscape ++;
					else
						portrait ++;
				}
			}

			return;
		}

		/// <summary>
		/// Returns empty when either side is not positive. In Centimeters mode both values are
		/// divided by 2.54 before formatting, e.g. w 25.4 and h 50.8 with format "0.0" give
		/// "10.0X20.0"; the unit word is localized text 80 for Inches and 81 for anything else.
		/// </summary>
		public static string GetSizeDisplay(double w, double h, string format, 
			CommonData commonData)
		{
			if (h <= 0.0 || w <= 0.0)
				return "";

			if (commonData.ConfigData.Unit == UnitTypes.Centimeters)
			{
				w = w / 2.54;
				h = h / 2.54;
			}
			string strH = w.ToString(format) + "X"
				+ h.ToString(format);

			if (commonData.ConfigData.Unit == UnitTypes.Inches)
				strH = strH + " " + ApplicationTexts.Global.Text(80);
			else
				strH = strH + " " + ApplicationTexts.Global.Text(81);

			return strH;
		}

		/// <summary>
		/// Package path pattern &lt;order folder&gt;\&lt;page&gt;\&lt;page&gt;+PCK_EXT shared by
		/// the album-side naming code.
		/// </summary>
		private static string GetPagePckPath(string orderFolder, string pageName)
		{
			return orderFolder + "\\" + pageName + "\\" + pageName + CommonData.PCK_EXT;
		}
		/// <summary>
		/// Works out the folder and package path for a new page in the order folder without
		/// creating anything. Middle pages are numbered, taking the first &lt;middle folder
		/// name&gt;_n whose folder doesn't exist, e.g. n is 3 when _1 and _2 exist. Other page
		/// types have one fixed name, and the method returns false when that folder already exists,
		/// with the ref arguments filled anyway.
		/// </summary>
		public static bool GetNewAlbumPageName(ref string pageFolder,
			ref string pagePck, ref string pageName,
			CommonData commonData, string orderNumber, AlbumPageType pageType)
		{
			string orderFolder = commonData.LocalConfig.BaseFolder + "\\" + orderNumber;

			if (pageType == AlbumPageType.MiddlePage)
			{
				int index = 1;
				pageName = string.Format("{0}_{1}",PageFolderName(AlbumPageType.MiddlePage),index);
				pagePck = GetPagePckPath(orderFolder, pageName);
				// The folder is taken from the package path so the two always agree.
				pageFolder = Path.GetDirectoryName(pagePck);
				while (Directory.Exists(pageFolder))
				{
					index ++;
					pageName = string.Format("{0}_{1}",PageFolderName(AlbumPageType.MiddlePage),index);
					pagePck = GetPagePckPath(orderFolder, pageName);
					pageFolder = Path.GetDirectoryName(pagePck);
				}
			}
			else
			{
				pageName = PageFolderName(pageType);
				pagePck = GetPagePckPath(orderFolder, pageName);
				pageFolder = Path.GetDirectoryName(pagePck);
				if (Directory.Exists(pageFolder))
				{
					return (false);
				}
			}

			return (true);
		}

		/// <summary>
		/// Template-set counterpart: every page type is numbered, taking the first free &lt;type
		/// folder name&gt;_n under the template set folder; it never fails and creates nothing.
		/// </summary>
		public static void GetNewTemplateSetPageName(ref string pageFolder, 
			ref string pagePck, ref string pageName,
			CommonData commonData, string templateSetName, AlbumPageType pageType)
		{

			int index = 1;
			string templateSetFolder = commonData.ConfigData.TemplateSetFolder + "\\" + 
				templateSetName;
			string fwType = PageFolderName(pageType);

			pageName = fwType + "_" + index.ToString();
			pageFolder = Path.Combine(templateSetFolder, pageName);
			while (Directory.Exists(pageFolder))
			{
				index ++;
				pageName = fwType + "_" + index.ToString();
				pageFolder = Path.Combine(templateSetFolder, pageName);
			}
			// Uses the same n as pageFolder, so the package sits in that folder under the folder's
			// name.
			pagePck = templateSetFolder + "\\" + fwType + "_" + index.ToString() 
					+ "\\" + fwType + "_" + index.ToString() + CommonData.PCK_EXT;
		}

		/// <summary>
		/// Exchanges the effect and the action lists of two pictures. Each picture keeps its own
		/// Actions list, so entries are copied rather than the lists swapped: pic1's actions go to
		/// a temporary list, pic1 is refilled from pic2, and pic2 from the temporary list. Other
		/// properties stay where they are.
		/// </summary>
		public static void SwapEffectsAndCroping(PicInstance pic1, PicInstance pic2)
		{
			string effect = pic1.Effect;
			pic1.Effect = pic2.Effect;
			pic2.Effect = effect;

			ArrayList arr = new ArrayList();
			for (int i = 0; i < pic1.Actions.Count; i ++)
				arr.Add(pic1.Actions[i]);
			pic1.Actions.Clear();
			for (int i = 0; i < pic2.Actions.Count; i ++)
				pic1.Actions.Add(pic2.Actions[i]);
			pic2.Actions.Clear();
			for (int i = 0; i < arr.Count; i ++)
				pic2.Actions.Add((string) arr[i]);
		}

		/// <summary>
		/// Sample image path of an album page: &lt;base folder&gt;\&lt;order number&gt;\&lt;page
		/// name&gt;\SAMPLE_FILE_NAME.
		/// </summary>
		public static string GetSamplePath(AlbumOrderData albumData, 
			CommonData commonData, int index)
		{
			AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)albumData.Pages[index];
			string orderNmbr = albumData.OrderData.Number;
			string orderFolder = Path.Combine(commonData.LocalConfig.BaseFolder, orderNmbr);
			string pageFolder = Path.Combine(orderFolder, page.Name);
			string samplePath = Path.Combine(pageFolder, SAMPLE_FILE_NAME);
			return (samplePath);
		}

		/// <summary>
		/// Package path of an album page, same layout as GetPagePckPath but joined with
		/// Path.Combine.
		/// </summary>
		public static string GetPckPath(AlbumOrderData albumData, 
			CommonData commonData, int index)
		{
			AlbumOrderData.AlbumPage page = 
				(AlbumOrderData.AlbumPage)albumData.Pages[index];
			string orderNmbr = albumData.OrderData.Number;
			string orderFolder = Path.Combine(commonData.LocalConfig.BaseFolder, orderNmbr);
			string pageFolder = Path.Combine(orderFolder, page.Name);
			string pck = Path.Combine(pageFolder, page.Name + CommonData.PCK_EXT);
			return (pck);
		}

		/// <summary>
		/// Delegates through the order data that albumData holds.
		/// </summary>
		public static string GetPckPath(AlbumCommonData albumData,
										CommonData commonData, int index)
		{
			return GetPckPath(albumData.AlbumOrderData, commonData, index);
		}

		/// <summary>
		/// Template-set page package: &lt;template set folder&gt;\&lt;set
		/// name&gt;\&lt;page&gt;\&lt;page&gt;+PCK_EXT.
		/// </summary>
		public static string GetPckPath(TemplateSetData tsData,
			CommonData commonData, int index)
		{
			TemplateSetData.Page page = (TemplateSetData.Page)tsData.Pages[index];

			string pageName = page.Name;
			string tsFolder = Path.Combine(commonData.ConfigData.TemplateSetFolder, 
										   tsData.Name);
			string pck = tsFolder + "\\" + pageName + 
				"\\" + pageName + CommonData.PCK_EXT;
			return (pck);
		}

		/// <summary>
		/// Sample image inside a template-set page folder.
		/// </summary>
		public static string GetSamplePath(TemplateSetData tsData, 
			CommonData commonData, int index)
		{
			TemplateSetData.Page page = (TemplateSetData.Page)tsData.Pages[index];

			string pageName = page.Name;
			string tsFolder = Path.Combine(commonData.ConfigData.TemplateSetFolder, 
										   tsData.Name);
			string pageFolder = tsFolder + "\\" + pageName;
			string samplePath = pageFolder + "\\" + SAMPLE_FILE_NAME;
			return (samplePath);
		}

		/// <summary>
		/// Chooses the album or template-set layout from DisplayType; any other display type gives
		/// an empty string. index must be valid for the chosen page list.
		/// </summary>
		public static string GetSamplePath(CommonData commonData, int index)
		{
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[index];
				string orderNmbr = commonData.AlbumOrderData.OrderData.Number;
				string orderFolder = Path.Combine(commonData.LocalConfig.BaseFolder, orderNmbr);
				string pageFolder = Path.Combine(orderFolder, page.Name);
				string samplePath = Path.Combine(pageFolder, SAMPLE_FILE_NAME);
				return (samplePath);
			}
			else if (commonData.DisplayType == DisplayTypes.TemplateSet)
			{
				TemplateSetData.Page page = (TemplateSetData.Page)commonData.FileTemplateSet.TemplateSet.Pages[index];

				string pageName = page.Name;
				string tsFolder = Path.Combine(commonData.ConfigData.TemplateSetFolder, 
											   commonData.FileTemplateSet.TemplateSet.Name);
				string pageFolder = tsFolder + "\\" + pageName;
				string samplePath = pageFolder + "\\" + SAMPLE_FILE_NAME;
				return (samplePath);
			}
			return ("");
		}

		/// <summary>
		/// Same choice as GetSamplePath, but by the explicit type argument.
		/// </summary>
		public static string GetPckPath(CommonData commonData, int index, DisplayTypes type)
		{
			if (type == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[index];
				string orderNmbr = commonData.AlbumOrderData.OrderData.Number;
				string orderFolder = Path.Combine(commonData.LocalConfig.BaseFolder, orderNmbr);
				string pageFolder = Path.Combine(orderFolder, page.Name);
				string pck = Path.Combine(pageFolder, page.Name + CommonData.PCK_EXT);
				return (pck);
			}
			else if (type == DisplayTypes.TemplateSet)
			{
				TemplateSetData.Page page = (TemplateSetData.Page)commonData.FileTemplateSet.TemplateSet.Pages[index];

				string pageName = page.Name;
				string tsFolder = Path.Combine(commonData.ConfigData.TemplateSetFolder, 
											   commonData.FileTemplateSet.TemplateSet.Name);
				string pck = tsFolder + "\\" + pageName + "\\" + pageName + CommonData.PCK_EXT;
				return (pck);
			}
			return ("");
		}

		/// <summary>
		/// Uses the current display type.
		/// </summary>
		public static string GetPckPath(CommonData commonData, int index)
		{
			return (GetPckPath(commonData, index, commonData.DisplayType));
		}
	
		/// <summary>
		/// Maps the rotation enum to degrees; any other value gives 0. GetRotateTypeFromNumber is
		/// the inverse.
		/// </summary>
		public static int GetRotateNumberFromType(RotateTypes type)
		{
			switch (type)
			{
				case RotateTypes.NonRotate:
					return (0);
				case RotateTypes.Rotate90:
					return (90);
				case RotateTypes.Rotate180:
					return (180);
				case RotateTypes.Rotate270:
					return (270);
				default:
					return (0);
			}
		}

		/// <summary>
		/// Only exactly 0, 90, 180 and 270 map; any other number, e.g. 45 or 360, gives NonRotate.
		/// </summary>
		public static RotateTypes GetRotateTypeFromNumber(int number)
		{
			if (number == 0)
				return (RotateTypes.NonRotate);
			else if (number == 90)
				return (RotateTypes.Rotate90);
			else if (number == 180) 
				return(RotateTypes.Rotate180);
			else if (number == 270)
				return(RotateTypes.Rotate270);
			return (RotateTypes.NonRotate);
		}

		/// <summary>
		/// Album page folder, or an empty string outside Album display.
		/// </summary>
		public static string GetAlbumPageFolder(CommonData commonData, int pageNum)
		{
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[pageNum];
				string pageFolder = commonData.LocalConfig.BaseFolder + "\\" + 
									commonData.AlbumOrderData.OrderData.Number + "\\" + 
									page.Name;
				return (pageFolder);
			}
			return ("");
		}

		/// <summary>
		/// Template-set page folder built by joining with backslashes.
		/// </summary>
		public static string GetPageFolder(CommonData commonData, TemplateSetData tsData, int index)
		{
			TemplateSetData.Page page = (TemplateSetData.Page)tsData.Pages[index];

			string pageName = page.Name;
			string tsFolder = commonData.ConfigData.TemplateSetFolder + 
				"\\" + tsData.Name;
			string pageFolder = tsFolder + "\\" + pageName;
			return (pageFolder);
		}

		/// <summary>
		/// Folder of the page at Page1 for either display type; empty otherwise.
		/// </summary>
		public static string GetCurrentPageFolder(CommonData commonData)
		{
			if (commonData.DisplayType == DisplayTypes.TemplateSet)
				return GetPageFolder(commonData,
									commonData.FileTemplateSet.TemplateSet, commonData.Page1);
			
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage page = 
					(AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[commonData.Page1];
				string pageFolder = commonData.LocalConfig.BaseFolder + "\\" + 
									commonData.AlbumOrderData.OrderData.Number + 
									"\\" + page.Name;
				return (pageFolder);
			}
			return "";
		}

		/// <summary>
		/// Same as GetCurrentPageFolder for an arbitrary index.
		/// </summary>
		public static string GetPageFolder(CommonData commonData, int pageIndex)
		{
			if (commonData.DisplayType == DisplayTypes.TemplateSet)
			{
				TemplateSetData.Page page = 
					(TemplateSetData.Page)commonData.FileTemplateSet.TemplateSet.Pages[pageIndex];

				string pageName = page.Name;
				string tsFolder = commonData.ConfigData.TemplateSetFolder + "\\" + 
								  commonData.FileTemplateSet.TemplateSet.Name;
				string pageFolder = tsFolder + "\\" + pageName;
				return (pageFolder);
			}
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				AlbumOrderData.AlbumPage page = 
					(AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[pageIndex];
				string pageFolder = commonData.LocalConfig.BaseFolder + "\\" + 
									commonData.AlbumOrderData.OrderData.Number + 
									"\\" + page.Name;
				return pageFolder;
			}
			return "";
		}

		/// <summary>
		/// Uses the given order instead of the one held in commonData.
		/// </summary>
		public static string GetPageFolder(CommonData commonData, AlbumOrderData albumOrder, int pageIndex)
		{
			AlbumOrderData.AlbumPage page = (AlbumOrderData.AlbumPage)albumOrder.Pages[pageIndex];
			string pageFolder = commonData.LocalConfig.BaseFolder + "\\" + albumOrder.OrderData.Number + "\\" + page.Name;
			return pageFolder;
		}

		/// <summary>
		/// Shows the template picker modally. The template updates and deletions it reports reach
		/// toolBoxUtils whatever the result, and selectedTemplate and selectedPicsPerPage are
		/// always overwritten, while useTemplateBG changes only on OK. The dialog is disposed on
		/// both paths.
		/// </summary>
		public static DialogResult SelectTemplate(CommonData commonData,
			TemplateSetData tsData, int picsPerPage, AlbumPageType pageType, 
			bool allowEdit, bool shouldAskBg, ref bool useTemplateBG,
			ref string selectedTemplate, ref int selectedPicsPerPage,
			MainToolBoxUtils toolBoxUtils, TelbeLiaListView listView)
		{
			SelectTemplateDlg dlg = new SelectTemplateDlg(commonData, tsData,
				picsPerPage, pageType, allowEdit, shouldAskBg);

			dlg.UseTemplateBackground = useTemplateBG;
			DialogResult retVal = dlg.ShowDialog();

			selectedTemplate = dlg.SelectedTemplateFile;
			selectedPicsPerPage = dlg.SelectedPicsPerPage;

			toolBoxUtils.UpdateTemplates(dlg.UpdatedTemplates, 
				dlg.DeletedTemplates);

			if (retVal == DialogResult.OK)
			{
				useTemplateBG = dlg.UseTemplateBackground;
				dlg.Dispose();
				return (DialogResult.OK);
			}

			dlg.Dispose();
			return (retVal);
		}

		/// <summary>
		/// In Album display the type comes from the album structure; any other display type is
		/// answered from the template set page at Page1.
		/// </summary>
		public static AlbumPageType GetAlbumPageType(CommonData commonData)
		{
			if (commonData.DisplayType == DisplayTypes.Album)
				return (GetAlbumPageType(commonData, commonData.Page1));
			
			return (GetTemplateSetPageType(commonData.TemplateSetData.FileTemplateSet.TemplateSet, commonData.Page1));
		}
		/// <summary>
		/// Position of the current page among non-cover pages, counted from 0: every page before
		/// Page1 that isn't CoverPrinted adds one. Example: [cover, first, middle, middle] with
		/// Page1 3 gives 2. Returns -1 on a cover page or outside Album display.
		/// </summary>
		public static int GetAlbumPageIndex(CommonData commonData)
		{
			int index = -1;
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				AlbumPageType pageType = GetAlbumPageType(commonData, commonData.Page1);
				if (pageType != AlbumPageType.CoverPrinted)
				{
					index = 0;
					for (int i = 0; i < commonData.Page1; i ++)
					{
						pageType = GetAlbumPageType(commonData, i);
						if (pageType != AlbumPageType.CoverPrinted)
							index ++;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// CoverPrinted is the only type treated as a cover.
		/// </summary>
		public static bool IsAlbumCover(CommonData commonData, int index)
		{
			return (IsAlbumCover(GetAlbumPageType(commonData, index)));
		}

		public static bool IsAlbumCover(AlbumPageType pageType)
		{
			return (pageType == AlbumPageType.CoverPrinted);
		}

		/// <summary>
		/// True when the page count exceeds the number of non-middle pages the album structure
		/// reserves. Example: paper binding with both covers editable reserves cover, first and
		/// last page, so more than 3 pages are needed; cloth with both reserves four (cover, BGp
		/// and the two BGa positions in GetAlbumPageType). Any other binding gives false.
		/// </summary>
		public static bool IsThereMiddlePageInAlbum(CommonData commonData)
		{
			if (commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Paper)
			{
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 0);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 3);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 1);
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 2);
			}
			if (commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Cloth)
			{
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 0);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 4);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 2);
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count > 2);
			}
			return (false);
		}

		/// <summary>
		/// Same reserved counts, but true only when exactly one page is left for the middle, e.g. 4
		/// pages for paper with both covers editable.
		/// </summary>
		public static bool IsThereASingleMiddlePageInAlbum(CommonData commonData)
		{
			if (commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Paper)
			{
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 1);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 4);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 2);
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 3);
			}
			if (commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Cloth)
			{
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 1);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 5);
				if (commonData.AlbumData.AlbumTypeData.EditableCover && 
					!commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 3);
				if (!commonData.AlbumData.AlbumTypeData.EditableCover && 
					commonData.AlbumData.AlbumTypeData.EditableInsideCover)
					return (commonData.AlbumOrderData.Pages.Count == 3);
			}
			return (false);
		}

		/// <summary>
		/// Delegated to AlbumTypeData, so it depends on the album type only, not on the pages.
		/// </summary>
		public static int FindAlbumFirstMiddlePage(CommonData commonData)
		{
			return AlbumTypeData.GetFirstMiddlePage(commonData.AlbumData.AlbumTypeData);
		}

		/// <summary>
		/// Scans from the end, skipping null entries, and returns the index of the last MiddlePage,
		/// or -1 when there is none.
		/// </summary>
		public static int FindAlbumLastMiddlePage(CommonData commonData)
		{
			int result = -1;
			for(int i = commonData.AlbumOrderData.Pages.Count - 1; i >= 0; i --)
			{
				if (commonData.AlbumOrderData.Pages[i] == null)
					continue;
				AlbumOrderData.AlbumPage p = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[i];
				if (p.PageType == AlbumPageType.MiddlePage)
				{
					result = i;
					break;
				}
			}
			return (result);
		}

		/// <summary>
		/// Wrapper using commonData's order and album type.
		/// </summary>
		public static AlbumPageType GetAlbumPageType(CommonData commonData, int index)
		{
			return (AlbumOrderData.GetAlbumPageType(commonData.AlbumOrderData, 
				commonData.AlbumData.AlbumTypeData, index));
		}

		/// <summary>
		/// Reads the type stored on the loaded template set page; unlike GetTemplateSetPageType it
		/// has no range check.
		/// </summary>
		public static AlbumPageType GetTamplatePageType(CommonData commonData, int index)
		{
			return (((TemplateSetData.Page)commonData.FileTemplateSet.TemplateSet.Pages[index]).PageType);
		}

		/// <summary>
		/// Derives a page's role from its index and the album type. An editable cover is always
		/// index 0. Paper: with an editable inside cover the page after the cover is FirstPage and
		/// the last page LastPage. Cloth: with an editable inside cover the page after the cover is
		/// BGp and the last page BGa, and when the cover is editable too the page before the last
		/// is also BGa. Example: paper, both editable, 5 pages gives cover, FirstPage, middle,
		/// middle, LastPage. Everything else is MiddlePage.
		/// </summary>
		public static AlbumPageType GetAlbumPageType(AlbumOrderData orderData,
			AlbumTypeData physData, int index)
		{
			int lastIndex = orderData.Pages.Count - 1;

			bool editableCover = physData.EditableCover;
			bool editableInternalCover = physData.EditableInsideCover;
			BindingMethodTypes binding = physData.BindingMethod;

			if (index == 0)
				if (editableCover)
					return (AlbumPageType.CoverPrinted);

			if (binding == BindingMethodTypes.Paper)
			{
				if (index == 0)
					if (editableInternalCover)
						return (AlbumPageType.FirstPage);
				// Index 1 takes this branch, so the last-page tests below are never reached for
				// index 1.
				if (index == 1)
				{
					if (editableCover)
						if (editableInternalCover)
							return (AlbumPageType.FirstPage);
				}
				else if (index == lastIndex)
					if (editableInternalCover)
						return (AlbumPageType.LastPage);
			}
			else if (binding == BindingMethodTypes.Cloth)
			{
				if (index == 0)
					if (editableInternalCover)
						return (AlbumPageType.BGp);
				if (index == 1)
				{
					if (editableCover)
						if (editableInternalCover)
							return (AlbumPageType.BGp);
				}
				else if (index == lastIndex - 1)
				{
					if (editableCover)
						if (editableInternalCover)
							return (AlbumPageType.BGa);
				}
				else if (index == lastIndex)
					if (editableInternalCover)
						return (AlbumPageType.BGa);
			}

			return (AlbumPageType.MiddlePage);
		}
		/// <summary>
		/// Builds the ordered list of page types this kind of album consists of, with MiddlePage
		/// once standing for any number of middle pages. Paper: [CoverPrinted], [FirstPage],
		/// MiddlePage, [LastPage]. Cloth: [CoverPrinted], then BGp, or Blind for boxed spread
		/// albums without an editable inside cover, then MiddlePage and [BGa]. Any other binding
		/// gives an empty list; ValidatePhysicalAlbum checks template sets against it.
		/// </summary>
		public static ArrayList BuildAlbumStructure(AlbumTypeData physicalAlbum)
		{
			ArrayList physical = new ArrayList();
			if (physicalAlbum.BindingMethod == BindingMethodTypes.Paper)
			{
				if (physicalAlbum.EditableCover)
					physical.Add(AlbumPageType.CoverPrinted);
				if (physicalAlbum.EditableInsideCover)
					physical.Add(AlbumPageType.FirstPage);
				physical.Add(AlbumPageType.MiddlePage);
				if (physicalAlbum.EditableInsideCover)
					physical.Add(AlbumPageType.LastPage);
			}
			else if (physicalAlbum.BindingMethod == BindingMethodTypes.Cloth)
			{
				if (physicalAlbum.EditableCover)
					physical.Add(AlbumPageType.CoverPrinted);

				if (physicalAlbum.EditableInsideCover)
					physical.Add(AlbumPageType.BGp);
				else if (physicalAlbum.AlbumProductType == AlbumProductTypes.BoxedSpreadAlbum)
					physical.Add(AlbumPageType.Blind);
				physical.Add(AlbumPageType.MiddlePage);
				if (physicalAlbum.EditableInsideCover)
					physical.Add(AlbumPageType.BGa);
			}
			return (physical);
		}

		/// <summary>
		/// Returns the index of the last page in the first consecutive run of pageType, or -1 when
		/// none. Example: types [A, B, B, C, B] with B give 2; the B at index 4 isn't reached.
		/// </summary>
		public static int FindLastOfType(TemplateSetData tsData, AlbumPageType pageType)
		{
			bool wasFound = false;
			int lastFound = -1;
			for (int i = 0; i < tsData.Pages.Count; i ++)
			{
				AlbumPageType p = GetTemplateSetPageType(tsData, i);
				if (p == pageType)
				{
					wasFound = true;
					if (i + 1 == tsData.Pages.Count)
						return (i);
				}
				else 
					if (wasFound)
					{
						return (i-1);
					}
			}
			return (lastFound);
		}

		/// <summary>
		/// Index of the first page of that type, or -1.
		/// </summary>
		public static int FindFirstOfType(TemplateSetData tsData, AlbumPageType pageType)
		{
			for (int i = 0; i < tsData.Pages.Count; i ++)
			{
				AlbumPageType p = GetTemplateSetPageType(tsData, i);
				if (p == pageType)
					return(i);
			}
			return (-1);
		}

		/// <summary>
		/// Exact, case-sensitive name match; -1 when absent.
		/// </summary>
		public static int GetTemplatePageIndex(TemplateSetData tsData, string pageName)
		{
			for (int i = 0; i < tsData.Pages.Count; i ++)
			{
				TemplateSetData.Page p = (TemplateSetData.Page) tsData.Pages[i];
				if (p.Name == pageName)
					return (i);
			}
			return (-1);
		}

		/// <summary>
		/// Out-of-range indices give Unknown instead of throwing.
		/// </summary>
		public static AlbumPageType GetTemplateSetPageType(TemplateSetData tsData, int index)
		{
			if ((index >= tsData.Pages.Count) || (index < 0))
				return(AlbumPageType.Unknown);

			TemplateSetData.Page p = (TemplateSetData.Page)tsData.Pages[index];
			return (p.PageType);
		}

		/// <summary>
		/// Reads the number after "&lt;type folder name&gt;_" in the page name, e.g.
		/// "&lt;name&gt;_4" gives 4; a name that isn't that prefix followed by a number gives -1.
		/// Replace removes every occurrence of the prefix, not only the leading one.
		/// </summary>
		public static int GetTemplateSetPageDisplayIndex(int index, TemplateSetData tsData)
		{
			TemplateSetData.Page p = (TemplateSetData.Page)tsData.Pages[index];
			string pageName = PageFolderName(p.PageType);
			int dispIndex = -1;
			try
			{
				dispIndex = Convert.ToInt32(p.Name.Replace(pageName + "_", ""));
			}
			catch
			{
			}
			return dispIndex;
		}

		/// <summary>
		/// Renumbers a template-set page from its current number to that number plus movements
		/// under baseName, first in the data and then on disk: the folder is renamed, a package
		/// already carrying the new name inside it is deleted, and the old package is renamed.
		/// Example: "&lt;base&gt;_3" with movements -1 becomes "&lt;base&gt;_2". Returns false at
		/// the first failing step, with page.Name already changed.
		/// </summary>
		public static bool MoveTSPageFolder(int index, int movements, string baseName,
			TemplateSetData tsData, CommonData commonData)
		{
			TemplateSetData.Page page = (TemplateSetData.Page)tsData.Pages[index];
			int dispIndex = GetTemplateSetPageDisplayIndex(index, tsData);
			string oldName = page.Name; 
			string newName = baseName + "_" + (dispIndex + movements).ToString();
			page.Name = newName;

			string  rootFldr = Path.Combine(commonData.ConfigData.TemplateSetFolder, tsData.Name);
			string srcFldr = Path.Combine(rootFldr, oldName);
			string dstFldr = Path.Combine(rootFldr, newName);

			// Both file paths point into the destination folder because they are used after the
			// folder rename.
			string srcFile = Path.Combine(dstFldr, oldName) + CommonData.PCK_EXT;
			string dstFile = Path.Combine(dstFldr, newName) + CommonData.PCK_EXT;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, dstFldr, true))
				return false;

			// Deleting first keeps the following rename from colliding with an existing file.
			if (!TelbeLia.Utilities.FileSupport.DeleteFile(dstFile, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameFile(srcFile, dstFile, true))
				return false;
			return (true);
		}

		/// <summary>
		/// Album counterpart. The page entry is replaced by a new AlbumPage with the new name and
		/// the old type. On disk, a free destination folder is renamed along with its package; an
		/// occupied one is swapped with the source through a TMP folder and both packages are
		/// renamed to match their new folders. Exceptions are shown in a message box and give
		/// false.
		/// </summary>
		public static bool MoveAlbumPageFolder(int index, int movements, string baseName,
			CommonData commonData)
		{
			// The number comes from the page's position relative to the first middle page, not
			// from its name.
			int dispIndex = GetAlbumPageDisplayIndex(commonData, index);

			AlbumOrderData.AlbumPage oldPage = 
				(AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[index];
			string newName = baseName + "_" + (dispIndex + movements).ToString();
			AlbumOrderData.AlbumPage newPage = new AlbumOrderData.AlbumPage();
			newPage.Name = newName;
			newPage.PageType = oldPage.PageType;
			// The list entry is replaced before the disk work, so it keeps the new name even when
			// a rename fails.
			commonData.AlbumOrderData.Pages[index] = newPage;

			string rootFldr = Path.Combine(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number);
			string srcFldr = Path.Combine(rootFldr, oldPage.Name);
			string dstFldr = Path.Combine(rootFldr, newPage.Name);
			string tmpFldr = Path.Combine(rootFldr, "TMP");

			try
			{
				// Destination Directory doesn't exist
				if (!Directory.Exists(dstFldr))
				{
					if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, dstFldr, true))
						return false;
                    if (!TelbeLia.Utilities.FileSupport.RenameFile(Path.Combine(dstFldr, oldPage.Name) + CommonData.PCK_EXT, Path.Combine(dstFldr, newName) + CommonData.PCK_EXT, true))
						return false;
				}
				else
				{
					// An existing TMP folder is deleted first so the rename into it can succeed.
					if (Directory.Exists(tmpFldr))
						TelbeLia.Utilities.FileSupport.DeleteDirectory(tmpFldr, true, true);

					if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, tmpFldr, true))
						return false;

					// After this step srcFldr holds what dstFldr held; the two package renames
					// below rely on that.
					if (!TelbeLia.Utilities.FileSupport.RenameDirectory(dstFldr, srcFldr, true))
						return false;

					if (!TelbeLia.Utilities.FileSupport.RenameDirectory(tmpFldr, dstFldr, true))
						return false;

					// The package now inside srcFldr carries the destination page's name and gets
					// the source name back, and the reverse happens in dstFldr.
					if (!TelbeLia.Utilities.FileSupport.RenameFile(Path.Combine(srcFldr, newPage.Name) + CommonData.PCK_EXT, Path.Combine(srcFldr, oldPage.Name) + CommonData.PCK_EXT, true))
						return false;

					if (!TelbeLia.Utilities.FileSupport.RenameFile(Path.Combine(dstFldr, oldPage.Name) + CommonData.PCK_EXT, Path.Combine(dstFldr, newPage.Name) + CommonData.PCK_EXT, true))
						return false;
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Renumbers a template-set page to dispIndex and moves its entry inside the run of pages
		/// of its type. The insertion point starts at the first page of that type and, when
		/// dispIndex is above 1, becomes the page in that run (before its last) whose number is
		/// dispIndex - 1; the page is then taken out and inserted after that point. Folder and
		/// package are renamed to &lt;type folder name&gt;_dispIndex.
		/// </summary>
		public static bool RenameTSPage(int index, int dispIndex, 
			TemplateSetData tsData, CommonData commonData)
		{
			AlbumPageType pageType = GetTemplateSetPageType(tsData, index);

			int pageIndex = dispIndex - 1;
			int whereTo = -1;
			whereTo = FindFirstOfType(tsData, pageType);
			int last = FindLastOfType(tsData, pageType);
			if (pageIndex > 0)
			{
				for (int i = whereTo; i < last; i ++)
				{
					if (GetTemplateSetPageDisplayIndex(i, tsData) == pageIndex)
					{
						whereTo = i;
						break;
					}
				}
			}
			string pageName = PageFolderName(pageType);
			TemplateSetData.Page templPg = (TemplateSetData.Page)tsData.Pages[index];
			string oldName = templPg.Name;

			string newName = pageName + "_" + dispIndex.ToString();
			templPg.Name = newName;
			// RemoveAt runs before Insert, so whereTo + 1 counts positions in the list without the
			// moved page.
			tsData.Pages.RemoveAt(index);
			tsData.Pages.Insert(whereTo + 1, templPg);

			string  rootFldr = Path.Combine(commonData.ConfigData.TemplateSetFolder, tsData.Name);
			string srcFldr = Path.Combine(rootFldr, oldName);
			string dstFldr = Path.Combine(rootFldr, newName);

			string srcFile = Path.Combine(dstFldr, oldName) + CommonData.PCK_EXT;
			string dstFile = Path.Combine(dstFldr, newName) + CommonData.PCK_EXT;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, dstFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameFile(srcFile, dstFile, true))
				return false;
			return (true);
		}

		/// <summary>
		/// Swaps two template-set pages of the same type; different types give false with nothing
		/// changed. Loaded PagesData entries, page names and list positions are swapped, then the
		/// folders are exchanged through TMP and each package renamed to its folder's name.
		/// Example: with pages "&lt;t&gt;_2" and "&lt;t&gt;_5", folder _2 ends up holding the old
		/// _5 content with its package renamed to _2.
		/// </summary>
		public static bool SwitchTSPagesFolders(int index1, int index2,				
			TemplateSetData tsData, CommonData commonData)
		{
			AlbumPageType p1 = GetTemplateSetPageType(tsData, index1);
			AlbumPageType p2 = GetTemplateSetPageType(tsData, index2);
			if (p1 != p2)
				return (false);

			// Loaded page data is swapped before any disk work, so it stays swapped even when a
			// rename fails.
			object tmpT = commonData.PagesData[index1];
			object tmpFD = commonData.PagesData[index2];
			commonData.PagesData[index1] = tmpFD;
			commonData.PagesData[index2] = tmpT;

			string pageName = PageFolderName(p1);

			TemplateSetData.Page page1 = (TemplateSetData.Page)tsData.Pages[index1];
			TemplateSetData.Page	 page2 = (TemplateSetData.Page)tsData.Pages[index2];


			int oldDispIndex1 = GetTemplateSetPageDisplayIndex(index1, tsData);
			int oldDispIndex2 = GetTemplateSetPageDisplayIndex(index2, tsData);

			// Names are rebuilt from the numbers, so they follow the <type>_<n> pattern.
			string oldName1 = pageName + "_" + oldDispIndex1.ToString();
			string oldName2 = pageName + "_" + oldDispIndex2.ToString();

			page1.Name = oldName2;
			page2.Name = oldName1;

			tsData.Pages[index1] = page2;
			tsData.Pages[index2] = page1;

			string  rootFldr = Path.Combine(commonData.ConfigData.TemplateSetFolder, tsData.Name);
			string srcFldr = Path.Combine(rootFldr, oldName1);
			string tmpFldr = Path.Combine(rootFldr, "TMP");
			string dstFldr = Path.Combine(rootFldr, oldName2);
			
			string srcFile1 = Path.Combine(srcFldr, oldName1) + CommonData.PCK_EXT;
			string srcFile2 = Path.Combine(dstFldr, oldName2) + CommonData.PCK_EXT;

			string dstFile1 = Path.Combine(srcFldr, oldName2) + CommonData.PCK_EXT;
			string dstFile2 = Path.Combine(dstFldr, oldName1) + CommonData.PCK_EXT;

			// Three renames through TMP exchange the folders; a failure part-way returns false
			// with the folders partly exchanged.
			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, tmpFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(dstFldr, srcFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(tmpFldr, dstFldr, true))
				return false;

			// After the exchange srcFldr holds the package named oldName2; it is renamed to
			// oldName1, and the reverse in dstFldr.
			if (!TelbeLia.Utilities.FileSupport.RenameFile(dstFile1, srcFile1, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameFile(dstFile2, srcFile2, true))
				return false;

			return (true);
		}

		/// <summary>
		/// Album counterpart: same-type check, PagesData swap, folder exchange through TMP and
		/// package renames. Page names in AlbumOrderData stay as they are, so each name now points
		/// at the other page's content.
		/// </summary>
		public static bool SwitchAlbumPagesFolders(int index1, int index2,				
			CommonData commonData)
		{
			AlbumPageType p1 = GetAlbumPageType(commonData, index1);
			AlbumPageType p2 = GetAlbumPageType(commonData, index2);
			if (p1 != p2)
				return (false);

			object tmpT = commonData.PagesData[index1];
			object tmpFD = commonData.PagesData[index2];
			commonData.PagesData[index1] = tmpFD;
			commonData.PagesData[index2] = tmpT;

			AlbumOrderData.AlbumPage page1 = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[index1];
			AlbumOrderData.AlbumPage page2 = (AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[index2];

			string rootFldr = Path.Combine(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number);
			string srcFldr = Path.Combine(rootFldr, page1.Name);
			string tmpFldr = Path.Combine(rootFldr, "TMP");
			string dstFldr = Path.Combine(rootFldr, page2.Name);
			
			string srcFile1 = Path.Combine(srcFldr, page1.Name) + CommonData.PCK_EXT;
			string srcFile2 = Path.Combine(dstFldr, page2.Name) + CommonData.PCK_EXT;

			string dstFile1 = Path.Combine(srcFldr, page2.Name) + CommonData.PCK_EXT;
			string dstFile2 = Path.Combine(dstFldr, page1.Name) + CommonData.PCK_EXT;

			try
			{
				// An existing TMP folder is removed first; if that fails the swap stops before
				// anything is renamed.
				if (Directory.Exists(tmpFldr))
				{
					if (!TelbeLia.Utilities.FileSupport.DeleteDirectory(tmpFldr, true, true))
						return false;
				}
			}
			catch (System.Exception e)
			{
				CultureSupport.ShowMessageBox("Error in checking folder existence: " + tmpFldr + " : " + e.Message, ApplicationTexts.Global.Text(2));
				return false;
			}

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(srcFldr, tmpFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(dstFldr, srcFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameDirectory(tmpFldr, dstFldr, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameFile(dstFile1, srcFile1, true))
				return false;

			if (!TelbeLia.Utilities.FileSupport.RenameFile(dstFile2, srcFile2, true))
				return false;

			return (true);
		}

		// Converts a path received in a SDK message
		// to a UNC path. In error cases returns the string unchanged.
		public static bool PathToUnc(ref string folder)
		{
			// check if a folder is a share path 
			Share share = ShareCollection.PathToShare(folder);

			// A null share means the folder isn't under any share, so it is tested as given; only
			// a folder under a local share is rewritten to its UNC form. The result is true only
			// when the final string starts with two backslashes.
			if (share != null)
			{
				// if it's a remote share - leave it unchanged 
				if (share.ShareType != ShareType.LocalFolder)
					return false;
				folder = ShareCollection.PathToUnc(folder);
			}

			// if it's a local path - returned by server as is 
			// if it's a local share - returned by server as UNC 
			// Test these cases and ignore them
			if (folder.Length < 2 || folder.Substring(0,2) != "\\\\")
				return false;

			return true;
		}

		/// <summary>
		/// Exact, case-sensitive comparison with each order's physical album name.
		/// </summary>
		public static bool IsPhysicalAlbumUsed(string physicalAlbumName, ArrayList orders)
		{
			for (int i = 0; i < orders.Count; i ++)
			{
				AlbumOrderData d = (AlbumOrderData) orders[i];
				if (d.PhysicalAlbumName == physicalAlbumName) return true;
			}
			return false;
		}

		/// <summary>
		/// Counts stamps and bitmaps whose Path equals fileName exactly; picture instances aren't
		/// counted.
		/// </summary>
		public static int CountImageUsage(TemplateFileSingle tmpl, string fileName)
		{
			int result = 0;
			for (int i = 0; i < tmpl.Elements.Count; i ++)
			{
				TmplFileElement el = (TmplFileElement)tmpl.Elements[i];
				if (el.Type == TmplFileElement.ElTypes.Stamp)
				{
					StampInstance stmp = (StampInstance) el;
					if (stmp.Path == fileName)
						result ++;
				}
				if (el.Type == TmplFileElement.ElTypes.Bitmap)
				{
					BmpInstance bmp = (BmpInstance) el;
					if (bmp.Path == fileName)
						result ++;
				}
			}
			return result;
		}

		/// <summary>
		/// A template set counts as used when any order or any loaded physical album type names it.
		/// </summary>
		public static bool IsTemplateSetUsed(string tsName, ArrayList orders, CommonData commonData)
		{
			for (int i = 0; i < orders.Count; i ++)
			{
				AlbumOrderData d = (AlbumOrderData) orders[i];
				if (d.TemplateSetName == tsName)
					return true;
			}
			for (int i = 0; i < commonData.PhysAlbums.Count; i ++)
			{
				TemplateFileAlbumType physAlbum = (TemplateFileAlbumType) commonData.PhysAlbums[i];
				if (physAlbum.AlbumTypeData.TemplateSetName == tsName)
					return true;
			}
			return (false);
		}

		/// <summary>
		/// Any order using the set counts, but physical album types named physicalAlbumName are
		/// left out, so a set used only by that album type gives false.
		/// </summary>
		public static bool IsTemplateSetUsedByOtherThan(string tsName, string physicalAlbumName, ArrayList orders, CommonData commonData)
		{
			for (int i = 0; i < orders.Count; i ++)
			{
				AlbumOrderData d = (AlbumOrderData) orders[i];
				if (d.TemplateSetName == tsName)
					return true;
			}
			for (int i = 0; i < commonData.PhysAlbums.Count; i ++)
				{
				TemplateFileAlbumType physAlbum = (TemplateFileAlbumType) commonData.PhysAlbums[i];
				if (physAlbum.AlbumTypeData.TemplateSetName == tsName
					&& physAlbum.AlbumTypeData.Name != physicalAlbumName)
					return true;
			}
			return (false);
		}

		/// <summary>
		/// Folder base name for a page type, delegated to AlbumOrderData; the naming helpers build
		/// "&lt;that&gt;_&lt;n&gt;" from it.
		/// </summary>
		public static string PageFolderName(AlbumPageType pageType)
		{
			return AlbumOrderData.PageFolderName(pageType);
		}

		/// <summary>
		/// True when no other page in the set has the type of the page at index.
		/// </summary>
		public static bool SingleFromType(TemplateSetData tsData, int index)
		{
			TemplateSetData.Page page = (TemplateSetData.Page)tsData.Pages[index];
			AlbumPageType pageType = page.PageType;
			for (int i = 0; i < tsData.Pages.Count; i ++)
			{
				if (index == i)
					continue;
				TemplateSetData.Page page2 = (TemplateSetData.Page)tsData.Pages[i];
				if (page2.PageType == pageType)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Counts Picture elements over all pages of the order by reading each page package from
		/// disk into one reused TemplateFileSingle.
		/// </summary>
		public static int PictureNumber(CommonData commonData, AlbumOrderData order)
		{
			int result = 0;
			TemplateFileSingle tmpl = new TemplateFileSingle();
			for (int j = 0; j < order.Pages.Count; j ++)
			{
				string pck = GeneralUtils.GetPckPath(order, commonData, j);
				tmpl.ReadTemplate(pck);
				for (int i = 0; i < tmpl.Elements.Count; i ++)
				{
					TmplFileElement el = (TmplFileElement)tmpl.Elements[i];
					if (el.Type == TmplFileElement.ElTypes.Picture)
					{
						result ++;
					}
				}
			}
			return (result);
		}

		/// <summary>
		/// Collects elements marked StrongReadonly or WeakReadonly.
		/// </summary>
		private static ArrayList GetReadonlyElements(TemplateFileSingle tmpl)
		{
			ArrayList aux = new ArrayList();
			foreach (TmplFileElement el in tmpl.Elements)
			{
				if (el.EditType == EditTypes.StrongReadonly || el.EditType == EditTypes.WeakReadonly)
					aux.Add(el);
			}
			return aux;
		}

		/// <summary>
		/// Read-only elements go to the top of the stacking order; TemplateVisualEditor finds their
		/// indices and does the moving.
		/// </summary>
		public static void BringToFrontReadonlyElemets(TemplateFileSingle tmpl)
		{
			TemplateVisualEditor.SendToFront(tmpl.Elements, TemplateVisualEditor.GetReadonlyElementIndices(tmpl.Elements));
		}

		/// <summary>
		/// These layering helpers look up the element's index in tmpl.Elements and pass it to
		/// TemplateVisualEditor, which does the reordering; an element not in the list gives index
		/// -1.
		/// </summary>
		public static void SendToBack(TemplateFileSingle tmpl, TmplFileElement element)
		{
			TemplateVisualEditor.SendToBack(tmpl.Elements, new int[]{tmpl.Elements.IndexOf(element)});
		}

		public static void BringToFront(TemplateFileSingle tmpl, TmplFileElement element)
		{
			TemplateVisualEditor.SendToFront(tmpl.Elements, new int[]{tmpl.Elements.IndexOf(element)});
		}

		public static void MoveBackward(TemplateFileSingle tmpl, TmplFileElement element)
		{
			TemplateVisualEditor.MoveBackward(tmpl.Elements, tmpl.Elements.IndexOf(element));
		}

		public static void MoveForward(TemplateFileSingle tmpl, TmplFileElement element)
		{
			TemplateVisualEditor.MoveForward(tmpl.Elements, tmpl.Elements.IndexOf(element));
		}

		/// <summary>
		/// Loads the image, rotates it by degrees rounded to a multiple of 90, and saves it back as
		/// JPEG over the same file with jpegQuality. Example: 100 rounds to 90 and 190 to 180; from
		/// 315 up the value rounds to 360, which matches no case, so nothing is rotated or saved.
		/// Returns the loaded bitmap, which the caller must dispose, or null after an error, which
		/// is logged and shown.
		/// </summary>
		public static Image RotatePictureOnDisk90(string pictureFilename, int degrees, int jpegQuality)
		{
			Bitmap image = null;
			try
			{
				image = TelbeLia.Utilities.AlbumOrderLoader.LoadImage(pictureFilename);
				degrees = (int)((degrees % 360) / 90.0 + 0.5) * 90;
				switch(degrees)
				{
					case 90:
						image.RotateFlip(RotateFlipType.Rotate90FlipNone);
						TelbeLia.Utilities.AlbumOrderLoader.SaveImageAsJpeg(image, pictureFilename, pictureFilename, jpegQuality);
						break;
					case 180:
						image.RotateFlip(RotateFlipType.Rotate180FlipNone);
						TelbeLia.Utilities.AlbumOrderLoader.SaveImageAsJpeg(image, pictureFilename, pictureFilename, jpegQuality);
						break;
					case 270:
						image.RotateFlip(RotateFlipType.Rotate270FlipNone);
						TelbeLia.Utilities.AlbumOrderLoader.SaveImageAsJpeg(image, pictureFilename, pictureFilename, jpegQuality);
						break;
					case 0:
						break;
				}
			}
			catch (System.Exception e)
			{
				OnException(e);
				image = null;
			}
			return image;
		}

		/// <summary>
		/// Rotates the full picture first and then its thumbnail, both named fileName in the
		/// order's pictures and thumbnails folders. If the picture fails, the thumbnail is left
		/// alone and null is returned; otherwise the picture bitmap is disposed and the rotated
		/// thumbnail returned.
		/// </summary>
		public static Image RotateAlbumImage(string baseFolder, string orderNumber,
			string fileName, int degrees, int jpegQuality)
		{
			string thumbFolder = FileAlbumOrder.GetAlbumThumbsFolder(baseFolder, orderNumber);
			string picFolder = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, orderNumber);
			string thumsPath = Path.Combine(thumbFolder, fileName);
			string picPath = Path.Combine(picFolder, fileName); 
			Image thumb = RotatePictureOnDisk90(picPath, degrees, jpegQuality);
			if (thumb == null)
				return (null);
			thumb.Dispose();
			return RotatePictureOnDisk90(thumsPath, degrees, jpegQuality);
		}

		/// <summary>
		/// Works with any dialog through reflection: the form must have a ProcessedImage property,
		/// which gets the input bitmap before the dialog is shown and is read back on OK. A Clean
		/// method, when present, is invoked afterwards whatever the result. Without the property
		/// the dialog isn't shown; that case, cancel and any exception all give null.
		/// </summary>
		private static Bitmap RunImageCorrection(Bitmap bitmap, Form form)
		{
			Bitmap resultBitmap = null;

			try
			{
				if (null != form)
				{
					PropertyInfo property;
					Type dlgType = form.GetType();

					// set the ProcessedImage property to pass the bitmap to the form
					if (null != (property = form.GetType().GetProperty("ProcessedImage")))
					{
						property.SetValue(form, bitmap, null);
						// Form.ShowDialog needs a top-level form.
						form.TopLevel = true;

						//show the dialog
						if (DialogResult.OK == form.ShowDialog())
						{
							//retreive the Image back
							resultBitmap = (Bitmap)property.GetValue(form, null);
						}

						//call the Clean() method if any
						MethodInfo clean;
						if (null != (clean = dlgType.GetMethod("Clean")))
							clean.Invoke(form, null);
					}

				}
			}
			catch (System.Exception ex)
			{
				resultBitmap = null;
				OnException(ex);
			}

			return resultBitmap;
		}

		/// <summary>
		/// Runs the red-eye dialog on the bitmap, tinted with the configured general button
		/// background when one is set, and returns its result or null.
		/// </summary>
		public static Bitmap RunFixRedEye(Bitmap bitmap)
		{
			Form RedEyeCorrectionDlg = new RedEyeDlg();
			Color bgColor = Color.Empty;
			// Color.Empty from GetElementColor means no colour is configured, so the dialog keeps
			// its default.
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.GeneralButtons.BgColor")) != Color.Empty)
				RedEyeCorrectionDlg.BackColor = bgColor;
			Bitmap resultBitmap = RunImageCorrection(bitmap,RedEyeCorrectionDlg);

			//destroy all handles
			RedEyeCorrectionDlg.Dispose();
			RedEyeCorrectionDlg = null;
			GC.Collect(); //this call is necessary so as to make sure that all GDI handles are freed after disposing the form

			return resultBitmap;
		}

		/// <summary>
		/// Same flow with the colour-correction dialog.
		/// </summary>
		public static Bitmap RunImageColorCorrection(Bitmap bitmap)
		{
			Form ImageColorCorrectionDlg = new ColorCorrectionDlg();
			Color bgColor = Color.Empty;
			if ((bgColor = AlbumMakerRuntimeEnvironment.GetElementColor("MainScreen.GeneralButtons.BgColor")) != Color.Empty)
				ImageColorCorrectionDlg.BackColor = bgColor;
			Bitmap resultBitmap = RunImageCorrection(bitmap,ImageColorCorrectionDlg);

			//destroy all handles
			ImageColorCorrectionDlg.Dispose();
			ImageColorCorrectionDlg = null;
			GC.Collect(); //this call is necessary so as to make sure that all GDI handles are freed after disposing the form

			return resultBitmap;
		}

		/// <summary>
		/// Opens the HTML file with its associated program through the shell; an empty path or
		/// missing file gives false without launching anything.
		/// </summary>
		public static bool ShowHtml(string htmlFile)
		{
			bool result = false;
			if (result = !string.IsNullOrEmpty(htmlFile) && File.Exists(htmlFile))
				Win32Api.Shell.ShellExecuteW(IntPtr.Zero, "open", htmlFile, null, null, 1);
			return result;
		}

		/// <summary>
		/// Fills a ReportWriter from the application state and returns the report path, or an empty
		/// string when creation fails, after showing the writer's LastError if it has one. Lab
		/// users get a database connection and the end customer read from the database; others use
		/// the stored customer data.
		/// </summary>
		public static string CreateReport(CommonData commonData, AlbumOrderData albumOrderData)
		{
			ReportWriter r = new ReportWriter();
            r.Connection = commonData.IsLabUser ? commonData.DataBase.Handle : null;
			r.ResourcesFolder = commonData.ResourcesFolder;

 			r.Currency = commonData.ConfigData.Currency;
 			r.PriceFile = commonData.Prices;
			if(commonData.IsLabUser)
				r.CustomerData = new AlbumMakerEndCustomerData(new DBContact(commonData.DataBase.Handle).ReadDynamicCustomer(commonData.AlbumOrderData.OrderData.EndCustomerId));
			else
				r.CustomerData = commonData.CustomerData;
			r.PhotoLabData = commonData.PhotoLab;
			r.AlbumOrderData = albumOrderData;
			r.AlbumTypeData = commonData.AlbumData.AlbumTypeData;
			
			r.AlbumOrdersBaseFolder = commonData.LocalConfig.BaseFolder;
			r.AlbumTypesBaseFolder = commonData.ConfigData.AlbumFolder;

			r.DisplayPrices = !commonData.LocalConfig.HidePrice;
			// Customer details are hidden only for non-lab users in the SDK workflow; the shipment
			// price needs shipment allowed and not hidden.
			r.DisplayCustomer = commonData.IsLabUser || !commonData.LocalConfig.SdkWorkflow;
			r.DisplayTaxes = commonData.LocalConfig.CalcutateTaxes;
			r.DisplayFinishing	= commonData.AlbumData.AlbumTypeData.FinishingMethods.Count > 0;
			r.DisplayColorCorrection = commonData.LocalConfig.DisplayColorCorrection;
			r.DisplayShipmentPrice = commonData.LocalConfig.AllowOrderShipment && !commonData.LocalConfig.HideShipmentPrice;

			bool retVal = false;
			if (!(retVal = r.CreatReport()) && !string.IsNullOrEmpty(r.LastError))
                CultureSupport.ShowMessageBox(r.LastError);
			if (!retVal)
				return string.Empty;

			return r.AlbumReportPath;
		}

		/// <summary>
		/// Report for the currently open order.
		/// </summary>
		public static string CreateReport(CommonData commonData)
		{
			return CreateReport(commonData, commonData.AlbumOrderData);
		}

		/// <summary>
		/// Creates pageFolder and copies every file from the template package's folder into it,
		/// overwriting; files with PCK_EXT (any case) are written to pagePck instead of their own
		/// name. A missing template package or a copy error shows a localized message and returns
		/// false, possibly after some files were already copied.
		/// </summary>
		public static bool CreatePageFolder(string templatePckFile, 
			string pagePck, string pageName, string pageFolder, 
			AlbumPageType pageType)
		{
			bool res = FileSupport.CreateDirectory(pageFolder, true);
			if (!res)
				return (false);
			
			if (!File.Exists(templatePckFile))
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10005),
						ApplicationTexts.Global.Text(2));
				return (false);
			}

			string pckFolder = Path.GetDirectoryName(templatePckFile);

			// Copy Pck file under a new name 
			string[] files = Directory.GetFiles(pckFolder);
			for(int i=0; i<files.Length; i++)
			{	
				string newFileName = Path.Combine(pageFolder, Path.GetFileName(files[i]));

				// Every file with the package extension goes to the same pagePck path, so with
				// several the last one copied wins.
				if (string.Compare(Path.GetExtension(files[i]), CommonData.PCK_EXT, true, CultureInfo.InvariantCulture)==0)
					newFileName = pagePck;

				try 
				{
					File.Copy(files[i], newFileName, true) ;

				} 
				catch (Exception ex)
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10006) + ex.Message,
						ApplicationTexts.Global.Text(2));
					return (false);
				}
			}
			return (true);
		}

		/// <summary>
		/// Removes all the rotations and crops from a picture
		/// </summary>
		/// <param name="commonData">Common data</param>
		/// <param name="fileName">File name of image</param>
		/// <param name="page">Page index on which the picture is placed</param>
		public static void ClearImageRotationFromPage(CommonData commonData, string fileName, int page)
		{
			// Works on the template of the given page index from commonData.
			ClearImageRotationTemplateFile(commonData.PageTemplate(page), fileName);
		}

		/// <summary>
		/// Removes all the rotations and crops from a picture
		/// </summary>
		/// <param name="templateFileSingle">Input template file single</param>
		/// <param name="fileName">File name of image</param>
		public static void ClearImageRotationTemplateFile(TemplateFileSingle templateFileSingle, string fileName)
		{
			// Matching is case-insensitive on the whole stored file name; only Rotate and
			// ManualCrop actions are removed, so the effect and other actions stay.
			foreach(TmplFileElement element in templateFileSingle.Elements)
			{
				if (element is PicInstance)
				{
					PicInstance pic = element as PicInstance;
					if(!string.IsNullOrEmpty(pic.FileName) && string.Compare(pic.FileName, fileName, true, CultureInfo.InvariantCulture) == 0)
					{
						// Walking backwards keeps RemoveAt from shifting entries not yet visited;
						// both tests use the saved action text, and one action has only one type,
						// so each entry is removed at most once.
						for (int i=pic.Actions.Count-1;i>=0;i--)
						{
							string action = pic.Actions[i];
							if (TelbeLia.Utilities.ImageAction.GetActionType(action) == "Rotate")
								pic.Actions.RemoveAt(i);
							if (TelbeLia.Utilities.ImageAction.GetActionType(action) == "ManualCrop")
								pic.Actions.RemoveAt(i);
						}
					}
				}
			}
		}


		/// <summary>
		/// Reads a UTF-16 file and joins its lines with CRLF; the final line break is dropped, and
		/// so are empty lines at the very start, since a separator is added only once result is
		/// non-empty. Example: lines "", "a", "b" give "a\r\nb". A missing file or read error gives
		/// "".
		/// </summary>
		public static string ReadTextFromFile(string fileName)
		{
			string result = "";
			try
			{
				if (!File.Exists(fileName))
					return ("");
				StreamReader r = new StreamReader(fileName, System.Text.Encoding.Unicode);
				while(true)
				{
					string l = r.ReadLine();
					if (l == null)
						break;
					if (result != "")
						result += "\r\n";
					result += l;
				}
				r.Close();
			}
			catch(Exception)
			{
				return ("");
			}
			return (result);
		}
		/// <summary>
		/// Overwrites the file as UTF-16 with a trailing line break, which ReadTextFromFile drops
		/// again; any error gives false.
		/// </summary>
		public static bool WriteTextToFile(string fileName, string text)
		{
			try
			{
				StreamWriter w = new StreamWriter(fileName, false, System.Text.Encoding.Unicode);
				w.WriteLine(text);
				w.Close();
			}
			catch(Exception)
			{
				return (false);
			}
			return (true);
		}
		
		/// <summary>
		/// Same parsing as GetTemplateSetPageDisplayIndex for any name and type; -1 when the
		/// remainder isn't a number.
		/// </summary>
		public static int ExtractIndexFromPageName(AlbumPageType pageType, string name)
		{
			string typeStr = PageFolderName(pageType);

			string indexText = name.Replace(typeStr + "_", "");
			try
			{
				return (Convert.ToInt32(indexText));
			}
			catch
			{
				return (-1);
			}
		}

		/// <summary>
		/// Delegated to AlbumOrderData with the open order and album type.
		/// </summary>
		public static int AlbumMiddlePagesNumber(CommonData commonData)
		{
			return AlbumOrderData.CalcMiddlePagesNumber(commonData.AlbumOrderData, commonData.AlbumData.AlbumTypeData);
		}

		/// <summary>
		/// Checks the album against the template of its first middle page: the template set's
		/// binding must equal the album type's, and that page's size must equal both the album type
		/// size and the template set size within 0.01 on each axis. errorMsg gets the localized
		/// text of the first failed check; an album with no loaded pages passes.
		/// </summary>
		public static bool ValidateAlbum(CommonData commonData, ref string errorMsg)
		{
			errorMsg = String.Empty;
			if (commonData.AlbumData.PagesData.Count == 0)
				return true;

			PageData pd = (PageData)commonData.AlbumData.PagesData[commonData.AlbumData.FirstMiddlePage];
			TemplateFileSingle tfs = pd.TemplateFileSingle;

			if (commonData.AlbumData.TemplateSetData.BindingMethod != commonData.AlbumData.AlbumTypeData.BindingMethod)
			{
				errorMsg = ApplicationTexts.Global.Text(10953);
				return false;
			}
			if (Math.Abs(tfs.SizeX - commonData.AlbumData.AlbumTypeData.Width) > 0.01 ||
				Math.Abs(tfs.SizeY - commonData.AlbumData.AlbumTypeData.Height) > 0.01)
			{
				errorMsg = ApplicationTexts.Global.Text(10954);
				return false;
			}
			if (Math.Abs(tfs.SizeX - commonData.AlbumData.TemplateSetData.SizeX) > 0.01 ||
				Math.Abs(tfs.SizeY - commonData.AlbumData.TemplateSetData.SizeY) > 0.01)
			{
				errorMsg = ApplicationTexts.Global.Text(10955);
				return false;
			}

			return true;
		}


		/// <summary>
		/// Reads the named template set from disk and requires, for every page type in
		/// BuildAlbumStructure, a page of that type; middle pages must have at least one picture
		/// slot and printed covers must match the printed cover size within 0.001. A set that can't
		/// be read fails.
		/// </summary>
		public static bool ValidatePhysicalAlbum(AlbumTypeData physAlbum, CommonData commonData)
		{
			FileTemplateSet ts = new FileTemplateSet();
			if (!ts.ReadTemplateSet(commonData.ConfigData.TemplateSetFolder, physAlbum.TemplateSetName))
				return false;

			ArrayList physAlbumStructure = GeneralUtils.BuildAlbumStructure(physAlbum);

			for (int i = 0; i < physAlbumStructure.Count; i ++)
			{
				AlbumPageType pageType = (AlbumPageType)physAlbumStructure[i];
				int j = 0;
				for(; j < ts.TemplateSet.Pages.Count; j ++)
				{
					TemplateSetData.Page p = (TemplateSetData.Page)ts.TemplateSet.Pages[j];
					if (p.PageType == pageType)
					{
						if (pageType == AlbumPageType.MiddlePage)
						{
							if ((p.LandscapeCount + p.PortraitCount) > 0)
								break;
							else
								continue;
						}
						if (pageType == AlbumPageType.CoverPrinted)
						{
							double widthDiff = Math.Abs (p.SizeX - physAlbum.PrintedCoverSizeX);
							double heightDiff = Math.Abs (p.SizeY - physAlbum.PrintedCoverSizeY);
							if ((widthDiff < 0.001) && (heightDiff < 0.001))
								break;
						}
						else
							break;
					}
				}
				// j reaches Pages.Count only when the inner loop found no acceptable page.
				if (j == ts.TemplateSet.Pages.Count)
					return (false);
			}

			return (true);
		}


		/// <summary>
		/// Stops at the first picture instance without a file name; the assignment in the condition
		/// keeps the last tested value, which is true at the break and false when the loop ends.
		/// </summary>
		public static bool PageHasEmptyPictures(TemplateFileSingle templateFileSingle)
		{
			bool result = false;
			foreach(TmplFileElement element in templateFileSingle.Elements)
			{
				if (element is PicInstance)
				{
					if (result = string.IsNullOrEmpty((element as PicInstance).FileName))
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Guards the index range, the entry type and a loaded template; anything else counts as
		/// having no empty pictures.
		/// </summary>
		public static bool PageHasEmptyPictures(CommonData commonData, int pageIndex)
		{
			bool result = false;
			if (pageIndex >= 0 && pageIndex < commonData.PagesData.Count &&
				commonData.PagesData[pageIndex] is PageData &&
				(commonData.PagesData[pageIndex] as PageData).TemplateFileSingle != null)
					result = PageHasEmptyPictures((commonData.PagesData[pageIndex] as PageData).TemplateFileSingle);

			return result;
		}

		/// <summary>
		/// Adds the bare file name (directory dropped) of each filled picture on the page, skipping
		/// names already listed by an exact, case-sensitive check.
		/// </summary>
		public static void CollectPictures(CommonData commonData, int pageIndex, List<string> pictures)
		{
			if (pageIndex >= 0 && pageIndex < commonData.PagesData.Count &&
				commonData.PagesData[pageIndex] is PageData &&
				(commonData.PagesData[pageIndex] as PageData).TemplateFileSingle != null)
			{
				ArrayList elementList = (commonData.PagesData[pageIndex] as PageData).TemplateFileSingle.Elements;
				string element;
				foreach(TmplFileElement el in elementList)
				{
					if(el is PicInstance)
					{
						element = (el as PicInstance).FileName;
						if (!string.IsNullOrEmpty(element))
						{
							element = Path.GetFileName(element);
							if (!pictures.Contains(element))
								pictures.Add(element);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks every loaded page, skipping only cover pages of albums with an external cover.
		/// Page types are read from AlbumOrderData.Pages at the same index, so both lists must be
		/// at least as long as PagesData.
		/// </summary>
		public static void CollectPictures(CommonData commonData, List<string> pictures)
		{
			for(int pageIndex=0; pageIndex<commonData.PagesData.Count; pageIndex++)
			{
				if (!GeneralUtils.IsAlbumCover(((AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[pageIndex]).PageType) || 
					!GeneralUtils.IsExternalCoverAlbum(commonData.AlbumData))
					CollectPictures(commonData, pageIndex, pictures);
			}
		}

		/// <summary>
		/// Adds, once each, the collected picture names that are missing from the order's pictures
		/// folder.
		/// </summary>
		public static void CollectMissedPictures(CommonData commonData, List<string> missedPictures)
		{
			string srcFolder = FileAlbumOrder.GetAlbumPicturesFolder(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number);
			List<string> pictures = new List<string>();
			CollectPictures(commonData, pictures);
			for (int i=0; i<pictures.Count; i++)
			{
				if (!File.Exists(Path.Combine(srcFolder, pictures[i])) && !missedPictures.Contains(pictures[i]))
					missedPictures.Add(pictures[i]);
			}
		}

		/// <summary>
		/// First page index with an empty picture slot, with the same cover skip as
		/// CollectPictures; -1 when none.
		/// </summary>
		public static int GetFirstPageWithEmptyPictures(CommonData commonData)
		{
			for(int pageIndex=0; pageIndex<commonData.PagesData.Count; pageIndex++)
			{
				if (GeneralUtils.IsAlbumCover(((AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[pageIndex]).PageType) && GeneralUtils.IsExternalCoverAlbum(commonData.AlbumData))
					continue;
				if (PageHasEmptyPictures(commonData, pageIndex))
					return pageIndex;
			}
			return -1;
		}

		public static AlbumCoverData GetExternalAlbumCoverData(AlbumCommonData albumData)
		{
			return AlbumOrderData.GetExternalAlbumCoverData(albumData.AlbumOrderData, albumData.AlbumTypeData);
		}

		/// <summary>
		/// An album has an external cover exactly when AlbumOrderData returns cover data for it.
		/// </summary>
		public static bool IsExternalCoverAlbum(AlbumCommonData albumData)
		{
			return (null != GetExternalAlbumCoverData(albumData));
		}

		public static string GetTemplateSetTypeDisplayName(CommonData commonData)
		{
			TemplateSetData.Page p = (TemplateSetData.Page)commonData.TemplateSetData.FileTemplateSet.TemplateSet.Pages[commonData.Page1];
			return (GetTemplateSetTypeDisplayName(p, commonData.Page1));
		}

		/// <summary>
		/// Label "&lt;type folder name&gt; &lt;n&gt;", with n taken from the last
		/// underscore-separated part of the page name; when that isn't a number, or the name has no
		/// underscore, the passed index is used. Example: "&lt;type&gt;_7" gives n 7.
		/// </summary>
		public static string GetTemplateSetTypeDisplayName(TemplateSetData.Page p, int index)
		{
			string strResult;
			string name = p.Name;
			string pageFolderName = AlbumOrderData.PageFolderName(p.PageType);
			string[] nameParts = name.Split('_');
			if (nameParts.Length < 2)
				return (pageFolderName + " " + index.ToString());
			int lp = nameParts.Length - 1;
			string strIndex = nameParts[lp];
			int index1 = index;

			try
			{
				index1 = Convert.ToInt32(strIndex);
			}
			catch
			{
				index1 = index;
			}
			strResult = pageFolderName + " " + index1.ToString();
			return (strResult);
		}

		/// <summary>
		/// True for every page of wall calendars and mini books; otherwise printed covers allow it
		/// only for spread covers with an external image, first, middle and last pages only with
		/// paper binding, and other types never.
		/// </summary>
		public static bool AllowMultipleBackground(AlbumTypeData albumTypeData, AlbumPageType pageType)
		{
			bool bRetVal = false;
			if (albumTypeData.AlbumProductType == AlbumProductTypes.WallCalendar)
				bRetVal = true;
			else if (albumTypeData.AlbumProductType == AlbumProductTypes.MiniBook)
				bRetVal = true;
			else if (pageType == AlbumPageType.CoverPrinted)
				bRetVal = albumTypeData.EditableCoverType == EditableCoverTypes.SpreadCoverWithExternalImage;
			else if ((pageType == AlbumPageType.MiddlePage) || (pageType == AlbumPageType.FirstPage) || (pageType == AlbumPageType.LastPage))
				bRetVal = (albumTypeData.BindingMethod == BindingMethodTypes.Paper);
			else
				bRetVal = false;
			return bRetVal;
		}

		/// <summary>
		/// Outside Album display the answer is always false.
		/// </summary>
		public static bool AllowMultipleBackground(CommonData commonData)
		{
			if (commonData.DisplayType == DisplayTypes.Album)
			{
				return AllowMultipleBackground(commonData.AlbumData.AlbumTypeData, GetAlbumPageType(commonData, commonData.Page1));
			}

			// All operations on TemplateSet page are to be `disabled`, but navigation
			return (commonData.DisplayType == DisplayTypes.TemplateSet ? false : false);
		}

		/// <summary>
		/// Same rules as AllowMultipleBackground except that printed covers never allow it.
		/// </summary>
		public static bool AllowLeftRightLayout(AlbumTypeData albumTypeData, AlbumPageType pageType)
		{
			bool bRetVal = false;
			if (albumTypeData.AlbumProductType == AlbumProductTypes.WallCalendar)
				bRetVal = true;
			else if (albumTypeData.AlbumProductType == AlbumProductTypes.MiniBook)
				bRetVal = true;
			else if (pageType == AlbumPageType.CoverPrinted)
				bRetVal = false;
			else if ((pageType == AlbumPageType.MiddlePage) || (pageType == AlbumPageType.FirstPage) || (pageType == AlbumPageType.LastPage))
				bRetVal = (albumTypeData.BindingMethod == BindingMethodTypes.Paper);
			else
				bRetVal = false;
			return bRetVal;
		}

		public static bool AllowLeftRightLayout(CommonData commonData)
		{
			return AllowLeftRightLayout(commonData.AlbumData.AlbumTypeData, 
										GetAlbumPageType(commonData, commonData.Page1));
		}

		/// <summary>
		/// Only printed covers of the spread-with-external-image kind allow it.
		/// </summary>
		public static bool AllowMultiPartLayout(AlbumTypeData albumTypeData, AlbumPageType pageType)
		{
			bool bRetVal = false;
			if (pageType == AlbumPageType.CoverPrinted)
				bRetVal = albumTypeData.EditableCoverType == EditableCoverTypes.SpreadCoverWithExternalImage;
			return bRetVal;
		}

		public static bool AllowMultiPartLayout(CommonData commonData)
		{
			return AllowMultiPartLayout(commonData.AlbumData.AlbumTypeData, 
										GetAlbumPageType(commonData, commonData.Page1));
		}

		/// <summary>
		/// Delegated to AlbumOrderData with the open order and album type.
		/// </summary>
		public static string GetAlbumPageName(CommonData commonData, int index)
		{
			return AlbumOrderData.GetAlbumPageName(commonData.AlbumOrderData, 
											commonData.AlbumData.AlbumTypeData, index);
		}

		/// <summary>
		/// Picks the label builder by display type; any other type gives "".
		/// </summary>
		public static string GetDisplayLabel(CommonData commonData, int index)
		{
			if (commonData.DisplayType == DisplayTypes.Album) 
			{
				return GetAlbumDisplayLabel(commonData, index);
			}
			if (commonData.DisplayType == DisplayTypes.TemplateSet) 
			{
				return GetTemplateSetDisplayLabel(commonData, index);
			} 
			return "";
		}

		/// <summary>
		/// Middle, first and last pages show "&lt;page name&gt; &lt;text 10528&gt; &lt;middle page
		/// count&gt;"; covers and other pages show only the name.
		/// </summary>
		public static string GetAlbumDisplayLabel(CommonData commonData, int index)
		{
			AlbumPageType pType = GetAlbumPageType(commonData, index);
			int count = AlbumMiddlePagesNumber(commonData);
			string wS = GetAlbumPageName(commonData, index);
			switch (pType) 
			{
				case AlbumPageType.MiddlePage:
				case AlbumPageType.FirstPage : 
				case AlbumPageType.LastPage :
				{
					return (wS + " " + ApplicationTexts.Global.Text(10528) + " " + count.ToString());
				}
				default: 
				{
					return (wS);
				}
			}
		}

		/// <summary>
		/// Shows "&lt;text 10611&gt; &lt;index + 1&gt; &lt;text 10528&gt; &lt;page count&gt;", e.g.
		/// index 2 in a set of 8 shows 3 and 8.
		/// </summary>
		public static string GetTemplateSetDisplayLabel(CommonData commonData, int index)
		{
			TemplateSetData.Page p = (TemplateSetData.Page) commonData.FileTemplateSet.TemplateSet.Pages[index];
			string wS = ApplicationTexts.Global.Text(10611);
			string wP = ApplicationTexts.Global.Text(10528);
			int count = index + 1;
			int max = commonData.FileTemplateSet.TemplateSet.Pages.Count;
			return (wS + " " + count.ToString()  + " " + wP + " " + max.ToString() );
		}

		/// <summary>
		/// Number shown for a page, counting the first middle page as 1, e.g. first middle page 2
		/// and index 4 give 3; with a negative FirstMiddlePage it counts index 0 as 1.
		/// </summary>
		public static int GetAlbumPageDisplayIndex(CommonData commonData, int index)
		{
			if (commonData.AlbumData.FirstMiddlePage < 0)
				return index + 1;
			else
				return index - commonData.AlbumData.FirstMiddlePage + 1;
		}

		/// <summary>
		/// Draws a preview for an external cover: a thumbnail of the cover picture from the album
		/// type folder, the material, colour and cover price, and a caption, with positions
		/// mirrored for right-to-left albums. Any exception is swallowed and the bitmap drawn so
		/// far is returned.
		/// </summary>
		public static Bitmap CreateExternalCoverPreview(CommonData commonData, AlbumCoverData coverData)
		{
			Bitmap backBitmap = null;
			try
			{
				string fName = string.Empty;

				if (File.Exists(fName))
				{
					FileStream stream = new FileStream(fName, FileMode.Open, FileAccess.Read, FileShare.Read);
					backBitmap = new Bitmap(Image.FromStream(stream));
					stream.Close();
				}
				else
				{
					// Blank canvas of the preview size, 636x353.
					backBitmap = new Bitmap(EXTERLAL_COVER_PREVIEW_WIDTH, EXTERLAL_COVER_PREVIEW_HEIGHT);
				}

				Graphics formGraph = Graphics.FromImage(backBitmap);

				int y = 0;
				int x = 0;

				string fileName = Path.Combine(Path.Combine(commonData.ConfigData.AlbumFolder, commonData.AlbumData.AlbumTypeData.Name), coverData.PictureFileName);
				if (File.Exists(fileName))
				{
					FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
					Bitmap fgBitmap = new Bitmap(stream);

					int thumbnailLongSide = EXTERLAL_COVER_THUMBNAIL_WIDTH;
					int thumbWidth = 0;
					int thumbHeight = 0;

					// Fits the picture into the 200x200 box keeping its aspect: width 200 is tried
					// first, and if the height then exceeds 200 the height is fixed at 200
					// instead. Example: a 400x800 picture gives coef 0.5 and height 400, so the
					// thumbnail becomes 100x200.
					double coef = (double)fgBitmap.Width/(double)fgBitmap.Height;
					thumbHeight = (int)(thumbnailLongSide / coef + 0.5);
					thumbWidth = thumbnailLongSide;
					if (thumbHeight > EXTERLAL_COVER_THUMBNAIL_HEIGHT)
					{
						thumbnailLongSide = EXTERLAL_COVER_THUMBNAIL_HEIGHT;
						thumbWidth = (int)(coef * thumbnailLongSide + 0.5);
						thumbHeight = thumbnailLongSide;
					}
					

					// The thumbnail is centred in its box, which sits 75 from the left edge for
					// right-to-left albums and 75 from the right edge otherwise. Example: 100 wide
					// on the 636 canvas, left-to-right, gives x = 636 - 75 - 200 + 50 = 411.
					if (commonData.AlbumData.AlbumTypeData.RightToLeft)
						x = EXTERLAL_COVER_THUMBNAIL_RIGHT + (EXTERLAL_COVER_THUMBNAIL_WIDTH - thumbWidth) /2;
					else
						x = backBitmap.Width - EXTERLAL_COVER_THUMBNAIL_RIGHT - EXTERLAL_COVER_THUMBNAIL_WIDTH + (EXTERLAL_COVER_THUMBNAIL_WIDTH - thumbWidth) /2;

					y = EXTERLAL_COVER_THUMBNAIL_CY + (EXTERLAL_COVER_THUMBNAIL_HEIGHT - thumbHeight) /2;

					formGraph.DrawImage(fgBitmap,x,y,thumbWidth,thumbHeight);

					fgBitmap.Dispose();
					stream.Close();
				}
				else
				{
					// Without the cover picture the whole canvas is cleared to light gray.
					formGraph.Clear(Color.LightGray);
				}

				// The price comes from the price data for this physical album and customer, by
				// material and colour, formatted with the currency.
				string whatToDisplay = ApplicationTexts.Global.Text(10032) + ": " + coverData.Material
					+ "\n\n" + ApplicationTexts.Global.Text(10034) + ": " + coverData.Color
					+ "\n\n" + ApplicationTexts.Global.Text(10534) + ": " +
						commonData.GetPriceWithCurrency(
							OrderPriceData.GetCoverPrice(
							OrderPriceData.GetAlbumPriceData(commonData.Prices,
							commonData.AlbumOrderData.PhysicalAlbumName, commonData.CustomerData.Number),
							coverData.Material, coverData.Color)
						);

				Font printFont = new Font("Arial",16,FontStyle.Bold);
				Brush printBrush = Brushes.DarkBlue;
				SizeF strSize = formGraph.MeasureString(whatToDisplay, printFont);

				float textY = EXTERLAL_COVER_TEXT_CY;
				// Right-to-left text ends 100 from the right edge; otherwise it starts 100 from
				// the left.
				float textX = commonData.AlbumData.AlbumTypeData.RightToLeft ? backBitmap.Width - EXTERLAL_COVER_TEXT_LEFT - strSize.Width : EXTERLAL_COVER_TEXT_LEFT;

				RectangleF rect = new RectangleF(textX, textY, strSize.Width, strSize.Height);

				// The same StringFormat is reused for the caption below.
				StringFormat format = new StringFormat(commonData.AlbumData.AlbumTypeData.RightToLeft ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoClip : StringFormatFlags.NoClip);

				formGraph.DrawString(whatToDisplay,printFont,printBrush,rect,format);

				whatToDisplay = ApplicationTexts.Global.Text(10555);

				printFont = new Font("Arial",20,FontStyle.Bold);
				strSize = formGraph.MeasureString(whatToDisplay, printFont);

				textY = EXTERLAL_COVER_CAPTION_CY;
				textX = commonData.AlbumData.AlbumTypeData.RightToLeft ? backBitmap.Width - EXTERLAL_COVER_CAPTION_LEFT - strSize.Width : EXTERLAL_COVER_CAPTION_LEFT;

				rect = new RectangleF(textX, textY, strSize.Width, strSize.Height);

				formGraph.DrawString(whatToDisplay,printFont,printBrush,rect,format);
			}
			catch (System.Exception)
			{
			}

			return backBitmap;
		}

		/// <summary>
		/// False only when the file name part starts with a dot or the path can't be parsed; a name
		/// with no dot at all passes.
		/// </summary>
		public static bool CheckImageFileName(string fileName)
		{
			bool bRetVal = false;
			try
			{
				string name = Path.GetFileName(fileName);
				bRetVal = (name.IndexOf('.') != 0);
			}
			catch
			{
				bRetVal = false;
			}

			return bRetVal;
		}

		/// <summary>
		/// Succeeds only when the object initializes, its options are read and the module check
		/// passes; allowExternalAlbums is set, to whether the supported count is positive, only on
		/// full success and otherwise keeps the caller's value.
		/// </summary>
		public static bool InitHaspData(ref bool allowExternalAlbums)
		{
			bool bRetVal = false;

			Hasp hasp = new Hasp();
			if (bRetVal = hasp.Initialize())
			{
				string options = string.Empty;
				int supported = 0;
				if (bRetVal = hasp.ReadOptions(ref options))
				{
					if (bRetVal = Hasp.HasAlbumMakerModule(options, ref supported))
					{
						allowExternalAlbums = (supported > 0);
					}
				}
			}

			return bRetVal;
		}

		/// <summary>
		/// Shows the shared colour dialog; color changes only on OK. The lock is taken on the
		/// dialog itself, so concurrent callers wait until the open dialog closes.
		/// </summary>
		public static bool SelectColor(ref Color color)
		{

			bool bRetVal = false;
			if (null == m_colorSelectionDlg)
			{
				m_colorSelectionDlg = new ColorSelectionDlg();
				m_colorSelectionDlg.StartPosition = FormStartPosition.CenterScreen;
				m_colorSelectionDlg.ShowAdvancedMode = false;
			}

			lock(m_colorSelectionDlg)
			{
				if (bRetVal = (m_colorSelectionDlg.ShowDialog() == DialogResult.OK))
				{
					color = m_colorSelectionDlg.SelectedColor;
				}
			}

			return bRetVal;
		}

		/// <summary>
		/// Invariant-culture comparer for all sorting and binary searches of image names; a list
		/// must be sorted with this same comparer before it is searched.
		/// </summary>
		private static CaseInsensitiveComparer _caseInsensitiveComparer = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);

		/// <summary>
		/// Keeps list sorted and free of case-insensitive duplicates: it is sorted first so
		/// BinarySearch works even when the caller appended items unsorted, and sorted again after
		/// each addition. Empty items are ignored.
		/// </summary>
		private static void AddUniqItemToSortedList(ArrayList list, string item)
		{
			if (item != string.Empty)
			{
				list.Sort(_caseInsensitiveComparer);
				if (list.BinarySearch(item, _caseInsensitiveComparer) < 0)
				{
					list.Add(item);
					list.Sort(_caseInsensitiveComparer);
				}
			}
		}

		/// <summary>
		/// Appends the image names one template uses: the background picture for
		/// single-colour-with-image backgrounds, the picture file of each multiple-image background
		/// item, and every filled picture instance except NonPrintableArea.jpg (any case). With
		/// asUnique the list stays sorted without duplicates; otherwise names are appended as
		/// found. Returns the list it was given.
		/// </summary>
		public static ArrayList GetTemplateImages(ArrayList templateImages, TemplateFileSingle templateFileSingle, bool asUnique)
		{
			if (null != templateFileSingle)
			{
				// add background image ...........................................................
				if (TelbeLia.Files.BgFileElement.BgType.BgType_SingleColorWithImage == templateFileSingle.BgElement.Type)
				{
					if (asUnique)
					{
						AddUniqItemToSortedList(templateImages, templateFileSingle.BgElement.BgPicture);
					}
					else
					{
						templateImages.Add(templateFileSingle.BgElement.BgPicture);
					}
				}
				else if (TelbeLia.Files.BgFileElement.BgType.BgType_MultipleImages == templateFileSingle.BgElement.Type)
				{
					for(int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
					{
						if (templateFileSingle.BgElement.Items[i].Template != null &&
							templateFileSingle.BgElement.Items[i].Template is PicInstance &&
							!string.IsNullOrEmpty((templateFileSingle.BgElement.Items[i].Template as PicInstance).FileName))
						{
							if (asUnique)
							{
								AddUniqItemToSortedList(templateImages, (templateFileSingle.BgElement.Items[i].Template as PicInstance).FileName);
							}
							else
							{
								templateImages.Add((templateFileSingle.BgElement.Items[i].Template as PicInstance).FileName);
							}
						}
					}
				}
				// add picture element instances ..................................................
				string element;
				foreach(TmplFileElement el in templateFileSingle.Elements)
				{
					if(el is PicInstance)
					{
						element = (el as PicInstance).FileName;
						if (!string.IsNullOrEmpty(element) && string.Compare(element,"NonPrintableArea.jpg",true,CultureInfo.InvariantCulture) != 0)
						{
							if (asUnique)
							{
								AddUniqItemToSortedList(templateImages, element);
							}
							else
							{
								templateImages.Add(element);
							}
						}
					}
				}
			}
			return templateImages;
		}

		/// <summary>
		/// Unique, sorted names over every page with a loaded template.
		/// </summary>
		private static ArrayList CreateAlbumImagesList(CommonData commonData)
		{
			ArrayList list = new ArrayList();

			foreach(PageData pageData in commonData.AlbumData.PagesData)
			{
				if (null != pageData.TemplateFileSingle)
				{
					GetTemplateImages(list, pageData.TemplateFileSingle, true);
				}
			}

			return list;
		}

		/// <summary>
		/// Maps each album file whose name appears on a page to a size from
		/// OrderManipulation.CheckImageMaxSize; shared files keep 0. When a name repeats, an entry
		/// of 0 stays 0 and a later size of 0 resets a positive entry to 0; otherwise the larger
		/// size is kept. Example: sizes 800 then 1200 give 1200, while 800 then 0 give 0.
		/// </summary>
		public static Dictionary<string, int> GetAlbumImages(CommonData commonData)
		{
			ArrayList albumImages = CreateAlbumImagesList(commonData);
			// Sorting with the shared comparer is what makes the BinarySearch below valid.
			albumImages.Sort(_caseInsensitiveComparer);
			Dictionary<string, int> imageList = new Dictionary<string, int>();

			int maxPicSize = 0;
			foreach(AlbumPicFileData albumPic in commonData.AlbumData.Files)
			{
				maxPicSize = 0;
				if (albumImages.BinarySearch(albumPic.Name, _caseInsensitiveComparer) >= 0)
				{
					if (!albumPic.IsSharedFile)
					{
						OrderManipulation.CheckImageMaxSize(commonData, albumPic, ref maxPicSize);
					}
					if (imageList.ContainsKey(albumPic.Name))
					{
						if (imageList[albumPic.Name] > 0)
							imageList[albumPic.Name] = maxPicSize == 0 ? 0 : Math.Max(imageList[albumPic.Name], maxPicSize);
					}
					else
					{
						imageList.Add(albumPic.Name, maxPicSize);
					}
				}
			}

			return imageList;
		}

		/// <summary>
		/// Points the global uploader config at FTPConfig.ini beside the executable, reads it, and
		/// allows upload only when host, user name and password are set and the ports suit the
		/// connection mode: a positive single port for cmNoDataPortControlled, otherwise positive
		/// low and high ports.
		/// </summary>
		public static bool AllowOrderUpload()
		{
			bool bRetVal = false;
			GlobalFTPUploaderLocalConfig.FTPConfigFile = Application.StartupPath + "\\FTPConfig.ini";

			if (bRetVal = GlobalFTPUploaderLocalConfig.Config.ReadLocalConfig())
			{
                bRetVal = GlobalFTPUploaderLocalConfig.Config.FTPHostName != string.Empty &&
                          GlobalFTPUploaderLocalConfig.Config.FTPUserName != string.Empty &&
                          GlobalFTPUploaderLocalConfig.Config.FTPPassword != string.Empty && 
                          (GlobalFTPUploaderLocalConfig.Config.FTPConnectMode == FTPSettings.ConnectionMode.cmNoDataPortControlled
                           ? GlobalFTPUploaderLocalConfig.Config.FTPPort > 0
                           : GlobalFTPUploaderLocalConfig.Config.FTPLowPort > 0 && GlobalFTPUploaderLocalConfig.Config.FTPHighPort > 0);
			}

			return bRetVal;
		}

		/// <summary>
		/// True when the directory exists or could be created; an empty name or any exception gives
		/// false.
		/// </summary>
		private static bool SaveCreateDirectory(string directoryName)
		{
			bool bRetVal = false;

			try
			{
				if (bRetVal = !string.IsNullOrEmpty(directoryName))
				{
					if (!(bRetVal = Directory.Exists(directoryName)))
					{
						bRetVal = Directory.CreateDirectory(directoryName).Exists;
					}
				}
			}
			catch
			{
				bRetVal = false;
			}

			return bRetVal;
		}

		/// <summary>
		/// Tries the configured submit folder, then SubmittedOrdersFolder at the root of the system
		/// drive, and finally asks the user with a folder browser; cancelling gives an empty
		/// string, which the order builders treat as failure.
		/// </summary>
		public static string GetSaveSubmitFolder(CommonData commonData)
		{
			string saveFolder = string.Empty;

			if (!SaveCreateDirectory(saveFolder = commonData.LocalConfig.BaseSubmitFolder))
			{
				string rootDrive = Path.GetPathRoot(Environment.SystemDirectory);
				if (!SaveCreateDirectory(saveFolder = Path.Combine(rootDrive, SubmittedOrdersFolder)))
				{
					FolderBrowserDialog dlg = new FolderBrowserDialog();
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						saveFolder = dlg.SelectedPath;
					}
					else
					{
						saveFolder = string.Empty;
					}
				}
			}

			return saveFolder;
		}

		private static string SubmittedOrdersFolder = "MPR500_Submitted_Orders";
		/// <summary>
		/// Packs the order folder and the used images from GetAlbumImages into the submit folder
		/// with the configured password and JPEG compression; orderPath receives the result path.
		/// No submit folder gives false.
		/// </summary>
		public static bool CreateZippedOrder(CommonData commonData, string paymentFilePath, ref string orderPath)
		{
			bool bRetVal = false;

			string saveFolder = string.Empty;
			if (bRetVal = !string.IsNullOrEmpty(saveFolder = GetSaveSubmitFolder(commonData)))
			{
				bRetVal = AlbumOrderLoader.CDOrderUtil.CreateOrder(
							saveFolder,
							Path.Combine(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number),
							GetAlbumImages(commonData),
							paymentFilePath,
							commonData.ConfigData.ZipPassword,
							ref orderPath,
							(int)commonData.ConfigData.SentPicJpgCompression);
			}

			return bRetVal;
		}

		/// <summary>
		/// Same inputs, but built by FtpOrderUtil and also given the order data; exceptions are
		/// logged, shown and turned into false.
		/// </summary>
		public static bool CreateInternetOrder(CommonData commonData, string paymentFilePath, ref string orderPath)
		{
			bool bRetVal = true;
			try
			{
				string saveFolder = string.Empty;
				if (bRetVal = !string.IsNullOrEmpty(saveFolder = GetSaveSubmitFolder(commonData)))
				{
					bRetVal = AlbumOrderLoader.FtpOrderUtil.CreateOrder(
							saveFolder,
							Path.Combine(commonData.LocalConfig.BaseFolder, commonData.AlbumOrderData.OrderData.Number),
							commonData.AlbumOrderData,
							GetAlbumImages(commonData),
							paymentFilePath,
							commonData.ConfigData.ZipPassword,
							ref orderPath,
							(int)commonData.ConfigData.SentPicJpgCompression);
				}
			}
			catch (Exception e)
			{
				OnException(e);
				bRetVal = false;
			}
			
			return bRetVal;
		}

		/// <summary>
		/// Records nothing as paid and always succeeds.
		/// </summary>
		public static bool PerformPhonedPayment(CommonData commonData)
		{
			commonData.AlbumOrderData.PayedAmmount = 0;
			return true;
		}

		/// <summary>
		/// Charges the card only when the payment supplier setting equals the one supported value;
		/// any other supplier returns false with message untouched. The amount is the order total,
		/// the expiry goes as MMyy, the order number as details, with a fixed currency code.
		/// NotSuccessful and Rejected give localized errors; any other status is recorded on the
		/// order and decides the outcome below.
		/// </summary>
		public static bool PerformOnlinePayment(CommonData commonData, string creditCardNumber, DateTime creditCardExpiryDate, ref string message)
		{
			bool retVal = false;
			
			if (retVal = commonData.LocalConfig.PaymentSupplier == "pelecard")
			{
				commonData.AlbumOrderData.PaymentType = PaymentTypes.CreditCard;

				PayUtility.OrderData payOrder = new PayUtility.OrderData(); 
				payOrder.Amount = (double)commonData.AlbumOrderData.OrderData.TotalPrice; 
				payOrder.CreditCardNumber = creditCardNumber;
				payOrder.CreditCardDateMMYY = creditCardExpiryDate.ToString("MMyy");
				payOrder.Details = commonData.AlbumOrderData.OrderData.Number; 
				payOrder.Currency = "1";
				PelecardUtility payUtil = new PelecardUtility();
				payUtil.TermNo = commonData.LocalConfig.PaymentSupplierCode;

				PayUtility.AnswerData answer = new PayUtility.AnswerData();
				PayUtility.ReturnStatus ret = payUtil.Pay(payOrder, answer);

				if (ret == PayUtility.ReturnStatus.NotSuccessful)
				{
					message = ApplicationTexts.Global.Text(10277);
					retVal = false;
				}
				else if(ret == PayUtility.ReturnStatus.Rejected)
				{
					message = ApplicationTexts.Global.Text(10278);
					retVal = false;
				}
				else
				{
					// Status, code and time are stored for every accepted answer, and the order
					// number serves as the confirmation number.
					commonData.AlbumOrderData.WasPaid = answer.OrderStatus == PayUtility.AnswerData.PayAnswerTypes.Success ? PaymentStatusTypes.Paid : PaymentStatusTypes.NotPaid;
					commonData.AlbumOrderData.PaymentStatus = answer.OrderStatusCode;
					commonData.AlbumOrderData.PayConfirmNumber = commonData.AlbumOrderData.OrderData.Number;
					commonData.AlbumOrderData.PaymentTime = answer.OrderDate;

					// An unpaid answer either asks for verification (false) or reports its status
					// code and returns ContinueOnPaymentFailure; a paid one records the full total
					// as paid.
					if (commonData.AlbumOrderData.WasPaid == PaymentStatusTypes.NotPaid)
					{
						if (answer.OrderStatus == PayUtility.AnswerData.PayAnswerTypes.Verify)
						{
							message = ApplicationTexts.Global.Text(10282);
							retVal = false;
						}
						else
						{
							message = ApplicationTexts.Global.Text(10272) + " (" + answer.OrderStatusCode + ")";
							if (commonData.LocalConfig.ContinueOnPaymentFailure)
							{
								message = message + ApplicationTexts.Global.Text(10273);
								retVal = true;
							}
							else
							{
								message = message + ApplicationTexts.Global.Text(10274);
								retVal = false;
							}
						}
					}
					else
					{
						message = ApplicationTexts.Global.Text(10275) + commonData.AlbumOrderData.PayConfirmNumber;
						commonData.AlbumOrderData.PayedAmmount = commonData.AlbumOrderData.OrderData.TotalPrice;
						retVal = true;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Uploads the payment file to the configured pay directory over FTP; true only when the
		/// file exists and the transfer succeeds.
		/// </summary>
		public static bool TryToUploadFileOrderPay(CommonData commonData, string paymentFilePath, ref string lastError)
		{
			bool retVal = false;

			FTPSettings ftpPaySettings = new FTPSettings();
			ftpPaySettings.FTPHost = commonData.ConfigData.FtpAddress;
			ftpPaySettings.FTPPort = commonData.ConfigData.FtpPort;
			ftpPaySettings.FTPUserName = commonData.ConfigData.FtpUser;
			ftpPaySettings.FTPPassword = commonData.ConfigData.FtpPwd;
			ftpPaySettings.FTPWorkDir = commonData.ConfigData.FtpPayDir;
			ftpPaySettings.FTPUseRelativePath = commonData.ConfigData.FtpUseRelativePath;

			FTPAgent ftpPayAgent = FTPAgent.CreateAlbumMakerFTPAgent(ftpPaySettings);

			if (!string.IsNullOrEmpty((paymentFilePath)) && File.Exists(paymentFilePath) && FTPAgent.TransferFileEx(ftpPayAgent, paymentFilePath, string.Empty, false, false))
			{
				retVal = true;
			}

			return retVal;

		}

		/// <summary>
		/// Downloads fileName from the pay result directory to paymentFilePath; the local target
		/// directory must already exist.
		/// </summary>
		public static bool DownloadFileOrderPay(CommonData commonData, string fileName, string paymentFilePath, ref string lastError)
		{
			bool retVal = false;

			FTPSettings ftpPaySettings = new FTPSettings();
			ftpPaySettings.FTPHost = commonData.ConfigData.FtpAddress;
			ftpPaySettings.FTPPort = commonData.ConfigData.FtpPort;
			ftpPaySettings.FTPUserName = commonData.ConfigData.FtpUser;
			ftpPaySettings.FTPPassword = commonData.ConfigData.FtpPwd;
			ftpPaySettings.FTPWorkDir = commonData.ConfigData.FtpPayResultDir;
			ftpPaySettings.FTPUseRelativePath = commonData.ConfigData.FtpUseRelativePath;

			FTPAgent ftpPayAgent = FTPAgent.CreateAlbumMakerFTPAgent(ftpPaySettings);

			if (!string.IsNullOrEmpty((paymentFilePath)))
			{
				string localDir = Path.GetDirectoryName(paymentFilePath);
				if (Directory.Exists(localDir) && FTPAgent.TransferFileEx(ftpPayAgent, fileName, paymentFilePath, false, true))
				{
					retVal = true;
				}
			}

			return retVal;

		}

		/// <summary>
		/// Single download attempt through DownloadFileOrderPay.
		/// </summary>
		public static bool TryToDownloadFileOrderPay(CommonData commonData, string fileName, string paymentFilePath, ref string lastError)
		{
			return DownloadFileOrderPay(commonData, fileName, paymentFilePath, ref lastError);
		}


		/// <summary>
		/// With EncryptSDK set, encrypts the file into the temp folder under the same name and
		/// copies the result back over the original, so the file changes in place and the same path
		/// is returned. If encryption or the copy fails, the file stays as it was; the temp copy is
		/// always removed.
		/// </summary>
		private static string EncryptingPaymentFile(string paymentFile, CommonData commonData)
		{
			if (commonData.LocalConfig.EncryptSDK)
			{
				string encryptedFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(paymentFile));
				if (commonData.EncrypDecryptSDK.EncryptFile(paymentFile, encryptedFilePath))
				{
					try
					{
						File.Copy(encryptedFilePath, paymentFile, true);
					}
					catch
					{
						// just skip the encryption - in the internet workflow we want to send the order anyway
					}
				}
				try
				{
					if (File.Exists(encryptedFilePath))
					{
						File.Delete(encryptedFilePath);
					}
				}
				catch
				{
				}
			}

			return paymentFile;
		}

		/// <summary>
		/// Reverse step, taken only when the SDK reports that the file needs decryption; failures
		/// leave the file as downloaded.
		/// </summary>
		private static string DecryptingPaymentFile(string paymentFile, CommonData commonData)
		{
			if (commonData.LocalConfig.EncryptSDK && commonData.EncrypDecryptSDK.DecryptFileRequired(paymentFile))
			{
				string decryptedFilePath = Path.GetTempFileName();
				if (commonData.EncrypDecryptSDK.DecryptFile(paymentFile, decryptedFilePath))
				{
					try
					{
						File.Copy(decryptedFilePath, paymentFile, true);
					}
					catch
					{
					}
				}
				try
				{
					if (File.Exists(decryptedFilePath))
					{
						File.Delete(decryptedFilePath);
					}
				}
				catch
				{
				}
			}

			return paymentFile;
		}

		/// <summary>
		/// Takes the first entry GetFiles returns for AttentionScreen.htm* in the language folder;
		/// false when none or on error.
		/// </summary>
		private static bool GetAttentionScreenFileName(CommonData commonData, ref string attentionScreenFileName)
		{
			bool retVal = false;

			try
			{
				string[] fileList = Directory.GetFiles(ApplicationTexts.GetLangFolderPath(commonData.LocalConfig.Lang), "AttentionScreen.htm*");
				if (retVal = fileList.Length > 0)
				{
					attentionScreenFileName = fileList[0];
				}
			}
			catch
			{
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Needs an existing payment file and a connection, uploads the file, then opens the
		/// payment page built from FtpPayUrl with the customer and order numbers. In the embedded
		/// browser it navigates straight there; with ExternalBrowser set, the embedded browser
		/// shows the attention page and the shell opens the URL. A navigation error is logged,
		/// shown and gives false.
		/// </summary>
		public static bool StartInternetPayment(string paymentFilePath, AlbumOrderData albumOrderData, CommonData commonData, WebBrowser webBrowser)
		{
			bool retVal = true;

			string lastError = string.Empty;
			if (retVal = !string.IsNullOrEmpty(paymentFilePath) && File.Exists(paymentFilePath))
			{
				if (retVal = TryToConnectToInternet())
				{
					// EncryptingPaymentFile runs before the upload and changes the local file as
					// well.
					if (retVal = TryToUploadFileOrderPay(commonData, EncryptingPaymentFile(paymentFilePath,commonData), ref lastError))
					{
						// INTERNET WORKFLOW
						//	Center of payment
						string ropUrl = OrderIdFormatUtil.ApplyOrderIdFormat(commonData.LocalConfig.FtpPayUrl, commonData.CustomerData.Number, albumOrderData.OrderData.Number);
						if (!commonData.LocalConfig.ExternalBrowser)
						{
							try
							{
								webBrowser.Navigate(new System.Uri(ropUrl));
							}
							catch (Exception e)
							{
								OnException(e);
								return false;
							}
						}
						else
						{
							string bodyText = string.Empty;
							if (GetAttentionScreenFileName(commonData, ref bodyText))
							{
								webBrowser.Navigate(new System.Uri(bodyText));
							}
							else
							{
								webBrowser.DocumentText = m_attentionHtmlText;
							}

							Win32Api.Shell.ShellExecute(new IntPtr(0), "open", ropUrl, null, null, 6); 
						}
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Completes a web payment: the result file is downloaded to a temp file, and only a
		/// non-empty download is decrypted and copied over paymentFile, then parsed. When the
		/// parsed order isn't NotPaid, payment type, status, amounts, copies, colour-correction
		/// request and finishing are copied into albumOrderData, amounts coming from PriceData when
		/// present. The temp file is deleted and the main cursor reset. Without a path or a
		/// connection it returns false.
		/// </summary>
		public static bool FinishInternetPayment(string paymentFilePath, AlbumOrderData albumOrderData, CommonData commonData)
		{
			bool retVal = true;

			string lastError = string.Empty;
			if (retVal = !string.IsNullOrEmpty(paymentFilePath))
			{
				if (retVal = TryToConnectToInternet())
				{
					// downloading to the temporary location -> in order not to overwrite payment file with a bad one
					string tmpPayFile = Path.GetTempFileName();
					if (retVal = TryToDownloadFileOrderPay(commonData, Path.GetFileName(paymentFilePath), tmpPayFile, ref lastError))
					{
						if (retVal = new FileInfo(tmpPayFile).Length > 0)
						{
							try
							{
								File.Copy(DecryptingPaymentFile(tmpPayFile, commonData), paymentFilePath, true);
							}
							catch
							{
								retVal = false;
							}
							if (retVal)
							{
								ContactData webOrderInitData = new ContactData();
								AlbumOrderData webOrderAlbumOrderData = new AlbumOrderData();
								webOrderAlbumOrderData.FileVersion = 552;
								int orderPartType = 0;
								int sdkAlbumMakerVersion = 0;

								// The result is parsed into fresh objects, so albumOrderData
								// changes only when the payment is confirmed.
								if (retVal = FileOrderPay.ReadFile(paymentFilePath, webOrderInitData, webOrderAlbumOrderData, ref orderPartType, ref sdkAlbumMakerVersion))
								{
									// considering webOrderAlbumOrderData.WasPaid we can make more complex logic here
									if (retVal = !(webOrderAlbumOrderData.WasPaid == PaymentStatusTypes.NotPaid))
									{

										albumOrderData.PaymentType = PaymentTypes.PaymentsCenter;
										albumOrderData.WasPaid = webOrderAlbumOrderData.WasPaid;
										if (null != (albumOrderData.PriceData = webOrderAlbumOrderData.PriceData))
										{
											albumOrderData.PayedAmmount = (double)albumOrderData.PriceData.PaidAmount;
											albumOrderData.OrderData.TotalPrice = (double)albumOrderData.PriceData.TotalPrice;
										}
										else
										{
											albumOrderData.PayedAmmount = webOrderAlbumOrderData.OrderData.TotalPrice;
											albumOrderData.OrderData.TotalPrice = webOrderAlbumOrderData.OrderData.TotalPrice;
										}
										albumOrderData.OrderData.Copies = webOrderAlbumOrderData.OrderData.Copies;
										albumOrderData.OrderData.RequestColorCorrect = webOrderAlbumOrderData.OrderData.RequestColorCorrect;
										albumOrderData.Finishing = webOrderAlbumOrderData.Finishing;
									}
								}
							}
						}
					}

					try
					{
						File.Delete(tmpPayFile);
					}
					catch
					{
					}

					commonData.MainForm.Cursor = Cursors.Default;

					// Any failure after connecting is replaced by ContinueOnPaymentFailure, which
					// lets the caller go on unpaid.
					if (!retVal)
					{
						retVal = commonData.LocalConfig.ContinueOnPaymentFailure;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Writes the full exception to the error log and shows message, source and stack trace in
		/// a ServiceNotification message box.
		/// </summary>
		public static void OnException(Exception e)
		{
			LogWriter.WriteLog("AlbumMaker_Error", e.ToString(), 1);
			MessageBox.Show("Message:\n" + e.Message + "\n\nSource:\n" + e.Source + "\n\nStackTrace:\n" + e.StackTrace ,
					"Exception",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
		}
		/// <summary>
		/// Built on the first IsInvalidChar call and reused afterwards.
		/// </summary>
		private static List<char> m_invalidChars = null;

		/// <summary>
		/// Characters refused in names: the platform's invalid file name characters plus the path,
		/// directory, alternate directory and volume separators, apostrophe, dot and equals sign.
		/// Duplicates don't matter for Contains.
		/// </summary>
		public static List<char> BuildInvalidCharsList()
		{
			List<char> chars = new List<char>();
			chars.AddRange(Path.GetInvalidFileNameChars());
			chars.Add(Path.PathSeparator);
			chars.Add(Path.DirectorySeparatorChar);
			chars.Add(Path.VolumeSeparatorChar);
			chars.Add(Path.AltDirectorySeparatorChar);
			chars.Add('\'');
			chars.Add('.');
			chars.Add('=');
			return chars;
		}

		public static bool IsInvalidChar(char c)
		{
			if (m_invalidChars == null)
				m_invalidChars = BuildInvalidCharsList();
			return m_invalidChars.Contains(c);
		}

		/// <summary>
		/// Depth-first, case-insensitive search for the name part of fileName. Entries are visited
		/// in the order returned; a matching file ends the search at once, and each subfolder is
		/// searched fully before the next entry. Errors are logged and shown, and the result so far
		/// is returned.
		/// </summary>
		public static bool FindFirstFile(string folder, string fileName, ref string fullName)
		{
			bool bRetVal = false;
			try
			{
				fileName = Path.GetFileName(fileName);

				FileSystemInfo[] items = new DirectoryInfo(folder).GetFileSystemInfos();
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i] is FileInfo)
					{
						// The assignment leaves bRetVal false after a non-matching file, so it
						// stays true only on a match or a successful subfolder search.
						if (!(bRetVal = (String.Compare(fileName, items[i].Name, true, CultureInfo.InvariantCulture) == 0))) continue;
						fullName = items[i].FullName;
						break;
					}

					if (items[i] is DirectoryInfo)
					{
						if (bRetVal = FindFirstFile(items[i].FullName, fileName, ref fullName)) break;
					}
				}
			}
			catch(System.Exception exc)
			{
				OnException(exc);
			}

			return (bRetVal);
		}

		/// <summary>
		/// Same search, but skipping a BG_LOWRES_FOLDER subfolder (any case) at the top level;
		/// deeper levels go through FindFirstFile, which doesn't skip it.
		/// </summary>
		public static bool FindFirstBackgoundFile(string folder, string fileName, ref string fullName)
		{
			bool bRetVal = false;
			try
			{
				fileName = Path.GetFileName(fileName);

				FileSystemInfo[] items = new DirectoryInfo(folder).GetFileSystemInfos();
				for (int i = 0; i < items.Length; i++)
				{
					if (items[i] is FileInfo)
					{
						if (!(bRetVal = (String.Compare(fileName, items[i].Name, true, CultureInfo.InvariantCulture) == 0))) continue;
						fullName = items[i].FullName;
						break;
					}

					if (items[i] is DirectoryInfo && String.Compare(items[i].Name, CommonConfigData.BG_LOWRES_FOLDER, true, CultureInfo.InvariantCulture) != 0)
					{
						if (bRetVal = FindFirstFile(items[i].FullName, fileName, ref fullName)) break;
					}
				}
			}
			catch(System.Exception exc)
			{
				OnException(exc);
			}
			return bRetVal;
		}

		#region Internet monitoring API

		/// <summary>
		/// Checks the WinINet connected state and, when offline, calls InternetAttemptConnect and
		/// checks again; a non-zero result from that attempt leaves false.
		/// </summary>
		public static bool TryToConnectToInternet()
		{
			bool bSucc = false;
			int dwFlag = 0;

			if (!(bSucc = Win32Api.InternetGetConnectedState(ref dwFlag, 0)))
				if (Win32Api.InternetAttemptConnect(0) == 0)
					bSucc = Win32Api.InternetGetConnectedState(ref dwFlag, 0);

			return bSucc;
		}

		#endregion

		#region Dorpdown combobox extention
		/// <summary>
		/// Widens the drop-down list to fit the longest item text plus a vertical scrollbar, never
		/// narrower than the box and never past the right edge of the primary screen's working area
		/// measured from the box's left. Example: a box 150 wide at screen x 1800 in a 1920-wide
		/// area with 300 of text gives limit 120, so the width stays 150.
		/// </summary>
		public static void OnComboBoxDropDown(ComboBox comboBox)
		{
			if (comboBox != null)
			{
				string longestString = String.Empty;
				string currStr = String.Empty;
				for (int i = 0; i < comboBox.Items.Count; i++ )
				{
					currStr = comboBox.Items[i].ToString();
					if (currStr.Length > longestString.Length)
						longestString = currStr;
				}
				if (String.IsNullOrEmpty(longestString) == false)
				{
					Graphics g = comboBox.CreateGraphics();
					int width = g.MeasureString(longestString, comboBox.Font).ToSize().Width + SystemInformation.VerticalScrollBarWidth;
					g.Dispose();
					comboBox.DropDownWidth = Math.Max(comboBox.Width, Math.Min(Screen.PrimaryScreen.WorkingArea.Width - comboBox.PointToScreen(new Point(0,0)).X, width));
				}
			}
		}
		#endregion

		#region setting RightToLeft property
		/// <summary>
		/// Children are handled first, then the control itself: when its value changes, a control
		/// not placed directly on a form is mirrored so its left edge becomes parent width - left -
		/// width, e.g. left 10 and width 100 in a 400-wide parent give 290. Errors are ignored.
		/// </summary>
		private static void SetRightToLeft(Control control, RightToLeft rightToLeft)
		{
			foreach(Control c in control.Controls)
			{
				SetRightToLeft(c, rightToLeft);
			}
			try
			{
			if (control.RightToLeft != rightToLeft)
			{
				control.RightToLeft = rightToLeft;
				if (!(control.Parent is Form))
					control.Left = control.Parent.ClientSize.Width - control.Left - control.Width;
			}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The form sets RightToLeft and turns on RightToLeftLayout only for Yes, which mirrors the
		/// controls placed directly on it.
		/// </summary>
		private static void SetRightToLeft(Form form, RightToLeft rightToLeft)
		{
			foreach(Control c in form.Controls)
			{
				SetRightToLeft(c, rightToLeft);
			}

			form.RightToLeftLayout = (form.RightToLeft = rightToLeft) == RightToLeft.Yes;
		}

		/// <summary>
		/// Uses the global texts' direction; nothing happens before they are loaded.
		/// </summary>
		public static void SetRightToLeft(Form form)
		{
			if (null != ApplicationTexts.Global)
			{
				SetRightToLeft(form, ApplicationTexts.Global.RightToLeft ? RightToLeft.Yes : RightToLeft.No);
			}
		}
		#endregion

		/// <summary>
		/// Places a half-page element from the background layout. Horizontal: it covers one half,
		/// FirstPage on the left and LastPage on the right, swapped for right-to-left. Vertical:
		/// FirstPage takes the top half and LastPage the bottom. Other page types throw
		/// InvalidEnumArgumentException, and other layouts leave the element unchanged. Values are
		/// rounded to 4 decimals; e.g. SizeX 30.5 gives a half width of 15.25.
		/// </summary>
		public static void SetHalfPageBitmapLocation(TemplateFileSingle templateFileSingle, TmplFileElement halfPageBitmap, AlbumPageType pageType, bool rightToLeft)
		{
			if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
			{
				if (pageType == AlbumPageType.FirstPage)
				{
					halfPageBitmap.LeftReal = rightToLeft ? Math.Round(templateFileSingle.SizeX / 2, 4) : 0;
				}
				else if (pageType == AlbumPageType.LastPage)
				{
					halfPageBitmap.LeftReal = rightToLeft ? 0 : Math.Round(templateFileSingle.SizeX / 2, 4);
				}
				else
				{
					throw new InvalidEnumArgumentException(pageType.ToString());
				}
				halfPageBitmap.TopReal = 0;
				halfPageBitmap.WidthReal = Math.Round(templateFileSingle.SizeX / 2, 4);
				halfPageBitmap.HeightReal = Math.Round(templateFileSingle.SizeY, 4);
			}
			else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
			{
				halfPageBitmap.LeftReal = 0;
				if (pageType == AlbumPageType.FirstPage)
				{
					halfPageBitmap.TopReal = 0;
				}
				else if (pageType == AlbumPageType.LastPage)
				{
					halfPageBitmap.TopReal = Math.Round(templateFileSingle.SizeY / 2, 4);
				}
				else
				{
					throw new InvalidEnumArgumentException(pageType.ToString());
				}
				halfPageBitmap.WidthReal = Math.Round(templateFileSingle.SizeX, 4);
				halfPageBitmap.HeightReal = Math.Round(templateFileSingle.SizeY / 2, 4);
			}
		}

		/// <summary>
		/// Adds a StrongReadonly bitmap referenced by file name only, placed by
		/// SetHalfPageBitmapLocation. Every existing element's Order is raised by one so the new
		/// one gets Order 0, though it is appended at the end of Elements.
		/// </summary>
		public static void AddHalfPageBitmap(TemplateFileSingle templateFileSingle, string fileName, AlbumPageType pageType, bool rightToLeft)
		{
			BmpInstance halfPageBmp = new BmpInstance();
			halfPageBmp.Path = Path.GetFileName(fileName);
			halfPageBmp.EditType = EditTypes.StrongReadonly;
			SetHalfPageBitmapLocation(templateFileSingle, halfPageBmp, pageType, rightToLeft);
			foreach(TmplFileElement el in templateFileSingle.Elements)
			{
				el.Order ++;
			}
			halfPageBmp.Order = 0;
			templateFileSingle.Elements.Add(halfPageBmp);
		}

		/// <summary>
		/// Writes a 300x200 light-gray 24-bit image to path.
		/// </summary>
		private static void CreateEmptyBmp(string path)
		{
			Bitmap bitmap = new Bitmap(300, 200, PixelFormat.Format24bppRgb);
			Graphics graph = Graphics.FromImage(bitmap);
			graph.Clear(Color.LightGray);
			graph.Dispose();
			bitmap.Save(path);
			bitmap.Dispose();
		}

		/// <summary>
		/// Copies NonPrintableArea.jpg from the application folder into the template set folder,
		/// overwriting; if the source is missing or the copy fails, a gray placeholder is written
		/// under that name. Errors in both steps are ignored and the destination path is always
		/// returned.
		/// </summary>
		public static string CopyHalfPageBitmap(string templateSetFolder)
		{
			string sourcePath = Path.Combine(Application.StartupPath, "NonPrintableArea.jpg");
			string destPath = Path.Combine(templateSetFolder, "NonPrintableArea.jpg");
			try
			{
				if (File.Exists(sourcePath))
				{
					File.Copy(sourcePath, destPath, true);
				}
			}
			catch{}
			try
			{
				if (!File.Exists(destPath))
				{
					CreateEmptyBmp(destPath);
				}
			}
			catch{}
			return destPath;
		}
	}
}
