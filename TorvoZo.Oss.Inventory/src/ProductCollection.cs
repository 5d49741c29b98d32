using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TorvoZo.Oss.Inventory
{
	#region class ObjectRemovedEventArgs

	/// <summary>
	/// Provides information about the removal of an element from a collection.
	/// </summary>
	public class ObjectRemovedEventArgs : EventArgs
	{
		private object obj;

		/// <summary>
		/// Initializes a new instance of the object removed event args.
		/// </summary>
		/// <param name="obj">Removed object.</param>
		public ObjectRemovedEventArgs(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Gets the removed object.
		/// </summary>
		public object Object
		{
			get
			{
				return obj;
			}
		}
	}

	#endregion class ObjectRemovedEventArgs

	#region class ProductCollection

	/// <summary>
	/// Represents a collection that notifies the listening clients using events anytime the underlying collection is changed. 
	/// </summary>
	[Serializable]
	public class ProductCollection : BindingList<Product>
	{
		#region fields

		/// <summary>
		/// Handlers are not serialized; after deserialization listeners must subscribe again.
		/// </summary>
		[NonSerialized]
		private EventHandler objectRemovedHandler;

		[NonSerialized]
		private Product removedObject = null;

		[NonSerialized]
		private List<Product> clearedObjects;

		#endregion fields

		#region constructors

		/// <summary>
		/// Initializes a new instance of the product collection.
		/// </summary>
		public ProductCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the product collection.
		/// </summary>
		/// <param name="value">Initial list.</param>
		public ProductCollection(ProductCollection value)
			: base(value)
		{
		}

		#endregion constructors

		#region event handling

		/// <summary>
		/// Raised once per removed product, for single removals and for each item of a clear.
		/// </summary>
		public event EventHandler ObjectRemovedHandler
		{
			add
			{
				objectRemovedHandler += value;
			}
			remove
			{
				objectRemovedHandler -= value;
			}
		}

		#endregion event handling

		#region protected methods

		/// <summary>
		/// Raises the ObjectRemoved event.
		/// </summary>
		/// <param name="args">Object removed event args.</param>
		protected virtual void OnObjectRemoved(ObjectRemovedEventArgs args)
		{
			if (objectRemovedHandler != null)
			{
				objectRemovedHandler(this, args);
			}
		}

		/// <summary>
		/// Removes the element at the specified index of the System.Collections.ObjectModel.Collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			// Captured before the base removal because the ItemDeleted notification carries only
			// the index, so OnListChanged could not find the removed product afterwards.
			removedObject = this[index];

			base.RemoveItem(index);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			// Snapshot taken before the base clear empties the list; the Reset notification raised
			// by the base then reports each of these products as removed.
			clearedObjects = new List<Product>(this);

			base.ClearItems();
		}

		/// <summary>
		/// This method is called by the base BindingList class when the list changes.
		/// It overrides the base method implementation in order to raise the ObjectRemoved event
		/// for every element that has been removed from the list.
		/// </summary>
		protected override void OnListChanged(ListChangedEventArgs e)
		{
			// Relies on the base raising ItemDeleted synchronously inside RemoveItem, so
			// removedObject still holds the product taken just before.
			if(e.ListChangedType == ListChangedType.ItemDeleted)
			{
				OnObjectRemoved(new ObjectRemovedEventArgs(removedObject));
				// Reset after use so a later ItemDeleted not preceded by RemoveItem reports null
				// rather than a stale product.
				removedObject = null;
			}
			else if(e.ListChangedType == ListChangedType.Reset)
			{
				// Reset is also raised by operations other than ClearItems; then no snapshot
				// exists and no removal events fire.
				if (clearedObjects != null)
				{
					foreach (Product product in clearedObjects)
					{
						OnObjectRemoved(new ObjectRemovedEventArgs(product));
					}
				}
				clearedObjects = null;
			}

			// Removal events are raised before the base ListChanged notification, so
			// ObjectRemovedHandler listeners run first.
			base.OnListChanged(e);
		}

		#endregion protected methods
	}

	#endregion class ProductCollection
}
