/*
 * Wraps a serial barcode reader as a device object offering synchronous reads, asynchronous read
 * calls and background ticket detection. Activate starts a polling task that arms the scanner and
 * decodes until one barcode arrives. It then stores that barcode in a short-lived cache, raises
 * TicketDetected and ends. Foreground calls such as IsDataCarrierPresent, ReadDataCarrier and
 * GetInsertedTickets first take a cached barcode younger than 9500 ms, and only otherwise poll the
 * scanner themselves. Device commands from both paths are serialized on the reader's Synchronizer,
 * while a separate lock guards the task and its cancellation source; connecting and disconnecting
 * clear the cache.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Locations;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System.Collections.Generic;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices {
  public class PrintAtHomeReaderDeviceSO : DeviceSO, IDataCarrierReader, IDataCarrierReaderAsync, ITicketDetector {

    /// <summary>
    /// The reader this object drives; it is created in the constructor and set to null on dispose.
    /// </summary>
    private PrintAtHomeReader _theDevice;

    protected override BaseDevice BaseDevice {
      get {
        return _theDevice;
      }
    }

    private PrintAtHomeReaderConfig MyActiveConfig {
      get {
        return (PrintAtHomeReaderConfig)this.ActiveConfig;
      }
    }

    /// <summary>
    /// Together with _barcodeDetected this forms the detection cache; both change together under
    /// _barcodeDetectedSynchronizer, and null with DateTime.MinValue means empty.
    /// </summary>
    private DateTime _barcodeDetectedTime = DateTime.MinValue;

    private string _barcodeDetected;
    private Synchronizer _barcodeDetectedSynchronizer = new Synchronizer();

    /// <summary>
    /// Signalled by the background task once its first disable/enable scan pair has run or failed;
    /// Activate blocks on it before returning.
    /// </summary>
    private ManualResetEvent _taskStarted = new ManualResetEvent(false);
    private Synchronizer _taskSynchronizer = new Synchronizer();


    #region private init

    // shall never be used
    private PrintAtHomeReaderDeviceSO() {
    }

    #endregion


    #region ctor

    /// <summary>
    /// Only the device is built here; the task, the cache and the events stay empty until Activate
    /// or a read runs.
    /// </summary>
    public PrintAtHomeReaderDeviceSO(Communication comm) {

      _theDevice = new PrintAtHomeReader(comm);

    }
    
    #endregion


    #region overrides

    public override bool IsValidDeviceComm(Communication comm) {
      return comm is TorvoZoPrintAtHomeReaderProtocol;
    }

    protected override void BaseDeviceConnect() {
      Trace.Write("PrintAtHomeReaderDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      // Port detection is tried only for serial connections; for any other properties type
      // serialProps is null and Connect runs with the settings unchanged.
      SerialProperties serialProps = _theDevice.InnermostCommunication.GetProperties() as SerialProperties;
      if (serialProps != null) {
        // try finding automatically the connected com port by given additional Hardware ID string
        if (string.IsNullOrEmpty(serialProps.PortName) || serialProps.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase)) {
          // Looks up the COM port of a fixed USB hardware ID; if nothing is found, the empty or
          // "(auto)" port name is left as it was.
          string comPortName = UsbDeviceEnumerator.FindConnectedComPortNameByID(@"INUSBSER_067E_0803\COMMPORT01", true);
          if (!string.IsNullOrEmpty(comPortName)) {
            serialProps.PortName = comPortName;
            // The detected port name must be applied to the communication before Connect,
            // otherwise the old settings would be used.
            _theDevice.InnermostCommunication.ApplyProperties(serialProps);
          }
        }
      }

      if (serialProps != null) {
        Trace.Write(string.Format("PrintAtHomeReaderDeviceSO.BaseDeviceConnect() - connection params: {0}", serialProps.ToString()), TraceLevel.Verbose, TraceGroup, "CDL");
      }

      _theDevice.Connect();

      Trace.Write("PrintAtHomeReaderDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, TraceGroup, "CDL");
    }

    protected override void ApplyConfig(DeviceConfig config) {
      if (config == null) {
        throw new ArgumentNullException("config", "config must not be a null isntance");
      }

      // Ensure that the specified config is the right one
      PrintAtHomeReaderConfig printAtHomeReaderConfig = config as PrintAtHomeReaderConfig;
      if (printAtHomeReaderConfig == null) {
        throw new ArgumentException("Specified configuration must be of type PrintAtHomeReaderConfig", "config");
      }

      // While the device is in Download state, a valid config is accepted but silently not
      // applied.
      if (_theDevice.DeviceState == Devices.DeviceState.Download) {
        return;
      }

      base.ApplyConfig(config);
    }

    protected override void OnDeviceInitialized() {
      base.OnDeviceInitialized();
    }

    public override void OnDeviceDestroying() {
      // Stops background detection before base teardown so the task no longer issues device
      // commands.
      Deactivate();
      base.OnDeviceDestroying();
    }

    protected override void OnDeviceConnected() {
      base.OnDeviceConnected();
      // Clearing on both connect and disconnect keeps a barcode from a previous session from being
      // returned by a later read.
      ClearBarcodeDetectedCache();
    }

    protected override void OnDeviceDisconnecting() {
      ClearBarcodeDetectedCache();
      base.OnDeviceDisconnecting();
    }

    #endregion


    #region helper functions

    /// <summary>
    /// An empty or null barcode empties the cache, so callers cannot store an empty string.
    /// </summary>
    private void FillBarcodeDetectedCache(string barcode) {
      lock (_barcodeDetectedSynchronizer) {
        if (!string.IsNullOrEmpty(barcode)) {
          _barcodeDetected = barcode;
          _barcodeDetectedTime = DateTime.Now;
        } else {
          _barcodeDetected = null;
          _barcodeDetectedTime = DateTime.MinValue;
        }
      }
    }


    /// <summary>
    /// Time in milliseconds for which a detected barcode is kept in the cache.
    /// </summary>
    private static int BARCODE_CACHE_EXPIRATION_TIME = 9500;

    /// <summary>
    /// Returns the cached barcode only while it is younger than 9500 ms at the given time. For
    /// example, a barcode cached at 10:00:00.000 is returned at 10:00:09.400 but not at
    /// 10:00:09.600. The cache is not cleared here, so repeated reads within the window return the
    /// same barcode.
    /// </summary>
    private string GetBarcodeFromBarcodeCache(DateTime time) {
      string barcode = null;

      lock (_barcodeDetectedSynchronizer) {
        if (_barcodeDetected != null) {
          TimeSpan diff = time - _barcodeDetectedTime;
          if (diff.TotalMilliseconds < PrintAtHomeReaderDeviceSO.BARCODE_CACHE_EXPIRATION_TIME) {
            barcode = _barcodeDetected;
          }
        }
      }

      return barcode;
    }

    private void ClearBarcodeDetectedCache() {
      lock (_barcodeDetectedSynchronizer) {
        _barcodeDetected = null;
        _barcodeDetectedTime = DateTime.MinValue;
      }
    }
    
    #endregion


    #region IDataCarrierReader Member

    public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType) {
      // Any media type other than Barcode gets an empty array, meaning no readable position.
      DataCarrierReadWritePosition[] readPositions = new DataCarrierReadWritePosition[] { };

      if (ticketMediaType == TicketMediaType.Barcode) {
        readPositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.Manual };
      }

      return readPositions;
    }

    public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna) {
      bool isDataCarrierPresent = false;

      // Holding the device lock makes a cached lookup and a fallback scanner poll one step, and
      // pauses background polling between its decode calls.
      lock (_theDevice.Synchronizer) {
        try {
          string barcode = GetBarcodeFromBarcodeCache(DateTime.Now);

          if (string.IsNullOrEmpty(barcode)) {
            // The do-while in ReadBarcode checks the timeout only after a decode, so at least one
            // 750 ms decode attempt runs even with this 350 ms limit. A barcode found here is not
            // put into the cache, so a later ReadDataCarrier must read it again.
            barcode = ReadBarcode(350);
          }

          // A DeviceException from the poll is swallowed and reported as no carrier present.
          isDataCarrierPresent = !string.IsNullOrEmpty(barcode);
        }
        catch (DeviceException) { }
      }

      return isDataCarrierPresent;
    }

    public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout) {
      // feedParams is ignored; reading goes straight to the two-parameter overload.
      return ReadDataCarrier(readParams, timeout);
    }

    public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout) {
      Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      DataCarrierReadResult readResult = new DataCarrierReadResult();

      lock (_theDevice.Synchronizer) {

        string barcode = GetBarcodeFromBarcodeCache(DateTime.Now);

        if (string.IsNullOrEmpty(barcode)) {
          barcode = ReadBarcode(timeout);
        }

        if (!string.IsNullOrEmpty(barcode)) {
          // The barcode is always wrapped as Code128FNC1 at the Manual position, whatever
          // symbology the scanner actually decoded.
          Identification barcodeID = IdentificationHelper.CreateBarcodeTicketIdentification(barcode, BarcodeSymbology.Code128FNC1);

          DataCarrier dataCarrier = new DataCarrier(barcodeID, DataCarrierReadWritePosition.Manual);

          dataCarrier.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.Code128FNC1, 0, 0, 0, BarcodeDirection.Bottom2Top, TicketSide.Top, barcode);

          readResult.AssignDataCarrier(dataCarrier);
        } else {
          // An empty result after the cache and the poll is reported as NoTicket instead of an
          // empty read result.
          throw new DeviceException(DeviceErrorCode.NoTicket);
        }
      }

      Trace.Write("PrintAtHomeReaderDeviceSO.ReadDataCarrier() finished", TraceLevel.Verbose, TraceGroup, "CDL");

      return readResult;
    }

    /// <summary>
    /// Polls DecodeData until a barcode arrives or the timeout expires. The scan is re-armed with a
    /// disable/enable pair before the first attempt, since enableScanTime starts at MinValue, and
    /// again every 10 s after that. Returns an empty string when nothing was read.
    /// </summary>
    private string ReadBarcode(int timeout) {
      Trace.Write("PrintAtHomeReaderDeviceSO.ReadBarcode() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      string barcode = string.Empty;

      lock (_theDevice.Synchronizer) {
        try {
          DateTime readStartTime = DateTime.Now;
          DateTime enableScanTime = DateTime.MinValue;

          do {


            // With timeouts above 10 s, this re-arms the scanner partway through the read.
            if ((DateTime.Now - enableScanTime).TotalMilliseconds > 10000) {
              _theDevice.DisableScan();
              _theDevice.EnableScan();
              
              enableScanTime = DateTime.Now;
            }
            barcode = _theDevice.DecodeData(750); // command timeout
          }
          while (string.IsNullOrEmpty(barcode) && (!TimeHelper.IsTimeExpired(readStartTime, timeout)));
        }
        finally {
          // Scanning is disabled on every exit, including exceptions, and is enabled again only
          // while background detection is still running.
          _theDevice.DisableScan();
          // The field is read once into a local so the IsCompleted check and the null check see
          // the same task.
          Task backgroundTask = _task;
          if (backgroundTask != null && !backgroundTask.IsCompleted) {
            _theDevice.EnableScan();
          }
        }
      }

      Trace.Write("PrintAtHomeReaderDeviceSO.ReadBarcode() finished", TraceLevel.Verbose, TraceGroup, "CDL");

      return barcode;
    }


    #endregion


    #region IDataCarrierReaderAsync Member

    public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

    /// <summary>
    /// Subscribers are notified through EventsHelper.FireAsync, so a slow handler does not hold up
    /// the caller.
    /// </summary>
    protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args) {
      EventsHelper.FireAsync<DataCarrierReadEventArgs>(DataCarrierRead, this, args);
    }

    public IAsyncResult StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams) {
      // The shared base implementation runs the asynchronous read and reports results through
      // OnDataCarrierRead.
      return StartReadTicketImpl(feedParams, readParams, OnDataCarrierRead);
    }

    public void StopReadTicket() {
      StopReadTicketImpl();
    }

    public IAsyncResult ReadTicketAsyncOperation {
      get {
        return this.ReadTicketAsyncOperationImpl;
      }
    } 
    #endregion


    #region ITicketDetector Member

    public event EventHandler<TicketDetectedEventArgs> TicketDetected;

    protected virtual void OnTicketDetected(TicketDetectedEventArgs args) {
      Trace.Write("PrintAtHomeReaderDeviceSO.OnTicketDetected() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      // A non-string or empty UserData skips the cache but still raises the event.
      if (args.UserData != null) {
        string barcode = args.UserData as string;
        if (!string.IsNullOrEmpty(barcode)) {
          // Caching comes before the event fires, so a handler that calls ReadDataCarrier gets
          // this barcode without polling the device again.
          FillBarcodeDetectedCache(barcode);
        }
      }

      EventsHelper.FireAsync<TicketDetectedEventArgs>(TicketDetected, this, args);

      Trace.Write("PrintAtHomeReaderDeviceSO.OnTicketDetected() finished", TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// Restarts detection from scratch: any existing task is cancelled first, then a new task with
    /// its own cancellation source is started. The call returns only after the task has armed the
    /// scanner. Holding _taskSynchronizer throughout keeps concurrent Activate or Deactivate calls
    /// from interleaving.
    /// </summary>
    public void Activate() {
      Trace.Write("PrintAtHomeReaderSO.Activate() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      DateTime start = DateTime.Now;

      lock (_taskSynchronizer) {
        // Deactivate if the task has already been activated
        if (_task != null) {
          Deactivate();
        }

        // The event must be reset before the new task starts, otherwise WaitOne could return at
        // once because of the previous task's signal.
        _taskStarted.Reset();

        CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
        Task task = ActivateImpl(cancelTokenSource, _taskStarted, _theDevice);
        
        // Task and token source are published together under the task lock, where Deactivate reads
        // them.
        _task = task;
        _cancelTokenSource = cancelTokenSource;

        // wait until the task has started
        _taskStarted.WaitOne();

        System.Threading.Thread.Sleep(50);
      }

      TimeSpan diff = (DateTime.Now - start);
      Trace.Write("PrintAtHomeReaderSO.Activate() finished - " + diff.TotalMilliseconds.ToString(), TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// Cancels the token, then waits up to 2500 ms for the task. The task's own
    /// TaskCanceledException comes back through DeactivateImpl and is ignored, while other errors
    /// are only traced. The finally block clears both fields in every case.
    /// </summary>
    public void Deactivate() {
      Trace.Write("PrintAtHomeReaderSO.Deactivate() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      lock (_taskSynchronizer) {
        try {
          if (_cancelTokenSource != null) {
            _cancelTokenSource.Cancel();
          }

          if (_task != null) {
            DeactivateImpl(_task);
          }
        }
        catch (TaskCanceledException) {
          // ignore canceled task exceptions
        }
        catch (Exception e) {
          Trace.Write("PrintAtHomeReaderSO.Deactivate() error: " + e.Message, TraceLevel.Error, TraceGroup, "CDL");
        }
        finally {
          if (_task != null) {
            // A task still running after the 2500 ms wait is not disposed, because Task.Dispose
            // throws on an incomplete task; only the reference is dropped.
            if (_task.IsCompleted) {
              _task.Dispose();
            }
            _task = null;
          }

          if (_cancelTokenSource != null) {
            _cancelTokenSource.Dispose();
            _cancelTokenSource = null;
          }
        }
      }

      Trace.Write("PrintAtHomeReaderSO.Deactivate() finished", TraceLevel.Verbose, TraceGroup, "CDL");
    }

    /// <summary>
    /// This reports true as long as a task reference exists, including after the task has ended on
    /// its first barcode, until Deactivate clears it.
    /// </summary>
    public bool IsActivated() {
      Trace.Write("PrintAtHomeReaderSO.IsActivated() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      
      bool result = false;
      lock (_taskSynchronizer) {
        result = _task != null;
      }

      Trace.Write("PrintAtHomeReaderSO.IsActivated() finished", TraceLevel.Verbose, TraceGroup, "CDL");

      return result;
    }

    /// <summary>
    /// Builds and starts the detection task. It arms the scanner, signals taskStarted, then loops:
    /// it checks for cancellation, re-arms the scanner every 60 s, and decodes for up to 450 ms
    /// under the device lock. The loop ends after the first non-empty barcode, so each Activate
    /// detects at most one ticket.
    /// </summary>
    private Task ActivateImpl(CancellationTokenSource cancelTokenSource, ManualResetEvent taskStarted, PrintAtHomeReader reader) {
      if (cancelTokenSource == null) {
        throw new ArgumentNullException("cancelTokenSource");
      }
      if (taskStarted == null) {
        throw new ArgumentNullException("taskStarted");
      }
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      Task task = new Task(() => {
        try {
          this._theDevice.DisableScan();
          this._theDevice.EnableScan();
        }
        finally {
          // Set in finally so Activate is released even when arming throws; in that case the
          // exception ends the task before the loop runs.
          taskStarted.Set();
        }

        DateTime enableScanTime = DateTime.Now;

        while (true) {
          #region cancel task requested
          // Cancellation is seen only between decode attempts, so Deactivate may wait up to one
          // 450 ms decode or one 500 ms error pause before the task stops.
          if (cancelTokenSource.IsCancellationRequested) {
            lock (_theDevice.Synchronizer) {
              _theDevice.DisableScan();
            }
            // Ending the task with this exception makes Wait in DeactivateImpl throw an
            // AggregateException, which Deactivate unwraps and ignores.
            throw new TaskCanceledException();
          }
          #endregion
          #region scan barcode
          try {
            if ((DateTime.Now - enableScanTime).TotalMilliseconds > 60000) {
              lock (_theDevice.Synchronizer) {
                _theDevice.DisableScan();
                _theDevice.EnableScan();
              }

              enableScanTime = DateTime.Now;
            }

            // The lock is held only around each decode, so foreground reads can take the device
            // between polls.
            lock (_theDevice.Synchronizer) {
              string barcode = _theDevice.DecodeData(450); // command timeout 

              if (!string.IsNullOrEmpty(barcode)) {
                TicketDetectedEventArgs args = new TicketDetectedEventArgs();
                args.ReadAntenna = DataCarrierReadWritePosition.Manual;
                args.TicketPosition = TicketPosition.Manual;
                args.UserData = barcode;

                // Raised while the device lock is still held; the handlers run through FireAsync,
                // which keeps them from running inside that lock.
                OnTicketDetected(args);

                break;
              }
            }
          }
          #region handle exceptions thrown while scanning
          catch (CommunicationException) {
            // Any error during a poll is followed by a 500 ms pause and another attempt, so the
            // loop keeps going until a barcode arrives or cancellation is requested.
            System.Threading.Thread.Sleep(500);
          }
          catch (DeviceException) {
            System.Threading.Thread.Sleep(500);
          }
          catch (Exception) {
            System.Threading.Thread.Sleep(500);
          }
          #endregion
          #endregion
        }
      }, cancelTokenSource.Token);

      task.Start();

      System.Threading.Thread.Sleep(1);

      return task;
    }

    /// <summary>
    /// Wait(2500) returns false on timeout without throwing; only a faulted or cancelled task
    /// surfaces here, as its first inner exception.
    /// </summary>
    private void DeactivateImpl(Task task) {
      if (task == null) {
        throw new ArgumentNullException("task");
      }

      try {
        task.Wait(2500);
      }
      catch (AggregateException ae) {
        Exception innerException = ae.InnerException;

        throw innerException;
      }
    }


    private Task _task;
    private CancellationTokenSource _cancelTokenSource;

    #endregion


    #region IDataCarrierLocationDetector Members

    public List<TicketPosition> GetInsertedTickets() {
      Trace.Write("PrintAtHomeReaderSO.GetInsertedTickets() entered", TraceLevel.Verbose, TraceGroup, "CDL");

      List<TicketPosition> ticketPositions = new List<TicketPosition>();

      // Returns Manual only when a cached or freshly polled barcode exists; otherwise the list is
      // empty.
      if (IsDataCarrierPresent(DataCarrierReadWritePosition.Manual)) {
        ticketPositions.Add(TicketPosition.Manual);
      }

      Trace.Write("PrintAtHomeReaderSO.GetInsertedTickets() finished", TraceLevel.Verbose, TraceGroup, "CDL");

      return ticketPositions;
    }

    #endregion

    #region IDisposable

    protected override void Dispose(bool disposing) {
      try {
        if (!Disposed) {
          if (disposing) {
            // Shutdown runs before the reader is disposed, so the device still exists while it
            // runs.
            this.Shutdown();
            if (_theDevice != null) {
              _theDevice.Dispose();
              _theDevice = null;
            }
          }
        }
      }
      finally {
        base.Dispose(disposing);
      }
    }

    #endregion
  }
}
