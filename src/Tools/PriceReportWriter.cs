/*
 * Writes a price list as XML for an XSL stylesheet. It holds three localized titles, then one
 * album element with name and price per physical album, then the closing tag. CreateReport drives
 * the three write steps in order and shows the result.
 */
using System;
using System.IO;
using System.Text;
using AlbumMaker.Utils;
using TelbeLia.Files;
using static TelbeLia.Utilities.ApplicationTexts;

namespace AlbumMaker.Tools
{
	/// <summary>
	/// Summary description for PriceReportWriter.
	/// </summary>
	internal class PriceReportWriter
	{
        /// <summary>
        /// Reset to empty at the start of each CreateReport and set to the exception message when
        /// it fails.
        /// </summary>
        protected string m_lastError = "";
		protected CommonData m_commonData;
        public string LastError
        {
            get { return m_lastError; }
        }


		public PriceReportWriter(CommonData commonData)
		{
			this.m_commonData = commonData;
        }

		/// <summary>
		/// Writes in UTF-16 and overwrites any existing file. Any exception from opening or writing
		/// makes the method return false, with the message in LastError. The finally block closes
		/// the file in both cases, and the file is opened in the shell only after success with show
		/// set.
		/// </summary>
		public bool CreateReport(string filename, bool show)
		{
			bool ret=true;
            m_lastError = "";
			StreamWriter file = null;
			try
			{
				file = new StreamWriter(filename, false, Encoding.Unicode);
				WriteHeader(file);
				WriteContent(file);
				WriteFooter(file);
            }
            catch (Exception ex)
            {
                m_lastError = ex.Message;
                ret = false;
            }
			finally
			{
				if (file!=null)
					file.Close();
			}
			if (ret)
			{
				if (show)
					TelbeLia.Utilities.Win32Api.Shell.ShellExecute(new System.IntPtr(0), "open", filename, null, null, 1);
			}
			return ret;
		}

		protected void WriteHeader(StreamWriter file)
		{
			file.WriteLine("<?xml version=\"1.0\" ?>");
			// The href is relative, so the stylesheet is looked for next to the report file.
			file.WriteLine("<?xml-stylesheet type=\"text/xsl\" href=\"PriceList.xsl\"?>");
			file.WriteLine("<report>");
			file.WriteLine("<report_title>" + Global.Text(10538) + "</report_title>");
			file.WriteLine("<albums_title>" + Global.Text(131) + "</albums_title>");
			file.WriteLine("<prices_title>" + Global.Text(10629)  + "</prices_title>");
		}

		protected void WriteContent(StreamWriter file)
		{
			for (int i = 0; i<m_commonData.PhysAlbums.Count; i++)
			{
				// An element that is not TemplateFileAlbumType throws here, and CreateReport then
				// returns false with the albums already written left in the file.
				TemplateFileAlbumType atd = (TemplateFileAlbumType)m_commonData.PhysAlbums[i];
				string price = m_commonData.GetPrice(atd.AlbumTypeData);
				file.WriteLine("<album>");
				file.WriteLine("<name>" + atd.AlbumTypeData.Name + "</name>");
				file.WriteLine("<price>" + price + "</price>");
				file.WriteLine("</album>");
			}
		}

		protected void WriteFooter(StreamWriter file)
		{
			file.WriteLine("</report>");
		}
	}
}
