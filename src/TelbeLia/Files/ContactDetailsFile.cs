/*
 * Reads and writes customer contact details as key and value pairs in one section of an INI file,
 * using the Win32 profile string calls. ReadContact and WriteContact handle the fields common to
 * any ContactData and take the section as a parameter. ReadContactData and WriteContactData use
 * them for the CONTACT section and then add the end-customer fields: title, middle name, fax and
 * birth date. The customer number is read or written only when withNumber is set. The birth date
 * is stored as text in a fixed format, and DateTime.MinValue stands for "no date" in both
 * directions.
 */
using System;
using System.Globalization;
using System.IO;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace TelbeLia.Files
{
	/// <summary>
	/// The end customer's contact details file User.ini (next to the program), one key a field in
	/// its CONTACT section.
	/// </summary>
	public static class ContactDetailsFile
	{
		/// <summary>
		/// Every key of the end-customer file lives in this one section.
		/// </summary>
		private const string SECTION = "CONTACT";
		/// <summary>
		/// A fixed format with the invariant culture keeps the stored date the same whatever the
		/// user's regional settings are.
		/// </summary>
		private const string DATE_FORMAT = "yyyy-MM-dd";

		/// <summary>
		/// Fills customer from fileName; the customer number too when withNumber is set. False, and
		/// customer untouched, when the file does not exist.
		/// </summary>
		public static bool ReadContactData(string fileName, AlbumMakerEndCustomerData customer, bool withNumber)
		{
			// Returning early leaves every field of customer as it was. Nothing is read from a
			// file that is absent.
			if (!File.Exists(Win32Api.ToLocalPath(fileName)))
			{
				return false;
			}
			// Common fields go first, including NUMBER when withNumber is set. The fields specific
			// to the end customer follow.
			ReadContact(SECTION, customer, withNumber, fileName);
			customer.Titel = AlbumMakerCommonConfig.ReadString(SECTION, "TITLE", string.Empty, fileName);
			customer.MiddleName = AlbumMakerCommonConfig.ReadString(SECTION, "MIDDLE_NAME", string.Empty, fileName);
			customer.Fax = AlbumMakerCommonConfig.ReadString(SECTION, "FAX", string.Empty, fileName);
			DateTime birthDate;
			// The parse must match the format exactly. For example, "1985-03-07" gives 7 March
			// 1985, while an empty, missing or differently formatted value such as "07.03.1985"
			// gives DateTime.MinValue.
			customer.BirthDate = DateTime.TryParseExact(AlbumMakerCommonConfig.ReadString(SECTION, "BIRTH_DATE", string.Empty, fileName),
				DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate) ? birthDate : DateTime.MinValue;
			return true;
		}

		/// <summary>
		/// Writes customer's details to fileName; the customer number too when withNumber is set.
		/// </summary>
		public static void WriteContactData(string fileName, AlbumMakerEndCustomerData customer, bool withNumber)
		{
			// Writes the same keys that ReadContactData reads, so a write followed by a read gives
			// back the same values.
			WriteContact(SECTION, customer, withNumber, fileName);
			Win32Api.WritePrivateProfileString(SECTION, "TITLE", customer.Titel, fileName);
			Win32Api.WritePrivateProfileString(SECTION, "MIDDLE_NAME", customer.MiddleName, fileName);
			Win32Api.WritePrivateProfileString(SECTION, "FAX", customer.Fax, fileName);
			// MinValue is written as an empty string, which the parse above turns back into
			// MinValue. Any other date is written as, for example, "1985-03-07".
			Win32Api.WritePrivateProfileString(SECTION, "BIRTH_DATE", customer.BirthDate == DateTime.MinValue ? string.Empty
				: customer.BirthDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture), fileName);
		}

		/// <summary>Reads the fields of a ContactData from section of an INI file.</summary>
		internal static void ReadContact(string section, ContactData contact, bool withNumber, string fileName)
		{
			// When withNumber is false, contact.Number keeps its current value.
			if (withNumber)
			{
				contact.Number = AlbumMakerCommonConfig.ReadString(section, "NUMBER", string.Empty, fileName);
			}
			contact.FirstName = AlbumMakerCommonConfig.ReadString(section, "FIRST_NAME", string.Empty, fileName);
			contact.LastName = AlbumMakerCommonConfig.ReadString(section, "LAST_NAME", string.Empty, fileName);
			contact.Company = AlbumMakerCommonConfig.ReadString(section, "COMPANY", string.Empty, fileName);
			contact.Street = AlbumMakerCommonConfig.ReadString(section, "STREET", string.Empty, fileName);
			contact.StreetNumber = AlbumMakerCommonConfig.ReadString(section, "STREET_NUMBER", string.Empty, fileName);
			contact.City = AlbumMakerCommonConfig.ReadString(section, "CITY", string.Empty, fileName);
			contact.State = AlbumMakerCommonConfig.ReadString(section, "STATE", string.Empty, fileName);
			contact.ZipCode = AlbumMakerCommonConfig.ReadString(section, "ZIP_CODE", string.Empty, fileName);
			contact.Country = AlbumMakerCommonConfig.ReadString(section, "COUNTRY", string.Empty, fileName);
			contact.Phone = AlbumMakerCommonConfig.ReadString(section, "PHONE", string.Empty, fileName);
			contact.Cellular = AlbumMakerCommonConfig.ReadString(section, "CELLULAR", string.Empty, fileName);
			contact.Email = AlbumMakerCommonConfig.ReadString(section, "EMAIL", string.Empty, fileName);
		}

		/// <summary>Writes the fields of a ContactData to section of an INI file.</summary>
		internal static void WriteContact(string section, ContactData contact, bool withNumber, string fileName)
		{
			// When withNumber is false, any NUMBER key already in the file is left as it is.
			if (withNumber)
			{
				Win32Api.WritePrivateProfileString(section, "NUMBER", contact.Number, fileName);
			}
			Win32Api.WritePrivateProfileString(section, "FIRST_NAME", contact.FirstName, fileName);
			Win32Api.WritePrivateProfileString(section, "LAST_NAME", contact.LastName, fileName);
			Win32Api.WritePrivateProfileString(section, "COMPANY", contact.Company, fileName);
			Win32Api.WritePrivateProfileString(section, "STREET", contact.Street, fileName);
			Win32Api.WritePrivateProfileString(section, "STREET_NUMBER", contact.StreetNumber, fileName);
			Win32Api.WritePrivateProfileString(section, "CITY", contact.City, fileName);
			Win32Api.WritePrivateProfileString(section, "STATE", contact.State, fileName);
			Win32Api.WritePrivateProfileString(section, "ZIP_CODE", contact.ZipCode, fileName);
			Win32Api.WritePrivateProfileString(section, "COUNTRY", contact.Country, fileName);
			Win32Api.WritePrivateProfileString(section, "PHONE", contact.Phone, fileName);
			Win32Api.WritePrivateProfileString(section, "CELLULAR", contact.Cellular, fileName);
			Win32Api.WritePrivateProfileString(section, "EMAIL", contact.Email, fileName);
		}
	}
}
