// Written from its callers (the first commit names it but does not hold it): a calendar date
// without time of day, as the services and data carriers exchange it.
using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// A calendar date without time of day.
	/// </summary>
	[Serializable]
	public struct Date : IComparable, IComparable<Date>, IEquatable<Date>
	{
		/// <summary>
		/// The only state. Both constructors strip the time of day, so equality, hashing, ordering
		/// and the operators below all compare whole calendar days; default(Date) holds DateTime's
		/// default, midnight of the first day of year 1.
		/// </summary>
		private DateTime _dateTime;

		public static readonly Date MinValue = new Date(DateTime.MinValue);
		/// <summary>
		/// Goes through the DateTime constructor, so the last tick of 9999-12-31 is cut back to
		/// midnight of that day.
		/// </summary>
		public static readonly Date MaxValue = new Date(DateTime.MaxValue);

		public Date(int year, int month, int day)
		{
			_dateTime = new DateTime(year, month, day);
		}

		public Date(DateTime dateTime)
		{
			// Drops the time but keeps the Kind, so 2020-03-05 14:30 is stored as 2020-03-05
			// 00:00.
			_dateTime = dateTime.Date;
		}

		public static Date Now
		{
			// Reads the local clock, not UTC.
			get { return new Date(DateTime.Now); }
		}

		public int Year { get { return _dateTime.Year; } }
		public int Month { get { return _dateTime.Month; } }
		public int Day { get { return _dateTime.Day; } }

		/// <summary>
		/// The date at midnight.
		/// </summary>
		public DateTime DateTime { get { return _dateTime; } }

		public Date AddDays(int days)
		{
			// DateTime.AddDays throws ArgumentOutOfRangeException when the result would fall
			// outside MinValue..MaxValue.
			return new Date(_dateTime.AddDays(days));
		}

		public int CompareTo(Date other)
		{
			return _dateTime.CompareTo(other._dateTime);
		}

		public int CompareTo(object obj)
		{
			// Null sorts before every Date. A DateTime is cut to its date first, so 2020-03-05
			// 14:30 compares equal (0) to the Date 2020-03-05.
			if (obj == null)
				return 1;
			if (obj is Date)
				return CompareTo((Date)obj);
			if (obj is DateTime)
				return _dateTime.CompareTo(((DateTime)obj).Date);
			throw new ArgumentException("object is not a Date", "obj");
		}

		public bool Equals(Date other)
		{
			return _dateTime == other._dateTime;
		}

		public override bool Equals(object obj)
		{
			// Only a boxed Date can be equal; a DateTime on the same day returns false here even
			// though CompareTo(object) returns 0.
			return obj is Date && Equals((Date)obj);
		}

		public override int GetHashCode()
		{
			return _dateTime.GetHashCode();
		}

		public string ToShortDateString()
		{
			return _dateTime.ToShortDateString();
		}

		public string ToString(string format)
		{
			return _dateTime.ToString(format);
		}

		public string ToString(string format, IFormatProvider provider)
		{
			return _dateTime.ToString(format, provider);
		}

		public override string ToString()
		{
			// Uses the current culture's short date pattern.
			return _dateTime.ToShortDateString();
		}

		public static bool operator ==(Date date1, Date date2) { return date1._dateTime == date2._dateTime; }
		public static bool operator !=(Date date1, Date date2) { return date1._dateTime != date2._dateTime; }
		public static bool operator <(Date date1, Date date2) { return date1._dateTime < date2._dateTime; }
		public static bool operator >(Date date1, Date date2) { return date1._dateTime > date2._dateTime; }
		public static bool operator <=(Date date1, Date date2) { return date1._dateTime <= date2._dateTime; }
		public static bool operator >=(Date date1, Date date2) { return date1._dateTime >= date2._dateTime; }
	}
}
