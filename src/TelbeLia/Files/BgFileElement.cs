using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// The background of a page template. It is either one colour with an optional picture
	/// (BgPicture), as a template may be designed, or a row of items (Items), each with its own
	/// colour and picture and its share of the page, laid side by side (Horizontal) or stacked
	/// (Vertical).
	/// </summary>
	public class BgFileElement
	{
		/// <summary>The kinds of backgrounds.</summary>
		public enum BgType
		{
			BgType_SingleColor,
			BgType_SingleColorWithImage,
			BgType_MultipleImages
		}

		/// <summary>How the background items share the page.</summary>
		public enum BackgroundLayout
		{
			Horizontal,
			Vertical,
			DoublePage,
			FullPage,
			HalfPage
		}

		/// <summary>
		/// A background item: its colour, its picture (Template, null for colour only) and its
		/// share of the page width (Horizontal) or height (Vertical).
		/// </summary>
		public class MultipleBgItem
		{
			protected Color m_backColor = Color.White;
			protected double m_relativeWidth = 1;
			protected TmplFileElement m_template = null;

			/// <summary>Colour of the item.</summary>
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
				get { return TmplFileElement.ColorToXml(m_backColor); }
				set { m_backColor = TmplFileElement.ColorFromXml(value); }
			}

			/// <summary>Share of the page (the shares of all items add up to 1).</summary>
			public double RelativeWidth
			{
				get { return m_relativeWidth; }
				set { m_relativeWidth = value; }
			}

			/// <summary>The picture of the item (a PicInstance), null for colour only.</summary>
			public TmplFileElement Template
			{
				get { return m_template; }
				set { m_template = value; }
			}

			/// <summary>Takes the values of source; its picture is copied, not shared.</summary>
			public void Copy(MultipleBgItem source)
			{
				m_backColor = source.m_backColor;
				m_relativeWidth = source.m_relativeWidth;
				m_template = source.m_template == null ? null : source.m_template.Clone();
			}
		}

		protected BgType m_type = BgType.BgType_SingleColor;
		protected BackgroundLayout m_layout = BackgroundLayout.Horizontal;
		protected Color m_backColor = Color.White;
		protected string m_bgPicture = string.Empty;
		protected int m_opacity = 100;
		protected PrintWarningTypes m_warnForPrint = PrintWarningTypes.NoWarning;
		protected List<MultipleBgItem> m_items = new List<MultipleBgItem>();

		/// <summary>The kind of background.</summary>
		public BgType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>How the items share the page.</summary>
		public BackgroundLayout Layout
		{
			get { return m_layout; }
			set { m_layout = value; }
		}

		/// <summary>Colour of a single colour background.</summary>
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
			get { return TmplFileElement.ColorToXml(m_backColor); }
			set { m_backColor = TmplFileElement.ColorFromXml(value); }
		}

		/// <summary>File name of the picture of a single colour background (empty for none).</summary>
		public string BgPicture
		{
			get { return m_bgPicture; }
			set { m_bgPicture = value; }
		}

		/// <summary>Opacity in percent of BgPicture.</summary>
		public int Opacity
		{
			get { return m_opacity; }
			set { m_opacity = value; }
		}

		/// <summary>The print-quality warning of BgPicture.</summary>
		public PrintWarningTypes WarnForPrint
		{
			get { return m_warnForPrint; }
			set { m_warnForPrint = value; }
		}

		/// <summary>The items of a multiple background, in page order.</summary>
		public List<MultipleBgItem> Items
		{
			get { return m_items; }
		}

		/// <summary>Takes the values of source; its items are copied, not shared.</summary>
		public void Copy(BgFileElement source)
		{
			m_type = source.m_type;
			m_layout = source.m_layout;
			m_backColor = source.m_backColor;
			m_bgPicture = source.m_bgPicture;
			m_opacity = source.m_opacity;
			m_warnForPrint = source.m_warnForPrint;
			m_items = new List<MultipleBgItem>();
			foreach (MultipleBgItem item in source.m_items)
			{
				MultipleBgItem copy = new MultipleBgItem();
				copy.Copy(item);
				m_items.Add(copy);
			}
		}
	}
}
