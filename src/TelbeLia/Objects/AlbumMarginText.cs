using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The text printed in the margin of the pages of an album type: which items it shows and where.
	/// </summary>
	public class AlbumMarginText
	{
		protected Font m_fontData = new Font("Arial", 8.5F);
		protected bool m_printOrder = true;
		protected bool m_printPage = true;
		protected bool m_printCust = true;
		protected bool m_printDate = true;
		protected bool m_printBarcode = true;
		protected bool m_printFree = false;
		protected string m_freeText = string.Empty;
		protected string m_textPreview = string.Empty;
		protected AnchorTypes m_locType = AnchorTypes.AnchorPoint_BottomPageBorder;
		protected double m_loc = 0;
		protected TextAlignTypes m_alignType = TextAlignTypes.TextAlignType_Left;

		/// <summary>The order number is printed.</summary>
		public bool PrintOrder
		{
			get { return m_printOrder; }
			set { m_printOrder = value; }
		}
		/// <summary>The page number is printed.</summary>
		public bool PrintPage
		{
			get { return m_printPage; }
			set { m_printPage = value; }
		}
		/// <summary>The customer is printed.</summary>
		public bool PrintCust
		{
			get { return m_printCust; }
			set { m_printCust = value; }
		}
		/// <summary>The date is printed.</summary>
		public bool PrintDate
		{
			get { return m_printDate; }
			set { m_printDate = value; }
		}
		/// <summary>A barcode is printed.</summary>
		public bool PrintBarcode
		{
			get { return m_printBarcode; }
			set { m_printBarcode = value; }
		}
		/// <summary>FreeText is printed.</summary>
		public bool PrintFree
		{
			get { return m_printFree; }
			set { m_printFree = value; }
		}
		/// <summary>Text of the user's own printed with the items.</summary>
		public string FreeText
		{
			get { return m_freeText; }
			set { m_freeText = value; }
		}
		/// <summary>Sample of the printed text, as the setup dialog shows it.</summary>
		public string TextPreview
		{
			get { return m_textPreview; }
			set { m_textPreview = value; }
		}
		/// <summary>Page border the text is placed along.</summary>
		public AnchorTypes LocType
		{
			get { return m_locType; }
			set { m_locType = value; }
		}
		/// <summary>Distance of the text from that border.</summary>
		public double Loc
		{
			get { return m_loc; }
			set { m_loc = value; }
		}
		/// <summary>Alignment of the text along the border.</summary>
		public TextAlignTypes AlignType
		{
			get { return m_alignType; }
			set { m_alignType = value; }
		}

		/// <summary>Font of the text.</summary>
		[XmlIgnore]
		public Font FontData
		{
			get { return m_fontData; }
			set { m_fontData = value; }
		}
		/// <summary>FontData as text, the form it is saved in.</summary>
		public string FontText
		{
			get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(m_fontData); }
			set { m_fontData = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
		}
	}
}
