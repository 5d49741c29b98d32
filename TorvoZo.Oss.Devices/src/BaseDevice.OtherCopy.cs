/*
 * Abstract base for a device reached through a communication stack. Derived classes supply
 * connect, disconnect, the liveness check and the type, serial number, version and unique-ID
 * factories, while this class keeps the shared state. Connection state is read and written under
 * the Synchronizer object. The name, type, board, serial and firmware fields are written together
 * under a second lock by ApplyVersionInformation and cleared by ResetVersionInformation. Errors go
 * out through the ErrorDetected event, either synchronously or as a Begin/End pair whose result
 * carries the subscriber's DialogResult, and disposing disconnects before releasing the stack.
 */
using System;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using TorvoZo.Oss;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using System.Windows.Forms;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices {
  public abstract class BaseDevice : IDisposable {

    public event EventHandler<ErrorDetectedEventArgs> ErrorDetected;
    public event EventHandler<NotifySentEventArgs> NotifySent;
    /// <summary>
    /// Stays null after the parameterless constructor until the internal Communication setter
    /// assigns a stack, which is why Dispose checks it for null.
    /// </summary>
    private TorvoZo.Communications.Communication _comm;
    private bool _disposed;
    private DeviceState _deviceState;
    private ConnectionState _connectionState;
    /// <summary>
    /// Lock object for _connectionState and the lock CheckAliveStatus takes; it is exposed through
    /// the Synchronizer property so callers can coordinate on the same object.
    /// </summary>
    private Synchronizer _synchronizer = new Synchronizer();
    private bool _bootKernel;
    /// <summary>
    /// Guards the version fields as one set; it is a separate object from _synchronizer, so holding
    /// one lock does not block code that needs the other.
    /// </summary>
    private Synchronizer _versionInfoSynchronizer = new Synchronizer();
    private string _deviceName = string.Empty;
    private string _deviceTypeName = string.Empty;
    private string _deviceBoardId = string.Empty;
    private string _deviceSerialNumber = string.Empty;
    /// <summary>
    /// ResetVersionInformation restores these same default version and date values.
    /// </summary>
    private Version _firmwareVersion = new Version(0, 0, 0);
    private DateTime _firmwareVersionDate = new DateTime(1970, 1, 1);
    private string _versionString = string.Empty;
    private DeviceTypeInformation _deviceTypeInformation = new DeviceTypeInformation();
    private List<SerialNumberInfo> _serialNumberInfo = new List<SerialNumberInfo>();
    
    protected abstract DeviceTypeInformation CreateTypeInformation();
    protected abstract IList<SerialNumberInfo> CreateSerialNumberInfoCollection();
    protected abstract IList<VersionInfo> CreateVersionInfoCollection();
    
    protected BaseDevice() {
    }
    
    protected BaseDevice(TorvoZo.Communications.Communication comm) {
      if (comm == null) {
        throw new ArgumentNullException("comm", "The specified communication instance must not be null!");
      }
      _comm = comm;
    }
    
    public override string ToString() {
      return this.DeviceName;
    }
    
    public abstract bool IsAlive();

    public abstract void Connect();
    
    public abstract void Disconnect();
    
    public TorvoZo.Communications.Communication Communication {
      get {
        return _comm;
      }
      // Rejects null and replaces the reference without disposing the previously held instance.
      internal set {
        if (value == null) {
          throw new ArgumentNullException("value");
        }
        _comm = value;
      }
    }

    public TorvoZo.Communications.Communication InnermostCommunication {
      get { return CommunicationHelper.ExtractInnermostCommunication(_comm); }
    }
    
    public object Synchronizer {
      get { return _synchronizer; }
    }
    
    protected bool Disposed {
      get {
        return _disposed;
      }
    }
    
    public abstract string TraceGroup { get; }

    ///<summary>
    /// Closes the connection to the device, if there is any, and releases 
    /// any allocated resource.
    ///</summary>
    ///<remarks>
    /// Once this method has been called the instance may no longer be used!
    ///</remarks>
    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// Closes the connection to the device, if there is any, and releases 
    /// any allocated resource if the specified disposing parameter is true.
    ///</summary>
    /// <param name="disposing">A boolean value indicating whether all resources should be released or not.</param>
    /// <remarks>
    /// Once this method has been called the instance may no longer be used!
    /// </remarks>
    protected virtual void Dispose(bool disposing) {
      // Only the first call does any work; _disposed is set afterwards on every path, including
      // the finalizer path.
      if (!_disposed) {
        if (disposing) {
          // Disconnect runs while the stack still exists, because the stack is disposed and nulled
          // only after it; on the finalizer path (disposing false) neither is touched, since other
          // managed objects may already have been finalized.
          this.Disconnect();
          if (_comm != null) {
            this._comm.Dispose();
            this._comm = null;
          }
        }
      }
      _disposed = true;
    }
    
    // Finalizes the instance. This is the C# and managed C++ destructor.
    ~BaseDevice() {
      this.Dispose(false);
    }
    
    public abstract ulong CreateUniqueID();
    
    public DeviceState DeviceState {
      get { return _deviceState; }
    }
    
    protected void SetDeviceState(bool bootKernel) {
      // true maps to Download and false to Main; the overload below ignores a repeat of the
      // current state, so only real transitions are traced.
      DeviceState newState = bootKernel ? TorvoZo.Oss.Devices.DeviceState.Download : TorvoZo.Oss.Devices.DeviceState.Main;
      this.SetDeviceState(newState);
    }
    
    protected void SetDeviceState(DeviceState newState) {
      if (newState != _deviceState) {
        Trace.Write("BaseDevice.SetDeviceState(): from " + _deviceState.ToString() + " -> " + newState.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
        _deviceState = newState;
      }
    }
    
    public ConnectionState ConnectionState {
      get {
        lock (this.Synchronizer) {
          return _connectionState;
        }
      }
    }
    
    protected void SetConnectionState(ConnectionState newState) {
      lock (this.Synchronizer) {
        // The comparison and the write happen inside one lock, so two concurrent callers cannot
        // both trace and apply the same transition.
        if (_connectionState != newState) {
          Trace.Write("BaseDevice.SetConnectionState(): from " + _connectionState.ToString() + " -> " + newState.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
          _connectionState = newState;
        }
      }
    }

    public bool IsConnected() {
      lock (this.Synchronizer) {
        return _connectionState == TorvoZo.Oss.Devices.ConnectionState.Connected;
      }
    }

    protected virtual string CreateCompleteVersionString() {
      lock (_versionInfoSynchronizer) { 
        return _versionString; 
      }
    }
    
    /// <summary>
    /// Checks whether the device is still available or not.
    /// </summary>
    /// <exception cref="DeviceException">Thrown if the device is not available.</exception>
    public void CheckAliveStatus() {
      // CheckLock is given the TimeoutException to raise if the lock on the shared Synchronizer
      // was not obtained; the overload below documents its timeout in milliseconds, and this one
      // passes 3500.
      using (ObjectLocker locker = new ObjectLocker(this.Synchronizer, 3500)) {
        locker.CheckLock(new TimeoutException("CheckAliveStatus(): could not acquire lock within timeout!"));
        // A false result from the derived IsAlive becomes a DeviceException with
        // DeviceNotConnected.
        if (!this.IsAlive()) {
          throw new DeviceException(DeviceErrorCode.DeviceNotConnected);
        }
      }
    }

    /// <summary>
    /// Checks whether the device is still available or not.
    /// </summary>
    /// <param name="timeout">Specifies the amount of milliseconds until the lock operation times out.</param>
    /// <exception cref="DeviceException">Thrown if the device is not available.</exception>
    /// <exception cref="TimeoutException">Thrown if the lock cannot be acquired within the specified amount of time.</exception>
    public void CheckAliveStatus(int timeout) {
      using (ObjectLocker locker = new ObjectLocker(this.Synchronizer, timeout)) {
        locker.CheckLock(new TimeoutException("CheckAliveStatus(): could not acquire lock within timeout!"));
        if (!this.IsAlive()) {
          throw new DeviceException(DeviceErrorCode.DeviceNotConnected);
        }
      }
    }

    public string DeviceName {
      get { 
        return this._deviceName; 
      }
    }

    public string DeviceType {
      get {
        return _deviceTypeName;
      }
    }
    
    public string BoardId {
      get { 
        return this._deviceBoardId; 
      }
    }
    
    public string SerialNumber {
      get { 
        return this._deviceSerialNumber; 
      }
    }
    
    public Version Version {
      get { 
        return this._firmwareVersion; 
      }
    }

    public DateTime VersionDate {
      get { 
        return this._firmwareVersionDate; 
      }
    }

    public string VersionString {
      get { 
        return this._versionString; 
      }
    }
    
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
    protected void ApplyVersionInformation(string deviceTypeName, string deviceBoardId, string deviceSerialNumber, Version firmwareVersion, DateTime firmwareVersionDate, string versionString, DeviceTypeInformation typeInformation, bool bootKernel) {
      // Passes the type name as the device name too, so DeviceName and DeviceType read the same
      // after this call.
      this.ApplyVersionInformation(deviceTypeName, deviceTypeName, deviceBoardId, deviceSerialNumber, firmwareVersion, firmwareVersionDate, versionString, typeInformation, bootKernel);
    }
    
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string")]
    protected void ApplyVersionInformation(string deviceName, string deviceTypeName, string deviceBoardId, string deviceSerialNumber, Version firmwareVersion, DateTime firmwareVersionDate, string versionString, DeviceTypeInformation typeInformation, bool bootKernel) {
      // Every reference argument is checked before the lock is taken, so a null throws and leaves
      // the previous version set fully intact. The date and the bootKernel flag are value types
      // and need no check.
      if (deviceName == null) {
        throw new ArgumentNullException("deviceName");
      }
      if (deviceTypeName == null) {
        throw new ArgumentNullException("deviceTypeName");
      }
      if (deviceBoardId == null) {
        throw new ArgumentNullException("deviceBoardId");
      }
      if (deviceSerialNumber == null) {
        throw new ArgumentNullException("deviceSerialNumber");
      }
      if (firmwareVersion == null) {
        throw new ArgumentNullException("firmwareVersion");
      }
      if (versionString == null) {
        throw new ArgumentNullException("versionString");
      }
      if (typeInformation == null) {
        throw new ArgumentNullException("typeInformation");
      }
      // Writing under _versionInfoSynchronizer lets ApplicationVersionInfo and
      // CreateCompleteVersionString, which take the same lock, see either the whole old set or the
      // whole new one.
      lock (_versionInfoSynchronizer) {
        _deviceName = deviceName;
        _deviceTypeName = deviceTypeName;
        _deviceBoardId = deviceBoardId;
        _deviceSerialNumber = deviceSerialNumber;
        _firmwareVersion = firmwareVersion;
        _firmwareVersionDate = firmwareVersionDate;
        _versionString = versionString;
        _deviceTypeInformation = typeInformation;
        _bootKernel = bootKernel;
      }
    }
    
    protected void ResetVersionInformation() {
      // Restores the field defaults and clears the bootloader and script package info;
      // _deviceBoardId keeps its current value.
      lock (_versionInfoSynchronizer) { 
        _deviceName = string.Empty;
        _deviceTypeName = string.Empty;
        _deviceSerialNumber = string.Empty;
        _firmwareVersion = new Version(0, 0, 0);
        _firmwareVersionDate = new DateTime(1970, 1, 1);
        _versionString = string.Empty;
        _deviceTypeInformation = new DeviceTypeInformation();
        _bootKernel = false;
        this.BootloaderVersionInfo = null;
        this.ScriptPackageVersionInfo = null;
      }
    }

    public DeviceTypeInformation TypeInformation {
      get {
        return _deviceTypeInformation;
      }
    }

    public bool BootKernel {
      get { 
        return _bootKernel;
      }
    }

    public virtual ApplicationVersionInfo ApplicationVersionInfo {
      get {
        lock (_versionInfoSynchronizer) {
          // A new object is built on each read under the version lock. For firmware version 2.5.7
          // this gives HwVersion 2, Release 2, Update 5 and Revision 7. BootKernel is taken from
          // DeviceState being Download, not from the _bootKernel field.
          ApplicationVersionInfo versionInfo = new ApplicationVersionInfo() {
            DeviceType = this.DeviceType,
            BoardId = this.BoardId,
            SerialNumber = this.SerialNumber,
            HwVersion = (byte)Version.Major,
            Release = (byte)Version.Major,
            Update = (byte)Version.Minor,
            Revision = (byte)Version.Build,
            VersionDate = this.VersionDate,
            BootKernel = this.DeviceState == TorvoZo.Oss.Devices.DeviceState.Download,
            VersionString = VersionString
          };
          return versionInfo;
        }
      }
    }

    public BootloaderVersionInfo BootloaderVersionInfo { get; internal set; }

    public ScriptPackageVersionInfo ScriptPackageVersionInfo { get; internal set; }

    public virtual IList<SerialNumberInfo> SerialNumberInfo {
      get {
        // This property and VersionInfo below call their factory on every read; nothing is cached
        // here.
        return this.CreateSerialNumberInfoCollection();
      }
    }

    public virtual IList<VersionInfo> VersionInfo {
      get {
        return this.CreateVersionInfoCollection();
      }
    }
    
    public string CompleteVersionString {
      get { 
        return this.CreateCompleteVersionString(); 
      } 
    }
    
    public ulong UniqueID { 
      get {
        // Calls CreateUniqueID on every read.
        return this.CreateUniqueID();
      }
    }
    
    protected virtual void OnNotifySent(NotifySentEventArgs args) {
      EventsHelper.Fire(NotifySent, this, args);
    }
    
    protected virtual DialogResult OnErrorDetected(ErrorDetectedEventArgs args) {
      // Handlers report their choice by setting DialogResult on the args, and that value is read
      // only after the event has fired.
      EventsHelper.Fire(ErrorDetected, this, args);
      return args.DialogResult;
    }
    
    protected DialogResult AbortRetryIgnoreOnError(Exception exc, string msg) {
      // This helper and RetryOnError differ only in the button set offered to subscribers:
      // Abort/Retry/Ignore here, Retry/Cancel below.
      ErrorDetectedEventArgs errorArgs = new ErrorDetectedEventArgs(msg, this, exc, MessageBoxButtons.AbortRetryIgnore);
      DialogResult result = this.OnErrorDetected(errorArgs);
      return result;
    }

    protected DialogResult RetryOnError(Exception exc, string msg) {
      ErrorDetectedEventArgs errorArgs = new ErrorDetectedEventArgs(msg, this, exc, MessageBoxButtons.RetryCancel);
      DialogResult result = this.OnErrorDetected(errorArgs);
      return result;
    }

    protected IAsyncResult AsyncBeginRetryOnError(Exception exc, string msg) {
      return AsyncBeginRetryOnError(exc, msg, MessageBoxButtons.RetryCancel);
    }
    
    protected IAsyncResult AsyncBeginRetryOnError(Exception exc, string msg, MessageBoxButtons buttons) {
      Trace.Write("*** BaseDevice.AsyncBeginRetryOnError() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      IAsyncResult ar = null;
      // With no subscribers no call is started and null is returned, while AsyncEndRetryOnError
      // rejects null, so callers must check the result before ending.
      if (ErrorDetected != null) {
        ErrorDetectedEventArgs errorArgs = new ErrorDetectedEventArgs(msg, this, exc, buttons);
        // The args are passed both as the event argument and as the async state, so
        // AsyncEndRetryOnError can recover the same object and read the DialogResult the handler
        // set.
        ar = this.ErrorDetected.BeginInvoke(this, errorArgs, null, errorArgs);
      }
      return ar;
    }
    
    protected DialogResult AsyncEndRetryOnError(IAsyncResult ar) {
      if (ar == null) {
        throw new ArgumentNullException("ar");
      }
      Trace.Write("*** BaseDevice.AsyncEndRetryOnError() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      DialogResult dialogResult = DialogResult.None;
      if (ErrorDetected != null) {
        // EndInvoke waits for the handler to finish and rethrows any exception it raised before
        // the result is read.
        this.ErrorDetected.EndInvoke(ar);
        ErrorDetectedEventArgs errorArgs = (ErrorDetectedEventArgs)ar.AsyncState;
        dialogResult = errorArgs.DialogResult;
      }
      return dialogResult;
    }
  }
}
