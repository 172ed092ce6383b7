using System.Drawing;
using System.Drawing.Text;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The installed fonts.
	/// </summary>
	public static class FontEx
	{
		/// <summary>
		/// Enumerates the installed fonts once at start, so that the font system (fontconfig) is
		/// loaded before the first text dialog fills its font list.
		/// </summary>
		public static void InitFontEnumerations()
		{
			using (InstalledFontCollection fonts = new InstalledFontCollection())
			{
				FontFamily[] families = fonts.Families;
			}
		}
	}
}
