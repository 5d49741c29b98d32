#region Using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices.Properties;

#endregion

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Configuration for the Cox70TX ticket printer on a parallel port. It holds print and erase
    /// settings, timeouts and tray media.
    /// </summary>
    [Serializable]
    public class Cox70TxConfig : DeviceConfig
    {
        #region private  fields

        /// <summary>
        /// By default barcode and RFID are verified and magnetic is not.
        /// </summary>
        private VerifyFlags _verify = (VerifyFlags.Barcode | VerifyFlags.RFID); // property: Verify

        private string _portName = "LPT1";                // property: PortName
        private int _printIntensityPercent = 100;         // property: PrintIntensityPercent
        private int _eraseIntensityPercent = 100;         // property: EraseIntensityPercent
        private TicketEraseMode _eraseMode = TicketEraseMode.Standard; // property: EraseMode
        private int _preheatTimeout = 180;                // property: PreheatTimeout
        private int _manualFeedTimeout = 7000;            // property: ManualFeedTimeout
        private readonly List<TrayConfig> _trayConfigs = new List<TrayConfig>();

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
        [XmlIgnore]
        public bool VerifyBarcode
        {
            get { return ((_verify & VerifyFlags.Barcode) != 0); }
        }

        /// <summary>
        /// Device verifies BLL (id != buffer).
        /// </summary>
        [XmlIgnore]
        public bool VerifyBll
        {
            get { return ((_verify & VerifyFlags.RFID) != 0); }
        }

        /// <summary>
        /// The name of the port that the Cox70TX is attached to (e.g., "LPT1").
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // An empty name throws ArgumentNullException as well, not ArgumentException.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _portName = value;

                // Each port change replaces CommConfigs with a single parallel config for the new
                // port. Other entries set earlier are lost.
                CommConfigs = CreateCommConfigCollection(_portName);
            }
        }

        /// <summary>
        /// The print intensity percentage (50 to 150) to use when printing.
        /// </summary>
        public int PrintIntensityPercent
        {
            get { return _printIntensityPercent; }
            set
            {
                // The accepted range is 50 to 150 inclusive, and values outside it throw without
                // changing the stored value. The default is 100.
                if (value < 50)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "PrintIntensityPercent is out of valid range (50 to 150)!");
                }
                if (value > 150)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "PrintIntensityPercent is out of valid range (50 to 150)!");
                }
                _printIntensityPercent = value;
            }
        }

        /// <summary>
        /// The erase intensity percentage (50 to 150) to use when erasing.
        /// </summary>
        public int EraseIntensityPercent
        {
            get { return _eraseIntensityPercent; }
            set
            {
                // The same inclusive range of 50 to 150 applies to erasing.
                if (value < 50)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "EraseIntensityPercent is out of valid range (50 to 150)!");
                }
                if (value > 150)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "EraseIntensityPercent is out of valid range (50 to 150)!");
                }
                _eraseIntensityPercent = value;
            }
        }

        /// <summary>
        /// The erase mode to use when erasing tickets.
        /// </summary>
        public TicketEraseMode EraseMode
        {
            get { return _eraseMode; }
            set { _eraseMode = value; }
        }

        /// <summary>
        /// The preheat timeout (10 to 10080).
        /// </summary>
        public int PreheatTimeout
        {
            get { return _preheatTimeout; }
            set
            {
                // The range is 10 to 10080 inclusive, with a default of 180. No unit is given
                // here.
                if (value < 10)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "PreheatTimeout is not in valid range (10 to 10080)!");
                }
                if (value > 10080)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "PreheatTimeout is not in valid range (10 to 10080)!");
                }
                _preheatTimeout = value;
            }
        }

        /// <summary>
        /// The number of milliseconds to wait before assuming that the end insertion status
        /// should no longer be displayed in the status.
        /// </summary>
        public int ManualFeedTimeout
        {
            get { return _manualFeedTimeout; }
            set
            {
                // Milliseconds, 1000 to 20000 inclusive; for example 7000 is 7 seconds.
                if (value < 1000)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "ManualFeedTimeout is not in valid range (1000 to 20000)!");
                }
                if (value > 20000)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "ManualFeedTimeout is not in valid range (1000 to 20000)!");
                }
                _manualFeedTimeout = value;
            }
        }

        public override IEnumerable<TrayConfig> TrayConfigs
        {
            get { return _trayConfigs; }
        }

        /// <summary>
        /// Replaces all trays. A null argument throws only after the existing trays have been
        /// cleared.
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
            // Gets the first config for the position, or null when the position has none.
            TrayConfig ?trayConfig = null;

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

        #endregion

        #region [private] {methods}

        /// <summary>
        /// Convenience method to construct the communication configuration object.
        /// </summary>
        /// <param name="portName">The port name to use (e.g., "LPT1").</param>
        /// <returns>The initialized parallel communication configuration object.</returns>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="portName" /> is null or empty.
        /// </exception>
        private static ParallelCommunicationConfig CreateParallelCommunicationConfig(
            string portName)
        {
            if (String.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException(nameof(portName));
            }
            // The port name is upper-cased, so "lpt1" and "LPT1" produce the same config. The
            // value 10 is passed as the second constructor argument.
            ParallelCommunicationConfig commConfig =
                new ParallelCommunicationConfig(
                    portName.ToUpperInvariant(),
                    10);
            return commConfig;
        }

        /// <summary>
        /// Convenience method that creates the communication configuration collection.
        /// </summary>
        /// <param name="portName">The port name to use (e.g., "LPT1").</param>
        /// <returns>The newly constructed communication configuration collection.</returns>
        private static CommunicationConfigCollection CreateCommConfigCollection(string portName)
        {
            CommunicationConfigCollection commConfigs = new CommunicationConfigCollection
                                                            {
                                                                CreateParallelCommunicationConfig(portName)
                                                            };
            return commConfigs;
        }

        #endregion

        #region ~Cox70TxConfig()
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        /// <remarks>
        /// The default name is "Cox70TX".
        /// </remarks>
        public Cox70TxConfig()
            : base("Cox70TX")
        {
            // The field initializer sets _portName to "LPT1" before this runs, so the default
            // collection targets LPT1.
            CommConfigs = CreateCommConfigCollection(_portName);
        }
        #endregion
        #region ~Cox70TxConfig(name, description)
        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" />  and
        /// <see cref="DeviceConfig.Description" /> property.
        /// </summary>
        /// <param name="name">
        /// The new name of this <see cref="Cox70TxConfig" />.
        /// </param>
        /// <param name="description">
        /// The new description of this <see cref="Cox70TxConfig" />.
        /// </param>
        public Cox70TxConfig(string name, string description)
            : base(name, description)
        {
            CommConfigs = CreateCommConfigCollection(_portName);
        }
        #endregion

        #region [public] {methods}
        /// <summary>
        /// <see cref="ILoggerExtensions.ToStringEx { Device }" />
        /// </summary>
        public override string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DeviceConfig {"); // Device start
                sb.Append("Type=");
                sb.Append(GetType().Name);
                // The label is "ComPort" even though this is a parallel port name. The quote marks
                // in the output do not pair up, and log parsers may rely on this exact text.
                sb.Append("\", ComPort=\"");
                sb.Append(PortName);
                sb.Append("\", ChipIds=");
                if (ChipIds != null)
                {
                    sb.Append(ChipIds.ToExtendedString());
                }
                else
                {
                    sb.Append("(unchanged)");
                }
                sb.Append("\", PrintIntensity=");
                sb.Append(PrintIntensityPercent.ToString(CultureInfo.InvariantCulture));
                sb.Append("%");
                sb.Append("\", EraseIntensity=");
                sb.Append(EraseIntensityPercent.ToString(CultureInfo.InvariantCulture));
                sb.Append("%");
                sb.Append("\", Verify=\"");
                sb.Append(Verify.ToString());
                sb.Append("\"");
            sb.Append("} ");                 // Device end
            return sb.ToString();
        }
        #endregion
    }
}
