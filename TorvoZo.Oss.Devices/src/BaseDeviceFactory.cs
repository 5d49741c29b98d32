/*
 * Builds ready-to-use device objects. Each method fills in a transport configuration (serial, USB
 * or parallel) and adds a device-specific protocol configuration where one is needed. It then asks
 * CommunicationFactory.CreateCommunicationStack for a Communication stack and passes that stack
 * into the device's constructor. Every serial device here uses 8 data bits, no parity, one stop
 * bit and no flow control; only the port name and baud rate vary. Overloads without a baud rate
 * forward to the full overload with a fixed default. The factory holds no fields, so calls do not
 * depend on each other.
 */
using System;
using TorvoZo.Communications;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This factory creates device instances together with their communication stacks.
    /// </summary>
    public sealed class BaseDeviceFactory
    {
        /// <summary>
        /// The scanner runs at 9600 baud, the slowest fixed rate in this factory, with a protocol
        /// config that takes no arguments.
        /// </summary>
        public static PrintAtHomeScanner CreatePrintAtHomeScannerDevice(string port)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = EBaudrate.Baudrate9600;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoPrintAtHomeScannerProtocolConfig phsProtocol = new TorvoZoPrintAtHomeScannerProtocolConfig();

            // The stack is built from the finished port settings, so any change to the port has to
            // be made before this call.
            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, phsProtocol);

            // No open or connect call is made here; the returned object just holds the stack.
            PrintAtHomeScanner printer = new PrintAtHomeScanner(communication);

            return printer;
        }

        /// <summary>
        /// Same serial shape as the scanner, but at 115200 baud and with the reader's own protocol
        /// config. The analyzer warning is suppressed because the stack is created here and handed
        /// to the returned device rather than disposed in this method.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static PrintAtHomeReader CreatePrintAtHomeReaderDevice(string port)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = EBaudrate.Baudrate115200;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoPrintAtHomeReaderProtocolConfig phsProtocol = new TorvoZoPrintAtHomeReaderProtocolConfig();

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, phsProtocol);

            PrintAtHomeReader printer = new PrintAtHomeReader(communication);

            return printer;
        }

        /// <summary>
        /// Defaults the SD705 to 19200 baud; the two-argument overload lets a caller pass another
        /// rate.
        /// </summary>
        public static SD705 CreateSD705Device(string port)
        {
            // usb must have bd/s 19200 
            return CreateSD705Device(port, EBaudrate.Baudrate19200);
        }

        /// <summary>
        /// Builds the SD705 stack on the simple SIO450 protocol. Apart from the port, the baud rate
        /// is the only serial setting the caller controls.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static SD705 CreateSD705Device(string port, EBaudrate baudrate)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = baudrate;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            // SD705: desl.(chg=31) + masl.(appl=1)
            TorvoZoSIO450SimpleProtocolConfig simpleSioProtocol = new TorvoZoSIO450SimpleProtocolConfig(31, 1);

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, simpleSioProtocol);

            SD705 sd705 = new SD705(communication);
            return sd705;
        }

        /// <summary>
        /// Unlike the SD705, there is no baud-rate overload: the SD805 is fixed at 115200 baud with
        /// the same SIO450 protocol arguments (31, 1).
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static SD805 CreateSD805Device(string port)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = EBaudrate.Baudrate115200;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoSIO450SimpleProtocolConfig simpleSioProtocol = new TorvoZoSIO450SimpleProtocolConfig(31, 1);  // SD805: desl.(chg=31) + masl.(appl=1)

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, simpleSioProtocol);

            SD805 sd805 = new SD805(communication);
            return sd805;
        }

        /// <summary>
        /// Identical to CreateSD805Device except for the device class it builds; the protocol
        /// arguments (31, 1) are shared by all SIO450-based devices in this factory.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static MobileReaderGate CreateMobileReaderGateDevice(string port)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = EBaudrate.Baudrate115200;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoSIO450SimpleProtocolConfig simpleSioProtocol = new TorvoZoSIO450SimpleProtocolConfig(31, 1);  // MRG: desl.(chg=31) + masl.(appl=1)

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, simpleSioProtocol);

            MobileReaderGate gate = new MobileReaderGate(communication);
            return gate;
        }

        /// <summary>
        /// Same 115200-baud SIO450 setup as the mobile reader gate, but it produces a
        /// KeyDetectorGate.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static KeyDetectorGate CreateKeyDetectorGateDevice(string port)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = EBaudrate.Baudrate115200;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoSIO450SimpleProtocolConfig simpleSioProtocol = new TorvoZoSIO450SimpleProtocolConfig(31, 1);  // DBG: desl.(chg=31) + masl.(appl=1)

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, simpleSioProtocol);

            KeyDetectorGate gate = new KeyDetectorGate(communication);
            return gate;
        }

        /// <summary>
        /// Defaults to 19200 baud, as for the SD705.
        /// </summary>
        public static KeyDetectorDuo CreateKeyDetectorDuoDevice(string port)
        {
            return CreateKeyDetectorDuoDevice(port, EBaudrate.Baudrate19200);
        }

        /// <summary>
        /// Uses the key detector protocol instead of SIO450, with function level
        /// EKeyDetectorFunctionLevel.FunctionLevelHandleAck.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static KeyDetectorDuo CreateKeyDetectorDuoDevice(string port, EBaudrate baudrate)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = baudrate;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            TorvoZoKeyDetectorProtocolConfig kdProtocol = new TorvoZoKeyDetectorProtocolConfig(0x00, 0x01, EKeyDetectorFunctionLevel.FunctionLevelHandleAck);
            // These assignments come after construction and repeat the constructor's 0x00 and
            // 0x01, so their values are the ones left in effect. An address change made only in
            // the constructor call would be overwritten here.
            kdProtocol.HostId = 0x00;
            kdProtocol.DeviceId = 0x01;

            Communication communication =
                CommunicationFactory.CreateCommunicationStack(serialPort, kdProtocol);

            KeyDetectorDuo printer = new KeyDetectorDuo(communication);

            return printer;
        }

        /// <summary>
        /// Defaults to 38400 baud.
        /// </summary>
        public static Cox70TDM CreateCox70TDMDevice(string port)
        {
            return CreateCox70TDMDevice(port, EBaudrate.Baudrate38400);
        }

        /// <summary>
        /// Builds the stack from the serial config alone. No protocol config is passed, so the
        /// transport-only overload of CreateCommunicationStack is used.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static Cox70TDM CreateCox70TDMDevice(string port, EBaudrate baudrate)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = baudrate;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            Communication communication = CommunicationFactory.CreateCommunicationStack(serialPort);

            Cox70TDM printer = new Cox70TDM(communication);

            return printer;
        }

        /// <summary>
        /// Defaults to 38400 baud, like the Cox70TDM.
        /// </summary>
        public static CoderLight CreateCoderLightDevice(string port)
        {
            return CreateCoderLightDevice(port, EBaudrate.Baudrate38400);
        }

        /// <summary>
        /// Same transport-only stack as the Cox70TDM, wrapped in a CoderLight.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static CoderLight CreateCoderLightDevice(string port, EBaudrate baudrate)
        {
            SerialCommunicationConfig serialPort = new SerialCommunicationConfig();
            serialPort.PortName = port;
            serialPort.Baudrate = baudrate;
            serialPort.Parity = EParity.NoParity;
            serialPort.DataBits = EDataBits.EightDataBits;
            serialPort.StopBits = EStopBits.OneStopBit;
            serialPort.FlowControl = EFlowControl.NoFlowControl;

            Communication communication = CommunicationFactory.CreateCommunicationStack(serialPort);

            CoderLight printer = new CoderLight(communication);

            return printer;
        }

        /// <summary>
        /// Passes an empty serial number and requests the secure connection.
        /// </summary>
        public static Co460 CreateCo460Device()
        {
            return CreateCo460Device(String.Empty, true);
        }

        /// <summary>
        /// Builds a USB stack from a config collection rather than a single port. The entries are
        /// the USB transport for the given serial number, then the USB device protocol, then the
        /// security protocol when secureConnection is true. With secureConnection false, the
        /// collection holds just the first two entries.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static Co460 CreateCo460Device(string serialNumber, bool secureConnection)
        {
            CommunicationConfigCollection configs = new CommunicationConfigCollection();

            UsbCommunicationConfig usbConfig = new UsbCommunicationConfig();
            usbConfig.DeviceSerialNumber = serialNumber;
            configs.Add(usbConfig);

            TorvoZoUsbDeviceProtocolConfig usbProtocolConfig = new TorvoZoUsbDeviceProtocolConfig();
            configs.Add(usbProtocolConfig);

            if (secureConnection)
            {
                TorvoZoSecurityProtocolConfig securityConfig = new TorvoZoSecurityProtocolConfig();
                configs.Add(securityConfig);
            }

            // The whole collection is handed over in one call, in the order the entries were added
            // above.
            Communication communicationStack = CommunicationFactory.CreateCommunicationStack(configs);

            Co460 co460 = new Co460(communicationStack);

            return co460;
        }

        /// <summary>
        /// Parallel-port device: only the port name is configured, and no protocol config is added.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static Cox70Tx CreateCox70TxDevice(string port)
        {
            ParallelCommunicationConfig lptPort = new ParallelCommunicationConfig();
            lptPort.PortName = port;

            Communication communication = CommunicationFactory.CreateCommunicationStack(lptPort);

            Cox70Tx printer = new Cox70Tx(communication);

            return printer;
        }
    }
}
