namespace TelbeLia.Files
{
	/// <summary>A text element written in HTML.</summary>
	public class HtmlTextInstance : FileElement
	{
		protected string m_text = string.Empty;

		/// <summary>The HTML text.</summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value; }
		}

		/// <summary>ElTypes.htmlText.</summary>
		public override ElTypes Type
		{
			get { return ElTypes.htmlText; }
		}

		/// <summary>Takes the values of source.</summary>
		public override void Copy(TmplFileElement source)
		{
			base.Copy(source);
			HtmlTextInstance html = source as HtmlTextInstance;
			if (html != null)
			{
				m_text = html.m_text;
			}
		}
	}
}
