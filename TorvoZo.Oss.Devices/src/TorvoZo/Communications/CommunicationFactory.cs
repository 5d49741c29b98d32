using System;
using System.Xml.Serialization;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Factory which creates communication instances and protocol layers out of their
    /// configurations and stacks them on top of each other.
    /// </summary>
    public sealed class CommunicationFactory
    {
        /// <summary>
        /// constructor is made private because no need of such factory instances
        /// </summary>
        private CommunicationFactory()
        {
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because dummy has always this as underlying instance</param>
        /// <returns></returns>
        private static DummyCommunication Create(DummyCommunicationConfig config, Communication comm)
        {
            // A link layer is always the bottom of a stack, so it must be the first config and
            // receives no underlying instance.
            if (comm != null)
                throw new ArgumentException("A dummy communication instance cannot be pushed over an other communication instance!");

            // dummy communication port
            DummyCommunication dummyCom = new DummyCommunication(new DummyProperties() { Identification = config.Identification });

            return dummyCom;
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="serialConfig">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because serial has always this as underlying instance</param>
        /// <returns></returns>
        private static SerialCommunication Create(SerialCommunicationConfig serialConfig, Communication comm)
        {
            // Serial is a bottom layer: it only accepts a null underlying instance, so its config
            // must come first in the collection.
            if (comm != null)
                throw new ArgumentException("A serial communication instance cannot be pushed over an other communication instance!");

            // serial communication port
            SerialCommunication serialCom = new SerialCommunication(
                new SerialProperties
                {
                    PortName = serialConfig.PortName,
                    Baudrate = serialConfig.Baudrate,
                    DataBits = serialConfig.DataBits,
                    StopBits = serialConfig.StopBits,
                    FlowControl = serialConfig.FlowControl
                }
            );

            return serialCom;
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="parallelConfig">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because parallel has always this as underlying instance</param>
        /// <returns></returns>
        private static ParallelCommunication Create(ParallelCommunicationConfig parallelConfig, Communication comm)
        {
            // Parallel is a bottom layer and must be the first config; any earlier layer makes
            // this throw.
            if (comm != null)
                throw new ArgumentException("A parallel communication instance cannot be pushed over an other communication instance!");

            // Only the port name and read interval are carried over; the parallel properties get
            // nothing else from the config.
            ParallelCommunication parallelCom = new ParallelCommunication(
                new ParallelProperties
                {
                    PortName = parallelConfig.PortName,
                    ReadTimeInterval = parallelConfig.ReadTimeInterval
                }
            );

            return parallelCom;
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="usbConfig">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because usb has always this as underlying instance</param>
        /// <returns></returns>
        private static UsbCommunication Create(UsbCommunicationConfig usbConfig, Communication comm)
        {
            // USB is a bottom layer and must be the first config; any earlier layer makes this
            // throw.
            if (comm != null)
                throw new ArgumentException("A usb communication instance cannot be pushed over an other communication instance!");

            // usb communication port
            UsbCommunication usbCom = new UsbCommunication(
                new UsbProperties
                {
                    VendorId = usbConfig.VendorId,
                    ProductId = usbConfig.ProductId,
                    DeviceSerialNumber = usbConfig.DeviceSerialNumber,
                    DriverGuid = usbConfig.DriverGuid,
                    Interface = usbConfig.Interface
                }
            );

            return usbCom;
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="tcpConfig">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because tcp has always this as underlying instance</param>
        /// <returns></returns>
        private static TcpCommunication Create(TcpCommunicationConfig tcpConfig, Communication comm)
        {
            // TCP is a bottom layer and must be the first config; any earlier layer makes this
            // throw.
            if (comm != null)
                throw new ArgumentException("A tcp communication instance cannot be pushed over an other communication instance!");

            // tcp communication
            TcpCommunication tcpCom = new TcpCommunication(
                new TcpProperties
                {
                    Server = tcpConfig.Server,
                    Port = tcpConfig.Port,
                    ConnectTimeout = tcpConfig.ConnectTimeout
                }
            );

            return tcpCom;
        }

        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="printerConfig">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance; always null because the windows printer has always this as underlying instance</param>
        /// <returns></returns>
        private static WindowsPrinterCommunication Create(WindowsPrinterCommunicationConfig printerConfig, Communication comm)
        {
            // The Windows printer is a bottom layer and must be the first config; any earlier
            // layer makes this throw.
            if (comm != null)
                throw new ArgumentException("A windows printer communication instance cannot be pushed over an other communication instance!");

            // windows printer communication port
            WindowsPrinterCommunication printerCom = new WindowsPrinterCommunication(
                new WindowsPrinterProperties
                {
                    PrinterName = printerConfig.PrinterName,
                    Ski370EquivalentType = printerConfig.Ski370EquivalentType
                }
            );

            return printerCom;
        }

        /// <summary>
        /// push new key detector protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance;</param>
        /// <returns></returns>
        private static TorvoZoKeyDetectorProtocol Create(TorvoZoKeyDetectorProtocolConfig config, Communication comm)
        {
            // A protocol layer wraps an existing instance, so its config can never be the first
            // one in the stack.
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where this protocol layer can be pushed on!");

            // The new protocol receives the lower instance, so disposing the top of the stack is
            // expected to reach down to it.
            TorvoZoKeyDetectorProtocol keyDetectorProt = new TorvoZoKeyDetectorProtocol(comm,
                new TorvoZoKeyDetectorProperties { DeviceId = config.DeviceId, HostId = config.HostId });

            return keyDetectorProt;
        }

        /// <summary>
        /// push new usb device protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance;</param>
        /// <returns></returns>
        private static TorvoZoUsbDeviceProtocol Create(TorvoZoUsbDeviceProtocolConfig config, Communication comm)
        {
            // A protocol layer needs a lower instance, so this config cannot be first in the
            // stack.
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where this protocol layer can be pushed on!");

            TorvoZoUsbDeviceProtocol usbDeviceProt = new TorvoZoUsbDeviceProtocol(comm,
                new TorvoZoUsbDeviceProperties
                {
                    ConnectionId = config.ConnectionId,
                    FrameType = config.FrameType,
                    MaxMessageLength = config.MaxMessageLength
                });

            return usbDeviceProt;
        }

        /// <summary>
        /// push new tcp device protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance;</param>
        /// <returns></returns>
        private static TorvoZoTcpDeviceProtocol Create(TorvoZoTcpDeviceProtocolConfig config, Communication comm)
        {
            // A protocol layer needs a lower instance, so this config cannot be first in the
            // stack.
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where this protocol layer can be pushed on!");

            TorvoZoTcpDeviceProtocol tcpDeviceProt = new TorvoZoTcpDeviceProtocol(comm,
                new TorvoZoTcpDeviceProperties
                {
                    ConnectReadWriteTimeout = config.ConnectReadWriteTimeout,
                    DelayAfterSend = config.DelayAfterSend,
                    ShutdownMode = config.ShutdownMode
                });

            return tcpDeviceProt;
        }

        /// <summary>
        /// push new security protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance</param>
        /// <returns></returns>
        private static TorvoZoSecurityProtocol Create(TorvoZoSecurityProtocolConfig config, Communication comm)
        {
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where the security protocol layer can be pushed on!");

            // The duplicate timeout is narrowed to int here; a value outside the int range does
            // not survive the cast unchanged.
            TorvoZoSecurityProtocol securityProt = new TorvoZoSecurityProtocol(comm,
                new TorvoZoSecurityProperties { 
                    IgnoreDuplicateMessages = config.IgnoreDuplicateMessages,
                    IgnoreDuplicateMessagesTimeout = (int)config.IgnoreDuplicateMessagesTimeout
                });
                
            return securityProt;
        }

        /// <summary>
        /// push new SIO450 simple protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance</param>
        /// <returns></returns>
        private static TorvoZoSIO450SimpleProtocol Create(TorvoZoSIO450SimpleProtocolConfig config, Communication comm)
        {
            // A protocol layer needs a lower instance, so this config cannot be first in the
            // stack.
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where the security protocol layer can be pushed on!");

            TorvoZoSIO450SimpleProtocol securityProt = new TorvoZoSIO450SimpleProtocol(comm,
                new TorvoZoSIO450SimpleProperties
                {
                    DeviceId = config.DeviceId,
                    HostId = config.HostId
                });

            return securityProt;
        }

        /// <summary>
        /// push new print at home reader protocol layer on an underlying communication instance
        /// </summary>
        /// <param name="config">configuration where communication instance can be created out of</param>
        /// <param name="comm">underlying communication instance</param>
        /// <returns></returns>
        private static TorvoZoPrintAtHomeScannerProtocol Create(TorvoZoPrintAtHomeScannerProtocolConfig config, Communication comm)
        {
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where the scanner protocol layer can be pushed on!");

            return new TorvoZoPrintAtHomeScannerProtocol(comm, new TorvoZoPrintAtHomeScannerProperties());
        }

        private static TorvoZoPrintAtHomeReaderProtocol Create(TorvoZoPrintAtHomeReaderProtocolConfig config, Communication comm)
        {
            // A protocol layer needs a lower instance, so this config cannot be first in the
            // stack.
            if (comm == null)
                throw new ArgumentException("There must be an other communication instance where the security protocol layer can be pushed on!");

            // No values are taken from the config; the reader layer always starts with default
            // properties.
            TorvoZoPrintAtHomeReaderProtocol securityProt = new TorvoZoPrintAtHomeReaderProtocol(comm,
                new TorvoZoPrintAtHomeReaderProperties());

            return securityProt;
        }

       
        /// <summary>
        /// push new communication layer on an underlying communication instance
        /// </summary>
        /// <param name="config">communication config</param>
        /// <param name="comm">underlying communication instance, null in the case of the first communication layer</param>
        /// <returns></returns>
        private static Communication Create(CommunicationConfig config, Communication comm)
        {
            // communication layer

            DummyCommunicationConfig dummyConfig = config as DummyCommunicationConfig;
            // The as-casts pick the first matching type, so if one config class derives from
            // another, the more derived check must come earlier.
            if (dummyConfig != null)
                return Create(dummyConfig, comm);

            SerialCommunicationConfig serialConfig = config as SerialCommunicationConfig;
            if (serialConfig != null)
                return Create(serialConfig, comm);

            ParallelCommunicationConfig parallelConfig = config as ParallelCommunicationConfig;
            if (parallelConfig != null)
                return Create(parallelConfig, comm);

            TcpCommunicationConfig tcpConfig = config as TcpCommunicationConfig;
            if (tcpConfig != null)
                return Create(tcpConfig, comm);

            UsbCommunicationConfig usbConfig = config as UsbCommunicationConfig;
            if (usbConfig != null)
                return Create(usbConfig, comm);

            // protocol-layer

            TorvoZoKeyDetectorProtocolConfig keyDetectorConfig = config as TorvoZoKeyDetectorProtocolConfig;
            if (keyDetectorConfig != null)
                return Create(keyDetectorConfig, comm);

            TorvoZoTcpDeviceProtocolConfig tcpDeviceConfig = config as TorvoZoTcpDeviceProtocolConfig;
            if (tcpDeviceConfig != null)
                return Create(tcpDeviceConfig, comm);

            TorvoZoUsbDeviceProtocolConfig usbDeviceConfig = config as TorvoZoUsbDeviceProtocolConfig;
            if (usbDeviceConfig != null)
                return Create(usbDeviceConfig, comm);

            TorvoZoSecurityProtocolConfig securityConfig = config as TorvoZoSecurityProtocolConfig;
            if (securityConfig != null)
                return Create(securityConfig, comm);

            TorvoZoSIO450SimpleProtocolConfig simpleConfig = config as TorvoZoSIO450SimpleProtocolConfig;
            if (simpleConfig != null)
                return Create(simpleConfig, comm);

            TorvoZoPrintAtHomeReaderProtocolConfig patHomeConfig = config as TorvoZoPrintAtHomeReaderProtocolConfig;
            if (patHomeConfig != null)
                return Create(patHomeConfig, comm);

            TorvoZoPrintAtHomeScannerProtocolConfig scannerConfig = config as TorvoZoPrintAtHomeScannerProtocolConfig;
            if (scannerConfig != null)
                return Create(scannerConfig, comm);

            WindowsPrinterCommunicationConfig printerConfig = config as WindowsPrinterCommunicationConfig;
            if (printerConfig != null)
                return Create(printerConfig, comm);

            EvolisCommunicationConfig evolisConfig = config as EvolisCommunicationConfig;
            if (evolisConfig != null)
            {
                if (comm != null)
                    throw new ArgumentException("An Evolis printer communication instance cannot be pushed over an other communication instance!");
                return new EvolisCommunication(new WindowsPrinterProperties { PrinterName = evolisConfig.PrinterName });
            }

            // An unknown config type gives null instead of throwing, and the stack builders turn
            // that null into a CommunicationException.
            return null;
        }

        /// <summary>
        /// This method creates a stack of communication instances. The Communication has only
        /// one socket, so it can only create one stack of communication instances.
        /// </summary>
        /// <param name="commConfigs">configuration of communication instances</param>
        /// <returns></returns>
        public static Communication CreateCommunicationStack(CommunicationConfigCollection commConfigs)
        {
            // The order of the collection is the order of the stack: the first entry is the bottom
            // link and each later entry wraps the one before.
            if (commConfigs == null)
                throw new ArgumentNullException("commConfigs");

            Communication topCom = null;

            // create the communication instances out of their configurations
            try
            {
                // A null entry in the collection makes Create return null and fails the build, but
                // the message text then dereferences that null config.
                foreach (CommunicationConfig config in commConfigs)
                {
                    // The current top is handed to the next layer, so each layer owns everything
                    // below it.
                    Communication comm = Create(config,topCom);
                    if (comm == null)
                        throw new CommunicationException("Could not create a communication instance out of " + config.GetType().FullName);
                    topCom = comm;
                }
            }
            catch
            {
                // Only the current top is disposed, on the assumption that disposing it releases
                // the layers below it as well.
                if (topCom != null)
                {
                    topCom.Dispose();
                    topCom = null;
                }
                // The exception is rethrown unchanged after cleanup, so callers never receive a
                // half-built stack.
                throw;
            }

            // An empty collection gives back null and not an exception.
            return topCom;
        }

        /// <summary>
        /// This method creates a stack of communication instances. The Communication has only
        /// one socket, so it can only create one stack of communication instances.
        /// </summary>
        /// <param name="commConfigs">configuration of communication instances</param>
        /// <returns></returns>
        public static Communication CreateCommunicationStack(params CommunicationConfig[] commConfigs)
        {
            // This has the same behaviour as the collection overload: the first config is the
            // bottom layer, and an empty array returns null.
            if (commConfigs == null)
                throw new ArgumentNullException("commConfigs");

            Communication topCom = null;

            // create the communication instances out of their configurations
            try
            {
                foreach (CommunicationConfig config in commConfigs)
                {
                    Communication comm = Create(config, topCom);
                    if (comm == null)
                        throw new CommunicationException("Could not create a communication instance out of " + config.GetType().FullName);
                    topCom = comm;
                }
            }
            catch
            {
                // Only the top is disposed, on the assumption that each layer disposes the one
                // below it.
                if (topCom != null)
                {
                    topCom.Dispose();
                    topCom = null;
                }
                throw;
            }

            return topCom;
        }
    }
}
