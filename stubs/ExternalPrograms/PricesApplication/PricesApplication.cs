// Stand-in for the price editor (PricesApplication.exe), the external program that Lab > Prices
// (ConfigUtils.ShowPricesApplication) starts with "-l<language> -u<inch|cm> -c<currency>" and waits
// for, to edit the prices file just written from the database. The editor is not here: it shows
// nothing, leaves the prices file as it was written and ends.
namespace PricesApplication
{
	/// <summary>
	/// The price editor's start.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Takes the language, unit and currency options and ends at once: nothing is edited.
		/// </summary>
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
