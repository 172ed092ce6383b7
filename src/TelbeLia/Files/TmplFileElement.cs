using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace TelbeLia.Files
{
	/// <summary>
	/// An element of a page template (.pck): its place and size both in screen pixels and in the
	/// page's real units, its rotation, drawing order, mask, opacity, effect and edit type. The
	/// pixel values are worked out from the real ones by the page display.
	/// </summary>
	[XmlInclude(typeof(PicInstance))]
	[XmlInclude(typeof(TxtInstance))]
	[XmlInclude(typeof(RTFTextInstance))]
	[XmlInclude(typeof(HtmlTextInstance))]
	[XmlInclude(typeof(BmpInstance))]
	[XmlInclude(typeof(StampInstance))]
	[XmlInclude(typeof(BarcodeInstance))]
	public abstract class TmplFileElement
	{
		/// <summary>The kinds of page elements.</summary>
		public enum ElTypes
		{
			Picture,
			TextElement,
			RTFText,
			htmlText,
			Bitmap,
			Stamp,
			Barcode,
			Frame,
			ImageFrame,
			ImageFrameDynamic
		}

		private static XmlSerializer s_serializer;

		protected int m_left = 0;
		protected int m_top = 0;
		protected int m_width = 0;
		protected int m_height = 0;
		protected double m_leftReal = 0;
		protected double m_topReal = 0;
		protected double m_widthReal = 0;
		protected double m_heightReal = 0;
		protected int m_rotate = 0;
		protected int m_order = 0;
		protected string m_mask = string.Empty;
		protected int m_opacity = 100;
		protected string m_effect = string.Empty;
		protected Color m_backColor = Color.White;
		protected EditTypes m_editType = EditTypes.Editable;
		protected bool m_isFoldTextElement = false;
		protected bool m_selected = false;

		/// <summary>The kind of the element.</summary>
		[XmlIgnore]
		public abstract ElTypes Type { get; }

		/// <summary>Left edge in pixels of the page display.</summary>
		public int Left
		{
			get { return m_left; }
			set { m_left = value; }
		}

		/// <summary>Top edge in pixels of the page display.</summary>
		public int Top
		{
			get { return m_top; }
			set { m_top = value; }
		}

		/// <summary>Width in pixels of the page display.</summary>
		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		/// <summary>Height in pixels of the page display.</summary>
		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		/// <summary>Left edge in the page's real units.</summary>
		public double LeftReal
		{
			get { return m_leftReal; }
			set { m_leftReal = value; }
		}

		/// <summary>Top edge in the page's real units.</summary>
		public double TopReal
		{
			get { return m_topReal; }
			set { m_topReal = value; }
		}

		/// <summary>Width in the page's real units.</summary>
		public double WidthReal
		{
			get { return m_widthReal; }
			set { m_widthReal = value; }
		}

		/// <summary>Height in the page's real units.</summary>
		public double HeightReal
		{
			get { return m_heightReal; }
			set { m_heightReal = value; }
		}

		/// <summary>Rotation in degrees around the element's centre.</summary>
		public int Rotate
		{
			get { return m_rotate; }
			set { m_rotate = value; }
		}

		/// <summary>Drawing order on the page (0 is drawn first).</summary>
		public int Order
		{
			get { return m_order; }
			set { m_order = value; }
		}

		/// <summary>File name of the mask (empty for none).</summary>
		public string Mask
		{
			get { return m_mask; }
			set { m_mask = value; }
		}

		/// <summary>Opacity in percent (100 is opaque).</summary>
		public int Opacity
		{
			get { return m_opacity; }
			set { m_opacity = value; }
		}

		/// <summary>Name of the effect (empty for none).</summary>
		public string Effect
		{
			get { return m_effect; }
			set { m_effect = value; }
		}

		/// <summary>Colour behind the element, shown through its opacity.</summary>
		[XmlIgnore]
		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; }
		}

		/// <summary>BackColor as stored in the file.</summary>
		[XmlElement("BackColor")]
		public string BackColorXml
		{
			get { return ColorToXml(m_backColor); }
			set { m_backColor = ColorFromXml(value); }
		}

		/// <summary>What the user may do with the element.</summary>
		public EditTypes EditType
		{
			get { return m_editType; }
			set { m_editType = value; }
		}

		/// <summary>True for the text element that is the spine (fold) of a cover.</summary>
		public bool IsFoldTextElement
		{
			get { return m_isFoldTextElement; }
			set { m_isFoldTextElement = value; }
		}

		/// <summary>The element is selected on the page display (not stored).</summary>
		[XmlIgnore]
		public bool Selected
		{
			get { return m_selected; }
			set { m_selected = value; }
		}

		/// <summary>A new element of the same kind with the same values.</summary>
		public TmplFileElement Clone()
		{
			TmplFileElement clone = (TmplFileElement)Activator.CreateInstance(GetType());
			clone.Copy(this);
			return clone;
		}

		/// <summary>
		/// Takes the stored values of source (the selection is kept). Values of a derived kind are
		/// taken when source is of the same kind.
		/// </summary>
		public virtual void Copy(TmplFileElement source)
		{
			m_left = source.m_left;
			m_top = source.m_top;
			m_width = source.m_width;
			m_height = source.m_height;
			m_leftReal = source.m_leftReal;
			m_topReal = source.m_topReal;
			m_widthReal = source.m_widthReal;
			m_heightReal = source.m_heightReal;
			m_rotate = source.m_rotate;
			m_order = source.m_order;
			m_mask = source.m_mask;
			m_opacity = source.m_opacity;
			m_effect = source.m_effect;
			m_backColor = source.m_backColor;
			m_editType = source.m_editType;
			m_isFoldTextElement = source.m_isFoldTextElement;
		}

		/// <summary>True when element is of the same kind and has the same stored values.</summary>
		public bool CompareTo(TmplFileElement element)
		{
			return element != null && ToXml(this) == ToXml(element);
		}

		private static string ToXml(TmplFileElement element)
		{
			if (s_serializer == null)
			{
				s_serializer = new XmlSerializer(typeof(TmplFileElement));
			}
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				s_serializer.Serialize(writer, element);
				return writer.ToString();
			}
		}

		/// <summary>A colour as stored in a template: empty for Color.Empty, else ARGB in hex.</summary>
		internal static string ColorToXml(Color color)
		{
			return color.IsEmpty ? string.Empty : color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
		}

		/// <summary>The colour stored by ColorToXml.</summary>
		internal static Color ColorFromXml(string text)
		{
			return string.IsNullOrEmpty(text) ? Color.Empty : Color.FromArgb(int.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
		}
	}
}
