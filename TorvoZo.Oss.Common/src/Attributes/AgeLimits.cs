using System;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// The result of an age limits match.
	/// </summary>
	[Serializable]
	public class AgeLimitsMatchResult
	{
		private bool _matches;
		private AgeLimitsMismatchReasons _mismatchReason;
		private Nullable<long> _age = null;
		private Nullable<Date> _date = null;

		/// <summary>
		/// Indicates whether the result is a match.
		/// </summary>
		public bool Matches
		{
			get { return _matches; }
			set { _matches = value; }
		}

		/// <summary>
		/// Gets the reasson for the mismatch or AgeLimitsMismatchReasons.None.
		/// </summary>
		public AgeLimitsMismatchReasons MismatchReason
		{
			get { return _mismatchReason; }
			set { _mismatchReason = value; }
		}

		/// <summary>
		/// The calculated age.
		/// </summary>
		public Nullable<long> Age
		{
			get { return _age; }
			set { _age = value; }
		}

		/// <summary>
		/// The determined date.
		/// </summary>
		public Nullable<Date> Date
		{
			get { return _date; }
			set { _date = value; }
		}

		/// <summary>
		/// Builds an age limits match result.
		/// </summary>
		public AgeLimitsMatchResult()
		{
			// The parameterless form is the only way to get a match; both other constructors
			// always set Matches to false.
			_matches = true;
		}

		/// <summary>
		/// Builds an age limits match result.
		/// </summary>
		public AgeLimitsMatchResult(AgeLimitsMismatchReasons mismatchReason, long age)
		{
			// Age mismatches carry an age, so only OlderThan and YoungerThan are accepted here;
			// the date reasons use the other constructor.
			if (mismatchReason != AgeLimitsMismatchReasons.OlderThan && mismatchReason != AgeLimitsMismatchReasons.YoungerThan)
				throw new ArgumentException("mismatchReason");

			_mismatchReason = mismatchReason;
			_age = age;
			_matches = false;
		}

		/// <summary>
		/// Builds an age limits match result.
		/// </summary>
		public AgeLimitsMatchResult(AgeLimitsMismatchReasons mismatchReason, Nullable<Date> date)
		{
			// Date mismatches carry a date, so only BornAfter and BornBefore are accepted here.
			if (mismatchReason != AgeLimitsMismatchReasons.BornAfter && mismatchReason != AgeLimitsMismatchReasons.BornBefore)
				throw new ArgumentException("mismatchReason");

			_mismatchReason = mismatchReason;
			_date = date;
			_matches = false;
		}

	}

	/// <summary>
	/// Allows overall age limit specification.
	/// </summary>
	[Serializable]
	public class AgeLimits : IAgeLimits
	{
		private long _minAgeIncluded;
		private Nullable<long> _maxAgeIncluded;
		private Nullable<long> _femaleMinAgeIncluded;
		private Nullable<long> _femaleMaxAgeIncluded;
		private Nullable<long> _maleMinAgeIncluded;
		private Nullable<long> _maleMaxAgeIncluded;

		/// <summary>
 		/// Builds a new instance of this class
 		/// </summary>
		public AgeLimits(long minAgeIncluded, Nullable<long> maxAgeIncluded, Nullable<long> femaleMinAgeIncluded, Nullable<long> femaleMaxAgeIncluded, Nullable<long> maleMinAgeIncluded, Nullable<long> maleMaxAgeIncluded)
		{
			_minAgeIncluded = minAgeIncluded;
			_maxAgeIncluded = maxAgeIncluded;
			_femaleMinAgeIncluded = femaleMinAgeIncluded;
			_femaleMaxAgeIncluded = femaleMaxAgeIncluded;
			_maleMinAgeIncluded = maleMinAgeIncluded;
			_maleMaxAgeIncluded = maleMaxAgeIncluded;
		}

		/// <summary>
		/// Gets the maximum age or null, if no maximum age is defined.
		/// </summary>
		[Obsolete("Use Matches method to check if date matches birthdate!")]
		public Nullable<long> MaxAgeIncluded
		{
			get { return _maxAgeIncluded; }
		}

		/// <summary>
		/// Gets the minimum age
		/// </summary>
		[Obsolete("Use Matches method to check if date matches birthdate!")]
		public Nullable<long> MinAgeIncluded
		{
			get { return _minAgeIncluded; }
		}

		/// <summary>
		/// Indicates whether the age limts match with the given date and gender.
		/// </summary>
		public AgeLimitsMatchResult Matches(GenderType genderType, Date birthDay, Date dueDay)
		{
			long minAge = _minAgeIncluded;
			Nullable<long> maxAge = _maxAgeIncluded;

			// Gender-specific limits override the general ones one bound at a time; a null gender
			// bound keeps the general value, and any other gender uses the general limits only.
			if (genderType == GenderType.Female)
			{
				if (_femaleMinAgeIncluded != null)
					minAge = _femaleMinAgeIncluded.Value;
				if (_femaleMaxAgeIncluded != null)
					maxAge = _femaleMaxAgeIncluded.Value;
			}
			else if (genderType == GenderType.Male)
			{
				if (_maleMinAgeIncluded != null)
					minAge = _maleMinAgeIncluded.Value;
				if (_maleMaxAgeIncluded != null)
					maxAge = _maleMaxAgeIncluded.Value;
			}

			// Calculate the age we have to check
			var calculatedAge = CalculateAge(birthDay, dueDay);

			// The maximum is checked first, so when both limits fail OlderThan is reported. Both
			// bounds are inclusive: age 18 with a maximum of 18 still matches.
			if (maxAge != null && calculatedAge > maxAge.Value)
				return new AgeLimitsMatchResult(AgeLimitsMismatchReasons.OlderThan, maxAge.Value);

			// The result carries the limit that was violated, not the calculated age.
			if (calculatedAge < minAge)
				return new AgeLimitsMatchResult(AgeLimitsMismatchReasons.YoungerThan, minAge);

			return new AgeLimitsMatchResult();
		}

		/// <summary>
		/// Calculates a person's age on a birthday and a later date.
		/// </summary>
		public static int CalculateAge(Date birthDay, Date dueDay)
		{
			// Example: born 2000-06-15, due 2018-06-14 gives 18 - 1 = 17; on 2018-06-15 it gives
			// 18. A due day before the birthday yields a negative age.
			var age = dueDay.Year - birthDay.Year;

			// If due day is in month-day-values earlier than the birthday, then the current age will be one year less than the difference of this years to the birthday's year.
			if (dueDay.Month < birthDay.Month 
				|| (dueDay.Month == birthDay.Month && dueDay.Day < birthDay.Day)) 
				age--;

			return age;
		}

	}

	/// <summary>
	/// Allows date limit specification.
	/// </summary>
	[Serializable]
	public class DateAgeLimits : IAgeLimits
	{
		private Nullable<Date> _fromDate;
		private Nullable<Date> _toDate;
		private Nullable<Date> _femaleFromDate;
		private Nullable<Date> _femaleToDate;
		private Nullable<Date> _maleFromDate;
		private Nullable<Date> _maleToDate;

		/// <summary>
 		/// Builds a new instance of this class
 		/// </summary>
		public DateAgeLimits(Nullable<Date> fromDate, Nullable<Date> toDate, Nullable<Date> femaleFromDate, Nullable<Date> femaleToDate, Nullable<Date> maleFromDate, Nullable<Date> maleToDate)
		{
			_fromDate = fromDate;
			_toDate = toDate;
			_femaleFromDate = femaleFromDate;
			_femaleToDate = femaleToDate;
			_maleFromDate = maleFromDate;
			_maleToDate = maleToDate;
		}

		/// <summary>
		/// Indicates whether the date limits match with the given date and gender.
		/// </summary>
		public AgeLimitsMatchResult Matches(GenderType genderType, Date birthDay, Date dueDay)
		{
			var fromDate = _fromDate;
			var toDate = _toDate;

			// Each gender bound replaces the general bound only when it is set.
			if (genderType == GenderType.Female)
			{
				if (_femaleFromDate != null)
					fromDate = _femaleFromDate;
				if (_femaleToDate != null)
					toDate = _femaleToDate;
			}
			else if (genderType == GenderType.Male)
			{
				if (_maleFromDate != null)
					fromDate = _maleFromDate;
				if (_maleToDate != null)
					toDate = _maleToDate;
			}

			// The upper date bound is checked first, so a birth date outside both bounds reports
			// BornAfter. Both bounds are inclusive.
			if (toDate != null && birthDay > toDate.Value)
				return new AgeLimitsMatchResult(AgeLimitsMismatchReasons.BornAfter, toDate);

			if (fromDate != null && birthDay < fromDate.Value)
				return new AgeLimitsMatchResult(AgeLimitsMismatchReasons.BornBefore, fromDate);

			return new AgeLimitsMatchResult();
		}
	}
}
