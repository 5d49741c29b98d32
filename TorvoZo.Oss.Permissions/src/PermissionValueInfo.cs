using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Informations about a permission value.
	/// </summary>
	[Serializable]
	public class PermissionValueInfo
	{
		#region Fields

		/// <summary>
		/// The location may be null.
		/// </summary>
		private LocationInfo _location;
		private Quantity _definedValue;
		private Quantity _consumedValue;
		/// <summary>
		/// The three quantities are stored independently; nothing enforces that remaining equals
		/// defined minus consumed, e.g. 10, 3 and 7.
		/// </summary>
		private Quantity _remainingValue; 

		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the location.
		/// </summary>
		public LocationInfo Location
		{
			get { return _location; }
		}

		/// <summary>
		/// Gets the defined value.
		/// </summary>
		public Quantity DefinedValue
		{
			get { return _definedValue; }
		}

		/// <summary>
		/// Gets the consumed value.
		/// </summary>
		public Quantity ConsumedValue
		{
			get { return _consumedValue; }
		}

		/// <summary>
		/// Gets the remaining value.
		/// </summary>
		public Quantity RemainingValue
		{
			get { return _remainingValue; }
		}
		#endregion Properties

		#region Construction

		/// <summary>
		/// Constructor for <see cref="PermissionValueInfo"/>.
		/// </summary>
		/// <param name="location">The location informations.</param>
		/// <param name="definedValue">The defined value.</param>
		/// <param name="consumedValue">The consumed value.</param>
		/// <param name="remainingValue">The remaining value.</param>
		public PermissionValueInfo(LocationInfo location, Quantity definedValue, Quantity consumedValue, Quantity remainingValue)
		{
			_location = location;
			_definedValue = definedValue;
			_consumedValue = consumedValue;
			// All values are stored as given without checks.
			_remainingValue = remainingValue;
		}

		/// <summary>
		/// Private constructor for serializers or reflection.
		/// </summary>
		private PermissionValueInfo()
		{ }

		#endregion Construction
	}
}
