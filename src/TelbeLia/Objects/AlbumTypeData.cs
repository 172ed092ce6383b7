using System.Collections.Generic;

namespace TelbeLia.Objects
{
	/// <summary>
	/// An album type (product): its page size and count limits, binding, covers, print data and
	/// the template set its albums are made from. Sizes are in centimeters.
	/// </summary>
	public class AlbumTypeData
	{
		/// <summary>
		/// Whether a dynamic spine gets a text.
		/// </summary>
		public enum SpineAutoTextType
		{
			NoAutoText,
			AutoText
		}

		/// <summary>
		/// How the pages and the cover of an album type are printed.
		/// </summary>
		public class AlbumPrintData
		{
			protected double m_pageWidth = 0;
			protected double m_pageHeight = 0;
			protected int m_pageNumPerSheet = 1;
			protected double m_leftMargin = 0;
			protected double m_rightMargin = 0;
			protected double m_topMargin = 0;
			protected double m_bottomMargin = 0;
			protected bool m_marginPrint = false;
			protected double m_coverWidth = 0;
			protected double m_coverHeight = 0;
			protected double m_coverLeftMargin = 0;
			protected double m_coverRightMargin = 0;
			protected double m_coverTopMargin = 0;
			protected double m_coverBottomMargin = 0;
			protected bool m_coverMarginPrint = false;
			protected double m_pageThickness = 0;
			protected double m_coverThickness = 0;
			protected double m_minSplineWidth = 0;
			protected PrintMethodTypes m_printMethod = PrintMethodTypes.PrintMethodPrintTemplate;
			protected bool m_saddleStitchSeparateCover = false;
			protected string m_hotFolder = string.Empty;
			protected string m_hotFolderCover = string.Empty;
			protected string m_hotFolderBackCover = string.Empty;
			protected bool m_separateBackCoverPDF = false;

