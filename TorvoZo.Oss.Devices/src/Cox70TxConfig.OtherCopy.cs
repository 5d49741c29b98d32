/*
 * Holds the serializable settings for a Cox70TX printer on a parallel port: data verification,
 * print and erase intensity, erase mode, preheat and manual-feed timeouts, and a replaceable list
 * of tray configurations. The port name is the only input to CreateCommConfigCollection. Both
 * constructors call it and the PortName setter calls it again, so CommConfigs is rebuilt as a
 * one-entry parallel config for each new port. Numeric setters check inclusive ranges and throw
 * without changing the stored value. ToExtendedString writes its own summary rather than extending
 * the base one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{

   [Serializable]
   [SuppressMessage("Microsoft.Naming", "CA1706:ShortAcronymsShouldBeUppercase")]
   public class Cox70TxConfig : DeviceConfig
   {
      /// <summary>
      /// Defaults to Barcode and RFID. The two read-only properties below test single bits and are
      /// kept out of XML.
      /// </summary>
      VerifyFlags _verify = VerifyFlags.Barcode | VerifyFlags.RFID;

      /// <summary>
      /// Gets or sets possible data verification flags
      /// </summary>
      public VerifyFlags Verify
      {
         get { return _verify; }
         set { _verify = value; }
      }

      [XmlIgnore]
      public bool VerifyBarcode
      {
         get { return (_verify & VerifyFlags.Barcode) != 0; }
      }

      [XmlIgnore]
      public bool VerifyBll
      {
         get { return (_verify & VerifyFlags.RFID) != 0; }
      }

      /// <summary>
      /// Defaults to LPT1. It is stored as given but upper-cased when the comm config is built, so
      /// "lpt1" yields a config for "LPT1".
      /// </summary>
      string _portName = "LPT1";
      
      /// <summary>
      /// Gets or sets port name of parallel port the printer is connected to
      /// </summary>
      public string PortName
      {
         get { return _portName; }
         // Null or empty is rejected before anything changes, so the previous port and its
         // CommConfigs stay in place. Otherwise the collection is rebuilt for the new name.
         set
         {
            if (string.IsNullOrEmpty(value))
            {
               throw new ArgumentNullException("value");
            }
            _portName = value;
            CommConfigs = CreateCommConfigCollection(_portName);
         }
      }

      int _printIntensityPercent = 100;

      /// <summary>
      /// Gets or sets print intensity in percent in range 50 to 150
      /// </summary>
      public int PrintIntensityPercent
      {
         get
         {
            return _printIntensityPercent;
         }
         // Inclusive range 50..150: 50 is stored and 49 throws.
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

      /// <summary>
      /// Erase intensity defaults to 100, inside the same 50..150 range as print intensity.
      /// </summary>
      int _eraseIntensityPercent = 100;

      /// <summary>
      /// Gets or sets erase intensity in percent in range 50% to 150%
      /// </summary>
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

      TicketEraseMode _eraseMode = TicketEraseMode.Standard;

      /// <summary>
      /// Gets or sets ticket erase mode
      /// </summary>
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

      /// <summary>
      /// Defaults to 180, within the 10..10080 range below. The setter's doc gives the unit as
      /// minutes, so the limits span ten minutes to seven days (10080 = 7 × 24 × 60).
      /// </summary>
      int _preheatTimeout = 180; 

      /// <summary>
      /// Gets or sets preheat-position-timeout (in minutes) of ticket at printer-hopper in range 10 to 10080
      /// </summary>
      public int PreheatTimeout 
      {
         get
         {
            return _preheatTimeout;
         }
         // Inclusive bounds: 10 and 10080 are stored, 9 and 10081 throw.
         set
         {
            if (value < 10)
            {
               throw new ArgumentOutOfRangeException("value", "PreheatTimeout is not in valid range (10 to 10080)!");
            }
            if (value > 10080)
            {
               throw new ArgumentOutOfRangeException("value", "PreheatTimeout is not in valid range (10 to 10080)!");
            }
            _preheatTimeout = value;
         }
      }

      /// <summary>
      /// Defaults to 7000 ms, inside the 1000..20000 range that the setter enforces on both ends.
      /// </summary>
      int _manualFeedTimeout = 7000; 

      /// <summary>
      /// Gets or sets manual feed timeout (in milli-seconds) in range 1000 to 20000
      /// </summary>
      public int ManualFeedTimeout
      {
         get
         {
            return _manualFeedTimeout;
         }
         set
         {
            if (value < 1000)
            {
               throw new ArgumentOutOfRangeException("value", "ManualFeedTimeout is not in valid range (1000 to 20000)!");
            }
            if (value  > 20000)
            {
               throw new ArgumentOutOfRangeException("value", "ManualFeedTimeout is not in valid range (1000 to 20000)!");
            }
            _manualFeedTimeout = value;
         }
      }

      List<TrayConfig> _trayConfigs = new List<TrayConfig>(); 

      /// <summary>
      /// Both constructors build CommConfigs from the default port, so a new instance already holds
      /// an LPT1 parallel config.
      /// </summary>
      public Cox70TxConfig()
         : base("Cox70TX")
      {
         CommConfigs = CreateCommConfigCollection(_portName);
      }

      public Cox70TxConfig(string name, string description)
         : base(name, description)
      {
         CommConfigs = CreateCommConfigCollection(_portName);
      }

      public override IEnumerable<TrayConfig> TrayConfigs
      {
         get { return _trayConfigs; }
      }

      [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
      public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
      {
         // Replaces rather than merges: the list is cleared before AddRange, so a null argument
         // leaves it empty and throws.
         _trayConfigs.Clear();
         _trayConfigs.AddRange(trayConfigs);
      }

      /// <summary>
      /// Updates the first tray whose Tray equals trayId. If there is none, it appends a new config
      /// described as "tray config for " plus the position, so later calls for that tray reuse it.
      /// </summary>
      public void AssignTicketMediaToTray(TicketPosition trayId, TicketMedia ticketMedia)
      {
         TrayConfig assignedTray = null;
         foreach (TrayConfig trayConfig in _trayConfigs)
         {
            if (trayConfig.Tray == trayId)
            {
               assignedTray = trayConfig;
               break;
            }
         }
         if (assignedTray != null)
         {
            assignedTray.TicketMedia = ticketMedia;
            return;
         }

         // if tray was not found it has to be created ...
         assignedTray = new TrayConfig(trayId,
           "tray config for " + trayId.ToString(), ticketMedia);
         _trayConfigs.Add(assignedTray);
      }

      private static ParallelCommunicationConfig CreateParallelCommunicationConfig(string portName)
      {
         if (string.IsNullOrEmpty(portName))
         {
            throw new ArgumentNullException("portName");
         }
         // Upper-cases with the current culture, e.g. "lpt2" becomes "LPT2", and passes 10 as the
         // second constructor argument.
         string parallelPortName = portName.ToUpper();
         ParallelCommunicationConfig parallelCommunicationConfig =
            new ParallelCommunicationConfig(parallelPortName, 10);
         return parallelCommunicationConfig;
      }

      /// <summary>
      /// Collection-initializer form: the result holds exactly one entry, the parallel config, and
      /// the helper throws first if the name is null or empty.
      /// </summary>
      private static CommunicationConfigCollection CreateCommConfigCollection(string portName)
      {
         CommunicationConfigCollection commConfigs = new CommunicationConfigCollection
         {
            CreateParallelCommunicationConfig(portName)
         };
         return commConfigs;
      }

      /// <summary>
      /// (returns "Type=..., ComPort=..., ChipIds=..., PrintIntensity=..., EraseIntensity=...")
      /// </summary>
      public override string ToExtendedString()
      {
         // Built from scratch rather than from the base extended string: type name, port, chip
         // ids, and both intensities with a % suffix. Verify, erase mode and the timeouts are not
         // included. Integers are formatted with the invariant culture, so the digits do not vary
         // with locale.
         StringBuilder sb = new StringBuilder();

         sb.Append("DeviceConfig {");
         sb.Append("Type=");
         sb.Append(GetType().Name);

         sb.Append("\", ComPort=\"");
         sb.Append(PortName);
         sb.Append("\", ChipIds=");
         // The cast gives access to ToExtendedString and throws InvalidCastException if ChipIds
         // holds another collection type. When ChipIds is null, the text "(unchanged)" is written
         // instead.
         if (ChipIds != null)
         {
            sb.Append(((XmlSerializableCollection<ChipId>)ChipIds).ToExtendedString());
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

         sb.Append("\"");
         sb.Append("} ");

         return sb.ToString();
      }
   }

}
