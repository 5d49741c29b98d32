#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using TorvoZo.Common.Financial;

#endregion

namespace TorvoZo.Common.Financial
{
    /// <summary>
    /// This class represents a set of denominations.
    /// <para>Integrity: The set only contains unique objects, so adding e.g.
    /// the same object of type "Denomination" twice to the set results in that
    /// the set contains that object still only one time.</para>
    /// </summary>
    [Serializable]
    public sealed class DenominationSet: ICollection, ISerializable
    {  

        #region Serialization

        /// <summary>
        /// Holds the elements read by the serialization constructor until onDeserialized rebuilds
        /// the sorted list; GetObjectData also fills it before writing.
        /// </summary>
        [NonSerialized]
        private Denomination[] _deserializedDenominations;

        #endregion
        
        #region Methods

        /// <summary>
        /// Two sets are equal when they hold the same denominations, in any order; an object that
        /// is not a DenominationSet is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            DenominationSet item = obj as DenominationSet;

            return item != null && Equals(item);
        }

        public bool Equals(DenominationSet set2)
        {
            if (set2 == null)
            {
                return false;
            }

            // Neither set holds duplicates, so with equal counts, finding every element of set2
            // here means both sets hold the same elements.
            if (Count != set2.Count)
            {
                return false;
            }

            foreach (Denomination denomination in set2)
            {
                if (!Contains(denomination))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// XOR gives the same result in any order, which matches Equals; an empty set hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;

            foreach (Denomination denomination in innerList.Keys)
            {
                hashCode ^= denomination.GetHashCode();
            }

            return hashCode;
        }

        public override string ToString()
        {
            var set = new StringBuilder("Set:={");

            var first = true;

            foreach (Denomination denomination in innerList.Keys)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    set.Append(", ");
                }

                set.Append(denomination.ToString());
            }
            set.Append ("}");

