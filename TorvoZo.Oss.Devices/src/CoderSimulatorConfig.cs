/*
 * Holds the settings of a simulated coder device on top of the common device settings from
 * DeviceConfig: verification flags, random identification options, templates, a behavior selection
 * and ticket media per tray. Its communication setup comes from DeviceId rather than from a port.
 * Every constructor, and each DeviceId assignment, rebuilds CommConfigs as a single dummy entry
 * that carries the id. Tray configurations live in one private list, which AssignTrayConfigs
 * replaces as a whole and AssignTicketMediaToTray updates one tray at a time.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices.Properties;

#endregion

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The XmlInclude attributes let XmlSerializer read and write the GUI and console subclasses
    /// wherever a CoderSimulatorConfig is expected.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(CoderSimulatorGuiConfig))]
    [System.Xml.Serialization.XmlInclude(typeof(CoderSimulatorConsoleConfig))]
    public class CoderSimulatorConfig : DeviceConfig
    {
        #region private  fields

        /// <summary>
        /// None of these four has an initializer, so they start as false, null, null and the enum's
        /// zero value.
        /// </summary>
        private bool _readRecentlyWrittenDataCarrier;
        private string _randomSerialNumberTemplate;
        private string _randomChipIdTemplate;
        private CoderSimulatorBehaviorEnum _behaviorType;

        #endregion

        #region [public] {properties}

        /// <summary>
        /// Device verification options.
        /// </summary>
        public VerifyFlags Verify
        {
            get { return _verify; }
            set { _verify = value; }
        }

        /// <summary>
        /// Device verifies barcode.
        /// </summary>
        public bool VerifyBarcode
        {
            // Each Verify* property tests one bit of Verify. With Verify set to Barcode only,
            // VerifyBarcode is true while VerifyBll and VerifyMagnetic are false. They have no
            // setter, so change them through Verify.
            get { return ((_verify & VerifyFlags.Barcode) != 0); }
        }

        /// <summary>
        /// Device verifies BLL (id != buffer).
        /// </summary>
        public bool VerifyBll
        {
            get { return ((_verify & VerifyFlags.RFID) != 0); }
        }

        /// <summary>
        /// Device verifies magnetic (parity check).
        /// </summary>
        public bool VerifyMagnetic
        {
            get { return ((_verify & VerifyFlags.Magnetic) != 0); }
        }

        public bool RandomIdentification
        {
            get { return _randomIdentification; }
            set { _randomIdentification = value; }
        }

        public bool ReadRecentlyWrittenDataCarrier
        {
            get { return _readRecentlyWrittenDataCarrier; }
            set { _readRecentlyWrittenDataCarrier = value; }
        }

        public string DeviceId  // new property
        {
            get { return _deviceId; }
            set
            {
                // Only null is rejected; an empty string is accepted and becomes the dummy entry's
                // Identification.
                if (value == null)
                {
                    throw new ArgumentNullException("value", "DeviceId must not be null!");
                }
                _deviceId = value;

                // A new collection replaces the old one, so any entries added to CommConfigs
                // earlier are dropped and the only entry afterwards is a dummy one carrying the
                // new id.
                CommConfigs = CreateCommConfigCollection(_deviceId);
            }
        }

        public string
            RandomSerialNumberTemplate
        {
            get { return _randomSerialNumberTemplate; }
            set { _randomSerialNumberTemplate = value; }
        }

        public string
            RandomChipIdTemplate
        {
            get { return _randomChipIdTemplate; }
            set { _randomChipIdTemplate = value; }
        }

        public CoderSimulatorBehaviorEnum BehaviorType  // new property
        {
            get { return _behaviorType; }
            set { _behaviorType = value; }
        }

        public override IEnumerable<TrayConfig> TrayConfigs
        {
            // Returns the live list rather than a copy, so later changes made by AssignTrayConfigs
            // or AssignTicketMediaToTray show through an enumerable obtained earlier.
            get { return _trayConfigs; }
        }

        public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
        {
            // Clears and refills the same list instance instead of replacing it, which keeps
            // enumerables already handed out by TrayConfigs pointing at current data; entries keep
            // the given order, duplicates included.
            _trayConfigs.Clear();
            _trayConfigs.AddRange(trayConfigs);
        }

        // ReSharper disable once CoVariantArrayConversion
        public void AssignTicketMediaToTray(
            TicketPosition trayId,
            TicketMedia ticketMedia)
        {
            TrayConfig? trayConfig = null;

            // check for existing configurations
            foreach (TrayConfig tc in _trayConfigs)
            {
                // Only the first entry whose Tray equals trayId is used; any later entries for the
                // same tray keep their old media.
                if (tc.Tray != trayId) continue;
                trayConfig = tc;
                break;
            }

            // assign ticket media to tray configuration or create new tray configuration
            if (trayConfig != null)
            {
                // The entry found is changed in place, so the list needs no re-add.
                trayConfig.TicketMedia = ticketMedia;
            }
            else
            {
                // A tray seen for the first time gets a generated description, "tray config for "
                // followed by trayId's string form, and is appended at the end of the list.
                trayConfig = new TrayConfig(trayId, "tray config for " + trayId, ticketMedia);
                _trayConfigs.Add(trayConfig);
            }
        }

        #endregion

        #region private  members

        private static CommunicationConfigCollection CreateCommConfigCollection(string deviceId)
        {
            CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();

            DummyCommunicationConfig commConfig = new DummyCommunicationConfig();
            // The device id set as Identification is the only value given to the dummy config; no
            // port or address is involved.
            commConfig.Identification = deviceId; // for identification of simulator instance
            commConfigs.Add(commConfig);

            return commConfigs;
        }

        /// <summary>
        /// Verification defaults to VerifyFlags.All, and random identification defaults to on.
        /// </summary>
        private VerifyFlags _verify = VerifyFlags.All;        // property: Verify
        private bool _randomIdentification = true;            // property: RandomIdentification

        /// <summary>
        /// Field initializers run before any constructor body, so each instance already has a fresh
        /// GUID string when the constructors build CommConfigs. Two configs created without setting
        /// DeviceId therefore get different ids.
        /// </summary>
        private string _deviceId = Guid.NewGuid().ToString(); // set new default device id

        /// <summary>
        /// Readonly, so the list instance returned by TrayConfigs never changes; only its contents
        /// do.
        /// </summary>
        private readonly List<TrayConfig> _trayConfigs = new List<TrayConfig>();

        #endregion

        #region ~CoderSimulatorConfig()
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        public CoderSimulatorConfig()
            : base("Coder Simulator")
        {
            // The base constructor leaves CommConfigs as an empty collection, so each constructor
            // replaces it with the dummy entry for the default GUID id.
            CommConfigs = CreateCommConfigCollection(_deviceId);
        }
        #endregion
        #region ~CoderSimulatorConfig(name)
        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" /> property.
        /// </summary>
        /// <param name="name">The new name of this <see cref="CoderSimulatorConfig" />.</param>
        public CoderSimulatorConfig (string name)
            : base(name)
        {
            // base(name) rejects a null name and also copies the name into Description before this
            // runs.
            CommConfigs = CreateCommConfigCollection(_deviceId);
        }
        #endregion
        #region ~CoderSimulatorConfig(name, description)
        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" />  and
        /// <see cref="DeviceConfig.Description" /> property.
        /// </summary>
        /// <param name="name">
        /// The new name of this <see cref="CoderSimulatorConfig" />.
        /// </param>
        /// <param name="description">
        /// The new description of this <see cref="CoderSimulatorConfig" />.
        /// </param>
        public CoderSimulatorConfig(string name, string description)
            : base(name, description)
        {
            // base(name, description) throws on a null name or description before this line is
            // reached.
            CommConfigs = CreateCommConfigCollection(_deviceId);
        }
        #endregion

        /// <summary>
        /// <see cref="ILoggerExtensions.ToStringEx { Device }" />
        /// </summary>
        public override string ToExtendedString()
        {
            // Builds its own text instead of calling CreateExtendedString, so Name,
            // KeepAliveInterval and the permission settings do not appear. A default instance
            // starts like DeviceConfig {Type=CoderSimulatorConfig, DeviceId=<guid>,
            // RandomIdentification=True, ReadRecentlyWrittenDataCarrier=False.
            StringBuilder sb =  new StringBuilder();
            sb.Append("DeviceConfig {"); // Device start
                sb.Append("Type=");
                sb.Append(GetType().Name);
                sb.Append(", DeviceId=");
                sb.Append(DeviceId);
                sb.Append(", RandomIdentification=");
                sb.Append(RandomIdentification);
                sb.Append(", ReadRecentlyWrittenDataCarrier=");
                sb.Append(ReadRecentlyWrittenDataCarrier);
                sb.Append("\", ChipIds=");
                if (ChipIds != null)
                {
                    sb.Append(ChipIds.ToExtendedString());
                }
                else
                {
                    sb.Append("(unchanged)");
                }
                sb.Append(", Verify=\"");
                sb.Append(Verify.ToString());
            sb.Append("}");                  // Device end
            return sb.ToString();
        }
    }
}
