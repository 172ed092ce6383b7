using System;
using System.Data.Odbc;
using System.Globalization;
using TelbeLia.Objects;

namespace TelbeLia.Database
{
	/// <summary>
	/// The lab's orders in the database (the Orders table) and the picture files they hold.
	/// </summary>
	public class DBOrder
	{
		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle.
		/// </summary>
		public DBOrder(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// The number after the highest numeric order number ("1" for the first order); empty on
		/// a database error.
		/// </summary>
		public string GetNewOrderNumber()
		{
			return DBDatabase.Run(() =>
			{
				long last = 0;
				using (OdbcCommand command = DBDatabase.Command(m_handle, null, "SELECT Number FROM Orders", new object[0]))
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						long number;
						if (long.TryParse(reader.GetString(0), NumberStyles.None, CultureInfo.InvariantCulture, out number))
						{
							last = Math.Max(last, number);
						}
					}
				}
				return (last + 1).ToString(CultureInfo.InvariantCulture);
			}, string.Empty);
		}

		/// <summary>
		/// The id of the order numbered number (any case); 0 when there is none or on a database
		/// error.
		/// </summary>
		public long ReadOrderID(string number)
		{
			return DBDatabase.Run(() => Convert.ToInt64(DBDatabase.Scalar(m_handle, "SELECT ID FROM Orders WHERE Number = ?", number), CultureInfo.InvariantCulture), 0L);
		}

		/// <summary>
		/// Reads the order whose id order.ID holds into order. False on a database error or when
		/// there is none.
		/// </summary>
		public bool ReadOrder(OrderData order)
		{
			return DBDatabase.Run(() => DBDatabase.ReadRow(m_handle, order, "SELECT * FROM Orders WHERE ID = ?", order.ID), false);
		}

		/// <summary>
		/// Adds order to the database and sets its ID. False on a database error, e.g. when its
		/// number is taken.
		/// </summary>
		public bool NewOrder(OrderData order)
		{
			long id = DBDatabase.Run(() => DBDatabase.Insert(m_handle, "Orders", order), 0L);
			if (id > 0)
			{
				order.ID = id;
			}
			return id > 0;
		}

		/// <summary>
		/// Writes order over the order of its ID. False on a database error or when there is none.
		/// </summary>
		public bool UpdateOrder(OrderData order)
		{
			return DBDatabase.Run(() => DBDatabase.Update(m_handle, "Orders", order, "ID = ?", order.ID) == 1, false);
		}

		/// <summary>
		/// Removes the order of orderId with its album data, files, jobs and lock. False on a
		/// database error, which leaves it whole.
		/// </summary>
		public bool RemoveOrder(long orderId)
		{
			return DBDatabase.Run(() =>
			{
				using (OdbcTransaction transaction = m_handle.BeginTransaction())
				{
					DBDatabase.Execute(transaction, "DELETE FROM JobFiles WHERE JobID IN (SELECT ID FROM Jobs WHERE OrderID = ?)", orderId);
					DBDatabase.Execute(transaction, "DELETE FROM Jobs WHERE OrderID = ?", orderId);
					DBDatabase.Execute(transaction, "DELETE FROM Files WHERE OrderID = ?", orderId);
					DBDatabase.Execute(transaction, "DELETE FROM AlbumOrders WHERE OrderID = ?", orderId);
					DBDatabase.Execute(transaction, "DELETE FROM OrderLocks WHERE OrderID = ?", orderId);
					DBDatabase.Execute(transaction, "DELETE FROM Orders WHERE ID = ?", orderId);
					transaction.Commit();
				}
				return true;
			}, false);
		}

		/// <summary>
		/// Adds the ids and names of the order's files to files, in the order they were added.
		/// False on a database error.
		/// </summary>
		public bool ReadOrderFiles(long orderId, NameIDList files)
		{
			return DBDatabase.Run(() =>
			{
				using (OdbcCommand command = DBDatabase.Command(m_handle, null, "SELECT ID, Name FROM Files WHERE OrderID = ? ORDER BY ID", new object[] { orderId }))
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						files.Add(Convert.ToInt64(reader.GetValue(0), CultureInfo.InvariantCulture), reader.GetString(1));
					}
				}
				return true;
			}, false);
		}

		/// <summary>
		/// Removes the file of fileId from the order of orderId. False on a database error or when
		/// the order has no such file.
		/// </summary>
		public bool RemoveOrderFile(long orderId, long fileId)
		{
			return DBDatabase.Run(() => DBDatabase.Execute(m_handle, "DELETE FROM Files WHERE ID = ? AND OrderID = ?", fileId, orderId) == 1, false);
		}
	}
}
