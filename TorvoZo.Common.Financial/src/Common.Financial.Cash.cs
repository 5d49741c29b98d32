namespace TorvoZo.Common.Financial
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Text;
	using Newtonsoft.Json;

    /// <summary>
    /// Cash is a set of Denominations.
    /// </summary>
    [Serializable()]
    public sealed class Cash : IDeserializationCallback
    {
        /// <summary>
        /// An empty Cash instance.
        /// </summary>
        public static readonly Cash Empty = new Cash();

        /// <summary>
        /// This hashtable stores the (denomination, count) pairs used by this
        /// instance to represent cash. The pair count must be a positive integer.
        /// </summary>
        [JsonProperty]
        internal Hashtable cashValue = new Hashtable();


        /// <summary>
        /// Constructs a Cash instance that is empty.
        /// </summary>
        public Cash ()
        {}


        /// <summary>
        /// Constructs a new instance that has the same denominations and counts as
        /// the one passed to it through its <paramref name="cash"/> parameter.
        /// </summary>
        /// <param name="cash">A Cash instance that represents a hash table of (<see
        ///	cref="Denomination" />, count) pairs.</param>
        public Cash(Cash cash)
        {
            if ((object)cash == null)
                throw new ArgumentNullException("cash");

            // Copies every pair from the source, so the new instance never shares its hashtable
            // with the source and later changes to one leave the other alone.
            foreach (Denomination denom in cash)
                this.cashValue.Add(denom, cash[denom]);
        }


        /// <summary>
        /// Initializes a new instance with one item of the type indicate by <paramref name="denomination"/> paramter.
        /// </summary>
        /// <param name="denomination">The denomination.</param>
        public Cash(Denomination denomination)
        {
            // No null check here, unlike the (denomination, count) constructor, so a null key
            // reaches Hashtable.Add directly.
            this.cashValue.Add(denomination, 1);
        }


        /// <summary>
        /// Initializes a new instance with a given number of bills <paramref name="count"/> for the given denomination <paramref name="denomination"/>.
        /// </summary>
        /// <param name="denomination">Type of denomination.</param>
        /// <param name="count">Number of instances of the item represented by the given denomination.</param>
        public Cash(Denomination denomination, int count)
        {
            if (denomination == null)
                throw new ArgumentNullException("denomination");
            if (count < 0)
                throw new ArgumentException("count must not be negative.", "count");
            // A zero count adds no entry at all, which keeps the rule that every stored count is
            // positive, so Count and Equals never see zero-count denominations.
            if (count > 0)
                this.cashValue.Add(denomination, count);
        }


        /// <summary>
        /// Returns true if this instance is equal to <paramref name="cash"/>;
        /// otherwise, false.The equality holds true if both instances have the same
        /// items and the number of each of those items are equal.
        /// </summary>
        /// <param name="cash">The instance to compare.</param>
        /// <returns>True if the instances are equal, false otherwise.</returns>
        public bool Equals(Cash cash)
        {
            // The cast to Cash is needed because both == overloads could accept a null literal.
            if (cash == (Cash)null) // "(Cash)null" is needed to resolve ambiguity with Equals(Denomination).
                return false;

            // First compare the number of items represented by both instances.
            if (Count != cash.Count)
                return false;

            // With Count already equal, checking only that each of cash's denominations is present
            // with the same count is enough to prove both tables hold identical pairs.
            foreach (Denomination currentObject in cash)
            {
                // First check whether the current object is present in this instance.
                if (!this.cashValue.Contains(currentObject))
                    return false;
                // Now compare the counts for the current object.
                if (this[currentObject] != cash[currentObject])
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Returns true if this instance is equal to <paramref name="denomination"/>;
        /// otherwise, false.The equality holds true if both instances have the same
        /// items and the number of each of those items are equal.
        /// </summary>
        /// <param name="denomination">The instance to compare.</param>
        /// <returns>True if the instances are equal, false otherwise.</returns>
        public bool Equals(Denomination denomination)
        {
            if (denomination == (Denomination)null)
                return false;

            if (Count != 1)
                return false;

            // The indexer returns 0 for a missing key, so this check also rejects a
            // single-denomination instance of a different denomination before the Contains test
            // runs.
            if (this[denomination] != 1)
                return false;

            if (!this.cashValue.Contains(denomination))
                return false;

            return true;
        }


        /// <summary>
        /// Use this function to know if the given <paramref
        /// name="obj"/> has the same value as the current instance.
        /// </summary>
        /// <param name="obj">Object which is to be compared</param>
        /// <returns>True, If both the objects are equal False, otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            Cash objCash = obj as Cash;
            // Cash is tried first; a Denomination argument is equal only when this instance holds
            // exactly one item of that denomination.
            if (objCash != (Cash)null)
                return Equals(objCash);
            Denomination objDenom = obj as Denomination;
            return (objDenom != (Denomination)null && Equals(objDenom));
        }


        /// <summary>
        /// Functions as a hash function for the value of the <see cref="Cash"
        /// /> class, for use in scenarios where it is stored and compares equal
        /// to instances of Cash class.
        /// </summary>
        /// <returns>A hash code for the current instance of the cash class.</returns>
        public override int GetHashCode()
        {
            int result;
            // XOR makes the result independent of hashtable enumeration order, so equal instances
            // get equal hashes. For example, {A:2} and {A:2} always hash alike, whatever order
            // their entries were added in.
            result = this.Count;
            foreach (DictionaryEntry hashEntry in this.cashValue)
                result ^= hashEntry.Key.GetHashCode() ^ (int)hashEntry.Value;
            return result;
        }


        /// <summary>
        /// Converts the entire instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of this instance, listing the count
        /// and the denomination of each item.</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Cash");
            // Pair order follows the hashtable, so the text of two equal instances may list pairs
            // in different orders. For example, "Cash: 2 [A], 1 [B]" or "Cash.Empty".
            if (this.cashValue.Count != 0)
            {
                bool firstPass = true;
                result.Append(": ");
                foreach (DictionaryEntry hashEntry in this.cashValue)
                {
                    if (!firstPass)
                    {
                        result.Append(", ");
                    }
                    firstPass = false;
                    result.Append(hashEntry.Value.ToString());
                    result.Append(" [");
                    result.Append(hashEntry.Key.ToString());
                    result.Append(']');
                }
            }
            else
            {
                result.Append(".Empty");
            }
            return result.ToString();
        }


        /// <summary>
        /// Returns the distinct number of items in this instance.
        /// </summary>
        /// <value>
        /// The distinct number of items in this instance.
        /// </value>
        public int Count
        {
            // Counts distinct denominations, not items. For example, {A:3, B:1} gives Count 2 and
            // TotalCount 4.
            get { return cashValue.Count; }
        }

        /// <summary>
        /// Returns the total number of items in this instance.
        /// </summary>
        /// <value>
        /// The total number of items in this instance.
        /// </value>
        public int TotalCount
        {
            get
            { 
                int result = 0;
                foreach (DictionaryEntry pair in this.cashValue)
                {
                    // The sum is unchecked int arithmetic, so a very large total wraps around
                    // instead of throwing.
                    result += (int)pair.Value;
                }
                return result;
            }
        }


        #region Add
        /// <summary>
        /// Provides methods to add two Cash items.
        /// </summary>
        /// <param name="addend1">A Cash item.</param>
        /// <param name="addend2">Another Cash item.</param>
        /// <returns>Returns the sum of addend1 and addend2.</returns>
        public static Cash Add(Cash addend1, Cash addend2)
        {
            return addend1 + addend2;
        }


        /// <summary>
        /// Adds two Cash items.
        /// </summary>
        /// <param name="addend1">The first cash item to add.</param>
        /// <param name="addend2">The second cash item to add.</param>
        /// <returns>The sum of addend1 and addend2.
        /// </returns>
        public static Cash operator +(Cash addend1, Cash addend2)
        {
            // Both operands are checked, but adding a Cash to itself is allowed and yields doubled
            // counts.
            if (addend1 == (Cash)null)
                throw new ArgumentNullException("addend1");
            if (addend2 == (Cash)null)
                throw new ArgumentNullException("addend2");
            return add(addend1, addend2);
        }


        private static Cash add(Cash addend1, Cash addend2)
        {
            // The result always starts as a copy, so neither operand is ever changed. For example,
            // {A:1} + {A:2, B:1} gives {A:3, B:1}.
            Cash result = new Cash(addend1);
            foreach (Denomination denom in addend2)
                result.cashValue[denom] = result[denom] + addend2[denom];
            return result;
        }


        /// <summary>
        /// Provides methods to add a bill to existing item set.
        /// </summary>
        /// <param name="addend1">A Cash item.</param>
        /// <param name="addend2">The bill to add.</param>
        /// <returns>Returns the sum of addend1 and addend2.</returns>
        public static Cash Add(Cash addend1, Denomination addend2)
        {
            return addend1 + addend2;
        }


        /// <summary>
        /// Adds a cash item and a bill.
        /// </summary>
        /// <param name="addend1">A cash item.</param>
        /// <param name="addend2">A bill.</param>
        /// <returns>The sum of addend1 and addend2.
        /// </returns>
        public static Cash operator +(Cash addend1, Denomination addend2)
        {
            // Only the Cash operand is checked here; the Denomination operand is used as a
            // hashtable key without a null check of its own.
            if (addend1 == (Denomination)null)
                throw new ArgumentNullException("addend1");
            return add(addend1, addend2);
        }


        private static Cash add(Cash addend1, Denomination addend2)
        {
            Cash result = new Cash(addend1);
            // For example, {A:2} plus one A gives {A:3}, and {A:2} plus one B gives {A:2, B:1}.
            result.cashValue[addend2] = result[addend2] + 1;
            return result;
        }
        #endregion //Add


        #region Subtract
        /// <summary>
        /// Provides methods to subtract two Cash items.
        /// </summary>
        /// <param name="minuend">A Cash item to subtract.</param>
        /// <param name="subtrahend">A Cash item to subtract by.</param>
        /// <returns>Returns the difference of minuend and subtrahend.</returns>
        /// <exception cref="ArgumentException">
        ///   <paramref name="subtrahend"/> is not contained in <paramref name="minuend"/>.</exception>
        public static Cash Subtract(Cash minuend, Cash subtrahend)
        {
            if ((object)minuend == null)
                throw new ArgumentNullException("minuend");
            if ((object)subtrahend == null)
                throw new ArgumentNullException("subtrahend");
            return subtract(minuend, subtrahend);
        }


        /// <summary>
        /// Subtracts the second Cash item from the first.
        /// </summary>
        /// <param name="minuend">The Cash item to subtract from.</param>
        /// <param name="subtrahend">The Cash item to subtract.</param>
        /// <returns>The result of subtrahend subtracted from minuend.
        /// </returns>
        /// <exception cref="ArgumentException">
        ///   <paramref name="subtrahend"/> is not contained in <paramref name="minuend"/>.</exception>
        public static Cash operator -(Cash minuend, Cash subtrahend)
        {
            return Cash.Subtract(minuend, subtrahend);
        }


        private static Cash subtract(Cash minuend, Cash subtrahend)
        {
            // Every count in subtrahend must be no larger than minuend's, so no remainder below
            // can go negative.
            if (!minuend.Contains(subtrahend))
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                    "Subtracting \"{0}\" from \"{1}\"; subtrahend must be contained in minuend.",
                    subtrahend.ToString(), minuend.ToString());
                throw new ArgumentException(message, "subtrahend");
            }

            Cash result = new Cash(minuend);
            foreach (Denomination currentObject in subtrahend)
            {
                int remainder = result[currentObject] - subtrahend[currentObject];
                // Reaching zero removes the key so that no zero count is ever stored. For example,
                // {A:3, B:1} - {A:1, B:1} gives {A:2}.
                if (remainder != 0)
                    result.cashValue[currentObject] = remainder;
                else
                    result.cashValue.Remove(currentObject);
            }
            return result;
        }


        /// <summary>
        /// Provides methods to substract a bill from an item.
        /// </summary>
        /// <param name="minuend">A Cash item to subtract.</param>
        /// <param name="subtrahend">A Denomination item to subtract by.</param>
        /// <returns>Returns the difference of minuend and subtrahend.</returns>
        /// <exception cref="ArgumentException">
        ///   <paramref name="subtrahend"/> is not contained in <paramref name="minuend"/>.</exception>
        public static Cash Subtract(Cash minuend, Denomination subtrahend)
        {
            return minuend - subtrahend;
        }


        /// <summary>
        /// Subtracts the bill from the cash item.
        /// </summary>
        /// <param name="minuend">The Cash item to subtract from.</param>
        /// <param name="subtrahend">The bill to subtract.</param>
        /// <returns>The result of bill subtracted from cash.</returns>
        /// <exception cref="ArgumentException">
        ///   <paramref name="subtrahend"/> is not contained in <paramref name="minuend"/>.</exception>
        public static Cash operator -(Cash minuend, Denomination subtrahend)
        {
            if (minuend == (Cash)null)
                throw new ArgumentNullException("minuend");
            return subtract(minuend, subtrahend);
        }


        private static Cash subtract(Cash minuend, Denomination subtrahend)
        {
            if (!minuend.Contains(subtrahend))
            {
                // This message names the two types rather than the values, unlike the
                // Cash-from-Cash message above.
                string message = string.Format(CultureInfo.InvariantCulture,
                    "Subtracting \"{0}\" from \"{1}\"; subtrahend must be contained in minuend.",
                    subtrahend.GetType().FullName, minuend.GetType().FullName);
                throw new ArgumentException(message, "subtrahend");
            }

            Cash result = new Cash(minuend);
            // The Contains check above ensures the count is at least 1, so the remainder is zero
            // or positive. For example, {A:1} minus A leaves an empty instance.
            int remainder = result[subtrahend] - 1;
            if (remainder != 0)
                result.cashValue[subtrahend] = remainder;
            else
                result.cashValue.Remove(subtrahend);
            return result;
        }
        #endregion // Subtract


        /// <summary>
        /// Determines whether two Cash instances are equal.
        /// </summary>
        /// <param name="cash1">A Cash item to compare.</param>
        /// <param name="cash2">An other Cash item to compare.</param>
        /// <returns>True If the two Cash items are equal; otherwise, false.</returns>
        public static bool operator ==(Cash cash1, Cash cash2)
        {
            // Object.Equals handles a null on either side before calling the virtual Equals, so ==
            // never throws on null.
            return Object.Equals(cash1, cash2);
        }


        /// <summary>
        /// Determines whether a given Cash item and a given Bill are equal.
        /// </summary>
        /// <param name="cash">A Cash item to compare.</param>
        /// <param name="denomination">A Bill item to compare.</param>
        /// <returns>true if the cash is equal to the denomination; otherwise, false.</returns>
        public static bool operator ==(Cash cash, Denomination denomination)
        {
            return Object.Equals(cash, denomination);
        }


        /// <summary>
        /// Determines whether two Cash instances are unequal.
        /// </summary>
        /// <param name="cash1">A Cash item to compare.</param>
        /// <param name="cash2">An other Cash item to compare.</param>
        /// <returns>True If the two Cash items are unequal; otherwise, false.</returns>
        public static bool operator !=(Cash cash1, Cash cash2)
        {
            return !Object.Equals(cash1, cash2);
        }


        /// <summary>
        /// Determines whether a given Cash item and a given Bill are unequal.
        /// </summary>
        /// <param name="cash">A Cash item to compare.</param>
        /// <param name="denomination">A Bill item to compare.</param>
        /// <returns>true if the cash is unequal to the denomination; otherwise, false.</returns>
        public static bool operator !=(Cash cash, Denomination denomination)
        {
            return !Object.Equals(cash, denomination);
        }


        #region Intersect

        /// <summary>
        /// Computes the intersection of two items.
        /// </summary>
        /// <param name="set1">Set to which the intersection to be checked.</param>
        /// <param name="set2">Set to be checked for intersection.</param>
        /// <returns>The intersection between the two cash sets.</returns>
        public static Cash Intersect(Cash set1, Cash set2)
        {
            if ((object)set1 == null)
                throw new ArgumentNullException("set1");
            if ((object)set2 == null)
                throw new ArgumentNullException("set2");

            // Reassigning with += builds a new instance each time, so the shared Empty instance is
            // never changed.
            Cash result = Cash.Empty;
            foreach (Denomination denom in set1)
            {
                if (set2.Contains(denom))
                    result += new Cash(denom, Math.Min(set1[denom], set2[denom]));
            }
            return result;
        }


        /// <summary>
        /// Computes the intersection of two items.
        /// </summary>
        /// <param name="set2">Set to be checked for intersection.</param>
        /// <returns>The intersection between the two cash sets.</returns>
        public Cash Intersect(Cash set2)
        {
            return Intersect(this, set2);
        }


        /// <summary>
        /// Computes the intersection of two items.
        /// </summary>
        /// <param name="denominationTypes">Set to which the intersection to be checked.</param>
        /// <returns>The intersection between the two cash sets.</returns>
        public Cash Intersect(Denomination.DenominationTypes denominationTypes)
        {
            Cash result = Cash.Empty;
            foreach (DictionaryEntry hashEntry in this.cashValue)
            {
                Denomination type = (Denomination)hashEntry.Key;
                int count = (int)hashEntry.Value;
                // Matches when any flag of the denomination's type overlaps the given flags, not
                // only on an exact match.
                if ((type.Type & denominationTypes) != 0)
                {
                    result += new Cash(type, count);
                }
            }
            return result;
        }


        /// <summary>
        /// Computes the intersection of two items.
        /// </summary>
        /// <param name="denominationSet">Set to which the intersection to be checked.</param>
        /// <returns>The intersection between the two cash sets.</returns>
        public Cash Intersect(DenominationSet denominationSet)
        {
            if (denominationSet == null)
                throw new ArgumentNullException("denominationSet");

            Cash result = Cash.Empty;
            foreach (DictionaryEntry hashEntry in this.cashValue)
            {
                Denomination type = (Denomination)hashEntry.Key;
                int count = (int)hashEntry.Value;
                if (denominationSet.Contains(type))
                {
                    result += new Cash(type, count);
                }
            }
            return result;
        }


        /// <summary>
        /// Computes the intersection of this instance with a single denomination.
        /// </summary>
        /// <param name="denomination">The denomination to intersect with.</param>
        /// <returns>A Cash item holding all items of the given denomination contained
        /// in this instance, or <see cref="Empty"/> if there are none.</returns>
        public Cash Intersect(Denomination denomination)
        {
            // A Hashtable lookup on a missing key gives null instead of throwing, which is why
            // Empty is returned here.
            object value = this.cashValue[denomination];
            if (value == null)
                return Cash.Empty;
            return new Cash(denomination, (int)value);
        }
        #endregion


        /// <summary>
        /// Determines whether this instance contains items of the given denomination.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <returns>True if the key is set; otherwise, false.</returns>
        public bool Contains(Denomination key)
        {
            return this.cashValue.Contains(key);
        }


        /// <summary>
        /// Determines whether the specified Cash item is part of this instance.
        /// </summary>
        /// <param name="subset">A Cash item to search for.</param>
        /// <returns>true if subset was found in this instance; otherwise, false.
        /// </returns>
        public bool Contains(Cash subset)
        {
            if ((object)subset == null)
                throw new ArgumentNullException("subset");

            foreach (Denomination denom in subset)
            {
                // Missing denominations count as 0, so an empty subset is contained in any
                // instance, including Empty.
                if (this[denom] < subset[denom])
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Determines whether this instance of a <see cref="Cash" /> is a subset of a specified
        /// superset of items of type <see cref="Cash" />.
        /// </summary>
        /// <param name="superset">Another set to compare to this instance.</param>
        /// <returns>True if this set is a subset of superset, False otherwise.</returns>
        /// <exception cref="ArgumentNullException">
        ///   <paramref name="superset"/> is a null reference.</exception>
        public bool IsSubsetOf(Cash superset)
        {
            if ((object)superset == null)
                throw new ArgumentNullException("superset");
            // The empty instance is a subset of every Cash.
            return superset.Contains(this);
        }


        /// <summary>
        /// Gets a count from the <see cref="Cash" /> instance.
        /// </summary>
        /// <param name="key">The key value.</param>
        /// <returns>The key count</returns>
        public int this[Denomination key]
        {
            get
            {
                object value = this.cashValue[key];
                // Returns 0 rather than throwing for absent denominations, which the arithmetic
                // methods rely on.
                if (value == null)
                    return 0;
                return (int)value;
            }
        }


        /// <summary>
        /// Gets an enumerator over the denominations represented by this instance.
        /// </summary>
        /// <returns>IEnumerator of the denominations.</returns>
        public IEnumerator GetEnumerator()
        {
            // Enumerates the distinct denominations only; read counts through the indexer.
            return this.cashValue.Keys.GetEnumerator();
        }


        /// <summary>
        /// Performs post-serialization activity.
        /// </summary>
        /// <param name="sender">The source of the deserialization event.</param>
        public void OnDeserialization(object sender)
        {
            // The hashtable rebuilds its buckets only after deserialization, so keys are not
            // usable until it is called here.
            this.cashValue.OnDeserialization(sender);
        }
    }
}
