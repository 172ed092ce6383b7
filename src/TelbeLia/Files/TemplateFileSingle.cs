using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using TelbeLia.Objects;

namespace TelbeLia.Files
{
	/// <summary>
	/// A page template file (.pck): a TemplateFile and its kind, written as XML. A printed cover
	/// may be made dynamic: its width grows by a spine worked out from the album's pages, the
	/// front half moves with it, and a spine text element is put on the spine.
	/// </summary>
	public class TemplateFileSingle : TemplateFile
	{
		protected TemplateSingleTypes m_templateType = TemplateSingleTypes.Prototype;

		/// <summary>The kind of template.</summary>
		public TemplateSingleTypes TemplateType
		{
			get { return m_templateType; }
			set { m_templateType = value; }
		}

		/// <summary>Reads the template file path; false, with this left as it was, on failure.</summary>
		public bool ReadTemplateTextOnly(string path)
		{
			TemplateFileSingle read = FileTemplateSet.ReadXml<TemplateFileSingle>(path);
			if (read != null)
			{
				m_sizeX = read.m_sizeX;
				m_sizeY = read.m_sizeY;
				m_editType = read.m_editType;
				m_templateType = read.m_templateType;
				m_bgElement = read.m_bgElement ?? new BgFileElement();
				m_elements = read.m_elements;
			}
			return read != null;
		}

		/// <summary>Reads the template file path (all of it is text, see ReadTemplateTextOnly).</summary>
		public bool ReadTemplate(string path)
		{
			return ReadTemplateTextOnly(path);
		}

		/// <summary>Writes the template to the file path; false on failure.</summary>
		public bool WriteTemplateFile(string path)
		{
			return FileTemplateSet.WriteXml(path, this);
		}

