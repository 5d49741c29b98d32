using System;
using System.Collections.Generic;
using TorvoZo.Oss.PropertySettings;

namespace TorvoZo.Oss.PointOfSaleConfiguration
{
    /// <summary>
    /// Represents FDI configuration data
    /// </summary>
    [Serializable]
    public class FdiConfig
    {
        #region Properties

        /// <summary>
        /// The identifier of this FdiConfig instance (PK).
        /// This will be null for a new instance that has not been saved yet
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Logical name of this FdiConfig instance.
        /// </summary>
        public string FdiConfigName { get; private set; }

        /// <summary>
        /// Name of the assembly of the fiscal device to use.
        /// </summary>
        public string FiscalDeviceAssemblyName { get; private set; }
        
        /// <summary>
        /// Name of the type of the IFiscalDevice interface implementation to use.
        /// </summary>
        public string FiscalDeviceTypeName { get; private set; }
        
        /// <summary>
        /// The identifier of the associated PointOfSale instance.
        /// </summary>
        public Guid PointOfSaleId { get; private set; }

        /// <summary>
        /// Logical name of the communication channel to use.
        /// </summary>
        public string CommunicationChannel { get; private set; }
        
        /// <summary>
        /// Identifier of the fiscal device that is used at the POS.
        /// </summary>
        public string DeviceId { get; private set; }

        /// <summary>
        /// Collection of properties (typically used by FDI devices).
        /// </summary>
        public IList<PropertySetting> FdiProperties => (_fdiProperties);
        
        #endregion

        #region Construction

        /// <summary>
        /// Constructor for initialising all FdiConfig properties
        /// </summary>
        /// <param name="fdiConfigName">Name of FdiConfig instance.</param>
        /// <param name="fiscalDeviceAssemblyName">Name of the assembly of the IFiscalDevice interface instance.</param>
        /// <param name="fiscalDeviceTypeName">Name of the type of the IFiscalDevice interface instance.</param>
        /// <param name="pointOfSaleId">Id of the POS for which this fiscal device is applicable.</param>
        /// <param name="communicationChannel">Logical name of the communication device used.</param>
        /// <param name="deviceId">Internal id of the fiscal device used.</param>
        /// <param name="fdiProperties">The properties of the supervised device.</param>
        public FdiConfig(string fdiConfigName, string fiscalDeviceAssemblyName, string fiscalDeviceTypeName, Guid pointOfSaleId,
                                 string communicationChannel, string deviceId, List<PropertySetting> fdiProperties)
        {
            // Null and empty both raise ArgumentNullException. The arguments are checked in
            // parameter order, and the first failure stops construction.
            if (String.IsNullOrEmpty(fdiConfigName))
            {
                throw new ArgumentNullException(nameof(fdiConfigName));
            }

            // The limit is inclusive: 256 characters pass and 257 throw. The same limit applies to
            // the assembly name, type name and channel.
            if (fdiConfigName.Length > 256)
            {
                throw new ArgumentOutOfRangeException(nameof(fdiConfigName), "Length must not exceed 256 characters");
            }

            // The assembly name and type name together identify the fiscal device implementation,
            // so neither may be missing.
            if (String.IsNullOrEmpty(fiscalDeviceAssemblyName))
            {
                throw new ArgumentNullException(nameof(fiscalDeviceAssemblyName));
            }

            if (fiscalDeviceAssemblyName.Length > 256)
            {
                throw new ArgumentOutOfRangeException(nameof(fiscalDeviceAssemblyName), "Length must not exceed 256 characters");
            }

            if (String.IsNullOrEmpty(fiscalDeviceTypeName))
            {
                throw new ArgumentNullException(nameof(fiscalDeviceTypeName));
            }

            if (fiscalDeviceTypeName.Length > 256)
            {
                throw new ArgumentOutOfRangeException(nameof(fiscalDeviceTypeName), "Length must not exceed 256 characters");
            }

            if (String.IsNullOrEmpty(communicationChannel))
            {
                throw new ArgumentNullException(nameof(communicationChannel));
            }

            if (communicationChannel.Length > 256)
            {
                throw new ArgumentOutOfRangeException(nameof(communicationChannel), "Length must not exceed 256 characters");
            }

            // The device id allows at most 64 characters, fewer than the other strings.
            if (String.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }

            if (deviceId.Length > 64)
            {
                throw new ArgumentOutOfRangeException(nameof(deviceId), "Length must not exceed 64 characters");
            }

            // Properties are set only after all checks pass. Their private setters keep them fixed
            // from here on, and only Id can change later.
            FdiConfigName = fdiConfigName;
            FiscalDeviceAssemblyName = fiscalDeviceAssemblyName;
            FiscalDeviceTypeName = fiscalDeviceTypeName;
            // PointOfSaleId is not checked, so Guid.Empty is accepted.
            PointOfSaleId = pointOfSaleId;
            CommunicationChannel = communicationChannel;
            DeviceId = deviceId;
            // With a null argument the empty default list remains, so FdiProperties is never null.
            // A given list is kept by reference rather than copied.
            if (fdiProperties != null)
            {
                _fdiProperties = fdiProperties;
            }
        }

        #endregion
        
        /// <summary>
        /// This is initialised before the constructor body runs, which supplies the default used
        /// when null is passed.
        /// </summary>
        private List<PropertySetting> _fdiProperties = new List<PropertySetting>();
    }
}
