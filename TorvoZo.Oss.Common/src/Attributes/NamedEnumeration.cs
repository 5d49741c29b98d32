/*
 * Maps each allowed value to a NameAndDescription entry and answers lookups by value: name,
 * description, localized name, sort order, external id, active flag, reserved flag and age limits.
 * Every per-value lookup rejects null with ArgumentNullException and an unknown value with
 * ArgumentOutOfRangeException; GetExternalId and GetActive route through GetEntry while the others
 * repeat the same steps inline. Parse goes the other way, from name to value by a linear scan.
 * Equality, hashing and IsRestricted look only at the keys, so two instances with the same values
 * but different names compare equal.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Attributes
{
    [Serializable]
    public struct NamedEnumeration<T> : IRange<T> where T : IComparable
    {
        /// <summary>
        /// Struct copies share this dictionary reference, so SetName or SetDescription on one copy
        /// is visible through all copies.
        /// </summary>
        Dictionary<T, NameAndDescription> dictionary;


        /// <summary>
        /// The dictionary itself is copied, but its entries are reference objects (GetAgeLimits
        /// applies the as operator to them), so the copy shares them with the caller's dictionary
        /// and the setters change those shared objects.
        /// </summary>
        public NamedEnumeration(Dictionary<T, NameAndDescription> dictionary)
        {
            this.dictionary = new Dictionary<T, NameAndDescription>(dictionary);
        }


        public bool Contains(T value)
        {
            return this.dictionary.ContainsKey(value);
        }


        public string GetName(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            else
            {
                NameAndDescription temp;

                if (!this.dictionary.TryGetValue(value, out temp))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    return temp.Name;
                }
            }
        }


        public string GetDescription(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            else
            {
                NameAndDescription temp;

                if (!this.dictionary.TryGetValue(value, out temp))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    return temp.Description;
                }
            }
        }


        public IList<LocalizedText> GetLocalizedName(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            else
            {
                NameAndDescription temp;

                if (!this.dictionary.TryGetValue(value, out temp))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    return temp.LocalizedName;
                }
            }
        }

        public ulong GetSortOrder(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            else
            {
                NameAndDescription temp;

                if (!this.dictionary.TryGetValue(value, out temp))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    return temp.SortOrder;
                }
            }
        }


        public string GetExternalId(T value)
        {
            return GetEntry(value).ExternalId;
        }

        public bool GetActive(T value)
        {
            return GetEntry(value).Active;
        }

        /// <summary>
        /// Shared lookup: null check first, then TryGetValue; a missing key throws
        /// ArgumentOutOfRangeException instead of yielding a default entry.
        /// </summary>
        private NameAndDescription GetEntry(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            NameAndDescription temp;
            if (!this.dictionary.TryGetValue(value, out temp))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            return temp;
        }


        public bool GetReservedForSpecialUseCase(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            else
            {
                NameAndDescription temp;

                if (!this.dictionary.TryGetValue(value, out temp))
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                else
                {
                    return temp.ReservedForSpecialUseCase;
                }
            }
        }


        /// <summary>
        /// Returns null, not an exception, when the entry exists but is not a
        /// NameAndDescriptionAndAge; only a null or unknown value throws.
        /// </summary>
        public IAgeLimits GetAgeLimits(T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            NameAndDescription nameAndDescription;
            if (!dictionary.TryGetValue(value, out nameAndDescription))
            {
                throw new ArgumentOutOfRangeException("value");
            }

            NameAndDescriptionAndAge nameAndDescriptionAndAge = nameAndDescription as NameAndDescriptionAndAge;
            if (nameAndDescriptionAndAge == null)
            {
                return null;
            }
            else
            {
                return nameAndDescriptionAndAge.AgeLimits;
            }
        }

        /// <summary>
        /// Order follows the dictionary's Values enumeration; GetLocalizedNames walks the same
        /// Values, so index i in both arrays refers to the same entry while the key set is
        /// unchanged.
        /// </summary>
        public string[] GetNames()
        {
            int i = 0;
            string[] names = new string[this.dictionary.Count];

            foreach (NameAndDescription nad in this.dictionary.Values)
            {
                names[i++] = nad.Name;
            }

            return names;
        }


        public IList<LocalizedText>[] GetLocalizedNames()
        {
            int i = 0;
            IList<LocalizedText>[] names = new List<LocalizedText>[this.dictionary.Count];

            foreach (NameAndDescription nad in this.dictionary.Values)
            {
                names[i++] = nad.LocalizedName;
            }

            return names;
        }


        /// <summary>
        /// Only existing keys may be renamed; no entry is added. A null value reaches ContainsKey,
        /// which throws ArgumentNullException.
        /// </summary>
        public void SetName(T value, string name)
        {
            if (this.dictionary.ContainsKey(value))
            {
                this.dictionary[value].Name = name;
            }
            else
            {
                throw new ArgumentOutOfRangeException("value", "The specified value is not defined in enumeration.");
            }
        }


        public void SetDescription(T value, string description)
        {
            if (this.dictionary.ContainsKey(value))
            {
                this.dictionary[value].Description = description;
            }
            else
            {
                throw new ArgumentOutOfRangeException("value", "The specified value is not defined in enumeration.");
            }
        }


        /// <summary>
        /// Case-sensitive ordinal match on Name; when several entries share a name, the first in
        /// dictionary enumeration order wins. Example: entries {1:"Low", 2:"High"} parse "High" to
        /// 2, while "high" throws ArgumentException.
        /// </summary>
        public T Parse(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            foreach (KeyValuePair<T, NameAndDescription> pair in this.dictionary)
            {
                if (pair.Value.Name == name)
                {
                    return pair.Key;
                }
            }

            throw new ArgumentException("No value could be found.", "name");
        }


        /// <summary>
        /// Delegates to the Enumeration&lt;T&gt; subset test over the two key sets, so names and
        /// descriptions do not matter.
        /// </summary>
        public bool IsRestricted(IRange<T> range)
        {
            return range is NamedEnumeration<T> && Enumeration<T>.IsRestricted(this.dictionary.Keys, ((NamedEnumeration<T>)range).dictionary.Keys);
        }

        public string[] GetDisplayRange()
        {
            return GetNames();
        }

        public IList<LocalizedText>[] GetLocalizedDisplayRange()
        {
            return GetLocalizedNames();
        }


        /// <summary>
        /// Reports the same RangeType as Enumeration&lt;T&gt;; callers telling the two apart need a
        /// type check.
        /// </summary>
        public RangeType RangeType
        {
            get { return RangeType.Enumeration; }
        }


        public override bool Equals(object obj)
        {
            return obj is NamedEnumeration<T> && this == (NamedEnumeration<T>)obj;
        }


        /// <summary>
        /// Compares key sets only, in any order; GetHashCode XORs the keys to match this.
        /// </summary>
        public static bool operator ==(NamedEnumeration<T> x, NamedEnumeration<T> y)
        {
            if (x.dictionary.Count != y.dictionary.Count)
            {
                return false;
            }
            else
            {
                foreach (T value in x.dictionary.Keys)
                {
                    if (!y.Contains(value))
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        public static bool operator !=(NamedEnumeration<T> x, NamedEnumeration<T> y)
        {
            return !(x == y);
        }


        public override int GetHashCode()
        {
            int retDummy = 0;

            foreach (T value in this.dictionary.Keys)
            {
                retDummy ^= value.GetHashCode();
            }

            return retDummy;
        }
    }
}
