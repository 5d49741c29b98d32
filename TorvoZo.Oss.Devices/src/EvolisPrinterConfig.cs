/*
 * Holds the serializable settings for an Evolis printer: the printer name, a separate serial port
 * name (KDDuoPortName), print intensity and verification flags. The printer name drives
 * CreateEvolisPrinterCommConfigCollection. Every constructor calls it and the PrinterName setter
 * calls it again, so CommConfigs holds one Evolis config for the current name. The serial port
 * name is only stored; two public static methods build serial-port collections for a given port on
 * demand, and ToExtendedString renders the settings for logs.
 */
using System;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
   [Serializable]
   public class EvolisPrinterConfig : DeviceConfig
   {
      string _evolisPrinterName = "(evolis printer name)";

      string _kdDuoPortName = "COM1";

      int _printIntensityPercent = 100;

      /// <summary>
      /// Defaults to RFID only, so VerifyBll starts out true.
      /// </summary>
      VerifyFlags _verify = VerifyFlags.RFID;

      public EvolisPrinterConfig()
         : base("Evolis")
      {
         CommConfigs = CreateEvolisPrinterCommConfigCollection(_evolisPrinterName);
      }


      /// <summary>
      /// Only this constructor rejects a null or empty name, and it does so after base(name) has
      /// already run.
      /// </summary>
      public EvolisPrinterConfig(string name)
         : base(name)
      {
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException("name");
         }

         CommConfigs = CreateEvolisPrinterCommConfigCollection(_evolisPrinterName);
      }


      public EvolisPrinterConfig(string name, string description)
         : base(name, description)
      {
         CommConfigs = CreateEvolisPrinterCommConfigCollection(_evolisPrinterName);
      }

      public string PrinterName
      {
         get { return _evolisPrinterName; }
         // Null or empty throws before anything changes. A valid name replaces CommConfigs with a
         // collection built for it.
         set
         {
            if (string.IsNullOrEmpty(value))
            {
               throw new ArgumentNullException("value");
            }

            _evolisPrinterName = value;
            CommConfigs = CreateEvolisPrinterCommConfigCollection(_evolisPrinterName);
         }
      }


      private static CommunicationConfigCollection CreateEvolisPrinterCommConfigCollection(string evolisPrinterName)
      {
         CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
         commConfigs.Add(new EvolisCommunicationConfig(evolisPrinterName));
         return commConfigs;
      }

      public string KDDuoPortName
      {
         get { return _kdDuoPortName; }
         // Only stored: unlike PrinterName, changing it does not rebuild CommConfigs.
         set
         {
            if (string.IsNullOrEmpty(value))
            {
               throw new ArgumentNullException("value");
            }

            _kdDuoPortName = value;
         }
      }

#pragma warning disable 612,618
      /// <summary>
      /// Obsolete alias that forwards to KDDuoPortName, so both names read and write one field and
      /// share its null/empty check.
      /// </summary>
      [Obsolete("use property 'KDDuoPortName' instead!")]
      public string Bll4PortName
      {
         get
         {
            return KDDuoPortName;
         }
         set
         {
            KDDuoPortName = value;
         }
      }

      /// <summary>
      /// Builds a two-entry collection, serial transport first and then the protocol config, for
      /// the given port at 19200 baud, no parity, 8 data bits, 1 stop bit and RTS/CTS flow control.
      /// The port is upper-cased with the current culture, e.g. "com3" becomes "COM3"; the
      /// protocol's numeric arguments are passed as written.
      /// </summary>
      public static CommunicationConfigCollection CreateKeyDetectorDuoCommConfigCollection(string portName)
      {
         if (string.IsNullOrEmpty(portName))
         {
            throw new ArgumentNullException("portName");
         }
         CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
         string bll4ComPortName = portName.ToUpper();
         SerialCommunicationConfig c1 = new SerialCommunicationConfig(bll4ComPortName, EBaudrate.Baudrate19200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.RtsCtsFlowControl);
         TorvoZoKeyDetectorProtocolConfig sikDataProtocol = new TorvoZoKeyDetectorProtocolConfig(0, 1, EKeyDetectorFunctionLevel.FunctionLevelHandleAck);
         commConfigs.Add(c1);
         commConfigs.Add(sikDataProtocol);
         return commConfigs;
      }

      /// <summary>
      /// Same shape as the method above, but at 115200 baud with a different protocol config; a
      /// null or empty port throws before anything is built.
      /// </summary>
      public static CommunicationConfigCollection CreateSD80xCommConfigCollection(string portName)
      {
         if (string.IsNullOrEmpty(portName))
         {
            throw new ArgumentNullException("portName");
         }
         CommunicationConfigCollection commConfigs = new CommunicationConfigCollection();
         string sd80xComPortName = portName.ToUpper();
         SerialCommunicationConfig c1 = new SerialCommunicationConfig(sd80xComPortName, EBaudrate.Baudrate115200, EParity.NoParity, EDataBits.EightDataBits, EStopBits.OneStopBit, EFlowControl.RtsCtsFlowControl);
         TorvoZoSIO450SimpleProtocolConfig sikDataProtocol = new TorvoZoSIO450SimpleProtocolConfig(31, 1);
         commConfigs.Add(c1);
         commConfigs.Add(sikDataProtocol);
         return commConfigs;
      }
#pragma warning restore 612,618

      public int PrintIntensityPercent
      {
         get
         {
            return _printIntensityPercent;
         }
         // Inclusive range 50..150: 150 is stored and 151 throws, leaving the previous value.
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


      public VerifyFlags Verify
      {
         get { return _verify; }
         set { _verify = value; }
      }

      [System.Xml.Serialization.XmlIgnore]
      public bool VerifyBll
      {
         get { return (_verify & VerifyFlags.RFID) != 0; }
      }

      /// <summary>
      /// Built from scratch with the type name, printer name, serial port name, Verify and print
      /// intensity. Neither CommConfigs nor the base extended string is included.
      /// </summary>
      public override string ToExtendedString()
      {
         System.Text.StringBuilder sb = new System.Text.StringBuilder();

         sb.Append("DeviceConfig {");
         sb.Append("Type=");
         sb.Append(GetType().Name);

         sb.Append(", EvolisPrinterName=");
         sb.Append(PrinterName);

         sb.Append(", KDDuoPortName=");
         sb.Append(KDDuoPortName);

         sb.Append(", Verify=");
         sb.Append(Verify.ToString());

         sb.Append(", PrintIntensity=");
         sb.Append(PrintIntensityPercent.ToString(System.Globalization.CultureInfo.InvariantCulture));
         sb.Append("%");

         sb.Append("}");

         return sb.ToString();
      }
   }
}
