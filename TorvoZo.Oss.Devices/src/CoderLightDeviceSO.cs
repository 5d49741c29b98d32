/*
 * Drives a ticket device with a print head and an optional Bll4 reader subdevice through the
 * OposDeviceSO base, wrapping a CoderLight built on the given communication and a
 * StandardBll4DataCarrierAccess over its Bll4 subdevice. Connecting first resolves an automatic
 * serial port name from a USB ID. Capabilities, antenna scanning and config records are read from
 * the live device, and whether the Bll4 subdevice reports ApplicationVersionInfo decides which
 * reader features exist. Firmware handling runs in stages: name filters and name checks,
 * collecting candidate files, picking the best candidate per part, and downloading. Main firmware
 * goes as S-records in boot kernel mode followed by reconnect attempts, while Bll4 files
 * (subdevice id 31) go through SubdeviceDownload; both paths lock a synchronizer, report progress
 * with DownloadNotifyEventArgs and reapply the active config afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Threading;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Properties;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// CoderLightDeviceSO provides access to a Coder Light device.
  /// </summary>
  public class CoderLightDeviceSO
    : OposDeviceSO
  {
    /// <summary>
    /// The parameterless constructor is private, so every instance made by other classes receives a
    /// communication instance and gets the two fields the other methods depend on.
    /// </summary>
    private CoderLightDeviceSO()
    {}

    /// <summary>
    /// Creates an instance of CoderLightDeviceSO.
    /// </summary>
    /// <param name="comm">The communication instance to be used for device comminication.</param>
    public CoderLightDeviceSO(TorvoZo.Communications.Communication comm)
    {
      // Every other member works through _theDevice, so it is built first; the Bll4 access below
      // is taken from its Bll4Device.
      _theDevice = new CoderLight(comm);
      // The explicit cast to Bll4 throws InvalidCastException when the subdevice is some other
      // type; AutoScan3 uses this object for its carrier presence checks.
      _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess((Bll4)_theDevice.Bll4Device);
      // Settings.Default is shared application settings, so the dictionary is only created when
      // none is stored yet, and existing properties stay in place.
      if (Settings.Default.CoderLightProperties == null)
      {
        Settings.Default.CoderLightProperties = new StringDictionary();
      }
    }

    #region overridables and virtuals

    /// <summary>
    /// When the innermost communication is serial and its port name is empty or "(auto)" in any
    /// case, the port is looked up by USB ID and written back before Connect is called; non-serial
    /// communications connect unchanged.
    /// </summary>
    protected override void BaseDeviceConnect()
    {
      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.BaseDeviceConnect() entered",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");

      TorvoZo.Communications.SerialProperties sp = _theDevice.InnermostCommunication.GetProperties() as TorvoZo.Communications.SerialProperties;
      if (sp != null)
      {
        if (string.IsNullOrEmpty(sp.PortName) || sp.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
        {
          string[] strings = SerialPort.GetPortNames();
          string usbDeviceIdString = @"VID_1411&PID_0019";
          // When no matching port is found, the returned name is null or empty, and the port name
          // keeps its empty or "(auto)" value for the Connect below.
          string newComPortName = UsbDeviceEnumerator.FindConnectedComPortNameByID(usbDeviceIdString, true);
          if (!string.IsNullOrEmpty(newComPortName))
          {
            sp.PortName = newComPortName;
            // The changed properties are applied to the innermost communication before Connect, so
            // the connection opens on the resolved port.
            _theDevice.InnermostCommunication.ApplyProperties(sp);
          }
        }
      }

      // Traces the parameters after any port resolution, so the log shows the port actually used.
      if (sp != null)
      {
        TorvoZo.Common.Trace.Trace.Write(
          "CoderLightDeviceSO.BaseDeviceConnect() - connection params: " + sp.ToString(),
          System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");
      }

      _theDevice.Connect();

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.BaseDeviceConnect() finished",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");
    }

    /// <summary>
    /// Validates the config type, does nothing while the device is in Download (boot kernel) state,
    /// and otherwise applies the base settings and then the Bll4 config record collection. Both
    /// firmware update paths call this again after reconnecting.
    /// </summary>
    protected override void ApplyConfig(DeviceConfig config)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config", "config must not be a null instance");
      }

      // config must be of type CoderLightDeviceConfig at this point
      CoderLightConfig cdlConfig = config as CoderLightConfig;
      if (cdlConfig == null)
      {
        // A DeviceConfig of any other type is rejected before any setting is applied.
        throw new ArgumentException("Specified configuration must be of type CoderLightConfig", "config");
      }

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.ApplyConfig() entered",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");

      // In Download state the method returns without error and without touching base settings or
      // config records, so a caller that reapplies config after a firmware download gets no
      // exception even though nothing was applied.
      if (_theDevice.DeviceState == Devices.DeviceState.Download)
      {
        TorvoZo.Common.Trace.Trace.Write(
          "CoderLightDeviceSO.ApplyConfig() is in boot kernel mode!",
          System.Diagnostics.TraceLevel.Warning, "CoderLight", "CDL");
        return; // nothing more to done here, because we are in boot kernel mode
      }

      try
      {
        base.ApplyConfig(config);

        // Runs only after the base settings succeeded; cdlConfig and the Bll4 subdevice are passed
        // to DeviceHelper so the config record collection is checked and updated.
        DeviceHelper.CheckAndUpdateConfigRecordCollection(cdlConfig, _theDevice.Bll4Device, "CoderLight");
      }
      catch (Exception ex)
      {
        TorvoZo.Common.Trace.Trace.WriteException("Co460DeviceSO.ApplyConfig()", ex, "Co460", "CDL");
        // The bare throw rethrows the original exception with its stack trace after it has been
        // traced.
        throw;
      }

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.ApplyConfig() finished",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");
    }

    /// <summary>
    /// Returns an empty DeviceCapabilities when the device is not alive or is in Download state.
    /// Otherwise Bon production and a print head are always listed, and the keyticket, keycard and
    /// swatch functions and readers only when the Bll4 subdevice reports ApplicationVersionInfo.
    /// </summary>
    protected override DeviceCapabilities CreateDeviceCapabilities()
    {
      DeviceCapabilities caps = new DeviceCapabilities();
      if (_theDevice.IsAlive() && _theDevice.DeviceState != Devices.DeviceState.Download)
      {
        // A non-null ApplicationVersionInfo is the only test for a usable Bll4 reader here; the
        // firmware name filters and name checks below use the same test.
        bool hasBll4 = _theDevice.Bll4Device.ApplicationVersionInfo != null;
        caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, Common.Ticketing.TicketMediaType.Bon);
        if (hasBll4)
        {
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, Common.Ticketing.TicketMediaType.Keyticket);
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, Common.Ticketing.TicketMediaType.Keycard);
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, Common.Ticketing.TicketMediaType.Swatch);
          caps.AddDeviceFunctionality(DeviceFunction.EraseTicket, Common.Ticketing.TicketMediaType.Keyticket);
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, Common.Ticketing.TicketMediaType.Keyticket);
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, Common.Ticketing.TicketMediaType.Keycard);
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, Common.Ticketing.TicketMediaType.Swatch);
        }

        // Built with bitwise OR into a flag set: PrintHead alone without Bll4, PrintHead plus
        // KeycardReader and SwatchReader with it.
        DeviceEquipment deviceEquipment = DeviceEquipment.None;
        deviceEquipment |= DeviceEquipment.PrintHead;
        if (hasBll4)
        {
          deviceEquipment |= DeviceEquipment.KeycardReader;
          deviceEquipment |= DeviceEquipment.SwatchReader;
        }
        caps.Equipment = deviceEquipment;

        // Tickets are only fed manually and only ejected at the front.
        caps.TicketFeedPositions = new List<TicketPosition>(new TicketPosition[] { TicketPosition.Manual });
        caps.TicketEjectPositions = new List<TicketPosition>(new TicketPosition[] { TicketPosition.Front });

        caps.PrintingCaps = CreateTicketPrinterCapabilities();
      }
      return caps;
    }

    /// <summary>
    /// Polls the requested antennas until a carrier is present or scanTimeout expires, then
    /// classifies the hit. No hit gives None. Only the external antenna requested and hit gives
    /// ExternalAntenna at once; only the internal one requested and hit waits up to 1500 for a
    /// ticket insertion and gives InternalAntennaInFeed or None; with both requested it also waits
    /// and gives InternalAntennaInFeed or InternalAntenna.
    /// </summary>
    protected override Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout)
    {
      Bll4.ReadUnit scanResult = Bll4.ReadUnit.None;
      Bll4.ReadUnit carrierPresentState = Bll4.ReadUnit.None;

      // The do-while body runs at least once, so even a scanTimeout of zero checks each requested
      // antenna one time.
      DateTime startTime = DateTime.Now;
      do
      {
        // An antenna is only queried when its bit is set in readUnit, so carrierPresentState can
        // only ever hold requested bits.
        if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0 && _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna))
        {
          carrierPresentState |= Bll4.ReadUnit.ExternalAntenna;
        }

        if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 && _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.InternalAntenna))
        {
          carrierPresentState |= Bll4.ReadUnit.InternalAntenna;
        }

        // Stops at the first poll with any carrier; both requested antennas were checked in that
        // poll, so both bits can be set.
        if (carrierPresentState != Bll4.ReadUnit.None)
        {
          break;
        }

        // 1000 / 30 is integer division, giving a 33 ms pause and roughly 30 polls per second.
        System.Threading.Thread.Sleep(1000 / 30);
      } while (!TimeHelper.IsTimeExpired(startTime, scanTimeout));

      if (carrierPresentState != Bll4.ReadUnit.None)
      {
        // Example: readUnit = ExternalAntenna with a carrier found there gives ExternalAntenna
        // with no insertion wait.
        if ((readUnit & Bll4.ReadUnit.InternalAntenna) == 0 && (carrierPresentState & Bll4.ReadUnit.InternalAntenna) == 0 &&
            (readUnit & Bll4.ReadUnit.ExternalAntenna) != 0 && (carrierPresentState & Bll4.ReadUnit.ExternalAntenna) != 0)
        {
          scanResult = Bll4.ReadUnit.ExternalAntenna;
        }
        else if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 && (carrierPresentState & Bll4.ReadUnit.InternalAntenna) != 0 &&
                 (readUnit & Bll4.ReadUnit.ExternalAntenna) == 0 && (carrierPresentState & Bll4.ReadUnit.ExternalAntenna) == 0)
        {
          // Example: readUnit = InternalAntenna with a carrier found there; if IsTicketInserted
          // turns true within the 1500 limit the result is InternalAntennaInFeed, otherwise None,
          // so an internal-only scan reports nothing for a carrier that is not fed in.
          bool bInFeed = false;
          DateTime start2 = DateTime.Now;
          do
          {
            if (_theDevice.IsTicketInserted())
            {
              bInFeed = true;
              break;
            }

            System.Threading.Thread.Sleep(1000 / 30);
          } while (!TimeHelper.IsTimeExpired(start2, 1500));
          scanResult = (bInFeed) ? Bll4.ReadUnit.InternalAntennaInFeed : Bll4.ReadUnit.None;
        }
        else // hybrid reader: ExternalAntenna or InternalAntenna or (ExternalAntenna and InternalAntenna)
        {
          // Reached only when both antennas were requested, whatever was found. Example: both bits
          // requested and only the external antenna saw a carrier; with no insertion within 1500
          // the result is still InternalAntenna, and InternalAntennaInFeed when a ticket is
          // inserted.
          bool bInFeed = false;
          DateTime start2 = DateTime.Now;
          do
          {
            if (_theDevice.IsTicketInserted())
            {
              bInFeed = true;
              break;
            }

            System.Threading.Thread.Sleep(1000 / 30);
          } while (!TimeHelper.IsTimeExpired(start2, 1500));
          scanResult = (bInFeed) ? Bll4.ReadUnit.InternalAntennaInFeed : Bll4.ReadUnit.InternalAntenna;
        }
      }

      return scanResult;
    }


    //================================================================================
    /// <summary>
    /// Gets all Bll4ConfigRecords that are currently known inside this device wrapper.
    /// </summary>
    /// <returns>Returns a list of Bll4ConfigRecords</returns>
    //--------------------------------------------------------------------------------
    public override List<Bll4ConfigRecord> GetConfigRecords()
    {
      // Reads the records straight from the Bll4 subdevice through the Bll4 helper; this class
      // keeps no copy of them.
      return Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);
    }

    //================================================================================
    /// <summary>
    /// Sets Bll4ConfigRecords in order to update the Bll4Device's valid cards database.
    /// </summary>
    /// <param name="configRecords">A list of Bll4ConfigRecords that shall be sent to the device.</param>
    //--------------------------------------------------------------------------------
    public override void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
    {
      // Hands the whole list to the Bll4 helper for the subdevice; ApplyConfig also works on this
      // subdevice's records through DeviceHelper.
      Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);
    }

    //================================================================================
    /// <summary>
    /// Deletes all valid records in the Bll4Device.
    /// </summary>
    //--------------------------------------------------------------------------------
    public override void ClearConfigRecords()
    {
      _theDevice.Bll4Device.ClearConfigRecords();
    }

    //================================================================================
    /// <summary>
    /// Gets a value that indicates whether the device uses a wireless connection.
    /// </summary>
    /// <returns>Returns true when the device communication is based on a wireless connection, 
    /// otherwise false.</returns>
    //--------------------------------------------------------------------------------
    public override bool IsWirelessConnection()
    {
      // Fixed to false for every instance, whatever communication was passed to the constructor.
      return false;
    }

    /// <summary>
    /// Gets a list of FileFilter instances that can be used to search for compatible
    /// CoderLightDeviceSO firmware files.
    /// </summary>
    public override FileFilterCollection CreateFirmwareFileNameFilter()
    {
      // Always starts with the CL02 main firmware pattern, then adds Bll4 patterns only when the
      // subdevice reports ApplicationVersionInfo with a device type of SD605, SD705 or SD805; any
      // other type leaves the main filter alone.
      FileFilterCollection fileNameFilters = new FileFilterCollection();

      // always add main firmware file search
      fileNameFilters.Add(new FileFilter("Coder Light firmware (CL*.o60)", "CL02????*.o60"));

      ExtendedVersionInfo versions = _theDevice.Bll4Device.ApplicationVersionInfo;
      if (versions != null)
      {
        // Alignment 2 with format d2 zero-pads the release to two digits, followed by four ?
        // wildcards; for Release 3 this gives "03????", so SD605 searches for "KM03????.o70". The
        // SD805 patterns do not use it and accept any six characters after KD.
        string releaseASCII = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", versions.Release);

        if (versions.DeviceType == "SD605")
        {
          fileNameFilters.Add(new FileFilter("SD605 firmware (KM*.o70)", "KM" + releaseASCII + ".o70"));
        }
        else if (versions.DeviceType == "SD705")
        {
          fileNameFilters.Add(new FileFilter("SD705 firmware (KX*.o70)", "KX" + releaseASCII + ".o70"));
        }
        else if (versions.DeviceType == "SD805")
        {
          // Application SW file
          fileNameFilters.Add(new FileFilter("SD805 firmware (KD*.o70)", "KD??????.o70"));
          // Boot application SW file
          fileNameFilters.Add(new FileFilter("SD805 bootloader (KD*.b70)", "KD??????.b70"));
          // Script file
          fileNameFilters.Add(new FileFilter("SD805 script (*.p70)", "????????????.p70"));
        }
      }

      return fileNameFilters;
    }

    /// <summary>
    /// Gets a value that indicates whether the specified file name is 
    /// syntactically correct for this device type.
    /// </summary>
    /// <param name="fileName">The file name to check.</param>
    /// <returns>
    /// Returns true when the file name appears to be a firmware file name
    /// for this device type, otherwise false.
    /// </returns>
    public override bool IsFirmwareFileNameCorrect(string fileName)
    {
      // True when either the main check or the Bll4 check accepts the name; both always run, so
      // the Bll4 check reads ApplicationVersionInfo even for a CL02 name.
      bool fileNameOk = false;

      bool fileNameMainOk = IsFirmwareFileNameCorrectMain(fileName);
      bool fileNameBll4Ok = IsFirmwareFileNameCorrectBll4(fileName);

      fileNameOk = fileNameMainOk || fileNameBll4Ok;

      return fileNameOk;
    }

    private bool IsFirmwareFileNameCorrectMain(string fileName)
    {
      bool fileNameOk = false;

      // Only the file part of the path is tested, so directory names in the path never affect the
      // result.
      string baseFileName = Path.GetFileName(fileName);

      // The suffix test is on "o60" without a dot and ignores case, so "cl02abc.O60" passes; the
      // characters between prefix and suffix are not checked.
      if (baseFileName.StartsWith("CL02", StringComparison.OrdinalIgnoreCase) &&
          baseFileName.EndsWith("o60", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }

      return fileNameOk;
    }

    private bool IsFirmwareFileNameCorrectBll4(string fileName)
    {
      bool fileNameOk = false;

      // Without ApplicationVersionInfo, or with a device type other than the three below, no Bll4
      // name is accepted.
      ExtendedVersionInfo versions = _theDevice.Bll4Device.ApplicationVersionInfo;
      if (versions != null)
      {
        if (versions.DeviceType == "SD605")
        {
          fileNameOk = IsFirmwareFileNameCorrectSD605(fileName);
        }
        else if (versions.DeviceType == "SD705")
        {
          fileNameOk = IsFirmwareFileNameCorrectSD705(fileName);
        }
        else if (versions.DeviceType == "SD805")
        {
          fileNameOk = IsFirmwareFileNameCorrectSD805(fileName);
        }
      }

      return fileNameOk;
    }

    private bool IsFirmwareFileNameCorrectSD605(string fileName)
    {
      bool fileNameOk = false;

      string baseFileName = Path.GetFileName(fileName);

      // Example: "KM030001.o70" passes and "KX030001.o70" does not; the release digits in the name
      // are not compared with the device.
      if (baseFileName.StartsWith("KM", StringComparison.OrdinalIgnoreCase) &&
          baseFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }

      return fileNameOk;
    }

    private bool IsFirmwareFileNameCorrectSD705(string fileName)
    {
      bool fileNameOk = false;

      string baseFileName = Path.GetFileName(fileName);

      if (baseFileName.StartsWith("KX", StringComparison.OrdinalIgnoreCase) &&
          baseFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }

      return fileNameOk;
    }

    private bool IsFirmwareFileNameCorrectSD805(string fileName)
    {
      bool fileNameOk = false;

      string baseFileName = Path.GetFileName(fileName);

      // SD805 accepts a KD bootloader (b70) or application (o70) name, or any name at all ending
      // in p70 as a script; only the script case has no prefix rule.
      if (baseFileName.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
          baseFileName.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }
      else if (baseFileName.StartsWith("KD", StringComparison.OrdinalIgnoreCase) &&
               baseFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }
      else if (baseFileName.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
      {
        fileNameOk = true;
      }

      return fileNameOk;
    }

    /// <summary>
    /// Gets a value indicating whether the specified firmware file is of
    /// the right type for this device scripting object.
    /// </summary>
    /// <param name="fileName">The firmware file to check.</param>
    /// <returns>True when the firmware file can be used for download
    /// by this device scripting object, otherwise false.</returns>
    public override bool CanHandleFirmwareFile(string fileName)
    {
      // True when either part accepts the file; since CanHandleFirmwareFileMain accepts every
      // name, this returns true for any input.
      bool handleFile = false;

      bool handleFileMain = CanHandleFirmwareFileMain(fileName);
      bool handleFileBll4 = CanHandleFirmwareFileBll4(fileName);

      handleFile = handleFileMain || handleFileBll4;

      return handleFile;
    }

    private bool CanHandleFirmwareFileMain(string fileName)
    {
      // Accepts every file name without looking at it; main firmware names are only checked by
      // IsFirmwareFileNameCorrectMain.
      bool handleFile = true;
      return handleFile;
    }

    private bool CanHandleFirmwareFileBll4(string fileName)
    {
      bool handleFile = false;

      // Without ApplicationVersionInfo the Bll4 part accepts nothing; for any device type other
      // than SD805 it accepts every name, and SD805 applies the extension rules below.
      ExtendedVersionInfo versions = _theDevice.Bll4Device.ApplicationVersionInfo;
      if (versions != null)
      {
        if (_theDevice.Bll4Device.ApplicationVersionInfo.DeviceType == "SD805")
        {
          handleFile = CanHandleFirmwareFileSD805(fileName);
        }
        else
        {
          handleFile = true;
        }
      }

      return handleFile;
    }

    private bool CanHandleFirmwareFileSD805(string fileName)
    {
      bool handleFile = false;

      string baseFileName = Path.GetFileName(fileName);

      if (baseFileName.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
      {
        handleFile = true;
      }
      else if (baseFileName.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
      {
        handleFile = true;
      }
      else if (baseFileName.EndsWith("p70", StringComparison.OrdinalIgnoreCase) &&
               _theDevice.Bll4Device.BootloaderVersionInfo != null &&
               _theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6))
      {
        handleFile = true;
      }

      return handleFile;
    }

    /// <summary>
    /// Collects a list of FirmwareUpdate instances that represent firmware
    /// files in the specified directory matching this device's firmware
    /// file naming conventions.
    /// </summary>
    public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
    {
      // Null or empty names throw ArgumentNullException and directories that do not exist throw
      // ArgumentException, before any search starts.
      if (string.IsNullOrEmpty(directoryName))
      {
        throw new ArgumentNullException("directoryName");
      }
      if (!Directory.Exists(directoryName))
      {
        throw new ArgumentException("directoryName");
      }

      // Main results are added first, then the Bll4 boot, application and script results; the
      // filters keep the earlier entry on equal versions, so this order decides ties.
      Collection<FirmwareUpdate> allFirmwareUpdates = new Collection<FirmwareUpdate>();

      Collection<FirmwareUpdate> allFirmwareUpdatesMain = CollectFirmwareUpdateMain(directoryName, searchOption);
      // Throws InvalidOperationException when the device has no Bll4 subdevice, so
      // CollectFirmwareUpdate and CheckFirmwareUpdate both need one.
      Collection<FirmwareUpdate> allFirmwareUpdatesBll4 = CollectFirmwareUpdateBll4(directoryName, searchOption);

      foreach (FirmwareUpdate fu in allFirmwareUpdatesMain)
      {
        allFirmwareUpdates.Add(fu);
      }
      foreach (FirmwareUpdate fu in allFirmwareUpdatesBll4)
      {
        allFirmwareUpdates.Add(fu);
      }

      return allFirmwareUpdates;
    }

    private Collection<FirmwareUpdate> CollectFirmwareUpdateMain(string directoryName, SearchOption searchOption)
    {
      if (string.IsNullOrEmpty(directoryName))
      {
        throw new ArgumentNullException("directoryName");
      }

      // This overload takes no subdevice id, unlike the Bll4 searches that pass 31, and
      // this.Version is given as the installed version; FilterFirmwareUpdateMain later selects
      // entries without a SubDeviceId.
      Collection<FirmwareUpdate> allFirmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
        "Coder Light", // name
        "CL", // majorIdASCII
        "02????*", // majorAsASCII
        ".o60", // extension
        directoryName, searchOption, this.Version);

      return allFirmwareUpdates;
    }

    private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4(string directoryName, SearchOption searchOption)
    {
      if (_theDevice.Bll4Device == null)
      {
        throw new InvalidOperationException("bll4 subdevice must not be null.");
      }

      Collection<FirmwareUpdate> allFirmwareUpdates = new Collection<FirmwareUpdate>();

      Collection<FirmwareUpdate> allFirmwareUpdatesBoot = CollectFirmwareUpdateBll4Boot(directoryName, searchOption);
      Collection<FirmwareUpdate> allFirmwareUpdatesAppl = CollectFirmwareUpdateBll4Appl(directoryName, searchOption);
      Collection<FirmwareUpdate> allFirmwareUpdatesScript = CollectFirmwareUpdateBll4Script(directoryName, searchOption);

      foreach (FirmwareUpdate fu in allFirmwareUpdatesBoot)
      {
        allFirmwareUpdates.Add(fu);
      }
      foreach (FirmwareUpdate fu in allFirmwareUpdatesAppl)
      {
        allFirmwareUpdates.Add(fu);
      }
      foreach (FirmwareUpdate fu in allFirmwareUpdatesScript)
      {
        allFirmwareUpdates.Add(fu);
      }

      return allFirmwareUpdates;
    }

    private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Boot(string directoryName, SearchOption searchOption)
    {
      if (_theDevice.Bll4Device == null)
      {
        throw new InvalidOperationException("bll4 subdevice must not be null.");
      }

      Collection<FirmwareUpdate> allFirmwareUpdates = new Collection<FirmwareUpdate>();

      // Boot files are only searched when the subdevice reports bootloader version info and
      // CreateFirmwareFilePrefix gives a non-empty prefix; otherwise the empty collection is
      // returned.
      BootloaderVersionInfo versions = _theDevice.Bll4Device.BootloaderVersionInfo;

      if (versions != null)
      {
        string fileNameTypePrefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(versions);
        if (!string.IsNullOrEmpty(fileNameTypePrefix))
        {
          string releaseASCII = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", versions.Release);

          Version fwVersion = versions.FwVersion;
          // The version passed on has 9 added to its minor part, so a bootloader at 1.0.6 is
          // handed over as 1.9.6.
          fwVersion = new Version(fwVersion.Major, fwVersion.Minor + 9, fwVersion.Build);

          // 31 is the subdevice id that UpdateFirmware routes to UpdateFirmwareBll4, and the Bll4
          // filters only keep entries carrying it.
          allFirmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
            versions.DeviceType + " Boot", // name
            31, // subDevId,
            fileNameTypePrefix, // majorIdASCII
            releaseASCII, // majorAsASCII
            ".b70", // extension
            directoryName, searchOption,
            fwVersion);
        }
      }

      return allFirmwareUpdates;
    }

    private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Appl(string directoryName, SearchOption searchOption)
    {
      if (_theDevice.Bll4Device == null)
      {
        throw new InvalidOperationException("bll4 subdevice must not be null.");
      }

      Collection<FirmwareUpdate> allFirmwareUpdates = new Collection<FirmwareUpdate>();

      ApplicationVersionInfo versions = _theDevice.Bll4Device.ApplicationVersionInfo;

      if (versions != null)
      {
        string fileNameTypePrefix = _theDevice.Bll4Device.CreateFirmwareFilePrefix(versions);
        if (!string.IsNullOrEmpty(fileNameTypePrefix))
        {
          // Same release pattern as the boot search, e.g. Release 12 gives "12????", here with
          // ".o70" and the application's FwVersion unchanged.
          string releaseASCII = string.Format(CultureInfo.InvariantCulture, "{0,02:d2}????", versions.Release);

          Version fwVersion = versions.FwVersion;

          allFirmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
            versions.DeviceType + " Appl", // name
            31, // subDevId,
            fileNameTypePrefix, // majorIdASCII
            releaseASCII, // majorAsASCII
            ".o70", // extension
            directoryName, searchOption,
            fwVersion);
        }
      }

      return allFirmwareUpdates;
    }

    private Collection<FirmwareUpdate> CollectFirmwareUpdateBll4Script(string directoryName, SearchOption searchOption)
    {
      if (_theDevice.Bll4Device == null)
      {
        throw new InvalidOperationException("bll4 subdevice must not be null.");
      }

      Collection<FirmwareUpdate> allFirmwareUpdates = new Collection<FirmwareUpdate>();

      if (_theDevice.Bll4Device.ApplicationVersionInfo != null)
      {
        string fileNameTypePrefix = _theDevice.Bll4Device.ApplicationVersionInfo.DeviceType;

        // Scripts are only searched for an SD805 (any case) whose bootloader is 1.0.6 or later;
        // for other devices the empty collection is returned.
        if (_theDevice.Bll4Device.BootloaderVersionInfo != null &&
            _theDevice.Bll4Device.BootloaderVersionInfo.FwVersion >= new Version(1, 0, 6) &&
            fileNameTypePrefix.Equals("SD805", StringComparison.OrdinalIgnoreCase))
        {
          // Without ScriptPackageVersionInfo the version passed on is 0.0.0, although
          // CheckFirmwareUpdate only selects a script when that info exists.
          Version fwVersion = new Version(0, 0, 0);
          if (_theDevice.Bll4Device.ScriptPackageVersionInfo != null)
          {
            fwVersion = _theDevice.Bll4Device.ScriptPackageVersionInfo.FwVersion;
          }

          allFirmwareUpdates = DeviceHelper.CollectFirmwareUpdate(
            fileNameTypePrefix + " Script", // name
            31, // subDevId,
            "??????", // majorIdASCII, only a SD805 can have a script
            "??????", // majorAsASCII
            ".p70", // extension
            directoryName, searchOption,
            fwVersion);
        }
      }

      return allFirmwareUpdates;
    }

    /// <summary>
    /// Collects every candidate, picks at most one main update, picks the best bootloader,
    /// application and script candidates, and lets the subdevice's FilterFirmwareUpdatesSd80x
    /// decide which of those three to return; the main update comes first in the result.
    /// </summary>
    public override Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
    {
      Collection<FirmwareUpdate> needsFirmwareUpdates = new Collection<FirmwareUpdate>();
      // Throws for a missing directory or a missing Bll4 subdevice before any filtering takes
      // place.
      Collection<FirmwareUpdate> allFirmwareUpdates = CollectFirmwareUpdate(directory, searchOption);

      FirmwareUpdate fwUpdateMain = FilterFirmwareUpdateMain(allFirmwareUpdates, useDirectoryVersion);
      if (fwUpdateMain != null)
      {
        needsFirmwareUpdates.Add(fwUpdateMain);
      }

      FirmwareUpdate fwUpdateBll4Bootloader = FilterFirmwareUpdateBll4(allFirmwareUpdates, "b70", useDirectoryVersion);
      FirmwareUpdate fwUpdateBll4Firmware = FilterFirmwareUpdateBll4(allFirmwareUpdates, "o70", useDirectoryVersion);
      // Gives null when the subdevice reports no script package, since the file prefix comes from
      // that info.
      FirmwareUpdate fwUpdateBll4Script = FilterFirmwareUpdateBll4(allFirmwareUpdates, _theDevice.Bll4Device.ScriptPackageVersionInfo, useDirectoryVersion);

      ApplicationVersionInfo appVersionInfo = this._theDevice.Bll4Device.ApplicationVersionInfo;
      ScriptPackageVersionInfo scptVersionInfo = this._theDevice.Bll4Device.ScriptPackageVersionInfo;

      // All three candidates, nulls included, and the full list are passed on; which Bll4 updates
      // are needed is decided there.
      Collection<FirmwareUpdate> needsFirmwareUpdatesBll4 = this._theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(appVersionInfo, scptVersionInfo, fwUpdateBll4Bootloader, fwUpdateBll4Firmware, fwUpdateBll4Script, allFirmwareUpdates);

      foreach (FirmwareUpdate fwUpdateBll4 in needsFirmwareUpdatesBll4)
      {
        needsFirmwareUpdates.Add(fwUpdateBll4);
      }

      return needsFirmwareUpdates;
    }

    /// <summary>
    /// Considers only entries with no SubDeviceId whose full path contains "24MHZ" in any case.
    /// Without useDirectoryVersion it keeps the highest version above the installed one with a
    /// minor below 90; with it a later match replaces the current one only when higher with a minor
    /// below 90. The winner is dropped when it equals the installed version.
    /// </summary>
    FirmwareUpdate FilterFirmwareUpdateMain(Collection<FirmwareUpdate> allFirmwareUpdates, bool useDirectoryVersion)
    {
      FirmwareUpdate needsFirmwareUpdate = null;
      FirmwareUpdate bestFirmwareUpdate = null;
      foreach (FirmwareUpdate fu in allFirmwareUpdates)
      {
        if (!fu.SubDeviceId.HasValue && fu.FullFileName.ToUpperInvariant().Contains("24MHZ"))
        {
          // Example, installed 2.5, files 2.4, 2.7 and 2.91 in that order: normal mode picks 2.7,
          // since 2.4 is older and 2.91 has minor 91, and directory mode picks 2.7 as well. With
          // only 2.4 present, normal mode returns null and directory mode returns 2.4, a
          // downgrade.
          if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion && fu.FileVersion.Minor < 90)
          {
            // in first pass we search for version update
            if (bestFirmwareUpdate == null || fu.FileVersion > bestFirmwareUpdate.FileVersion)
            {
              bestFirmwareUpdate = fu;
            }
          }
          else if (useDirectoryVersion)
          {
            // in second pass we search for version update or downgrade
            if (bestFirmwareUpdate == null || (fu.FileVersion > bestFirmwareUpdate.FileVersion && fu.FileVersion.Minor < 90))
            {
              bestFirmwareUpdate = fu;
            }
          }
        }
      }
      if (bestFirmwareUpdate != null && bestFirmwareUpdate.FileVersion != bestFirmwareUpdate.InstalledFirmwareVersion)
      {
        needsFirmwareUpdate = bestFirmwareUpdate;
      }

      return needsFirmwareUpdate;
    }

    /// <summary>
    /// Keeps only entries with SubDeviceId 31 whose file name ends with the extension, no dot
    /// required. Without useDirectoryVersion only versions above the installed one count; with it
    /// every match counts. The highest wins, ties keep the earlier entry, and null comes back when
    /// nothing matched or the winner equals the installed version.
    /// </summary>
    FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string fileExtension, bool useDirectoryVersion)
    {
      FirmwareUpdate needsFirmwareUpdate = null;
      FirmwareUpdate bestFirmwareUpdate = null;
      foreach (FirmwareUpdate fu in fus)
      {
        if (fu.SubDeviceId != null)
        {
          if (fu.SubDeviceId.Value == 31 && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
          {
            // Example: installed 1.2.0 and files 1.1.0 and 1.3.0 give 1.3.0 in both modes; with
            // only 1.1.0 present, normal mode gives null and directory mode gives 1.1.0.
            if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
            {
              // in first pass we search for version update
              if (bestFirmwareUpdate == null || fu.FileVersion > bestFirmwareUpdate.FileVersion)
              {
                bestFirmwareUpdate = fu;
              }
            }
            else if (useDirectoryVersion)
            {
              // in second pass we search for version update or downgrade
              if (bestFirmwareUpdate == null || fu.FileVersion > bestFirmwareUpdate.FileVersion)
              {
                bestFirmwareUpdate = fu;
              }
            }
          }
        }
      }
      if (bestFirmwareUpdate != null && bestFirmwareUpdate.FileVersion != bestFirmwareUpdate.InstalledFirmwareVersion)
      {
        needsFirmwareUpdate = bestFirmwareUpdate;
      }

      return needsFirmwareUpdate;
    }

    FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, bool useDirectoryVersion)
    {
      FirmwareUpdate needsFirmwareUpdate = null;

      // Without script package info there is no prefix to match, so null is returned; otherwise
      // the package prefix and "p70" go to the prefix overload.
      if (srcriptVersionInfo != null)
      {
        needsFirmwareUpdate = FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
      }

      return needsFirmwareUpdate;
    }

    /// <summary>
    /// Same selection as the extension overload, with the file name also required to start with
    /// filePrefix in any case.
    /// </summary>
    FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string filePrefix, string fileExtension, bool useDirectoryVersion)
    {
      FirmwareUpdate needsFirmwareUpdate = null;
      FirmwareUpdate bestFirmwareUpdate = null;
      foreach (FirmwareUpdate fu in fus)
      {
        if (fu.SubDeviceId != null)
        {
          if (fu.SubDeviceId.Value == 31 && fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) &&
               fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
          {
            if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
            {
              // in first pass we search for version update
              if (bestFirmwareUpdate == null || fu.FileVersion > bestFirmwareUpdate.FileVersion)
              {
                bestFirmwareUpdate = fu;
              }
            }
            else if (useDirectoryVersion)
            {
              // in second pass we search for version update or downgrade
              if (bestFirmwareUpdate == null || fu.FileVersion > bestFirmwareUpdate.FileVersion)
              {
                bestFirmwareUpdate = fu;
              }
            }
          }
        }
      }
      if (bestFirmwareUpdate != null && bestFirmwareUpdate.FileVersion != bestFirmwareUpdate.InstalledFirmwareVersion)
      {
        needsFirmwareUpdate = bestFirmwareUpdate;
      }

      return needsFirmwareUpdate;
    }

    public override void UpdateFirmware(FirmwareUpdate firmwareUpdate)
    {
      if (firmwareUpdate == null)
      {
        throw new ArgumentNullException("firmwareUpdate");
      }

      // Routes by SubDeviceId: 31 goes to the Bll4 path, and every other case, whether 0, null or
      // any other value, goes to the main path.
      if (firmwareUpdate.SubDeviceId != null && firmwareUpdate.SubDeviceId.Value == 31)
      {
        UpdateFirmwareBll4(firmwareUpdate.FullFileName);
      }
      else if (firmwareUpdate.SubDeviceId != null && firmwareUpdate.SubDeviceId.Value == 0)
      {
        UpdateFirmwareMain(firmwareUpdate.FullFileName);
      }
      else
      {
        // default action: when subdevice is null we know it is a main
        UpdateFirmwareMain(firmwareUpdate.FullFileName);
      }
    }

    public override void UpdateFirmware(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }

      // The main check runs first, so a name it accepts never reaches the Bll4 rules; names
      // neither check accepts throw FirmwareDownloadInvalidFileName.
      if (IsFirmwareFileNameCorrectMain(fileName))
      {
        UpdateFirmwareMain(fileName);
      }
      else if (IsFirmwareFileNameCorrectBll4(fileName))
      {
        UpdateFirmwareBll4(fileName);
      }
      else
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
    }

    public override void UpdateFirmware(string fileName, int subDeviceId)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }

      // Routes by the given id only, 31 to Bll4 and 0 to main, and any other id throws
      // FirmwareDownloadInvalidSubDevice; file existence and name checks happen inside the chosen
      // path.
      if (subDeviceId == 31)
      {
        UpdateFirmwareBll4(fileName);
      }
      else if (subDeviceId == 0)
      {
        UpdateFirmwareMain(fileName);
      }
      else
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidSubDevice);
      }
    }

    /// <summary>
    /// Checks the file, downloads it in boot kernel mode, disconnects and waits, then reconnects
    /// with up to 20 attempts and reapplies the active config, all under the device synchronizer
    /// lock. Notifications go out in Enter, Download, Reconnect, Exit order, and the closing
    /// Download, Reconnect and Exit events come from finally blocks even when a step fails.
    /// </summary>
    private void UpdateFirmwareMain(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }
      if (!IsFirmwareFileNameCorrectMain(fileName))
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
      if (!CanHandleFirmwareFileMain(fileName))
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
      if (!IsFirmwareFileNameCorrect(fileName))
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.UpdateFirmwareMain() entered",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");

      DeviceHelper.TraceDeviceVersionInfo(_theDevice, 
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");
      TorvoZo.Common.Trace.Trace.Write(
        "Applying firmware file " + Path.GetFileName(fileName), 
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");

      // The lock is held through the whole download and reconnect, which with the sleeps below
      // lasts more than 16 seconds.
      lock (_theDevice.Synchronizer)
      {
        try
        {
          OnNotifySent(new DownloadNotifyEventArgs(this,
            DownloadNotifyEventArgs.State.Enter, 100));
          System.Threading.Thread.Sleep(100);

          try
          {
            try
            {
              OnNotifySent(new DownloadNotifyEventArgs(this,
                DownloadNotifyEventArgs.State.Download, 0));
              UpdateFirmwareImpl(fileName);
            }
            catch (Exception ex)
            {
              TorvoZo.Common.Trace.Trace.WriteException(
                "Error during firmware update!", ex,
                "CoderLight", "CDL");
              // Any download failure, including a DeviceException already thrown by
              // UpdateFirmwareImpl, is wrapped as FirmwareDownloadFailed; the exception then skips
              // the reconnect steps and the state updates after the lock's try block.
              throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
            }
          }
          finally
          {
            OnNotifySent(new DownloadNotifyEventArgs(this,
              DownloadNotifyEventArgs.State.Download, 100));
          }

          // note: although the device in boot kernel mode sends communication error
          // messages, these are ignored because we are in the middle of a reconnect
          // cycle here (see below)
          try
          {
            // first of all close the connection, in order to let the RS-232
            // layer recover from any errors that might have occurred
            // during download cycle
            this.BaseDevice.Disconnect();

            // kernel needs 13 seconds to reorganize boot kernel software
            System.Threading.Thread.Sleep(13000);
          }
          catch { } // ignore any exception

          try
          {
            try
            {
              // i counts down from 20; the inner catch lets every failure but the last go on to
              // the next attempt, and the failure at i = 1 is rethrown and wrapped below.
              int i;
              const int reconnectTrialCount = 20;
              OnNotifySent(new DownloadNotifyEventArgs(this,
                DownloadNotifyEventArgs.State.Reconnect, 0));
              for (i = reconnectTrialCount; i > 0; i--)
              {
                try
                {
                  // Example: the first attempt (i = 20) reports 0, the sixth (i = 15) reports 5 *
                  // 5.0 = 25, and the last reports 95; the finally below sends 100.
                  double reconnectProgress = (reconnectTrialCount - i) * (100 / (double)reconnectTrialCount);
                  OnNotifySent(new DownloadNotifyEventArgs(this,
                    DownloadNotifyEventArgs.State.Reconnect, reconnectProgress));
                  this.BaseDevice.Disconnect();
                  System.Threading.Thread.Sleep(2000);
                  this.BaseDevice.Connect();
                  System.Threading.Thread.Sleep(1000);
                  OnDeviceConnected();

                  // reapply config if possible
                  DeviceConfig activeConfig = this.ActiveConfig;
                  if (activeConfig != null)
                  {
                    // ApplyConfig returns early while the device is still in Download state, so
                    // settings are only applied once the reconnected device has left it.
                    this.ApplyConfig(activeConfig);
                  }

                  TorvoZo.Common.Trace.Trace.Write(
                    "CoderLightDeviceSO.FirmwareUpdate() - Reconnect success, trial count is " + (reconnectTrialCount - i).ToString(),
                    System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");

                  break; // reconnect success
                }
                catch (Exception)
                {
                  // last reconnect attempt failed
                  if (i <= 1)
                  {
                    // rethrow exception
                    throw;
                  }
                }
              }
            }
            catch (Exception ex)
            {
              TorvoZo.Common.Trace.Trace.WriteException(
                "Error during reconnect after firmware update!", ex,
                "CoderLight", "CDL");
              throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
            }
          }
          finally
          {
            OnNotifySent(new DownloadNotifyEventArgs(this,
              DownloadNotifyEventArgs.State.Reconnect, 100));
          }
        }
        finally
        {
          OnNotifySent(new DownloadNotifyEventArgs(this,
            DownloadNotifyEventArgs.State.Exit, 100));
          System.Threading.Thread.Sleep(100);
        }

        //
        // after DownloadNotifyEventArgs.State.Exit we only receive device state
        // change notifications. At least we know that our device state is downloading
        // now.
        //
        SetDeviceState(this._theDevice.DeviceState);

        //
        // Having the above infomration, we now try to present the "kernel" state
        // as online state with no operation running (Idle). This further means
        // that we must not reset the device busy state after firmware update!
        // Typically the application state will be reread after receiving the 
        // Online, Idle state combination.
        //
        SetPowerState(Devices.PowerState.Online);
        SetDeviceBusyState(Devices.DeviceBusyState.Idle);

        // When the active config asks for it, an OffOrOffline then Online pair 100 ms apart is
        // sent, so listeners see a power state change although the state was already Online.
        if (this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
        {
          SetPowerState(Devices.PowerState.OffOrOffline);
          System.Threading.Thread.Sleep(100);
          SetPowerState(Devices.PowerState.Online);
        }
      }

      TorvoZo.Common.Trace.Trace.Write(
        "Firmware update OK!",
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");
      DeviceHelper.TraceDeviceVersionInfo(_theDevice, 
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.UpdateFirmwareMain() finished",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");
    }

    /// <summary>
    /// Enters boot kernel mode and sends the file's S-records one line at a time, with up to 5
    /// attempts. An attempt that fails before any record was loaded waits a second and starts over
    /// with EnterBoot and the file from the top; a failure after a record was loaded, or in the
    /// fifth attempt, throws FirmwareDownloadFailed.
    /// </summary>
    private void UpdateFirmwareImpl(string fileName)
    {
      bool bSuccessful = false;
      int iRetryCounter = 5;
      // Starts at -1 so the first computed percentage, even 0, is always reported.
      int curProgress = -1;

      while (!bSuccessful && iRetryCounter > 0)
      {
        try
        {
          //
          // Force Boot Kernel Mode
          //
          _theDevice.EnterBoot();

          using (StreamReader sr = new StreamReader(fileName))
          {
            string sLine;
            while ((sLine = sr.ReadLine()) != null)
            {
              // The second character is read as the record type digit, e.g. "S2..." gives 2; a
              // line shorter than two characters throws and counts as a failed attempt.
              int iSType = sLine[1] - '0';
              byte[] forDownload = new byte[] { };

              switch (iSType)
              {
                case 0: //Type S0: First S-Record of a S-Record-File
                case 2: //Type S2: Second S-Record of a S-Record-File
                case 8: // Moxa hack
                  // The hex text after the type is turned into bytes and framed as 'S', the type
                  // digit as ASCII, then those bytes; e.g. 40 hex digits after "S2" give 20 bytes
                  // and a 22-byte frame.
                  byte[] tmp = OposDeviceSO.ConvertHexStringToByteArray(sLine.Substring(2));
                  forDownload = new byte[tmp.Length + 2];
                  forDownload[0] = (byte)'S';
                  forDownload[1] = (byte)(iSType + '0');
                  tmp.CopyTo(forDownload, 2);
                  // The last converted byte, the checksum position of an S-record line, is
                  // replaced by 0 before sending.
                  forDownload[forDownload.Length - 1] = 0;
                  break;

                default:
                  // Any other record type, such as S1, S3 or S9, aborts the attempt through the
                  // catch below.
                  throw new InvalidDataException("CoderLightDeviceSO.UpdateFirmware: Unknown type in download file.");
              }

              if (forDownload != null && forDownload.Length > 0)
              {
                _theDevice.LoadBootData(forDownload);
                // Set after the first loaded record and never reset, so from then on any error
                // throws instead of retrying, and the outer while ends once the whole file has
                // gone through.
                bSuccessful = true;
              }

              // StreamReader reads ahead in blocks, so BaseStream.Position moves in buffer-sized
              // steps and the percentage jumps, e.g. Position 25000 of 100000 gives 25; events are
              // only raised when the rounded value changes.
              int newProgress = Convert.ToInt32(Math.Round((Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(sr.BaseStream.Length)) * 100, 0), CultureInfo.InvariantCulture);
              if (newProgress != curProgress)
              {
                curProgress = newProgress;
                OnNotifySent(new DownloadNotifyEventArgs(this,
                  DownloadNotifyEventArgs.State.Download, curProgress));
              }
            }
          }
        }
        catch (Exception ex)
        {
          string str = "Error during download: " + ex.Message;
          TorvoZo.Common.Trace.Trace.Write(
            str,
            System.Diagnostics.TraceLevel.Error, "CoderLight", "CDL");

          if (!bSuccessful && iRetryCounter > 1)
          {
            --iRetryCounter;
            System.Threading.Thread.Sleep(1000);
          }
          else
          {
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
          }
        }
      } // while
    }

    /// <summary>
    /// Validates the name and content, switches the Bll4 subdevice into boot mode, sends each S2
    /// record through SubdeviceDownload with up to 3 passes over the file, boots the subdevice
    /// back, waits 15 seconds and reconnects once before reapplying the config. Locking and
    /// notifications follow the Enter, Download, Reconnect, Exit pattern of UpdateFirmwareMain.
    /// </summary>
    private void UpdateFirmwareBll4(string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }
      if (!IsFirmwareFileNameCorrectBll4(fileName))
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
      if (!CanHandleFirmwareFileBll4(fileName))
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
      // A file that HexFile.FileIsValid rejects with the argument 128 is reported as
      // FileNotFoundException, the same as a missing file.
      if (!HexFile.FileIsValid(fileName, 128))
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.UpdateFirmwareBll4() entered",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");

      DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device,
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");
      TorvoZo.Common.Trace.Trace.Write(
        "Applying firmware file " + Path.GetFileName(fileName),
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");

      // This lock uses BaseDevice.Synchronizer, while UpdateFirmwareMain locks
      // _theDevice.Synchronizer.
      lock (BaseDevice.Synchronizer)
      {
        try
        {
          OnNotifySent(new DownloadNotifyEventArgs(this,
            DownloadNotifyEventArgs.State.Enter, 100));
          System.Threading.Thread.Sleep(100);

          try
          {
            try
            {
              // SubdeviceBoot(false) is called once before the retry loop, so a retry resends the
              // file without switching modes again.
              _theDevice.SubdeviceBoot(false);

              // Up to 3 passes: a failing pass restarts from the first line, a clean pass ends the
              // loop, and a failure in the third pass is rethrown and wrapped as
              // FirmwareDownloadFailed.
              for (int iMaxRetries = 3; iMaxRetries > 0; iMaxRetries--)
              {
                bool bstate = true;
                try
                {
                  using (StreamReader sr = new StreamReader(fileName))
                  {
                    // Reset for each pass, so a retry reports progress from its first line again.
                    int curProgress = -1;

                    //
                    // The extra wait solve timeouts during initial (hid reset) mode, in
                    // case just a few milliseconds later a response is demanded; however
                    // the time necessary depends on the host side (development system) CPU
                    // load ...
                    //
                    Thread.Sleep(5);
                    
                    string sLine;
                    while ((sLine = sr.ReadLine()) != null)
                    {
                      // Only S2 records longer than 8 characters are sent; header lines, other
                      // record types and short lines are skipped without error.
                      if (sLine.Length > 8 && sLine.StartsWith("S2", StringComparison.OrdinalIgnoreCase))
                      {
                        int j = 0;
                        int iStart = 4;
                        int iLength = 6;
                        // 12 hex characters are not data: 2 for "S2", 2 for the count, 6 for the
                        // 24-bit address and 2 for the checksum.
                        int iByteLength = sLine.Length - 12;

                        // Frame layout is a 0 byte, the 3 address bytes, one data length byte,
                        // then the data, so data bytes plus 5 fill it exactly. Example: 16 data
                        // bytes make a 44-character line, iByteLength 32 and a 21-byte frame with
                        // 16 at index 4.
                        byte[] forDownload = new byte[iByteLength / 2 + 1 + 2 + 2];

                        forDownload[j++] = 0;
                        byte[] dataLength = OposDeviceSO.ConvertHexStringToByteArray(sLine.Substring(iStart, iLength));
                        iStart += iLength;
                        Array.Copy(dataLength, 0, forDownload, j, dataLength.Length);

                        j += 3;

                        forDownload[j++] = (byte)(iByteLength / 2);

                        byte[] tmp = OposDeviceSO.ConvertHexStringToByteArray(sLine.Substring(iStart, iByteLength));
                        Array.Copy(tmp, 0, forDownload, j, tmp.Length);

                        _theDevice.SubdeviceDownload(forDownload);

                        int newProgress = Convert.ToInt32(Math.Round((Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(sr.BaseStream.Length)) * 100, 0), CultureInfo.InvariantCulture);
                        if (newProgress != curProgress)
                        {
                          curProgress = newProgress;
                          OnNotifySent(new DownloadNotifyEventArgs(this,
                            DownloadNotifyEventArgs.State.Download, curProgress));
                        }
                      }
                    } // while
                  }
                }
                catch
                {
                  bstate = false;
                  // Failures in the first two passes are swallowed; bstate stays false so the loop
                  // runs again.
                  if (iMaxRetries <= 1)
                  {
                    throw;
                  }
                }
                if (bstate)
                {
                  break;
                }
              } //for
            }
            catch (Exception ex)
            {
              TorvoZo.Common.Trace.Trace.WriteException(
                "Error during firmware update!", ex,
                "CoderLight", "CDL");
              throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
            }
          }
          finally
          {
            OnNotifySent(new DownloadNotifyEventArgs(this,
              DownloadNotifyEventArgs.State.Download, 100));
          }

          // note: although the device in boot kernel mode sends communication error
          // messages, these are ignored because we are in the middle of a reconnect
          // cycle here (see below)
          try
          {
            // Exceptions from switching the subdevice back are ignored, and the fixed 15-second
            // wait below follows before the reconnect.
            _theDevice.SubdeviceBoot(true);
          }
          catch { } // ignore any exception

          try
          {
            try
            {
              OnNotifySent(new DownloadNotifyEventArgs(this,
                DownloadNotifyEventArgs.State.Reconnect, 0));
              System.Threading.Thread.Sleep(15000);

              // Only one reconnect is tried here, unlike the 20 attempts of UpdateFirmwareMain;
              // any failure becomes FirmwareDownloadFailed.
              this.BaseDevice.Disconnect();
              System.Threading.Thread.Sleep(1000);
              this.BaseDevice.Connect();
              System.Threading.Thread.Sleep(3000);

              DeviceConfig activeConfig = this.ActiveConfig;
              if (activeConfig != null)
              {
                // Reapplying the config also reruns the config record update against the updated
                // subdevice, unless the device is in Download state.
                this.ApplyConfig(activeConfig);
              }
            }
            catch (Exception ex)
            {
              TorvoZo.Common.Trace.Trace.WriteException(
                "Error during reconnect after firmware update!", ex,
                "CoderLight", "CDL");
              throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
            }
          }
          finally
          {
            OnNotifySent(new DownloadNotifyEventArgs(this,
              DownloadNotifyEventArgs.State.Reconnect, 100));
          }
        }
        finally
        {
          OnNotifySent(new DownloadNotifyEventArgs(this,
            DownloadNotifyEventArgs.State.Exit, 100));
          System.Threading.Thread.Sleep(100);
        }

        // Unlike UpdateFirmwareMain, device, power and busy states are not set here; only the
        // optional OffOrOffline then Online pulse is sent.
        if (this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
        {
          SetPowerState(Devices.PowerState.OffOrOffline);
          System.Threading.Thread.Sleep(100);
          SetPowerState(Devices.PowerState.Online);
        }
      }

      TorvoZo.Common.Trace.Trace.Write(
        "CoderLightDeviceSO.UpdateFirmwareBll4() finished",
        System.Diagnostics.TraceLevel.Verbose, "CoderLight", "CDL");
      TorvoZo.Common.Trace.Trace.Write(
        "Firmware update OK!",
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");
      DeviceHelper.TraceDeviceVersionInfo(_theDevice.Bll4Device,
        System.Diagnostics.TraceLevel.Info, "CoderLight", "CDL");
    }

    #endregion

  }
}
