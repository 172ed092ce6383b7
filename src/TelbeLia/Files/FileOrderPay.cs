using System;
using System.Globalization;
using System.IO;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The payment file of an internet payment (&lt;order number&gt;.txt): the customer (CUSTOMER
	/// section) and the order with its price (ORDER) go to the payment center in it, and its
	/// answer comes back in the same form with the payment status (PAYMENT WAS_PAID) added; a
	/// file without it reads as not paid.
	/// </summary>
	public static class FileOrderPay
	{
		private const string CUSTOMER = "CUSTOMER";
		private const string ORDER = "ORDER";
		private const string PAYMENT = "PAYMENT";

		/// <summary>
		/// Writes the payment file of albumOrder of albumType for customer: the order's number,
		/// album type, copies, pictures (pictureCount), price in currency, color correction and
		/// finishing, how it is paid (phonePayment), whether its files are uploaded with it
		/// (uploadOrder, the order part type 1, else 0). False on error.
		/// </summary>
		public static bool WriteFile(string fileName, ContactData customer, AlbumOrderData albumOrder, AlbumTypeData albumType,
			string currency, bool phonePayment, bool uploadOrder, int pictureCount)
		{
			try
			{
				ContactDetailsFile.WriteContact(CUSTOMER, customer, true, fileName);
				Win32Api.WritePrivateProfileString(ORDER, "NUMBER", albumOrder.OrderData.Number, fileName);
				Win32Api.WritePrivateProfileString(ORDER, "ALBUM_TYPE", albumType.Name, fileName);
				Write(ORDER, "COPIES", albumOrder.OrderData.Copies, fileName);
				Write(ORDER, "PICTURES", pictureCount, fileName);
				Write(ORDER, "TOTAL_PRICE", albumOrder.OrderData.TotalPrice, fileName);
				Win32Api.WritePrivateProfileString(ORDER, "CURRENCY", currency, fileName);
				Win32Api.WritePrivateProfileString(ORDER, "COLOR_CORRECT", albumOrder.OrderData.RequestColorCorrect.ToString(), fileName);
				Win32Api.WritePrivateProfileString(ORDER, "FINISHING", albumOrder.Finishing, fileName);
				Write(ORDER, "PHONE_PAYMENT", phonePayment ? 1 : 0, fileName);
				Write(ORDER, "ORDER_PART_TYPE", uploadOrder ? 1 : 0, fileName);
				Write(ORDER, "ALBUMMAKER_VERSION", albumOrder.FileVersion, fileName);
				return File.Exists(Win32Api.ToLocalPath(fileName));
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Reads a payment file: the customer into customer; the order's number, copies, total
		/// price, color correction, finishing and payment status into albumOrder; its order part
		/// type and the version of the program that wrote it. False when the file does not exist.
		/// </summary>
		public static bool ReadFile(string fileName, ContactData customer, AlbumOrderData albumOrder, ref int orderPartType, ref int albumMakerVersion)
		{
			if (!File.Exists(Win32Api.ToLocalPath(fileName)))
			{
				return false;
			}
			ContactDetailsFile.ReadContact(CUSTOMER, customer, true, fileName);
			albumOrder.OrderData.Number = AlbumMakerCommonConfig.ReadString(ORDER, "NUMBER", string.Empty, fileName);
			albumOrder.OrderData.Copies = AlbumMakerCommonConfig.ReadInt(ORDER, "COPIES", 1, fileName);
			double totalPrice;
			if (double.TryParse(AlbumMakerCommonConfig.ReadString(ORDER, "TOTAL_PRICE", string.Empty, fileName), NumberStyles.Float, CultureInfo.InvariantCulture, out totalPrice))
			{
				albumOrder.OrderData.TotalPrice = totalPrice;
			}
			albumOrder.OrderData.RequestColorCorrect = ReadEnum(ORDER, "COLOR_CORRECT", albumOrder.OrderData.RequestColorCorrect, fileName);
			albumOrder.Finishing = AlbumMakerCommonConfig.ReadString(ORDER, "FINISHING", string.Empty, fileName);
			albumOrder.WasPaid = ReadEnum(PAYMENT, "WAS_PAID", PaymentStatusTypes.NotPaid, fileName);
			orderPartType = AlbumMakerCommonConfig.ReadInt(ORDER, "ORDER_PART_TYPE", 0, fileName);
			albumMakerVersion = AlbumMakerCommonConfig.ReadInt(ORDER, "ALBUMMAKER_VERSION", 0, fileName);
			return true;
		}

		private static void Write(string section, string key, IConvertible value, string fileName)
		{
			Win32Api.WritePrivateProfileString(section, key, value.ToString(CultureInfo.InvariantCulture), fileName);
		}

		private static T ReadEnum<T>(string section, string key, T defaultValue, string fileName) where T : struct
		{
			T value;
			return Enum.TryParse(AlbumMakerCommonConfig.ReadString(section, key, string.Empty, fileName), true, out value) ? value : defaultValue;
		}
	}
}
