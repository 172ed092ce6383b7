using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The features a customer's program was set up with: the numbers listed in IndexList.dat
	/// next to the program (separated by blanks, commas or lines), which the lab's setup writes.
	/// </summary>
	public static class IndexList
	{
		/// <summary>
		/// True when index is listed; false when it is not or there is no list.
		/// </summary>
		public static bool GetIndex(int index)
		{
			string file = Path.Combine(Application.StartupPath, "IndexList.dat");
			if (!File.Exists(file))
			{
				return false;
			}
			string[] entries = File.ReadAllText(file).Split(new char[] { ' ', '\t', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			return Array.IndexOf(entries, index.ToString(CultureInfo.InvariantCulture)) >= 0;
		}
	}
}
