using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Builds the files the lab hands out: the lab profile LabConfig.ini, the price list and the
	/// dated copies of published files. In the lab profile each object has the section named
	/// after its type, with a key for each of its simple properties, named after it.
	/// </summary>
	public class ConfigurationBuilder
	{
		/// <summary>
		/// A builder for the lab of database. The price list is kept in Prices.dat, not in the
		/// database, so nothing is read from it.
		/// </summary>
		public ConfigurationBuilder(DBDatabase database)
		{
		}

		/// <summary>
		/// Brings the price list pricesFile up to date with the lab's shipment methods (the
		/// methods file shipmentConfigPath): one shipment price a method, in its order, keeping
		/// the price of a method already listed (0 for a new one). A missing price list is made.
		/// False when it can't be written.
		/// </summary>
		public bool CreatePricesFile(string pricesFile, string shipmentConfigPath)
		{
			PricesFile prices = new PricesFile();
			if (File.Exists(pricesFile) && !prices.ReadPrices(pricesFile))
			{
				return false;
			}
			List<ShipmentPriceData> shipmentPrices = new List<ShipmentPriceData>();
			foreach (string method in ShipmentMethodFile.ReadShipmentMethods(shipmentConfigPath))
			{
				ShipmentPriceData price = prices.ShipmentPrices.Find(delegate(ShipmentPriceData p) { return p.Method == method; });
				if (price == null)
				{
					price = new ShipmentPriceData();
					price.Method = method;
				}
				shipmentPrices.Add(price);
			}
			prices.ShipmentPrices = shipmentPrices;
			return prices.WritePrices(pricesFile);
		}

		/// <summary>
		/// The name of the dated copy of a published file: &lt;fileName&gt;_&lt;time&gt;&lt;extension&gt; in the
		/// folder of path, the time as yyyyMMddHHmmss.
		/// </summary>
		public static string GetLastConfigFileName(string path, string fileName, string extension, DateTime time)
		{
			return Path.Combine(Path.GetDirectoryName(path), fileName + "_" + time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + extension);
		}

		/// <summary>
		/// Renames configPath to its dated name for deadline (GetLastConfigFileName), replacing a
		/// file of that name. The new path, or configPath when the rename fails.
		/// </summary>
		public static string RenameLastConfigFile(string configPath, string configName, string configExtension, DateTime deadline)
		{
			string lastPath = GetLastConfigFileName(configPath, configName, configExtension, deadline);
			try
			{
				File.Delete(lastPath);
				File.Move(configPath, lastPath);
				return lastPath;
			}
			catch (IOException)
			{
				return configPath;
			}
			catch (UnauthorizedAccessException)
			{
				return configPath;
			}
		}

		/// <summary>
		/// Reads the lab profile fileName into photoLab, config and the further objects given
		/// (null ones are skipped); a key that is missing leaves its property as it is. False when
		/// the file does not exist.
		/// </summary>
		public static bool ReadLabConfigProfile(string fileName, PhotoLabData photoLab, CommonConfigData config, object settings1, object settings2)
		{
			if (!File.Exists(fileName))
			{
				return false;
			}
			foreach (object settings in new object[] { photoLab, config, settings1, settings2 })
			{
				if (settings != null)
				{
					ReadSection(settings, fileName);
				}
			}
			return true;
		}

		/// <summary>
		/// Writes photoLab to the lab profile fileName. False when it can't be written.
		/// </summary>
		public static bool UpdateLabConfigProfile(string fileName, PhotoLabData photoLab)
		{
			string section = photoLab.GetType().Name;
			foreach (PropertyInfo property in GetSimpleProperties(photoLab))
			{
				object value = property.GetValue(photoLab, null);
				string text = value is bool ? ((bool)value ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
				if (!Win32Api.WritePrivateProfileString(section, property.Name, text ?? string.Empty, fileName))
				{
					return false;
				}
			}
			return true;
		}

		private static void ReadSection(object settings, string fileName)
		{
			string section = settings.GetType().Name;
			foreach (PropertyInfo property in GetSimpleProperties(settings))
			{
				StringBuilder buffer = new StringBuilder(2048);
				const string MISSING = "\u0001";
				Win32Api.GetPrivateProfileString(section, property.Name, MISSING, buffer, buffer.Capacity, fileName);
				string text = buffer.ToString();
				if (text == MISSING)
				{
					continue;
				}
				Type type = property.PropertyType;
				object value;
				if (type == typeof(string))
					value = text;
				else if (type == typeof(bool))
					value = text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
				else if (type.IsEnum)
					value = Enum.Parse(type, text, true);
				else
					value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
				property.SetValue(settings, value, null);
			}
		}

		/// <summary>
		/// The public properties of settings that can be read and written and hold text, a
		/// number, a flag or an enum.
		/// </summary>
		private static List<PropertyInfo> GetSimpleProperties(object settings)
		{
			List<PropertyInfo> properties = new List<PropertyInfo>();
			foreach (PropertyInfo property in settings.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = property.PropertyType;
				if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 &&
					(type == typeof(string) || type.IsPrimitive || type.IsEnum))
				{
					properties.Add(property);
				}
			}
			return properties;
		}
	}
}
