namespace TorvoZo.Common.Financial
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Text;

	/// <summary>
	/// A sorted collection of distinct currencies.
	/// </summary>
	[Serializable]
	public sealed class CurrencySet : ICollection, ISerializable, IDeserializationCallback
	{
		/// <summary>
		/// An empty CurrencySet instance.
		/// </summary>
		public static readonly CurrencySet Empty = new CurrencySet();

		#region Properties
		#region Private
		private CurrencySet()
		{ }


		/// <summary>
		/// Determines whether this CurrencySet contains all the items of type <see cref="Currency"/>
		/// specified in another collection.
		/// </summary>
		/// <param name="currencies">A collection of currency items to compare to the current currency set.</param>
		/// <param name="exactMatch">If true tests for exact equality, else checks for inclusion.</param>
		/// <returns>
		/// Returns true if the current currency set contains all the Currency
		/// in the specified collection 'currencies'.
		/// </returns>
		/// <exception cref="ArgumentNullException">
		/// <c>currencies</c> is <see langword="null"/>.
		/// </exception>
		public bool IncludesCurrencies(System.Collections.ICollection currencies, bool exactMatch)
		{
			if (currencies == null)
				throw new ArgumentNullException("currencies");

			// An exact match first requires equal counts; inclusion requires at least as many
			// currencies as the argument.
			if (this.innerList.Count < currencies.Count || (this.innerList.Count != currencies.Count && exactMatch))
				return false;

			foreach (Currency c1 in currencies)
			{
				bool found = false;
				foreach (Currency c2 in this.innerList)
				{
					// A linear scan per item makes this O(n·m), and each item must be a Currency
					// or the cast in the foreach throws.
					if (c1.Equals(c2))
					{
						found = true;
						break;
					}
				}
				if (!found)
					return false;
			}
			return true;
		}


		/// <summary>
		/// Determines whether this CurrencySet holds exactly the currencies of another collection.
		/// </summary>
		/// <param name="currencies">A collection of currency items to compare to the current currency set.</param>
		/// <returns>Returns true if both hold the same currencies; otherwise, false.</returns>
		/// <exception cref="ArgumentNullException">
		/// <c>currencies</c> is <see langword="null"/>.
		/// </exception>
		public bool IncludesCurrencies(System.Collections.ICollection currencies)
		{
			return IncludesCurrencies(currencies, true);
		}
		#endregion
		#endregion

		#region Methods
		#region Private
		#region Serialization Support
		[NonSerialized]
		private Currency[] _deserializedCurrencies;

		/// <summary>
		/// Initializes a new instance from deserialization information.
		/// </summary>
		/// <param name="info">Contains information required to serialize the CurrencySet.</param>
		/// <param name="context">Describes the source and destination of a serialized stream.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		private CurrencySet(SerializationInfo info, StreamingContext context)
		{
			// For binary serialization, .NET seems to take ArrayList and resurrect it from binary
			// On the other hand for XML serialization, .NET seems to use an array of currency
			try
			{
				// Newer streams hold a Currency[]; innerList stays as built until
				// OnDeserialization copies the array in, because the array's elements may not be
				// complete yet at this point.
				_deserializedCurrencies = (Currency[])info.GetValue("innerList", typeof(Currency[]));
			}
			catch (InvalidCastException)
			{
				// Streams that hold an ArrayList are wrapped again so that innerList stays
				// synchronized.
				innerList = ArrayList.Synchronized((ArrayList)info.GetValue("innerList",
					typeof(ArrayList)));
			}
			catch (SerializationException)
			{
				innerList = ArrayList.Synchronized((ArrayList)info.GetValue("innerList",
					typeof(ArrayList)));
			}
		}


		/// <summary>
		/// Saves an array of currencies when serialization of this instance.
		/// </summary>
		/// <param name="info">Contains information required to serialize the CurrencySet.</param>
		/// <param name="context">Describes the source and destination of a serialized stream.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The array is copied from the current list on each save, so it reflects the set at
			// that moment.
			_deserializedCurrencies = new Currency[innerList.Count];
			innerList.CopyTo(_deserializedCurrencies, 0);
			info.AddValue("innerList", _deserializedCurrencies, typeof(Currency[]));
		}


		/// <summary>
		/// Initialized innerList from the deserialized currency array
		/// </summary>
		/// <param name="sender">The source of the deserialization event.</param>
		public void OnDeserialization(object sender)
		{
			// Null when the ArrayList branch ran, in which case innerList is already set.
			if (_deserializedCurrencies != null)
				this.innerList = ArrayList.Synchronized(new ArrayList(_deserializedCurrencies));
		}
		#endregion
		#endregion
		#endregion

		#region Operators
		/// <summary>
		/// Determines if two CurrencySets are equal.
		/// </summary>
		/// <param name="set1">The first CurrencySet for comparison.</param>
		/// <param name="set2">The second CurrencySet for comparison.</param>
		/// <returns>Returns true if equal, otherwise false.
		/// </returns>
		public static bool operator ==
			(CurrencySet set1, CurrencySet set2)
		{
			return Object.Equals(set1, set2);
		}


		/// <summary>
		/// Determines if two CurrencySets are not equal.
		/// </summary>
		/// <param name="set1">The first CurrencySet for comparison.</param>
		/// <param name="set2">The second CurrencySet for comparison.</param>
		/// <returns>Returns true if not equal, otherwise false.
		/// </returns>
		public static bool operator !=
			(CurrencySet set1, CurrencySet set2)
		{
			return !Object.Equals(set1, set2);
		}


		#region Creators
		/// <summary>
		/// Initializes a new instance of the CurrencySet class from a collection of items
		/// </summary>
		/// <param name="currencies">An <c>ICollection</c> of items from which initial values are selected.</param>
		/// <exception cref="ArgumentNullException"><paramref name="currencies" /> is null.</exception>
		public CurrencySet(ICollection currencies)
		{
			if (currencies == null)
				throw new ArgumentNullException("currencies");

            // Duplicates are dropped by Currency equality, that is by text code, before sorting.
            foreach (Currency value in currencies)
            {
                if (!this.innerList.Contains(value))
                    this.innerList.Add(value);
            }
			// Sorting keeps the set ordered by text code, which ToString and enumeration rely on.
			this.innerList.Sort(new CurrencyComparer());
		}
        
        
		/// <summary>
		/// Initializes a new instance of the CurrencySet class from an array of items.
		/// </summary>
		/// <param name="currencies">An array of Currency objects.</param>
        public CurrencySet(params Currency[] currencies)
            : this((ICollection)currencies)
        {

        }

		/// <summary>
		/// Initializes a new instance of the CurrencySet class from an array of ISO-coded strings.
		/// </summary>
		/// <param name="currencies">An array of ISO-coded strings.</param>
		public CurrencySet(params string[] currencies)
		{
            // A null array throws NullReferenceException here rather than ArgumentNullException,
            // and an unknown code throws ArgumentException from the Currency constructor.
            foreach (string currencyCode in currencies)
            {
                Currency value = new Currency(currencyCode);
                if (!this.innerList.Contains(value))
                    this.innerList.Add(value);
            }
			this.innerList.Sort(new CurrencyComparer());
		}
		#endregion


        #region CurrencyComparer

        /// <summary>
        /// Orders nulls before everything else; non-null items must implement IComparable.
        /// </summary>
        [Serializable]
        private class CurrencyComparer : IComparer
        {
            /// <summary>
            /// Used to compare two currency instances.
            /// </summary>
            /// <param name="x">First object</param>
            /// <param name="y">Second object</param>
            /// <returns>The comparison value.</returns>
            public int Compare(object x, object y)
            {
                // Compares references, so two equal but distinct instances go on to CompareTo.
                if (x == y)
                    return 0;
                if (x != null && y != null)
                    return ((IComparable)x).CompareTo(y);
                else if (y != null)
                    return -1;
                return 1;
            }
        }
        #endregion


		#region Overridden object functions
		/// <summary>
		/// Determines whether the specified <see cref="Object"/> 
		/// is of type <see cref="CurrencySet"/> and equal to the current instance.
		/// </summary>
		/// <param name="obj">An Object to compare to the current instance.</param>
		/// <returns>Returns true if the specified Object is an
		/// CurrencySet  and is equal to the current instance; 
		/// otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			CurrencySet currencies = obj as CurrencySet;
			return (currencies != (CurrencySet)null && this.Equals(currencies));
		}


		/// <summary>
		/// Returns a value indicating whether this instance has the same value as the value of a
		/// specified <paramref name="currencies"/> object.
		/// </summary>
		/// <param name="currencies">Another CurrencySet object for comparison.</param>
		/// <returns>Returns true, if equal; otherwise false.
		/// </returns>
		public bool Equals(CurrencySet currencies)
		{
			if (currencies == null)
				return false;
			if (this.Count != currencies.Count)
				return false;

			// Sizes are equal and items are distinct, so containment in one direction proves the
			// sets are equal.
			foreach (Currency outerCurrency in currencies.innerList)
			{
				if (!this.innerList.Contains(outerCurrency))
					return false;
			}
			return true;
		}


		/// <summary>
		/// Returns the hash code of an instance of a CurrencySet for use in hashing
		/// algorithms and data structures such as hash tables.
		/// </summary>
		/// <returns>Returns a hash code for the instance.
		/// </returns>
		public override int GetHashCode()
		{
			int result = 0;
			foreach (Currency currency in this.innerList)
			{
				// XOR makes the result independent of order, so it matches set equality.
				result ^= currency.GetHashCode();
			}
			return result;
		}


		/// <summary>
		/// Converts the entire instance to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance</returns>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder("Set:={");
			bool firstPass = true;
			foreach (Currency currency in this.innerList)
			{
				if (firstPass)
					firstPass = false;
				else
					result.Append(", ");

				result.Append(currency.ToString());
			}
			result.Append("}");
			return result.ToString();
		}
		#endregion
		#endregion

		#region Private Members
		/// <summary>
		/// Synchronized makes single calls thread-safe, but enumeration still needs a lock on
		/// SyncRoot.
		/// </summary>
		private ArrayList innerList = ArrayList.Synchronized(new ArrayList());
		#endregion

		#region ICollection Members
		/// <summary>
		/// Gets a value indicating whether access to a collection is synchronized (thread safe).
		/// </summary>
		/// <value>
		/// Returns a value indicating whether access to a collection is synchronized (thread safe).
		/// </value>
		public bool IsSynchronized
		{
			get { return this.innerList.IsSynchronized; }
		}


		/// <summary>
		/// Gets the number of referred items in the collection.
		/// </summary>
		/// <value>
		/// Returns the number of items in the collection.
		/// </value>
		public int Count
		{
			get { return this.innerList.Count; }
		}


		/// <summary>
		/// Copies the elements of the <see cref="ICollection"/> to an <see cref="Array"/>,
		/// starting at the particular <paramref name="index"/> of <see cref="Array"/>.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="Array"/> that is the destination of the elements 
		/// copied from the <see cref="ICollection"/>. The <b>Array</b> must have zero-based indexing.
		/// </param>
		/// <param name="index">The zero-based index in <b>array</b> at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			this.innerList.CopyTo(array, index);
		}


		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		/// <value>
		/// Returns an object that can be used to synchronize access to the collection.
		/// </value>
		public object SyncRoot
		{
			get { return this.innerList.SyncRoot; }
		}
		#endregion

		#region IEnumerable Members
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="IEnumerator"/> for the collection.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			return this.innerList.GetEnumerator();
		}
		#endregion
	}
}
