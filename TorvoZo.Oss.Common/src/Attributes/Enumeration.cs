/*
 * Models a range given as an explicit list of allowed values: membership is a list lookup, and
 * equality, hashing and the restriction test all treat the list as an unordered set. The
 * constructor copies the given collection into a private list, so later changes to the caller's
 * collection do not reach it. The static IsRestricted overload is also reused by
 * NamedEnumeration<T> over its keys.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Attributes
{
    [Serializable]
    public struct Enumeration<T> : IRange<T> where T : IComparable
    {
        /// <summary>
        /// Null in default(Enumeration&lt;T&gt;); only instances built through the constructor can
        /// be queried.
        /// </summary>
        List<T> collection;


        public Enumeration(ICollection<T> collection)
        {
            this.collection = new List<T>(collection);
        }


        public bool Contains(T value)
        {
            return this.collection.Contains(value);
        }

        public bool IsRestricted(IRange<T> range)
        {
            return range is Enumeration<T> && IsRestricted(this.collection, ((Enumeration<T>)range).collection);
        }

        /// <summary>
        /// True when every element of toBeChecked occurs in myCollection, equal sets included.
        /// Example: {1,2,3} with {1,3} gives true, with {1,4} false at 4; the count check rejects a
        /// larger candidate before any scan.
        /// </summary>
        public static bool IsRestricted(ICollection<T> myCollection, ICollection<T> toBeChecked)
        {
            if (toBeChecked.Count > myCollection.Count)
            {
                return false;
            }

            foreach (T value in toBeChecked)
            {
                if (!myCollection.Contains(value))
                {
                    return false;
                }
            }
            return true;
        }


        public override bool Equals(object obj)
        {
            return obj is Enumeration<T> && this == (Enumeration<T>)obj;
        }


        /// <summary>
        /// Order is ignored: {1,2} equals {2,1}, since the counts match and each element of x is
        /// found in y.
        /// </summary>
        public static bool operator ==(Enumeration<T> x, Enumeration<T> y)
        {
            if (x.collection.Count != y.collection.Count)
            {
                return false;
            }
            foreach (T value in x.collection)
            {
                if (!y.Contains(value))
                {
                    return false;
                }
            }
            return true;
        }


        public static bool operator !=(Enumeration<T> x, Enumeration<T> y)
        {
            return !(x == y);
        }


        /// <summary>
        /// XOR does not depend on order, so lists that compare equal in any order give the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            int retDummy = 0;

            foreach (T value in this.collection)
            {
                retDummy ^= value.GetHashCode();
            }

            return retDummy;
        }


        public string[] GetDisplayRange()
        {
            string[] retDummy = new string[this.collection.Count];

            for (int i = 0; i < this.collection.Count; i++)
            {
                retDummy[i] = this.collection[i].ToString();
            }

            return retDummy;
        }

        public IList<LocalizedText>[] GetLocalizedDisplayRange()
        {
            return null;
        }


        public RangeType RangeType
        {
            get { return RangeType.Enumeration; }
        }

    }
}
