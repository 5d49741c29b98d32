using System;
using System.Text;

namespace TorvoZo.Oss.Common.Time
{
    #region DateRange

    /// <summary>
    /// This class defines a single period of time which may be tested for
    /// containment, duration etc. The time period has a finite beginning and
    /// end.
    /// </summary>
    [Serializable()]
    public struct DateRange : IComparable, ICloneable
    {
        private Date _start;
        /// <summary>
        /// Returns the start of the range.
        /// </summary>
        public Date Start
        {
            get { return _start; }
        }

        private Date _end;
        /// <summary>
        /// Returns the end of the range.
        /// </summary>
        public Date End
        {
            get { return _end; }
        }

        #region Constructors

        /// <summary>
        /// Create a new range from the given start and end Dates.
        /// </summary>
        /// <param name="start">The start of the range.</param>
        /// <param name="end">The end of the range.</param>
        /// <exception cref="ArgumentException">
        /// If <paramref name="start"/> is greater than <paramref name="end"/>.
        /// </exception>
        public DateRange(Date start, Date end)
        {
            // Equal start and end are allowed and give an empty range, like the one Gap returns
            // for overlapping ranges.
            if (start > end) {
                throw new ArgumentException(
                    "start date must not be greater than end date!");
            }

            this._start = start;
            this._end = end;
        }

        /// <summary>
        /// Copy-constructor.
        /// </summary>
        /// <param name="other"></param>
        public DateRange(DateRange other)
        {
            // The fields are copied directly, without the order check.
            this._start = other._start;
            this._end = other._end;
        }

        #endregion // constructors

        #region methods

