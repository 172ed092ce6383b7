/*
 * Holds a template set's file object, page list, file list and right-to-left flag as plain get/set
 * properties.
 */
namespace AlbumMaker.Utils
{
	using System.Collections;
	using aFiles = TelbeLia.Files;

	public class TemplateSetCommonData
	{
		public aFiles.FileTemplateSet m_fileTemplateSet;
		protected ArrayList m_tsPagesData;
		/// <summary>
		/// Files starts as an empty list; PagesData and FileTemplateSet stay null until assigned.
		/// </summary>
		public ArrayList m_templateSetFiles = new ArrayList();
		protected bool m_rightToLeft;
		
		public bool RightToLeft { get { return m_rightToLeft; } set { m_rightToLeft = value; } }
		public ArrayList PagesData { get{ return m_tsPagesData; } set{ m_tsPagesData = value; } }
		public ArrayList Files { get{ return m_templateSetFiles; } set{ m_templateSetFiles = value; } }
		public TelbeLia.Files.FileTemplateSet FileTemplateSet { get{ return m_fileTemplateSet; } set{ m_fileTemplateSet = value; } }
	}
}
