// Written from its callers (the first commit names it but does not hold it): a time of day
// without date, as print/coding masks and device profiles use it.
using System;

namespace TorvoZo.Oss.Common.Time
{
	/// <summary>
	/// A time of day (hour, minute, second) without date.
	/// </summary>
	[Serializable]
	public class Time : IComparable
	{
		private int _hour;
		private int _minute;
		private int _second;

		/// <summary>
		/// Needed by the XmlSerializer; midnight.
		/// </summary>
		public Time()
		{
		}

		public Time(int hour, int minute, int second)
		{
			if (hour < 0 || hour > 23)
				throw new ArgumentOutOfRangeException("hour");
			if (minute < 0 || minute > 59)
				throw new ArgumentOutOfRangeException("minute");
			if (second < 0 || second > 59)
				throw new ArgumentOutOfRangeException("second");

			_hour = hour;
			_minute = minute;
			_second = second;
		}

		/// <summary>
		/// Takes the time of day of the given date and time.
		/// </summary>
		public Time(DateTime dateTime)
			: this(dateTime.Hour, dateTime.Minute, dateTime.Second)
		{
		}

		public int Hour
		{
			get { return _hour; }
			set { _hour = value; }
		}

		public int Minute
		{
			get { return _minute; }
			set { _minute = value; }
		}

		public int Second
		{
			get { return _second; }
			set { _second = value; }
		}

		/// <summary>
		/// The time since midnight.
		/// </summary>
		public TimeSpan TimeOfDay
		{
			get { return new TimeSpan(_hour, _minute, _second); }
		}

		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;
			Time other = obj as Time;
			if (other == null)
				throw new ArgumentException("object is not a Time", "obj");
			return TimeOfDay.CompareTo(other.TimeOfDay);
		}

		public override bool Equals(object obj)
		{
			Time other = obj as Time;
			return other != null && TimeOfDay == other.TimeOfDay;
		}

		public override int GetHashCode()
		{
			return TimeOfDay.GetHashCode();
		}

		public override string ToString()
		{
			return TimeOfDay.ToString();
		}
	}
}