			/// <summary>Width of the paper a page (or sheet) is printed on.</summary>
			public double PageWidth
			{
				get { return m_pageWidth; }
				set { m_pageWidth = value; }
			}
			/// <summary>Height of the paper a page is printed on.</summary>
			public double PageHeight
			{
				get { return m_pageHeight; }
				set { m_pageHeight = value; }
			}
			/// <summary>Pages printed on one sheet.</summary>
			public int PageNumPerSheet
			{
				get { return m_pageNumPerSheet; }
				set { m_pageNumPerSheet = value; }
			}
			/// <summary>Left print margin of a page.</summary>
			public double LeftMargin
			{
				get { return m_leftMargin; }
				set { m_leftMargin = value; }
			}
			/// <summary>Right print margin of a page.</summary>
			public double RightMargin
			{
				get { return m_rightMargin; }
				set { m_rightMargin = value; }
			}
			/// <summary>Top print margin of a page.</summary>
			public double TopMargin
			{
				get { return m_topMargin; }
				set { m_topMargin = value; }
			}
			/// <summary>Bottom print margin of a page.</summary>
			public double BottomMargin
			{
				get { return m_bottomMargin; }
				set { m_bottomMargin = value; }
			}
			/// <summary>The margin text is printed on the pages.</summary>
			public bool MarginPrint
			{
				get { return m_marginPrint; }
				set { m_marginPrint = value; }
			}
			/// <summary>Width of the paper the cover is printed on.</summary>
			public double CoverWidth
			{
				get { return m_coverWidth; }
				set { m_coverWidth = value; }
			}
			/// <summary>Height of the paper the cover is printed on.</summary>
			public double CoverHeight
			{
				get { return m_coverHeight; }
				set { m_coverHeight = value; }
			}
			/// <summary>Left print margin of the cover.</summary>
			public double CoverLeftMargin
			{
				get { return m_coverLeftMargin; }
				set { m_coverLeftMargin = value; }
			}
			/// <summary>Right print margin of the cover.</summary>
			public double CoverRightMargin
			{
				get { return m_coverRightMargin; }
				set { m_coverRightMargin = value; }
			}
			/// <summary>Top print margin of the cover.</summary>
			public double CoverTopMargin
			{
				get { return m_coverTopMargin; }
				set { m_coverTopMargin = value; }
			}
			/// <summary>Bottom print margin of the cover.</summary>
			public double CoverBottomMargin
			{
				get { return m_coverBottomMargin; }
				set { m_coverBottomMargin = value; }
			}
			/// <summary>The margin text is printed on the cover.</summary>
			public bool CoverMarginPrint
			{
				get { return m_coverMarginPrint; }
				set { m_coverMarginPrint = value; }
			}
			/// <summary>Thickness of one page, for the width of a dynamic spine.</summary>
			public double PageThickness
			{
				get { return m_pageThickness; }
				set { m_pageThickness = value; }
			}
			/// <summary>Thickness of the cover, for the width of a dynamic spine.</summary>
			public double CoverThickness
			{
				get { return m_coverThickness; }
				set { m_coverThickness = value; }
			}
			/// <summary>Least width of the spine.</summary>
			public double MinSplineWidth
			{
				get { return m_minSplineWidth; }
				set { m_minSplineWidth = value; }
			}
			/// <summary>How the pages are printed.</summary>
			public PrintMethodTypes PrintMethod
			{
				get { return m_printMethod; }
				set { m_printMethod = value; }
			}
			/// <summary>A saddle stitch album's cover is printed apart from its pages.</summary>
			public bool SaddleStitchSeparateCover
			{
				get { return m_saddleStitchSeparateCover; }
				set { m_saddleStitchSeparateCover = value; }
			}
			/// <summary>Folder the pages are printed through.</summary>
			public string HotFolder
			{
				get { return m_hotFolder; }
				set { m_hotFolder = value; }
			}
			/// <summary>Folder the cover is printed through.</summary>
			public string HotFolderCover
			{
				get { return m_hotFolderCover; }
				set { m_hotFolderCover = value; }
			}
			/// <summary>Folder the back cover is printed through.</summary>
			public string HotFolderBackCover
			{
				get { return m_hotFolderBackCover; }
				set { m_hotFolderBackCover = value; }
			}
			/// <summary>The back cover is printed as a PDF of its own.</summary>
			public bool SeparateBackCoverPDF
			{
				get { return m_separateBackCoverPDF; }
				set { m_separateBackCoverPDF = value; }
			}
		}

		protected List<AlbumCoverData> m_albumCovers = new List<AlbumCoverData>();
		protected List<AlbumFinishingData> m_finishingMethods = new List<AlbumFinishingData>();
		protected List<PreviewPictureData> m_previewPictures = new List<PreviewPictureData>();
		protected string m_name = string.Empty;
		protected string m_description = string.Empty;
		protected string m_category = string.Empty;
		protected AlbumProductTypes m_albumProductType = AlbumProductTypes.Album;
		protected BindingMethodTypes m_bindingMethod = BindingMethodTypes.None;
		protected string m_templateSetName = string.Empty;
		protected string m_backgroundFolder = string.Empty;
		protected double m_width = 0;
		protected double m_height = 0;
		protected int m_minPageCount = 0;
		protected int m_maxPageCount = 0;
		protected int m_orderQuantityMin = 1;
		protected int m_orderQuantityIncrement = 1;
		protected bool m_rightToLeft = false;
		protected bool m_editableCover = false;
		protected EditableCoverTypes m_editableCoverType = EditableCoverTypes.NONEDITABLE;
		protected bool m_editableInsideCover = false;
		protected double m_printedCoverSizeX = 0;
		protected double m_printedCoverSizeY = 0;
		protected double m_coverFoldingLeft = 0;
		protected double m_coverFoldingRight = 0;
		protected double m_coverFoldingTop = 0;
		protected double m_coverFoldingBottom = 0;
		protected double m_innerFoldingLeft = 0;
		protected double m_innerFoldingRight = 0;
		protected double m_innerFoldingTop = 0;
		protected double m_innerFoldingBottom = 0;
		protected SpineAutoTextType m_spineAutoText = SpineAutoTextType.NoAutoText;
		protected bool m_dynamicSpineRotate = false;
		protected AlbumTypeFeatures m_features = AlbumTypeFeatures.None;
		protected AlbumPrintData m_printData = new AlbumPrintData();
		protected AlbumCutMarks m_cutMarks = new AlbumCutMarks();
		protected AlbumCoverMarks m_coverMarks = new AlbumCoverMarks();
		protected AlbumMarginText m_albumMarginText = new AlbumMarginText();

