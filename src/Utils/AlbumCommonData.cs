/*
 * Holds the data of one album: its order data, page and file lists, template set, album type and
 * first middle page index, as get/set properties with no checks.
 */
namespace AlbumMaker.Utils
{
	using System;
	using System.Collections;
	using TelbeLia.Objects;

	public class AlbumCommonData
	{
		public AlbumOrderData m_albumOrderData;
		protected ArrayList m_albumPagesData;
		protected ArrayList m_templateSetPagesData;
		/// <summary>
		/// Files starts as an empty list; the other references stay null until assigned.
		/// </summary>
		public ArrayList m_albumFiles = new ArrayList();
		protected TemplateSetData m_templateSetData;
		protected AlbumTypeData m_AlbumTypeData;
		/// <summary>
		/// Stays -1 until FirstMiddlePage is set.
		/// </summary>
		protected Int32 m_firstMiddlePage = -1;

		public ArrayList PagesData { get{ return m_albumPagesData; } set{ m_albumPagesData = value; } }
		public ArrayList Files { get{ return m_albumFiles; } set{ m_albumFiles = value; } }
		public AlbumOrderData AlbumOrderData {
			get{ return m_albumOrderData; }
			set{ m_albumOrderData = value; } }
		public TemplateSetData TemplateSetData {
			get{ return m_templateSetData; }
			set{ m_templateSetData = value; } }
		public AlbumTypeData AlbumTypeData { get{ return m_AlbumTypeData; } set{ m_AlbumTypeData = value; } }
		public int FirstMiddlePage { get { return m_firstMiddlePage; } set { m_firstMiddlePage = value; }}
	}
}
