using System;
using System.Windows.Forms;
using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// Starts the program: a customer's AlbumMaker, or the lab's with /lab among the arguments.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Creates the common data and runs the main form while the data could be initialized.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			bool isLabUser = Array.Exists(args, arg => string.Equals(arg, "/lab", StringComparison.OrdinalIgnoreCase));
			CommonData commonData = new CommonData(isLabUser);
			if (commonData.Initialized)
				Application.Run(new MainForm(commonData));
		}
	}
}
