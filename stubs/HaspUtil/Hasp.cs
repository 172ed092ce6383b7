// Stand-in for the HASP licence dongle library (TelbeLia.HaspUtil): direct access to the dongle's
// memory. No dongle is attached here, so it never initializes and holds no options.
namespace TelbeLia.HaspUtil
{
	/// <summary>
	/// Reads the licence options stored in the dongle. No dongle is attached, so nothing is read.
	/// </summary>
	public class Hasp
	{
		/// <summary>
		/// Opens the dongle. False: no dongle is attached.
		/// </summary>
		public bool Initialize()
		{
			return false;
		}

		/// <summary>
		/// Reads the options string from the dongle. False, options unchanged: no dongle.
		/// </summary>
		public bool ReadOptions(ref string options)
		{
			return false;
		}

		/// <summary>
		/// True when options read from a dongle licence Album Maker; supported gets the number of
		/// external albums allowed. Options can only come from a dongle, so this is always false.
		/// </summary>
		public static bool HasAlbumMakerModule(string options, ref int supported)
		{
			supported = 0;
			return false;
		}
	}
}
