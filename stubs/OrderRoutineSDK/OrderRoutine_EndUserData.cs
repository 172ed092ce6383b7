// Stand-in for the ordering service's types (OrderRoutineSDK): the end user's details sent with a
// log-in.
using System;

namespace OrderRoutineSDK
{
	/// <summary>
	/// The end user's contact details as the ordering service knows them.
	/// </summary>
	public class OrderRoutine_EndUserData
	{
		protected string m_userId;
		protected string m_title;
		protected string m_firstName;
		protected string m_middleName;
		protected string m_lastName;
		protected DateTime m_birthDate;
		protected string m_phone1;
		protected string m_phone2;
		protected string m_fax;
		protected string m_email;
		protected string m_street;
		protected string m_neighborhood;
		protected string m_city;
		protected string m_zipCode;
		protected string m_state;
		protected string m_country;

		/// <summary>
		/// Makes the details from the customer's contact data.
		/// </summary>
		public OrderRoutine_EndUserData(string userId, string title, string firstName, string middleName, string lastName,
			DateTime birthDate, string phone1, string phone2, string fax, string email, string street, string neighborhood,
			string city, string zipCode, string state, string country)
		{
			m_userId = userId;
			m_title = title;
			m_firstName = firstName;
			m_middleName = middleName;
			m_lastName = lastName;
			m_birthDate = birthDate;
			m_phone1 = phone1;
			m_phone2 = phone2;
			m_fax = fax;
			m_email = email;
			m_street = street;
			m_neighborhood = neighborhood;
			m_city = city;
			m_zipCode = zipCode;
			m_state = state;
			m_country = country;
		}

		/// <summary>The user's number at the service.</summary>
		public string UserId { get { return m_userId; } }
		/// <summary>First name.</summary>
		public string FirstName { get { return m_firstName; } }
		/// <summary>Middle name.</summary>
		public string MiddleName { get { return m_middleName; } }
		/// <summary>Last name.</summary>
		public string LastName { get { return m_lastName; } }
		/// <summary>Birth date.</summary>
		public DateTime BirthDate { get { return m_birthDate; } }
		/// <summary>Phone.</summary>
		public string Phone1 { get { return m_phone1; } }
		/// <summary>Second (cellular) phone.</summary>
		public string Phone2 { get { return m_phone2; } }
		/// <summary>Fax.</summary>
		public string Fax { get { return m_fax; } }
		/// <summary>E-mail address.</summary>
		public string Email { get { return m_email; } }
		/// <summary>Street.</summary>
		public string Street { get { return m_street; } }
		/// <summary>Neighborhood (the street number field of the contact data).</summary>
		public string Neighborhood { get { return m_neighborhood; } }
		/// <summary>City.</summary>
		public string City { get { return m_city; } }
		/// <summary>Zip code.</summary>
		public string ZipCode { get { return m_zipCode; } }
		/// <summary>State.</summary>
		public string State { get { return m_state; } }
		/// <summary>Country.</summary>
		public string Country { get { return m_country; } }
	}
}
