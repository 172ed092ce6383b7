namespace TelbeLia.Utilities
{
	/// <summary>
	/// How a mail's body is written and sent (the order is that of the body type list).
	/// </summary>
	public enum MailBodyType
	{
		/// <summary>Plain text, sent as text.</summary>
		Text,
		/// <summary>Typed text, sent as HTML with its line breaks and alignment kept.</summary>
		HTML_Trusted,
		/// <summary>HTML source code, sent as it is.</summary>
		HTML_CustomerSource
	}
}
