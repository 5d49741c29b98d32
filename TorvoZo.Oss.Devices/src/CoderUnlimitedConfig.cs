/*
 * Concrete Coder Unlimited settings built on the abstract CO460 base: the CompleteUsbDeviveInfo
 * override fills in the USB identity, and the class owns the tray configuration collection. Each
 * constructor lets the base build CommConfigs first, then completes the USB info and builds
 * CommConfigs again. The collection left in place is therefore the one created after vendor,
 * product, driver GUID and serial number are set. Trays can be replaced wholesale, swapped through
 * TrayConfigurations, or updated one tray at a time.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;

#endregion

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class CoderUnlimitedConfig : Co460Config
    {
        #region private  fields

        private XmlSerializableCollection<TrayConfig> _trayConfigs = new XmlSerializableCollection<TrayConfig>();

        #endregion

        #region ~CoderUnlimitedConfig(name, description, deviceSerialNr, secureComm)
        public CoderUnlimitedConfig(string name,
                                    string description,
                                    string deviceSerialNr,
                                    bool secureComm)
            : base(name, description, deviceSerialNr, secureComm)
        {
            CompleteUsbDeviveInfo();
            // Rebuilt from the public properties because the matching base fields are private.
            // Security and buffer size are unchanged, so only the completed USB info differs from
            // what the base built.
            CommConfigs = CreateCommConfigCollection(UsbDeviceInfo, SecureCommunication, CommunicationBufferSize);
        }
        #endregion
        #region ~CoderUnlimitedConfig(name, description)
        public CoderUnlimitedConfig(string name, string description)
            : base(name, description)
        {
            CompleteUsbDeviveInfo();
            CommConfigs = CreateCommConfigCollection(UsbDeviceInfo, SecureCommunication, CommunicationBufferSize);
        }
        #endregion
        #region ~CoderUnlimitedConfig()
        public CoderUnlimitedConfig()
            : base("Coder Unlimited")
        {
            CompleteUsbDeviveInfo();
            CommConfigs = CreateCommConfigCollection(UsbDeviceInfo, SecureCommunication, CommunicationBufferSize);
        }
        #endregion

        #region [protected] {methods}

        /// <summary>
        /// Every constructor here calls this after the base constructor, so these values override
        /// what the base set, including a serial number given to the four-argument constructor.
        /// </summary>
        protected override void CompleteUsbDeviveInfo()
        {
            // USB specific.
            _usbDeviceInfo.SerialNumber = "(auto)";
            _usbDeviceInfo.VendorId = "1411";
            _usbDeviceInfo.ProductId = "0001";
            _usbDeviceInfo.DriverGuid = UsbConstants.TorvozoCo460.WinUsbDriverGuid;
        }

        #endregion

        #region [public] {properties}

        public override IEnumerable<TrayConfig> TrayConfigs
        {
            get { return _trayConfigs; }
        }

        /// <summary>
        /// Null throws and leaves the old collection. A non-null collection is stored by reference
        /// and is also what TrayConfigs returns.
        /// </summary>
        public XmlSerializableCollection<TrayConfig> TrayConfigurations // new property
        {
            get { return _trayConfigs; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _trayConfigs = value;
            }
        }

        /// <summary>
        /// Replaces the whole set: clear, then add every entry of the argument in order.
        /// </summary>
        public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
        {
            _trayConfigs.Clear();
            _trayConfigs.AddRange(trayConfigs);
        }

        // ReSharper disable once CoVariantArrayConversion
        public void AssignTicketMediaToTray(TicketPosition trayId,
                                            TicketMedia ticketMedia)
        {
            // The first tray whose Tray equals trayId gets the new media. Otherwise a new config
            // named "tray config for " plus the position is appended, so a later call for the same
            // tray finds and updates it.
            TrayConfig? trayConfig = null;

            // check for existing configurations
            foreach (TrayConfig tc in _trayConfigs)
            {
                if (tc.Tray != trayId) continue;
                trayConfig = tc;
                break;
            }

            // assign ticket media to tray configuration or create new tray configuration
            if (trayConfig != null)
            {
                trayConfig.TicketMedia = ticketMedia;
            }
            else
            {
                trayConfig = new TrayConfig(trayId, "tray config for " + trayId, ticketMedia);
                _trayConfigs.Add(trayConfig);
            }
        }

        protected override string CreateExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(base.CreateExtendedString());
            sb.Append(", TrayConfigurations=");
            // Same field as TrayConfigurations, so a non-null result here makes the call below
            // safe.
            if (TrayConfigs != null)
            {
                sb.Append(TrayConfigurations.ToExtendedString());
            }
            else
            {
                sb.Append("(null)");
            }
            sb.Append("} ");
            return sb.ToString();
        }
        #endregion
    }
}