            return set.ToString();
        }

        /// <summary>
        /// An 'internal' method not exposed to the public at all
        /// because muting should not be allowed
        /// </summary>
        private void add(Denomination d)
        {
            // Setting through the indexer leaves an existing key the comparer finds equal in
            // place, so repeats never grow the set. It is only called on sets built inside this
            // class, never on Empty.
            innerList[d] = null;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Membership and order both come from DenominationComparer. Two denominations with the
        /// same currency code, type, nominal value and old-variant flag count as one element.
        /// </summary>
        private IDictionary innerList = new SortedList(new DenominationComparer());

        /// <summary>
        /// Several methods return this one shared instance, so it must stay empty. That holds as
        /// long as add is only called on newly built sets.
        /// </summary>
        public static readonly DenominationSet Empty = new DenominationSet();

        #endregion

        #region Constructors

        public DenominationSet()
        { }


        public DenominationSet(params Denomination[] denominations) : this ((ICollection)denominations)
        {
        }


        public DenominationSet(ICollection initialSet)
        {

            if (initialSet == null)
            {
                throw new ArgumentNullException("initialSet");
            }

            try 
            {
                // Each element is cast to Denomination. Another type raises InvalidCastException,
                // which is rethrown below as ArgumentException, and repeated elements collapse
                // into one.
                foreach (Denomination o in initialSet)
                    innerList[o] = null;
            }
            catch (InvalidCastException e)
            {
                throw new ArgumentException("Collection contains items other than Denomination", e);
            }
        }

        /// <summary>
        /// Initializes a new DenominationSet with the same contents as initialSet.
        /// </summary>
        public DenominationSet(DenominationSet initialSet)
        {
            

            if (initialSet == null) {
                throw new ArgumentNullException("initialSet");
            }

            foreach (Denomination o in initialSet) {
                innerList[o] = null;
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="DenominationSet"/> class.
        /// </summary>
        /// <param name="info">The required serialization information.</param>
        /// <param name="context">The required serialization context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        private DenominationSet(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The elements are only kept here. The sorted list is built in onDeserialized once
                // the whole object graph is restored, because the comparer reads members of each
                // denomination.
                _deserializedDenominations = (Denomination[])info.GetValue("innerList", typeof(Denomination[]));
            }
            catch (InvalidCastException)
            {  // for compatibility only.  This branch should NEVER be taken.
                innerList = (SortedList)info.GetValue("innerList", typeof(SortedList));
            }
        }

        /// <summary>
        /// Populates the serialization information with the data needed to serialize the target object.
        /// <para>You should not need to call this directly in nearly all cases. This is explicitly implemented.</para>
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Keys are copied in comparer order, so the stream holds the set sorted.
            _deserializedDenominations = new Denomination[innerList.Count];
            innerList.Keys.CopyTo(_deserializedDenominations, 0);

            info.AddValue("innerList", _deserializedDenominations, typeof(Denomination[]));
        }

        /// <summary>
        /// Processes a deserialized event.
        /// </summary>
        /// <param name="context">The streaming context associated with this deserialization.</param>
        [OnDeserialized()]
        private void onDeserialized(StreamingContext context)
        {
            // Null when the branch above already restored innerList directly.
            if (_deserializedDenominations != null)
            {
                Dictionary<Denomination, object> dictionary = new Dictionary<Denomination, object>(_deserializedDenominations.Length);

                foreach (Denomination denomination in _deserializedDenominations)
                {
                    // Entries equal by Denomination equality are skipped, because the SortedList
                    // constructor throws on duplicate keys.
                    if (!dictionary.ContainsKey(denomination))
                    {
                        dictionary.Add(denomination, null);
                    }
                }

                innerList = new SortedList(dictionary, new DenominationComparer());
            }
        }

        #endregion


        #region Methods

        public DenominationSet Intersect(Denomination.DenominationTypes denominationTypes)
        {
            DenominationSet result = new DenominationSet();

            foreach (Denomination d in innerList.Keys)
            {
                // Keeps the denominations that share at least one flag with denominationTypes;
                // None keeps nothing.
                if ((d.Type & denominationTypes) != 0)
                    result.add(d);
            }

            return result;
        }


        public DenominationSet Intersect(DenominationSet set2)
        {
            if (set2 == null)
            {
                throw new ArgumentNullException("set2");
            }

            DenominationSet result = new DenominationSet();

            foreach (Denomination d in innerList.Keys)
            {
                if (set2.Contains(d))
                    result.add(d);
            }

            return result;
        }

        /// <returns>Denomination if intersing</returns>
        public DenominationSet Intersect(Denomination denomination)
        {
            if (innerList.Contains(denomination))
            {
                // The new set holds the argument instance, not the stored one.
                return new DenominationSet(new Denomination[] { denomination });
            }

            // This is the shared Empty instance, not a new set.
            return DenominationSet.Empty;
        }

        /// <summary>
        /// Creates a new set of type DenominationSet that only contains
        /// unique objects from this set and the provided one
        /// <para>This method leaves this list intact.</para>
        /// </summary>
        /// <param name="denominations">the collection to be added to the set (union)</param>
        /// <returns>a new union set list</returns>
        public DenominationSet Union(DenominationSet denominations)
        {
            // create a new DenominationSet based on the provided set
            DenominationSet new_denominations = new DenominationSet(denominations);

            // Where both sets hold denominations the comparer finds equal, the instance from the
            // argument is kept, because add leaves existing keys in place. A null argument throws
            // ArgumentNullException from the copy constructor.
            foreach (Denomination d in innerList.Keys)
            {
                new_denominations.add(d);
            }
            return new_denominations;
        }

        /// <summary>
        /// Creates a new set of type DenominationSet that includes the current denomination set and
        /// the provided denomination
        /// </summary>
        /// <param name="denomination"></param>
        /// <returns>A new DenominationSet</returns>
        public DenominationSet Union(Denomination denomination)
        {
            // create a new DenominationSet based on the existing set
            DenominationSet denominationSet = new DenominationSet(this);
            denominationSet.add(denomination);
            return denominationSet;
        }

        public bool IsSubsetOf(DenominationSet superset)
        {
            if (superset == null)
            {
                throw new ArgumentNullException("superset");
            }

            // An empty set is a subset of every set.
            foreach (Denomination d in innerList.Keys)
            {
                if (!superset.Contains(d))
                {
                    return false;
                }
            }

            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return innerList.Keys.GetEnumerator();
        }

        /// <returns>true, if the DenominationSet contains the specified denomination,
        /// otherwise return false </returns>
        public bool Contains(Denomination denomination)
        {
            return innerList.Contains(denomination);
        }

        public bool Contains(Denomination.DenominationTypes denominationTypes)
        {
            // Builds the union of all type flags present in the set.
            Denomination.DenominationTypes flags = Denomination.DenominationTypes.None;

            foreach (Denomination d in innerList.Keys)
            {
                flags |= d.Type;
            }

            // True only when every requested flag occurs in some element; a request of None is
            // true even for an empty set.
            return ((denominationTypes & flags) == denominationTypes);
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return innerList.Count; }
        }

        public bool IsSynchronized
        {
            get { return innerList.IsSynchronized; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copies in comparer order; the array needs room for Count elements from index on.
            innerList.Keys.CopyTo(array, index);
        }

        public void CopyTo(Denomination[] denominations, int index)
        {
            ((ICollection)this).CopyTo(denominations, index);
        }

        public object SyncRoot
        {
            get { return innerList.SyncRoot; }
        }

        #endregion
    }
}
