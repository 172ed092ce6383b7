using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The photo lab that owns this installation: its contact details and web site.
	/// </summary>
	public class PhotoLabData : ContactData
	{
		protected string m_web = string.Empty;

		/// <summary>
		/// Copies the contact fields, and the web site when source is a photo lab.
		/// </summary>
		public override void Copy(ContactData source)
		{
			base.Copy(source);
			PhotoLabData lab = source as PhotoLabData;
			if (lab != null)
			{
				m_web = lab.m_web;
			}
		}

		/// <summary>
		/// Address of the lab's web site.
		/// </summary>
		public string Web
		{
			get { return m_web; }
			set { m_web = value; }
		}
	}
}
