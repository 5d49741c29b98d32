using System.Collections;
using System.Collections.Generic;

namespace GBasic
{
    /// <summary>
    /// A list with optional keys, numbered from 1 as the collections of the suite's first
    /// language were.
    /// </summary>
    public class GGenericCollection<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly List<string> _keys = new List<string>();

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(T item)
        {
            Add(item, null);
        }

        public void Add(T item, string key)
        {
            _items.Add(item);
            _keys.Add(key);
        }

        /// <summary>
        /// The item at a position from 1.
        /// </summary>
        public T this[int index]
        {
            get { return _items[index - 1]; }
        }

        /// <summary>
        /// The position (from 1) of the item, 0 when absent.
        /// </summary>
        public int IndexOf(T item)
        {
            return _items.IndexOf(item) + 1;
        }

        /// <summary>
        /// The position (from 1) of the first item added under the key, 0 when absent.
        /// </summary>
        public int IndexOfKey(string key)
        {
            return _keys.IndexOf(key) + 1;
        }

        public bool Contains(string key)
        {
            return IndexOfKey(key) > 0;
        }

        /// <summary>
        /// Removes the item at a position from 1.
        /// </summary>
        public void Remove(int index)
        {
            _items.RemoveAt(index - 1);
            _keys.RemoveAt(index - 1);
        }

        /// <summary>
        /// Removes the first item added under the key.
        /// </summary>
        public void Remove(string key)
        {
            int i = IndexOfKey(key);
            if (i > 0)
                Remove(i);
        }

        public void Clear()
        {
            _items.Clear();
            _keys.Clear();
        }

        /// <summary>
        /// Enumerates a copy, so the loop may remove items from the collection.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(_items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GCollectionGBString : GGenericCollection<GBString>
    {
    }

    public class GCollectionDouble : GGenericCollection<double>
    {
        /// <summary>
        /// The value added under the key, 0 when absent.
        /// </summary>
        public double FindItem(string key)
        {
            int i = IndexOfKey(key);
            return i > 0 ? this[i] : 0;
        }
    }
}
