/*
 * Holds the serializable settings shared by the Coder Basic and Coder Unlimited devices: thermal
 * print and erase levels, eject and feed behaviour, barcode and verification options, and the USB
 * link. The USB device info, the security switch and the message buffer size are the three inputs
 * to CreateCommConfigCollection. Every constructor calls it, and the driver-GUID, serial-number,
 * security and buffer-size setters call it again, so CommConfigs is rebuilt from current values
 * whenever one of those changes through its property. Range-checked setters throw on bad input and
 * keep the old value. CreateExtendedString renders every setting for logging.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
   /// <summary>
   /// Lets XmlSerializer recognise the two concrete subclasses when a member typed as Co460Config
   /// is written or read back.
   /// </summary>
   [XmlInclude(typeof(CoderBasicConfig))]
   [XmlInclude(typeof(CoderUnlimitedConfig))]
   [Serializable]
   public abstract class Co460Config : DeviceConfig
   {
      /// <summary>
      /// Bit flags: All (0x03) is CrossWise (0x01) OR LengthWise (0x02), so a test such as (value
      /// &amp; CrossWise) != 0 holds for both CrossWise and All.
      /// </summary>
      [Flags]
      public enum BarcodeReaders
      {
         CrossWise = 0x01,
         LengthWise = 0x02,
         All = 0x03
      }

      public enum ImprintOrientation
      {
         Native = 0,
         Reversed = 1
      }

#pragma warning disable 612,618
      [Obsolete("use class 'UsbConstants' instead!")]
      public static class Constants
      {
         public const string UsbCommInterface = "comm";
         public const string UsbTraceInterface = "trace";
         public const string TorvozoVendorId = "1411";
         public const string TorvozoCoderUnlimitedId = "0001";
         public const string TorvozoCoderBasicId = "0009";
         public static readonly Guid StandardUsbDriverGuid = new Guid("CB77E7C6-025A-41f0-9782-32B28FB20E35");
         public static readonly Guid WinUsbDriverGuid = new Guid("51B65163-290C-4BCD-BFF9-08E93CA99ADB");
      }
#pragma warning restore 612,618

      /// <summary>
      /// Initialised at declaration, so it exists before the base constructor runs and before any
      /// constructor body passes it to CreateCommConfigCollection; subclasses write vendor, product
      /// and driver GUID into this same object afterwards.
      /// </summary>
      protected UsbDeviceInfo _usbDeviceInfo = new UsbDeviceInfo();
      /// <summary>
      /// These defaults hold until a setter or deserialization changes them, and each one lies
      /// inside its setter's range check, e.g. print intensity 100 within 50..150 and pressure 3
      /// within 1..4.
      /// </summary>
      VerifyFlags _verify = VerifyFlags.All;
      int _manualFeedTimeout = 7000;
      TicketPosition _ejectPosition = TicketPosition.FrontTray;
      int _printIntensityPercent = 100;
      int _eraseIntensityPercent = 90;
      int _printAndErasePressure = 3;
      TicketEraseMode _eraseMode = TicketEraseMode.Standard;
      int _stackerCleaningInterval = 50;
      BarcodeReaders _barcodeReaders = BarcodeReaders.All;
      ImprintOrientation _imprintRotation = ImprintOrientation.Reversed;
      bool _useInfraredLed;
      /// <summary>
      /// _secureComm and _messageBufferSize (default 1024) feed CreateCommConfigCollection, so
      /// change them only through their properties, which rebuild the collection.
      /// </summary>
      bool _secureComm = true;
      int _messageBufferSize = 1024;
      bool _autoRotateBarcodeImprint;
      bool _highSpeedEject;
      bool _cleanOutOnReconnect;

      /// <summary>
      /// Rejects a null or empty serial number before storing it, then builds the comm collection
      /// with the given security setting and the default buffer size. The other constructors leave
      /// the serial number as UsbDeviceInfo starts it and keep secure communication on.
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
         CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }

      protected Co460Config(string name, string description)
         : base(name, description)
      {
         CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }

      protected Co460Config(string name)
         : base(name)
      {
         CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }

      protected Co460Config()
      {
         CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
      }

      /// <summary>
      /// Returns the field itself. Editing it through this reference does not rebuild CommConfigs;
      /// only the driver-GUID and serial-number setters do that.
      /// </summary>
      public UsbDeviceInfo UsbDeviceInfo
      {
         get { return _usbDeviceInfo; }
      }

      public VerifyFlags Verify
      {
         get { return _verify; }
         set { _verify = value; }
      }

      /// <summary>
      /// Read-only views of single Verify bits, kept out of XML so only Verify itself is stored.
      /// </summary>
      [XmlIgnore]
      public bool VerifyBll
      {
         get { return ((_verify & VerifyFlags.RFID) != 0); }
      }

      [XmlIgnore]
      public bool VerifyBarcode
      {
         get { return ((_verify & VerifyFlags.Barcode) != 0); }
      }

      [XmlIgnore]
      public bool VerifyMagnet
      {
         get { return ((_verify & VerifyFlags.Magnetic) != 0); }
      }

      public int ManualFeedTimeout
      {
         get
         {
            return _manualFeedTimeout;
         }
         // Only positive values are accepted. There is no upper bound here.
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

      public TicketPosition EjectPosition
      {
         get
         {
            return _ejectPosition;
         }
         // Only Front, FrontTray and Retract pass. Any other TicketPosition throws, and the stored
         // position is left unchanged.
         set
         {
            if (value != TicketPosition.Front
               && value != TicketPosition.FrontTray
               && value != TicketPosition.Retract)
            {
               throw new ArgumentException("invalid value for EjectPosition!", "value");
            }
            _ejectPosition = value;
         }
      }

      public int PrintIntensityPercent
      {
         get
         {
            return _printIntensityPercent;
         }
         // Inclusive range: 50 and 150 are stored, 49 and 151 throw.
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

      public int PrintAndErasePressure
      {
         get
         {
            return _printAndErasePressure;
         }
         // Inclusive range 1..4: for example 4 is stored and 5 throws.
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

      public int StackerCleaningInterval
      {
         get
         {
            return _stackerCleaningInterval;
         }
         // Inclusive range 1..255; the default of 50 lies inside it.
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

      public bool AutoRotateBarcodeImprint
      {
         get
         {
            return _autoRotateBarcodeImprint;
         }
         set
         {
            _autoRotateBarcodeImprint = value;
         }
      }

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
      /// Internal, so only code in this assembly can read or change it; defaults to Reversed.
      /// </summary>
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
      /// Get or Set the GUID of the USB Device-Driver (usually WinUSB)
      /// </summary>
      public Guid UsbDriverGuid
      {
         get
         {
            return _usbDeviceInfo.DriverGuid;
         }
         // The GUID is written into UsbDeviceInfo first, so the rebuilt USB comm config is created
         // from the new value.
         set
         {
            _usbDeviceInfo.DriverGuid = value;
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
         }
      }

      /// <summary>
      /// Get or Set the Serialnumber of the USB-Device
      /// </summary>
      public string DeviceSerialNumber
      {
         get
         {
            return _usbDeviceInfo.SerialNumber;
         }
         // Null is rejected, but an empty string is stored here, whereas the four-argument
         // constructor rejects both.
         set
         {
            if (value == null)
            {
               throw new ArgumentNullException("value", "DeviceSerialNumber must not be null!");
            }

            _usbDeviceInfo.SerialNumber = value;
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
         }
      }

      public bool SecureCommunication
      {
         get
         {
            return _secureComm;
         }
         set
         {
            _secureComm = value;
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
         }
      }

      public int CommunicationBufferSize
      {
         get
         {
            return _messageBufferSize;
         }
         // No range check: any int, including zero or a negative value, is stored and passed on to
         // the protocol config.
         set
         {
            _messageBufferSize = value;
            CommConfigs = CreateCommConfigCollection(_usbDeviceInfo, _secureComm, _messageBufferSize);
         }
      }

      /// <summary>
      /// Builds a fresh collection on every call in a fixed order: the USB physical layer from the
      /// device info, then the protocol layer sized by msgBufferSize, then a security layer only
      /// when secureComm is true. With secureComm false the result has two entries; with it true,
      /// three.
      /// </summary>
      private static CommunicationConfigCollection CreateCommConfigCollection(
         UsbDeviceInfo usbDeviceInfo, bool secureComm, int msgBufferSize)
      {
         CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
         commConfigs.Add(new UsbCommunicationConfig(usbDeviceInfo));
         commConfigs.Add(new TorvoZoUsbDeviceProtocolConfig(msgBufferSize));
         if (secureComm)
         {
            commConfigs.Add(new TorvoZoSecurityProtocolConfig());
         }
         return commConfigs;
      }

      /// <summary>
      /// Appends a comma-separated Name=Value list of every setting to the base extended string, in
      /// the order shown. Intensities get a % suffix, e.g. ", PrintIntensity=100%".
      /// </summary>
      protected override string CreateExtendedString()
      {
         StringBuilder builder = new StringBuilder();
         builder.Append(base.CreateExtendedString());

         builder.Append(", UsbDriverGuid=");
         builder.Append(UsbDriverGuid.ToString());

         builder.Append(", DeviceSerialNumber=");
         builder.Append(DeviceSerialNumber);

         builder.Append(", SecureComm=");
         builder.Append(SecureCommunication.ToString());

         builder.Append(", CommBufferSize=");
         builder.Append(CommunicationBufferSize.ToString());

         builder.Append(", ThermoHeadPressure=");
         builder.Append(PrintAndErasePressure.ToString());

         builder.Append(", PrintIntensity=");
         builder.Append(PrintIntensityPercent.ToString());
         builder.Append("%");

         builder.Append(", EraseIntensity=");
         builder.Append(EraseIntensityPercent.ToString());
         builder.Append("%");

         builder.Append(", DefaultEjectPosition=");
         builder.Append(EjectPosition.ToString());

         builder.Append(", StackerCleaningInterval=");
         builder.Append(StackerCleaningInterval.ToString());

         builder.Append(", BarcodeReader=");
         builder.Append(BarcodeReaderUsage.ToString());

         builder.Append(", ImprintDirection=");
         builder.Append(ImprintDirection.ToString());

         builder.Append(", AutoRotateBarcodeImprint=");
         builder.Append(AutoRotateBarcodeImprint.ToString());

         builder.Append(", CleanOutOnReconnect=");
         builder.Append(CleanOutOnReconnect.ToString());

         builder.Append(", InfraredLED=");
         builder.Append(UseInfraredLed.ToString());

         builder.Append(", DataVerification=");
         builder.Append(Verify.ToString());

         builder.Append(", ManualFeedingTime=");
         builder.Append(ManualFeedTimeout.ToString());

         return builder.ToString();
      }
   }
}
