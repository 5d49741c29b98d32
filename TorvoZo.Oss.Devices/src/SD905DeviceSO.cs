/*
 * Adapts an SD905 device to the generic device framework: it reports ticket capabilities, reads
 * and writes RFID data carriers, forwards configuration calls and runs firmware updates. Reading
 * and writing go through a Bll4DataCarrierAccess built over the device's Bll4Device.
 * Permission-table, chip-id and config-record calls go straight to that Bll4Device. A read first
 * scans the requested antennas, then reads either the serial number only or the full carrier, and
 * turns Bll4 errors into DeviceException codes. A firmware update checks the file name against the
 * bootloader version and, under the device's Synchronizer lock, loads the hex file, enters boot
 * mode, sends it in chunks, exits boot mode, reconnects and reapplies the active configuration.
 */
namespace TorvoZo.Oss.Devices
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Threading;

  using TorvoZo.Oss.Common;
  using TorvoZo.Oss.Common.Identifications;
  using TorvoZo.Oss.Common.Ticketing;
  using TorvoZo.Oss.DataCarriers;
  using TorvoZo.Common.Trace;
  using Trace = TorvoZo.Common.Trace.Trace;
  
  public class SD905DeviceSO : DeviceSO,
                               IDataCarrierWriter,
                               IDataCarrierReader,
                               IUpdatable,
                               IBll4Configurator,
                               IRFIDReader
  {        
    #region  construction and destruction

    /// <summary>
    /// The wrapped device that every operation here goes through: state checks, version info, boot
    /// commands and the Bll4Device. Either public constructor sets it; the protected constructor
    /// leaves it null.
    /// </summary>
    private SD905 _theDevice;
    /// <summary>
    /// Carrier access layer over _theDevice.Bll4Device, used by reads, writes and all forwarded
    /// carrier calls. The comm constructor creates it at once, while the config constructor leaves
    /// it unset until BaseDeviceConnect builds it, so carrier calls depend on a connect having run
    /// in that case.
    /// </summary>
    private Bll4DataCarrierAccess _bll4DataCarrierAccess;
    
    /// <summary>Initializes a new instance of the <see cref="SD905DeviceSO">Sd905DeviceSO</see> class.</summary>
    /// <remarks>This constructor is called by the DeviceSO when loading the dynamic module with reflection.</remarks>
    protected SD905DeviceSO()
    {
    }
    
    /// <summary>Initializes a new instance of the <see cref="SD905DeviceSO">Sd905DeviceSO</see> class.</summary>
    /// <param name="comm"><see cref="TorvoZo.Communications.Communication">Communication class</see> (after being created by
    /// <see cref="TorvoZo.Oss.Devices.SD905DeviceSO.DetectDevices">Sd905DeviceSO.DetectDevices</see>).</param>
    /// <remarks>This constructor is called by the <see cref="TorvoZo.Oss.Environment.DeviceManager">DeviceManager</see> dynamic loading the module.</remarks>
    public SD905DeviceSO( TorvoZo.Communications.Communication comm )
    {
      // The communication link is wrapped first, because the access layer on the next line needs
      // the device's Bll4Device.
      _theDevice = new SD905( comm );
      _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess( _theDevice.Bll4Device );
    }
    
    /// <summary>Initializes a new instance of the <see cref="SD905DeviceSO">Sd905DeviceSO</see> class.</summary>
    /// <param name="config"><see cref="TorvoZo.Oss.Devices.SD905Config">Sd905Config</see> instance.</param>
    /// <remarks>This constructor is called by the DeviceManager to provide an easier means to access specific device functionality.</remarks>
    public SD905DeviceSO( DeviceConfig config )
    {
      // Only the device object is created here; _bll4DataCarrierAccess is assigned later in
      // BaseDeviceConnect.
      _theDevice = new SD905( config );
    }
    
    #endregion  construction and destruction
    
    #region  properties

    /// <summary>Returns the underlying <see cref="TorvoZo.Oss.Devices.BaseDevice">BaseDevice</see> this <see cref="DeviceSO">DeviceSO</see> manages.</summary>
    protected override BaseDevice BaseDevice
    {
      // Hands the DeviceSO base class the SD905 instance it drives, so base connect, state and
      // config handling act on this device.
      get
      {
        return _theDevice;
      }
    }
    
    /// <summary>
    /// A direct cast of the base ActiveConfig, so callers such as WriteDataCarrier require the
    /// active config to be an SD905Config; any other type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    private SD905Config MyActiveConfig
    {
      get
      {
        return (SD905Config) ActiveConfig;
      }
    }
    
    #endregion  properties
    
    #region  protected methods
    
    protected override void OnDeviceInitialized()
    {
      base.OnDeviceInitialized();
    }
    
    protected override void OnDeviceConnected()
    {
      TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.OnDeviceConnected() entered", TraceLevel.Verbose, "SD905", "CDL" );
      // The base connect handling runs between the entry and exit traces; UpdateFirmwareImpl also
      // calls this method after reconnecting from a firmware download.
      base.OnDeviceConnected();
      DeviceState tempDeviceState = _theDevice.DeviceState;
      TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.OnDeviceConnected() finished", TraceLevel.Verbose, "SD905", "CDL" );
    }
    
    public override bool IsValidDeviceComm( TorvoZo.Communications.Communication comm )
    {
      // Any non-null link is accepted; nothing about the link is checked beyond null.
      return ( comm is not null );
    }
    
    protected override void BaseDeviceConnect()
    {
      TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "SD905", "CDL" );
      // Connect must come first so that the access layer built next wraps the Bll4Device of the
      // connected device; each connect replaces any access object made earlier, including the one
      // from the comm constructor.
      _theDevice.Connect();
      _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess( _theDevice.Bll4Device );
      TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "SD905", "CDL" );
    }
    
    protected override void ApplyConfig( DeviceConfig config )
    {
      if ( config == null )
      {
        throw new ArgumentNullException( nameof( config ), "config must not be a null instance" );
      }
      // The as-cast turns a wrong config type into null, so it is reported as ArgumentException
      // instead of InvalidCastException.
      SD905Config dc = config as SD905Config;
      if ( dc is null )
      {
        throw new ArgumentException( "Specified configuration must be of type SD905Config", nameof( config ) );
      }
      // In Download (boot kernel) state only a warning is traced and the method returns, so
      // nothing is applied, not even the base part of the config.
      if ( _theDevice.DeviceState == DeviceState.Download )
      {
        TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, this.TraceGroup, "CDL" );
        return;
      }
      try
      {                
        // The base config is applied before the permission table and chip id collection are
        // checked and pushed to the Bll4Device; the permission table check also gets the device
        // serial number.
        base.ApplyConfig( config );     ///< call ApplyConfig in the base class        
        DeviceHelper.CheckAndUpdatePermissionTable( dc, _theDevice.Bll4Device, _theDevice.SerialNumber, TraceGroup );
        DeviceHelper.CheckAndUpdateChipIdCollection( dc, _theDevice.Bll4Device, TraceGroup );
      }
      catch ( Exception ex )
      {
        // The failure is traced together with its exception and then rethrown unchanged, so
        // callers see the original type; the finished trace below is written only on success.
        Trace.WriteException( "SD905DeviceSO.ApplyConfig()", ex, this.TraceGroup, "CDL" );
        throw;
      }
      TorvoZo.Common.Trace.Trace.Write( "SD905DeviceSO.ApplyConfig() finished", TraceLevel.Verbose, this.TraceGroup, "CDL" );
    }
    
    protected override DeviceCapabilities CreateDeviceCapabilities()
    {
      // Starts empty; when the device is not alive or is in Download state it is returned as is,
      // with no functions, feed positions or equipment.
      DeviceCapabilities deviceCapabilities = new DeviceCapabilities();
      if ( _theDevice.IsAlive() && ( _theDevice.DeviceState != DeviceState.Download ) )
      {
        // device can only work as ticket encoder, if not in a boot state
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ProduceTicket, TicketMediaType.Keyticket );
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ProduceTicket, TicketMediaType.Bon );
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ProduceTicket, TicketMediaType.Keycard );
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ReadTicket, TicketMediaType.Keyticket );
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ReadTicket, TicketMediaType.Bon );
        deviceCapabilities.AddDeviceFunctionality( DeviceFunction.ReadTicket, TicketMediaType.Keycard );

        // Manual is the only feed position reported.
        List<TicketPosition> positions = new List<TicketPosition>();
        positions.Add( TicketPosition.Manual );
        deviceCapabilities.TicketFeedPositions = positions;
        
        // Equipment flags are OR-ed together, so the result has KeycardReader and SwatchReader
        // both set.
        DeviceEquipment equipment = DeviceEquipment.None;
        equipment |= DeviceEquipment.KeycardReader;
        equipment |= DeviceEquipment.SwatchReader;
        deviceCapabilities.Equipment = equipment;
      }
      return deviceCapabilities;
    }

    /// <summary>Returns the XML data for the device.</summary>
    /// <returns>XML data for the device.</returns>
    public override string RetrieveXmlData()
    {
      // Passes the device's XML data through unchanged.
      return _theDevice.GetXmlData();
    }

    #endregion  protected methods
    
    #region  public methods

    /// <summary>Determines read position for single- antenna devices.</summary>
    /// <param name="ticketMediaType">used to determine the read position for the device</param>
    /// <returns><see cref="DataCarrierReadWritePosition"/></returns>
    public DataCarrierReadWritePosition[] DetermineSingleReadPosition( TicketMediaType ticketMediaType )
    {
      // Stays empty for Undefined and any unlisted media type; Keyticket, Keycard and Bon each map
      // to a single position, the internal antenna.
      DataCarrierReadWritePosition[] positions = new DataCarrierReadWritePosition[0];
      switch ( ticketMediaType )
      {
        case TicketMediaType.Keyticket:
        case TicketMediaType.Keycard:
        case TicketMediaType.Bon:
          positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
          break;

        case TicketMediaType.Undefined:
        default:
          break;
      }
      return positions;
    }

    /// <summary>
    /// Reads <see cref="DataCarrier"/> with given read parameters.
    /// </summary>
    /// <param name="feedParams">not evaluated</param>
    /// <param name="readParams">specify the read behavior</param>
    /// <param name="timeout">maximum time to try in milliseconds</param>
    /// <returns>the read result</returns>
    public DataCarrierReadResult ReadDataCarrier( TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout )
    {
      // feedParams is dropped here, so reading depends only on readParams and timeout.
      return ReadDataCarrier( readParams, timeout );
    }
    
    /// <summary>
    /// Reads <see cref="DataCarrier"/> with given read parameters.
    /// </summary>
    /// <param name="readParams">specify the read behavior</param>
    /// <param name="timeout">maximum time to try in milliseconds</param>
    /// <returns>the read result</returns>
    public DataCarrierReadResult ReadDataCarrier( DataCarrierReadParams readParams, int timeout )
    {
      if ( readParams == null )
      {
        throw new ArgumentNullException( nameof( readParams ) );
      }
      // Technology must be set on every call, serial-number-only reads included.
      if ( readParams.Technology == DataCarrierTechnology.NotSpecified )
      {
        throw new ArgumentException( "The read technology in the readParams must not be 0!", nameof( readParams ) );
      }

      DataCarrierReadResult dataCarrierReadResult = new DataCarrierReadResult();
      
      // Null or empty ReadPositions make GetBll4ReadUnit throw here, before any antenna is
      // scanned.
      Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit( readParams.ReadPositions );
      
      // scan for present data carriers
      Bll4.ReadUnit scannedReadUnit = _bll4DataCarrierAccess.ScanAntennas( bll4ReadUnit, timeout );
      
      // did not find anything?
      if ( scannedReadUnit == Bll4.ReadUnit.None )
      {
        // convert to device error exception, since it is meaningful to the customer
        throw new DeviceException( DeviceErrorCode.NoTicket );
      }

      // A Bll4DeviceException from either read path is rethrown as a DeviceException with code
      // DataCarrierReadError and the original as inner exception; other exception types pass
      // through unchanged.
      try
      {
        // read tag and create 'generic' DataCarrier
        DataCarrier dc = null;
        
        // The same retry count is passed to both read paths.
        int retriesOnError = readParams.RetriesOnError;
        
        if ( readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly )
        {
          Bll4.SecureFlags securityFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags( readParams.SecureReadOptions );
          bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
          bool doQueryTechnology = true;
          // The serial-only path queries the technology from the tag itself (doQueryTechnology is
          // true) rather than taking readParams.Technology, and reads only from the antennas the
          // scan reported.
          dc = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly( scannedReadUnit, securityFlags, iso14443AUidStandard, doQueryTechnology, retriesOnError );
        }
        else // "normal case" = the "real world" case
        {
          // The full read converts the requested technology and read options to Bll4 flags and
          // reads from the scanned antennas, not from all requested ones.
          Bll4.Technology bll4Technology = GetBll4Technology( readParams.Technology );
          Bll4.ReadFlags bll4ReadFlags = GetBll4ReadFlags( readParams );
          Bll4.SecureFlags securityFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags( readParams.SecureReadOptions );
          dc = _bll4DataCarrierAccess.ReadDataCarrierStandard( bll4Technology, scannedReadUnit, bll4ReadFlags, securityFlags, retriesOnError );
        }
        
        // A null result from either path counts as no carrier read and is reported as
        // NoDataCarrierRead.
        if ( dc is null )
        {
          throw new DeviceException( DeviceErrorCode.NoDataCarrierRead );
        }
        
        dataCarrierReadResult.AssignDataCarrier( dc );
      }
      catch ( Bll4DeviceException ex )
      {
        // convert to device error exception, since it is meaningful to the customer
        throw new DeviceException( DeviceErrorCode.DataCarrierReadError, ex );
      }
      return dataCarrierReadResult;
    }
    
    public bool IsDataCarrierPresent( DataCarrierReadWritePosition antenna )
    {
      // The single antenna is wrapped in a one-element array for
      // KeyDetectorDuoDeviceSO.GetBll4ReadUnit, and the resulting read unit is passed to the
      // access layer's presence test.
      Bll4.ReadUnit readUnit = KeyDetectorDuoDeviceSO.GetBll4ReadUnit( new DataCarrierReadWritePosition[] { antenna } );
      return _bll4DataCarrierAccess.IsDataCarrierPresent( readUnit );
    }
    
    /// <summary>
    /// Writes <see cref="DataCarrier"/>. <see cref="DataCarrier">DataCarrier.HasPendingWriteUpdates</see>
    /// determines which layers are actually written.
    /// </summary>
    /// <param name="dataCarrier">to be written</param>
    public void WriteDataCarrier( DataCarrier dataCarrier )
    {
      // Default write params leave Verify unset, so the VerifyBll config item alone decides
      // verification.
      WriteDataCarrier( dataCarrier, new DataCarrierWriteParams() );
    }

    /// <summary>
    /// Writes <see cref="DataCarrier"/>. <see cref="DataCarrier">DataCarrier.HasPendingWriteUpdates</see>
    /// determines which layers are actually written. The layers may be verified after writing depending on
    /// parameter writeParams and the value of the config parameter VerifyBll.
    /// </summary>
    /// <param name="dataCarrier">to be written</param>
    /// <param name="writeParams">specifies writing parameters</param>
    public void WriteDataCarrier( DataCarrier dataCarrier, DataCarrierWriteParams writeParams )
    {
      if ( dataCarrier is null )
      {
        throw new ArgumentNullException( nameof( dataCarrier ) );
      }
      if ( writeParams is null )
      {
        throw new ArgumentNullException( nameof( writeParams ) );
      }
      
      // the verify behavior is set by the config item VerifyBll,
      // but can be overridden by specifying bool Verify in 'writeParams' other than null      
      bool verifyAfterWrite = this.MyActiveConfig.VerifyBll;
      // Example: VerifyBll true with Verify false gives no verification; VerifyBll false with
      // Verify true verifies; Verify null keeps the config value.
      if ( writeParams.Verify.HasValue )
      {
        verifyAfterWrite = (bool) writeParams.Verify;
      }
      
      // Only pending updates in RF, free-space or Mifare layers lead to a write; without any of
      // these the method returns without touching the device.
      if ( dataCarrier.HasPendingLayerUpdates( typeof( RFLayer ), typeof( FreeSpaceLayer ), typeof( MifareLayer ) ) )
      {
        // A write happens only when the carrier's identification is a DataCarrierDescriptor;
        // otherwise the pending updates stay unwritten, a warning is traced and no exception is
        // raised.
        if ( dataCarrier.Identification is DataCarrierDescriptor )
        {
          _bll4DataCarrierAccess.Write( dataCarrier, verifyAfterWrite );
        }
        else
        {
          Trace.Write( "SD905DeviceSO.WriteDataCarrie() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, TraceGroup, "CDL" );
        }
      }
    }
    #endregion  public methods

    #region  IBll4Configurator implementation

    /// <summary>Clears the permission table in the device's internal configuration.</summary>
    public void ClearPermissionTable()
    {
      // The configurator calls below act directly on the device's Bll4Device, with no state check
      // and no trace.
      _theDevice.Bll4Device.ClearPermissionTable();
    }

    /// <summary>Clears the permission table in the device's internal configuration, and stores the specified table.</summary>
    public void SetPermissionTable( Bll4PermissionTable table )
    {
      // The existing table is cleared before the new one is stored, so the result holds only the
      // given table; ApplyPermissionTable stores the table without clearing first.
      _theDevice.Bll4Device.ClearPermissionTable();
      _theDevice.Bll4Device.SetPermissionTable( table );
    }

    /// <summary>Applies the permission table in the device's internal configuration.</summary>
    public void ApplyPermissionTable( Bll4PermissionTable table )
    {
      _theDevice.Bll4Device.SetPermissionTable( table );
    }

    /// <summary>Clears the chip ids in the device's internal configuration.</summary>
    public void ClearChipIds()
    {
      _theDevice.Bll4Device.ClearChipIds();
    }

    /// <summary>Stores the specified chip ids in the device's internal configuration (supersedes actual data carrier chip id).</summary>
    public void SetChipIds( params int[] chipIds )
    {
      // The ids arrive as a params array; a call with no ids passes an empty array to
      // SpecifyChipIds.
      _theDevice.Bll4Device.SpecifyChipIds( chipIds );
    }

    /// <summary>Applies the chip ids in the device's internal configuration (supersedes actual data carrier chip id).</summary>
    public void ApplyChipIds( params int[] chipIds )
    {
      _theDevice.Bll4Device.SpecifyChipIds( chipIds );
    }

    /// <summary>
    /// Returns list of configuration records.
    /// </summary>
    public List<Bll4ConfigRecord> GetConfigRecords()
    {
      // Static Bll4 helpers convert between the device and the record list; SetConfigRecords
      // replaces every record on the device with the given list.
      return Bll4.GetConfigRecordsFromBll4Device( _theDevice.Bll4Device );
    }

    /// <summary>
    /// Sets the foregoing list of configuration records. All configuration records of the device are replaced.
    /// </summary>
    public void SetConfigRecords( List<Bll4ConfigRecord> configRecords )
    {
      Bll4.SetConfigRecordsToBll4Device( _theDevice.Bll4Device, configRecords );
    }

    /// <summary>
    /// Clears the configuration record list.
    /// </summary>
    public void ClearConfigRecords()
    {
      _theDevice.Bll4Device.ClearConfigRecords();
    }
    #endregion  IBll4Configurator implementation

    #region IDataCarrierDeviceBasic: Forwarded Methods

    /// <summary>
    /// The carrier methods from here on pass their arguments straight to the access layer and
    /// return its result, with no checks of their own.
    /// </summary>
    public UInt32 GetId()
    {
      return _bll4DataCarrierAccess.GetId();
    }

    public byte[] SendIsoCommand( byte[] isoCommand )
    {
      return _bll4DataCarrierAccess.SendIsoCommand( isoCommand );
    }

    public Bll4.TransactionCounter ReadTransactionCounter( Bll4.ReadUnit antenna )
    {
      return _bll4DataCarrierAccess.ReadTransactionCounter( antenna );
    }

    public Bll4.OnlineId ReadOnlineId( Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options )
    {
      return _bll4DataCarrierAccess.ReadOnlineId( antenna, options );
    }

    public PhysicalCardDataCollection ReadCardData( Bll4.ReadUnit antenna, Bll4.ReadFlags options )
    {
      return _bll4DataCarrierAccess.ReadCardData( antenna, options );
    }

    public PhysicalCardDataCollection ReadCardData( PhysicalCardDataCollection cardDatas )
    {
      return _bll4DataCarrierAccess.ReadCardData( cardDatas );
    }

    #region IDataCarrierDeviceFree Shadowed Methods

    public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory( UInt32 chipId, UInt64 serialNumber, Bll4.ReadUnit readUnit )
    {
      return _bll4DataCarrierAccess.ReadFreeSpaceDirectory( chipId, serialNumber, readUnit );
    }

    public Bll4.FreeSpaceLayer ReadFreeSpaceLayer( Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry )
    {
      return _bll4DataCarrierAccess.ReadFreeSpaceLayer( directory, directoryEntry );
    }

    /// <summary>
    /// The overloads taking a FreeSpaceDirectory map to the access layer's free-space calls, while
    /// those taking a Bll4.Directory map to its TorvoZo-layer calls, so the directory type chooses
    /// the layer format.
    /// </summary>
    public void WriteLayer( Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData )
    {
      _bll4DataCarrierAccess.WriteFreeSpaceLayer( directory, directoryFlags, layerNumber, expirationDate, layerData );
    }

    public int CreateLayer( Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData )
    {
      return _bll4DataCarrierAccess.CreateFreeSpaceLayer( directory, directoryFlags, expirationDate, layerData );
    }

    public void DeleteLayer( Bll4.FreeSpaceDirectory directory, int layerNumber )
    {
      _bll4DataCarrierAccess.DeleteFreeSpaceLayer( directory, layerNumber );
    }

    #endregion IDataCarrierDeviceFree Shadowed Methods

    #region IDataCarrierDeviceTorvoZo Shadowed Methods

    public Bll4.Directory ReadDirectory( Bll4.ReadUnit antenna )
    {
      return _bll4DataCarrierAccess.ReadDirectory( antenna );
    }

    public Bll4.Layer ReadLayer( Bll4.Directory directory, int layerNumber )
    {
      return _bll4DataCarrierAccess.ReadLayer( directory, layerNumber );
    }

    public void WriteLayer( Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags )
    {
      // The TorvoZo-layer write also carries application and company numbers and write flags,
      // which free-space writes do not take.
      _bll4DataCarrierAccess.WriteTorvoZoLayer( directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags );
    }

    public int CreateLayer( Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags )
    {
      return _bll4DataCarrierAccess.CreateTorvoZoLayer( directory, applicationNumber, companyNumber, layerData, writeFlags );
    }

    public void DeleteLayer( Bll4.Directory directory, int layerNumber )
    {
      _bll4DataCarrierAccess.DeleteTorvoZoLayer( directory, layerNumber );
    }

    public int ReserveLayer( Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags )
    {
      return _bll4DataCarrierAccess.ReserveTorvoZoLayer( directory, fixDataBitsCount, varDataBitsCount, writeFlags );
    }

    public void CancelLayerReservation( Bll4.Directory directory, int layerNumber )
    {
      _bll4DataCarrierAccess.CancelLayerReservation( directory, layerNumber );
    }

    #endregion IDataCarrierDeviceTorvoZo Shadowed Methods

    #endregion IDataCarrierDeviceBasic: Forwarded Methods

    #region internal and static helper methods

    /// <summary>Determines read unit.</summary>
    /// <param name="positions">list of antennas</param>
    /// <returns>built-in and/or external antenna</returns>
    public static Bll4.ReadUnit GetBll4ReadUnit( DataCarrierReadWritePosition[] positions )
    {
      // Null and empty inputs are told apart: null gives ArgumentNullException, an empty array
      // gives ArgumentException.
      if ( positions is null )
      {
        throw new ArgumentNullException( nameof( positions ), "read/write position instance must not be a null instance!" );
      }
      
      if ( positions.Length == 0 )
      {
        throw new ArgumentException( "list of read/write positions must not be an empty list!", nameof( positions ) );
      }

      // Starts at None and ORs in a flag for each antenna found; HasFlag lets one combined
      // position set both. Example: {InternalAntenna, ExternalAntenna} and a single
      // InternalAntenna|ExternalAntenna value both give InternalAntenna|ExternalAntenna, while
      // positions with neither flag leave None.
      Bll4.ReadUnit bll4ReadUnit = Bll4.ReadUnit.None;
      foreach ( DataCarrierReadWritePosition pos in positions )
      {
        if ( pos.HasFlag( DataCarrierReadWritePosition.InternalAntenna ) )
        {
          bll4ReadUnit |= Bll4.ReadUnit.InternalAntenna;
        }

        if ( pos.HasFlag( DataCarrierReadWritePosition.ExternalAntenna ) )  
        {
          bll4ReadUnit |= Bll4.ReadUnit.ExternalAntenna;
        }
      }
      return bll4ReadUnit;
    }

    /// <summary>Determines read flags.</summary>
    /// <param name="readParams">specifying options</param>
    /// <returns>read flags for BLL4.0 interface</returns>
    private static Bll4.ReadFlags GetBll4ReadFlags( DataCarrierReadParams readParams )
    {
      // Thin wrapper over the static factory in Bll4DataCarrierAccess, which gets the whole
      // readParams.
      return Bll4DataCarrierAccess.CreateBll4ReadFlags( readParams );
    }

    /// <summary>Determines technology flags.</summary>
    /// <param name="technology">specifying which technology should be read</param>
    /// <returns>technology flags for BLL4.0 interface</returns>
    private static Bll4.Technology GetBll4Technology( DataCarrierTechnology technology )
    {
      // Thin wrapper over the static technology factory in Bll4DataCarrierAccess.
      return Bll4DataCarrierAccess.CreateBll4TechnologyFlags( technology );
    }
    #endregion internal and static helper methods

    #region  IUpdatable implementation

    public string DeviceSerialNumber
    {
      get
      {
        // The plain serial number from the base class, whereas DeviceId is built from
        // SerialNumberInfo by DeviceHelper.
        return this.SerialNumber; 
      }
    }

    public string DeviceId
    {
      get
      {
        return DeviceHelper.CreateCompleteDeviceSerialNumber( this.SerialNumberInfo );
      }
    }

    public bool IsWirelessConnection()
    {
      // The SD905 link is always reported as not wireless.
      return false;
    }

    /// <summary>
    /// One filter each for bootloader (.b70), application (.o70) and script (.p70) files, given as
    /// display name and wildcard pattern.
    /// </summary>
    public FileFilterCollection CreateFirmwareFileNameFilter()
    {
      // specify file filter for file names
      return new FileFilterCollection() { new FileFilter( "SD905 firmware (LD*.o70)", "LD??????.o70"), 
                                          new FileFilter( "SD905 bootloader (LD*.b70)", "LD??????.b70"),
                                          new FileFilter( "SD905 script (*.p70)", "????????????.p70")
                                        };
    }

    public bool IsFirmwareFileNameCorrect( string fileName )
    {
      // Checks only the file name part, case-insensitive. Examples: LD000001.b70 and LD000001.o70
      // pass, AB000001.o70 fails for lack of the LD prefix, and any name ending in p70 or s28
      // passes with or without a prefix.
      bool isValidFileNameExtension = false;
      
      // check the file extension of file names, "LD*.B70", "LD*.O70", "*.p70", "*.S28"
      string shortFileName = Path.GetFileName( fileName );
      if ( shortFileName.StartsWith( "LD", StringComparison.OrdinalIgnoreCase ) && shortFileName.EndsWith( "b70", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      else if ( shortFileName.StartsWith( "LD", StringComparison.OrdinalIgnoreCase ) && shortFileName.EndsWith( "o70", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      else if ( shortFileName.EndsWith( "p70", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      else if ( shortFileName.EndsWith( "s28", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      return isValidFileNameExtension;
    }
    
    public bool CanHandleFirmwareFile( string fileName )
    {
      // Unlike IsFirmwareFileNameCorrect, no LD prefix is needed; instead p70 scripts depend on
      // the connected bootloader's version.
      bool isValidFileNameExtension = false;
      
      // check the file extension of file names, "*.B70", "*.O70", "*.p70", "*.S28"
      string shortFileName = Path.GetFileName( fileName );
      if ( shortFileName.EndsWith( "b70", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      else if ( shortFileName.EndsWith( "o70", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      else if ( shortFileName.EndsWith( "p70", StringComparison.OrdinalIgnoreCase ) )
      {
        // p70 is only supported in bootloader firmware > 1.0.5
        if ( ( _theDevice.BootloaderVersionInfo != null ) &&
             ( _theDevice.BootloaderVersionInfo.FwVersion >= new Version( 1, 0, 6 ) ) )
        {
          // Example: bootloader 1.0.6 or later accepts a .p70 file, 1.0.5 does not, and missing
          // bootloader info rejects it as well.
          isValidFileNameExtension = true;
        }
      }
      else if ( shortFileName.EndsWith( "s28", StringComparison.OrdinalIgnoreCase ) )
      {
        isValidFileNameExtension = true;
      }
      return isValidFileNameExtension;
    }

    /// <summary>
    /// Collects list ob <see cref="FirmwareUpdate"/> objects. Each firmware update containes file path, file name 
    /// and firmware version to update. Firmware update files types are: *.b70, *.o70 and *.p70
    /// </summary>
    /// <param name="directoryName">directory containing update files</param>
    /// <param name="searchOption">recursively search combined with wildcards</param>
    /// <returns>collection of <see cref="FirmwareUpdate"/> objects</returns>
    /// <exception cref="ArgumentNullException">if parameter directoryName is null</exception>
    /// <exception cref="ArgumentException">if parameter directoryName does not exist</exception>
    public Collection<FirmwareUpdate> CollectFirmwareUpdate( string directoryName, SearchOption searchOption )
    {
      // An empty name is reported as ArgumentNullException just like null; a directory that does
      // not exist gives ArgumentException whose message is the parameter name.
      if ( string.IsNullOrEmpty( directoryName ) )
      {
        throw new ArgumentNullException( nameof( directoryName ) );
      }
      if ( !Directory.Exists( directoryName ) )
      {
        throw new ArgumentException( nameof( directoryName ) );
      }

      Collection<FirmwareUpdate> updates = new Collection<FirmwareUpdate>();
      Collection<FirmwareUpdate> bootFirmwareUpdate = new Collection<FirmwareUpdate>();
      // even if SD905 Generic-1.0.9 and SD905 SIN V11-1.0.3 have same version number, ignore generic package and allow installation of SIN V11 package.
      if ( _theDevice.BootloaderVersionInfo != null )
      {
        Version sin11ilVer = _theDevice.BootloaderVersionInfo.FwVersion;
        // The minor part is raised by 9 before the bootloader search. Example: bootloader 1.0.3 is
        // passed on as 1.9.3; without bootloader info no boot files are collected.
        sin11ilVer = new Version( sin11ilVer.Major, sin11ilVer.Minor + 9, sin11ilVer.Build );
        bootFirmwareUpdate = DeviceHelper.CollectFirmwareUpdate( "SD905 Boot", "LD", "??????", ".b70", directoryName, searchOption, sin11ilVer );
      }
      Collection<FirmwareUpdate> appFirmwareUpdate = new Collection<FirmwareUpdate>();
      if ( _theDevice.ApplicationVersionInfo != null )
      {
        Version appVer = _theDevice.ApplicationVersionInfo.FwVersion;
        // The application version is passed on as reported; without application info the
        // application list stays empty.
        appFirmwareUpdate = DeviceHelper.CollectFirmwareUpdate( "SD905 Appl", "LD", "??????", ".o70", directoryName, searchOption, appVer );
      }
      Collection<FirmwareUpdate> scriptFirmwareUpdate = new Collection<FirmwareUpdate>();
      // only bootloaders with a version >= 1.0.6 support the ability to upload scripts
      if ( ( _theDevice.BootloaderVersionInfo != null ) && ( _theDevice.BootloaderVersionInfo.FwVersion >= new Version( 1, 0, 6 ) ) )
      {
        // if no script is present, take version 0.0.0 to always update the script
        Version scriptVer = new Version( 0, 0, 0 );
        // Script files are searched only for bootloaders 1.0.6 or later; with no script info the
        // version stays 0.0.0, so any script found is compared against that.
        if ( _theDevice.ScriptPackageVersionInfo != null )
        {
          scriptVer = _theDevice.ScriptPackageVersionInfo.PackageVersion;
        }
        scriptFirmwareUpdate = DeviceHelper.CollectFirmwareUpdate( "SD905 Script", "??????", "??????", ".p70", directoryName, searchOption, scriptVer );
      }
      
      // copy boot file element entries first
      foreach ( FirmwareUpdate fwUpdate in bootFirmwareUpdate )
      {
        // The result lists boot files first, then application files, then scripts, each group in
        // the order its search returned.
        updates.Add( fwUpdate );
      }
      // copy application file element entries second
      foreach ( FirmwareUpdate fwUpdate in appFirmwareUpdate )
      {
        updates.Add( fwUpdate );
      }
      // copy script file element entries third
      foreach ( FirmwareUpdate fwUpdate in scriptFirmwareUpdate )
      {
        updates.Add( fwUpdate );
      }
      return updates;
    }
    
    public Collection<FirmwareUpdate> CheckFirmwareUpdate( string directory )
    {
      // Defaults to searching all subdirectories and not using the directory version.
      return CheckFirmwareUpdate( directory, SearchOption.AllDirectories, false );
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate( string directory, SearchOption searchOption)
    {
      return CheckFirmwareUpdate( directory, searchOption, false );
    }

    public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
    {
      // read update files from hard drive...
      Collection<FirmwareUpdate> updateFilesFound = CollectFirmwareUpdate( directory, searchOption );

      // ...now filter the actual update files from all found update files
      FirmwareUpdate bootFirmwareUpdate = TicketReaderFamilyDeviceSO.FilterFirmwareUpdateBll4( updateFilesFound, "b70", useDirectoryVersion );
      // Boot and application candidates are filtered from the found list by extension, and the
      // script candidate with the device's current script package info, which may be null.
      FirmwareUpdate applicationFirmwareUpdate = TicketReaderFamilyDeviceSO.FilterFirmwareUpdateBll4( updateFilesFound, "o70", useDirectoryVersion );
      FirmwareUpdate scriptPackageToUpdate = TicketReaderFamilyDeviceSO.FilterFirmwareUpdateBll4( updateFilesFound,
        _theDevice.ScriptPackageVersionInfo, useDirectoryVersion );

      ApplicationVersionInfo applicationVersionInfo = _theDevice.ApplicationVersionInfo;
      ScriptPackageVersionInfo scriptPackageVersionInfo = _theDevice.ScriptPackageVersionInfo;
      // The final selection is made by the Bll4Device from the current application and script
      // versions, the three candidates and the full list of found files.
      return _theDevice.Bll4Device.FilterFirmwareUpdatesSd80x( applicationVersionInfo, scriptPackageVersionInfo,
        bootFirmwareUpdate, applicationFirmwareUpdate, scriptPackageToUpdate, updateFilesFound );
    }
    private FirmwareHexFile LoadHexFile( string fileName )
    {
      // Argument and existence checks run outside the try, so they raise ArgumentNullException or
      // FileNotFoundException directly rather than a DeviceException.
      if ( string.IsNullOrEmpty( fileName ) )
      {
        throw new ArgumentNullException( nameof( fileName ) );
      }

      if ( !File.Exists( fileName ) )
      {
        throw new FileNotFoundException( "firmware file not found", fileName );
      }

      try
      {
        // Any error while parsing the file is traced and then turned into DeviceException
        // FirmwareDownloadFailed, keeping the cause as inner exception.
        return new FirmwareHexFile( fileName );
      }
      catch ( Exception ex )
      {
        Trace.WriteException( "Error interpreting firmware file: '" + fileName + "'", ex, TraceGroup, "CDL" );
        throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
      }
    }

    /// <summary>
    /// Disconnects and reconnects the communication links.
    /// </summary>
    protected virtual void ReconnectForDownload()
    {
      // After disconnecting and a 500 ms pause, up to 20 connect attempts are made, with 500 ms
      // after each DeviceException; the 20th failure is rethrown. Worst case that is about 10.5 s
      // of sleeping plus connect time. Exceptions other than DeviceException leave at once.
      _theDevice.Disconnect();
      Thread.Sleep( 500 );
      for ( int retry = 20; retry > 0; retry-- )
      {
        try
        {
          _theDevice.ConnectImpl();
        }
        catch ( DeviceException )
        {
          Thread.Sleep( 500 );
          if ( retry <= 1 )
          {
            throw;
          }
          continue;
        }
        break;
      }
    }

    private void SendFirmware( FirmwareHexFile hexData, int packageSize = 0x80 )
    {
      OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Download, 0 ) );
      int lastPercent = -1;
      // Walks the image from StartAddress to EndAddress in packages of packageSize bytes (128 by
      // default); when EndAddress equals StartAddress no data is sent.
      for ( int position = hexData.StartAddress; position < hexData.EndAddress; position += packageSize )
      {
        bool done = false;
        int nRetry = 3;
        // The last package is cut to what is left. Example: start 0x1000, end 0x1150 gives
        // packages of 128, 128 and 80 bytes at 0x1000, 0x1080 and 0x1100.
        int dataSize = ( ( position + packageSize ) > hexData.EndAddress ) ? ( hexData.EndAddress - position ) : packageSize;
        do
        {
          try
          {
            nRetry--;
            // Each package gets up to three attempts: nRetry drops before each try, and the
            // failure that leaves it at 0 is rethrown.
            _theDevice.LoadBootData( hexData.Buffer, position, dataSize );
            done = true;
            // Percent is measured at the start of the package just sent, rounded with decimal
            // Math.Round (midpoint to even). In the example above the reports are 0, 38 and 76;
            // the 100 report comes from UpdateFirmwareImpl.
            int percent = Convert.ToInt32( Math.Round( Convert.ToDecimal( position - hexData.StartAddress ) / Convert.ToDecimal( hexData.EndAddress - hexData.StartAddress ) * 100, 0 ) );
            // An event is raised only when the rounded percent changes, so small packages on a
            // large image do not repeat the same value.
            if ( percent != lastPercent )
            {
              lastPercent = percent;
              OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Download, lastPercent ) );
            }
          }
          catch
          {
            if ( nRetry <= 0 )
            {
              throw;
            }
          }
        } while ( ! done );
      }
    }

    /// <summary>
    /// Updates the firmware of the device with the specified firmware file.
    /// </summary>
    /// <param name="firmwareUpdate">firmware file</param>
    public void UpdateFirmware( FirmwareUpdate firmwareUpdate )
    {
      if ( firmwareUpdate == null )
      {
        throw new ArgumentNullException( nameof( firmwareUpdate ) );
      }
      // A null update is rejected here, because only its FullFileName is passed on.
      UpdateFirmwareImpl( firmwareUpdate.FullFileName );
    }

    public void UpdateFirmware( string fileName, int subDeviceId )
    {
      UpdateFirmwareImpl( fileName );
    }

    public void UpdateFirmware( string fileName )
    {
      UpdateFirmwareImpl( fileName );
    }
    
    private void UpdateFirmwareImpl( string fileName )
    {
      // Null, empty or missing files and names rejected by either name check all fail before the
      // device is touched or the lock is taken.
      if (string.IsNullOrEmpty(fileName))
      {
        throw new ArgumentNullException(nameof(fileName));
      }
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException("firmware file not found", fileName);
      }
      if ( !IsFirmwareFileNameCorrect( fileName ) )
      {
        throw new DeviceException( DeviceErrorCode.FirmwareDownloadInvalidFileName );
      }
      if ( !CanHandleFirmwareFile( fileName ) )
      {
        throw new DeviceException( DeviceErrorCode.FirmwareDownloadInvalidFileName );
      }
      TorvoZo.Common.Trace.Trace.Write( "TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() entered", TraceLevel.Verbose, TraceGroup, "CDL" );

      DeviceHelper.TraceDeviceVersionInfo( _theDevice, TraceLevel.Info, TraceGroup, "CDL" );
      Trace.Write( "Applying firmware file " + Path.GetFileName( fileName ), TraceLevel.Info, TraceGroup, "CDL" );

      // The whole boot sequence runs under the device's Synchronizer, so other work that locks on
      // it cannot run on the device in between.
      lock ( _theDevice.Synchronizer )
      {
        try
        {
          // The hex file is loaded before the device enters boot mode, so a file that cannot be
          // parsed fails while the device is still running normally.
          OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Enter, 10 ) );
          FirmwareHexFile hexData = LoadHexFile( fileName );
          try
          {
            // Errors from this first EnterBoot are ignored; the reconnect and the second EnterBoot
            // that follow decide whether boot mode was reached.
            _theDevice.EnterBoot();
          }
          catch ( Exception )
          {
          }

          try
          {
            // The link is dropped and rebuilt so that the device can be reached again after the
            // boot switch.
            ReconnectForDownload();
            Thread.Sleep( 100 );
          }
          catch ( Exception ex )
          {
            Trace.WriteException( "Reconnect error during firmware update!", ex, TraceGroup, "CDL" );
            throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
          }

          try
          {
            // EnterBoot is sent again on the new connection, then new version info is requested
            // for the application; any failure aborts as FirmwareDownloadFailed.
            _theDevice.EnterBoot();
            Thread.Sleep( 100 );
            _theDevice.GetNewVersionInfo( Bll4.NewVersionRequest.Application );
          }
          catch ( Exception ex )
          {
            Trace.WriteException( "Error during second 'EnterBoot' of firmware update!", ex, TraceGroup, "CDL" );
            throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
          }

          OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Enter, 100 ) );
          try
          {
            OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Download, 0 ) );
            // The send itself retries each package; a failure that remains is traced and wrapped
            // as FirmwareDownloadFailed, and the finally block still reports 100 percent.
            SendFirmware( hexData );
          }
          catch ( Exception ex )
          {
            Trace.WriteException( "Error during firmware update!", ex, TraceGroup, "CDL" );
            throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
          }
          finally
          {
            OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Download, 100 ) );
          }

          try
          {
            // Leaving boot mode comes before the final reconnect; a failure here aborts the update
            // as FirmwareDownloadFailed.
            _theDevice.ExitBoot();
            Thread.Sleep( 100 );
          }
          catch ( Exception ex )
          {
            Trace.WriteException( "Error during 'ExitBoot' of firmware update!", ex, TraceGroup, "CDL" );
            throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
          }

          try
          {
            OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Reconnect, 0 ) );
            // After reconnecting, the connect handling is rerun and the active config reapplied,
            // so the restarted device gets its permission table and chip ids again.
            ReconnectForDownload();
            Thread.Sleep( 100 );
            OnDeviceConnected();
            DeviceConfig activeConfig = ActiveConfig;
            if ( activeConfig is not null )
            {
              ApplyConfig( activeConfig );
            }
          }
          catch ( Exception ex )
          {
            Trace.WriteException( "Error during reconnect after firmware update!", ex, TraceGroup, "CDL" );
            throw new DeviceException( DeviceErrorCode.FirmwareDownloadFailed, ex );
          }
          finally
          {
            OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Reconnect, 100 ) );
          }
        }
        finally
        {
          // The Exit event is raised whether the update succeeded or failed.
          OnNotifySent( new DownloadNotifyEventArgs( this, DownloadNotifyEventArgs.State.Exit, 100 ) );
          Thread.Sleep( 100 );
        }
        // Reached only when every step succeeded; the device state is taken from the device, the
        // power state set to Online and the busy state to Idle.
        SetDeviceState( _theDevice.DeviceState );
        SetPowerState( PowerState.Online );
        SetDeviceBusyState( DeviceBusyState.Idle );

        // With RaisePowerStateChangedEventAfterFirmwareUpdate set, the power state is dropped to
        // OffOrOffline and raised to Online again 100 ms later.
        if ( ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate == true )
        {
          SetPowerState( TorvoZo.Oss.Devices.PowerState.OffOrOffline );
          Thread.Sleep( 100 );
          SetPowerState( TorvoZo.Oss.Devices.PowerState.Online );
        }
      }
      Trace.Write( "Firmware update OK!", TraceLevel.Info, TraceGroup, "CDL" );
      DeviceHelper.TraceDeviceVersionInfo( _theDevice, TraceLevel.Info, TraceGroup, "CDL" );
      TorvoZo.Common.Trace.Trace.Write( "TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() finished", TraceLevel.Verbose, TraceGroup, "CDL" );
    }

    #endregion  IUpdatable implementation
  }
}
