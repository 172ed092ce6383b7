using System;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Order numbers of the client: a date part (days since 1 January 2000, OrderIdDateCharLength
	/// digits of base OrderIdDateBaseNum) and a time part (the moment of the day in
	/// OrderIdCharLength digits of base OrderIdBaseNum); digits are 0-9 then A-Z. Numbers follow
	/// the clock, and within a run none repeats, even within one step of the clock.
	/// </summary>
	public static class OrderIdManager
	{
		private const string DIGITS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		private static readonly DateTime m_epoch = new DateTime(2000, 1, 1);
		private static readonly object m_lock = new object();

		private static int m_orderIdBaseNum = 36;
		private static int m_orderIdCharLength = 5;
		private static int m_orderIdDateBaseNum = 36;
		private static int m_orderIdDateCharLength = 3;
		private static long m_lastId = -1;

		/// <summary>Number base (2 to 36) of the time part.</summary>
		public static int OrderIdBaseNum
		{
			get { return m_orderIdBaseNum; }
			set { m_orderIdBaseNum = value; }
		}
		/// <summary>Length, in characters, of the time part.</summary>
		public static int OrderIdCharLength
		{
			get { return m_orderIdCharLength; }
			set { m_orderIdCharLength = value; }
		}
		/// <summary>Number base (2 to 36) of the date part.</summary>
		public static int OrderIdDateBaseNum
		{
			get { return m_orderIdDateBaseNum; }
			set { m_orderIdDateBaseNum = value; }
		}
		/// <summary>Length, in characters, of the date part.</summary>
		public static int OrderIdDateCharLength
		{
			get { return m_orderIdDateCharLength; }
			set { m_orderIdDateCharLength = value; }
		}

		/// <summary>
		/// Starts the sequence: the next number is taken from the clock.
		/// </summary>
		public static void Init()
		{
			lock (m_lock)
			{
				m_lastId = -1;
			}
		}

		/// <summary>
		/// A new order number: the one of this moment, or the one after the last number given
		/// when that is not later.
		/// </summary>
		public static string GenerateUniqeOrderNumber()
		{
			long steps = (long)Math.Pow(m_orderIdBaseNum, m_orderIdCharLength);
			DateTime now = DateTime.Now;
			long id = (long)(now.Date - m_epoch).TotalDays * steps + (long)((double)now.TimeOfDay.Ticks / TimeSpan.TicksPerDay * steps);
			lock (m_lock)
			{
				if (id <= m_lastId)
					id = m_lastId + 1;
				m_lastId = id;
			}
			return ToDigits(id / steps, m_orderIdDateBaseNum, m_orderIdDateCharLength) + ToDigits(id % steps, m_orderIdBaseNum, m_orderIdCharLength);
		}

		// The last length digits of value in base numberBase.
		private static string ToDigits(long value, int numberBase, int length)
		{
			char[] digits = new char[length];
			for (int i = length - 1; i >= 0; i--)
			{
				digits[i] = DIGITS[(int)(value % numberBase)];
				value /= numberBase;
			}
			return new string(digits);
		}
	}
}
