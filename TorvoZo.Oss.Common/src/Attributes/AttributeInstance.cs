// Written from its callers (the first commit names it but does not hold it): an attribute (name,
// key and value of an attribute type) of a product, order or permission.
using System;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Base class of the attributes; see AttributeInstance&lt;T&gt;. The value is never changed in
	/// place: ModifyValue returns a new attribute with the same id, name and key.
	/// </summary>
	[Serializable]
	public abstract class AttributeInstance : ICloneable
	{
		private readonly Guid _id;

		protected AttributeInstance(Guid id)
		{
			_id = id;
		}

		/// <summary>
		/// Identifies the attribute; kept by ModifyValue and Clone.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
		}

		public string Name { get; set; }

		public string Key { get; set; }

		public string MetaInfo { get; set; }

		/// <summary>
		/// Name and key, as traces show the attribute: "name / key".
		/// </summary>
		public string FullName
		{
			get { return Name + " / " + Key; }
		}

		public ulong? SortOrder { get; set; }

		/// <summary>
		/// Whether the value is given at sale time rather than fixed by the product.
		/// </summary>
		public bool IsVariable { get; set; }

		public AttributeType AttributeType
		{
			get { return GetAttributeType(); }
		}

		protected abstract AttributeType GetAttributeType();

		public Type UnderlyingType
		{
			get { return AttributeType.UnderlyingType; }
		}

		/// <summary>
		/// The value, or null when unassigned.
		/// </summary>
		public IComparable Value
		{
			get { return GetValueAsComparable(); }
		}

		protected abstract IComparable GetValueAsComparable();

		/// <summary>
		/// Whether no value was given.
		/// </summary>
		public abstract bool IsUnassigned { get; }

		/// <summary>
		/// The value as shown to users; empty when unassigned.
		/// </summary>
		public abstract string DisplayValue { get; }

		/// <summary>
		/// A copy of this attribute holding the new value.
		/// </summary>
		public abstract AttributeInstance ModifyValue(IComparable value);

		public object Clone()
		{
			return MemberwiseClone();
		}

		protected void CopyDescriptionTo(AttributeInstance attribute)
		{
			attribute.Name = Name;
			attribute.Key = Key;
			attribute.MetaInfo = MetaInfo;
			attribute.IsVariable = IsVariable;
		}

		public override string ToString()
		{
			return (Key ?? Name) + "=" + DisplayValue;
		}
	}

	/// <summary>
	/// An attribute whose value is of type T.
	/// </summary>
	[Serializable]
	public class AttributeInstance<T> : AttributeInstance where T : IComparable
	{
		private readonly AttributeType<T> _attributeType;
		private readonly T _value;
		private readonly bool _assigned;

		internal AttributeInstance(AttributeType<T> attributeType, Guid id, T value, bool assigned)
			: base(id)
		{
			if (attributeType == null)
				throw new ArgumentNullException("attributeType");

			_attributeType = attributeType;
			_value = value;
			_assigned = assigned;
			Name = attributeType.Name;
		}

		public new AttributeType<T> AttributeType
		{
			get { return _attributeType; }
		}

		public new T Value
		{
			get { return _value; }
		}

		public T GetValue()
		{
			return _value;
		}

		public override bool IsUnassigned
		{
			get { return !_assigned; }
		}

		public override string DisplayValue
		{
			get { return _assigned ? _attributeType.GetDisplayValue(_value) : string.Empty; }
		}

		/// <summary>
		/// A copy holding the new value, which must lie in the range of the attribute type.
		/// </summary>
		public AttributeInstance<T> ModifyValue(T value)
		{
			if (value != null && !_attributeType.IsValid(value))
				throw new ArgumentOutOfRangeException("value", value, "value is not in the range of attribute type '" + _attributeType.Name + "'");

			AttributeInstance<T> attribute = new AttributeInstance<T>(_attributeType, Id, value, value != null);
			CopyDescriptionTo(attribute);
			return attribute;
		}

		public override AttributeInstance ModifyValue(IComparable value)
		{
			if (value == null)
				return ModifyValue(default(T));
			return ModifyValue(AttributeType<T>.ConvertValue(value));
		}

		protected override AttributeType GetAttributeType()
		{
			return _attributeType;
		}

		protected override IComparable GetValueAsComparable()
		{
			return _assigned ? (IComparable)_value : null;
		}
	}
}
