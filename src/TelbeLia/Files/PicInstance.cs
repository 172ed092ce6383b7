using System.Collections.Specialized;
using System.Drawing;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// A picture slot: the picture file put in it, the image actions done on it (crop, colour
	/// ...), how it is trimmed, its frame and its print-quality warning.
	/// </summary>
	public class PicInstance : FileElement
	{
		protected string m_fileName = string.Empty;
		protected StringCollection m_actions = new StringCollection();
		protected AutoTrimTypes m_trim = AutoTrimTypes.NoTrim;
		protected string m_frameName = string.Empty;
		protected double m_frameBorder = 0;
		protected Color m_frameBorderColor = Color.White;
		protected AutoTrimTypes m_frameBorderAutoTrim = AutoTrimTypes.NoTrim;
		protected FrameMethod m_frameMethod = FrameMethod.None;
		protected PrintWarningTypes m_warnForPrint = PrintWarningTypes.NoWarning;

		/// <summary>File name of the picture (empty for an empty slot).</summary>
		public string FileName
		{
			get { return m_fileName; }
			set { m_fileName = value; }
		}

		/// <summary>The image actions done on the picture, in order.</summary>
		[XmlArrayItem("Action")]
		public StringCollection Actions
		{
			get { return m_actions; }
		}

		/// <summary>How the picture is trimmed to the slot.</summary>
		public AutoTrimTypes Trim
		{
			get { return m_trim; }
			set { m_trim = value; }
		}

		/// <summary>Name of the frame (empty for none).</summary>
		public string FrameName
		{
			get { return m_frameName; }
			set { m_frameName = value; }
		}

		/// <summary>Width of the frame border.</summary>
		public double FrameBorder
		{
			get { return m_frameBorder; }
			set { m_frameBorder = value; }
		}

		/// <summary>Colour of the frame border.</summary>
		[XmlIgnore]
		public Color FrameBorderColor
		{
			get { return m_frameBorderColor; }
			set { m_frameBorderColor = value; }
		}

		/// <summary>FrameBorderColor as stored in the file.</summary>
		[XmlElement("FrameBorderColor")]
		public string FrameBorderColorXml
		{
			get { return ColorToXml(m_frameBorderColor); }
			set { m_frameBorderColor = ColorFromXml(value); }
		}

		/// <summary>How the picture is trimmed inside the frame border.</summary>
		public AutoTrimTypes FrameBorderAutoTrim
		{
			get { return m_frameBorderAutoTrim; }
			set { m_frameBorderAutoTrim = value; }
		}

		/// <summary>How the picture is fitted into its frame.</summary>
		public FrameMethod FrameMethod
		{
			get { return m_frameMethod; }
			set { m_frameMethod = value; }
		}

		/// <summary>The print-quality warning of the picture.</summary>
		public PrintWarningTypes WarnForPrint
		{
			get { return m_warnForPrint; }
			set { m_warnForPrint = value; }
		}

		/// <summary>ElTypes.Picture.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.Picture; }
		}

		/// <summary>Takes the values of source; the actions are copied, not shared.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			PicInstance pic = source as PicInstance;
			if (pic != null)
			{
				m_fileName = pic.m_fileName;
				m_actions = new StringCollection();
				foreach (string action in pic.m_actions)
					m_actions.Add(action);
				m_trim = pic.m_trim;
				m_frameName = pic.m_frameName;
				m_frameBorder = pic.m_frameBorder;
				m_frameBorderColor = pic.m_frameBorderColor;
				m_frameBorderAutoTrim = pic.m_frameBorderAutoTrim;
				m_frameMethod = pic.m_frameMethod;
				m_warnForPrint = pic.m_warnForPrint;
			}
		}
	}
}
