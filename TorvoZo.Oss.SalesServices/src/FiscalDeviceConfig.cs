namespace TorvoZo.Oss.SalesServices
{
	using System;
	using TorvoZo.Oss.Common;
	using TorvoZo.Oss.Contacts;
	using TorvoZo.Oss.SalesServices;
	using TorvoZo.Oss.SalesServices.FiscalDevices;

	/// <summary>
	/// Describes how one fiscal device is wired up: its communication channel, currency, culture,
	/// operation unit and contractor.
	/// </summary>
	public class FiscalDeviceConfig
	{
		/// <summary>
		/// The DLL and class names are set only when non-null; otherwise they keep their default of
		/// null.
		/// </summary>
		public FiscalDeviceConfig(string implementationPath, string communicationChannel, string cultureInfoName, string currencyCode, TorvoZo.Oss.SalesServices.FiscalDevices.OperationUnitType operationUnitType, string operationUnitId, string fiscalImplementationDllName = null, string fiscalImplementationClassName = null)
		{
			_implementationPath = implementationPath;
			_communicationChannel = communicationChannel;
			_cultureInfoName = cultureInfoName;
			_currencyCode = currencyCode;
			_operationUnitType = operationUnitType;
			_operationUnitId = operationUnitId;
			if (fiscalImplementationDllName != null)
			{
				FiscalImplementationDllName = fiscalImplementationDllName;
			}
			if (fiscalImplementationClassName != null)
			{
				FiscalImplementationClassName = fiscalImplementationClassName;
			}
		}

		internal FiscalDeviceConfigurationEx Convert()
		{
			// The device type is always the enum default here, since this class holds no device
			// type of its own.
			var deviceType = default(TorvoZo.FiscalDevices.DeviceType);
			// The tax registration number reaches the device only through the contact, so it is
			// dropped when no contractor is set.
			var contact = _contractor == null ? null : FiscalDeviceHelpers.ConvertContact(_contractor, _taxRegistrationNumber);
			return new FiscalDeviceConfigurationEx(new TorvoZo.FiscalDevices.FiscalDeviceConfiguration(_operationUnitName, _operationUnitId, deviceType, _locationName, _locationId, _communicationChannel, _currencyCode, contact), _cashDeskName, _userName);
		}
		/// <summary>
		/// Acts only as an equality test: 0 when every setting matches, 1 on any difference, and -1
		/// when obj is null or not a FiscalDeviceConfig. It gives no ordering, so it is unfit for
		/// sorting.
		/// </summary>
		public int CompareTo(object obj)
		{
			FiscalDeviceConfig deviceConfig = obj as FiscalDeviceConfig;
			if (deviceConfig != null)
			{
				if (deviceConfig.AutomaticallyPerformEndOfDay != AutomaticallyPerformEndOfDay) return 1;
				if (deviceConfig.CashDeskName != CashDeskName) return 1;
				if (deviceConfig.CommunicationChannel != CommunicationChannel) return 1;
				if (deviceConfig.CultureInfoName != CultureInfoName) return 1;
				if (deviceConfig.CurrencyCode != CurrencyCode) return 1;
				if (deviceConfig.ImplementationPath != ImplementationPath) return 1;
				if (deviceConfig.ItemIncludeDataCarrierInfos != ItemIncludeDataCarrierInfos) return 1;
				if (deviceConfig.LocationId != LocationId) return 1;
				if (deviceConfig.LocationName != LocationName) return 1;
				if (deviceConfig.OperationUnitId != OperationUnitId) return 1;
				if (deviceConfig.OperationUnitName != OperationUnitName) return 1;
				if (deviceConfig.OperationUnitType != OperationUnitType) return 1;
				if (deviceConfig.TaxRegistrationNumber != TaxRegistrationNumber) return 1;
				if (deviceConfig.FiscalImplementationClassName != FiscalImplementationClassName) return 1;
				if (deviceConfig.FiscalImplementationDllName != FiscalImplementationDllName) return 1;
				if (deviceConfig.UserName != UserName) return 1;
				// Exactly one contractor being null counts as different; when both are null the
				// contractor check is skipped.
				if ((deviceConfig.Contractor == null && Contractor != null) || (deviceConfig.Contractor != null && Contractor == null)) return 1;
				if (deviceConfig.Contractor != null && Contractor != null)
				{
					if (deviceConfig.Contractor.Name != Contractor.Name) return 1;
					// Addresses are assumed non-null on both contractors.
					if (deviceConfig.Contractor.Addresses.Count != Contractor.Addresses.Count) return 1;
					// Only the first address is compared, so a change in any later address does
					// not count as a difference.
					if (deviceConfig.Contractor.Addresses.Count > 0)
					{
						if (deviceConfig.Contractor.Addresses[0].Address1stLine != Contractor.Addresses[0].Address1stLine) return 1;
						if (deviceConfig.Contractor.Addresses[0].Address2ndLine != Contractor.Addresses[0].Address2ndLine) return 1;
						if (deviceConfig.Contractor.Addresses[0].ZipCode != Contractor.Addresses[0].ZipCode) return 1;
						if (deviceConfig.Contractor.Addresses[0].CountryCode != Contractor.Addresses[0].CountryCode) return 1;
						if (deviceConfig.Contractor.Addresses[0].City != Contractor.Addresses[0].City) return 1;
					}
				}
				return 0;
			}
			return -1;
		}

		/// <summary>
		/// Gets the path to the version specific implementation for the fiscal device.
		/// </summary>
		public string ImplementationPath
		{
			get
			{
				return _implementationPath;
			}
		}

		/// <summary>
		/// Gets the name of the communication channel, e.g. "COM1", "COM2", etc.
		/// </summary>
		public string CommunicationChannel
		{
			get
			{
				return _communicationChannel;
			}
		}

		/// <summary>
		/// Gets the 3 digit currency code, e.g. "EUR", "DEM", "USD", etc.
		/// </summary>
		public string CurrencyCode
		{
			get
			{
				return _currencyCode;
			}
		}

		/// <summary>
		/// Gets the 5 letter culture info name, e.g. "de-DE", "en-US", etc.
		/// </summary>
		public string CultureInfoName
		{
			get
			{
				return _cultureInfoName;
			}
		}

		/// <summary>
		/// Gets the type of the operation unit, e.g. point of sale, pay station, ...
		/// </summary>
		public OperationUnitType OperationUnitType
		{
			get
			{
				return _operationUnitType;
			}
		}

		/// <summary>
		/// Gets the ID of the operation unit (Pos, APM, Checkpoint, ...)
		/// </summary>
		public string OperationUnitId
		{
			get
			{
				return _operationUnitId;
			}
		}

		/// <summary>
		/// Gets and sets the name of the operation unit (Pos, APM, Checkpoint, ...)
		/// </summary>
		public string OperationUnitName
		{
			get
			{
				return _operationUnitName;
			}
			set
			{
				_operationUnitName = value;
			}
		}

		/// <summary>
		/// Gets and sets the ID of the location this device is part of
		/// </summary>
		public string LocationId
		{
			get
			{
				return _locationId;
			}
			set
			{
				_locationId = value;
			}
		}

		/// <summary>
		/// Gets and sets the name of the location this device is part of
		/// </summary>
		public string LocationName
		{
			get
			{
				return _locationName;
			}
			set
			{
				_locationName = value;
			}
		}

		/// <summary>
		/// Gets and sets the contractor for this station
		/// </summary>
		public Contact Contractor
		{
			get
			{
				return _contractor;
			}
			set
			{
				_contractor = value;
			}
		}

		/// <summary>
		/// Gets and sets the Tax registration number for this station
		/// </summary>
		public string TaxRegistrationNumber
		{
			get
			{
				return _taxRegistrationNumber;
			}
			set
			{
				_taxRegistrationNumber = value;
			}
		}

		/// <summary>
		/// Gets and sets the automatic EOD flag for this station
		/// </summary>
		public bool AutomaticallyPerformEndOfDay
		{
			get
			{
				return _automaticallyPerformEndOfDay;
			}
			set
			{
				_automaticallyPerformEndOfDay = value;
			}
		}

		/// <summary>
		/// Gets and sets a value indicating whether the sales service should pass along Data Carrier information (like ticket barcodes) for items.
		/// </summary>
		public bool ItemIncludeDataCarrierInfos
		{
			get
			{
				return _itemIncludeDataCarrierInfos;
			}
			set
			{
				_itemIncludeDataCarrierInfos = value;
			}
		}

		/// <summary>
		/// Gets or sets name of the cash desk.
		/// </summary>
		public string CashDeskName
		{
			get
			{
				return _cashDeskName;
			}
			set
			{
				_cashDeskName = value;
			}
		}

		/// <summary>
		/// Gets or sets name of the user.
		/// </summary>
		public string UserName
		{
			get
			{
				return _userName;
			}
			set
			{
				_userName = value;
			}
		}

		/// <summary>
		/// Gets the name of the DLL to be loaded dynamically.
		/// </summary>
		public string FiscalImplementationDllName { get; private set; }

		/// <summary>
		/// Gets the fully qualified name of the class to be instantiated. The full qualified name contains the namespace as well.
		/// </summary>
		public string FiscalImplementationClassName { get; private set; }

		private string _implementationPath = null;
		private string _communicationChannel = null;
		private string _currencyCode = null;
		private string _cultureInfoName = null;
		private OperationUnitType _operationUnitType;
		private string _operationUnitId = null;
		private string _operationUnitName = null;
		private string _locationId = null;
		private string _locationName = null;
		private Contact _contractor = null;
		private string _taxRegistrationNumber = null;
		/// <summary>
		/// End-of-day runs automatically unless a caller turns it off.
		/// </summary>
		private bool _automaticallyPerformEndOfDay = true;
		/// <summary>
		/// Data carrier infos are passed along by default.
		/// </summary>
		private bool _itemIncludeDataCarrierInfos = true;
		private string _cashDeskName;
		private string _userName;
	}
}
