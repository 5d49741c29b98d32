// Written from its callers (the first commit names it but does not hold it): the attributes of an
// object (product, order, order item), found by id, key or name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Common.Attributes
{
	[Serializable]
	public class ObjectAttributesCollection : Collection<AttributeInstance>
	{
		public ObjectAttributesCollection()
		{
		}

		public ObjectAttributesCollection(IEnumerable<AttributeInstance> attributes)
		{
			AddRange(attributes);
		}

		/// <summary>
		/// The attribute with the given id (see AttributeInstance.Id).
		/// </summary>
		public AttributeInstance this[Guid id]
		{
			get
			{
				foreach (AttributeInstance attribute in this)
				{
					if (attribute.Id == id)
						return attribute;
				}
				throw new KeyNotFoundException("no attribute with id " + id);
			}
		}

		public bool Contains(Guid id)
		{
			foreach (AttributeInstance attribute in this)
			{
				if (attribute.Id == id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Index of the attribute with the same id as the given one (an earlier or later version of
		/// it), or -1.
		/// </summary>
		public int IndexOfItem(AttributeInstance attribute)
		{
			if (attribute == null)
				throw new ArgumentNullException("attribute");

			for (int i = 0; i < Count; i++)
			{
				if (this[i].Id == attribute.Id)
					return i;
			}
			return -1;
		}

		public void AddRange(IEnumerable<AttributeInstance> attributes)
		{
			if (attributes == null)
				throw new ArgumentNullException("attributes");

			foreach (AttributeInstance attribute in attributes)
				Add(attribute);
		}

		/// <summary>
		/// The first attribute with the key (compared without regard to case), or null.
		/// </summary>
		public AttributeInstance GetAttributeByKey(string key)
		{
			foreach (AttributeInstance attribute in this)
			{
				if (string.Equals(attribute.Key, key, StringComparison.OrdinalIgnoreCase))
					return attribute;
			}
			return null;
		}

		/// <summary>
		/// The first attribute with the name (compared without regard to case), or null.
		/// </summary>
		public AttributeInstance GetAttributeByName(string name)
		{
			foreach (AttributeInstance attribute in this)
			{
				if (string.Equals(attribute.Name, name, StringComparison.OrdinalIgnoreCase))
					return attribute;
			}
			return null;
		}
	}
}
