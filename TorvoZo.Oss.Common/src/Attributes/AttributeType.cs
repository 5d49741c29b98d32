// Written from its callers (the first commit names it but does not hold it): the type of an
// attribute (catalog, order and permission attributes): its value type, its range of allowed values
// and the type it was derived (restricted) from.
using System;
using System.ComponentModel;
using System.Globalization;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Base class of the attribute types; see AttributeType&lt;T&gt;.
	/// </summary>
	[Serializable]
	public abstract class AttributeType
	{
		private readonly Guid _id;
		private readonly string _name;
		private readonly string _description;
		private string _tag;
		private readonly AttributeType _baseType;

		protected AttributeType(Guid id, string name, string description, string tag, AttributeType baseType)
		{
			_id = id;
			_name = name;
			_description = description;
			_tag = tag;
			_baseType = baseType;
		}

		public Guid Id
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string Description
		{
			get { return _description; }
		}

		public string Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>
		/// The type of the values.
		/// </summary>
		public abstract Type UnderlyingType { get; }

		public abstract bool HasRange { get; }

		/// <summary>
		/// Kind of the range; only meaningful when HasRange.
		/// </summary>
		public abstract RangeType RangeType { get; }

		/// <summary>
		/// The allowed values as text; empty without range.
		/// </summary>
		public abstract string[] GetDisplayRange();

		/// <summary>
		/// Reads a value from text (a name of a named enumeration, else the value's own text form)
		/// and tells whether it is a valid value of this type.
		/// </summary>
		public abstract bool TryParse(string text, out IComparable value);

		/// <summary>
		/// Creates an attribute of this type holding the value (null: unassigned).
		/// </summary>
		public abstract AttributeInstance CreateAttribute(IComparable value);

		/// <summary>
		/// Whether attributes of the other type may stand where this type is asked for: the other
		/// type is this one or derived from it.
		/// </summary>
		public bool IsAssignableFrom(AttributeType attributeType)
		{
			for (AttributeType type = attributeType; type != null; type = type._baseType)
			{
				if (type._id == _id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Whether both types were derived from the same original type.
		/// </summary>
		public bool HasSameBaseType(AttributeType attributeType)
		{
			return attributeType != null && GetRootType()._id == attributeType.GetRootType()._id;
		}

		private AttributeType GetRootType()
		{
			AttributeType type = this;
			while (type._baseType != null)
				type = type._baseType;
			return type;
		}

		public override string ToString()
		{
			return _name;
		}
	}

	/// <summary>
	/// An attribute type whose values are of type T, optionally restricted to a range.
	/// </summary>
	[Serializable]
	public class AttributeType<T> : AttributeType where T : IComparable
	{
		private readonly IRange<T> _range;

		public AttributeType(Guid id, string name, string description)
			: this(id, name, description, null, null)
		{
		}

		public AttributeType(Guid id, string name, string description, string tag)
			: this(id, name, description, tag, null)
		{
		}

		public AttributeType(Guid id, string name, string description, string tag, IRange<T> range)
			: this(id, name, description, tag, range, null)
		{
		}

		private AttributeType(Guid id, string name, string description, string tag, IRange<T> range, AttributeType<T> baseType)
			: base(id, name, description, tag, baseType)
		{
			_range = range;
		}

		/// <summary>
		/// The allowed values, or null when any value is allowed.
		/// </summary>
		public IRange<T> Range
		{
			get { return _range; }
		}

		public override Type UnderlyingType
		{
			get { return typeof(T); }
		}

		public override bool HasRange
		{
			get { return _range != null; }
		}

		public override RangeType RangeType
		{
			get
			{
				if (_range == null)
					throw new InvalidOperationException("attribute type '" + Name + "' has no range");
				return _range.RangeType;
			}
		}

		public override string[] GetDisplayRange()
		{
			return _range != null ? _range.GetDisplayRange() : new string[0];
		}

		/// <summary>
		/// Whether the value lies in the range (every value does without range).
		/// </summary>
		public bool IsValid(T value)
		{
			return _range == null || _range.Contains(value);
		}

		/// <summary>
		/// A new type with the same kind of values, restricted to the given range; attributes of it
		/// are assignable where this type is asked for.
		/// </summary>
		public AttributeType<T> Derive(Guid id, string name, string description, IRange<T> range)
		{
			return new AttributeType<T>(id, name, description, Tag, range, this);
		}

		/// <summary>
		/// An unassigned attribute of this type.
		/// </summary>
		public AttributeInstance<T> CreateAttribute()
		{
			return new AttributeInstance<T>(this, Guid.NewGuid(), default(T), false);
		}

		public AttributeInstance<T> CreateAttribute(T value)
		{
			return new AttributeInstance<T>(this, Guid.NewGuid(), value, value != null);
		}

		public override AttributeInstance CreateAttribute(IComparable value)
		{
			if (value == null)
				return CreateAttribute();
			return CreateAttribute(ConvertValue(value));
		}

		/// <summary>
		/// The value as T: a date and time gives its Date, other values are converted like
		/// Convert.ChangeType does (e.g. the int 0 to a decimal or ulong).
		/// </summary>
		internal static T ConvertValue(IComparable value)
		{
			if (value is T)
				return (T)value;
			if (typeof(T) == typeof(Date) && value is DateTime)
				return (T)(IComparable)new Date((DateTime)value);
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		public override bool TryParse(string text, out IComparable value)
		{
			value = null;
			if (text == null)
				return false;

			T parsed;
			if (_range is NamedEnumeration<T>)
			{
				try
				{
					parsed = ((NamedEnumeration<T>)_range).Parse(text);
				}
				catch (ArgumentException)
				{
					return false;
				}
			}
			else if (typeof(T) == typeof(Date))
			{
				DateTime dateTime;
				if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime))
					return false;
				parsed = (T)(IComparable)new Date(dateTime);
			}
			else
			{
				try
				{
					parsed = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.CurrentCulture, text);
				}
				catch (Exception exc) when (exc is FormatException || exc is NotSupportedException || exc is ArgumentException || exc is OverflowException)
				{
					return false;
				}
			}

			if (!IsValid(parsed))
				return false;

			value = parsed;
			return true;
		}

		/// <summary>
		/// The value as shown to users: its name in a named enumeration, else its text.
		/// </summary>
		internal string GetDisplayValue(T value)
		{
			if (value == null)
				return string.Empty;
			if (_range is NamedEnumeration<T> && _range.Contains(value))
				return ((NamedEnumeration<T>)_range).GetName(value);
			return value.ToString();
		}
	}
}
