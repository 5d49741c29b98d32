/*
 * Treats a range as the set of strings matched by a regular expression, built once in the
 * constructor and kept together with its pattern text. Equality compares the pattern ordinally
 * plus the options, and hashing uses the pattern alone, so equal ranges hash equally.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TorvoZo.Oss.Common.Attributes
{
    [Serializable]
    public struct RegexRange<T> : IRange<T> where T : IComparable
    {
        Regex regex;
        private string pattern;


        public RegexRange(string pattern)
        {
            this.regex = new Regex(pattern);
            this.pattern = pattern;
        }


        public RegexRange(string pattern, RegexOptions options)
        {
            this.regex = new Regex(pattern, options);
            this.pattern = pattern;
        }


        /// <summary>
        /// The double cast only succeeds when T is string; other types throw InvalidCastException.
        /// Match succeeds on any substring hit unless the pattern is anchored, e.g. "\d" matches
        /// "a1".
        /// </summary>
        public bool Contains(T value)
        {
            IComparable comparable = (IComparable)value;
            return this.regex.Match((string)comparable).Success;
        }


        /// <summary>
        /// Always false: no other range is ever reported as a restriction of a regex range.
        /// </summary>
        public bool IsRestricted(IRange<T> range)
        {
            return false;
        }


        public static bool operator ==(RegexRange<T> x, RegexRange<T> y)
        {
            return String.CompareOrdinal(x.pattern, y.pattern) == 0 && x.regex.Options == y.regex.Options;
        }


        public static bool operator !=(RegexRange<T> x, RegexRange<T> y)
        {
            return !(x == y);
        }


        public override bool Equals(object obj)
        {
            return obj is RegexRange<T> && this == (RegexRange<T>)obj;
        }


        public override int GetHashCode()
        {
            return this.pattern.GetHashCode();
        }


        public string[] GetDisplayRange()
        {
            string[] retDummy = new string[1];
            retDummy[0] = pattern;
            return retDummy;
        }

        public IList<LocalizedText>[] GetLocalizedDisplayRange()
        {
            return null;
        }


        public RangeType RangeType
        {
            get { return RangeType.RegularExpression; }
        }
    }
}