		/// <summary>Name of the album type, also the name of its folder.</summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		/// <summary>Description of the album type.</summary>
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}
		/// <summary>Category the album type is listed under (empty: general).</summary>
		public string Category
		{
			get { return m_category; }
			set { m_category = value; }
		}
		/// <summary>Kind of product.</summary>
		public AlbumProductTypes AlbumProductType
		{
			get { return m_albumProductType; }
			set { m_albumProductType = value; }
		}
		/// <summary>How the pages are bound.</summary>
		public BindingMethodTypes BindingMethod
		{
			get { return m_bindingMethod; }
			set { m_bindingMethod = value; }
		}
		/// <summary>Template set of the album type's pages.</summary>
		public string TemplateSetName
		{
			get { return m_templateSetName; }
			set { m_templateSetName = value; }
		}
		/// <summary>Folder of the backgrounds offered with the album type.</summary>
		public string BackgroundFolder
		{
			get { return m_backgroundFolder; }
			set { m_backgroundFolder = value; }
		}
		/// <summary>Page width (centimeters).</summary>
		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		/// <summary>Page height (centimeters).</summary>
		public double Height
		{
			get { return m_height; }
			set { m_height = value; }
		}
		/// <summary>Least number of pages of an album.</summary>
		public int MinPageCount
		{
			get { return m_minPageCount; }
			set { m_minPageCount = value; }
		}
		/// <summary>Most pages of an album.</summary>
		public int MaxPageCount
		{
			get { return m_maxPageCount; }
			set { m_maxPageCount = value; }
		}
		/// <summary>Least number of copies ordered.</summary>
		public int OrderQuantityMin
		{
			get { return m_orderQuantityMin; }
			set { m_orderQuantityMin = value; }
		}
		/// <summary>Step of the number of copies ordered.</summary>
		public int OrderQuantityIncrement
		{
			get { return m_orderQuantityIncrement; }
			set { m_orderQuantityIncrement = value; }
		}
		/// <summary>The album is read from right to left.</summary>
		public bool RightToLeft
		{
			get { return m_rightToLeft; }
			set { m_rightToLeft = value; }
		}
		/// <summary>The album has a printed cover as its first page.</summary>
		public bool EditableCover
		{
			get { return m_editableCover; }
			set { m_editableCover = value; }
		}
		/// <summary>Kind of printed cover.</summary>
		public EditableCoverTypes EditableCoverType
		{
			get { return m_editableCoverType; }
			set { m_editableCoverType = value; }
		}
		/// <summary>The insides of the cover are printed pages.</summary>
		public bool EditableInsideCover
		{
			get { return m_editableInsideCover; }
			set { m_editableInsideCover = value; }
		}
		/// <summary>Width of the printed cover.</summary>
		public double PrintedCoverSizeX
		{
			get { return m_printedCoverSizeX; }
			set { m_printedCoverSizeX = value; }
		}
		/// <summary>Height of the printed cover.</summary>
		public double PrintedCoverSizeY
		{
			get { return m_printedCoverSizeY; }
			set { m_printedCoverSizeY = value; }
		}
		/// <summary>Part of the printed cover folded round the left edge.</summary>
		public double CoverFoldingLeft
		{
			get { return m_coverFoldingLeft; }
			set { m_coverFoldingLeft = value; }
		}
		/// <summary>Part of the printed cover folded round the right edge.</summary>
		public double CoverFoldingRight
		{
			get { return m_coverFoldingRight; }
			set { m_coverFoldingRight = value; }
		}
		/// <summary>Part of the printed cover folded round the top edge.</summary>
		public double CoverFoldingTop
		{
			get { return m_coverFoldingTop; }
			set { m_coverFoldingTop = value; }
		}
		/// <summary>Part of the printed cover folded round the bottom edge.</summary>
		public double CoverFoldingBottom
		{
			get { return m_coverFoldingBottom; }
			set { m_coverFoldingBottom = value; }
		}
		/// <summary>Part of an inside page hidden at the left edge.</summary>
		public double InnerFoldingLeft
		{
			get { return m_innerFoldingLeft; }
			set { m_innerFoldingLeft = value; }
		}
		/// <summary>Part of an inside page hidden at the right edge.</summary>
		public double InnerFoldingRight
		{
			get { return m_innerFoldingRight; }
			set { m_innerFoldingRight = value; }
		}
		/// <summary>Part of an inside page hidden at the top edge.</summary>
		public double InnerFoldingTop
		{
			get { return m_innerFoldingTop; }
			set { m_innerFoldingTop = value; }
		}
		/// <summary>Part of an inside page hidden at the bottom edge.</summary>
		public double InnerFoldingBottom
		{
			get { return m_innerFoldingBottom; }
			set { m_innerFoldingBottom = value; }
		}
		/// <summary>Text put on a dynamic spine.</summary>
		public SpineAutoTextType SpineAutoText
		{
			get { return m_spineAutoText; }
			set { m_spineAutoText = value; }
		}
		/// <summary>The text of a dynamic spine is turned.</summary>
		public bool DynamicSpineRotate
		{
			get { return m_dynamicSpineRotate; }
			set { m_dynamicSpineRotate = value; }
		}
		/// <summary>Features of the album type.</summary>
		public AlbumTypeFeatures Features
		{
			get { return m_features; }
			set { m_features = value; }
		}
		/// <summary>How the album is printed.</summary>
		public AlbumPrintData PrintData
		{
			get { return m_printData; }
			set { m_printData = value; }
		}
		/// <summary>Cut marks of the pages.</summary>
		public AlbumCutMarks CutMarks
		{
			get { return m_cutMarks; }
			set { m_cutMarks = value; }
		}
		/// <summary>Marks of the cover.</summary>
		public AlbumCoverMarks CoverMarks
		{
			get { return m_coverMarks; }
			set { m_coverMarks = value; }
		}
		/// <summary>Text printed in the page margins.</summary>
		public AlbumMarginText AlbumMarginText
		{
			get { return m_albumMarginText; }
			set { m_albumMarginText = value; }
		}
		/// <summary>Physical covers offered with the album type.</summary>
		public List<AlbumCoverData> AlbumCovers
		{
			get { return m_albumCovers; }
		}
		/// <summary>Finishing methods offered with the album type.</summary>
		public List<AlbumFinishingData> FinishingMethods
		{
			get { return m_finishingMethods; }
		}
		/// <summary>Preview pictures of the album type.</summary>
		public List<PreviewPictureData> PreviewPictures
		{
			get { return m_previewPictures; }
		}

		/// <summary>
		/// Makes this album type a copy of source that shares no object with it.
		/// </summary>
		public void Copy(AlbumTypeData source)
		{
			AlbumOrderData.CopyByXml(this, source);
		}

		/// <summary>
		/// Index of the first middle page of an album of albumType: after the printed cover and,
		/// for paper and cloth binding, the printed inside cover.
		/// </summary>
		public static int GetFirstMiddlePage(AlbumTypeData albumType)
		{
			int index = albumType.EditableCover ? 1 : 0;
			if (albumType.EditableInsideCover
				&& (albumType.BindingMethod == BindingMethodTypes.Paper || albumType.BindingMethod == BindingMethodTypes.Cloth))
			{
				index++;
			}
			return index;
		}
	}
}
