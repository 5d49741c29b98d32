using System;
using System.Xml.Serialization;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Defines a VariableDefinition.
	/// </summary>
	[XmlInclude(typeof(VariableDefinition<Time.Time>))]
	[XmlInclude(typeof(VariableDefinition<Date>))]
	[XmlInclude(typeof(VariableDefinition<short>))]
	[XmlInclude(typeof(VariableDefinition<bool>))]
	[XmlInclude(typeof(VariableDefinition<int>))]
	[XmlInclude(typeof(VariableDefinition<long>))]
	[XmlInclude(typeof(VariableDefinition<float>))]
	[XmlInclude(typeof(VariableDefinition<double>))]
	[XmlInclude(typeof(VariableDefinition<decimal>))]
	[XmlInclude(typeof(VariableDefinition<String>))]
	[XmlInclude(typeof(VariableDefinition<DateTime>))]
	public abstract class VariableDefinition
	{
		/// <summary>
		/// The placeholder texts let the parameterless constructor produce values that pass the
		/// non-empty checks the setters enforce.
		/// </summary>
		private string _name = "(variable name)";
		private string _description = "(variable description)";
		private string _typeName = "(type name)";
		private VariableUsage _usage = VariableUsage.All;

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		protected VariableDefinition()
		{ }

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		protected VariableDefinition(string name, string description, string typeName, VariableUsage usage)
		{
			// Null and empty strings are rejected with ArgumentNullException alike.
			if (string.IsNullOrEmpty(name))
				throw new ArgumentNullException("name");

			if (string.IsNullOrEmpty(description))
				throw new ArgumentNullException("description");

			if (string.IsNullOrEmpty(typeName))
				throw new ArgumentNullException("typeName");
	
			_name = name;
			_description = description;
			_typeName = typeName;
			_usage = usage;
		}

		/// <summary>
		/// Gets and sets the Name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				// The setters keep the rule that name, description and type name are never null or
				// empty.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException("value");

				_name = value;
			}
		}

		/// <summary>
		/// Gets and sets the Description
		/// </summary>
		public string Description
		{ 
			get { return _description; }
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException("value");

				_description = value;
			}
		}

		/// <summary>
		/// Gets and sets the TypeName
		/// </summary>
		public string TypeName
		{ 
			get { return _typeName; }
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException("value");

				_typeName = value;
			}
		}

		/// <summary>
		/// Gets and sets the Usage
		/// </summary>
		public VariableUsage Usage
		{
			get { return _usage; }
			set { _usage = value; }
		}

		/// <summary>
		/// Gets the FullName.
		/// </summary>
		public string FullName
		{ 
			get { return _name + " / " + _description; }
		}

		/// <summary>
		/// Gets the underlying type.
		/// </summary>
		public abstract Type UnderlyingType { get; }

		/// <summary>
		/// Gets the default value.
		/// </summary>
		public abstract IComparable GetDefaultValue();
	}

	/// <summary>
	/// Specifies the contract for a variable definitions.
	/// </summary>
	public class VariableDefinition<T> : VariableDefinition where T : IComparable
	{
		private bool _defaultValueAssigned;
		/// <summary>
		/// An assigned default can equal default(T), so the separate flag is what tells "assigned
		/// zero" from "unassigned".
		/// </summary>
		private T _defaultValue = default(T);

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public VariableDefinition()
			: base()
		{ }

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public VariableDefinition(string name, string description)
			: base(name, description, name + "Type", VariableUsage.All)
		{ }

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public VariableDefinition(string name, string description, string typeName, VariableUsage usage)
			: base(name, description, typeName, usage)
		{ }

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public VariableDefinition(string name, string description, string typeName, T defaultValue, VariableUsage usage)
			: base(name, description, typeName, usage)
		{
			_defaultValue = defaultValue;
			_defaultValueAssigned = true;
		}

		/// <summary>
		/// Gets a specific value.
		/// </summary>
		public override IComparable GetDefaultValue()
		{
			// An unassigned default returns null rather than default(T), so callers never mistake
			// 0 or false for a set value.
			if (IsDefaultValueAssigned)
				return _defaultValue;

			return null;
		}

		/// <summary>
		/// Gets the DefaultValue
		/// </summary>
		public T DefaultValue
		{
			get { return _defaultValue; }
			set { AssignDefaultValue(value); }
		}

		/// <summary>
		/// Tells the XML serializer to write DefaultValue only when a default is assigned.
		/// </summary>
		public bool ShouldSerializeDefaultValue()
		{
			return _defaultValueAssigned;
		}

		/// <summary>
		/// Gets a value indicating whether this IsDefaultValueAssigned.
		/// </summary>
		public bool IsDefaultValueAssigned { get { return _defaultValueAssigned; } }

		/// <summary>
		/// Assigns a default value.
		/// </summary>
		public void AssignDefaultValue(T defaultValue)
		{
			_defaultValue = defaultValue;
			_defaultValueAssigned = true;
		}

		/// <summary>
		/// Unassigns the current default value.
		/// </summary>
		public void UnassignDefaultValue()
		{
			// The stored value is reset so that DefaultValue reads default(T) again after
			// unassigning.
			_defaultValue = default(T);
			_defaultValueAssigned = false;
		}

		/// <summary>
		/// Gets the underlying type of T.
		/// </summary>
		public override Type UnderlyingType
		{
			get { return typeof(T); }
		}
}
}
