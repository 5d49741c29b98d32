namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Contacts;

    /// <summary>
    /// Contains all informations that are needed to create an instance of an IFiscalDevice
    /// implementation.
    /// </summary>
    public class FiscalDeviceConfig
    {
        #region fields

        /// <summary>
        /// The path to the directory where the assembly is located that contains the 
        /// corresponding IFiscalDevice implementation.
        /// </summary>
        private string _implementationPath;

        /// <summary>
        /// The communication channel that allows the communication with the printer.
        /// </summary>
        private string _communicationChannel;

        /// <summary>
        /// The currency in which all amounted values are posted.
        /// </summary>
        private string _currencyCode;

        /// <summary>
        /// Provides culture-specific string representation of the currency.
        /// </summary>
        private string _cultureInfoName;

        /// <summary>
        /// A fiscal device can be used either by a resort or by a POS. If used by a resort all
        /// contained receipts of a shift are handled by the device. If the device is used by a
        /// POS the receipts created by the POS are contained and handled by it.
        /// </summary>
        private OperationUnitType _operationUnitType;

        /// <summary>
        /// The unique identifier of the corresponding resort.
        /// </summary>
        private string _operationUnitId;

        /// <summary>
        /// Name of the resort.
        /// </summary>
        private string _operationUnitName;

        /// <summary>
        /// Unique identifier of the location of the corresponding POS.
        /// </summary>
        private string _locationId;

        /// <summary>
        /// Name of the location.
        /// </summary>
        private string _locationName;

        /// <summary>
        /// Contains the information of the contractor, e.g. the resort that corresponds to
        /// the instance of the fiscal device.
        /// </summary>
        private Contact _contractor;

        /// <summary>
        /// Some jurisdictions require a tax registration number for the contractor.
        /// </summary>
        private string _taxRegistrationNumber;

        /// <summary>
        /// A name for the cash desk.
        /// </summary>
        private string _cashDeskName;

        /// <summary>
        /// The name of the POS user.
        /// </summary>
        private string _userName;

        /// <summary>
        /// Determines whether the end of day procedure shall be automatically performed, if necessary,
        /// by the blue-flag component, after an operation on the fiscal device has been initiated.
        /// </summary>
        private bool _automaticallyPerformEndOfDay = true;

        /// <summary>
        /// Click&Photo items may optionally omit datacarrier infos on receipts.
        /// </summary>
        private bool _itemIncludeDataCarrierInfos = true;

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceConfig"/> class.
        /// </summary>
        /// <param name="implementationPath">The path to the directory where the assembly is located that contains the corresponding IFiscalDevice implementation.</param>
        /// <param name="communicationChannel">The communication channel that allows the communication with the printer.</param>
        /// <param name="cultureInfoName">The culture name.</param>
        /// <param name="currencyCode">The currency in which all amounted values are posted.</param>
        /// <param name="operationUnitType">A fiscal device can be used either by a resort or by a POS. If used by a resort all contained receipts of a shift are handled by the device. If the device is used by a POS the receipts created by the POS are contained and handled by it.</param>
        /// <param name="operationUnitId">The unique identifier of the corresponding resort.</param>
        /// <param name="fiscalImplementationDllName">Name of the fiscal implementation dll.</param>
        /// <param name="fiscalImplementationClassName">Name of the fiscal implementation class.</param>
        public FiscalDeviceConfig(string implementationPath,
                                  string communicationChannel, 
                                  string cultureInfoName, 
                                  string currencyCode, 
                                  OperationUnitType operationUnitType, 
                                  string operationUnitId,
                                  string fiscalImplementationDllName = null,
                                  string fiscalImplementationClassName = null)
        {
            // Only these six values are fixed at construction; the names, contractor, tax number,
            // cash desk and user are set afterwards through their setters.
            _implementationPath = implementationPath;
            _communicationChannel = communicationChannel;
            _cultureInfoName = cultureInfoName;
            _currencyCode = currencyCode;
            _operationUnitType = operationUnitType;
            _operationUnitId = operationUnitId;

            // A null argument leaves the property at its default, so omitting the optional
            // parameters and passing null give the same result.
            if (fiscalImplementationDllName != null)
            {
                FiscalImplementationDllName = fiscalImplementationDllName;
            }

            if (fiscalImplementationClassName != null)
            {
                FiscalImplementationClassName = fiscalImplementationClassName;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the path to the directory where the assembly is located that contains the 
        /// corresponding IFiscalDevice implementation.
        /// </summary>
        /// <value>The implementation path.</value>
        public string ImplementationPath
        {
            get { return _implementationPath; }
        }

        /// <summary>
        /// Gets the communication channel that allows the communication with the printer.
        /// </summary>
        /// <value>The communication channel.</value>
        public string CommunicationChannel
        {
            get { return _communicationChannel; }
        }

        /// <summary>
        /// Gets the currency in which all amounted values are posted
        /// </summary>
        /// <value>The currency code.</value>
        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        /// <summary>
        /// The culture name
        /// </summary>
        public string CultureInfoName
        {
            get { return _cultureInfoName; }
        }

        /// <summary>
        /// Gets the type of the operation unit, used by the fiscal device.
        /// </summary>
        /// <value>The type of the operation unit.</value>
        public OperationUnitType OperationUnitType
        {
            get { return _operationUnitType; }
        }

        /// <summary>
        /// Gets the unique identifier of the corresponding resort.
        /// </summary>
        /// <value>The operation unit id.</value>
        public string OperationUnitId
        {
            get { return _operationUnitId; }
        }

        /// <summary>
        /// Name of the resort.
        /// </summary>
        public string OperationUnitName
        {
            get { return _operationUnitName; }
            set { _operationUnitName = value; }
        }

        /// <summary>
        /// Unique identifier of the location of the corresponding POS.
        /// </summary>
        public string LocationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }

        /// <summary>
        /// Name of the location.
        /// </summary>
        public string LocationName
        {
            get { return _locationName; }
            set { _locationName = value; }
        }

        /// <summary>
        /// Name of the fiscal device dll.
        /// </summary>
        public string FiscalImplementationDllName { get; private set; }

        /// <summary>
        /// Name of the implementation class name within the fiscal device dll.
        /// </summary>
        public string FiscalImplementationClassName { get; private set; }

        /// <summary>
        /// Contains the information of the contractor, e.g. the resort that corresponds to
        /// the instance of the fiscal device.
        /// </summary>
        public Contact Contractor
        {
            get { return _contractor; }
            set { _contractor = value; }
        }

        /// <summary>
        /// Some jurisdictions require a tax registration number for the contractor.
        /// </summary>
        public string TaxRegistrationNumber
        {
            get { return _taxRegistrationNumber; }
            set { _taxRegistrationNumber = value; }
        }

        /// <summary>
        /// Determines whether the end of day procedure shall be automatically performed, if necessary,
        /// by the blue-flag component, after an operation on the fiscal device has been initiated.
        /// </summary>
        /// <value>
        /// <c>true</c> if [automatically perform end of day]; otherwise, <c>false</c>.
        /// </value>
        public bool AutomaticallyPerformEndOfDay
        {
            get { return _automaticallyPerformEndOfDay; }
            set { _automaticallyPerformEndOfDay = value; }
        }

        /// <summary>
        /// Click&Photo items may optionally omit datacarrier infos on receipts.
        /// </summary>
        public bool ItemIncludeDataCarrierInfos
        {
            get { return _itemIncludeDataCarrierInfos; }
            set { _itemIncludeDataCarrierInfos = value; }
        }

        /// <summary>
        /// A name for the cash desk.
        /// </summary>
        public string CashDeskName
        {
            get { return _cashDeskName; }
            set { _cashDeskName = value; }
        }

        /// <summary>
        /// The name of the POS user.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Convert the data stored in this instance to the instance of type FiscalDeviceConfigurationEx.
        /// </summary>
        /// <returns>Corresponding FiscalDeviceConfigurationEx instance.</returns>
        internal FiscalDeviceConfigurationEx Convert()
        {
            FiscalDeviceConfigurationEx result;
            // The device type handed to the driver is always CD02, whatever this configuration
            // holds; no field here selects another type.
            TorvoZo.FiscalDevices.DeviceType deviceType = TorvoZo.FiscalDevices.DeviceType.CD02;
            TorvoZo.FiscalDevices.Contact contact = null;
            // Without a contractor the driver configuration receives a null contact. The tax
            // registration number then goes nowhere, because it travels only inside the contact.
            if (_contractor != null)
            {
                contact = SalesServices.FiscalDevices.FiscalDeviceHelpers.ConvertContact(_contractor, _taxRegistrationNumber);
            }

            // The culture name, implementation path, end-of-day flag and data-carrier flag are not
            // part of the converted configuration. Only the fields listed here reach the driver.
            result = new FiscalDeviceConfigurationEx(
                new TorvoZo.FiscalDevices.FiscalDeviceConfiguration(_operationUnitName,
                                                                    _operationUnitId,
                                                                    deviceType,
                                                                    _locationName,
                                                                    _locationId,
                                                                    _communicationChannel,
                                                                    _currencyCode,
                                                                    contact),
                                _cashDeskName, _userName);

            return result; 
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an
        /// integer that indicates whether the current instance precedes, follows, or occurs in the
        /// same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and the value parameter.
        /// </returns>
        public int CompareTo(object obj)
        {
                                           
            // This acts as an equality test, not an ordering: it returns 0 when all compared
            // values match, 1 on the first difference, and -1 when obj is null or not a
            // FiscalDeviceConfig. Do not use it for sorting.
            FiscalDeviceConfig fdc = obj as FiscalDeviceConfig;
            if (fdc != null)
            {
                if (fdc.AutomaticallyPerformEndOfDay != this.AutomaticallyPerformEndOfDay)
                    return 1;
                // String fields are compared with the == operator, which is ordinal and
                // case-sensitive, and two nulls count as equal.
                if (fdc.CashDeskName != this.CashDeskName)
                    return 1;
                if (fdc.CommunicationChannel != this.CommunicationChannel)
                    return 1;
                if (fdc.CultureInfoName != this.CultureInfoName)
                    return 1;
                if (fdc.CurrencyCode != this.CurrencyCode)
                    return 1;
                if (fdc.ImplementationPath != this.ImplementationPath)
                    return 1;
                if (fdc.ItemIncludeDataCarrierInfos != this.ItemIncludeDataCarrierInfos)
                    return 1;
                if (fdc.LocationId != this.LocationId)
                    return 1;
                if (fdc.LocationName != this.LocationName)
                    return 1;
                if (fdc.OperationUnitId != this.OperationUnitId)
                    return 1;
                if (fdc.OperationUnitName != this.OperationUnitName)
                    return 1;
                if (fdc.OperationUnitType != this.OperationUnitType)
                    return 1;
                if (fdc.TaxRegistrationNumber != this.TaxRegistrationNumber)
                    return 1;
                if (fdc.FiscalImplementationClassName != this.FiscalImplementationClassName)
                    return 1;
                if (fdc.FiscalImplementationDllName != this.FiscalImplementationDllName)
                    return 1;
                if (fdc.UserName != this.UserName)
                    return 1;


                // contractor can be null!
                if (fdc.Contractor == null && this.Contractor != null || fdc.Contractor != null && this.Contractor == null)
                    return 1;

                if (fdc.Contractor != null && this.Contractor != null)
                {
                    if (fdc.Contractor.Name != this.Contractor.Name)
                        return 1;

                    // Only the address count and the first address are compared. A difference in
                    // any later address, or in contact fields other than Name, leaves the result
                    // at 0.
                    if (fdc.Contractor.Addresses.Count != this.Contractor.Addresses.Count)
                        return 1;

                    // The counts are already equal here, so checking one side is enough to make
                    // index 0 valid on both.
                    if (fdc.Contractor.Addresses.Count > 0)
                    {
                        if (fdc.Contractor.Addresses[0].Address1stLine != this.Contractor.Addresses[0].Address1stLine)
                            return 1;
                        if (fdc.Contractor.Addresses[0].Address2ndLine != this.Contractor.Addresses[0].Address2ndLine)
                            return 1;
                        if (fdc.Contractor.Addresses[0].ZipCode != this.Contractor.Addresses[0].ZipCode)
                            return 1;
                        if (fdc.Contractor.Addresses[0].CountryCode != this.Contractor.Addresses[0].CountryCode)
                            return 1;
                        if (fdc.Contractor.Addresses[0].City != this.Contractor.Addresses[0].City)
                            return 1;
                    }
                }


                return 0;
            }
            else
                return -1;
        }
        #endregion
    }
}
