using System.Drawing;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>A text element written in RTF.</summary>
	public class RTFTextInstance : FileElement
	{
		protected string m_text = string.Empty;
		protected string m_simpleText = string.Empty;
		protected bool m_autoFont = false;
		protected PrintWarningTypes m_warnForPrint = PrintWarningTypes.NoWarning;
		protected Bitmap m_previewBitmap = null;

		/// <summary>The RTF text.</summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>The plain text of Text, set by the code that reads it (not stored).</summary>
		[XmlIgnore]
		public string SimpleText
		{
			get { return m_simpleText; }
			set { m_simpleText = value; }
		}

		/// <summary>The font size is fitted to the element.</summary>
		public bool AutoFont
		{
			get { return m_autoFont; }
			set { m_autoFont = value; }
		}

		/// <summary>The text warning (e.g. text outside the safe area).</summary>
		public PrintWarningTypes WarnForPrint
		{
			get { return m_warnForPrint; }
			set { m_warnForPrint = value; }
		}

		/// <summary>The text drawn last, kept for painting; null to draw it again (not stored).</summary>
		[XmlIgnore]
		public Bitmap PreviweBitmap
		{
			get { return m_previewBitmap; }
			set { m_previewBitmap = value; }
		}

		/// <summary>ElTypes.RTFText.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.RTFText; }
		}

		/// <summary>Takes the values of source; the drawn text is drawn again.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			RTFTextInstance rtf = source as RTFTextInstance;
			if (rtf != null)
			{
				m_text = rtf.m_text;
				m_simpleText = rtf.m_simpleText;
				m_autoFont = rtf.m_autoFont;
				m_warnForPrint = rtf.m_warnForPrint;
				m_previewBitmap = null;
			}
		}
	}
}
