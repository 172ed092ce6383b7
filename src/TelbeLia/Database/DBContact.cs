using System;
using System.Collections;
using System.Data.Odbc;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// People in the database (the Contacts table): the photo lab itself, the lab's customers
	/// (photographers) and the end customers of the orders.
	/// </summary>
	public class DBContact
	{
		protected const int PHOTO_LAB = 0;
		protected const int CUSTOMER = 1;
		protected const int END_CUSTOMER = 2;

		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBContact(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Reads the photo lab's details into photoLab. False on a database error or when the lab
		/// is missing.
		/// </summary>
		public bool ReadPhotoLab(PhotoLabData photoLab)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, photoLab, "SELECT * FROM Contacts WHERE ContactType = ?", PHOTO_LAB), false);
		}

		/// <summary>
		/// Writes photoLab as the photo lab's details. False on a database error.
		/// </summary>
		public bool UpdatePhotoLab(PhotoLabData photoLab)
		{
			return DBDatabase.Run(() => DBDatabase.Update(m_handle, "Contacts", photoLab, "ContactType = ?", PHOTO_LAB) == 1, false);
		}

		/// <summary>
		/// Reads the contact whose id customer.ID holds into customer. False on a database error or
		/// when there is none.
		/// </summary>
		public bool ReadCustomer(CustomerData customer)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, customer, "SELECT * FROM Contacts WHERE ID = ?", customer.ID), false);
		}

		/// <summary>
		/// Adds the lab's customers to customers (CustomerData), by company and name. False on a
		/// database error.
		/// </summary>
		public bool ReadCustomers(ArrayList customers)
		{
			return DBDatabase.Run(() =>
			{
				DBDatabase.ReadRows<CustomerData>(m_handle, customers, "SELECT * FROM Contacts WHERE ContactType = ? ORDER BY Company, LastName, FirstName", CUSTOMER);
				return true;
			}, false);
		}

		/// <summary>
		/// The end customer of id; null on a database error or when there is none.
		/// </summary>
		public AlbumMakerEndCustomerData ReadDynamicCustomer(long id)
		{
			AlbumMakerEndCustomerData customer = new AlbumMakerEndCustomerData();
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, customer, "SELECT * FROM Contacts WHERE ID = ? AND ContactType = ?", id, END_CUSTOMER), false) ? customer : null;
		}
	}
}
