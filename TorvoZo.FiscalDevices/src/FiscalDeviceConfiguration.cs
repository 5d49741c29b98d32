/*
 * Bundles the setup values handed to IFiscalDevice.Install into an object that is filled once by
 * the constructor and then only read. Each string getter turns a null field into an empty string,
 * and Contractor falls back to Contact.None, so the properties never return null even when the
 * constructor received null. ToExtendedString builds a multi-line dump through those getters and
 * embeds the contractor's own dump.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class FiscalDeviceConfiguration
    {
        #region private fields ....................................................................

        private string _deviceName;
        private string _deviceId;
        private DeviceType _deviceType;
        private string _locationId;
        private string _locationName;
        private string _communicationChannel;
        private string _currency;
        private Contact _contractor;

        #endregion

        #region public properties .................................................................

        public string DeviceName
        {
            get { return _deviceName ?? string.Empty; }
        }

        public string DeviceId
        {
            get { return _deviceId ?? string.Empty; }
        }

        public DeviceType DeviceType
        {
            get { return _deviceType; }
        }

        public string LocationId
        {
            get { return _locationId ?? string.Empty; }
        }

        public string LocationName
        {
            get { return _locationName ?? string.Empty; }
        }

        public string CommunicationChannel
        {
            get { return _communicationChannel ?? string.Empty; }
        } 

        public string Currency
        {
            get { return _currency ?? string.Empty; }
        }

        public Contact Contractor
        {
            get { return _contractor ?? Contact.None; }
        }
        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// The parameter order puts locationName before locationId, which differs from the field
        /// and property order, so positional callers must follow this order. No argument is
        /// checked, and a null is stored as given.
        /// </summary>
        public FiscalDeviceConfiguration(
          string deviceName,
          string deviceId,
          DeviceType deviceType,
          string locationName,
          string locationId,
          string communicationChannel,
          string currency,
          Contact contractor
          )
        {
            _deviceName     = deviceName;
            _deviceId       = deviceId;
            _deviceType     = deviceType;
            _locationName   = locationName;
            _locationId     = locationId;
            _communicationChannel = communicationChannel;
            _currency       = currency;
            _contractor = contractor;
        }
        #endregion

        /// <summary>
        /// Values are read through the properties, so null fields print as empty quotes. When no
        /// contractor was given, Contact.None supplies the nested dump.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("DeviceName='{0}'",             DeviceName);            sb.AppendLine();
            sb.AppendFormat("DeviceId='{0}'",               DeviceId);              sb.AppendLine();
            sb.AppendFormat("DeviceType='{0}'",             DeviceType.ToString()); sb.AppendLine();
            sb.AppendFormat("LocationName='{0}'",           LocationName);          sb.AppendLine();
            sb.AppendFormat("LocationId='{0}'",             LocationId);            sb.AppendLine();
            sb.AppendFormat("CommunicationChannel='{0}'",   CommunicationChannel);  sb.AppendLine();
            sb.AppendFormat("Currency='{0}'",               Currency);              sb.AppendLine();
            // The contractor dump goes between the quotes, so its text, line breaks included,
            // appears inside this one entry.
            sb.AppendFormat("Contractor='{0}'",             Contractor.ToExtendedString()); sb.AppendLine();
            return sb.ToString();
        }
    }
}
