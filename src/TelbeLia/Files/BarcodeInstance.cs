using System.Drawing;
using System.Xml.Serialization;

namespace TelbeLia.Files
{
	/// <summary>A barcode element: its value, symbology, colours and width.</summary>
	public class BarcodeInstance : FileElement
	{
		protected string m_value = string.Empty;
		protected BarcodeTypes m_barcodeType;
		protected Color m_barcodeForeColor = Color.Black;
		protected Color m_barcodeBackColor = Color.White;
		protected bool m_autoWidth = false;
		protected double m_zoomFactor = 1;

		/// <summary>The value coded.</summary>
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>The barcode symbology.</summary>
		public BarcodeTypes BarcodeType
		{
			get { return m_barcodeType; }
			set { m_barcodeType = value; }
		}

		/// <summary>Colour of the bars.</summary>
		[XmlIgnore]
		public Color BarcodeForeColor
		{
			get { return m_barcodeForeColor; }
			set { m_barcodeForeColor = value; }
		}

		/// <summary>BarcodeForeColor as stored in the file.</summary>
		[XmlElement("BarcodeForeColor")]
		public string BarcodeForeColorXml
		{
			get { return ColorToXml(m_barcodeForeColor); }
			set { m_barcodeForeColor = ColorFromXml(value); }
		}

		/// <summary>Colour behind the bars.</summary>
		[XmlIgnore]
		public Color BarcodeBackColor
		{
			get { return m_barcodeBackColor; }
			set { m_barcodeBackColor = value; }
		}

		/// <summary>BarcodeBackColor as stored in the file.</summary>
		[XmlElement("BarcodeBackColor")]
		public string BarcodeBackColorXml
		{
			get { return ColorToXml(m_barcodeBackColor); }
			set { m_barcodeBackColor = ColorFromXml(value); }
		}

		/// <summary>The width follows the value; ZoomFactor sizes the bars.</summary>
		public bool AutoWidth
		{
			get { return m_autoWidth; }
			set { m_autoWidth = value; }
		}

		/// <summary>Size of the bars when AutoWidth is on.</summary>
		public double ZoomFactor
		{
			get { return m_zoomFactor; }
			set { m_zoomFactor = value; }
		}

		/// <summary>ElTypes.Barcode.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.Barcode; }
		}

		/// <summary>Takes the values of source.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			BarcodeInstance barcode = source as BarcodeInstance;
			if (barcode != null)
			{
				m_value = barcode.m_value;
				m_barcodeType = barcode.m_barcodeType;
				m_barcodeForeColor = barcode.m_barcodeForeColor;
				m_barcodeBackColor = barcode.m_barcodeBackColor;
				m_autoWidth = barcode.m_autoWidth;
				m_zoomFactor = barcode.m_zoomFactor;
			}
		}
	}
}
