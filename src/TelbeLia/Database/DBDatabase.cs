using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TelbeLia.Utilities;

namespace TelbeLia.Database
{
	/// <summary>
	/// The lab database, reached through ODBC. The connection string is the CONNECTION_STRING key of
	/// the [DATABASE] section of LabConfig.ini; without it, the SQLite file AlbumMaker.db beside
	/// the program (SQLite3 ODBC driver). A database without tables gets them from
	/// Database/AlbumMaker.sql. The DB classes share the helpers below: values go in as positional
	/// parameters, and a row's columns are read into and written from the object properties of the
	/// same names.
	/// </summary>
	public class DBDatabase
	{
		/// <summary>
		/// The schema, beside the program.
		/// </summary>
		protected const string SCHEMA_FILE = "Database/AlbumMaker.sql";
		protected const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss.fffffff";

		protected string m_connectionString;
		protected OdbcConnection m_handle = null;

		/// <summary>
		/// A database to be opened, with the connection string of the lab's settings.
		/// </summary>
		public DBDatabase()
		{
			StringBuilder value = new StringBuilder(1024);
			Win32Api.GetPrivateProfileString("DATABASE", "CONNECTION_STRING",
				"Driver=SQLite3;Database=" + Path.Combine(Application.StartupPath, "AlbumMaker.db"),
				value, value.Capacity, Path.Combine(Application.StartupPath, "LabConfig.ini"));
			m_connectionString = value.ToString();
		}

		/// <summary>
		/// ODBC connection string Open uses.
		/// </summary>
		public string ConnectionString
		{
			get { return m_connectionString; }
			set { m_connectionString = value; }
		}

		/// <summary>
		/// The open connection the DB classes are made with; null until Open succeeds.
		/// </summary>
		public OdbcConnection Handle
		{
			get { return m_handle; }
		}

		/// <summary>
		/// Connects, and creates the tables of a new database. False when either fails.
		/// </summary>
		public bool Open()
		{
			OdbcConnection connection = new OdbcConnection(m_connectionString);
			try
			{
				connection.Open();
				try
				{
					Scalar(connection, "SELECT COUNT(*) FROM CommonConfig");
				}
				catch (OdbcException)
				{
					CreateTables(connection);
				}
			}
			catch (Exception)
			{
				// OdbcException, or the schema file could not be read.
				connection.Dispose();
				return false;
			}
			m_handle = connection;
			return true;
		}

