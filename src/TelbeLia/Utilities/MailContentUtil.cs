using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The content of a mail the lab sends (subject, CC, body, its type and alignment, attached
	/// files), kept in XML as &lt;content id&gt;.xml in the mail settings folder.
	/// </summary>
	public class MailContentUtil
	{
		private static string m_defaultContentPath = string.Empty;
		private static string m_lastError = string.Empty;

		protected string m_path = string.Empty;
		protected string m_subject = string.Empty;
		protected string m_cc = string.Empty;
		protected string m_body = string.Empty;
		protected MailBodyType m_bodyType = MailBodyType.Text;
		protected HorizontalAlignment m_bodyAlignment = HorizontalAlignment.Left;
		protected string[] m_attachments = new string[0];

		/// <summary>
		/// Folder of the mail contents.
		/// </summary>
		public static string DefaultContentPath
		{
			get { return m_defaultContentPath; }
			set { m_defaultContentPath = value; }
		}

		/// <summary>
		/// Why the last open or save failed.
		/// </summary>
		public static string LastError
		{
			get { return m_lastError; }
		}

		/// <summary>
		/// The mail content contentId of DefaultContentPath; an empty one when it has none and
		/// createNew is set. Null, with LastError, when it can't be read (or is missing and
		/// createNew is not set).
		/// </summary>
		public static MailContentUtil OpenMailContent(string contentId, bool createNew)
		{
			string path = Path.Combine(m_defaultContentPath, contentId + ".xml");
			MailContentUtil content = null;
			try
			{
				if (File.Exists(path))
				{
					using (FileStream stream = File.OpenRead(path))
					{
						content = (MailContentUtil)new XmlSerializer(typeof(MailContentUtil)).Deserialize(stream);
					}
				}
				else if (createNew)
				{
					content = new MailContentUtil();
				}
				else
				{
					throw new FileNotFoundException(null, path);
				}
			}
			catch (Exception ex)
			{
				m_lastError = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
				return null;
			}
			content.m_path = path;
			return content;
		}

		/// <summary>
		/// Writes the content to its file (making the folder). False, with LastError, when it
		/// can't.
		/// </summary>
		public bool SaveContent()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_path)));
				using (FileStream stream = File.Create(m_path))
				{
					new XmlSerializer(typeof(MailContentUtil)).Serialize(stream, this);
				}
				return true;
			}
			catch (Exception ex)
			{
				m_lastError = ex.Message;
				return false;
			}
		}

		/// <summary>Subject of the mail.</summary>
		public string Subject
		{
			get { return m_subject; }
			set { m_subject = value; }
		}
		/// <summary>Copy recipients, separated by ',' or ';'.</summary>
		public string CC
		{
			get { return m_cc; }
			set { m_cc = value; }
		}
		/// <summary>Body of the mail, written as its BodyType says.</summary>
		public string Body
		{
			get { return m_body; }
			set { m_body = value; }
		}
		/// <summary>How the body is written and sent.</summary>
		public MailBodyType BodyType
		{
			get { return m_bodyType; }
			set { m_bodyType = value; }
		}
		/// <summary>Alignment of the body's text.</summary>
		public HorizontalAlignment BodyAlignment
		{
			get { return m_bodyAlignment; }
			set { m_bodyAlignment = value; }
		}
		/// <summary>Paths of the files attached.</summary>
		public string[] AttachMents
		{
			get { return m_attachments; }
			set { m_attachments = value ?? new string[0]; }
		}
	}
}
