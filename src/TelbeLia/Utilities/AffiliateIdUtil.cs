using System;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Web addresses carrying the customer's affiliate id (the customer number) in place of the
	/// token {AFFILIATE_ID}.
	/// </summary>
	public static class AffiliateIdUtil
	{
		/// <summary>The token of url that the affiliate id replaces.</summary>
		private const string AFFILIATE_ID_TOKEN = "{AFFILIATE_ID}";

		/// <summary>
		/// url with the affiliate id in place of {AFFILIATE_ID}.
		/// </summary>
		public static string ApplyAffiliateId(string url, string affiliateId)
		{
			if (string.IsNullOrEmpty(url))
				return url;
			return url.Replace(AFFILIATE_ID_TOKEN, Uri.EscapeDataString(affiliateId ?? string.Empty));
		}

		/// <summary>
		/// Opens url, with the affiliate id applied, in the web browser.
		/// </summary>
		public static void OpenURL(string url, string affiliateId = "")
		{
			Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", ApplyAffiliateId(url, affiliateId), null, null, 1);
		}
	}
}
