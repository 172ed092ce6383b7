using System;
using System.Data.Odbc;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace TelbeLia.Database
{
	/// <summary>
	/// Locks on orders, so that one session of one program at a time works on an order (the
	/// OrderLocks table). A session is one database connection: every DBObjectLock made on it
	/// holds its locks.
	/// </summary>
	public class DBObjectLock
	{
		/// <summary>
		/// The programs that lock orders.
		/// </summary>
		public enum AppTypes
		{
			AlbumMaker
		}

		private static readonly ConditionalWeakTable<OdbcConnection, string> s_holders = new ConditionalWeakTable<OdbcConnection, string>();

		protected OdbcConnection m_handle;

		/// <summary>
		/// Works on the database of handle, for the session of handle.
		/// </summary>
		public DBObjectLock(OdbcConnection handle)
		{
			m_handle = handle;
		}

		/// <summary>
		/// The session of this connection: machine, user and a number of its own.
		/// </summary>
		protected string Holder
		{
			get
			{
				return s_holders.GetValue(m_handle, connection => Environment.MachineName + "\\" + Environment.UserName + "\\" + Guid.NewGuid().ToString("N"));
			}
		}

		/// <summary>
		/// Locks the order of orderId for appType in this session. True when it is locked so
		/// (already, or now); false when another program or session holds it, or on a database
		/// error.
		/// </summary>
		public bool LockOrder(long orderId, AppTypes appType)
		{
			return DBDatabase.Run(() =>
			{
				try
				{
					DBDatabase.Execute(m_handle, "INSERT INTO OrderLocks (OrderID, AppType, Holder, LockTime) VALUES (?, ?, ?, ?)", orderId, appType, Holder, DateTime.Now);
				}
				catch (OdbcException)
				{
					// Locked already: by this session or not, the count below says.
				}
				return Convert.ToInt32(DBDatabase.Scalar(m_handle, "SELECT COUNT(*) FROM OrderLocks WHERE OrderID = ? AND AppType = ? AND Holder = ?", orderId, appType, Holder), CultureInfo.InvariantCulture) == 1;
			}, false);
		}

		/// <summary>
		/// Frees the order of orderId if this session holds it for appType. False when it does
		/// not or on a database error.
		/// </summary>
		public bool ReleaseOrder(long orderId, AppTypes appType)
		{
			return DBDatabase.Run(() => DBDatabase.Execute(m_handle, "DELETE FROM OrderLocks WHERE OrderID = ? AND AppType = ? AND Holder = ?", orderId, appType, Holder) == 1, false);
		}
	}
}
