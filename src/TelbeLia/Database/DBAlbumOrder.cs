using System;
using System.Data.Odbc;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The album part of the orders in the database (the AlbumOrders table): product, template
	/// set, cover, payment and upload state, without pages, recipients and prices.
	/// </summary>
	public class DBAlbumOrder
	{
		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBAlbumOrder(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// Reads the album data of the order of orderId into albumOrder (not its OrderData). False
		/// when there is none or on a database error.
		/// </summary>
		public bool ReadAlbumOrder(long orderId, AlbumOrderData albumOrder)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, albumOrder, "SELECT * FROM AlbumOrders WHERE OrderID = ?", orderId), false);
		}

		/// <summary>
		/// Writes albumOrder as the album data of the order of orderId, added the first time.
		/// False on a database error.
		/// </summary>
		public bool UpdateAlbumOrder(long orderId, AlbumOrderData albumOrder)
		{
			return DBDatabase.Run(() =>
			{
				if (DBDatabase.Update(m_handle, "AlbumOrders", albumOrder, "OrderID = ?", orderId) == 0)
				{
					DBDatabase.Insert(m_handle, "AlbumOrders", albumOrder, "OrderID", orderId);
				}
				return true;
			}, false);
		}
	}
}
