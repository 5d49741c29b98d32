/*
 * Configures a gate key detector whose connection is described by one PortConfig: either a TCP
 * address and port, or a serial port name and baud rate. The port config is the source of truth
 * for CommConfigs. Both constructors and the PortConfig setter turn it into a communication
 * collection through CreateCommConfigCollection, which picks an overload by the object's runtime
 * type. The default is serial port COM1 at 115200 baud.
 */
#region Using directives

using System;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices.Properties;

#endregion

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class KeyDetectorGateConfig : TicketReaderFamilyConfig
    {
        #region private  members

        /// <summary>
        /// Converts property PortConfig to CommConfigs.
        /// </summary>
        /// <param name="portConfig">The port configuration to convert.</param>
        /// <returns>
        /// The constructed CommunicationConfigCollection.
        /// </returns>
        protected static CommunicationConfigCollection CreateCommConfigCollection(PortConfig portConfig)
        {
            if (portConfig == null)
            {
                throw new ArgumentNullException(nameof(portConfig));
            }
            CommunicationConfigCollection commConfigs = null;
            // TcpPortConfig and SerialPortConfig both derive directly from PortConfig, so at most
            // one of the two casts succeeds.
            TcpPortConfig? tcpPortConfig = portConfig as TcpPortConfig;
            if (tcpPortConfig != null)
            {
                commConfigs = CreateCommConfigCollection(
                    tcpPortConfig.Address,
                    tcpPortConfig.Port);
            }
            SerialPortConfig? serialPortConfig = portConfig as SerialPortConfig;
            if (serialPortConfig != null)
            {
                commConfigs = CreateCommConfigCollection(
                    serialPortConfig.PortName,
                    serialPortConfig.Baudrate);
            }
            // Any other PortConfig subclass leaves commConfigs null and is rejected here, and so
            // is an overload result with no entries. Both cases throw ArgumentException with the
            // text portConfig as its message.
            if (commConfigs == null)
            {
                throw new ArgumentException(nameof(portConfig));
            }
            if (commConfigs.Count == 0)
            {
                throw new ArgumentException(nameof(portConfig));
            }
            return commConfigs;
        }

        private PortConfig _portConfig =
            new SerialPortConfig("COM1", EBaudrate.Baudrate115200); // property: PortConfig

        #endregion

        #region ~KeyDetectorGateConfig()
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        public KeyDetectorGateConfig()
            : base("KeyDetector.Gate")
        {
            // Overwrites whatever CommConfigs holds after the base constructor with the collection
            // for the default COM1 serial port.
            CommConfigs = CreateCommConfigCollection(_portConfig);
        }
        #endregion
        #region ~KeyDetectorGateConfig(name, description)
        /// <summary>
        /// This constructor initializes the <see cref="DeviceConfig.Name" /> and
        /// <see cref="DeviceConfig.Description" /> property.
        /// </summary>
        /// <param name="name">The new name of this <see cref="KeyDetectorGateConfig" />.</param>
        /// <param name="description">The new description of this <see cref="KeyDetectorGateConfig" />.</param>
        public KeyDetectorGateConfig(string name,
                                     string description)
            : base(name, description)
        {
            CommConfigs = CreateCommConfigCollection(_portConfig);
        }
        #endregion

        #region [public] {properties}

        public PortConfig PortConfig
        {
            get { return _portConfig; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                // Changing the held PortConfig afterwards, such as its PortName, does not rebuild
                // CommConfigs; assign a PortConfig again to refresh it.
                _portConfig = value;
                CommConfigs = CreateCommConfigCollection(_portConfig);
            }
        }
        #endregion
    }
}