		/// <summary>
		/// Runs the statements of the schema file in one transaction.
		/// </summary>
		protected static void CreateTables(OdbcConnection connection)
		{
			StringBuilder sql = new StringBuilder();
			foreach (string line in File.ReadAllLines(Path.Combine(Path.GetDirectoryName(typeof(DBDatabase).Assembly.Location), SCHEMA_FILE)))
			{
				if (!line.TrimStart().StartsWith("--"))
				{
					sql.AppendLine(line);
				}
			}
			using (OdbcTransaction transaction = connection.BeginTransaction())
			{
				foreach (string statement in sql.ToString().Split(';'))
				{
					if (statement.Trim().Length > 0)
					{
						Execute(transaction, statement);
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// work's result, or failed when it meets a database error.
		/// </summary>
		internal static T Run<T>(Func<T> work, T failed)
		{
			try
			{
				return work();
			}
			catch (OdbcException)
			{
				return failed;
			}
		}

		/// <summary>
		/// A command on sql whose '?' take values in order.
		/// </summary>
		internal static OdbcCommand Command(OdbcConnection connection, OdbcTransaction transaction, string sql, object[] values)
		{
			OdbcCommand command = new OdbcCommand(sql, connection, transaction);
			foreach (object value in values)
			{
				command.Parameters.Add(new OdbcParameter(null, ToDb(value)));
			}
			return command;
		}

		/// <summary>
		/// Runs sql; the number of rows it changed.
		/// </summary>
		internal static int Execute(OdbcConnection connection, string sql, params object[] values)
		{
			using (OdbcCommand command = Command(connection, null, sql, values))
			{
				return command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs sql inside transaction; the number of rows it changed.
		/// </summary>
		internal static int Execute(OdbcTransaction transaction, string sql, params object[] values)
		{
			using (OdbcCommand command = Command(transaction.Connection, transaction, sql, values))
			{
				return command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The first column of the first row of sql; null when there is none or it is empty.
		/// </summary>
		internal static object Scalar(OdbcConnection connection, string sql, params object[] values)
		{
			using (OdbcCommand command = Command(connection, null, sql, values))
			{
				object value = command.ExecuteScalar();
				return value == DBNull.Value ? null : value;
			}
		}

		/// <summary>
		/// The first row of sql read into target's properties. False when there is no row.
		/// </summary>
		internal static bool ReadRow(OdbcConnection connection, object target, string sql, params object[] values)
		{
			using (OdbcCommand command = Command(connection, null, sql, values))
			using (OdbcDataReader reader = command.ExecuteReader())
			{
				if (!reader.Read())
				{
					return false;
				}
				Fill(target, reader);
				return true;
			}
		}

		/// <summary>
		/// Every row of sql read into a new T, added to list.
		/// </summary>
		internal static void ReadRows<T>(OdbcConnection connection, IList list, string sql, params object[] values) where T : new()
		{
			using (OdbcCommand command = Command(connection, null, sql, values))
			using (OdbcDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					T item = new T();
					Fill(item, reader);
					list.Add(item);
				}
			}
		}

		/// <summary>
		/// Adds a row to table from source's properties named after its columns, the columns given
		/// in extra (name, value, name, value ...) taking those values. The new row's ID, or 0 when
		/// the table has no ID column.
		/// </summary>
		internal static long Insert(OdbcConnection connection, string table, object source, params object[] extra)
		{
			List<string> names = new List<string>();
			List<object> values = new List<object>();
			bool hasId = false;
			foreach (string column in Columns(connection, table))
			{
				int index = Array.IndexOf(extra, column);
				PropertyInfo property = Property(source, column);
				if (IsId(column))
				{
					hasId = true;
				}
				else if (index >= 0)
				{
					names.Add(column);
					values.Add(extra[index + 1]);
				}
				else if (property != null)
				{
					names.Add(column);
					values.Add(property.GetValue(source, null));
				}
			}
			using (OdbcTransaction transaction = connection.BeginTransaction())
			{
				Execute(transaction, "INSERT INTO " + table + " (" + string.Join(", ", names.ToArray()) + ") VALUES (" +
					string.Join(", ", names.ConvertAll(name => "?").ToArray()) + ")", values.ToArray());
				long id = 0;
				if (hasId)
				{
					// Inside the transaction no other session can add a row in between.
					using (OdbcCommand command = Command(connection, transaction, "SELECT MAX(ID) FROM " + table, new object[0]))
					{
						id = Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture);
					}
				}
				transaction.Commit();
				return id;
			}
		}

		/// <summary>
		/// Writes source's properties into the columns of the same names of the rows of table that
		/// where (with its '?' taking whereValues) selects; ID columns stay. The number of rows
		/// changed.
		/// </summary>
		internal static int Update(OdbcConnection connection, string table, object source, string where, params object[] whereValues)
		{
			List<string> sets = new List<string>();
			List<object> values = new List<object>();
			foreach (string column in Columns(connection, table))
			{
				PropertyInfo property = Property(source, column);
				if (property != null && !IsId(column))
				{
					sets.Add(column + " = ?");
					values.Add(property.GetValue(source, null));
				}
			}
			values.AddRange(whereValues);
			return Execute(connection, "UPDATE " + table + " SET " + string.Join(", ", sets.ToArray()) + " WHERE " + where, values.ToArray());
		}

		/// <summary>
		/// Sets target's properties named after the record's columns to their values; empty
		/// columns leave them as they are.
		/// </summary>
		protected static void Fill(object target, IDataRecord record)
		{
			for (int i = 0; i < record.FieldCount; i++)
			{
				PropertyInfo property = Property(target, record.GetName(i));
				if (property != null && !record.IsDBNull(i))
				{
					property.SetValue(target, FromDb(record.GetValue(i), property.PropertyType), null);
				}
			}
		}

		/// <summary>
		/// value as the database keeps it: enums and flags as numbers, dates as invariant text.
		/// </summary>
		protected static object ToDb(object value)
		{
			if (value == null)
			{
				return DBNull.Value;
			}
			if (value is Enum)
			{
				return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
			if (value is bool)
			{
				return (bool)value ? 1 : 0;
			}
			if (value is DateTime)
			{
				return ((DateTime)value).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
			}
			return value;
		}

		/// <summary>
		/// A database value as a value of type.
		/// </summary>
		protected static object FromDb(object value, Type type)
		{
			if (type.IsEnum)
			{
				return Enum.ToObject(type, Convert.ToInt32(value, CultureInfo.InvariantCulture));
			}
			if (type == typeof(DateTime))
			{
				return DateTime.ParseExact(Convert.ToString(value, CultureInfo.InvariantCulture), DATE_FORMAT, CultureInfo.InvariantCulture);
			}
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The read-write property of target named column (any case) whose type a column holds;
		/// null when there is none.
		/// </summary>
		protected static PropertyInfo Property(object target, string column)
		{
			PropertyInfo property = target.GetType().GetProperty(column, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property == null || !property.CanRead || !property.CanWrite)
			{
				return null;
			}
			Type type = property.PropertyType;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) ? property : null;
		}

		/// <summary>
		/// True for a table's ID column, which the database numbers.
		/// </summary>
		protected static bool IsId(string column)
		{
			return string.Compare(column, "ID", true, CultureInfo.InvariantCulture) == 0;
		}

		/// <summary>
		/// Names of table's columns.
		/// </summary>
		protected static List<string> Columns(OdbcConnection connection, string table)
		{
			List<string> columns = new List<string>();
			using (OdbcCommand command = Command(connection, null, "SELECT * FROM " + table + " WHERE 1 = 0", new object[0]))
			using (OdbcDataReader reader = command.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
				{
					columns.Add(reader.GetName(i));
				}
			}
			return columns;
		}
	}
}
