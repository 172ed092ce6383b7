using System.Collections.Generic;

namespace TelbeLia.Objects
{
	/// <summary>
	/// A template set: its name, page size, binding and pages. Each page is a folder of the set
	/// named after the page.
	/// </summary>
	public class TemplateSetData
	{
		/// <summary>
		/// A page of a template set: its name (also its folder), kind, size and how many
		/// landscape and portrait pictures it holds.
		/// </summary>
		public class Page
		{
			protected string m_name = string.Empty;
			protected AlbumPageType m_pageType = AlbumPageType.Unknown;
			protected double m_sizeX = 0;
			protected double m_sizeY = 0;
			protected long m_landscapeCount = 0;
			protected long m_portraitCount = 0;

			/// <summary>An empty page.</summary>
			public Page()
			{
			}

			/// <summary>A copy of source.</summary>
			public Page(Page source)
			{
				m_name = source.m_name;
				m_pageType = source.m_pageType;
				m_sizeX = source.m_sizeX;
				m_sizeY = source.m_sizeY;
				m_landscapeCount = source.m_landscapeCount;
				m_portraitCount = source.m_portraitCount;
			}

			/// <summary>Name of the page, also the name of its folder.</summary>
			public string Name
			{
				get { return m_name; }
				set { m_name = value; }
			}
			/// <summary>Kind of page.</summary>
			public AlbumPageType PageType
			{
				get { return m_pageType; }
				set { m_pageType = value; }
			}
			/// <summary>Page width (centimeters).</summary>
			public double SizeX
			{
				get { return m_sizeX; }
				set { m_sizeX = value; }
			}
			/// <summary>Page height (centimeters).</summary>
			public double SizeY
			{
				get { return m_sizeY; }
				set { m_sizeY = value; }
			}
			/// <summary>Number of landscape picture places.</summary>
			public long LandscapeCount
			{
				get { return m_landscapeCount; }
				set { m_landscapeCount = value; }
			}
			/// <summary>Number of portrait picture places.</summary>
			public long PortraitCount
			{
				get { return m_portraitCount; }
				set { m_portraitCount = value; }
			}
		}

		protected string m_name = string.Empty;
		protected double m_sizeX = 0;
		protected double m_sizeY = 0;
		protected BindingMethodTypes m_bindingMethod = BindingMethodTypes.Default;
		protected List<Page> m_pages = new List<Page>();

		/// <summary>An empty set.</summary>
		public TemplateSetData()
		{
		}

		/// <summary>A copy of source, its pages copied too.</summary>
		public TemplateSetData(TemplateSetData source)
		{
			m_name = source.m_name;
			m_sizeX = source.m_sizeX;
			m_sizeY = source.m_sizeY;
			m_bindingMethod = source.m_bindingMethod;
			foreach (Page page in source.m_pages)
			{
				m_pages.Add(new Page(page));
			}
		}

		/// <summary>Name of the set, also the name of its folder.</summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		/// <summary>Page width of the set (centimeters).</summary>
		public double SizeX
		{
			get { return m_sizeX; }
			set { m_sizeX = value; }
		}
		/// <summary>Page height of the set (centimeters).</summary>
		public double SizeY
		{
			get { return m_sizeY; }
			set { m_sizeY = value; }
		}
		/// <summary>How the pages are bound.</summary>
		public BindingMethodTypes BindingMethod
		{
			get { return m_bindingMethod; }
			set { m_bindingMethod = value; }
		}
		/// <summary>Pages of the set, in order.</summary>
		public List<Page> Pages
		{
			get { return m_pages; }
		}
	}
}
