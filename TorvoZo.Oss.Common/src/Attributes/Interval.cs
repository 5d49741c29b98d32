/*
 * Represents a closed interval of IComparable values checked only through CompareTo, never through
 * Equals. The constructor rejects reversed bounds, so every constructed instance keeps min not
 * above max. Contains, equality and hashing read just the two bounds, and IsRestricted accepts
 * only a strictly smaller interval nested inside this one.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Attributes
{
    /// <summary>
    /// Represents an interval of numbers
    /// [minIncluded, maxIncluded]
    /// </summary>
    /// <typeparam name="T">T must be of type byte, int, float, double, etc.</typeparam>
    [Serializable]
    public struct Interval<T> : IRange<T> where T : IComparable
    {
        private T minIncluded;
        private T maxIncluded;


        /// <summary>
        /// Equal bounds are allowed and give a single-point interval; min greater than max throws
        /// ArgumentException.
        /// </summary>
        public Interval(T minIncluded, T maxIncluded)
        {
            if (minIncluded.CompareTo(maxIncluded) <= 0)
            {
                this.minIncluded = minIncluded;
                this.maxIncluded = maxIncluded;
            }
            else
            {
                throw new ArgumentException("first parameter has to be less equal second parameter");
            }
        }


        /// <summary>
        /// Both ends are inclusive: [1,5] contains 1 and 5 but not 0 or 6.
        /// </summary>
        public bool Contains(T value)
        {
            return (minIncluded.CompareTo(value) <= 0) && (maxIncluded.CompareTo(value) >= 0);
        }


        /// <summary>
        /// True only for another Interval&lt;T&gt; lying inside this one and not identical to it.
        /// With this = [0,10]: [2,10] gives true, [0,10] false at the equality check, [-1,5] false
        /// at the lower bound; any other kind of IRange gives false.
        /// </summary>
        public bool IsRestricted(IRange<T> range)
        {
            if (range is Interval<T>)
            {
                Interval<T> interval = (Interval<T>)range;
                // Tests the sign of CompareTo, since it may return any negative or positive
                // number.
                if (interval.minIncluded.CompareTo(this.minIncluded) < 0)
                {
                    return false;
                }
                if (interval.maxIncluded.CompareTo(this.maxIncluded) > 0)
                {
                    return false;
                }
                if (interval.minIncluded.CompareTo(this.minIncluded) == 0 && interval.maxIncluded.CompareTo(this.maxIncluded) == 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }


        public override bool Equals(object obj)
        {
            return obj is Interval<T> && this == (Interval<T>)obj;
        }


        public static bool operator ==(Interval<T> x, Interval<T> y)
        {
            return x.minIncluded.CompareTo(y.minIncluded) == 0 && x.maxIncluded.CompareTo(y.maxIncluded) == 0;
        }


        public static bool operator !=(Interval<T> x, Interval<T> y)
        {
            return !(x == y);
        }


        public override int GetHashCode()
        {
            return this.minIncluded.GetHashCode() ^ this.maxIncluded.GetHashCode();
        }


        /// <summary>
        /// Element 0 is the lower bound and element 1 the upper, each rendered with ToString.
        /// </summary>
        public string[] GetDisplayRange()
        {
            string[] retDummy = new string[2];
            retDummy[0] = this.minIncluded.ToString();
            retDummy[1] = this.maxIncluded.ToString();

            return retDummy;
        }

        public IList<LocalizedText>[] GetLocalizedDisplayRange()
        {
            return null;
        }


        public RangeType RangeType
        {
            get { return RangeType.Interval; }
        }
    }
}
