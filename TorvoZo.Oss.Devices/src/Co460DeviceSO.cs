/*
 * Wraps a Co460 coding device as a device service object that prints, codes, erases, reads and
 * positions tickets. Constructors build the underlying device from a communication channel or a
 * config and subscribe to its async and warning events, and Dispose detaches and disposes it
 * again. The connect, initialize and apply-config overrides send set-up commands (clock, input
 * modes, printer, BLL4, keycard stacker, shutter, self check, optional clean out, device
 * configuration), skipping them while the device is in download state. Capabilities are derived
 * from the utilisation bit mask read from the device. Async card messages are mapped to ticket
 * positions, put into blocking queues under per-queue lock objects when those queues exist, and
 * raised as ticket inserted or removed events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// This class represents a ticket printer / coder
  /// </summary>
  public partial class Co460DeviceSO : DeviceSO
                             , ICo460Extension
                             , IDataCarrierReader
                             , IDataCarrierWriter
                             , ITicketPrinter
                             , ITicketPrinterDevice
                             , ITicketEraser
                             , ITicketPositioner
                             , ITicketProducer
                             , ITicketPrinter2
                             , ITicketProducer2
                             , ITicketTransporter
                             , ICleanable
                             , IUpdatable
                             , IDrawer
                             , IBll4Configurator
                             , IRFIDReader 
  {
    /// <summary>
    /// The wrapped device through which every command is sent; Dispose sets it to null after
    /// detaching its events.
    /// </summary>
    private Co460 _theDevice;
    /// <summary>
    /// Built from the device's Bll4Device cast to Bll4; the communication constructor builds it
    /// once, and BaseDeviceConnect builds it again after every Connect.
    /// </summary>
    private Bll4DataCarrierAccess _bll4DataCarrierAccess;
    /// <summary>
    /// Null until the first keycard stacker poll, so the first reading is stored without raising an
    /// inserted or removed event.
    /// </summary>
    private bool? _keycardStackerTrayEmpty;
    /// <summary>
    /// Receives card read messages from the async handler, which enqueues only while this field is
    /// non-null and holds _readResponseQueueSynchronizer.
    /// </summary>
    private BlockingQueue<object> _readResponseQueue;
    /// <summary>
    /// Receives ticket inserted args from the async handler, which enqueues only while this field
    /// is non-null and holds _cardInsertedQueueSynchronizer.
    /// </summary>
    private BlockingQueue<TicketInsertedEventArgs> _cardInsertedQueue;
    /// <summary>
    /// Receives ticket removed args from the async handler, which enqueues only while this field is
    /// non-null and holds _cardRemovedQueueSynchronizer.
    /// </summary>
    private BlockingQueue<TicketRemovedEventArgs> _cardRemovedQueue;
    /// <summary>
    /// Cached ticket positions; OnDeviceConnected and the reconfigure path of OnDeviceInitialized
    /// clear it so positions are fetched again.
    /// </summary>
    private TicketPosition[] _availablePositionsCache;
    /// <summary>
    /// Shared production state; EraseTicket reads StartCommandDone and CurrentPosition from it and
    /// writes EraseParams, CurrentPosition and StartCommandDone back.
    /// </summary>
    private Co460ProductionContext _productionContext;
    /// <summary>
    /// Each synchronizer is a lock object for the field of the same name; the async handler locks
    /// the three queue synchronizers around its enqueue calls.
    /// </summary>
    private Synchronizer _readResponseQueueSynchronizer = new Synchronizer();
    private Synchronizer _cardInsertedQueueSynchronizer = new Synchronizer();
    private Synchronizer _cardRemovedQueueSynchronizer = new Synchronizer();
    private Synchronizer _availablePositionsCacheSynchronizer = new Synchronizer();
    private Synchronizer _productionContextSynchronizer = new Synchronizer();

    /// <summary>
    /// default ctor
    /// </summary>
    protected Co460DeviceSO() : base()
    {
    }

    /// <summary>
    /// </summary>
    /// <param name="comm">the underlying communication encapsulation</param>
    public Co460DeviceSO(Communication comm) : base()
    { 
      // Rejects a null channel before any device object is created.
      if (comm == null)
        throw new ArgumentNullException("comm");

      // Builds the device, then the BLL4 access from its Bll4Device; both subscriptions made here
      // are undone in Dispose.
      _theDevice = new Co460(comm);
      _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess((Bll4)_theDevice.Bll4Device);
      _theDevice.AsyncMessage += BaseDevice_AsyncMessageReceived;
      _theDevice.WarningMessageReceived += BaseDevice_WarningMessageReceived;
    }

   /// <summary>
   /// Unlike the communication constructor this one does not build _bll4DataCarrierAccess; that
   /// happens first in BaseDeviceConnect.
   /// </summary>
   public Co460DeviceSO(DeviceConfig config)
   { 
      if (config == null)
        throw new ArgumentNullException("config");

      _theDevice = new Co460(config);
      _theDevice.AsyncMessage += BaseDevice_AsyncMessageReceived;
      _theDevice.WarningMessageReceived += BaseDevice_WarningMessageReceived;
    }


    /// <summary>
    /// Forwards firmware download progress as a Download notification carrying the percentage done.
    /// </summary>
    void BaseDevice_FirmwareUpdateChanged(object sender, FirmwareUpdateChangedEventArgs args)
    {
      double p = args.PercentageDone;
      OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, p));
    }

    /// <summary>
    /// Overriden to dispose and destroy the underllying communication object
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // The finally block makes base.Dispose run even when Shutdown or the device's own Dispose
      // throws.
      try
      {
        // The Disposed check makes a second call skip the device teardown and go straight to
        // base.Dispose.
        if (!Disposed)
        {
          if (disposing)
          {
            // Shutdown runs while the device is still attached and its handlers are still
            // subscribed.
            Shutdown();
            if(_theDevice != null)
            {
              // Detaches both handlers so the device being disposed holds no reference back to
              // this object.
              _theDevice.AsyncMessage -= BaseDevice_AsyncMessageReceived;
              _theDevice.WarningMessageReceived -= BaseDevice_WarningMessageReceived;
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

    /// <summary>
    /// </summary>
    protected override BaseDevice BaseDevice
    {
      get
      {
        // Hands the Co460 to the base class as the device it works on.
        return _theDevice;
      }
    }

    private Co460Config MyActiveConfig
    {
      // The cast throws if ActiveConfig is not a Co460Config; ApplyConfig accepts only that type.
      get{ return (Co460Config)ActiveConfig; }
    }
       
    /// <summary>
    /// </summary>
    protected override void OnDeviceDisconnecting()
    {
      Trace.Write("Co460DeviceSO.OnDeviceDisconnecting() entered",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");

      base.OnDeviceDisconnecting();

      Trace.Write("Co460DeviceSO.OnDeviceDisconnecting() finished",
                   TraceLevel.Verbose, 
                   "Co460", 
                   "CDL");
    }

    /// <summary>
    /// </summary>
    protected override void OnDeviceConnected()
    { 
      Trace.Write("Co460DeviceSO.OnDeviceConnected() entered",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");

      // The base handling runs first, then the positions cache is cleared so positions are fetched
      // again for this connection.
      base.OnDeviceConnected();
            
      // clear availables ticket position cache
      ClearAvailableTicketPositionsCache();

      // if we are in download mode we must not execute further
      // configuring commands
      if(_theDevice.DeviceState != DeviceState.Download)
      {
        // get the component status
        if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
        {
          // Component info is read only when verbose tracing is active, so normal connects skip
          // this extra device query.
          Collection<Co460.ComponentInfo> infos = _theDevice.GetComponentInfo();

          // Joins all component infos into one trace line, each followed by " / ".
          StringBuilder infosBuilder = new StringBuilder();
          foreach (Co460.ComponentInfo info in infos)
          {
            infosBuilder.Append(info.ToString());
            infosBuilder.Append(" / ");
          }

          Trace.Write("Co460.GetComponentInfo() - " + infosBuilder.ToString(),
                      TraceLevel.Verbose,
                      "Co460",
                      "CDL");
        }

        // set the new date and time
        _theDevice.SetDateTime(DateTime.Now);

        // set the new input modes
        byte[] di = new byte[4];

        // The first two bytes select the transport-timeout input mode and the last two the 10 ms
        // debounce keyboard mode; SetInputMode takes all four in this order.
        di[0] = (byte)Co460.InputMode.InputTransportTimeout;
        di[1] = (byte)Co460.InputMode.InputTransportTimeout;
        di[2] = (byte)Co460.UserKbMode.Debounce10ms;
        di[3] = (byte)Co460.UserKbMode.Debounce10ms;

        // Clock, input modes, printer, BLL4 and stacker are set up in this order on every connect
        // outside download state.
        _theDevice.SetInputMode(di);

        // init the printer (strobe resistor)
        _theDevice.InitPrinter();
        

        // Initialize the BLL4 interface, i.e. transmit the current BLL4 actuality flags
        // to the device and determine remaining BLL4 station tickets.
        _theDevice.InitBll4();

        // The keycard stacker is set up after BLL4, before any clean out moves tickets.
        _theDevice.InitKeycardStacker();

        // Read once after the set-up commands; the clean out choices below all come from it.
        Co460Config config = MyActiveConfig;

        // in 'reconnectMode' we eject all ticket which may be left 
        // within the coding devices transporter system
        if( config.CleanOutOnReconnect)
        {
          // determine eject position
          TicketPosition ejectPosition = config.CleanOutOnReconnectEjectPosition;

         
          // clean out only main ticket path
          if (config.CleanOutOnReconnectOptions == Co460Config.CleanOutOptions.MainTicketPathOnly)
          {
            // MainTicketPathOnly discards only the ticket in the main path, to the configured
            // eject position.
            Trace.Write("Co460DeviceSO.OnDeviceConnected(): discarding ticket now", 
                         TraceLevel.Info, 
                         "Co460", 
                         "CDL");

            // Discards to the configured clean out eject position with the flag set to true.
            DiscardTicket(ejectPosition, true);
          }
          // clean out all tray positions 
          else
          {
            // Any other clean out option discards tickets from all tray positions as well.
            Trace.Write("Co460DeviceSO.OnDeviceConnected(): discarding all tickets now", 
                         TraceLevel.Info, 
                         "Co460",
                         "CDL");

            DiscardAllTickets(ejectPosition, true);
          }
        }
      }

      // Also traced when download state skipped every set-up step.
      Trace.Write("Co460DeviceSO.OnDeviceConnected() finished",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");
    }

    /// <summary>
    /// </summary>
    protected override void OnDeviceInitialized()
    {
      // Base initialization first; shutter and self check run only outside download state.
      base.OnDeviceInitialized();

      // if we are in download mode we must not execute further
      // configuring commands
      if(_theDevice.DeviceState != DeviceState.Download)
      {      
        // set the shutter configuration
        Co460Config config = MyActiveConfig;
  
        // PermanentOpen opens the shutter; every other shutter behavior closes it.
        if(config.ShutterBehavior == Co460Config.ShutterState.PermanentOpen)
        {
          _theDevice.OpenShutter();
        }
        else
        {
          _theDevice.CloseShutter();
        }

        // hardware self check
        UInt32 hwSelfCheckResult = _theDevice.SelfCheck();

        // Zero means the self check passed; a non-zero result is reinterpreted as UtilisationBits
        // only so ToString can name the set flags in the warning.
        if(hwSelfCheckResult != 0)
        { 
          Co460.UtilisationBits utilisation = (Co460.UtilisationBits)hwSelfCheckResult;
          
          Trace.Write("Co460DeviceSO.OnDeviceInitialized() - hardware self check error: " + utilisation.ToString(),
                      TraceLevel.Warning,
                      "Co460",
                      "CDL");

          // Without ReconfigureOnInitialize a failed self check only logs the warning and
          // initialization continues.
          if(config.ReconfigureOnInitialize == true)
          { 
            // clear the devices capabilities cache - new ones must be fetched
            ClearCapabilitiesCache();

            // clear the printer capabilities cache - new ones must be fetched
            ClearAvailableTicketPositionsCache();

            // reconfigure the coder and continue otherwise
            _theDevice.Reconfigure();

            // Both caches are cleared before Reconfigure so the next reads fetch capabilities and
            // positions matching the reconfigured device.
            Trace.Write("Co460DeviceSO.OnDeviceInitialized() - hardware self check - reconfigure done!",
                        TraceLevel.Verbose,
                        "Co460",
                        "CDL");
          }
        }
        else
        {
          // Both branches only trace; no device command is sent when the self check passed.
          if (config.ReconfigureOnInitialize == true)
          {
            Trace.Write("Co460DeviceSO.OnDeviceInitialized() - hardware self check ok - no reconfigure necessary!",
                        TraceLevel.Verbose,
                        "Co460",
                        "CDL");
          }
          else
          {
            Trace.Write("Co460DeviceSO.OnDeviceInitialized() - hardware self check ok!",
                        TraceLevel.Verbose,
                        "Co460",
                        "CDL");
          }
        }
      }
    }

    /// <summary>
    /// </summary>
    protected override void OnDeviceConnectFinished()
    {
      base.OnDeviceConnectFinished();

      // Stacker incidents are handled after the base finish on connect, but before the base finish
      // on disconnect.
      HandleKeycardStackerIncidents();
    }

    /// <summary>
    /// </summary>
    protected override void OnDeviceDisconnectFinished()
    {
      HandleKeycardStackerIncidents();

      base.OnDeviceDisconnectFinished();
    }

    /// <summary>
    /// Indicates whether the specified Communication object matches the underlying devices
    /// Communication type
    /// </summary>
    public override bool IsValidDeviceComm(Communication comm)
    {
      // Uses "is", so types derived from either protocol are accepted too; every other channel
      // type is rejected.
      if (comm is TorvoZoUsbDeviceProtocol)
        return true;

      if (comm is TorvoZoSecurityProtocol)
        return true;

      return false;
    }

    /// <summary>
    /// Overidden to provide a device specific check of the physical connection 
    /// status.
    /// </summary>
    protected override bool BaseDeviceIsAlive()
    {
      // Starts false and any exception is swallowed, so a failed query reports the device as not
      // alive rather than throwing.
      bool isAlive = false;

      try
      {
        // With a keycard stacker, the card position query serves as the alive check and also
        // refreshes the tray state, which can raise inserted or removed events.
        if (_theDevice.KeycardStackerDevice != null)
        {
          Co460.CardPositions cardPositions = _theDevice.GetCardPositions();
          // Tray1 holding NoCard counts as empty.
          this.KeycardStackerTrayEmpty = (cardPositions.Tray1 == Co460.CardType.NoCard);
          isAlive = true;
        }

        else
        {
          // Without a stacker, the device's own IsAlive answer is used.
          isAlive = _theDevice.IsAlive();
        }
      }
      catch (Exception)
      {
      }

      return isAlive;
    }

    /// <summary>
    /// Raises events only on a change after the first value: null to false stores silently, false
    /// to true raises TicketRemoved at Tray1, true to false raises TicketInserted at Tray1.
    /// </summary>
    private bool? KeycardStackerTrayEmpty
    {
      get
      {
        return _keycardStackerTrayEmpty;
      }
      set
      {
        // Equal values, including repeated polls of the same state, change nothing.
        if (_keycardStackerTrayEmpty != value)
        {
          // initial assignment
          if (!_keycardStackerTrayEmpty.HasValue)
            _keycardStackerTrayEmpty = value;

          // keycardtray state changed since last assignment
          else
          {
            // The new value is stored before the event is raised, so handlers reading the property
            // see the new state.
            _keycardStackerTrayEmpty = value;

            // Setting null from a known state stores null without raising any event.
            if (_keycardStackerTrayEmpty.HasValue)
            {
              // tray empty -> card was removed
              if (this._keycardStackerTrayEmpty.Value)
                OnTicketRemoved(new TicketRemovedEventArgs(TicketPosition.Tray1));
              // tray not empty-> card was installed
              else
                OnTicketInserted(new TicketInsertedEventArgs(TicketPosition.Tray1));
            }
          }
        }
      }
    }
    /// <summary>
    /// Overriden to provide a device specific connection to the underlying 
    /// ticket printer/coder.
    /// </summary>
    protected override void BaseDeviceConnect()
    {
      // Connects the device, then rebuilds the BLL4 access so it wraps the Bll4Device of this
      // connection.
      Trace.Write("Co460DeviceSO.BaseDeviceConnect() entered",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");
      
            
      _theDevice.Connect();
      // Must follow Connect, since it takes the Bll4Device the device holds after connecting.
      _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess((Bll4)_theDevice.Bll4Device);

      Trace.Write("Co460DeviceSO.BaseDeviceConnect() finished",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");
    }

    /// <summary>
    /// overriden to apply a Co460Config configuration
    /// </summary>
    /// <param name="config">The configuration object which will be applied to the underlying device</param>
    protected override void ApplyConfig(DeviceConfig config)
    {
      // A null config throws ArgumentNullException and any type other than Co460Config throws
      // ArgumentException, before anything is traced or sent.
      if (config == null)
        throw new ArgumentNullException("config", "config must not be a null instance");

      Co460Config co460Config = config as Co460Config;

      if (co460Config == null)
        throw new ArgumentException("Specified configuration must be of type Co460Config", "config");

      Trace.Write("Co460DeviceSO.ApplyConfig() entered",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");

      // if we are in download mode we must not execute further
      // configuring commands
      if(_theDevice.DeviceState == DeviceState.Download)
      {
        // In download state only a warning is traced and the method returns without calling
        // base.ApplyConfig or tracing "finished".
        Trace.Write("Co460DeviceSO.ApplyConfig() is in boot kernel mode!",
                     TraceLevel.Warning, 
                     "Co460",
                     "CDL");
        return;
      }
      else
      {
        // Every exception inside is traced with the method name and rethrown with its original
        // stack.
        try
        {
          // apply base device configuration
          base.ApplyConfig(config);
  
          // get the current configuration
          Co460.Configuration devCfg = _theDevice.GetConfiguration();
  
          // apply the configuration members
          devCfg.Co460ConfigType = Co460.Co460ConfigType.OEMCoder;
          // Starts from zero so option bits from the device's previous configuration are dropped;
          // high speed eject then sets bit 0.
          devCfg.TransportOptions = 0;
  
          if(co460Config.HighSpeedEject == true)
          {
            devCfg.TransportOptions |=  (byte)(1);
          }  
  
          // Auto rotate overrides the type to ParkCoder and clears TransportOptions again, so a
          // high speed eject bit set above is dropped; the type must be set before the options.
          if (co460Config.AutoRotateImprint == true)
          {
            // please note that the following parameters must be set
            // in this order!!!! first ConfigType !, then TransportOptions
            devCfg.Co460ConfigType = Co460.Co460ConfigType.ParkCoder;
            devCfg.TransportOptions = 0;
          }
  
          // The barcode filter is rebuilt from None, so only the two flags the config enables stay
          // set.
          devCfg.BarcodeFilter = Co460.BarcodeFilter.None;
          
          if(co460Config.IgnoreFixedBarcodeLength == true)
          { 
            devCfg.BarcodeFilter |= Co460.BarcodeFilter.IgnoreFixedBarcodeLength;
          }
          
          if(co460Config.UseInfraredLed == true)
          { 
            devCfg.BarcodeFilter |= Co460.BarcodeFilter.UseInfrared;
          }
  
          // The three fixed barcode lengths are copied unchanged from the config.
          devCfg.BarcodeFixlen1 = co460Config.BarcodeFixLength1;
          devCfg.BarcodeFixlen2 = co460Config.BarcodeFixLength2;
          devCfg.BarcodeFixlen3 = co460Config.BarcodeFixLength3;
  
          // Ejection direction follows the clean out eject position: Retract gives 1 (backward)
          // and every other position gives 0 (forward).
          TicketPosition ejectPosition = co460Config.CleanOutOnReconnectEjectPosition;
  
          if(ejectPosition == TicketPosition.Retract)
          {
            devCfg.EjectionDirection = 1;  // 0 ... forward, 1 ... backward
          }
          else
          {
            devCfg.EjectionDirection = 0;
          }
  
          // Cleared so the written configuration blocks nothing.
          devCfg.BlockingFlags= 0; // no blocking
          
          // set configuration to device
          _theDevice.SetConfiguration(devCfg);

          // The whole configuration is written in one SetConfiguration call after all members are
          // set.
          Trace.Write("Co460DeviceSO.ApplyConfig() - new configuration applied: " + devCfg.ToString(),
                      TraceLevel.Verbose,
                      "Co460",
                      "CDL");

          // Component infos are logged one per trace line, only when verbose tracing is active.
          if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
          {
            // log the current device configuration
            Collection<Co460.ComponentInfo> infos = _theDevice.GetComponentInfo();

            foreach (Co460.ComponentInfo info in infos)
            {
              Trace.Write("Co460.GetComponentInfo() - " + info.ToString(),
                          TraceLevel.Verbose,
                          "Co460",
                          "CDL");
            }
          }

          // SwatchReader and KeycardReader are the flags CreateDeviceCapabilities sets from the
          // external and internal BLL antenna bits.
          DeviceCapabilities deviceCapabilities = this.Capabilities;

          if (((deviceCapabilities.Equipment & DeviceEquipment.SwatchReader) != 0) || ((deviceCapabilities.Equipment & DeviceEquipment.KeycardReader) != 0))
          {
            // if the connected Co460 is equipped with a BLL4 module but it is not attached,
            // the coding device firmware does not think it's equipped with BLL4. If the BLL4
            // module is later attached this can cause errors. So, we issue a command to the
            // BLL4 module here to make the Co460 firmware believe that the module is
            // attached.
            try
            {
              // 11 ... BLL4 device
              _theDevice.GetSubDeviceVersionString(11);

              // The permission table, chip ids and config records are checked only after the BLL4
              // version query succeeded, in this order.
              DeviceHelper.CheckAndUpdatePermissionTable(co460Config, _theDevice.Bll4Device, _theDevice.SerialNumber, "Co460");
              DeviceHelper.CheckAndUpdateChipIdCollection(co460Config, _theDevice.Bll4Device, "Co460");
              DeviceHelper.CheckAndUpdateConfigRecordCollection(co460Config, _theDevice.Bll4Device, "Co460");
            }
            catch (Co460MechanicException ex)
            {
              // The KEY internal and external error codes are downgraded to a warning so
              // ApplyConfig completes; any other mechanic error is rethrown to the outer catch.
              if ((ex.MechanicErrorCode == Co460.Error.KEY_INTERNAL_ERROR) || (ex.MechanicErrorCode == Co460.Error.KEY_EXTERNAL_ERROR))
              {
                Trace.Write("Co460DeviceSO.ApplyConfig() - Warning: There is a BLL4 module configured but it is not reachable. Consider a reconfiguration of the coding device!",
                            TraceLevel.Warning,
                            "Co460",
                            "CDL");
              }
              else
              {
                throw;
              }
            }
          }
        }
        catch (Exception ex)
        {
          Trace.WriteException("Co460DeviceSO.ApplyConfig()", ex, "Co460", "CDL");
          // The rethrow keeps the original exception and stack for the caller.
          throw;
        }
      }

      Trace.Write("Co460DeviceSO.ApplyConfig() finished",
                   TraceLevel.Verbose, 
                   "Co460",
                   "CDL");
    }

   
    /// <summary>
    /// </summary>
    protected override DeviceCapabilities CreateDeviceCapabilities()
    {
      // When the device is not alive or is in download state, the returned capabilities carry only
      // the printing capabilities.
      DeviceCapabilities caps = new DeviceCapabilities();

      // IsAlive queries the device, so building capabilities costs device round trips on each
      // call.
      if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
      {
        // get the "current" utilization -> this is read from the device, too
        // it may change e.g. while connecting a device (an error may disappear)
        // or disconnecting a device
        Co460.Utilisation utilization = _theDevice.GetUtilisation();

        // add device functionality
        caps.ClearDeviceFunctionality();

        // first ForProduceTicket
        if ((utilization.Bits & Co460.UtilisationBits.PrintHead) != 0)
        {
          // The print head enables producing magnetic and barcode tickets.
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
        }

        if ((utilization.Bits & Co460.UtilisationBits.BllAntennaExtern) != 0)
        {
          // The external BLL antenna enables producing SwatchIdCard tickets as well as reading
          // them.
          caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.SwatchIdCard);
        }

        // ForEraseTicket
        if ((utilization.Bits & Co460.UtilisationBits.PrintHead) != 0)
        {
          // Erasing is offered only with a print head.
          caps.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Magnetic);
        }

        // ForReadTicket
        if ((utilization.Bits & Co460.UtilisationBits.BarcodeDiode1) != 0 || (utilization.Bits & Co460.UtilisationBits.BarcodeReader1) != 0)
        {
          // Either the lengthwise diode 1 or the crosswise reader 1 enables barcode reading.
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
        }

        if ((utilization.Bits & Co460.UtilisationBits.BllAntennaIntern) != 0)
        {
          // The internal BLL antenna enables reading both keycards and keytickets.
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keyticket);
        }

        if ((utilization.Bits & Co460.UtilisationBits.MagnetHead1) != 0)
        {
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Magnetic);
        }

        if ((utilization.Bits & Co460.UtilisationBits.BllAntennaExtern) != 0)
        {
          caps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.SwatchIdCard);
        }

        // Equipment ...
        DeviceEquipment equip = DeviceEquipment.None;

        // crosswise barcode reader
        if ((utilization.Bits & Co460.UtilisationBits.BarcodeReader1) != 0)
        {
          // Reader 1 and reader 2 set the same flag, so either one alone marks the crosswise
          // reader as present.
          equip = equip | DeviceEquipment.CrosswiseBarcodeReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.BarcodeReader2) != 0)
        {
          equip = equip | DeviceEquipment.CrosswiseBarcodeReader;
        }
        // lengthwise barcode reader
        if ((utilization.Bits & Co460.UtilisationBits.BarcodeDiode1) != 0)
        {
          // Diode 1 and diode 2 both map to the lengthwise barcode reader flag.
          equip = equip | DeviceEquipment.LengthwiseBarcodeReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.BarcodeDiode2) != 0)
        {
          equip = equip | DeviceEquipment.LengthwiseBarcodeReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.BllAntennaExtern) != 0)
        {
          equip = equip | DeviceEquipment.SwatchReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.BllAntennaIntern) != 0)
        {
          equip = equip | DeviceEquipment.KeycardReader;
        }

        // Each remaining utilisation bit maps to one equipment flag; paired bits (magnet heads,
        // park positions, leporellos, towers) share a flag.
        if ((utilization.Bits & Co460.UtilisationBits.Cutter) != 0)
        {
          equip = equip | DeviceEquipment.Cutter;
        }

        if ((utilization.Bits & Co460.UtilisationBits.Diverter) != 0)
        {
          equip = equip | DeviceEquipment.Diverter;
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
        {
          equip = equip | DeviceEquipment.Leporello;
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
        {
          equip = equip | DeviceEquipment.Leporello;
        }

        if ((utilization.Bits & Co460.UtilisationBits.MagnetHead1) != 0)
        {
          equip = equip | DeviceEquipment.MagnetReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.MagnetHead2) != 0)
        {
          equip = equip | DeviceEquipment.MagnetReader;
        }

        if ((utilization.Bits & Co460.UtilisationBits.ParkPosition1) != 0)
        {
          equip = equip | DeviceEquipment.ParkPosition;
        }

        if ((utilization.Bits & Co460.UtilisationBits.ParkPosition2) != 0)
        {
          equip = equip | DeviceEquipment.ParkPosition;
        }

        if ((utilization.Bits & Co460.UtilisationBits.PrintHead) != 0)
        {
          equip = equip | DeviceEquipment.PrintHead;
        }

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0)
        {
          equip = equip | DeviceEquipment.Tray;
        }

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
        {
          equip = equip | DeviceEquipment.Tray;
        }

        if ((utilization.Bits & Co460.UtilisationBits.ValidationHoleDetector) != 0)
        {
          equip = equip | DeviceEquipment.ValidationHoleDetector;
        }

        // Equipment is assigned in full, so flags from earlier capabilities are not kept.
        caps.Equipment = equip;

        // TrayEquipment
        TrayEquipment trayEquip = TrayEquipment.None;

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0)
        {
          trayEquip = trayEquip | TrayEquipment.Tray1;
        }

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
        {
          // Tower 3 implies three trays including Tray1, so a device with both tower bits still
          // yields Tray1 once.
          trayEquip = trayEquip | TrayEquipment.Tray1;
    
          trayEquip = trayEquip | TrayEquipment.Tray2;

          trayEquip = trayEquip | TrayEquipment.Tray3;
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
        {
          trayEquip = trayEquip | TrayEquipment.Leporello1;
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
        {
          trayEquip = trayEquip | TrayEquipment.Leporello2;
        }

        caps.TrayEquipment = trayEquip;

        // Tray count
        int trayCount = 0;

        // TicketTower1
        if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0)
        {
          trayCount = 1;
        }

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
        {
          // Tower 3 is checked after tower 1, so with both bits set the count is 3.
          trayCount = 3;
        }

        caps.TrayCount = trayCount;

        // Ticket feed positions 
        List<TicketPosition> supportedFeedPositions = new List<TicketPosition>();

        // always
        supportedFeedPositions.Add(TicketPosition.Manual);

        // TicketTower1
        if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0)
        {
          supportedFeedPositions.Add(TicketPosition.Tray1);
        }

        if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
        {
          // The Contains check avoids a second Tray1 when both tower bits are set; both give
          // Manual, Tray1, Tray2, Tray3.
          if (supportedFeedPositions.Contains(TicketPosition.Tray1) == false) 
          { 
            supportedFeedPositions.Add(TicketPosition.Tray1);
          }
          supportedFeedPositions.Add(TicketPosition.Tray2);
          supportedFeedPositions.Add(TicketPosition.Tray3);
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
        {
          // Leporello feeds are added after the trays, keeping this list order.
          supportedFeedPositions.Add(TicketPosition.Leporello1);
        }

        if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
        {
          supportedFeedPositions.Add(TicketPosition.Leporello2);
        }

        caps.TicketFeedPositions = supportedFeedPositions;

        // Ticket eject positions 
        List<TicketPosition> supportedEjectPositions = new List<TicketPosition>();

        // always
        supportedEjectPositions.Add(TicketPosition.Front);
        // Front and FrontTray are always offered; Retract is offered only with leporello 1.
        supportedEjectPositions.Add(TicketPosition.FrontTray);

        if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0)
        {
          supportedEjectPositions.Add(TicketPosition.Retract);
        }

        caps.TicketEjectPositions = supportedEjectPositions;
          

        // PaperType
        // TicketTower1 or TicketTower3?
        PaperType paper = PaperType.None;
        // Trays take precedence: a device with both tower and leporello bits reports Single paper.
        if ((utilization.Bits & Co460.UtilisationBits.TicketTower1) != 0 ||
            (utilization.Bits & Co460.UtilisationBits.TicketTower3) != 0)
        {
          paper = PaperType.Single;
        }
        // Leporello1 or Leporello2?
        else if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != 0 ||
                 (utilization.Bits & Co460.UtilisationBits.Leporello2) != 0)
        {
          paper = PaperType.Leporello;
        }
        caps.PaperType = paper;

      }

      // append printing capabilities for this device
      caps.PrintingCaps = CreateTicketPrinterCapabilities();

      return caps;
    }

    /// <summary>
    /// </summary>
    private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
    {
      // Defaults to a 639 x 1023 pixel one-bit area.
      TicketPrinterCapabilities caps = new TicketPrinterCapabilities();

      caps.BitsPerPixel = 1;
      caps.Width = 639;
      caps.Height = 1023;

      // new head on Co450exe >= 7.7.0, Co460exe >= 3.10.2
      if (Version >= new Version(7, 7, 0) || Version >= new Version(3, 10, 2))
      {
        // A version at or above either threshold switches to a 640 x 1024 area.
        caps.Width = 640;
        caps.Height = 1024;
      }

      // 300 dpi both ways; EraseTicketImpl uses the vertical resolution to turn millimetres into
      // pixel rows.
      caps.HorizontalResolution = 300;
      caps.VerticalResolution = 300;

      caps.HorizontalOffset = -0.2f;
      caps.VerticalOffset = 0f;

      // Intensities range 50 to 150 and head pressure 1 to 4.
      caps.ValidPrintIntensities = new Range<float>(50, 150);
      caps.ValidEraseIntensities = new Range<float>(50, 150);
      caps.ValidPrintHeadPressures = new Range<int>(1, 4);

      return caps;
    }

    private void BaseDevice_WarningMessageReceived(object sender, Co460.WarningMessageEventArgs args)
    {
      // Only thermal print head warnings become incidents; every other warning type is ignored.
      if (args is Co460.TPHWarningEventArgs)
      {
        AddWarningIncident(new DeviceWarning(DeviceWarningCode.TPHWarning));
      }
    }

    private void BaseDevice_AsyncMessageReceived(object sender, Co460.AsyncMessageEventArgs args)
    {
      // Messages are dispatched by runtime type; card read messages are queued as they are,
      // without raising an event.
      if (args is Co460.CardReadEventArgs)
      {
        Trace.Write("Co460.AsyncMessageHandler(): 'CardReadEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");

        // A null queue means the message is not queued; the lock keeps the null check and the
        // enqueue together.
        lock (_readResponseQueueSynchronizer)
        {
          if (_readResponseQueue != null)
            _readResponseQueue.Enqueue(args);
        }
      }
      else if (args is Co460.CardInsertedEventArgs)
      {
        Trace.Write("Co460.AsyncMessageHandler(): 'CardInsertedEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");

        // An insertion reported at Front is mapped to Manual; the same args instance is queued and
        // then raised.
        TicketPosition position = GetTicketPosition(((Co460.CardInsertedEventArgs)args).Position);

        if (position == TicketPosition.Front)
        { 
          position = TicketPosition.Manual;
        }

        TicketInsertedEventArgs ticketInsertedEventArgs = new TicketInsertedEventArgs(position);
       
        lock (_cardInsertedQueueSynchronizer)
        {
          if (_cardInsertedQueue != null)
            _cardInsertedQueue.Enqueue(ticketInsertedEventArgs);
        }

        // The event is raised after the lock is released.
        OnTicketInserted(ticketInsertedEventArgs);
      }
      else if (args is Co460.CardRemovedEventArgs)
      {
        Trace.Write("Co460.AsyncMessageHandler(): 'CardRemovedEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");

        // A removal reported at Manual is mapped to Front, the reverse of the insertion mapping.
        TicketPosition position = GetTicketPosition(((Co460.CardRemovedEventArgs)args).Position);

        if (position == TicketPosition.Manual)
        {
          position = TicketPosition.Front;
        }
        
        TicketRemovedEventArgs ticketRemovedEventArgs = new TicketRemovedEventArgs(position);

        lock (_cardRemovedQueueSynchronizer)
        {
          if (_cardRemovedQueue != null)
            _cardRemovedQueue.Enqueue(ticketRemovedEventArgs);
        }

        OnTicketRemoved(ticketRemovedEventArgs);
      }
      else if (args is Co460.CardCodedEventArgs)
      {
        // Coded and input changed messages are only traced.
        Trace.Write("Co460.AsyncMessageHandler(): 'CardCodedEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");
      }
      else if (args is Co460.InputChangedEventArgs)
      {
        Trace.Write("Co460.AsyncMessageHandler(): 'InputChangedEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");
      }
      else if (args is Co460.ErrorMessageEventArgs)
      {
        // Error messages are only traced here; no incident or event is raised.
        Trace.Write("Co460.AsyncMessageHandler(): 'ErrorMessageEvent' received",
                     TraceLevel.Verbose, 
                     "Co460",
                     "CDL");

        Exception err = ((Co460.ErrorMessageEventArgs)args).Exception;
      }
    }


    /// <summary>
    /// Null params throw; erasing while a production start command is done throws
    /// TicketProductionInterference.
    /// </summary>
    public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
    {
      if (eraseParams == null)
        throw new ArgumentNullException("eraseParams");

      if (_productionContext != null && _productionContext.StartCommandDone)
        throw new DeviceException(DeviceErrorCode.TicketProductionInterference);

      // ticket is always transported to SlotEject position
      Co460.TransportPosition destPos = Co460.TransportPosition.SlotEject;
      // The destination comes from the configured EjectPosition, used only when eraseParams.Eject
      // is true.
      destPos = GetCo460TargetPosition(MyActiveConfig.EjectPosition);

      // Outside production the ticket is erased from the internal position.
      Co460.TransportPosition sourcePos = Co460.TransportPosition.Internal;

      // determine the source and destination position, taking care of any
      // pending print jobs
      Co460.TransportPosition targetPos = eraseParams.Eject ? destPos : Co460.TransportPosition.Internal;
      // In production the source is the context's current position, the target is forced to
      // Internal and the params are stored for the production run.
      if (InProductionMode())
      {
        sourcePos = _productionContext.CurrentPosition;
        targetPos = Co460.TransportPosition.Internal;
        _productionContext.EraseParams = eraseParams;

        // A per-call erase mode overrides the configured one.
        TicketEraseMode mode = MyActiveConfig.EraseMode;
        if (eraseParams.EraseMode != null)
          mode = eraseParams.EraseMode.Value;

        // In Fast mode no erase command is sent here; only the stored EraseParams change, and
        // position and StartCommandDone stay as they were.
        if (mode != TicketEraseMode.Fast)
        {
          EraseTicketImpl(eraseParams, sourcePos, targetPos);

          // update last position
          _productionContext.CurrentPosition = targetPos;

          // reset StartCommandDone flag
          _productionContext.StartCommandDone = false;
        }
      }
      else
      {
        // Outside production the erase runs immediately from Internal to either the eject
        // destination or Internal.
        EraseTicketImpl(eraseParams, sourcePos, targetPos);
      }

      // Ejected is true only for Slot, SlotEject or Retract, so it is always false in production
      // where the target is Internal.
      return new TicketEraseResult()
                   {
                     Ejected = (targetPos == Co460.TransportPosition.Slot || 
                                targetPos == Co460.TransportPosition.SlotEject || 
                                targetPos == Co460.TransportPosition.Retract)
                   };
    }

    /// <summary>
    /// Converts the optional erase range into pixel rows, picks intensities and pressure, then
    /// sends a download start and a write command.
    /// </summary>
    private void EraseTicketImpl(TicketEraseParams eraseParams, Co460.TransportPosition sourcePos, Co460.TransportPosition targetPos)
    {
      if (eraseParams == null)
        throw new ArgumentNullException("eraseParams");

      // get current config
      Co460Config cfg = MyActiveConfig;

      // set default erase range (entire page)
      int topMargin = 0;
      // With no range the full 0 to 1023 rows are used, so the clear branch runs without
      // restricting the area.
      int bottomMargin = 1023;

      // use specified range
      if (eraseParams.EraseRange != null)
      {
        // Bounds are subtracted from 86.6 and converted at 25.4 per inch; for 10 to 20 at 300 dpi,
        // upper 66.6 gives row 786 and lower 76.6 gives row 904.
        float low = eraseParams.EraseRange.LowerBound;
        float high = eraseParams.EraseRange.UpperBound;

        float upper = 86.6f - high;
        float lower = 86.6f - low;

        topMargin = (int)((upper * Capabilities.PrintingCaps.VerticalResolution) / 25.4f);
        bottomMargin = (int)((lower * Capabilities.PrintingCaps.VerticalResolution) / 25.4f);

        // limit values
        topMargin = Math.Max(0, topMargin);
        // Both margins are clamped to 0..1023 independently.
        topMargin = Math.Min(1023, topMargin);
        bottomMargin = Math.Max(0, bottomMargin);
        bottomMargin = Math.Min(1023, bottomMargin);
      }

      // get "print intensity" value
      byte printDensity = (byte)cfg.PrintIntensityPercent;

      // get "erase intensity" value
      byte eraseDensity = (byte)cfg.EraseIntensityPercent;
      // A per-call erase intensity overrides the configured percentage.
      if (eraseParams.EraseIntensity != null)
      {
        eraseDensity = (byte)eraseParams.EraseIntensity.Value;
      }

      // get "print and erase pressure" value
      byte pressure = (byte)cfg.PrintAndErasePressure;
      // A per-call head pressure overrides the configured pressure.
      if (eraseParams.PrintHeadPressure != null)
      {
        pressure = (byte)eraseParams.PrintHeadPressure.Value;
      }

      // if the erase range is not empty, restrict the graphics area where necessary
      if (topMargin != bottomMargin)
      {
        // Equal margins mean an empty range; for 0 to 0, both become 86.6 and then row 1022, which
        // takes the else branch.
        _theDevice.StartTicketDataDownload(sourcePos, targetPos, Co460.SensorFlags.None, Co460.PrintOptions.ClearBuffer);

        // The graphics area is restricted only when the range is narrower than the full 0 to 1023
        // rows.
        if (topMargin > 0 || bottomMargin < 1023)
        {
          _theDevice.RestrictGraphicsArea(topMargin, bottomMargin);
        }

        // TrwClear clears the range with the print and erase densities and pressure, without
        // checking for coding errors.
        _theDevice.WriteCard(Co460.SensorFlags.None, Co460.CodingOptions.TrwClear, Co460.CodingErrorOption.NoCheck, printDensity, pressure, eraseDensity);
      }
      // otherwise use normal erase mechanism
      else
      {
        // The empty-range path sends the same download start but writes with KeepBuffer instead of
        // TrwClear.
        _theDevice.StartTicketDataDownload(sourcePos, targetPos, Co460.SensorFlags.None, Co460.PrintOptions.ClearBuffer);

        _theDevice.WriteCard(Co460.SensorFlags.None, Co460.CodingOptions.KeepBuffer, Co460.CodingErrorOption.NoCheck, printDensity, pressure, eraseDensity);
      }
    }

    #region IDrawer Members
    /// <summary>
    /// Opens the cash drawer by switching output 1
    /// </summary>
    public void OpenDrawer()
    {
      // Switches Output1 to Closed with the arguments 1 and false.
      _theDevice.SetOutput(Co460.OutputPort.Output1, Co460.OutputMode.Closed, 1, false);
    }
    #endregion

  }
}
