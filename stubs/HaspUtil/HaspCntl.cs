// Stand-in for the HASP licence dongle library (TelbeLia.HaspUtil): the dongle controller. No
// dongle is attached here, so it never initializes and licenses no module; no key, setting or
// file changes that.
namespace TelbeLia.HaspUtil
{
	/// <summary>
	/// Controls the licence dongle. No dongle is attached, so every check fails.
	/// </summary>
	public class HaspCntl
	{
		/// <summary>
		/// Opens the dongle. False: no dongle is attached.
		/// </summary>
		public bool Initialize()
		{
			return false;
		}

		/// <summary>
		/// Checks the dongle's validity and expiry. False: no dongle is attached.
		/// </summary>
		public bool Check()
		{
			return false;
		}

		/// <summary>
		/// True when the dongle licenses the module. False: no dongle is attached.
		/// </summary>
		public bool HasModule(ProgramModule module)
		{
			int count = 0;
			return HasModule(module, ref count);
		}

		/// <summary>
		/// True when the dongle licenses the module; count gets the number of licences (0 here).
		/// </summary>
		public bool HasModule(ProgramModule module, ref int count)
		{
			count = 0;
			return false;
		}
	}
}
