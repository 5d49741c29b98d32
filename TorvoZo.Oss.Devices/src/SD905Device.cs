/*
 * Presents the reader as a client device and forwards most calls to an SD905DeviceSO, obtained by
 * casting the base class's DeviceSO. Each forwarder checks device state first. Version, identity,
 * read-position and firmware-file queries need only initialization, and collecting or checking
 * firmware updates also requires the device to be online. Card reads and writes, reader
 * configuration, ISO commands and firmware downloads require a claim. Synchronous read results are
 * stamped with this wrapper as the reading device. Asynchronous ticket reads start through
 * base-class helpers, and continuous reads report through the DataCarrierRead event.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using System.IO;

using TorvoZo.Oss.DataCarriers;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Threading.Tasks;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
  public class SD905Device : ClientDevice, ISD905Device
  {
    #region Public Constructors

    /// <summary>
    /// Sets neither a configuration nor a name.
    /// </summary>
    public SD905Device()
    {

    }

    /// <summary>
    /// A null config throws before anything is assigned; otherwise the device takes the
    /// configuration and its Name.
    /// </summary>
    public SD905Device(SD905Config config)
    {
      if (config == null)
        throw new ArgumentNullException("config");

      Configuration = config;

      Name = config.Name;
    }

    #endregion Public Constructors

    #region Protected Methods

    protected override DeviceConfig CreateDefaultConfig()
    {
      return new SD905Config();
    }

    /// <summary>
    /// Shutdown runs only for explicit disposal and only while Disposed is false. base.Dispose sits
    /// in finally, so it still runs if Shutdown throws, and that exception then propagates.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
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
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The communication argument is ignored; the service object is built from the configuration
    /// alone.
    /// </summary>
    public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
    {
      return new SD905DeviceSO(config);
    }

    /// <summary>
    /// Casts the base DeviceSO; a service object of another type would throw InvalidCastException
    /// here, and OnDeviceAttach rejects such objects before they reach the base class.
    /// </summary>
    private SD905DeviceSO SO
    {
      get
      {
        return (SD905DeviceSO)DeviceSO;
      }
    }

    #region OnDeviceAttach

    /// <summary>
    /// Both checks run before base.OnDeviceAttach, so a null or foreign service object throws an
    /// argument exception and never reaches the base.
    /// </summary>
    protected override void OnDeviceAttach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
        throw new ArgumentNullException("deviceSO");

      if (!(deviceSO is SD905DeviceSO))
        throw new ArgumentException("Wrong device type, must be of type SD905DeviceSO", "deviceSO");

      base.OnDeviceAttach(deviceSO);

      SD905DeviceSO so = (SD905DeviceSO)deviceSO;
    }

    #endregion OnDeviceAttach

    #region OnDeviceDetach

    /// <summary>
    /// Same type checks as attach, done before base.OnDeviceDetach is called.
    /// </summary>
    protected override void OnDeviceDetach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
        throw new ArgumentNullException("deviceSO");

      if (!(deviceSO is SD905DeviceSO))
        throw new ArgumentException("Wrong device type, must be of type SD905DeviceSO", "deviceSO");

      SD905DeviceSO so = (SD905DeviceSO)deviceSO;

      base.OnDeviceDetach(deviceSO);
    }

    #endregion OnDeviceDetach

    protected override void OnDeviceClaimed()
    {
      base.OnDeviceClaimed();
    }

    protected override void OnDeviceReleased()
    {
      base.OnDeviceReleased();
    }

    #endregion Protected Methods

    #region Public Properties

    /// <summary>
    /// Fixed value, independent of the configuration.
    /// </summary>
    public override string PortName
    {
      get
      {
        return "USB";
      }
    }

    #endregion Public Properties
    #region ISD905Device Members

    #region ISD905Device.DetermineSingleReadPosition

    /// <summary>
    /// Guarded by CheckInitialized rather than CheckClaimed, so read positions can be queried
    /// before the device is claimed.
    /// </summary>
    public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
    {
      CheckInitialized();

      return SO.DetermineSingleReadPosition(ticketMediaType);
    }

    #endregion ISD905Device.DetermineSingleReadPosition

    #region ISD905Device.ReadDataCarrier

    /// <summary>
    /// The claim is checked before reading. ReadingDevice is then set to this wrapper, so consumers
    /// of the result see the public device rather than the service object.
    /// </summary>
    public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams,
      int timeout)
    {
      CheckClaimed();

      DataCarrierReadResult result = SO.ReadDataCarrier(feedParams, readParams, timeout);
      result.ReadingDevice = this;
      return result;
    }

    #endregion ISD905Device.ReadDataCarrier

    #region ISD905Device.ReadDataCarrier

    /// <summary>
    /// Variant without feed parameters; the claim check and result stamping are the same.
    /// </summary>
    public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
    {
      CheckClaimed();

      DataCarrierReadResult result = SO.ReadDataCarrier(readParams, timeout);
      result.ReadingDevice = this;
      return result;
    }

    #endregion ISD905Device.ReadDataCarrier

    #region ISD905Device.IsDataCarrierPresent

    /// <summary>
    /// Checks whether a data carrier is present in the rfid antenna.
    /// </summary>
    /// <param name="antenna"></param>
    /// <returns></returns>
    public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
    {
      CheckClaimed();

      return SO.IsDataCarrierPresent(antenna);
    }

    #endregion ISD905Device.IsDataCarrierPresent

    #region ISD905Device.WriteDataCarrier

    /// <summary>
    /// Both write overloads require a claim; this one passes no write parameters to the service
    /// object.
    /// </summary>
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

    #endregion ISD905Device.WriteDataCarrier

    #endregion ISD905Device Members


    #region IBll4Configurator Members

    /// <summary>
    /// Permission table, chip id and configuration record operations each check the claim before
    /// forwarding unchanged arguments.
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
    /// Because of params, SetChipIds() with no arguments passes an empty array, not null, to the
    /// service object.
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

    /// <summary>
    /// Needs only initialization, so the connection type can be queried without claiming the
    /// device.
    /// </summary>
    public bool IsWirelessConnection()
    {
      CheckInitialized();

      return SO.IsWirelessConnection();
    }

    #endregion

    #region IBll4Device Members

    /// <summary>
    /// Serial number and id are read from the service object after an initialization check; no
    /// claim is needed.
    /// </summary>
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

    #endregion

    #region IUpdatable members

    #region CreateFirmwareFileNameFilter

    public FileFilterCollection CreateFirmwareFileNameFilter()
    {
      CheckInitialized();

      return SO.CreateFirmwareFileNameFilter();
    }

    #endregion CreateFirmwareFileNameFilter

    public bool IsFirmwareFileNameCorrect(String fileName)
    {
      CheckInitialized();

      return SO.IsFirmwareFileNameCorrect(fileName);
    }

    public bool CanHandleFirmwareFile(String fileName)
    {
      CheckInitialized();

      return SO.CanHandleFirmwareFile(fileName);
    }

    /// <summary>
    /// Collecting and checking firmware updates check initialization and then online state, but not
    /// a claim. The overloads below differ only in the search option and the useDirectoryVersion
    /// flag passed through.
    /// </summary>
    public Collection<FirmwareUpdate> CollectFirmwareUpdate(String directoryName, SearchOption searchOption)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CollectFirmwareUpdate(directoryName, searchOption);
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(directory);
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, SearchOption searchOption)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(directory, searchOption);
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(String directory, SearchOption searchOption,
      bool useDirectoryVersion)
    {
      CheckInitialized();
      CheckOnline();

      return SO.CheckFirmwareUpdate(directory, searchOption, useDirectoryVersion);
    }

    /// <summary>
    /// All three download overloads require a claim. The third passes the sub-device id to the
    /// service object unchanged.
    /// </summary>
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

    public void UpdateFirmware(string fileName, int subDeviceId)
    {
      CheckClaimed();

      SO.UpdateFirmware(fileName, subDeviceId);
    }


    #endregion IUpdatable Members

    #region INotifySent Members

    protected override void OnNotifySent(NotifySentEventArgs args)
    {
      base.OnNotifySent(args);
    }

    #endregion

    #region IVersionInfoProvider Members

    /// <summary>
    /// Initialization only; the id comes straight from the service object.
    /// </summary>
    public UInt32 GetId()
    {
      CheckInitialized();

      return SO.GetId();
    }

    #endregion

    #region iso command members

    /// <summary>
    /// Requires a claim; the command bytes go to the service object unchanged and its reply bytes
    /// are returned.
    /// </summary>
    public byte[] SendIsoCommand(byte[] isoCommand)
    {
      CheckClaimed();

      return SO.SendIsoCommand(isoCommand);
    }

    #endregion

    #region bll4 command members

    public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
    {
      CheckClaimed();

      return SO.ReadTransactionCounter(antenna);
    }

    public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
    {
      CheckClaimed();

      return SO.ReadOnlineId(antenna, options);
    }

    #endregion

    #region IBll4FreeSpaceCommunication Members

    /// <summary>
    /// Free-space card reads and layer changes all check the claim and forward their arguments as
    /// given, including a null expiration date.
    /// </summary>
    public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
    {
      CheckClaimed();

      return SO.ReadCardData(antenna, options);
    }

    public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
    {
      CheckClaimed();

      return SO.ReadCardData(cardDatas);
    }

    public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(UInt32 chipId, UInt64 serialNumber, Bll4.ReadUnit readUnit)
    {
      CheckClaimed();

      return SO.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
    }

    public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory,
      Bll4.FreeSpaceDirectoryEntry directoryEntry)
    {
      CheckClaimed();

      return SO.ReadFreeSpaceLayer(directory, directoryEntry);
    }

    public void WriteLayer(Bll4.FreeSpaceDirectory directory, Byte directoryFlags, Int32 layerNumber, Date? expirationDate,
      Byte[] layerData)
    {
      CheckClaimed();

      SO.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
    }

    public Int32 CreateLayer(Bll4.FreeSpaceDirectory directory, Byte directoryFlags, Date? expirationDate, Byte[] layerData)
    {
      CheckClaimed();

      return SO.CreateLayer(directory, directoryFlags, expirationDate, layerData);
    }

    public void DeleteLayer(Bll4.FreeSpaceDirectory directory, Int32 layerNumber)
    {
      CheckClaimed();

      SO.DeleteLayer(directory, layerNumber);
    }

    #endregion

    #region IBll4Communication Members

    /// <summary>
    /// Directory, layer and reservation operations follow the same claim-then-forward rule.
    /// </summary>
    public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
    {
      CheckClaimed();

      return SO.ReadDirectory(antenna);
    }

    public Bll4.Layer ReadLayer(Bll4.Directory directory, Int32 layerNumber)
    {
      CheckClaimed();

      return SO.ReadLayer(directory, layerNumber);
    }

    public void WriteLayer(Bll4.Directory directory, Int32 layerNumber,
      Int32 applicationNumber, Int32 companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      SO.WriteLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
    }

    public Int32 CreateLayer(Bll4.Directory directory,
      Int32 applicationNumber, Int32 companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      return SO.CreateLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
    }

    public void DeleteLayer(Bll4.Directory directory, Int32 layerNumber)
    {
      CheckClaimed();

      SO.DeleteLayer(directory, layerNumber);
    }

    public Int32 ReserveLayer(Bll4.Directory directory, Int32 fixDataBitsCount, Int32 varDataBitsCount, Bll4.WriteFlags writeFlags)
    {
      CheckClaimed();

      return SO.ReserveLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
    }

    public void CancelLayerReservation(Bll4.Directory directory, Int32 layerNumber)
    {
      CheckClaimed();

      SO.CancelLayerReservation(directory, layerNumber);
    }

    #endregion

    #region IDataCarrierReaderAsync methods

    /// <summary>
    /// Raised for results of continuous reads, which arrive through
    /// ReadingDevice_AsyncReadTicketFinished.
    /// </summary>
    public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

    /// <summary>
    /// Invokes subscribers synchronously on the calling thread and does nothing when none are
    /// attached.
    /// </summary>
    protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
    {
      if (DataCarrierRead != null)
      {
        DataCarrierRead(this, args);
      }
    }

    /// <summary>
    /// Passed to the continuous read as its finished callback; EventsHelper.FireAsync raises
    /// DataCarrierRead asynchronously instead of on the calling thread.
    /// </summary>
    private void ReadingDevice_AsyncReadTicketFinished(DataCarrierReadEventArgs args)
    {
      EventsHelper.FireAsync(DataCarrierRead, this, args);
    }

    /// <summary>
    /// Arguments are checked before the claim, so a null parameter is reported even on an unclaimed
    /// device. A missing DataCarrierRead handler is only traced, since the returned task still
    /// yields the data carrier. No finished callback is given to the base helper.
    /// </summary>
    public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams)
    {
      if (feedParams == null)
        throw new ArgumentNullException("feedParams");

      if (readParams == null)
        throw new ArgumentNullException("readParams");

      if (DataCarrierRead == null)
        Trace.Write("SD905Device.StartReadTicket() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");

      CheckClaimed();

      return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, null);
    }

    /// <summary>
    /// Same as the first overload, with the cancellation token handed to the base helper.
    /// </summary>
    public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, CancellationToken cancelToken)
    {
      if (feedParams == null)
        throw new ArgumentNullException("feedParams");

      if (readParams == null)
        throw new ArgumentNullException("readParams");

      if (DataCarrierRead == null)
        Trace.Write("SD905Device.StartReadTicket() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");

      CheckClaimed();

      return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, null);
    }

    /// <summary>
    /// Takes an explicit finished callback and, unlike the other single-read overloads, does not
    /// trace a missing event handler.
    /// </summary>
    public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, CancellationToken cancelToken,
      Action<DataCarrierReadEventArgs> finishedCallback)
    {
      if (feedParams == null)
        throw new ArgumentNullException("feedParams");

      if (readParams == null)
        throw new ArgumentNullException("readParams");

      CheckClaimed();

      return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, cancelToken, finishedCallback);
    }

    /// <summary>
    /// Returns nothing; results are routed to ReadingDevice_AsyncReadTicketFinished, which raises
    /// DataCarrierRead. A missing subscriber is only traced.
    /// </summary>
    public void StartReadTicketContinuous(TicketFeedParams feedParams,
      DataCarrierReadParams readParams)
    {
      if (feedParams == null)
        throw new ArgumentNullException("feedParams");

      if (readParams == null)
        throw new ArgumentNullException("readParams");

      if (DataCarrierRead == null)
        Trace.Write("SD905Device.StartReadTicketContinuous() - no event handler defined!", TraceLevel.Verbose, TraceGroup, "CDL");

      CheckClaimed();

      StartContinuousReadTicketImpl(this, feedParams, readParams, TraceGroup, ReadingDevice_AsyncReadTicketFinished);
    }

    /// <summary>
    /// A null callback is accepted here, traced, and handed to the base helper as is.
    /// </summary>
    public Task<DataCarrier> StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, Action<DataCarrierReadEventArgs> finishedCallback)
    {
      if (feedParams == null)
        throw new ArgumentNullException("feedParams");

      if (readParams == null)
        throw new ArgumentNullException("readParams");

      if (finishedCallback == null)
        Trace.Write("SD905Device.StartReadTicket() - no finished callback specified!", TraceLevel.Verbose, TraceGroup, "CDL");

      CheckClaimed();

      return StartSingleReadTicketImpl(this, feedParams, readParams, TraceGroup, finishedCallback);
    }

    /// <summary>
    /// No state check, so a stop request is forwarded to the base helper whether or not the device
    /// is claimed.
    /// </summary>
    public void StopReadTicket()
    {
      StopReadTicketImpl(TraceGroup, 1000);
    }

    /// <summary>
    /// Exposes the base class's handle for the asynchronous read currently tracked there.
    /// </summary>
    public IAsyncResult ReadTicketAsyncOperation
    {
      get
      {
        return ReadTicketAsyncOperationImpl;
      }
    }

    #endregion

  }
}