        /// <summary>
        /// Return the duration of this range.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return this.End.DateTime - this.Start.DateTime;
            }
        }

        /// <summary>
        /// Return true if the range is empty.
        /// </summary>
        public bool IsEmpty()
        {
            // The range is empty when both ends carry the same DateTime.
            return this.Duration == TimeSpan.Zero;
        }


        /// <summary>
        /// Return true if the specified time is in the range.
        /// </summary>
        /// <param name="dateTime"></param>
        public bool IsIncluding(DateTime dateTime)
        {
            // The range is half-open: the start is included and the end is not. So 10:00–11:00
            // contains 10:00 but not 11:00, and an empty range contains nothing.
            return (dateTime >= this.Start.DateTime) &&
                   (dateTime < this.End.DateTime);
        }

        /// <summary>
        /// Return true if the specified range is contained in this range.
        /// </summary>
        /// <param name="arg"></param>
        public bool IsIncluding(DateRange arg)
        {
            // arg is included when it starts no earlier and ends no later than this range, so a
            // range includes itself.
            return (arg.Start.DateTime >= this.Start.DateTime) &&
                   (arg.End.DateTime <= this.End.DateTime);
        }

        /// <summary>
        /// Compare with another DateRange. The comparison is based on the
        /// start time first, to make it easy to sort time ranges according to
        /// their starting time.
        /// </summary>
        /// <param name="obj">
        /// An object that must be a DateRange, to which this one is compared.
        /// </param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Null sorts before any range.
            if(obj == null) {
                return 1;
            }

            if(!(obj is DateRange)) {
                throw new ArgumentException("obj must be a DateRange!", "obj");
            }

            DateRange otherRange = (DateRange) obj;

            // Ranges with the same start are ordered by end, so the shorter one comes first.
            if(this.Start == otherRange.Start) {
                return this.End.CompareTo(otherRange.End);
            }

			// Else, return the result of comparing startting Dates
            return this.Start.CompareTo(otherRange.Start);
        }

        /// <summary>
        /// Check equality with another DateRange.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            if(!(obj is DateRange))
            {
                return false;
            }

            // CompareTo returns 0 only for the same start and the same end.
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Get the hash code of the DateRange. Just call up to Object.
        /// </summary>
        /// <returns>An integer, being the hash code for this object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Implement the equality operator for comparisons.
        /// </summary>
        /// <param name="range1"></param>
        /// <param name="range2"></param>
        public static bool operator==(DateRange range1, DateRange range2)
        {
            // range2 is boxed and passed through CompareTo, so == agrees with Equals.
            return range1.CompareTo(range2) == 0;
        }

        /// <summary>
        /// Implement the inequality operator for comparisons.
        /// </summary>
        /// <param name="range1"></param>
        /// <param name="range2"></param>
        public static bool operator!=(DateRange range1, DateRange range2)
        {
            return !(range1 == range2);
        }

        /// <summary>
        /// Implement the 'lesser than' operator for comparisons.
        /// </summary>
        /// <param name="range1"></param>
        /// <param name="range2"></param>
        public static bool operator<(DateRange range1, DateRange range2)
        {
            return range1.CompareTo(range2) < 0;
        }

        /// <summary>
        /// Implement the 'greater than' operator for comparisons.
        /// </summary>
        /// <param name="range1"></param>
        /// <param name="range2"></param>
        /// <returns></returns>
        public static bool operator>(DateRange range1, DateRange range2)
        {
            return range1.CompareTo(range2) > 0;
        }

        /// <summary>
        /// Return true if this range overlaps the specified one.
        /// </summary>
        /// <param name="arg"></param>
        public bool IsOverlapping(DateRange arg)
        {
            // An end that only touches arg.Start does not count. So 10:00–11:00 and 11:00–12:00 do
            // not overlap, while 10:00–12:00 and 11:00–13:00 do. Equal starts and equal ends are
            // tested directly because the half-open IsIncluding can miss them.
            return ((arg.IsIncluding(this.Start.DateTime)) ||
                    (arg.IsIncluding(this.End.DateTime) && (arg.Start != this.End)) ||
                    (arg.Start == this.Start) ||
                    (arg.End == this.End) ||
                    (this.IsIncluding(arg)));
        }

        /// <summary>
        /// Return the time period which is between the this and the other
        /// range, exclusively. If the ranges overlap, an empty range is
        /// returned.
        /// </summary>
        /// <param name="arg"></param>
        public DateRange Gap(DateRange arg)
        {
            if(this.IsOverlapping(arg))
            {
                // Overlapping ranges have no gap, and this empty range at Date.MinValue marks
                // that.
                return new DateRange(Date.MinValue, Date.MinValue);
            }

            DateRange rangeEarlier;
            DateRange rangeLater;

            // The two ranges are ordered by start, so the gap runs from the earlier end to the
            // later start. For 10:00–11:00 and 12:00–13:00 that gives 11:00–12:00.
            if(this.CompareTo(arg) < 0)
            {
                rangeEarlier = this;
                rangeLater = arg;
            }
            else
            {
                rangeEarlier = arg;
                rangeLater = this;
            }

            return new DateRange(rangeEarlier.End, rangeLater.Start);
        }

        /// <summary>
        /// Return true if this and the specified range 'meet', which means that
        /// they directly follow one another.
        /// </summary>
        /// <param name="arg"></param>
        public bool IsAbutting(DateRange arg)
        {
            // Only ranges that touch end to start qualify, such as 10:00–11:00 and 11:00–12:00,
            // whose gap 11:00–11:00 is empty.
            return (!this.IsOverlapping(arg)) && (this.Gap(arg).IsEmpty());
        }

		/// <summary>
		/// Get the maximum range possible.
		/// </summary>
		public static DateRange Unlimited
		{
			get
			{
				return new DateRange(Date.MinValue, Date.MaxValue);
			}
		}

        /// <summary>
        /// Implement ToString for debugging.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("from: ");
            builder.Append(this._start.ToString());
            builder.Append(" to: ");
            builder.Append(this._end.ToString());
            return builder.ToString();
        }
        #endregion // methods

        #region ICloneable Members

        /// <summary>
        /// Return a copy of the object.
        /// </summary>
        public object Clone()
        {
            return new DateRange(this);
        }

        #endregion
    }
    #endregion // class DateRange
}
