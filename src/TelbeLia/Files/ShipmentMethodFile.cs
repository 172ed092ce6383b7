using System.Collections.Generic;
using System.IO;

using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The lab's shipment methods file ShipmentMethodFile.ini: the method names in order, as
	/// COUNT and METHOD_1 .. METHOD_n of its SHIPMENT_METHODS section.
	/// </summary>
	public static class ShipmentMethodFile
	{
		private const string SECTION = "SHIPMENT_METHODS";

		/// <summary>The methods in the file (none when it does not exist).</summary>
		public static List<string> ReadShipmentMethods(string fileName)
		{
			List<string> methods = new List<string>();
			int count = File.Exists(Win32Api.ToLocalPath(fileName)) ? AlbumMakerCommonConfig.ReadInt(SECTION, "COUNT", 0, fileName) : 0;
			for (int i = 1; i <= count; i++)
			{
				methods.Add(AlbumMakerCommonConfig.ReadString(SECTION, "METHOD_" + i, string.Empty, fileName));
			}
			return methods;
		}

		/// <summary>
		/// Replaces the file's methods with methods. False when the file cannot be written.
		/// </summary>
		public static bool SaveShipmentMethods(string fileName, List<string> methods)
		{
			try
			{
				// The old file goes first, so no method of a longer old list stays behind.
				File.Delete(Win32Api.ToLocalPath(fileName));
			}
			catch (IOException)
			{
				return false;
			}
			catch (System.UnauthorizedAccessException)
			{
				return false;
			}
			AlbumMakerCommonConfig.WriteInt(SECTION, "COUNT", methods.Count, fileName);
			for (int i = 0; i < methods.Count; i++)
			{
				Win32Api.WritePrivateProfileString(SECTION, "METHOD_" + (i + 1), methods[i], fileName);
			}
			return true;
		}
	}
}
