/*
 * Wraps a key detector device for client code by forwarding nearly every call to a
 * KeyDetectorDuoDeviceSO service object. Most public members first call one of the inherited
 * checks and then delegate. Read-only queries call CheckInitialized. The firmware search methods
 * add CheckOnline. Operations that read or write cards, drive the lights, sounds and ports, change
 * tables or update firmware call CheckClaimed. CreateServiceObject builds the service object from
 * the config, OnDeviceAttach rejects any other service object type, and the private SO property
 * casts DeviceSO back to that type.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.ObjectModel;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Holds no device state of its own apart from the inherited Configuration, Name and DeviceSO;
  /// all hardware work happens in the attached service object.
  /// </summary>
  public class KeyDetectorDuoDevice : ClientDevice, IKeyDetectorDuoDevice
  {
    // --- constructors -------------------------------------------------------
    public KeyDetectorDuoDevice()
      : base()
    {
    }

    /// <summary>
    /// Reads properties from specified <see cref="DeviceConfig"/> and stores
    /// them internally.
    /// </summary>
    public KeyDetectorDuoDevice(KeyDetectorDuoConfig config)
      : base()
    {
      // Throws before anything is stored, so a null config never reaches Configuration or Name.
      if (config == null)
      {
        throw new ArgumentNullException("config");
      }

      // PortName later casts Configuration back to KeyDetectorDuoConfig, so this assignment
      // supplies the type that cast expects.
      Configuration = config;
      Name = config.Name;
    }

    /// <summary>
    /// Returns the device-specific config type, so code that falls back to this default still gets
    /// a KeyDetectorDuoConfig that PortName can cast.
    /// </summary>
    protected override DeviceConfig CreateDefaultConfig()
    {
      return new KeyDetectorDuoConfig();
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        // Shutdown runs only on an explicit Dispose of an object not yet disposed, and never from
        // the finalizer path where disposing is false.
        if (!Disposed)
        {
          if (disposing)
          {
            Shutdown();
          }
        }
      }
      finally
      {
        // The finally block runs base.Dispose even when Shutdown throws, so the base cleanup is
        // not skipped.
        base.Dispose(disposing);
      }
    }

    public override DeviceSO CreateServiceObject(TorvoZo.Communications.Communication comm, DeviceConfig config)
    {
      // The service object is built from the config alone; the communication argument is not
      // passed to it.
      return new KeyDetectorDuoDeviceSO(config);
    }

    // --- event handling -----------------------------------------------------

    private KeyDetectorDuoDeviceSO SO
    {
      // Any DeviceSO of another type makes this cast throw InvalidCastException; OnDeviceAttach
      // enforces the type so the cast holds after a successful attach.
      get { return (KeyDetectorDuoDeviceSO)DeviceSO; }
    }

    protected override void OnDeviceAttach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
      {
        throw new ArgumentNullException("deviceSO");
      }

      // The type is checked before base.OnDeviceAttach, so the base class never attaches a service
      // object that SO could not cast.
      if (!(deviceSO is KeyDetectorDuoDeviceSO))
      {
        throw new InvalidOperationException(
          "Wrong device type, must be of type 'KeyDetectorDuoDeviceSO'");
      }

      base.OnDeviceAttach(deviceSO);

      KeyDetectorDuoDeviceSO so = (KeyDetectorDuoDeviceSO)deviceSO;
    }

    protected override void OnDeviceDetach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
      {
        throw new ArgumentNullException("deviceSO");
      }

      // Detach applies the same type check as attach and throws before base.OnDeviceDetach if it
      // fails.
      if (!(deviceSO is KeyDetectorDuoDeviceSO))
      {
        throw new InvalidOperationException(
          "Wrong device type, must be of type 'KeyDetectorDuoDeviceSO'");
      }

      KeyDetectorDuoDeviceSO so = (KeyDetectorDuoDeviceSO)deviceSO;

      base.OnDeviceDetach(deviceSO);
    }

    protected override void OnDeviceClaimed()
    {
      base.OnDeviceClaimed();
    }

    protected override void OnDeviceReleased()
    {
      base.OnDeviceReleased();
    }

    // ------------------------------------------------------------------------
    /// <summary>
    /// Gets the port identification. 
    /// </summary>
    /// <remarks>
    /// Includes port type (such like 'COM') included port number.
    /// </remarks>
    public override string PortName
    {
      // Reads the port from the stored config rather than from the service object; it throws
      // InvalidCastException if Configuration holds another config type.
      get { return ((KeyDetectorDuoConfig)Configuration).PortName; }
    }

    /// <summary>
    /// Needs only CheckInitialized, not a claim, so callers can ask for read positions before
    /// claiming the device.
    /// </summary>
    public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
    {
      CheckInitialized();

      return SO.DetermineSingleReadPosition(ticketMediaType);
    }

    public DataCarrierReadResult ReadDataCarrier(
      TicketFeedParams feedParams, 
      DataCarrierReadParams readParams,
      int timeout)
    {
      // Both ReadDataCarrier overloads require a claim and then tag the service object's result
      // with this device.
      CheckClaimed();
      DataCarrierReadResult result = SO.ReadDataCarrier(feedParams, readParams, timeout);
      // Stamping ReadingDevice lets consumers of the result tell which device produced it; this
      // line needs the service object to return a non-null result.
      result.ReadingDevice = this;
      return result;
    }

    public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
    {
      CheckClaimed();
      // This overload takes no feed parameters and otherwise matches the overload above, including
      // the ReadingDevice stamp.
      DataCarrierReadResult result = SO.ReadDataCarrier(readParams, timeout);
      result.ReadingDevice = this;
      return result;
    }

    public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
    {
      CheckClaimed();

      return SO.IsDataCarrierPresent(antenna);
    }

    /// <summary>
    /// Subscribers receive this device as the sender.
    /// </summary>
    public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;
    protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
    {
      // The null check means raising the event with no subscribers does nothing instead of
      // throwing.
      if (DataCarrierRead != null)
      {
        DataCarrierRead(this, args);
      }
    }

    public void WriteDataCarrier(DataCarrier dataCarrier)
    {
      CheckClaimed();

      SO.WriteDataCarrier(dataCarrier);
    }

    public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
    {
      CheckClaimed();

      SO.WriteDataCarrier(dataCarrier, writeParams);
    }

    public void Beep()
    {
      CheckClaimed();

      SO.Beep();
    }

    public void Jingle()
    {
      CheckClaimed();

      SO.Jingle();
    }

    /// <summary>
    /// Frequency and duration are passed on unchanged; any range limits are up to the service
    /// object.
    /// </summary>
    public void Sound(int frequency, int duration)
    {
      CheckClaimed();

      SO.Sound(frequency, duration);
    }

    public void Sound(SoundEntryCollection sounds)
    {
      CheckClaimed();

      SO.Sound(sounds);
    }

    public void LightOn(LightColor color)
    {
      CheckClaimed();

      SO.LightOn(color);
    }

    /// <summary>
    /// The two-color overloads of LightOn and the LightBlink family differ only in the arguments
    /// they pass; each requires a claim.
    /// </summary>
    public void LightOn(LightColor color1, LightColor color2)
    {
      CheckClaimed();

      SO.LightOn(color1, color2);
    }

    public void LightOff()
    {
      CheckClaimed();

      SO.LightOff();
    }

    public void LightBlink(LightColor color)
    {
      CheckClaimed();

      SO.LightBlink(color);
    }

    public void LightBlink(LightColor color1, LightColor color2)
    {
      CheckClaimed();

      SO.LightBlink(color1, color2);
    }

    public void LightBlink(LightColor color1, int onTime1, LightColor color2, int onTime2)
    {
      CheckClaimed();

      SO.LightBlink(color1, onTime1, color2, onTime2);
    }

    public void LightBlinkAlternate(LightColor color1, LightColor color2)
    {
      CheckClaimed();

      SO.LightBlinkAlternate(color1, color2);
    }
  
    public void LightBlinkSynchronous(LightColor color1, LightColor color2)
    {
      CheckClaimed();

      SO.LightBlinkSynchronous(color1, color2);
    }

    /// <summary>
    /// Like DeviceSerialNumber, DeviceId, GetId and the firmware file-name checks below, this needs
    /// initialization but not a claim.
    /// </summary>
    public bool IsWirelessConnection()
    {
      CheckInitialized();
      return SO.IsWirelessConnection();
    }

    public string DeviceSerialNumber
    {
      get
      {
        CheckInitialized();
        return SO.DeviceSerialNumber;
      }
    }

    public string DeviceId
    {
      get
      {
        CheckInitialized();
        return SO.DeviceId;
      }
    }

    public FileFilterCollection CreateFirmwareFileNameFilter()
    {
      CheckInitialized();
      return SO.CreateFirmwareFileNameFilter();
    }

    public bool IsFirmwareFileNameCorrect(string fileName)
    {
      CheckInitialized();
      return SO.IsFirmwareFileNameCorrect(fileName);
    }

    public bool CanHandleFirmwareFile(string fileName)
    {
      CheckInitialized();
      return SO.CanHandleFirmwareFile(fileName);
    }

    /// <summary>
    /// Searching for firmware updates needs initialization and an online device but no claim, while
    /// UpdateFirmware below needs a claim.
    /// </summary>
    public Collection<FirmwareUpdate> CollectFirmwareUpdate(
      string directoryName, SearchOption searchOption)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CollectFirmwareUpdate(directoryName, searchOption);
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(directory);
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(
      string directory,
      SearchOption searchOption)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(directory, searchOption);
    }

    /// <summary>
    /// The useDirectoryVersion flag goes to the service object unchanged; this wrapper does not
    /// interpret it.
    /// </summary>
    public Collection<FirmwareUpdate> CheckFirmwareUpdate(
      string directory,
      SearchOption searchOption,
      bool useDirectoryVersion)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(
        directory, searchOption, useDirectoryVersion);
    }

    public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
    {
      CheckClaimed();

      SO.UpdateFirmware(firmwareUpdate);
    }

    public void UpdateFirmware(string fileName)
    {
      CheckClaimed();
      SO.UpdateFirmware(fileName);
    }

    /// <summary>
    /// The sub-device id goes with the file name to the service object, with no check here.
    /// </summary>
    public void UpdateFirmware(string fileName, int subDeviceId)
    {
      CheckClaimed();
      SO.UpdateFirmware(fileName, subDeviceId);
    }

    protected override void OnNotifySent(NotifySentEventArgs args)
    {
      base.OnNotifySent(args);
    }

    /// <summary>
    /// The Clear, Set and Apply calls for the permission table, chip ids and config records all
    /// require a claim and delegate without checking their arguments.
    /// </summary>
    public void ClearPermissionTable()
    {
      CheckClaimed();

      SO.ClearPermissionTable();
    }

    public void SetPermissionTable(Bll4PermissionTable table)
    {
      CheckClaimed();

      SO.SetPermissionTable(table);
    }

    public void ApplyPermissionTable(Bll4PermissionTable table)
    {
      CheckClaimed();

      SO.ApplyPermissionTable(table);
    }

    public void ClearChipIds()
    {
      CheckClaimed();

      SO.ClearChipIds();
    }

    /// <summary>
    /// Because of params, a call with no arguments passes an empty array, not null, to the service
    /// object.
    /// </summary>
    public void SetChipIds(params int[] chipIds)
    {
      CheckClaimed();

      SO.SetChipIds(chipIds);
    }

    public void ApplyChipIds(params int[] chipIds)
    {
      CheckClaimed();

      SO.ApplyChipIds(chipIds);
    }

    public List<Bll4ConfigRecord> GetConfigRecords()
    {
      CheckClaimed();

      return SO.GetConfigRecords();
    }

    public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
    {
      CheckClaimed();

      SO.SetConfigRecords(configRecords);
    }

    public void ClearConfigRecords()
    {
      CheckClaimed();

      SO.ClearConfigRecords();
    }

    public uint GetId()
    {
      CheckInitialized();

      return SO.GetId();
    }

    /// <summary>
    /// The command bytes go out and the response bytes come back unchanged; this wrapper neither
    /// builds nor parses them.
    /// </summary>
    public byte[] SendIsoCommand(byte[] isoCommand)
    {
      CheckClaimed();

      return SO.SendIsoCommand(isoCommand);
    }

    public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
    {
      CheckClaimed();

      return SO.ReadTransactionCounter(antenna);
    }

    public Bll4.OnlineId ReadOnlineId(
      Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
    {
      CheckClaimed();

      return SO.ReadOnlineId(antenna, options);
    }

    public PhysicalCardDataCollection ReadCardData(
      Bll4.ReadUnit antenna, Bll4.ReadFlags options)
    {
      CheckClaimed();

      return SO.ReadCardData(antenna, options);
    }

    public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
    {
      CheckClaimed();

      return SO.ReadCardData(cardDatas);
    }

    /// <summary>
    /// The free-space overloads of ReadFreeSpaceLayer, WriteLayer, CreateLayer and DeleteLayer take
    /// the directory this method returns.
    /// </summary>
    public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(
      uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
    {
      CheckClaimed();

      return SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
    }

    public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(
      Bll4.FreeSpaceDirectory directory,
      Bll4.FreeSpaceDirectoryEntry directoryEntry)
    {
      CheckClaimed();

      return SO.ReadFreeSpaceLayer(directory, directoryEntry);
    }

    public void WriteLayer(
      Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber,
      Date? expirationDate, byte[] layerData)
    {
      CheckClaimed();

      SO.WriteLayer(
        directory, directoryFlags, layerNumber, expirationDate, layerData);
    }

    /// <summary>
    /// The layer number comes from the service object; this overload takes a free-space directory,
    /// while a later overload takes a Bll4.Directory.
    /// </summary>
    public int CreateLayer(
      Bll4.FreeSpaceDirectory directory, byte directoryFlags,
      Date? expirationDate, byte[] layerData)
    {
      CheckClaimed();

      return SO.CreateLayer(
        directory, directoryFlags, expirationDate, layerData);
    }

    public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
    {
      CheckClaimed();

      SO.DeleteLayer(directory, layerNumber);
    }

    /// <summary>
    /// The Bll4.Directory from this method is the input to ReadLayer and to the Directory overloads
    /// of WriteLayer, CreateLayer, DeleteLayer, ReserveLayer and CancelLayerReservation.
    /// </summary>
    public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
    {
      CheckClaimed();

      return SO.ReadDirectory(antenna);
    }

    public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
    {
      CheckClaimed();

      return SO.ReadLayer(directory, layerNumber);
    }


    public void WriteLayer(
      Bll4.Directory directory, int layerNumber,
      int applicationNumber, int companyNumber,
      Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      SO.WriteLayer(
        directory, layerNumber, applicationNumber, companyNumber, 
        layerData, writeFlags);
    }

    public int CreateLayer(
      Bll4.Directory directory, int applicationNumber, int companyNumber,
      Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      return SO.CreateLayer(
        directory, applicationNumber, companyNumber, layerData, writeFlags);
    }

    public void DeleteLayer(Bll4.Directory directory, int layerNumber)
    {
      CheckClaimed();

      SO.DeleteLayer(directory, layerNumber);
    }

    /// <summary>
    /// Returns the layer number from the service object; CancelLayerReservation takes a layer
    /// number with the same directory.
    /// </summary>
    public int ReserveLayer(
      Bll4.Directory directory,
      int fixDataBitsCount,
      int varDataBitsCount,
      Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      return SO.ReserveLayer(
        directory, fixDataBitsCount, varDataBitsCount, writeFlags);
    }

    public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
    {
      CheckClaimed();

      SO.CancelLayerReservation(directory, layerNumber);
    }

    public InputPortStatus GetInputPortStatus()
    {
      CheckClaimed();

      return SO.GetInputPortStatus();
    }

    /// <summary>
    /// Port number, state and duration are forwarded unchanged; any validation is up to the service
    /// object.
    /// </summary>
    public void SetOutputPort(int port, bool onOff, int duration)
    {
      CheckClaimed();

      SO.SetOutputPort(port, onOff, duration);
    }
  }
}
