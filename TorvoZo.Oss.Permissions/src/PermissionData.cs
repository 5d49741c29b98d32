using System;
using System.Text;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Informations about a permission.
	/// </summary>
	[Serializable]
	public class PermissionData
	{
		#region constants

		/// <summary>
		/// Attribute keys read from Attributes; a key must match the stored attribute key exactly
		/// or the lookup yields null.
		/// </summary>
		private const string __additionalTimeseries = "additionalTimeseries";
		private const string __basicTimeseries = "basicTimeseries";
		private const string __birthdate = "birthdate";
		private const string __creditWorthy = "creditWorthy";
		/// <summary>
		/// The remaining-quantity keys are public so other code can look up or write the same
		/// attributes.
		/// </summary>
		public const string __daysRemaining = "daysRemaining";
		private const string __daysTotal = "daysTotal";
		private const string __daysValid = "daysValid";
		private const string __depot = "depot";
		private const string __entryTime = "entryTime";
		private const string __exitTime = "exitTime";
		private const string __exitGracePeriod = "exitGracePeriod";
		private const string __exitUntil = "exitUntil";
		private const string __expiryDate = "expiryDate";
		private const string __firstName = "firstName";
		public const string __hoursRemaining = "hoursRemaining";
		private const string __hoursTotal = "hoursTotal";
		private const string __hoursValid = "hoursValid";
		private const string __isUsed = "isUsed";
		private const string __lastName = "lastName";
		private const string __lastPaymentTime = "lastPaymentTime";
		private const string __location = "location";
		private const string __locationMapping = "locationMapping";
		private const string __photo = "photo";
		public const string __pointsRemaining = "pointsRemaining";
		private const string __pointsTotal = "pointsTotal";
		private const string __reservationEntryGracePeriod = "reservationEntryGracePeriod";
		private const string __reservationExitGracePeriod = "reservationExitGracePeriod";
		private const string __reservedEntryTime = "reservedEntryTime";
		private const string __reservedExitTime = "reservedExitTime";
		public const string __ridesRemaining = "ridesRemaining";
		private const string __ridesTotal = "ridesTotal";
		private const string __singleDayUsage = "singleDayUsage";
		private const string __transitGracePeriod = "transitGracePeriod";
		private const string __tsCatalog = "tsCatalog";
		private const string __tsConsumerCategory = "tsConsumerCategory";
		private const string __tsContact = "tsContact";
		private const string __tsPriceCategory = "tsPriceCategory";
		private const string __tsProduct = "tsProduct";
		private const string __tsProductCategory = "tsProductCategory";
		private const string __tsValidityCategory = "tsValidityCategory";
		private const string __validFrom = "validFrom";
		private const string __validTo = "validTo";
		public const string __minutesRemaining = "minutesRemaining";
		private const string __minutesTotal = "minutesTotal";
		
		/// <summary>
		/// Read by Canceled; only a stored bool true counts.
		/// </summary>
		private const string __canceled = "canceled";

		#endregion constants

		#region Fields

		private Guid _id;
		private string _serialNumber;
		private DateTime? _validFrom;
		private DateTime? _validTo;
		private DateTime? _activeFrom;
		private DateTime? _activeTo;
		private LocationInfo _validInLocation;
		private Guid _validityCategoryId;
		private bool _isUsed;
		private uint? _layerNumber;
		/// <summary>
		/// Starts empty, but the public setter can replace it with null, which would make ToString
		/// throw on Count.
		/// </summary>
		private List<Identification> identifications = new List<Identification>();
		private PermissionHistoryEntryCollection _history;
		private PermissionValueInfoCollection _valueInfo;
		private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();
		private DateTime? _issued;
		private DateTime? _lastUsage;
		private bool _readFromDataCarrier;
		#endregion Fields

		#region Properties

		/// <summary>
		/// Gets the id.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		public string SerialNumber
		{
			get { return _serialNumber; }
		}

		/// <summary>
		/// Gets the valid from value.
		/// </summary>
		public DateTime? ValidFrom
		{
			get 
			{
				// A value passed to the constructor wins; the attribute is only a fallback. If the
				// attribute holds a non-DateTime value, the as cast gives null.
				if (_validFrom.HasValue)
				{
					return _validFrom;
				}

				return GetAttributeValueFromKey(__validFrom) as DateTime?; 
			}
		}

		/// <summary>
		/// Gets the valid until value.
		/// </summary>
		public DateTime? ValidTo
		{
			get 
			{
				// Same precedence as ValidFrom: the constructor value first, then the validTo
				// attribute.
				if (_validTo.HasValue)
				{
					return _validTo;
				}

				return GetAttributeValueFromKey(__validTo) as DateTime?; 
			}
		}

		/// <summary>
		/// Gets the active from value.
		/// </summary>
		public DateTime? ActiveFrom
		{
			get { return _activeFrom; }
		}

		/// <summary>
		/// Gets the active until value.
		/// </summary>
		public DateTime? ActiveTo
		{
			get
			{
				// ActiveTo falls back to the expiryDate attribute, while ActiveFrom has no
				// fallback.
				if (_activeTo != null)
				{
					return new DateTime?(_activeTo.Value);
				}

				return GetAttributeValueFromKey(__expiryDate) as DateTime?; 
			}
		}

		/// <summary>
		/// Gets the location to be valid in.
		/// </summary>
		public LocationInfo ValidInLocation
		{
			get { return _validInLocation; }
		}

		/// <summary>
		/// Gets the validity category id.
		/// </summary>
		public Guid ValidityCategoryId
		{
			get { return _validityCategoryId; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the payment medium is used.
		/// </summary>
		public bool IsUsed
		{
			get 
			{
				// True if either the attribute is bool true or the field is true; the setter alone
				// cannot clear a true attribute.
				object usedValue = GetAttributeValueFromKey(__isUsed);

				if (usedValue is bool && (bool) usedValue)
				{
					return true;
				}

				return _isUsed; 
			}
			set
			{
				_isUsed = value;
			}
		}

		/// <summary>
		/// Gets or sets the layer number.
		/// </summary>
		/// <remarks>
		/// The layer number determines the logical order of the permission on the permission media.
		/// Whereby the value "0" e.g. ValueLayer.FirstLayer is placed first on the permission media
		/// and so on.
		/// </remarks>
		public uint? LayerNumber
		{
			get { return _layerNumber; }
			set { _layerNumber = value; }
		}

		/// <summary>
		/// Gets the identifications.
		/// </summary>
		public List<Identification> Identifications
		{
			get { return identifications; }
			set { identifications = value; }
		}

		/// <summary>
		/// Gets the history entries.
		/// </summary>
		public PermissionHistoryEntryCollection History
		{
			get { return _history; }
		}

		/// <summary>
		/// Gets the permission value informations.
		/// </summary>
		public PermissionValueInfoCollection ValueInfo
		{
			get { return _valueInfo; }
		}

		/// <summary>
		/// Gets the issue timestamp.
		/// </summary>
		public DateTime? Issued
		{
			get { return _issued; }
		}

		/// <summary>
		/// Gets the last usage timestamp.
		/// </summary>
		public DateTime? LastUsage
		{
			get { return _lastUsage; }
		}

		/// <summary>
		/// Gets the total quantity of permission.
		/// </summary>
		public Quantity? TotalQuantity
		{
			get
			{
				// The first unit found wins, in the order points, days, hours, minutes, rides. For
				// example, with pointsTotal 50 and ridesTotal 10 the result is 50 points.
				long? pointsTotal = GetAttributeValueFromKey(__pointsTotal) as long?;

				// Only values stored as long match; an int or decimal attribute gives null from
				// the as cast and is skipped.
				if (pointsTotal != null)
				{
					return new Quantity((decimal) pointsTotal, QuantityUnit.PointQuantityUnit);
				}

				long? daysTotal = GetAttributeValueFromKey(__daysTotal) as long?;

				if (daysTotal != null)
				{
					return new Quantity((decimal) daysTotal, QuantityUnit.DayQuantityUnit);
				}

				long? hoursTotal = GetAttributeValueFromKey(__hoursTotal) as long?;

				if (hoursTotal != null)
				{
					return new Quantity((decimal) hoursTotal, QuantityUnit.HourQuantityUnit);
				}


				long? minutesTotal = GetAttributeValueFromKey(__minutesTotal) as long?;

				if (minutesTotal != null)
				{
					return new Quantity((decimal)minutesTotal, QuantityUnit.MinuteQuantityUnit);
				}

				long? ridesTotal = GetAttributeValueFromKey(__ridesTotal) as long?;

				if (ridesTotal != null)
				{
					return new Quantity((decimal) ridesTotal, QuantityUnit.UsageQuantityUnit);
				}

				// Null when no total attribute of a known key holds a long.
				return null;
			}
		}

		/// <summary>
		/// Gets the remaining quantity of permission.
		/// </summary>
		public Quantity? RemainingQuantity
		{
			get
			{
				// Same order and type rule as TotalQuantity, so total and remaining match in unit
				// only when both use the same key family.
				long? pointsRemaining = GetAttributeValueFromKey(__pointsRemaining) as long?;

				if (pointsRemaining != null)
				{
					return new Quantity((decimal) pointsRemaining, QuantityUnit.PointQuantityUnit);
				}

				long? daysRemaining = GetAttributeValueFromKey(__daysRemaining) as long?;

				if (daysRemaining != null)
				{
					return new Quantity((decimal) daysRemaining, QuantityUnit.DayQuantityUnit);
				}

				long? hoursRemaining = GetAttributeValueFromKey(__hoursRemaining) as long?;

				if (hoursRemaining != null)
				{
					return new Quantity((decimal) hoursRemaining, QuantityUnit.HourQuantityUnit);
				}

				long? minutesRemaining = GetAttributeValueFromKey(__minutesRemaining) as long?;

				if (minutesRemaining != null)
				{
					return new Quantity((decimal)minutesRemaining, QuantityUnit.MinuteQuantityUnit);
				}

				long? ridesRemaining = GetAttributeValueFromKey(__ridesRemaining) as long?;

				if (ridesRemaining != null)
				{
					return new Quantity((decimal) ridesRemaining, QuantityUnit.UsageQuantityUnit);
				}

				// Null when no remaining attribute holds a long.
				return null;
			}
		}

		/// <summary>
		/// Gets the read object attributes.
		/// </summary>
		public ObjectAttributesCollection Attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// Gets a value indicating whether just a depot ticket.
		/// </summary>
		public bool? IsDepot
		{
			get 
			{
				// Null when the attribute is missing or not a bool.
				return GetAttributeValueFromKey(__depot) as bool?;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the payment medium is canceled.
		/// </summary>
		public bool Canceled
		{
			get
			{
				object canceledValue = GetAttributeValueFromKey(__canceled);

				// A missing attribute or a non-bool value counts as not canceled.
				if (canceledValue is bool && (bool) canceledValue)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the permission was read from the data carrier or was selected.
		/// </summary>
		public bool ReadFromDataCarrier
		{
			get { return _readFromDataCarrier; }
			set { _readFromDataCarrier = value; }
		}

		#endregion Properties

		#region Construction

		/// <summary>
		/// Constructor for <see cref="PermissionData"/>.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="activeFrom">The active from value.</param>
		/// <param name="activeTo">The active until value.</param>
		/// <param name="validFrom">The valid from value.</param>
		/// <param name="validTo">The valid until value.</param>
		/// <param name="validInLocation">Location where the permission is valid in.</param>
		/// <param name="validityCategoryId">The validity category id.</param>
		/// <param name="isUsed">Indicates whether the permission was used.</param>
		/// <param name="issued">The time when permission was issued.</param>
		/// <param name="lastUsage">The time when permission had last usage.</param>
		/// <param name="history">History entries of permission.</param>
		/// <param name="valueInfo">The value informations.</param>
		/// <param name="attributes">Arbitrary attributes.</param>
		public PermissionData(
			Guid id,
			string serialNumber,
			DateTime? activeFrom,
			DateTime? activeTo,
			DateTime? validFrom,
			DateTime? validTo,
			LocationInfo validInLocation,
			Guid validityCategoryId,
			PermissionHistoryEntryCollection history,
			PermissionValueInfoCollection valueInfo,
			bool isUsed,
			DateTime? issued,
			DateTime? lastUsage,
			ObjectAttributesCollection attributes)
			: this(id, serialNumber, activeFrom, activeTo, validFrom, validTo, validInLocation, validityCategoryId, issued, lastUsage, attributes)
		{
			// These three are set after the shorter constructor runs; with that constructor alone,
			// history and value info stay null.
			_isUsed = isUsed;
			_history = history;
			_valueInfo = valueInfo;
		}

		/// <summary>
		/// Constructor for <see cref="PermissionData"/>.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="serialNumber">The serial number.</param>
		/// <param name="activeFrom">The active from value.</param>
		/// <param name="activeTo">The active until value.</param>
		/// <param name="validFrom">The valid from value.</param>
		/// <param name="validTo">The valid until value.</param>
		/// <param name="validInLocation">Location where the permission is valid in.</param>
		/// <param name="validityCategoryId">The validity category id.</param>
		/// <param name="issued">The time when permission was issued.</param>
		/// <param name="lastUsage">The time when permission had last usage.</param>
		/// <param name="attributes">Arbitrary attributes.</param>
		public PermissionData(
			Guid id,
			string serialNumber,
			DateTime? activeFrom,
			DateTime? activeTo,
			DateTime? validFrom,
			DateTime? validTo,
			LocationInfo validInLocation,
			Guid validityCategoryId,
			DateTime? issued,
			DateTime? lastUsage,
			ObjectAttributesCollection attributes)
		{
			_id = id;
			_serialNumber = serialNumber;
			_validFrom = validFrom;
			_validTo = validTo;
			_activeFrom = activeFrom;
			_activeTo = activeTo;
			_validInLocation = validInLocation;
			_validityCategoryId = validityCategoryId;
			_issued = issued;
			_lastUsage = lastUsage;

			// A null argument keeps the empty collection from the field initializer, so attribute
			// lookups never see null through this constructor.
			if (attributes != null)
			{
				_attributes = attributes;
			}
		}

		/// <summary>
		/// Private constructor for serializers; the field initializers still give an empty
		/// identification list and attribute collection.
		/// </summary>
		private PermissionData()
		{ }

		#endregion Construction

        #region Methods

		/// <summary>
		/// Gets the value of given key.
		/// </summary>
		/// <param name="key">Name of the attribute</param>
		/// <returns>Value of given key</returns>
		private object GetAttributeValueFromKey(string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}

			object value = null;

			// Guard for instances built without the constructor, where attributes could be null; a
			// missing key yields null.
			if (_attributes != null)
			{
				AttributeInstance attribute = _attributes.GetAttributeByKey(key);

				if (attribute != null)
				{
					value = attribute.Value;
				}
			}

			return value;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();

			builder.Append("PermissionData: { ");

			builder.Append("Id=");
			builder.Append(this.Id.ToString());

			// Optional parts are only written when present, so the output length varies.
			if (!String.IsNullOrEmpty(this.SerialNumber))
			{
				builder.Append(", SerialNumber=");
				builder.Append(SerialNumber.ToString());
			}

			builder.Append(", IsUsed=");
			builder.Append(IsUsed.ToString());

			builder.Append(", Canceled=");
			builder.Append(Canceled.ToString());

			builder.Append(", ReadFromDatacarrier=");
			builder.Append(ReadFromDataCarrier.ToString());

			if (this.Issued != null)
			{
				builder.Append(", Issued=");
				// Dates use a fixed, culture-independent pattern, for example 2020-01-31 08:05:00.
				builder.Append(this.Issued.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			if (this.LastUsage != null)
			{
				builder.Append(", LastUsage=");
				builder.Append(this.LastUsage.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			if (this.IsDepot != null)
			{
				builder.Append(", IsDepot=");
				builder.Append(this.IsDepot.ToString());
			}

			if (this.ValidFrom != null)
			{
				builder.Append(", ValidFrom=");
				builder.Append(this.ValidFrom.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			if (this.ValidTo != null)
			{
				builder.Append(", ValidTo=");
				builder.Append(this.ValidTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			if (this.ActiveFrom != null)
			{
				builder.Append(", ActiveFrom=");
				builder.Append(this.ActiveFrom.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			if (this.ActiveTo != null)
			{
				builder.Append(", ActiveTo=");
				builder.Append(this.ActiveTo.Value.ToString("yyyy-MM-dd HH:mm:ss"));
			}

			// Each quantity getter is evaluated twice here, each time with a fresh attribute
			// lookup.
			if (this.TotalQuantity != null)
			{
				builder.Append(", TotalQuantity=");
				builder.Append(this.TotalQuantity.Value.ToString());
			}

			if (this.RemainingQuantity != null)
			{
				builder.Append(", RemainingQuantity=");
				builder.Append(this.RemainingQuantity.Value.ToString());
			}

			// Throws if Identifications was set to null.
			if (this.Identifications.Count > 0)
			{
				builder.Append(", Identifications=[");

				foreach (Identification identification in Identifications)
				{
					// Entries are appended with no separator between them.
					builder.Append(identification.ToString());
				}

				builder.Append("]");
			}

			builder.Append("} ");

			return builder.ToString();
		}

		#endregion Methods
	}
}
