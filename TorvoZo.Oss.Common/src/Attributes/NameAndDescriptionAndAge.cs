using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Specifies a name and description with sort order and localized names.
	/// </summary>
	[Serializable]
	public class NameAndDescription
	{
		/// <summary>
		/// Name and description start as empty strings, but constructors may store null unchanged.
		/// </summary>
		private string _name = string.Empty;
		private string _description = string.Empty;
		private ulong _sortOrder;
		private bool _reservedForSpecialUseCase;
		/// <summary>
		/// The localized name list is created once and exposed without a setter; callers change it
		/// in place.
		/// </summary>
		private IList<LocalizedText> _localizedName = new List<LocalizedText>();
		private string _externalId;
		private bool _active = true;

		/// <summary>
		/// Allows object creation without further information.
		/// </summary>
		public NameAndDescription(string name)
		{
			// Only the name is set here; the sort order starts at 0 and the special-use flag
			// starts as false.
			_name = name;
		}

		/// <summary>
		/// Builds a new instance of this class
		/// </summary>
		public NameAndDescription(string name, string description)
		{
			_name = name;
			_description = description;
		}

		/// <summary>
		/// Creates an instance of this class.
		/// </summary>
		public NameAndDescription(string name, string description, ulong sortOrder, bool reservedForSpecialUseCase)
		{
			_name = name;
			_description = description;
			_sortOrder = sortOrder;
			_reservedForSpecialUseCase = reservedForSpecialUseCase;
		}

		public NameAndDescription(string name, string description, ulong sortOrder, bool reservedForSpecialUseCase, string externalId, bool active)
			: this(name, description, sortOrder, reservedForSpecialUseCase)
		{
			_externalId = externalId;
			_active = active;
		}

		#region Properties

		/// <summary>
		/// Gets and sets the Name
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets and sets the description.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Gets the sort order.
		/// </summary>
		public ulong SortOrder
		{
			get { return _sortOrder; }
			set { _sortOrder = value; }
		}

		/// <summary>
		/// Indicates whether this name and description is reserved for special use case only.
		/// </summary>
		public bool ReservedForSpecialUseCase
		{
			get { return _reservedForSpecialUseCase; }
			set { _reservedForSpecialUseCase = value; }
		}

		/// <summary>
		/// Gets the localized name
		/// </summary>
		/// <summary>
		/// Id of the entry in an outside system, or null.
		/// </summary>
		public string ExternalId
		{
			get { return _externalId; }
			set { _externalId = value; }
		}

		/// <summary>
		/// Whether the entry is in use; true unless given otherwise.
		/// </summary>
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

		public IList<LocalizedText> LocalizedName
		{ 
			get { return _localizedName; }
		}

		#endregion
	}

	/// <summary>
	/// Specifies the age limits for the item referenced by name.
	/// </summary>
	[Serializable]
	public class NameAndDescriptionAndAge : NameAndDescription
	{
		private IAgeLimits _ageLimits;

		/// <summary>
 		/// Builds a new instance of this class
 		/// </summary>
		public NameAndDescriptionAndAge(string name, IAgeLimits ageLimits)
			: base(name)
		{
			// The age limits are stored as given, including null.
			_ageLimits = ageLimits;
		}

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public NameAndDescriptionAndAge(string name, string description, IAgeLimits ageLimits)
			: base(name, description)
		{
			_ageLimits = ageLimits;
		}

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public NameAndDescriptionAndAge(string name, string description, IAgeLimits ageLimits, ulong sortOrder, bool reservedForSpecialUseCase)
			: base(name, description, sortOrder, reservedForSpecialUseCase)
		{
			_ageLimits = ageLimits;
		}

		public NameAndDescriptionAndAge(string name, string description, IAgeLimits ageLimits, ulong sortOrder, bool reservedForSpecialUseCase, string externalId, bool active)
			: base(name, description, sortOrder, reservedForSpecialUseCase, externalId, active)
		{
			_ageLimits = ageLimits;
		}

		/// <summary>
		/// Gets the age limits.
		/// </summary>
		public IAgeLimits AgeLimits { get { return _ageLimits; } }
	}
}
