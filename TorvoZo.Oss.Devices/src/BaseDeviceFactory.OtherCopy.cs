/*
 * Builds ready-to-use device objects, one factory method per device kind. Each method fills an
 * ordered array or collection of communication configs, hands it to
 * CommunicationFactory.CreateCommunicationStack and passes the resulting stack to the device
 * constructor. Every serial-port method uses 8 data bits, no parity, one stop bit and no flow
 * control. The serial methods differ only in baud rate and in the protocol config placed after the
 * serial config. Overloads without a baud parameter delegate to the baud-taking form with a
 * device-specific default, Co460 is built over USB with an optional security config, and Cox70Tx
 * uses a parallel port.
 */
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
// ____________________________________________________________________
public sealed class BaseDeviceFactory
{
    #region Print at Home Reader

    // ----------------------------------
    public static PrintAtHomeReader CreatePrintAtHomeReaderDevice(string port)
    {
        // The port name is passed through unchecked, and 115200 baud is fixed here with no
        // overload to change it.
        var serialConfig = new SerialCommunicationConfig
        {
            PortName  =  port,
            Baudrate  =  EBaudrate.BR_115200,
            Parity    =  EParity.None,
            DataBits  =  EDataBits.BITS_8,
            StopBits  =  EStopBits.One,
            FlowControl  =  EFlowControl.NoFlowControl,
        };

        // This protocol config keeps its default settings and goes second in the array, after the
        // serial config, as in every other two-config method here.
        var protConfig = new TorvoZoPrintAtHomeReaderProtocolConfig();

        return new PrintAtHomeReader(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, protConfig }));
    }

    #endregion

    // ==============================================================================================
    #region SD705

    // ----------------------------------
    public static SD705 CreateSD705Device(string port)
    {
        // Defaults to 19200 baud; the overload below is identical except that the caller chooses
        // the rate.
        return CreateSD705Device(port, EBaudrate.BR_19200);
    }

    // ----------------------------------
    public static SD705 CreateSD705Device(string port, EBaudrate baudrate)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = baudrate,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };
        
        // The two constructor arguments are the same pair used by the SD805, Mobile Reader Gate
        // and Key Detector Gate methods, so changing them here affects only SD705.
        var sdProtConfig = new TorvoZoSIO450SimpleProtocolConfig(0x1f, 0x01);

        return new SD705(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, sdProtConfig }));
    }

    #endregion


    // ==============================================================================================
    #region SD805

    // ----------------------------------
    public static SD805 CreateSD805Device(string port)
    {
        // These are the same serial settings and protocol pair as SD705, except that the baud rate
        // is fixed at 115200 instead of being selectable.
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = EBaudrate.BR_115200,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        var sdProtConfig = new TorvoZoSIO450SimpleProtocolConfig(0x1f, 0x01);

        return new SD805(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, sdProtConfig }));
    }

    #endregion

    // ==============================================================================================
    #region Mobile Reader Gate

    // ----------------------------------
    public static MobileReaderGate CreateMobileReaderGateDevice(string port)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = EBaudrate.BR_115200,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        // Mobile Reader Gate is configured identically to SD805; only the device type wrapped
        // around the stack differs.
        var sdProtConfig = new TorvoZoSIO450SimpleProtocolConfig(0x1f, 0x01);

        return new MobileReaderGate(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, sdProtConfig }));
    }

    // ==============================================================================================
    #region Key Detector Gate

    // ----------------------------------
    public static KeyDetectorGate CreateKeyDetectorGateDevice(string port)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = EBaudrate.BR_115200,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        // Key Detector Gate repeats the same serial and protocol values again, so these three
        // 115200-baud methods produce stacks from identical config values apart from the port
        // name.
        var sdProtConfig = new TorvoZoSIO450SimpleProtocolConfig(0x1f, 0x01);

        return new KeyDetectorGate(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, sdProtConfig }));
    }

    #endregion
    #endregion

    // ==============================================================================================
    #region Key Detector Duo

    // ----------------------------------
    public static KeyDetectorDuo CreateKeyDetectorDuoDevice(string port)
    {
        // Defaults to 19200 baud, the same default as SD705.
        return CreateKeyDetectorDuoDevice(port, EBaudrate.BR_19200);
    }

    // ----------------------------------
    public static KeyDetectorDuo CreateKeyDetectorDuoDevice(string port, EBaudrate baudrate)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = baudrate,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        // This device uses a different protocol config from the SIO450 devices, and its host and
        // device ids are set explicitly through properties rather than constructor arguments.
        var kidProtConfig = new TorvoZoKeyDetectorProtocolConfig { HostId = 0x0, DeviceId = 0x1 };

        return new KeyDetectorDuo(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig, kidProtConfig }));
    }

    #endregion

    // ==============================================================================================
    #region Cox70TDM

    // ----------------------------------
    public static Cox70TDM CreateCox70TDMDevice(string port)
    {
        // Defaults to 38400 baud; CoderLight below uses the same default.
        return CreateCox70TDMDevice(port, EBaudrate.BR_38400);
    }

    // ----------------------------------
    public static Cox70TDM CreateCox70TDMDevice(string port, EBaudrate baudrate)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = baudrate,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        // The array holds only the serial config, so this code adds no protocol config to the
        // stack; CoderLight is built the same way.
        return new Cox70TDM(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig }));
    }

    #endregion

    // ==============================================================================================
    #region CoderLight

    // ----------------------------------
    public static CoderLight CreateCoderLightDevice(string port)
    {
        return CreateCoderLightDevice(port, EBaudrate.BR_38400);
    }

    // ----------------------------------
    public static CoderLight CreateCoderLightDevice(string port, EBaudrate baudrate)
    {
        var serialConfig = new SerialCommunicationConfig
        {
            PortName = port,
            Baudrate = baudrate,
            Parity = EParity.None,
            DataBits = EDataBits.BITS_8,
            StopBits = EStopBits.One,
            FlowControl = EFlowControl.NoFlowControl,
        };

        return new CoderLight(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { serialConfig }));
    }

    #endregion

    // ==============================================================================================
    #region Co460

    /// <summary>
    /// Creates an Instance of Co460 Device.
    /// </summary>
    /// <returns>Co460 instance.</returns>
    // ----------------------------------
    public static Co460 CreateCo460Device()
    {
        // Delegates with an empty serial number and secure connection switched on, so the
        // parameterless form always adds the security config.
        return CreateCo460Device("", true);
    }

    /// <summary>
    /// Creates an Instance of Co460 Device.
    /// </summary>
    /// <param name="serialNumber">The serial number of the Co460 device. 
    /// If serial number is specified only the device with serial number will be received in USB detection process.</param>
    /// <param name="secureConnection">Determies whether secure connection should be used.</param>
    /// <returns>Co460 instance.</returns>
    // ----------------------------------
    public static Co460 CreateCo460Device(string serialNumber, bool secureConnection)
    {
        // A growable collection is used instead of a fixed array because the number of configs
        // depends on secureConnection: two without it, three with it.
        var config = new CommunicationConfigCollection();

        var usbConfig = new UsbCommunicationConfig()
        {
            DeviceSerialNumber = serialNumber
        };
        config.Add(usbConfig);

        var sdUsbDeviceConfig = new TorvoZoUsbDeviceProtocolConfig();
        config.Add(sdUsbDeviceConfig);

        // When enabled, the security config is appended last, after the USB device protocol
        // config; when disabled, the stack is built from the USB and USB device protocol configs
        // only.
        if (secureConnection)
        {
            var sdsConfig = new TorvoZoSecurityProtocolConfig();
            config.Add(sdsConfig);
        }

        return new Co460(CommunicationFactory.CreateCommunicationStack(config));
    }
    #endregion
    
    // ==============================================================================================
    #region Cox70Tx

    // ----------------------------------
    public static Cox70Tx CreateCox70TxDevice(string port)
    {
        // Parallel-port devices take only a port name; no baud, framing or protocol config is set.
        var parallelConfig = new ParallelCommunicationConfig
        {
            PortName = port
        };

        return new Cox70Tx(CommunicationFactory.CreateCommunicationStack(new CommunicationConfig[] { parallelConfig }));
    }

    #endregion
}
}
