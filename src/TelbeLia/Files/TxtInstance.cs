using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// A plain text element: its text, font, colours, alignment and shadow. It may be drawn as a
	/// barcode of its text.
	/// </summary>
	public class TxtInstance : FileElement
	{
		protected string m_text = string.Empty;
		protected Font m_font = new Font("Arial", 12.0f);
		protected Color m_foreColor = Color.Black;
		protected TextAlignTypes m_alignment = TextAlignTypes.TextAlignType_Left;
		protected bool m_autoFontSize = false;
		protected bool m_multiLine = false;
		protected bool m_shadow = false;
		protected Color m_shadowColor = Color.Gray;
		protected int m_shadowOffsetX = 0;
		protected int m_shadowOffsetY = 0;
		protected bool m_barcode = false;
		protected BarcodeTypes m_barcodeType;
		protected bool m_barcodeAutoWidth = false;
		protected double m_barcodeAutoWidthZoom = 1;
		protected bool m_drawBarcodeBorder = false;

		/// <summary>The text.</summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>The font of the text.</summary>
		[XmlIgnore]
		public Font Font
		{
			get { return m_font; }
			set { m_font = value; }
		}

		/// <summary>Font as stored in the file (e.g. "Arial, 12pt, style=Bold").</summary>
		[XmlElement("Font")]
		public string FontXml
		{
			get { return m_font == null ? string.Empty : TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(m_font); }
			set { m_font = string.IsNullOrEmpty(value) ? null : (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(value); }
		}

		/// <summary>Colour of the text.</summary>
		[XmlIgnore]
		public Color ForeColor
		{
			get { return m_foreColor; }
			set { m_foreColor = value; }
		}

		/// <summary>ForeColor as stored in the file.</summary>
		[XmlElement("ForeColor")]
		public string ForeColorXml
		{
			get { return ColorToXml(m_foreColor); }
			set { m_foreColor = ColorFromXml(value); }
		}

		/// <summary>Alignment of the text.</summary>
		public TextAlignTypes Alignment
		{
			get { return m_alignment; }
			set { m_alignment = value; }
		}

		/// <summary>The font size is fitted to the element.</summary>
		public bool AutoFontSize
		{
			get { return m_autoFontSize; }
			set { m_autoFontSize = value; }
		}

		/// <summary>The text may take several lines.</summary>
		public bool MultiLine
		{
			get { return m_multiLine; }
			set { m_multiLine = value; }
		}

		/// <summary>The text is drawn with a shadow.</summary>
		public bool Shadow
		{
			get { return m_shadow; }
			set { m_shadow = value; }
		}

		/// <summary>Colour of the shadow.</summary>
		[XmlIgnore]
		public Color ShadowColor
		{
			get { return m_shadowColor; }
			set { m_shadowColor = value; }
		}

		/// <summary>ShadowColor as stored in the file.</summary>
		[XmlElement("ShadowColor")]
		public string ShadowColorXml
		{
			get { return ColorToXml(m_shadowColor); }
			set { m_shadowColor = ColorFromXml(value); }
		}

		/// <summary>Horizontal offset of the shadow.</summary>
		public int ShadowOffsetX
		{
			get { return m_shadowOffsetX; }
			set { m_shadowOffsetX = value; }
		}

		/// <summary>Vertical offset of the shadow.</summary>
		public int ShadowOffsetY
		{
			get { return m_shadowOffsetY; }
			set { m_shadowOffsetY = value; }
		}

		/// <summary>The text is drawn as a barcode.</summary>
		public bool Barcode
		{
			get { return m_barcode; }
			set { m_barcode = value; }
		}

		/// <summary>The barcode symbology.</summary>
		public BarcodeTypes BarcodeType
		{
			get { return m_barcodeType; }
			set { m_barcodeType = value; }
		}

		/// <summary>The barcode width follows the text; BarcodeAutoWidthZoom sizes the bars.</summary>
		public bool BarcodeAutoWidth
		{
			get { return m_barcodeAutoWidth; }
			set { m_barcodeAutoWidth = value; }
		}

		/// <summary>Size of the bars when BarcodeAutoWidth is on.</summary>
		public double BarcodeAutoWidthZoom
		{
			get { return m_barcodeAutoWidthZoom; }
			set { m_barcodeAutoWidthZoom = value; }
		}

		/// <summary>A border is drawn around the barcode.</summary>
		public bool DrawBarcodeBorder
		{
			get { return m_drawBarcodeBorder; }
			set { m_drawBarcodeBorder = value; }
		}

		/// <summary>ElTypes.TextElement.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.TextElement; }
		}

		/// <summary>Takes the values of source.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			TxtInstance txt = source as TxtInstance;
			if (txt != null)
			{
				m_text = txt.m_text;
				m_font = txt.m_font;
				m_foreColor = txt.m_foreColor;
				m_alignment = txt.m_alignment;
				m_autoFontSize = txt.m_autoFontSize;
				m_multiLine = txt.m_multiLine;
				m_shadow = txt.m_shadow;
				m_shadowColor = txt.m_shadowColor;
				m_shadowOffsetX = txt.m_shadowOffsetX;
				m_shadowOffsetY = txt.m_shadowOffsetY;
				m_barcode = txt.m_barcode;
				m_barcodeType = txt.m_barcodeType;
				m_barcodeAutoWidth = txt.m_barcodeAutoWidth;
				m_barcodeAutoWidthZoom = txt.m_barcodeAutoWidthZoom;
				m_drawBarcodeBorder = txt.m_drawBarcodeBorder;
			}
		}
	}
}
