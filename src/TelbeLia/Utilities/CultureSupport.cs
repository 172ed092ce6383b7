using System.Globalization;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Message boxes and prices shown in the interface language.
	/// </summary>
	public static class CultureSupport
	{
		/// <summary>
		/// Shows a message box, read from right to left when the interface language is.
		/// </summary>
		public static DialogResult ShowMessageBox(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
			MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
		{
			MessageBoxOptions options = ApplicationTexts.Global.RightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0;
			return MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
		}

		/// <summary>
		/// The price with two decimals after the currency, e.g. "USD 12.50".
		/// </summary>
		public static string GetPriceWithCurrency(double price, string currency)
		{
			return ((currency ?? string.Empty) + " " + price.ToString("0.00", CultureInfo.CurrentCulture)).Trim();
		}
	}
}
