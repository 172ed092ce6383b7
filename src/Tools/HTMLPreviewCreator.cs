/*
 * Builds a local HTML preview of an album order in a folder named after the order number, and
 * returns the path of its Album.htm. CreateHTMLPreview first runs CopyHTMLFiles, which clears any
 * previous preview, writes Album.htm, copies the style, script and arrow images from the
 * application folder into Album_files, and writes script_params.js with the title, page count and
 * page labels. CopySampleImages then copies one sample picture per order page into Album_files as
 * 1.jpg, 2.jpg and so on. A failed step yields an empty string instead of a path.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Tools
{
	/// <summary>
	/// Summary description for HTMLPreview.
	/// </summary>
	public class HTMLPreviewCreator
	{
		public HTMLPreviewCreator(CommonData commonData, string path)
		{			
			m_commonData = commonData;
			// Example: path C:\Out and order number 42 give C:\Out\42_Preview, with the support
			// files in C:\Out\42_Preview\Album_files.
			m_previewPath = path + "\\" + m_commonData.AlbumOrderData.OrderData.Number + "_Preview";
		}

		public string CreateHTMLPreview()	 
		{
			// The folder must be rebuilt before images are copied into its Album_files subfolder.
			if (!CopyHTMLFiles())
			{
				return "";
			}
						
			if (!CopySampleImages())
			{
				return "";
			}
			return m_previewPath + "\\Album.htm";			
		}

		protected void MakeFileWritable()
		{
			// Sets the top-level files of the preview folder and of Album_files to normal
			// attributes, clearing read-only, so the recursive delete that follows can remove
			// them. Files in deeper folders are not touched.
			string [] files = Directory.GetFiles(m_previewPath);
			foreach(string file in files)
			{
				File.SetAttributes(file, FileAttributes.Normal);
			}
			
			if (!Directory.Exists(HTMLFilesPath()))
			{
				return;
			}
			files = Directory.GetFiles(HTMLFilesPath());
			foreach(string file in files)
			{
				File.SetAttributes(file, FileAttributes.Normal);
			}	
		}

		protected bool CopyFileToHTMLFolder(string fileName)
		{
			try
			{				
				// Overwrites any existing copy. A missing source or a copy error is written to the
				// console and returned as false.
				File.Copy(Application.StartupPath + "\\" + fileName, HTMLFilesPath() + "\\" + fileName, true);				
			}		
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected bool CopyHTMLFiles()
		{
			try
			{			
				// Verify exitence of the old preview folder with address on pc that can be changed  
				if (Directory.Exists(m_previewPath)) 
				{
					// Errors from deleting the old folder are shown to the user but don't stop the
					// rebuild.
					MakeFileWritable();
					try
					{
						if (Directory.Exists(HTMLFilesPath()))
						{
							FileSupport.DeleteDirectory(HTMLFilesPath(), true);						
						}						
						FileSupport.DeleteDirectory(m_previewPath, true);
					}
					catch (Exception ex)
					{
						CultureSupport.ShowMessageBox(ex.Message);
					}
				}

				// Creating Directories
				Directory.CreateDirectory(m_previewPath);
				CreateHTMLFile(m_previewPath + "\\Album.htm");

				Directory.CreateDirectory(HTMLFilesPath());

				// The six support files are copied in order. The first failure ends the method
				// with false, and the later files are not copied.
				if (!CopyFileToHTMLFolder("Style.css"))
				{
					return false;
				}
								
				if (!CopyFileToHTMLFolder("left.gif"))
				{
					return false;
				}
				
				if (!CopyFileToHTMLFolder("left_end.gif"))
				{
					return false;
				}

				if (!CopyFileToHTMLFolder("right.gif"))
				{
					return false;
				}
								
				if (!CopyFileToHTMLFolder("right_end.gif"))
				{
					return false;
				}
				
				if (!CopyFileToHTMLFolder("script.js"))
				{
					return false;
				}
				
				CreateJavaScriptFile();
			}		
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected void WriteButtonsLine(StreamWriter tw)
		{
			tw.WriteLine("<TR bgColor='White'> " +
						"<TD align='center'> " +
						"<table bgColor='White'> " +
						"<tr><td width=120px>&nbsp;</td>");
						
			tw.WriteLine("<td><a onclick='First()'><IMG src='Album_files/left_end.gif' border='0'></a></td>");
			tw.WriteLine("<td><a onclick='Back()'><IMG src='Album_files/left.gif' border='0'></a></td>");
			tw.WriteLine("<td><a onclick='Next()'><IMG src='Album_files/right.gif' border='0'></a></td>");
			tw.WriteLine("<td><a onclick='Last()'><IMG src='Album_files/right_end.gif' border='0'></a></td>");
			// The label 'page_a' starts with the name of the first page, index 0.
			string pageName = GeneralUtils.GetAlbumPageName(m_commonData, 0);
			tw.WriteLine("<td width=75>&nbsp;</td><td width=100 al><a id='page_a' class='page_lbl'>" + pageName + "</a></td>");
			tw.WriteLine("</tr>");
		}

		protected void WriteHeadAndStyles(StreamWriter tw)
		{
			tw.WriteLine("<head>");
			tw.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\" />");
			tw.WriteLine("<title>");
			tw.WriteLine(ApplicationTexts.Global.Text(10500));
			tw.WriteLine("</title>");
			tw.WriteLine("<script type='text/javascript' src='Album_files/script_params.js'></script>");
			tw.WriteLine("<script type='text/javascript' src='Album_files/script.js'>\t</script>");
			tw.WriteLine("<link rel='stylesheet' type='text/css' href='Album_files/Style.css'/>");			
			tw.WriteLine("<style type=\"text/css\">");
			tw.WriteLine(".body {");

			// The body text direction follows the current language's RightToLeft setting.
			if (ApplicationTexts.Global.RightToLeft)
			{
				tw.WriteLine("direction:rtl;");
			}
			else
			{
				tw.WriteLine("direction:ltr;");
			}
			tw.WriteLine("}");
			tw.WriteLine("</style></head>");
		}

		protected void CreateHTMLFile(string htmlPath)
		{
			string SAMPLE_ALBUM_TXT = ApplicationTexts.Global.Text(10506);
			// The title is the localised sample-album text followed by the order number, the same
			// title written to script_params.js.
			string title = SAMPLE_ALBUM_TXT+ " " + m_commonData.AlbumOrderData.OrderData.Number;
			StreamWriter tw = null;
			try 
			{
				// Create an instance of StreamWriter to write text to a file.
				tw = new StreamWriter(htmlPath, false, System.Text.Encoding.Unicode);


				tw.WriteLine("<html>");	
				WriteHeadAndStyles(tw);			

				tw.WriteLine("<body>");	
				
				tw.WriteLine("<table class=middle_tbl cellSpacing=0 cellPadding=0 width=600 height=491 align=center border=2 bgcolor=white>");
				
				tw.WriteLine("<tr><td class=title>" + title + " " + "<br>" + " " + "<br>" + "</td></tr>");
				

				// The page opens on 1.jpg, which CopySampleImages makes from page index 0.
				tw.WriteLine("<TR><TD align='center' width=600px bgcolor=White>&nbsp;<img align=middle src='Album_files/1.jpg' name='ImgSample'></TD></TR>");
				
				WriteButtonsLine(tw);

				tw.WriteLine("</table>");
				tw.WriteLine("</body>");
				tw.WriteLine("</html>");
			}
			catch (Exception ex) 
			{
				string tmp;
				tmp = ex.Message;
				
			}			
			finally
			{	
				if (tw != null)
				{
					tw.Close();
				}
			}
		}

		protected void CreateJavaScriptFile()
		{
			string jspath = HTMLFilesPath() + "\\script_params.js";	
			
			StreamWriter jsw = new StreamWriter(jspath, false, System.Text.Encoding.UTF8);
			string SAMPLE_ALBUM_TXT = ApplicationTexts.Global.Text(10506);
			
			jsw.WriteLine ("var title = '" + SAMPLE_ALBUM_TXT + " "  + m_commonData.AlbumOrderData.OrderData.Number + "';");
			// Example: an order with 3 pages gives numPics = 3 and labels[0] to labels[2],
			// matching images 1.jpg to 3.jpg.
			jsw.WriteLine("var numPics  = " + m_commonData.AlbumOrderData.Pages.Count + ";");
			
			jsw.WriteLine("var labels = new Array()");
			for(int i=0; i < m_commonData.AlbumOrderData.Pages.Count; i++)
			{
				string pageName = GeneralUtils.GetAlbumPageName(m_commonData, i);
				jsw.WriteLine("labels[" + i.ToString() + "] = \"" + pageName + "\";");
			}				
			jsw.Close();
		}

		private string GetSamplePath(int index)
		{		
			string samplePath = string.Empty;
			// The cover picture is used only when the album type has an editable cover, this page
			// is a printed or preview cover page, and GeneralUtils.IsExternalCoverAlbum returns
			// true. Otherwise GeneralUtils.GetSamplePath picks the page's sample.
			bool isCover = m_commonData.AlbumData.AlbumTypeData.EditableCover;
			if (isCover)
			{
				AlbumOrderData.AlbumPage ap = (AlbumOrderData.AlbumPage) m_commonData.AlbumOrderData.Pages[index];
				isCover = (ap.PageType == AlbumPageType.CoverPrinted) || (ap.PageType == AlbumPageType.CoverPreview);
				if (isCover)
				{
					isCover = GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData);
				}
			}
			if (isCover)
			{				
				foreach(AlbumCoverData coverData in m_commonData.AlbumData.AlbumTypeData.AlbumCovers)
				{
					// The first cover whose colour and material both match the order, ignoring
					// case, supplies the path AlbumFolder\type name\picture file.
					if ((String.Compare(m_commonData.AlbumData.AlbumOrderData.CoverColor, 
						coverData.Color, true, CultureInfo.InvariantCulture)	== 0) &&
						(String.Compare(m_commonData.AlbumData.AlbumOrderData.CoverMaterial, 
						coverData.Material, true, CultureInfo.InvariantCulture)	== 0))
					{
						samplePath = Path.Combine(Path.Combine(m_commonData.ConfigData.AlbumFolder, 
							m_commonData.AlbumData.AlbumTypeData.Name), coverData.PictureFileName);
						break;
					}
				}
			}
			else
			{
				samplePath = GeneralUtils.GetSamplePath(m_commonData.AlbumData.AlbumOrderData, m_commonData, index);
			}

			if (samplePath != string.Empty)
			{
				return samplePath;
			}
			// An unmatched cover or an empty sample path falls back to DefaultAlbum.jpg in the
			// resources folder.
			return Path.Combine(m_commonData.ResourcesFolder, @"DefaultAlbum.jpg");
		}

		protected bool CopySampleImages()
		{
			string jspath = HTMLFilesPath(); 
			for(int i=0;i<m_commonData.AlbumOrderData.Pages.Count;i++)
			{						
				try 
				{
					// Page index i is saved as (i+1).jpg. A failed copy stops the loop with false,
					// and the images already copied stay in place.
					File.Copy(GetSamplePath(i),
						Path.Combine(jspath, (i+1).ToString() + ".jpg"),
						true);
				}
				catch(Exception)
				{
					return false;
				}
			}
			return true;
		}

		protected string HTMLFilesPath()
		{
			return m_previewPath + @"\Album_files";
		}
		
		protected AlbumMaker.Utils.CommonData m_commonData;
		/// <summary>
		/// Set once in the constructor; every other preview path is derived from it.
		/// </summary>
		protected string m_previewPath = "";
	}
}
