using System;
using System.Collections.Generic;
using TorvoZo.Common.Trace;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System.Threading;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  ///  Allgemeine Geräteklasse.
  /// </summary>
  public abstract class ClientDevice : Device
  {
    #region Abstract methods

    /// <summary>
    /// When overridden in a derived class creates a derived device service object.
    /// </summary>
    /// <param name="comm">Communication object</param>
    /// <param name="config">Device configuration</param>
    /// <returns>Service object</returns>
    public abstract DeviceSO CreateServiceObject(TorvoZo.Communications.Communication comm, DeviceConfig config);

    #endregion

    #region Event handler

    /// <summary>
    /// Handler to receive events of inner object
    /// </summary>
    /// <remarks>Außer testweise darf die Methode nie protected/public sein, weil sich wg
    /// der Vererbung eine Anwendung einhängen könnte!</remarks>
    private void DeviceSO_StateChanged(object sender, StateChangedEventArgs args)
    {
      // propagate
      OnStateChanged(args);
    }

    private void DeviceSO_ErrorDetected(object sender, ErrorDetectedEventArgs args)
    {
      OnErrorDetected(args);
    }

    /// <summary>
    /// Handler to receive notify events of inner object
    /// </summary>
    /// <remarks>Außer testweise darf die Methode nie protected/public sein, weil sich wg
    /// der Vererbung eine Anwendung einhängen könnte!</remarks>
    private void DeviceSO_NotifySent(object sender, NotifySentEventArgs args)
    {
      // propagate
      base.OnNotifySent(args);
    }

    #endregion

    // ---------------

    #region Object creation, construction and destruction, Initialization

    /// <summary>
    ///  Konstruktor für die Geräteklasse.
    /// </summary>
    protected ClientDevice()
    {
    }


    protected override string TraceGroup
    {
      get
      {
        string GROUP_DEVICE = "Device";  // default, can be overridden by services

        DeviceSO deviceSO = _deviceSO;
        if (deviceSO != null)
        {
          GROUP_DEVICE = deviceSO.TraceGroup;
        }

        return GROUP_DEVICE;
      }
    }


    /// <summary>
    /// Dispose pattern for device instance, e.g. called from Device.Dispose()
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      try
      {
        // only if this instance not already disposed
        if (!this.Disposed)
        {
          if (disposing)
          {
            // only if not finalizer
            if (_initializeFinishedEvent != null)
            {
              _initializeFinishedEvent.Close();
              _initializeFinishedEvent = null;
            }
          }
        }
      }
      finally
      {
        // finally call base class dispose without nested using
        base.Dispose(disposing);
      }
    }
    #endregion

    #region Properties

    private DeviceSO _deviceSO;
    private DeviceInitializeOptions _deviceInitOptions;
    private AsyncCallback _initializeFinishedCallback;
    private ManualResetEvent _initializeFinishedEvent;
    private Synchronizer _deviceSOSynchronizer = new Synchronizer();
    private Synchronizer _claimingSynchronizer = new Synchronizer();

    /// <summary>
    /// Service object
    /// </summary>
    public DeviceSO DeviceSO
    {
      get 
      {
        lock (_deviceSOSynchronizer)
        {
          return _deviceSO ; 
        }
      }
      set
      {
        lock (_deviceSOSynchronizer)
        {
          _deviceSO = value;
        }
      }
    }

    /// <summary>
    /// Gerätezustand (z.B. Online, Offline).
    /// </summary>
    public override PowerState PowerState
    {
      get
      {
        PowerState state = PowerState.Unknown;
        if (IsInitialized())
        {
          state = _deviceSO.PowerState;
        }
        return state;
      }
    }

    /// <summary>
    /// Gerätetätigkeit (z.B. Belegt, Inaktiv).
    /// </summary>
    public override DeviceBusyState DeviceBusyState
    {
      get
      {
        DeviceBusyState state = DeviceBusyState.Unknown;
        if (IsInitialized())
        {
          state = _deviceSO.DeviceBusyState;
        }
        return state;
      }
    }

    public override void SetDeviceBusyState(DeviceBusyState newState)
    {
      if (IsInitialized())
      {
        _deviceSO.SetDeviceBusyState(newState);
      }
    }

    /// <summary>
    /// Gerätezustand (z.B. Sperre, Bereit).
    /// </summary>
    public override DeviceState DeviceState
    {
      get
      {
        DeviceState state = DeviceState.Unknown;
        if (IsInitialized())
        {
          state = _deviceSO.DeviceState;
        }
        return state;
      }
    }

    /// <summary>
    /// Checks if device is online.
    /// </summary>
    /// <returns></returns>
    public override bool IsOnline()
    {
      lock (_deviceSOSynchronizer)
      {
        return (_deviceSO != null) && (_deviceSO.IsOnline());
      }
    }

    /// <summary>
    /// Checks if device is online. Throws an exception otherwise.
    /// </summary>
    protected void CheckOnline()
    {
      lock (_deviceSOSynchronizer)
      {
        if (!IsOnline())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotReady);
        }
      }
    }
    #endregion

    #region Initialization

    /// <summary>
    /// See BeginInitialize() for details. Calls this synchronous.
    /// </summary>
    public override void Initialize(DeviceInitializeOptions deviceInitOptions)
    {
      if (IsInitialized())
      {
        throw new DeviceException(DeviceErrorCode.DeviceAlreadyInitialized);
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Initialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

      // ... zuerst mit dem Gerät verbinden...
      lock (_deviceSOSynchronizer)
      {
        this._deviceInitOptions = deviceInitOptions;

        // attach it to a device service object
        try
        {
          bool attachExclusiveAccess = ((this._deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0);
          DeviceSOManager.AttachToServiceObject(this, this.Configuration, attachExclusiveAccess);
        }
        catch (Exception exc)
        {
          TorvoZo.Common.Trace.Trace.WriteException("Error on ClientDevice.Initialize()", exc, TraceGroup, "CDL");
          // bereits zugewiesene Ressourcen wieder freigeben
          if (_deviceSO != null)
          {
            DeviceSOManager.DetachFromServiceObject(this);
          }
          throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
        }

        // keep alive service needed?
        try 
        {
          if ((this._deviceInitOptions & DeviceInitializeOptions.EnableKeepAlive) != 0) 
          {
            _deviceSO.ActivateKeepAliveService();
          }
        }
        catch (Exception exc)
        {
          TorvoZo.Common.Trace.Trace.WriteException("Error on ClientDevice.Initialize()", exc, TraceGroup, "CDL");
          // bereits zugewiesene Ressourcen wieder freigeben
          if (_deviceSO != null)
          {
            DeviceSOManager.DetachFromServiceObject(this);
          }
          throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
        }
        // exclusive access needed?
        if ((this._deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
        {
          try
          {
            Claim();
            CheckClaimedOnly();
          }
          catch (Exception exc)
          {
            TorvoZo.Common.Trace.Trace.WriteException("Error on ClientDevice.Initialize()", exc, TraceGroup, "CDL");
            // bereits zugewiesene Ressourcen wieder freigeben
            Release();
            DeviceSOManager.DetachFromServiceObject(this);
            throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
          }
        }

        // now call public virtual method...
        try 
        {
          _deviceSO.Initialize();
        }
        catch (Exception exc)
        {
          TorvoZo.Common.Trace.Trace.WriteException("Error on ClientDevice.Initialize()", exc, TraceGroup, "CDL");
          // bereits zugewiesene Ressourcen wieder freigeben
          if ((this._deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
          {
            Release();
          }
          if (_deviceSO != null)
          {
            DeviceSOManager.DetachFromServiceObject(this);
          }
          throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
        }
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Initialize() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// Dedizierte Geräteressourcen freigeben.
    /// </summary>
    public override void Shutdown()
    {
      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Shutdown() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

      // wait until async initialization finished...
      if (_initializeFinishedEvent != null)
        _initializeFinishedEvent.WaitOne(10000, false);

      // end claimRelease/ticketOperation with error if possible...
      // so that while-Loop in try/while-Block of claim/release- or ticket-operation is left
      EndStillRunningAsyncReadTicketOperation();

      lock (_deviceSOSynchronizer)
      lock (_claimingSynchronizer)
      {
        if (IsClaimed())
        {
          if (((_deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0))
          {
            Release();
          }
          if (_claimCount != 0)
          {
            TorvoZo.Common.Trace.Trace.Write($"ClientDevice.Shutdown() - Claim() without Release() detected - Release count is {_claimCount}, but should be 0!", TraceLevel.Error, TraceGroup, "CDL");
          }
          _deviceSO.ReleaseDevice(this);
          _claimCount = 0;
        }
      }

      lock (_deviceSOSynchronizer)
      {
        if (_deviceSO != null)
        {
            _deviceSO.EndAllStillRunningAsyncOperations();
            List<DeviceFault> faults = _deviceSO.GetFaults();
            List<DeviceWarning> warnings = _deviceSO.GetWarnings();
            // detach from device service object
            DeviceSOManager.DetachFromServiceObject(this);
            // faults and warnings disappeared when detached
            foreach (DeviceFault fault in faults)
            {
              OnFaultDisappeared(new IncidentEventArgs<DeviceFault>(fault));
            }
            foreach (DeviceWarning warning in warnings)
            {
              OnWarningDisappeared(new IncidentEventArgs<DeviceWarning>(warning));
            }
            OnStateChanged(new PowerStateChangedEventArgs(this, PowerState.Unknown));
            OnStateChanged(new ActivityStateChangedEventArgs(this, DeviceBusyState.Unknown));
            OnStateChanged(new DeviceStateChangedEventArgs(this, DeviceState.Unknown));
        }
      }

      if (_initializeFinishedEvent != null)
      {
        _initializeFinishedEvent.Close();
        _initializeFinishedEvent = null;
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Shutdown() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// Asynchronous method overrides
    /// </summary>
    public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
    {
      if (IsInitialized())
      {
        throw new DeviceException(DeviceErrorCode.DeviceAlreadyInitialized);
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.BeginInitialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

      //Async-Result
      IAsyncResult result = null;

      //Now: mit dem Gerät verbinden und Async initialisieren
      lock (_deviceSOSynchronizer)
      {
        this._deviceInitOptions = deviceInitOptions;

        // User-Callback privat halten.
        _initializeFinishedCallback = finishedCallback;

        // attach it to a device service object
        try
        {
          bool attachExclusiveAccess = false;
          DeviceSOManager.AttachToServiceObject(this, this.Configuration, attachExclusiveAccess);
        }
        catch (Exception exc)
        {
          TorvoZo.Common.Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", exc, TraceGroup, "CDL");
          // bereits zugewiesene Ressourcen wieder freigeben
          if (_deviceSO != null)
          {
            DeviceSOManager.DetachFromServiceObject(this);
          }
          throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
        }

        // keep alive service needed?
        try 
        {
            if ((this._deviceInitOptions & DeviceInitializeOptions.EnableKeepAlive) != 0) 
            {
                _deviceSO.ActivateKeepAliveService();
            }
        }
        catch (Exception exc)
        {
          TorvoZo.Common.Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", exc, TraceGroup, "CDL");
          // bereits zugewiesene Ressourcen wieder freigeben
          if (_deviceSO != null)
          {
            DeviceSOManager.DetachFromServiceObject(this);
          }
          throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
        }
        // exclusive access needed?
        if ((this._deviceInitOptions & DeviceInitializeOptions.ExclusiveAccess) != 0)
        {
          try
          {
            Claim();
          }
          catch (Exception exc)
          {
            TorvoZo.Common.Trace.Trace.WriteException("ClientDevice.BeginInitialize() failed", exc, TraceGroup, "CDL");
            // bereits zugewiesene Ressourcen wieder freigeben
            Release();
            DeviceSOManager.DetachFromServiceObject(this);
            throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
          }
        }

        //Neuen Interimors-Event erzeugen, da wir nicht auf den Timeout des "Master-device-services" gehen möchten!
        _initializeFinishedEvent = new ManualResetEvent(false);

        // now call public virtual method. use asyncinit to avoid disturbing
        // connection timing...
        result = _deviceSO.BeginInitialize(_deviceSOSynchronizer, deviceInitOptions, new AsyncCallback(DeviceSO_InitializeFinished));
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.BeginInitialize() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

      return result;
    }

    public override void EndInitialize(IAsyncResult ar)
    {
      //Gerät initialiset?
      if (!IsInitialized())
      {
        throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
      }

      // Funktion nur erlaubt, wenn auch BeginInitialize() aufgerufen wurde.
      if (_initializeFinishedEvent == null)
        throw new System.InvalidOperationException("no 'EndInitialize()' without 'BeginInitialize()'!");

      // now call Service EndInitialize und warten, bis das Interims-Event signalisiert wurde...
      TorvoZo.Common.Trace.Trace.Write("ClientDevice.EndInitialize() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");

      //warten, dass die Initialisisiering auch wirklich abgeschlossen wird.
      bool eventSignaled = _initializeFinishedEvent.WaitOne(15000, false); //15s

      //DisposableAsyncResult nach Gebrauch sofort freigeben, auch bei Exception!
      AsyncOperation asyncOp = ar as AsyncOperation;
      if (asyncOp == null)
        throw new System.InvalidOperationException("Wrong async result!");

      try
      {
        lock (_deviceSOSynchronizer)
        {
          try
          {
            _deviceSO.EndInitialize(ar);
          }
          catch (Exception exc)
          {
            TorvoZo.Common.Trace.Trace.WriteException("ClientDevice.EndInitialize() failed", exc, TraceGroup, "CDL");
            throw new DeviceException(DeviceErrorCode.DeviceInitializationError, exc);
          }
        }
      }
      finally
      {
        // AsyncOperation in aller Regel explizit 'disposen' !!!
        asyncOp.Dispose();
        asyncOp = null;

        // Interims-Event aufräumen
        _initializeFinishedEvent.Close();
        _initializeFinishedEvent = null;
      }

      TorvoZo.Common.Trace.Trace.Write("ClientDevice.EndInitialize() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// Callback-Methode des inneren Service-Objekts, das die Initialisisierung ausführt.
    /// </summary>
    /// <param name="result">Async-Result</param>
    private void DeviceSO_InitializeFinished(IAsyncResult result)
    {
      if (result == null)
      {
        throw new ArgumentNullException("result");
      }

      InitializeAsyncOperation asyncResult = result as InitializeAsyncOperation;
      if (!(result is InitializeAsyncOperation))
      {
        throw new InvalidOperationException("Wrong async result!");
      }

      if (asyncResult.Exception != null)
      {
        System.Threading.Thread.Sleep(200);
      }

      // Just signal interims event...
      if (_initializeFinishedEvent != null)
        _initializeFinishedEvent.Set();

      // User-Callback, falls angegeben
      lock (_deviceSOSynchronizer)
      {
        if (_initializeFinishedCallback != null)
          _initializeFinishedCallback.Invoke(result);
      }
    }

    /// <summary>
    /// Wartet bis das Gerät initialisiert oder die Wartezeit abgelaufen ist.
    /// </summary>
    /// <param name="timeout">Zeitlimit in ms</param>
    /// <returns>true, wenn das Gerät initialisiert ist</returns>
    public override bool WaitUntilInitialized(int timeout)
    {
      bool bInitializingComplete = false, bDeviceIsOnline = false;

      if (_initializeFinishedEvent != null)
        _initializeFinishedEvent.WaitOne(timeout, false);

      DateTime dtStart = DateTime.Now;
      do
      {
        if (this.PowerState == PowerState.Online)
        {
          bDeviceIsOnline = true;
          break;
        }
        Thread.Sleep(150);
      }
      while (!TimeHelper.IsTimeExpired(dtStart, timeout));

      // Wenn das Gerät online ist, min. ein Statement-Loop durchlaufen, damit der Idle-State in aller Regel gesetzt werden konnte...
      if (bDeviceIsOnline)
      {
        do
        {
          if (this.DeviceBusyState == DeviceBusyState.Idle)
          {
            bInitializingComplete = true;
            break;
          }
          Thread.Sleep(150);
        }
        while (!TimeHelper.IsTimeExpired(dtStart, timeout));
      }

      return bDeviceIsOnline && bInitializingComplete;
    }

    /// <summary>
    /// Prüft, ob das Gerät initialisiert ist.
    /// </summary>
    /// <returns>true, wenn Gerät initialisiert ist.</returns>
    public override bool IsInitialized()
    {
      lock (_deviceSOSynchronizer)
      {
        return (_deviceSO != null);
      }
    }

    /// <summary>
    /// Prüft, ob das Gerät initialisiert ist. Wenn nicht, wird eine Exception ausgelöst.
    /// </summary>
    public override void CheckInitialized()
    {
      lock (_deviceSOSynchronizer)
      {
        if (!IsInitialized())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
        }
      }
    }

    #endregion

    #region Device heartbeat

    /// <summary>
    /// Prüft, ob das Gerät alive ist.
    /// </summary>
    /// <returns>true, wenn Gerät alive ist.</returns>
    public override bool IsAlive()
    {
      lock (_deviceSOSynchronizer)
      {
        return (_deviceSO != null) && (_deviceSO.IsAlive());
      }
    }

    /// <summary>
    /// Aktivs the Heartbeat/KeepAlive Service, falls noch nicht Aktiv.
    /// </summary>
    public override void ActivateKeepAliveService()
    {
      lock (_deviceSOSynchronizer)
      {
        CheckInitialized();
        _deviceSO.ActivateKeepAliveService();
      }
    }

    /// <summary>
    /// Deaktiviert den Heartbeat/KeepAlive Service, falls noch Aktiv.
    /// </summary>
    public override void DeactivateKeepAliveService()
    {
      lock (_deviceSOSynchronizer)
      {
        if (IsInitialized())
        {
          _deviceSO.DeactivateKeepAliveService();
        }
      }
    }
    #endregion

    #region Claiming

    // die noch offenen Claim()-Anfragen
    private int _claimCount;

    /// <summary>
    /// Increments the number of Claim()-Requests
    /// </summary>
    private void IncrementClaimCount()
    {
      lock (_claimingSynchronizer)
      {
        _claimCount++;
      }
    }

    /// <summary>
    /// Decrements the number of Claim()-Requests
    /// </summary>
    private void DecrementClaimCount()
    {
      lock (_claimingSynchronizer)
      {
        if (_claimCount > 0)
          _claimCount--;
      }
    }

    /// <summary>
    /// Gets the Claim-Count
    /// </summary>
    internal int ClaimCount
    {
      get
      {
        lock (_claimingSynchronizer)
        {
          return _claimCount;
        }
      }
    }

    /// <summary>
    /// Claims the service object associated with this device instance.
    /// </summary>
    /// <remarks>
    /// This method claims the service object for this device instance. If the service
    /// object is claimed, other clients may also use the device represented by the
    /// service object, i.e. receive events, execute methods exept methods changing
    /// the state of the device.
    /// </remarks>
    /// <param name="timeout">Time to wait for device being claimed</param>
    /// <returns>True if successful, false otherwise</returns>
    public override bool Claim(int timeout)
    {
      bool bRetVal = false;

      lock (_deviceSOSynchronizer)
      lock (_claimingSynchronizer)
      {
        // Check is somehow redundand because also checked in Device implementation!
        CheckInitialized();

        // Claim Zähler verwalten
        IncrementClaimCount();

        // Nur claimen, wenn noch nicht reserviert
        if (!IsClaimed())
        {
          // Claim device...
          try
          {
            bool ok = _deviceSO.ClaimDevice(this, timeout);
            if (ok)
            {
              _deviceSO.ActivateDeviceConfig(this.Configuration);
              OnDeviceClaimed();
            }
            else
              DecrementClaimCount();
            bRetVal = ok;
          }
          catch (Exception exc)
          {
            DecrementClaimCount();
            throw new DeviceException(DeviceErrorCode.DeviceClaimError, exc);
          }
        }
        else
          bRetVal = true;
      }
      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Claim() finished - claim state is " + bRetVal, System.Diagnostics.TraceLevel.Verbose, _deviceSO.TraceGroup, "CDL");
      return bRetVal;
    }


    /// <summary>
    /// Release the service object associated with this device instance.
    /// </summary>
    /// <remarks>
    /// This method releases the service object for the device instance
    /// and therefore other clients may use the device again.
    /// </remarks>
    public override void Release()
    {
      lock (_deviceSOSynchronizer)
      lock (_claimingSynchronizer)
      {
        // Claim Zähler bearbeiten
        DecrementClaimCount();

        // Nur hier ausführen, falls auch wirklich reserviert...
        if (IsClaimed())
        {
          if (_claimCount <= 0)
            ReleaseImpl();
        }
      }
      TorvoZo.Common.Trace.Trace.Write("ClientDevice.Release() finished - claim state is " + IsClaimed().ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroup, "CDL");
    }

    private void ReleaseImpl()
    {
      try
      {
          _deviceSO.ReleaseDevice(this);
          OnDeviceReleased();
      }
      catch (Exception exc)
      {
        TorvoZo.Common.Trace.Trace.Write("ClientDevice.ReleaseImpl() failed - " + exc.Message, System.Diagnostics.TraceLevel.Warning, TraceGroup, "CDL");
      }
    }

    /// <summary>
    /// Prüft, ob das Gerät freigegeben ist.
    /// </summary>
    /// <returns>True, wenn reserviert</returns>
    public override bool IsClaimed()
    {
      lock (_deviceSOSynchronizer)
      {
        return ((_deviceSO != null) && (_deviceSO.IsClaimed(this as IDevice)));
      }
    }

    /// <summary>
    /// Prüft, ob das Gerät lebt, frei ist.
    /// </summary>
    public override void CheckClaimed()
    {
      lock (_deviceSOSynchronizer)
      {

        if (!IsInitialized())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
        }

        if (!IsOnline())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotReady);
        }

        if (!IsClaimed())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
        }
      }
    }

    public override void CheckInitializedAndOnlineAndClaimed()
    {
      lock (_deviceSOSynchronizer)
      {

        if (!IsInitialized())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotInitialized);
        }

        if (!IsOnline())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotReady);
        }

        if (!IsClaimed())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
        }
      }
    }

    /// <summary>
    /// Prüft, ob das Gerät nur frei ist. Wenn nicht, wird eine DeviceException geworfen.
    /// </summary>
    protected void CheckClaimedOnly()
    {
      lock (_deviceSOSynchronizer)
      {

        if (!IsClaimed())
        {
          throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
        }
      }
    }

    /// <summary>
    /// When overridden in a derived class - called after Device was claimed.
    /// </summary>
    protected override void OnDeviceClaimed()
    {
      base.OnDeviceClaimed();
    }

    /// <summary>
    /// When overridden in a derived class - called after Device was released.
    /// </summary>
    protected override void OnDeviceReleased()
    {
      base.OnDeviceReleased();
    }

    #endregion

    #region methods used by device service object

    /// <summary>
    /// Attach to device service container.
    /// </summary>
    /// <remarks>
    /// Is called by device service object, when attaching device client.
    /// </remarks>
    /// <param name="deviceSO">Device service object</param>
    internal void AttachToDeviceSO(DeviceSO deviceSO)
    {
      OnDeviceAttach(deviceSO);
    }

    /// <summary>
    /// Is called when attaching to device service object.
    /// </summary>
    /// <param name="deviceSO">Device service object</param>
    protected virtual void OnDeviceAttach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
      {
        throw new ArgumentNullException("deviceSO");
      }

      _deviceSO = deviceSO;

      deviceSO.StateChanged += new EventHandler<StateChangedEventArgs>(DeviceSO_StateChanged);
      deviceSO.ErrorDetected += DeviceSO_ErrorDetected;
      deviceSO.NotifySent += new EventHandler<NotifySentEventArgs>(DeviceSO_NotifySent);

      deviceSO.FaultAppeared += new EventHandler<IncidentEventArgs<DeviceFault>>(DeviceSO_FaultAppeared);
      deviceSO.FaultDisappeared += new EventHandler<IncidentEventArgs<DeviceFault>>(DeviceSO_FaultDisappeared);

      deviceSO.WarningAppeared += new EventHandler<IncidentEventArgs<DeviceWarning>>(DeviceSO_WarningAppeared);
      deviceSO.WarningDisappeared += new EventHandler<IncidentEventArgs<DeviceWarning>>(DeviceSO_WarningDisappeared);
    }

    /// <summary>
    /// Detach from device service container.
    /// </summary>
    /// <remarks>
    /// Is called by device service object, when detaching device client.
    /// </remarks>
    /// <param name="deviceSO">Device service object</param>
    internal void DetachFromDeviceSO(DeviceSO deviceSO)
    {
      OnDeviceDetach(deviceSO);
    }

    /// <summary>
    /// Is called when detaching from device service object.
    /// </summary>
    /// <param name="deviceSO">Device service object</param>
    protected virtual void OnDeviceDetach(DeviceSO deviceSO)
    {
      if (deviceSO == null)
      {
        throw new ArgumentNullException("deviceSO");
      }

      if (_deviceSO != deviceSO)
      {
        throw new InvalidOperationException("wrong service object");
      }

      _deviceSO = null;

      deviceSO.StateChanged -= new EventHandler<StateChangedEventArgs>(DeviceSO_StateChanged);
      deviceSO.ErrorDetected -= DeviceSO_ErrorDetected;
      deviceSO.NotifySent -= new EventHandler<NotifySentEventArgs>(DeviceSO_NotifySent);

      deviceSO.FaultAppeared -= new EventHandler<IncidentEventArgs<DeviceFault>>(DeviceSO_FaultAppeared);
      deviceSO.FaultDisappeared -= new EventHandler<IncidentEventArgs<DeviceFault>>(DeviceSO_FaultDisappeared);

      deviceSO.WarningAppeared -= new EventHandler<IncidentEventArgs<DeviceWarning>>(DeviceSO_WarningAppeared);
      deviceSO.WarningDisappeared -= new EventHandler<IncidentEventArgs<DeviceWarning>>(DeviceSO_WarningDisappeared);
    }

    #endregion

    #region public members - Device

    /// <inheritDoc/>
    public override string DeviceType
    {
      get
      {
        string retVal = String.Empty;
        if (IsInitialized())
        {
          retVal = _deviceSO.DeviceType;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns the board id of the device.
    /// </summary>
    public override string BoardId
    {
      get
      {
        string retVal = String.Empty;
        if (IsInitialized())
        {
          retVal = _deviceSO.BoardId;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns the software version of the device.
    /// </summary>
    public override System.Version Version
    {
      get
      {
        System.Version retVal = new Version(0, 0, 0);
        if (IsInitialized())
        {
          retVal = _deviceSO.Version;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns the version date of the device.
    /// </summary>
    public override DateTime VersionDate
    {
      get
      {
        DateTime retVal = new DateTime(1970, 1, 1);
        if (IsInitialized())
        {
          retVal = _deviceSO.VersionDate;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns the software version description of the device.
    /// </summary>
    public override string VersionString
    {
      get
      {
        string retVal = String.Empty;
        if (IsInitialized())
        {
          retVal = _deviceSO.VersionString;
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns the serial number of the device.
    /// </summary>
    public override string SerialNumber
    {
      get
      {
        string retVal = "0000";
        if (IsInitialized())
        {
          retVal = _deviceSO.SerialNumber;
        }
        return retVal;
      }
    }

    public override DeviceTypeInformation TypeInformation
    {
      get 
      {
        DeviceTypeInformation retVal = new DeviceTypeInformation("unknown", "unknown", "unknown");
        if (IsInitialized())
        {
          retVal = _deviceSO.TypeInformation;
        }
        return retVal; 
      }
    }

    public override IList<TorvoZo.Oss.Devices.SerialNumberInfo> SerialNumberInfo
    {
      get
      {
        IList<TorvoZo.Oss.Devices.SerialNumberInfo> retVal = new List<TorvoZo.Oss.Devices.SerialNumberInfo>();
        if (IsInitialized())
        {
          retVal = _deviceSO.SerialNumberInfo;
        }
        return retVal;
      }
    }     

    public override IList<TorvoZo.Oss.Devices.VersionInfo> VersionInfo
    {
      get
      {
        IList<TorvoZo.Oss.Devices.VersionInfo> retVal = new List<TorvoZo.Oss.Devices.VersionInfo>();
        if (IsInitialized())
        {
          retVal = _deviceSO.VersionInfo;
        }
        return retVal;
      }
    }     

    public override ulong UniqueId
    {
      get
      {
        ulong retVal = 0;
        if (IsInitialized())
        {
          retVal = _deviceSO.UniqueId;
        }
        return retVal;
      }
    }
    /// <summary>
    /// Returns faults currently occuring at device.
    /// </summary>
    public override ICollection<DeviceFault> Faults
    {
      get 
      {
        ICollection<DeviceFault> retVal = new List<DeviceFault>();
        if (IsInitialized())
        {
          retVal = _deviceSO.GetFaults();
        }
        return retVal;
      }
    }

    /// <summary>
    /// Returns warnings currently occuring at device.
    /// </summary>
    public override ICollection<DeviceWarning> Warnings
    {
      get 
      {
        ICollection<DeviceWarning> retVal = new List<DeviceWarning>();
        if (IsInitialized())
        {
          retVal = _deviceSO.GetWarnings();
        }
        return retVal;
      }
    }

    /// <summary>
    /// Liefert die Objektinstanz mit den Anzeigeeinheiten.
    /// </summary>
    public override DeviceCapabilities Capabilities
    {
      get
      {
        DeviceCapabilities value = new DeviceCapabilities();
        if (IsInitialized())
        {
          value = _deviceSO.Capabilities;
        }
        return value;
      }
    }

    /// <summary>
    /// Checks if device supports the specified device interface.
    /// </summary>
    /// <remarks>
    /// If the device instance returns true for IsSupportedInterface, methods of
    /// this interface will work, else methods may throw a DeviceException with 
    /// ErrorCode = 'DeviceErrorCode.Unsupported'.
    /// </remarks>
    /// <param name="interfaceType">Interface type reference</param>
    /// <returns>True if interface is supported</returns>
    public override bool SupportsInterface(Type interfaceType)
    {
      if (interfaceType == null)
      {
        throw new ArgumentNullException("interfaceType");
      }
      return this.GetType().GetInterface(interfaceType.Name) != null;
    }

    #endregion

    #region Misc methods
    public override String RetrieveXmlData()
    {
      CheckInitializedAndOnlineAndClaimed();
      String ret = _deviceSO.RetrieveXmlData();
      return ret;
    }
    #endregion
  }

}
