using System;
using System.Collections.Generic;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents the device configuration data for a Print@Home reader.
    /// </summary>
    public class PrintAtHomeReaderConfig : DeviceConfig
    {
        #region Fields

        /// <summary>
        /// The serial port for communication with an Print@Home reader.
        /// </summary>
        private string _portName = "COM1";

        /// <summary>
        /// Holds the illumination intensity in percent.
        /// </summary>
        private int _illuminationIntensityPercent = 85;

        /// <summary>
        /// Holds the barcode symbologies to decode.
        /// </summary>
        private List<Common.Identifications.BarcodeSymbology> _symbologies = new();
        #endregion

        #region Object Lifecycle

        /// <summary>
        /// Initializes a new instance of the PrintAtHomeReaderConfig class 
        /// with default values.
        /// </summary>
        public PrintAtHomeReaderConfig()
            : base("Print@Home Reader")
        {
            // create and add the communication config
            this.CommConfigs = CreateCommunicationConfigs(_portName);
            // The constructors add Code128 and PDF417 by default; a caller who does not want them
            // must remove them after construction.
            Symbologies.Add(Common.Identifications.BarcodeSymbology.Code_128);
            Symbologies.Add(Common.Identifications.BarcodeSymbology.Unknown);
        }

        /// <summary>
        /// Initializes a new instance of the PrintAtHomeReaderConfig class 
        /// with specific values.
        /// </summary>
        /// <param name="name">The name of this configuration. This name is just something to identify the configuration.</param>
        /// <param name="description">The description  of this Print@Home Reader configuration. This name is just something to identify this configuration.</param>
        public PrintAtHomeReaderConfig(string name, string description)
            : base(name, description)
        {
            // create and add the communication config
            this.CommConfigs = CreateCommunicationConfigs(_portName);
            // Same default symbologies as the parameterless constructor, so both construction
            // paths start with the same decode list.
            Symbologies.Add(Common.Identifications.BarcodeSymbology.Code_128);
            Symbologies.Add(Common.Identifications.BarcodeSymbology.Unknown);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the port name.
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set
            {
                // Empty names are rejected along with null, so the stored name always has at least
                // one character.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                // save the new port name
                _portName = value;

                // create a new collection and assign it with the communication.config
                this.CommConfigs = CreateCommunicationConfigs(_portName);
            }
        }

        /// <summary>
        /// Gets or sets the value of the illumination intensity.
        /// </summary>
        public int IlluminationIntensityPercent
        {
            get { return _illuminationIntensityPercent; }
            set
            {
                // Inclusive range of 0 to 100, so 0 is allowed; the default is 85.
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value > 100) throw new ArgumentOutOfRangeException("value");
                _illuminationIntensityPercent = value;
            }
        }

        /// <summary>
        /// Gets the collection of barcode symbologies to decode.
        /// </summary>
        public List<Common.Identifications.BarcodeSymbology> Symbologies => _symbologies;

        /// <summary>
        /// Adds a barcode symbology if it is not contained yet.
        /// </summary>
        /// <param name="symbology">The symbology to add.</param>
        public void AddSymbology(Common.Identifications.BarcodeSymbology symbology) { if (!_symbologies.Contains(symbology)) { _symbologies.Add(symbology); } }

        /// <summary>
        /// Removes a barcode symbology if it is contained.
        /// </summary>
        /// <param name="symbology">The symbology to remove.</param>
        public void RemoveSymbology(Common.Identifications.BarcodeSymbology symbology) { if (_symbologies.Contains(symbology)) { _symbologies.Remove(symbology); } }

        #endregion

        #region Communication Config Factory

        /// <summary>
        /// Returns an appropriate or user-specified CommunicationConfig object.
        /// </summary>
        private static SerialCommunicationConfig CreateSerialCommunicationConfig(string portName)
        {
            // This reader runs at 115200 baud, unlike the 38400 baud used in OposConfig; the port
            // name is used exactly as given, without upper-casing.
            return new SerialCommunicationConfig(portName, EBaudrate.Baudrate115200, EParity.NoParity, EDataBits.EightDataBits,
                EStopBits.OneStopBit, EFlowControl.XonXoffFlowControl);
        }

        /// <summary>
        /// Creates a <see cref="CommunicationConfigCollection"/> based on the specified COM port name.
        /// </summary>
        /// <param name="portName">Name of the COM port.</param>
        /// <returns>A configured <see cref="CommunicationConfigCollection"/> instance.</returns>
        private static CommunicationConfigCollection CreateCommunicationConfigs(string portName)
        {
            // The serial config comes first, followed by the reader protocol config layered on top
            // of it.
            var commconfigs = new CommunicationConfigCollection
            {
                CreateSerialCommunicationConfig(portName),
                new TorvoZoPrintAtHomeReaderProtocolConfig()
            };

            return commconfigs;
        }

        #endregion

        #region ToString

        /// <summary>
        /// Returns a verbose string representation of this object.
        /// </summary>
        /// <returns>A <see cref="String"/> object.</returns>
        public override string ToExtendedString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append("DeviceConfig {");
            sb.Append("Type=");
            sb.Append(GetType().Name);
            sb.Append("\", ComPort=\"");
            sb.Append(PortName);
            sb.Append("\", IlluminationIntensity=\"");
            sb.Append(IlluminationIntensityPercent);
            sb.Append("\", Symbologies={");
            // Each entry is followed by ", ", so the last one keeps a trailing separator; an empty
            // list gives "{}".
            foreach (var symbol in Symbologies) sb.Append($"{symbol}, ");
            sb.Append("} ");
            sb.Append("} ");

            return sb.ToString();
        }
        #endregion
    }
}
