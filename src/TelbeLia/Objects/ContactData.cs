using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Name, address and phone details of a person or company: the base of the end customer,
	/// the photo lab, the lab's customers and the shipped customers of an order.
	/// </summary>
	public class ContactData
	{
		protected string m_number = string.Empty;
		protected string m_company = string.Empty;
		protected string m_firstName = string.Empty;
		protected string m_lastName = string.Empty;
		protected string m_street = string.Empty;
		protected string m_streetNumber = string.Empty;
		protected string m_city = string.Empty;
		protected string m_state = string.Empty;
		protected string m_country = string.Empty;
		protected string m_zipCode = string.Empty;
		protected string m_phone = string.Empty;
		protected string m_cellular = string.Empty;
		protected string m_email = string.Empty;

		/// <summary>
		/// Copies every contact field of source into this object.
		/// </summary>
		public virtual void Copy(ContactData source)
		{
			m_number = source.m_number;
			m_company = source.m_company;
			m_firstName = source.m_firstName;
			m_lastName = source.m_lastName;
			m_street = source.m_street;
			m_streetNumber = source.m_streetNumber;
			m_city = source.m_city;
			m_state = source.m_state;
			m_country = source.m_country;
			m_zipCode = source.m_zipCode;
			m_phone = source.m_phone;
			m_cellular = source.m_cellular;
			m_email = source.m_email;
		}

		/// <summary>
		/// The customer (or owner) number: the code the customer registered with.
		/// </summary>
		public string Number
		{
			get { return m_number; }
			set { m_number = value; }
		}
		/// <summary>
		/// Company name.
		/// </summary>
		public string Company
		{
			get { return m_company; }
			set { m_company = value; }
		}
		/// <summary>
		/// First name.
		/// </summary>
		public string FirstName
		{
			get { return m_firstName; }
			set { m_firstName = value; }
		}
		/// <summary>
		/// Last name.
		/// </summary>
		public string LastName
		{
			get { return m_lastName; }
			set { m_lastName = value; }
		}
		/// <summary>
		/// Street.
		/// </summary>
		public string Street
		{
			get { return m_street; }
			set { m_street = value; }
		}
		/// <summary>
		/// House number (or neighbourhood) in the street.
		/// </summary>
		public string StreetNumber
		{
			get { return m_streetNumber; }
			set { m_streetNumber = value; }
		}
		/// <summary>
		/// City.
		/// </summary>
		public string City
		{
			get { return m_city; }
			set { m_city = value; }
		}
		/// <summary>
		/// State.
		/// </summary>
		public string State
		{
			get { return m_state; }
			set { m_state = value; }
		}
		/// <summary>
		/// Country.
		/// </summary>
		public string Country
		{
			get { return m_country; }
			set { m_country = value; }
		}
		/// <summary>
		/// Zip code.
		/// </summary>
		public string ZipCode
		{
			get { return m_zipCode; }
			set { m_zipCode = value; }
		}
		/// <summary>
		/// Phone.
		/// </summary>
		public string Phone
		{
			get { return m_phone; }
			set { m_phone = value; }
		}
		/// <summary>
		/// Cellular phone (the second phone of the forms).
		/// </summary>
		public string Cellular
		{
			get { return m_cellular; }
			set { m_cellular = value; }
		}
		/// <summary>
		/// E-mail address.
		/// </summary>
		public string Email
		{
			get { return m_email; }
			set { m_email = value; }
		}
	}
}
