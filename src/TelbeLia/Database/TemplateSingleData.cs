using System;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// A single template (a frame or a prototype page) as the database holds it.
	/// </summary>
	public class TemplateSingleData
	{
		protected long m_id = 0;
		protected string m_name = string.Empty;
		protected TemplateSingleTypes m_templateType = TemplateSingleTypes.Prototype;
		protected string m_sampleImage = string.Empty;

		/// <summary>
		/// Database id of the template.
		/// </summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
		/// <summary>
		/// Name of the template (of its folder).
		/// </summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		/// <summary>
		/// Kind of the template.
		/// </summary>
		public TemplateSingleTypes TemplateType
		{
			get { return m_templateType; }
			set { m_templateType = value; }
		}
		/// <summary>
		/// Path of the picture that shows the template.
		/// </summary>
		public string SampleImage
		{
			get { return m_sampleImage; }
			set { m_sampleImage = value; }
		}
	}
}