		/// <summary>
		/// Writes the template to the file path, first copying into its folder each clip-art file
		/// of the page that is not there yet, from clipartFolder or one of its theme folders.
		/// False when a copy or the writing fails.
		/// </summary>
		public bool SaveTemplate(string path, string clipartFolder)
		{
			string pageFolder = Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar));
			try
			{
				foreach (TmplFileElement element in m_elements)
				{
					StampInstance stamp = element as StampInstance;
					if (stamp != null && !string.IsNullOrEmpty(stamp.Path) && !string.IsNullOrEmpty(clipartFolder) &&
						!File.Exists(Path.Combine(pageFolder, stamp.Path)) && Directory.Exists(clipartFolder))
					{
						string[] found = Directory.GetFiles(clipartFolder, Path.GetFileName(stamp.Path), SearchOption.AllDirectories);
						if (found.Length > 0)
						{
							File.Copy(found[0], Path.Combine(pageFolder, Path.GetFileName(stamp.Path)), true);
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return WriteTemplateFile(path);
		}

		/// <summary>
		/// Takes the values of source: its size, kind, edit type, background and elements, all
		/// copied so that changing one template leaves the other as it is.
		/// </summary>
		public void Copy(TemplateFileSingle source)
		{
			m_sizeX = source.m_sizeX;
			m_sizeY = source.m_sizeY;
			m_editType = source.m_editType;
			m_templateType = source.m_templateType;
			m_bgElement = new BgFileElement();
			m_bgElement.Copy(source.m_bgElement);
			m_elements = new ArrayList();
			foreach (TmplFileElement element in source.m_elements)
			{
				m_elements.Add(element.Clone());
			}
		}

		/// <summary>Takes the values of source with its elements (see Copy).</summary>
		public void CopyWithElements(TemplateFileSingle source)
		{
			Copy(source);
		}

		/// <summary>True when template holds the same values as this one.</summary>
		public bool CompareTo(TemplateFileSingle template)
		{
			return template != null && ToXml(this) == ToXml(template);
		}

		/// <summary>The RTF spine text of a dynamic cover, null when there is none.</summary>
		public RTFTextInstance SpineTextElement()
		{
			return FindFoldText(typeof(RTFTextInstance)) as RTFTextInstance;
		}

		/// <summary>An HTML spine text designed on the cover, null when there is none.</summary>
		public HtmlTextInstance HtmlText_SpineElement()
		{
			return FindFoldText(typeof(HtmlTextInstance)) as HtmlTextInstance;
		}

		/// <summary>
		/// Makes the page a printed cover of coverSizeX by coverSizeY with a spine between its
		/// halves, as wide as pagesCount pages and two covers, at least minSpineWidth. The
		/// elements of the right half move by the change of the spine width. The spine text
		/// element is made again: with addSpineText, spineText in spineFont (Arial 25 for null)
		/// and spineColor across the spine, turned a quarter to the right, or to the left with
		/// spineRotate. False, with nothing changed, for a size that is not above 0.
		/// </summary>
		public bool MakeDynamicAlbumCover(double coverSizeX, double coverSizeY, int pagesCount, double pageThickness,
			double coverThickness, double minSpineWidth, bool addSpineText, string spineText, Font spineFont,
			Color spineColor, bool spineRotate)
		{
			if (!(coverSizeX > 0 && coverSizeY > 0))
			{
				return false;
			}
			double oldSpine = Math.Max(0, m_sizeX - coverSizeX);
			double spine = Math.Round(Math.Max(minSpineWidth, pagesCount * pageThickness + 2 * coverThickness), 4);
			double middle = m_sizeX / 2;

			TmplFileElement oldSpineElement;
			while ((oldSpineElement = FindFoldText(typeof(RTFTextInstance))) != null)
			{
				m_elements.Remove(oldSpineElement);
			}
			foreach (TmplFileElement element in m_elements)
			{
				if (element.LeftReal + element.WidthReal / 2 > middle)
				{
					element.LeftReal += spine - oldSpine;
				}
			}
			m_sizeX = coverSizeX + spine;
			m_sizeY = coverSizeY;

			if (addSpineText && spine > 0)
			{
				RTFTextInstance spineElement = new RTFTextInstance();
				spineElement.IsFoldTextElement = true;
				spineElement.EditType = EditTypes.Hardware_crop;
				spineElement.Text = ToRtf(spineText, spineFont ?? new Font("Arial", 25), spineColor);
				spineElement.SimpleText = spineText;
				// Unturned, the element lies along the page centred on the spine.
				spineElement.WidthReal = m_sizeY;
				spineElement.HeightReal = spine;
				spineElement.LeftReal = (m_sizeX - m_sizeY) / 2;
				spineElement.TopReal = (m_sizeY - spine) / 2;
				spineElement.Rotate = spineRotate ? 270 : 90;
				spineElement.Order = m_elements.Count;
				m_elements.Add(spineElement);
			}
			return true;
		}

		/// <summary>
		/// Makes a dynamic cover a page of coverSizeX by coverSizeY again: the spine and its text
		/// go and the right half moves back.
		/// </summary>
		public bool ConvertDynamicAlbumCoverToRegularPage(double coverSizeX, double coverSizeY)
		{
			return MakeDynamicAlbumCover(coverSizeX, coverSizeY, 0, 0, 0, 0, false, string.Empty, null, Color.Empty, false);
		}

		private TmplFileElement FindFoldText(Type kind)
		{
			foreach (TmplFileElement element in m_elements)
			{
				if (element.GetType() == kind && element.IsFoldTextElement)
				{
					return element;
				}
			}
			return null;
		}

		private static string ToXml(TemplateFileSingle template)
		{
			using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				new XmlSerializer(typeof(TemplateFileSingle)).Serialize(writer, template);
				return writer.ToString();
			}
		}

		private static string ToRtf(string text, Font font, Color color)
		{
			StringBuilder rtf = new StringBuilder();
			rtf.AppendFormat(CultureInfo.InvariantCulture, @"{{\rtf1\ansi\deff0{{\fonttbl{{\f0 {0};}}}}{{\colortbl;\red{1}\green{2}\blue{3};}}\f0\fs{4}\cf1 ",
				font.Name, color.R, color.G, color.B, (int)Math.Round(font.SizeInPoints * 2));
			foreach (char c in text ?? string.Empty)
			{
				if (c == '\\' || c == '{' || c == '}')
				{
					rtf.Append('\\').Append(c);
				}
				else if (c == '\n')
				{
					rtf.Append(@"\par ");
				}
				else if (c > 127)
				{
					rtf.AppendFormat(CultureInfo.InvariantCulture, @"\u{0}?", (short)c);
				}
				else if (c != '\r')
				{
					rtf.Append(c);
				}
			}
			return rtf.Append('}').ToString();
		}
	}
}
