using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// The end customer who orders the album: contact details plus title, middle name, fax and
	/// birth date of the order form.
	/// </summary>
	public class AlbumMakerEndCustomerData : ContactData
	{
		protected string m_titel = string.Empty;
		protected string m_middleName = string.Empty;
		protected string m_fax = string.Empty;
		protected DateTime m_birthDate = DateTime.MinValue;

		/// <summary>
		/// An empty end customer.
		/// </summary>
		public AlbumMakerEndCustomerData()
		{
		}

		/// <summary>
		/// An end customer holding a copy of contact.
		/// </summary>
		public AlbumMakerEndCustomerData(ContactData contact)
		{
			if (contact != null)
			{
				Copy(contact);
			}
		}

		/// <summary>
		/// Copies the contact fields, and the end customer fields when source is an end customer.
		/// </summary>
		public override void Copy(ContactData source)
		{
			base.Copy(source);
			AlbumMakerEndCustomerData customer = source as AlbumMakerEndCustomerData;
			if (customer != null)
			{
				m_titel = customer.m_titel;
				m_middleName = customer.m_middleName;
				m_fax = customer.m_fax;
				m_birthDate = customer.m_birthDate;
			}
		}

		/// <summary>
		/// Title (Mr., Mrs. ...).
		/// </summary>
		public string Titel
		{
			get { return m_titel; }
			set { m_titel = value; }
		}
		/// <summary>
		/// Middle name.
		/// </summary>
		public string MiddleName
		{
			get { return m_middleName; }
			set { m_middleName = value; }
		}
		/// <summary>
		/// Fax.
		/// </summary>
		public string Fax
		{
			get { return m_fax; }
			set { m_fax = value; }
		}
		/// <summary>
		/// Birth date; DateTime.MinValue when not given.
		/// </summary>
		public DateTime BirthDate
		{
			get { return m_birthDate; }
			set { m_birthDate = value; }
		}
	}
}
