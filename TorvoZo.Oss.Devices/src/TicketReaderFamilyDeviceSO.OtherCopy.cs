/*
 * Adapts a ticket reader family device to the device-service interfaces for data carrier reading
 * and writing, sound, light, RFID access, BLL4 configuration and firmware updates. Each interface
 * call becomes calls on the wrapped device in _theDevice or on the _bll4DataCarrierAccess helper.
 * Reads map the requested positions to antenna flags, scan those antennas, then read the carrier
 * found, turning BLL4 errors into DeviceException codes. Configuration, connection and capability
 * handling skip BLL4 work while the device reports the Download (boot) state. A firmware update
 * holds the device's synchronizer lock while it forces boot mode, streams the hex image in blocks
 * with retries, leaves boot mode, reconnects and reapplies the active configuration.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TM = TorvoZo.Oss.Common.Ticketing.TicketMediaType;
using TRF = TorvoZo.Oss.Devices.TicketReaderFamily;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// The device type describing ticket reader family devices.
  /// </summary>
  public abstract class TicketReaderFamilyDeviceSO : DeviceSO, 
    TorvoZo.Oss.DataCarriers.IDataCarrierReader,
    TorvoZo.Oss.DataCarriers.IDataCarrierWriter,
    TorvoZo.Oss.Devices.ISound,
    TorvoZo.Oss.Devices.ILight,
    TorvoZo.Oss.Devices.IUpdatable,
    TorvoZo.Oss.Devices.IBll4Configurator,
    TorvoZo.Oss.Devices.IRFIDReader
  {
    /// <summary>
    /// Wrapped device that every hardware call goes through; BaseDevice hands it to DeviceSO, and
    /// Dispose disposes it and sets it to null, so it must not be used after disposal.
    /// </summary>
    protected TRF _theDevice;
    /// <summary>
    /// Helper through which carrier detection, reads, writes and the direct card operations pass;
    /// it must be set before any of those members is called.
    /// </summary>
    protected Bll4DataCarrierAccess _bll4DataCarrierAccess;

    /// <summary>
    /// Firmware file rules supplied by each concrete device: UpdateFirmwareImpl rejects a file
    /// unless both IsFirmwareFileNameCorrect and CanHandleFirmwareFile return true, and
    /// CheckFirmwareUpdateSD80x starts from CollectFirmwareUpdate.
    /// </summary>
    public abstract FileFilterCollection CreateFirmwareFileNameFilter();

    public abstract bool IsFirmwareFileNameCorrect(string fileName);

    public abstract bool CanHandleFirmwareFile(string fileName);

    public abstract Collection<FirmwareUpdate> CollectFirmwareUpdate(
      string directoryName, SearchOption searchOption);

    /// <summary>
    /// The three-argument overload is the one the shorter IUpdatable CheckFirmwareUpdate overloads
    /// forward to, always with useDirectoryVersion false.
    /// </summary>
    public abstract Collection<FirmwareUpdate> CheckFirmwareUpdate(
      string directory, SearchOption searchOption, bool useDirectoryVersion);

    protected TicketReaderFamilyDeviceSO()
      : base()
    {}

    /// <summary>
    /// Dispose of the object.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Shutdown runs before the device is disposed, while the device still exists; base.Dispose
      // runs in the finally even if Shutdown or the device's Dispose throws, and the Disposed
      // check makes a repeated call skip the local cleanup.
      try
      {
        if (!Disposed)
        {
          if (disposing)
          {
            Shutdown();
            if (_theDevice != null)
            {
              _theDevice.Dispose();
              _theDevice = null;
            }
          }
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    protected override BaseDevice BaseDevice
    {
      get { return _theDevice; }
    }

    /// <summary>
    /// Direct cast, so an ActiveConfig of any other type raises InvalidCastException; ApplyConfig
    /// itself accepts only TicketReaderFamilyConfig.
    /// </summary>
    private TicketReaderFamilyConfig MyActiveConfig
    {
      get { return (TicketReaderFamilyConfig)ActiveConfig; }
    }

    /// <summary>
    /// Only a TorvoZoSIO450SimpleProtocol communication, or a type derived from it since is matches
    /// subclasses, is accepted; every other object, and null, gives false.
    /// </summary>
    public override bool IsValidDeviceComm(Communication comm)
    {
      bool result = false;
      if (comm is TorvoZoSIO450SimpleProtocol)
        result = true;
      return result;
    }

    /// <summary>
    /// Magstripe, Gen2Wisc and DESFire map to the single ContactlessFeed position; any other media
    /// type gets an empty array, which GetBll4ReadUnit rejects with ArgumentException if it is used
    /// as read positions.
    /// </summary>
    public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
    {
      DataCarrierReadWritePosition[] positions = new DataCarrierReadWritePosition[] { };
      switch (ticketMediaType)
      {
        case TicketMediaType.Magstripe:
        case TicketMediaType.Gen2Wisc:
        case TicketMediaType.DESFire:
          positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ContactlessFeed };
          break;
      }
      return positions;
    }

    #region Overriden DeviceSO functions

    /// <summary>
    /// Argument checks run before anything else, so a null or wrongly typed config throws without
    /// tracing or touching the device.
    /// </summary>
    protected override void ApplyConfig(DeviceConfig config)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config", "config must not be a null instance");
      }

      TicketReaderFamilyConfig myConfig = config as TicketReaderFamilyConfig;
      if (myConfig == null)
      {
        throw new ArgumentException("Specified configuration must be of type TicketReaderFamilyConfig", "config");
      }

      TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      // In the Download (boot) state the method returns before base.ApplyConfig, so neither the
      // base settings nor the BLL4 tables are applied; UpdateFirmwareImpl calls ApplyConfig again
      // after leaving boot mode.
      if (_theDevice.DeviceState == DeviceState.Download)
      {
        // we are in boot-mode, check only for configuration settings that can or must be applied when the device is
        // in boot mode.
        TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, TraceGroup, "CDL");
        // Currently there is nothing that can or must be applied when a device is in firmware boot kernel mode!
        return;
      }

      try
      {
        // Base settings go first, then the permission table, chip ids and config records are
        // pushed to the BLL4 device in that order; an exception in any step skips the rest.
        base.ApplyConfig(config);

        // now copy all device sepcific settings to the underlying lib4 device...
        DeviceHelper.CheckAndUpdatePermissionTable(myConfig, _theDevice.Bll4Device, _theDevice.SerialNumber, TraceGroup);
        DeviceHelper.CheckAndUpdateChipIdCollection(myConfig, _theDevice.Bll4Device, TraceGroup);
        DeviceHelper.CheckAndUpdateConfigRecordCollection(myConfig, _theDevice.Bll4Device, TraceGroup);
      }
      catch (Exception ex)
      {
        // The exception is traced and rethrown with a bare throw, so the caller sees the original
        // exception and its stack trace.
        TorvoZo.Common.Trace.Trace.WriteException("TicketReaderFamilyDeviceSO.ApplyConfig()", ex, TraceGroup, "CDL");
        throw;
      }

      TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, TraceGroup, "CDL");
    }

    protected override void OnDeviceConnected()
    {
      base.OnDeviceConnected();
      // InitBll4 is only called outside the Download (boot) state; UpdateFirmwareImpl calls this
      // method again after leaving boot mode, which then initialises BLL4.
      if (_theDevice.DeviceState != DeviceState.Download)
      {
        _theDevice.InitBll4();
      }
    }

    protected override void OnDeviceInitialized()
    {
      base.OnDeviceInitialized();
    }

    protected override DeviceCapabilities CreateDeviceCapabilities()
    {
      DeviceCapabilities caps = new DeviceCapabilities();

      // If the device is not alive or is in boot mode, the returned capabilities stay empty;
      // otherwise producing and reading are both declared for Gen2Wisc, DESFire and Magstripe
      // media.
      if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
      {
        caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TM.Gen2Wisc);
        caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TM.DESFire);
        caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TM.Magstripe);
        caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TM.Gen2Wisc);
        caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TM.DESFire);
        caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TM.Magstripe);

        // Manual is the only feed position, matching the TicketPosition.Manual default used by the
        // two-argument ReadDataCarrier.
        List<TicketPosition> feedpositions = new List<TicketPosition>();
        feedpositions.Add(TicketPosition.Manual);
        caps.TicketFeedPositions = feedpositions;

        // compute the device equipment...
        DeviceEquipment theEquipment = DeviceEquipment.None;
        // Equipment is a flag set built by OR-ing keycard reader, swatch reader and sound onto
        // None.
        theEquipment |= DeviceEquipment.KeycardReader;
        theEquipment |= DeviceEquipment.SwatchReader;
        theEquipment |= DeviceEquipment.Sound;
        caps.Equipment = theEquipment;
      }

      return caps;
    }

    #endregion Overriden DeviceSO functions

    #region IXmlAccess implementation

    public override string RetrieveXmlData()
    {
      return _theDevice.GetXmlData();
    }

    #endregion

    #region DataCarrier implementation

    ////////////////////////////////////////////////////////////////////////////
    // Helper Functions to convert...
    ////////////////////////////////////////////////////////////////////////////
    private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
    {
      // Folds all requested positions into one BLL4 antenna flag set; a null or empty array is
      // refused because there would be no antenna to scan.
      if (positions == null)
      {
        throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
      }
      if (positions.Length == 0)
      {
        throw new ArgumentException("list of read/write positions must not be an empty list!", "positions");
      }

      Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;

      // Each position is tested bitwise, so one value can carry both flags: [ContactlessFeed |
      // Handheld] gives InternalAntenna | ExternalAntenna, while a position with neither bit
      // leaves the result at None.
      foreach (DataCarrierReadWritePosition pos in positions)
      {
        // internal antenna or contactless-feed position...
        if ((pos & DataCarrierReadWritePosition.ContactlessFeed) != 0)
        {
          readUnit |= Bll4.ReadUnit.InternalAntenna;
        }
        // external antenna 1 or 2...
        if ((pos & DataCarrierReadWritePosition.Handheld) != 0)
        {
          readUnit |= Bll4.ReadUnit.ExternalAntenna;
        }
      }

      return readUnit;
    }

    private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
    {
      // Read flags and technology flags come from the static factories of Bll4DataCarrierAccess,
      // the same ones used for secure flags in ReadDataCarrier.
      return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
    }

    private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
    {
      return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
    }

    ////////////////////////////////////////////////////////////////////////////
    // The following IDataCarrierReader functions are implemented...
    ////////////////////////////////////////////////////////////////////////////

    public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
    {
      // The single antenna goes through the same position-to-antenna mapping as reads, so Handheld
      // asks the external antenna and ContactlessFeed the internal one.
      Bll4.ReadUnit readUnit = GetBll4ReadUnit(new DataCarrierReadWritePosition[] { antenna });
      return _bll4DataCarrierAccess.IsDataCarrierPresent(readUnit);
    }

    public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
    {
      // Defaults the feed to TicketPosition.Manual, the only feed position the capabilities
      // advertise.
      return ReadDataCarrier(new TicketFeedParams(TicketPosition.Manual), readParams, timeout);
    }

    public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
    {
      if (readParams == null)
      {
        throw new ArgumentNullException("readParams");
      }

      // A technology of None is rejected even for serial-number-only reads, whose branch below
      // does not pass the technology on.
      if (readParams.Technology == DataCarrierTechnology.None)
      {
        throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
      }

      // The input summary is only built when verbose tracing is active, so the string work is
      // skipped otherwise.
      if (TorvoZo.Common.Trace.Trace.IsActiveLevel(TraceGroup, TraceLevel.Verbose))
      {
        TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");

        StringBuilder sb = new StringBuilder();
        sb.Append("ReadDataCarrier() input: ");
        sb.Append("Device=");
        sb.Append(_theDevice.DeviceType);
        sb.Append(", ");
        sb.Append(feedParams.ToString());
        sb.Append(", ");
        sb.Append(readParams.ToString());
        sb.Append(", ");
        sb.Append("Timout=");
        sb.Append(timeout.ToString());
        TorvoZo.Common.Trace.Trace.Write(sb.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
      }

      DataCarrierReadResult readResult = new DataCarrierReadResult();

      // Antennas are scanned first with the caller's timeout; the unit the scan returns, not the
      // requested set, is what the read below uses.
      Bll4.ReadUnit readUnit = GetBll4ReadUnit(readParams.ReadPositions);

      Bll4.ReadUnit scannedUnit = _bll4DataCarrierAccess.ScanAntennas(readUnit, timeout);

      // A None scan result ends the read with NoTicket; this throw sits outside the try, so it is
      // not turned into DataCarrierReadError.
      if (scannedUnit == Bll4.ReadUnit.None)
      {
        throw new DeviceException(DeviceErrorCode.NoTicket);
      }

      try
      {
        DataCarrier dataCarrier = null;
        // RetriesOnError is cast to int and passed unchanged to whichever read path is chosen.
        Int32 retriesOnError = (int)readParams.RetriesOnError;
        // SerialNumberOnly reads only the identification, with secure flags, the ISO 14443-A UID
        // option and emulation mode fixed on; every other read option does a standard read with
        // technology and read flags.
        if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
        {
          Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
          bool iso14443UidOnlyActionRequired = readParams.Iso14443AUidStandard;
          bool emulationModeOn = true;
          dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(scannedUnit, secureFlags, iso14443UidOnlyActionRequired, emulationModeOn, retriesOnError);
        }
        else
        {
          Bll4.Technology requestedTechnology = GetBll4Technology(readParams.Technology);
          Bll4.ReadFlags readFlags = GetBll4ReadFlags(readParams);
          Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
          dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierStandard(requestedTechnology, scannedUnit, readFlags, secureFlags, retriesOnError);
        }

        // A null carrier from either read path is reported as NoDataCarrierRead instead of being
        // returned.
        if (dataCarrier == null)
        {
          throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
        }

        readResult.AssignDataCarrier(dataCarrier);
      }
      catch (Bll4DeviceException ex)
      {
        // BLL4 library failures are wrapped as DataCarrierReadError with the original kept as
        // inner exception.
        throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
      }

      if (TorvoZo.Common.Trace.Trace.IsActiveLevel(TraceGroup, TraceLevel.Verbose))
      {
        StringBuilder sb = new StringBuilder();
        sb.Append("TicketReaderFamilyDeviceSO.ReadDataCarrier() finished - data-carrier:  ");
        // DataCarrier was set by AssignDataCarrier above, since every path that skips it throws.
        sb.Append(readResult.DataCarrier.Xml);
        TorvoZo.Common.Trace.Trace.Write(sb.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
      }

      return readResult;
    }

    public void WriteDataCarrier(DataCarrier dataCarrier)
    {
      WriteDataCarrier(dataCarrier, new DataCarrierWriteParams());
    }

    public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
    {
      if (dataCarrier == null)
      {
        throw new ArgumentNullException("dataCarrier");
      }
      if (writeParams == null)
      {
        throw new ArgumentNullException("writeParams");
      }

      if (TorvoZo.Common.Trace.Trace.IsActiveLevel(TraceGroup, TraceLevel.Verbose))
      {
        TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.WriteDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");

        StringBuilder sb = new StringBuilder();
        sb.Append("WriteDataCarrier() input: ");
        sb.Append("Device=");
        sb.Append(_theDevice.DeviceType);
        sb.Append(", ");
        sb.Append(writeParams.ToString());
        sb.Append(", ");
        sb.Append(dataCarrier.Xml);
        TorvoZo.Common.Trace.Trace.Write(sb.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
      }

      // Verification defaults to the active config's VerifyBll and a non-null writeParams.Verify
      // overrides it; VerifyBll true with Verify false writes without verifying.
      bool verifyWriteActions = MyActiveConfig.VerifyBll;
      if (writeParams.Verify != null)
      {
        verifyWriteActions = writeParams.Verify.Value;
      }

      // Only pending updates on RF, free-space or Mifare layers lead to a write; a carrier with
      // none of them is left untouched without any message.
      if (dataCarrier.HasPendingLayerUpdates(typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer)))
      {
        // Writing also needs a DataCarrierDescriptor identification; pending updates under any
        // other identification are only traced as a warning and no exception reaches the caller.
        if (dataCarrier.Identification is DataCarrierDescriptor)
        {
          _bll4DataCarrierAccess.Write(dataCarrier, verifyWriteActions);
        }
        else
        {
          TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.WriteDataCarrie() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, TraceGroup, "CDL");
        }
      }

      if (TorvoZo.Common.Trace.Trace.IsActiveLevel(TraceGroup, TraceLevel.Verbose))
      {
        TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, TraceGroup, "CDL");
      }
    }

    #endregion DataCarrier implementation

    #region ISound implementation

    public void Beep()
    {
      // SetSound takes duration first and frequency second, as Sound(int, int) shows, so this
      // plays frequency 440 for duration 150.
      _theDevice.SetSound(150, 440);
    }

    public void Jingle()
    {
      // Four calls with duration 100 each and rising frequency 1000, 2000, 3000, 4000.
      _theDevice.SetSound(100, 1000);
      _theDevice.SetSound(100, 2000);
      _theDevice.SetSound(100, 3000);
      _theDevice.SetSound(100, 4000);
    }

    public void Sound(int frequency, int duration)
    {
      // Arguments are swapped here because SetSound takes duration before frequency.
      _theDevice.SetSound(duration, frequency);
    }

    public void Sound(SoundEntryCollection sounds)
    {
      foreach (SoundEntry entry in sounds)
      {
        // A frequency of 0 marks a pause: the calling thread sleeps for Duration milliseconds
        // instead of sending a tone.
        if (entry.Frequency == 0)
        {
          System.Threading.Thread.Sleep(entry.Duration); 
        }
        else
        {
          _theDevice.SetSound(entry.Duration, entry.Frequency);
        }
      }
    }
    #endregion ISound implementation

    #region Light handling...

    public void LightOff()
    {
      _theDevice.SetLight(TRF.LightColor.Off);
    }

    public void LightOn(LightColor color)
    {
      TRF.LightColor c = DetermineLightColor(color);
      _theDevice.SetLight(c);
    }

    public void LightBlink(LightColor color)
    {
      // A single-colour blink uses an Off-plus-colour control, so it alternates between dark and
      // the colour, with 333 as both on-times.
      TRF.LightControl c = DetermineLightControl(color);
      _theDevice.SetLightFlashing(c, 333, 333);
    }

    public void LightBlink(LightColor color1, LightColor color2)
    {
      TRF.LightControl c = DetermineLightControl(color1, color2);
      _theDevice.SetLightFlashing(c, 333, 333);
    }

    public void LightBlink(LightColor color1, int onTime1, LightColor color2, int onTime2)
    {
      // Controls name their colours in a fixed order (Green, Red, Orange, with Off before any
      // colour), so the on-times are swapped when color1 is not the first colour of the control;
      // Red 200 with Green 500 gives GreenRed and SetLightFlashing receives 500 then 200.
      TRF.LightControl c = DetermineLightControl(color1, color2);
      if (DetermineOnTimeExchange(color1, c))
      {
        _theDevice.SetLightFlashing(c, onTime2, onTime1);
      }
      else
      {
        _theDevice.SetLightFlashing(c, onTime1, onTime2);
      }
    }

    /// <summary>
    /// Yellow maps to the device's Orange; None and any undefined value turn the light off.
    /// </summary>
    protected static TRF.LightColor DetermineLightColor(LightColor color)
    {
      TRF.LightColor c = TRF.LightColor.Off;
      switch (color)
      {
        case LightColor.Green:
          c = TRF.LightColor.Green;
          break;
        case LightColor.Red:
          c = TRF.LightColor.Red;
          break;
        case LightColor.Yellow:
          c = TRF.LightColor.Orange;
          break;
        default:
        case LightColor.None:
          c = TRF.LightColor.Off;
          break;
      }
      return c;
    }

    /// <summary>
    /// Colour order does not matter, the pair is mapped symmetrically: Red with Green and Green
    /// with Red both give GreenRed. If one colour is None the other gives its single-colour
    /// control, and both None give Off.
    /// </summary>
    protected static TRF.LightControl DetermineLightControl(LightColor color1, LightColor color2)
    {
      TRF.LightControl c = TRF.LightControl.Off;
      if (color1 == LightColor.None && color2 == LightColor.None)
      {
        c = TRF.LightControl.Off;
      }
      else if (color1 == LightColor.None)
      {
        c = DetermineLightControl(color2);
      }
      else if (color2 == LightColor.None)
      {
        c = DetermineLightControl(color1);
      }
      else if (color1 == LightColor.Green)
      {
        if (color2 == LightColor.Green)
        {
          c = TRF.LightControl.GreenGreen;
        }
        else if (color2 == LightColor.Red)
        {
          c = TRF.LightControl.GreenRed;
        }
        else if (color2 == LightColor.Yellow)
        {
          c = TRF.LightControl.GreenOrange;
        }
      }
      else if (color1 == LightColor.Red)
      {
        if (color2 == LightColor.Green)
        {
          c = TRF.LightControl.GreenRed;
        }
        else if (color2 == LightColor.Red)
        {
          c = TRF.LightControl.RedRed;
        }
        else if (color2 == LightColor.Yellow)
        {
          c = TRF.LightControl.RedOrange;
        }
      }
      else if (color1 == LightColor.Yellow)
      {
        if (color2 == LightColor.Green)
        {
          c = TRF.LightControl.GreenOrange;
        }
        else if (color2 == LightColor.Red)
        {
          c = TRF.LightControl.RedOrange;
        }
        else if (color2 == LightColor.Yellow)
        {
          c = TRF.LightControl.OrangeOrange;
        }
      }
      return c;
    }

    /// <summary>
    /// Each single colour maps to a control pairing off with that colour, so blinking alternates
    /// between dark and the colour.
    /// </summary>
    protected static TRF.LightControl DetermineLightControl(LightColor color)
    {
      TRF.LightControl c = TRF.LightControl.Off;
      switch (color)
      {
        case LightColor.Green:
          c = TRF.LightControl.OffGreen;
          break;
        case LightColor.Red:
          c = TRF.LightControl.OffRed;
          break;
        case LightColor.Yellow:
          c = TRF.LightControl.OffOrange;
          break;
        default:
        case LightColor.None:
          c = TRF.LightControl.Off;
          break;
      }
      return c;
    }

    /// <summary>
    /// True when color1 is not the first colour named in the control, which for single-colour
    /// controls always holds since Off comes first: Green with OffGreen gives true, Green with
    /// GreenRed false, Yellow with RedOrange true, and None always false.
    /// </summary>
    protected static bool DetermineOnTimeExchange(LightColor color1, TRF.LightControl lightControl)
    {
      bool exchange = false;
      if (color1 == LightColor.Green)
      {
        if (lightControl == TRF.LightControl.OffGreen)
        {
          exchange = true;
        }
      }
      else if (color1 == LightColor.Red)
      {
        if (lightControl == TRF.LightControl.OffRed || lightControl == TRF.LightControl.GreenRed)
        {
          exchange = true;
        }
      }
      else if (color1 == LightColor.Yellow)
      {
        if (lightControl == TRF.LightControl.OffOrange || lightControl == TRF.LightControl.GreenOrange || lightControl == TRF.LightControl.RedOrange)
        {
          exchange = true;
        }
      }
      return exchange;
    }

    #endregion Light handling...

    public bool IsWirelessConnection()
    {
      return _theDevice.IsWirelessConnection();
    }

    #region IRFIDReader Members

    public string DeviceSerialNumber
    {
      get
      {
        // Plain serial number from the base device, whereas DeviceId builds the complete serial
        // number from SerialNumberInfo.
        return SerialNumber;
      }
    }

    public string DeviceId
    {
      get
      {
        return DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo);
      }
    }

    #endregion

    #region Bll4 access functions...

    public void ClearPermissionTable() => _theDevice.Bll4Device.ClearPermissionTable();

    /// <summary>
    /// Replaces the table: the device's table is cleared before the new one is set, whereas
    /// ApplyPermissionTable sets it without clearing first.
    /// </summary>
    public void SetPermissionTable(Bll4PermissionTable table)
    {
      _theDevice.Bll4Device.ClearPermissionTable();
      _theDevice.Bll4Device.SetPermissionTable(table);
    }

    public void ApplyPermissionTable(Bll4PermissionTable table) =>
      _theDevice.Bll4Device.SetPermissionTable(table);

    public void ClearChipIds() => _theDevice.Bll4Device.ClearChipIds();

    /// <summary>
    /// SetChipIds and ApplyChipIds make the same SpecifyChipIds call and neither clears beforehand;
    /// ClearChipIds does that separately.
    /// </summary>
    public void SetChipIds(params int[] chipIds) => 
      _theDevice.Bll4Device.SpecifyChipIds(chipIds);

    public void ApplyChipIds(params int[] chipIds) => 
      _theDevice.Bll4Device.SpecifyChipIds(chipIds);

    /// <summary>
    /// Config records are read and written through static Bll4 helpers that take the device, not
    /// through methods on the device itself.
    /// </summary>
    public List<Bll4ConfigRecord> GetConfigRecords() => 
      Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);

    public void SetConfigRecords(List<Bll4ConfigRecord> configRecords) => 
      Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);

    public void ClearConfigRecords() => _theDevice.Bll4Device.ClearConfigRecords();
    #endregion

    public UInt32 GetId() => _bll4DataCarrierAccess.GetId();

    /// <summary>
    /// Raw ISO command bytes go to the card and the response bytes are returned as the helper gives
    /// them.
    /// </summary>
    public byte[] SendIsoCommand(byte[] isoCommand) => _bll4DataCarrierAccess.SendIsoCommand(isoCommand);


    ////////////////////////////////////////////////////////////////////////////////
    // Operational functions that act directly on the smartcard (PICC)
    ////////////////////////////////////////////////////////////////////////////////
    public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna) => 
      _bll4DataCarrierAccess.ReadTransactionCounter(antenna);

    /// <summary>
    /// The card-level members from here on forward their arguments unchanged to
    /// _bll4DataCarrierAccess and take BLL4 antenna units directly instead of
    /// DataCarrierReadWritePosition values.
    /// </summary>
    public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options) => 
      _bll4DataCarrierAccess.ReadOnlineId(antenna, options);

    public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options) => 
      _bll4DataCarrierAccess.ReadCardData(antenna, options);

    public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas) => 
      _bll4DataCarrierAccess.ReadCardData(cardDatas);

    /// <summary>
    /// Free-space members work on a FreeSpaceDirectory read for a given chip id, serial number and
    /// read unit; layers are then addressed by number, and CreateLayer returns the new layer's
    /// number.
    /// </summary>
    public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(UInt32 chipId, UInt64 serialNumber, Bll4.ReadUnit readUnit) => 
      _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);

    public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry) => 
      _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);

    public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Int32 layerNumber, Date? expirationDate, byte[] layerData) => 
      _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);

    public Int32 CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData) => 
      _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);

    public void DeleteLayer(Bll4.FreeSpaceDirectory directory, Int32 layerNumber) => 
      _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);

    /// <summary>
    /// These layer members work on a Directory read from an antenna and address layers by number
    /// together with application and company numbers; CreateLayer and ReserveLayer return an Int32
    /// layer number.
    /// </summary>
    public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna) => 
      _bll4DataCarrierAccess.ReadDirectory(antenna);

    public Bll4.Layer ReadLayer(Bll4.Directory directory, Int32 layerNumber) => 
      _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);

    public void WriteLayer(Bll4.Directory directory, Int32 layerNumber, Int32 applicationNumber, Int32 companyNumber, 
                           Bll4.LayerData layerData, Bll4.WriteFlags writeFlags) => 
      _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);

    public Int32 CreateLayer(Bll4.Directory directory, Int32 applicationNumber, Int32 companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags) => 
      _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);

    public void DeleteLayer(Bll4.Directory directory, Int32 layerNumber) => 
      _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);

    public Int32 ReserveLayer(Bll4.Directory directory, Int32 fixDataBitsCount, Int32 varDataBitsCount, Bll4.WriteFlags writeFlags) => 
      _bll4DataCarrierAccess.ReserveTorvoZoLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);

    public void CancelLayerReservation(Bll4.Directory directory, Int32 layerNumber) => 
      _bll4DataCarrierAccess.CancelLayerReservation(directory, layerNumber);

    /// <summary>
    /// Reads one setup byte, selected by which, straight from the BLL4 device.
    /// </summary>
    public byte GetSetupParam(int which) => _theDevice.Bll4Device.GetSetupParam(which);


    #region IUpdatable implementation

    public string DeviceType
    {
      get => _theDevice.DeviceType;
    }

    public FeatureCollection FeatureCollection
    {
      get => _theDevice.FeatureCollection;
    }

    public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
    {
      // Both shorter overloads pass useDirectoryVersion false; the one-argument form also searches
      // all subdirectories.
      return CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
    }

    public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
    {
      return CheckFirmwareUpdate(directory, searchOption, false);
    }

    public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
    {
      // All three UpdateFirmware overloads end in UpdateFirmwareImpl with only a file name.
      if (firmwareUpdate == null)
      {
        throw new ArgumentNullException("firmwareUpdate");
      }
      UpdateFirmwareImpl(firmwareUpdate.FullFileName);
    }

    public void UpdateFirmware(string fileName, int subDeviceId)
    {
      UpdateFirmwareImpl(fileName);
    }

    public void UpdateFirmware(string fileName)
    {
      UpdateFirmwareImpl(fileName);
    }

    private void UpdateFirmwareImpl(String fileName)
    {
      // Checks run before any trace or device contact: an empty name also raises
      // ArgumentNullException, a missing file FileNotFoundException, and failing either subclass
      // file check FirmwareDownloadInvalidFileName.
      if (String.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException("fileName");
      }
      if (File.Exists(fileName) == false)
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }
      if (IsFirmwareFileNameCorrect(fileName) == false)
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }
      if (CanHandleFirmwareFile(fileName) == false)
      {
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }

      TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, TraceGroup, "CDL");
      TorvoZo.Common.Trace.Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, TraceGroup, "CDL");

      // The synchronizer lock is held for the whole update, including reconnects, config reapply
      // and state changes, so other users of the same lock wait until it ends.
      lock (_theDevice.Synchronizer) // make sure nobody can disturb the communication while we are downloading...
      {
        try
        {
          // Progress events bracket the update: Enter, then Download from 0 up to 100, Reconnect 0
          // and 100, and Exit in the outer finally, so listeners get Exit even when the update
          // fails.
          OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100.0));
          System.Threading.Thread.Sleep(100);

          //
          // parse the firmware hex file...
          //
          FirmwareHexFile firmwareHexFile = null;
          try
          {
            // The hex file is parsed before boot mode is entered, so an unreadable file fails the
            // update while the device has not been switched to boot mode.
            firmwareHexFile = new FirmwareHexFile(fileName);
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException(String.Format("Error interpreting firmware file: '{0}'", fileName), err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }

          //
          // enter boot state!!!
          //
          try
          {
            // Exceptions from this first EnterBoot are ignored; the link is then dropped and
            // rebuilt, and only a failure of the second EnterBoot below aborts the update.
            _theDevice.EnterBoot(); // the result does not matter, can force exceptions!!!
          }
          catch (System.Exception)
          {
            // nice try...
          }
          try
          {
            // Reconnect errors, including ReconnectForDownload giving up after its retries, become
            // FirmwareDownloadFailed.
            System.Threading.Thread.Sleep(500);
            _theDevice.Disconnect();
            System.Threading.Thread.Sleep(500);
            ReconnectForDownload();
            System.Threading.Thread.Sleep(1000);
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Reconnect error during firmware update!", err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }
          try
          {
            _theDevice.EnterBoot(); // result does not matter, but try to ensure boot mode...
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Error during second 'EnterBoot' of firmware update!", err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }

          //
          // load firmware...
          //
          try
          {
            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0.0));
            Int32 lastPercentSent = -1;

            // The TORVOZO RS232 protocol has 128 Bytes for the entire message. In this 64 Bytes are avaiable for the
            // firmware. If more bytes should be transfered, this happen in the redirect. This is the reason why the
            // block size is restricted to 128 Bytes.
            const Int32 blockSize = 128;
            // The image is sent from StartAddress up to EndAddress in 128-byte blocks with the
            // last block shortened: Start 0 and End 300 send 128 bytes at 0, 128 at 128 and 44 at
            // 256, then pageAddress becomes 384 and the loop ends.
            Int32 pageAddress = firmwareHexFile.StartAddress;
            while (pageAddress < firmwareHexFile.EndAddress)
            {
              Int32 len = (pageAddress + blockSize) > firmwareHexFile.EndAddress ?
                firmwareHexFile.EndAddress - pageAddress :
                blockSize;

              bool ok = false;
              // Each block gets up to three attempts; the third failure is rethrown and wrapped as
              // FirmwareDownloadFailed by the outer catch.
              Int32 retries = 3;
              do
              {
                try
                {
                  retries--;
                  _theDevice.LoadBootData(pageAddress, firmwareHexFile.Buffer, len);
                  ok = true;
                  // output progress information...
                  Int32 percent = Convert.ToInt32(Math.Round((Convert.ToDecimal(pageAddress - firmwareHexFile.StartAddress) / Convert.ToDecimal(firmwareHexFile.EndAddress - firmwareHexFile.StartAddress) * 100), 0));
                  // Progress is measured at the start of the block just sent and only changed
                  // whole percentages are reported; with Start 0 and End 300 the blocks report 0,
                  // 43 and 85, and the finally then reports 100.
                  if (percent != lastPercentSent)
                  {
                    lastPercentSent = percent;
                    OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, lastPercentSent));
                  }
                }
                catch
                {
                  if (retries <= 0)
                  {
                    throw;
                  }
                }
              }
              while (ok == false);
              pageAddress += blockSize;
            }
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Error during firmware update!", err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }
          finally
          {
            // Download 100 is sent even when loading fails.
            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100.0));
          }

          //
          // exit boot...
          //
          try
          {
            // ExitBoot exceptions abort the update, unlike those of the first EnterBoot.
            _theDevice.ExitBoot(); // result does not matter!
            System.Threading.Thread.Sleep(1000); // wait for reception!
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Error during 'ExitBoot' of firmware update!", err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }

          //
          // restart communication after boot mode...
          //
          try
          {
            // After boot the link is rebuilt, OnDeviceConnected runs again so BLL4 is initialised
            // once the device is out of Download state, and the active config is reapplied if one
            // is set.
            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0.0));
            _theDevice.Disconnect();
            System.Threading.Thread.Sleep(1000);

            ReconnectForDownload();
            System.Threading.Thread.Sleep(2000);
            OnDeviceConnected();
            DeviceConfig conf = this.ActiveConfig;
            if (conf != null)
            {
              this.ApplyConfig(conf);
            }
          }
          catch (System.Exception err)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Error during reconnect after firmware update!", err, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, err);
          }
          finally
          {
            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100.0));
          }
        }
        finally
        {
          OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100.0));
          System.Threading.Thread.Sleep(100);
        }

        // set the device state...
        SetDeviceState(_theDevice.DeviceState);
        SetPowerState(PowerState.Online);
        SetDeviceBusyState(DeviceBusyState.Idle);

        // now, we check whether after firmware update hardware-version, etc. must be distributed as well!
        if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate == true)
        {
          SetPowerState(PowerState.OffOrOffline);
          System.Threading.Thread.Sleep(100);
          SetPowerState(PowerState.Online);
        }  
      }
      TorvoZo.Common.Trace.Trace.Write("Firmware update OK!", TraceLevel.Info, TraceGroup, "CDL");
      DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, TraceGroup, "CDL");

      TorvoZo.Common.Trace.Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() finished", TraceLevel.Verbose, TraceGroup, "CDL");
    }

    protected virtual void ReconnectForDownload()
    {
      // Up to 20 connect attempts: after each DeviceException the thread sleeps 1000 ms and tries
      // again, and the 20th failure is rethrown; other exception types escape on the first
      // attempt.
      for (Int32 retries = 20; retries > 0; retries--)
      {
        try
        {
          _theDevice.ConnectImpl();
        }
        catch (DeviceException)
        {
          System.Threading.Thread.Sleep(1000);
          if (retries <= 1)
          {
            throw;
          }
          continue;
        }
        break;
      }
    }

    protected System.Collections.ObjectModel.Collection<FirmwareUpdate> CollectFirmwareUpdateSd80x(
      string deviceType, string filePrefix, Version minimumBootLoaderVersion, Version correctedBootVersionInstalled,
      string directoryName, SearchOption searchOption)
    {
      // All inputs are checked and the directory must exist before any version info is read from
      // the device.
      if (deviceType == null)
      {
        throw new ArgumentNullException("directoryName");
      }
      if (String.IsNullOrEmpty(filePrefix))
      {
        throw new ArgumentNullException("filePrefix");
      }
      if (minimumBootLoaderVersion == null)
      {
        throw new ArgumentNullException("minimumBootVersion");
      }
      if (correctedBootVersionInstalled == null)
      {
        throw new ArgumentNullException("correctedBootVersionInstalled");
      }
      if (String.IsNullOrEmpty(directoryName))
      {
        throw new ArgumentNullException("directoryName");
      }
      if (Directory.Exists(directoryName) == false)
      {
        throw new ArgumentException("directoryName");
      }

      System.Collections.ObjectModel.Collection<FirmwareUpdate> fus = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
      System.Collections.ObjectModel.Collection<FirmwareUpdate> fusB70 = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
      // Bootloader files (.b70) are collected only when the device reports bootloader info, and
      // they are compared with correctedBootVersionInstalled instead of the version the device
      // reports.
      if (_theDevice.BootloaderVersionInfo != null)
      {
        fusB70 = DeviceHelper.CollectFirmwareUpdate(deviceType + " Boot", filePrefix, "??????", ".b70", directoryName, searchOption, correctedBootVersionInstalled);
      }

      // third step, collect standard '*.o70' files...
      System.Collections.ObjectModel.Collection<FirmwareUpdate> fusO70 = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
      // Application files (.o70) are compared with the installed application FwVersion and skipped
      // when the device reports no application info.
      if (_theDevice.ApplicationVersionInfo != null)
      {
        Version installedAppVersion = _theDevice.ApplicationVersionInfo.FwVersion;
        fusO70 = DeviceHelper.CollectFirmwareUpdate(deviceType + " Appl", filePrefix, "??????", ".o70", directoryName, searchOption, installedAppVersion);
      }

      // forth step, collect standard '*.p70' file as well!
      System.Collections.ObjectModel.Collection<FirmwareUpdate> fusP70 = new System.Collections.ObjectModel.Collection<FirmwareUpdate>();
      // Script packages (.p70) are only offered when the bootloader is at least
      // minimumBootLoaderVersion, so bootloader 1.2 with minimum 1.3 yields no script entries;
      // without script info the installed script version counts as 0.0.0.
      if (_theDevice.BootloaderVersionInfo != null && _theDevice.BootloaderVersionInfo.FwVersion >= minimumBootLoaderVersion)
      {
        Version installedScriptVersion = new Version(0, 0, 0);
        if (_theDevice.ScriptPackageVersionInfo != null)
        {
          installedScriptVersion = _theDevice.ScriptPackageVersionInfo.PackageVersion;
        }

        // filePrefix is not passed here; the prefix argument is the same pattern as the one after
        // it.
        fusP70 = DeviceHelper.CollectFirmwareUpdate(deviceType + " Script", "??????", "??????", ".p70", directoryName, searchOption, installedScriptVersion); 
      }

      // now add all firmware-update collections together...
      foreach (FirmwareUpdate fu in fusB70)
      {
        // The result lists boot, then application, then script updates, each group in the order
        // the helper returned it.
        fus.Add(fu);
      }
      foreach (FirmwareUpdate fu in fusO70)
      {
        fus.Add(fu);
      }
      foreach (FirmwareUpdate fu in fusP70)
      {
        fus.Add(fu);
      }
      return fus;
    }

    protected System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdateSD80x(
      string directoryName, SearchOption searchOption, bool useDirectoryVersion)
    {
      // Starts from the subclass's CollectFirmwareUpdate, picks the best candidate per kind, and
      // hands them with the full collection to the BLL4 device's FilterFirmwareUpdatesSd80x, whose
      // result is returned; the script candidate must also start with the device's script package
      // prefix.
      Collection<FirmwareUpdate> collected = CollectFirmwareUpdate(directoryName, searchOption);

      FirmwareUpdate b70Fu = FilterFirmwareUpdateBll4(collected, "b70", useDirectoryVersion);
      FirmwareUpdate o70Fu = FilterFirmwareUpdateBll4(collected, "o70", useDirectoryVersion);
      FirmwareUpdate p70Fu = FilterFirmwareUpdateBll4(collected, _theDevice.ScriptPackageVersionInfo, useDirectoryVersion);

      ApplicationVersionInfo appVersionInfo = _theDevice.ApplicationVersionInfo;
      ScriptPackageVersionInfo packageVersionInfo = _theDevice.ScriptPackageVersionInfo;

      var rv = _theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(appVersionInfo, packageVersionInfo, b70Fu, o70Fu, p70Fu, collected);

      return rv;
    }

    /// <summary>
    /// Among files ending in the extension, ignoring case, keeps the highest FileVersion; without
    /// useDirectoryVersion only files newer than their InstalledFirmwareVersion count, with it
    /// older files count too. A winner equal to its installed version yields null: installed 2.0
    /// with files 1.5 and 2.0 and useDirectoryVersion true gives null, not 1.5.
    /// </summary>
    internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String fileExtension, bool useDirectoryVersion)
    {
      FirmwareUpdate result = null;

      FirmwareUpdate tmp = null;
      foreach (FirmwareUpdate fu in fus)
      {
        // The extension is matched as a plain suffix, so "b70" matches names ending in ".b70".
        if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
        {
          if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
          {
            if (tmp == null || fu.FileVersion > tmp.FileVersion)
            {
              tmp = fu;
            }
          }
          else if (useDirectoryVersion)
          {
            if (tmp == null || fu.FileVersion > tmp.FileVersion)
            {
              tmp = fu;
            }
          }
        }
      }
      if (tmp != null && tmp.FileVersion != tmp.InstalledFirmwareVersion)
      {
        result = tmp;
      }
      return result;
    }

    internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, bool useDirectoryVersion)
    {
      FirmwareUpdate result = null;
      // Without script package info there is no prefix to match, so null is returned.
      if (srcriptVersionInfo != null)
      {
        result = FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
      }
      return result;
    }

    /// <summary>
    /// Same selection as the extension-only overload, but a file must also start with filePrefix;
    /// both checks ignore case.
    /// </summary>
    internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, String filePrefix, String fileExtension, bool useDirectoryVersion)
    {
      FirmwareUpdate result = null;

      FirmwareUpdate tmp = null;
      foreach (FirmwareUpdate fu in fus)
      {
        if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) &&
            fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
        {
          if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
          {
            if (tmp == null || fu.FileVersion > tmp.FileVersion)
            {
              tmp = fu;
            }
          }
          else if (useDirectoryVersion)
          {
            if (tmp == null || fu.FileVersion > tmp.FileVersion)
            {
              tmp = fu;
            }
          }
        }
      }
      if (tmp != null && tmp.FileVersion != tmp.InstalledFirmwareVersion)
      {
        result = tmp;
      }
      return result;
    }

    #endregion
  }
}
