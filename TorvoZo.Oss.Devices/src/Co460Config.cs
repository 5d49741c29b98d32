/*
 * Abstract, XML-serializable settings base for CO460-based devices, holding USB identity,
 * communication options and tuning such as print and erase intensity, barcode fixed lengths, and
 * shutter and clean-out behaviour. Derived classes supply vendor, product and driver details
 * through CompleteUsbDeviveInfo. CreateCommConfigCollection combines the USB device info, the
 * security flag and the message buffer size. Each constructor calls it, and the serial-number,
 * security and buffer-size setters call it again, so CommConfigs is rebuilt whenever one of those
 * changes through a property. Most setters throw on out-of-range input, while the two
 * eject-position setters fall back to FrontTray and write a trace entry.
 */
using System;
using System.Text;

using System.Xml.Serialization;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Implements configuration for <see cref="Co460Device"/> based devices.
  /// </summary>
  [Serializable]
  [XmlInclude(typeof(CoderBasicConfig))]
  [XmlInclude(typeof(CoderUnlimitedConfig))]
  public abstract class Co460Config : DeviceConfig
  {
    /// <summary>
    /// Bit flags: All equals CrossWise | LengthWise (0x03), so (value &amp; CrossWise) != 0 is true
    /// for both CrossWise and All.
    /// </summary>
    [Flags]
    public enum BarcodeReaders
    {
      CrossWise = 0x01,
      LengthWise = 0x02,
      All = CrossWise | LengthWise
    }

    /// <summary>
    /// Complete <see cref="UsbDeviceInfo"/> info with device specific settings.
    /// <para>Overload this method in derived classes</para>
    /// </summary>
    protected abstract void CompleteUsbDeviveInfo();

    /// <summary>
    /// Created at declaration, so it exists before the base constructor and every constructor body
    /// below. Derived classes write their vendor, product and driver details into this same object.
    /// </summary>
    protected UsbDeviceInfo _usbDeviceInfo = new UsbDeviceInfo();

    /// <summary>
    /// reference to <see cref="UsbDeviceInfo"/> info
    /// </summary>
    public UsbDeviceInfo UsbDeviceInfo
    {
      // Returns the field itself. Changes made through it do not rebuild CommConfigs; only the
      // property setters below do.
      get
      {
        return _usbDeviceInfo;
      }
    }

    /// <summary>
    /// ignore the constraint that either the whole barcode or the last 10 bytes are fixed length
    /// </summary>
    private bool _ignoreFixedBarcodeLength = true;
    /// <summary>
    /// Stored as given with no validation; defaults to true.
    /// </summary>
    public bool IgnoreFixedBarcodeLength
    {
      get
      {
        return _ignoreFixedBarcodeLength;
      }
      set
      {
        _ignoreFixedBarcodeLength = value;
      }
    }

    ///<summary>
    ///define the 1st length value for CL/LL/LR barcode readers to be used with fixed length barcodes
    ///</summary>
    private byte _barcodeFixLength1 = 2;
    /// <summary>
    /// Any byte value 0..255 is accepted. The three lengths default to 2, 4 and 20, and no ordering
    /// between them is enforced.
    /// </summary>
    public byte BarcodeFixLength1
    {
      get
      {
        return _barcodeFixLength1;
      }
      set
      {
        _barcodeFixLength1 = value;
      }
    }

    ///<summary>
    ///define the 2nd length value for CL/LL/LR barcode readers to be used with fixed length barcodes
    ///</summary>
    private byte _barcodeFixLength2 = 4;
    public byte BarcodeFixLength2
    {
      get
      {
        return _barcodeFixLength2;
      }
      set
      {
        _barcodeFixLength2 = value;
      }
    }

    ///<summary>
    ///define the 3rd length value for CL/LL/LR barcode readers to be used with fixed length barcodes
    ///</summary>
    private byte _barcodeFixLength3 = 20;
    public byte BarcodeFixLength3
    {
      get
      {
        return _barcodeFixLength3;
      }
      set
      {
        _barcodeFixLength3 = value;
      }
    }

    /// <summary>
    /// determines the interval between two automatic stacker cleaning sessions.
    /// </summary>
    private int _stackerCleaningInterval = 50;
    /// <summary>
    /// Although obsolete, it is still range-checked to 1..255 inclusive: 255 is stored and 0 or 256
    /// throw.
    /// </summary>
    [Obsolete("do not use any more")]
    public int StackerCleaningInterval
    {
      get
      {
        return _stackerCleaningInterval;
      }
      set
      {
        if (value < 1)
        {
          throw new ArgumentOutOfRangeException("value", "valid range is 1 to 255");
        }
        if (value > 255)
        {
          throw new ArgumentOutOfRangeException("value", "valid range is 1 to 255");
        }
        _stackerCleaningInterval = value;
      }
    }

    private bool _useInfraredLed;
    public bool UseInfraredLed
    {
      get
      {
        return _useInfraredLed;
      }
      set
      {
        _useInfraredLed = value;
      }
    }

    private bool _highSpeedEject;
    public bool HighSpeedEject
    {
      get
      {
        return _highSpeedEject;
      }
      set
      {
        _highSpeedEject = value;
      }
    }

    /// <summary>
    /// possible values used by DX shutter function
    /// </summary>
    /// defines the behavior of the shutter of a CO460.
    public enum ShutterState
    {
      /// <summary>the shutter is automatically opened and closed, 1s feeding timeout is used</summary>
      Automatic = 0,
      /// <summary>the shutter is permanently open</summary>
      PermanentOpen = 1,
    }
    /// <summary>
    /// Defaults to PermanentOpen rather than the enum's zero value Automatic, so a new config keeps
    /// the shutter open until changed.
    /// </summary>
    private ShutterState _shutterState = ShutterState.PermanentOpen;

    /// <summary>
    /// determines the behavior of the shutter.
    /// </summary>
    public ShutterState ShutterBehavior
    {
      get
      {
        return _shutterState;
      }
      set
      {
        _shutterState = value;
      }
    }

    private bool _cleanOutOnReconnect = false;
    public bool CleanOutOnReconnect
    {
      get
      {
        return _cleanOutOnReconnect;
      }
      set
      {
        _cleanOutOnReconnect = value;
      }
    }

    /// <summary>
    /// Marked as flags, but AllTickets is 0, so it means that MainTicketPathOnly is absent rather
    /// than being a bit of its own. Test for it with equality, not with &amp;.
    /// </summary>
    [Flags]
    public enum CleanOutOptions
    {
      AllTickets = 0,
      MainTicketPathOnly = 0x01
    }
    /// <summary>
    /// Defaults to clearing the main ticket path only.
    /// </summary>
    private CleanOutOptions _cleanOutOption = CleanOutOptions.MainTicketPathOnly;
    public CleanOutOptions CleanOutOnReconnectOptions
    {
      get
      {
        return _cleanOutOption;
      }
      set
      {
        _cleanOutOption = value;
      }
    }

    private TicketPosition _cleanOutEjectPosition = TicketPosition.FrontTray;
    public TicketPosition CleanOutOnReconnectEjectPosition
    {
      get
      {
        return _cleanOutEjectPosition;
      }
      set
      {
        // Invalid positions do not throw. The value falls back to FrontTray and an Info-level
        // trace line records the rejected value, so the property always ends up holding one of the
        // three accepted positions.
        if (value == TicketPosition.Front || value == TicketPosition.FrontTray || value == TicketPosition.Retract)
        {
          _cleanOutEjectPosition = value;
        }
        else
        {
          _cleanOutEjectPosition = TicketPosition.FrontTray;
          TorvoZo.Common.Trace.Trace.Write(string.Format("Co460Config.{0} - invalid value {1} specified!", "CleanOutOnReconnectEjectPosition", value), System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
        }
      }
    }

    private bool _treatTphErrorAsWarning;
    public bool TreatTphErrorAsWarning
    {
      get
      {
        return _treatTphErrorAsWarning;
      }
      set
      {
        _treatTphErrorAsWarning = value;
      }
    }

    private bool _reconfigureOnInitialize = false;
    public bool ReconfigureOnInitialize
    {
      get
      {
        return _reconfigureOnInitialize;
      }
      set
      {
        _reconfigureOnInitialize = value;
      }
    }

    /// <summary>
    /// Defaults to All. The three read-only properties below each test one bit of it and are kept
    /// out of XML.
    /// </summary>
    private VerifyFlags _verify = VerifyFlags.All;
    public VerifyFlags Verify
    {
      get
      {
        return _verify;
      }
      set
      {
        _verify = value;
      }
    }
    [XmlIgnore]
    public bool VerifyBll
    {
      get
      {
        return (_verify & VerifyFlags.RFID) != 0;
      }
    }
    [XmlIgnore]
    public bool VerifyBarcode
    {
      get
      {
        return (_verify & VerifyFlags.Barcode) != 0;
      }
    }
    [XmlIgnore]
    public bool VerifyMagnet
    {
      get
      {
        return (_verify & VerifyFlags.Magnetic) != 0;
      }
    }

    private int _manualFeedTimeout = 7000;
    public int ManualFeedTimeout
    {
      get
      {
        return _manualFeedTimeout;
      }
      // Only positive timeouts are accepted; there is no upper bound.
      set
      {
        if (value == 0)
        {
          throw new ArgumentNullException("value", "ManualFeedTimeout must be greater than 0!");
        }
        if (value < 0)
        {
          throw new ArgumentOutOfRangeException("value", "ManualFeedTimeout must be greater than 0!");
        }
        _manualFeedTimeout = value;
      }
    }

    private TicketPosition _ejectPosition = TicketPosition.FrontTray;
    /// <summary>
    /// default ticket exit position
    /// </summary>
    public TicketPosition EjectPosition
    {
      get
      {
        return _ejectPosition;
      }
      // Same fallback as the clean-out position: anything other than Front, FrontTray or Retract
      // becomes FrontTray and is traced instead of throwing, unlike the range-checked properties
      // below.
      set
      {
        if (value == TicketPosition.Front || value == TicketPosition.FrontTray || value == TicketPosition.Retract)
        {
          _ejectPosition = value;
        }
        else
        {
          _ejectPosition = TicketPosition.FrontTray;
          TorvoZo.Common.Trace.Trace.Write(string.Format("Co460Config.{0} - invalid value {1} specified!", "EjectPosition", value), System.Diagnostics.TraceLevel.Info, "Co460", "CDL");
        }
      }
    }

    private int _printIntensityPercent = 100;
    public int PrintIntensityPercent
    {
      get
      {
        return _printIntensityPercent;
      }
      // Inclusive range 50..150: 150 is stored, 151 throws and the previous value stays.
      set
      {
        if (value < 50)
        {
          throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");
        }
        if (value > 150)
        {
          throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");
        }
        _printIntensityPercent = value;
      }
    }

    private int _eraseIntensityPercent = 90;
    public int EraseIntensityPercent
    {
      get
      {
        return _eraseIntensityPercent;
      }
      set
      {
        if (value < 50)
        {
          throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");
        }
        if (value > 150)
        {
          throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");
        }
        _eraseIntensityPercent = value;
      }
    }

    private int _printAndErasePressure = 3;
    public int PrintAndErasePressure
    {
      get
      {
        return _printAndErasePressure;
      }
      // Inclusive range 1..4. It is logged as ThermoHeadPressure in CreateExtendedString.
      set
      {
        if (value < 1)
        {
          throw new ArgumentOutOfRangeException("value", "PrintAndErasePressure is out of valid range (1 to 4)!");
        }
        if (value > 4)
        {
          throw new ArgumentOutOfRangeException("value", "PrintAndErasePressure is out of valid range (1 to 4)!");
        }
        _printAndErasePressure = value;
      }
    }

    private TicketEraseMode _eraseMode = TicketEraseMode.Standard;
    public TicketEraseMode EraseMode
    {
      get
      {
        return _eraseMode;
      }
      set
      {
        _eraseMode = value;
      }
    }

    public enum ImprintOrientation
    {
      Native = 0x00,
      Reversed = 0x01
    }
    /// <summary>
    /// Reachable only inside this assembly through the internal ImprintDirection; defaults to
    /// Reversed.
    /// </summary>
    private ImprintOrientation _imprintRotation = ImprintOrientation.Reversed;
    internal ImprintOrientation ImprintDirection
    {
      get
      {
        return _imprintRotation;
      }
      set
      {
        _imprintRotation = value;
      }
    }

    /// <summary>
    /// One field backs both AutoRotateBarcodeImprint and AutoRotateImprint, so setting either
    /// changes the value read from the other.
    /// </summary>
    private bool _autoRotateImprint;
    /// <summary>
    /// Obsolete!
    /// </summary>
    [Obsolete("use property 'Co460Config.AutoRotateImprint' instead!")]
    public bool AutoRotateBarcodeImprint
    {
      get
      {
        return _autoRotateImprint;
      }
      set
      {
        _autoRotateImprint = value;
      }
    }
    public bool AutoRotateImprint
    {
      get
      {
        return _autoRotateImprint;
      }
      set
      {
        _autoRotateImprint = value;
      }
    }

    /// <summary>
    /// Defaults to both readers and is not written by CreateExtendedString.
    /// </summary>
    private BarcodeReaders _barcodeReaders = BarcodeReaders.All;
    [Obsolete("do not use any more!")]
    public BarcodeReaders BarcodeReaderUsage
    {
      get
      {
        return _barcodeReaders;
      }
      set
      {
        _barcodeReaders = value;
      }
    }

    #region UsbDeviceInfo
    public Guid UsbDriverGuid
    {
      get
      {
        // Read-only here. The GUID comes from _usbDeviceInfo, which derived classes fill in, and
        // there is no setter that would rebuild CommConfigs for it.
        return (Guid)_usbDeviceInfo.DriverGuid;
      }
    }

    public string DeviceSerialNumber
    {
      get
      {
        return _usbDeviceInfo.SerialNumber;
      }
      // Null throws, but an empty string is stored, whereas the four-argument constructor rejects
      // both.
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("value", "DeviceSerialNumber must not be null!");
        }
        // set the serial number for the device
        _usbDeviceInfo.SerialNumber = value;
        // recreate comm config collection
        CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }
    }
    #endregion UsbDeviceInfo

    #region COM properties

    private bool _secureComm = true;
    public bool SecureCommunication
    {
      get
      {
        return _secureComm;
      }
      set
      {
        // set communication mode
        _secureComm = value;
        // recreate comm config collection
        CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }
    }

    /// <summary>
    /// Defaults to 2048. The setter takes any int without a range check and rebuilds the comm
    /// collection with it.
    /// </summary>
    private int _messageBufferSize = 2048;
    public int CommunicationBufferSize
    {
      get
      {
        return _messageBufferSize;
      }
      set
      {
        // set buffer size
        _messageBufferSize = value;
        // recreate comm config collection
        CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }
    }

    /// <summary>
    /// Creates the USB, protocol and (optionally) security communication configs.
    /// </summary>
    protected static CommunicationConfigCollection CreateCommConfigCollection(UsbDeviceInfo usbDeviceInfo, bool secureComm, int msgBufferSize)
    {
      // create the communication config
      CommunicationConfigCollection col = new CommunicationConfigCollection();

      // Add physical communication config 
      col.Add(new UsbCommunicationConfig(usbDeviceInfo));
      // Add protocol communication config
      col.Add(new TorvoZoUsbDeviceProtocolConfig(msgBufferSize));
      // Does Device require secure communication over USB?
      if (secureComm)
        // YES -> add SecurityProtocolConfig (must be added last!)
        col.Add(new TorvoZoSecurityProtocolConfig());
      // done
      return col;
    }
    #endregion COM properties
 
    #region CTOR
    /// <summary>
    /// Validates and stores the serial number and the security flag before building the collection,
    /// so the collection reflects both. No constructor here calls CompleteUsbDeviveInfo; the
    /// derived class does that afterwards.
    /// </summary>
    protected Co460Config(string name, string description, string deviceSerialNr, bool secureComm)
      : base(name, description)
    {
      if (string.IsNullOrEmpty(deviceSerialNr))
      {
        throw new ArgumentNullException("deviceSerialNr");
      }
      _usbDeviceInfo.SerialNumber = deviceSerialNr;
      _secureComm = secureComm;
      // modify defaults
      this.CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
    }
    /// <summary>
    /// Keeps secure communication on and the serial number as UsbDeviceInfo starts it.
    /// </summary>
    protected Co460Config(string name, string description) 
      : base(name, description)
    {
      // modify defaults
      this.CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
    }
    protected Co460Config(string name) 
      : base(name)
    {
      // modify defaults
      this.CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
    }
    /// <summary>
    /// Parameterless path that derived classes use for the public parameterless constructor
    /// XmlSerializer needs; the collection is built from the field defaults.
    /// </summary>
    protected Co460Config() 
    {
      // modify defaults
      this.CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
    }
    #endregion CTOR

    /// <summary>
    /// Appends current <see cref="Co460Config"/> info to a human readable string.
    /// </summary>
    protected override string CreateExtendedString()
    {
      // Starts from the base text and appends Name=Value pairs. The driver GUID, stacker interval,
      // barcode reader usage, shutter behaviour, high-speed eject and erase mode are not included.
      StringBuilder sb = new StringBuilder();
      sb.Append(base.CreateExtendedString());
      sb.Append(", DeviceSerialNumber=");
      sb.Append(this.DeviceSerialNumber);
      sb.Append(", SecureComm=");
      sb.Append(this.SecureCommunication.ToString());
      sb.Append(", CommBufferSize=");
      sb.Append(this.CommunicationBufferSize.ToString());
      sb.Append(", ThermoHeadPressure=");
      sb.Append(this.PrintAndErasePressure.ToString());
      sb.Append(", PrintIntensity=");
      sb.Append(this.PrintIntensityPercent.ToString());
      sb.Append("%");
      sb.Append(", EraseIntensity=");
      sb.Append(this.EraseIntensityPercent.ToString());
      sb.Append("%");
      sb.Append(", Verify=\"");
      sb.Append(this.Verify.ToString());

      sb.Append(", IgnoreFixedBarcodeLength=");
      sb.Append(this.IgnoreFixedBarcodeLength.ToString());
      sb.Append(", BarcodeFixLength1=");
      sb.Append(this.BarcodeFixLength1.ToString());
      sb.Append(", BarcodeFixLength2=");
      sb.Append(this.BarcodeFixLength2.ToString());
      sb.Append(", BarcodeFixLength3=");
      sb.Append(this.BarcodeFixLength3.ToString());

      sb.Append(", UseInfraredLED=");
      sb.Append(this.UseInfraredLed.ToString());
      sb.Append(", TreatTphErrorAsWarning=");
      sb.Append(this.TreatTphErrorAsWarning.ToString());

      sb.Append(", ImprintDirection=");
      sb.Append(this.ImprintDirection.ToString());
      sb.Append(", AutoRotateImprint=");
      sb.Append(this.AutoRotateImprint.ToString());

      sb.Append(", CleanOutOnReconnect=");
      sb.Append(this.CleanOutOnReconnect.ToString());
      sb.Append(", CleanOutOnReconnectOptions=");
      sb.Append(this.CleanOutOnReconnectOptions.ToString());
      sb.Append(", CleanOutOnReconnectEjectPosition=");
      sb.Append(this.CleanOutOnReconnectEjectPosition.ToString());

      sb.Append(", ReconfigureOnInitialize=");
      sb.Append(this.ReconfigureOnInitialize.ToString());

      sb.Append(", ManualFeedingTime=");
      sb.Append(this.ManualFeedTimeout.ToString());
      sb.Append(", DefaultEjectPosition=");
      sb.Append(this.EjectPosition.ToString());

      return sb.ToString();
    }

    /// <see cref="Object.ToString"/>
    public override string ToString()
    {
      // new string builder
      StringBuilder sb = new StringBuilder();
      // Short form for ToString: uses only the base part of the extended string and adds the
      // serial number only when it is non-empty.
      sb.Append(base.CreateExtendedString());
      if (!string.IsNullOrEmpty(this.DeviceSerialNumber))
      {
        sb.Append(", DeviceSerialNumber=");
        sb.Append(this.DeviceSerialNumber);
      }
      return sb.ToString();
    }
  }
}
