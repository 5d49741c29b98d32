/*
 * Wraps a barcode scanner as a device service that reads tickets on demand and can also watch for
 * them in the background. Every scan goes through ReadBarcode, which holds the device's
 * Synchronizer, so a foreground read and the background detection task never drive the scanner at
 * the same time. When the background task (started by Activate, stopped by Deactivate) finds a
 * barcode, it stores it in a short-lived cache and raises TicketDetected. A ReadDataCarrier or
 * IsDataCarrierPresent call within 1500 ms of the detection then takes the cached value instead of
 * scanning again. The cache is cleared on connect and before disconnect.
 */
namespace TorvoZo.Oss.Devices
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    using TorvoZo.Communications;    
    using TorvoZo.Common.Trace;    
    using TorvoZo.Oss.Common.Time;
    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Common.Identifications;
    using TorvoZo.Oss.DataCarriers;

    using System.Threading;
    using System.Threading.Tasks;

    using Trace = TorvoZo.Common.Trace.Trace;

    public class PrintAtHomeScannerDeviceSO : DeviceSO, IDataCarrierReader, ITicketDetector
    {
        #region Construction
        /// <summary>
        /// Leaves _theDevice null, so BaseDevice and every scanner call would have no device behind
        /// them.
        /// </summary>
        private PrintAtHomeScannerDeviceSO()
        {
        }

        public PrintAtHomeScannerDeviceSO(Communication comm)
        {
            // The scanner object wraps the given communication and is disposed in Dispose(bool).
            _theDevice = new PrintAtHomeScanner(comm);
        }
        #endregion

        #region Properties
        protected override BaseDevice BaseDevice { get { return _theDevice; } }

        /// <summary>
        /// The cast throws InvalidCastException if ActiveConfig is some other config type;
        /// ApplyConfig lets only PrintAtHomeScannerConfig through to the base.
        /// </summary>
        private PrintAtHomeScannerConfig MyActiveConfig
        {
            get { return ((PrintAtHomeScannerConfig)ActiveConfig); }
        }
        #endregion

        public override bool IsValidDeviceComm(Communication comm)
        {
            // Only the scanner protocol type is accepted, unlike devices that accept any non-null
            // communication.
            return comm is TorvoZoPrintAtHomeScannerProtocol;
        }

        #region Configuration
        protected override void ApplyConfig(DeviceConfig config)
        {
            // The null and type checks run before the state check, so a wrong config is rejected
            // even while the device is in Download state.
            if (config == null) { throw new ArgumentNullException("config", "config must not be a null isntance"); }

            PrintAtHomeScannerConfig prtAtHomeScannerConfig = config as PrintAtHomeScannerConfig;
            if (prtAtHomeScannerConfig == null)
            {
                throw new ArgumentException("Specified configuration must be of type PrintAtHomScannerConfig", "config");
            }

            // In Download state the config is accepted but not passed to the base, so it is not
            // applied at all.
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                return;
            }
            
            base.ApplyConfig(config);
        }

        /// <summary>
        /// Reset device specific states and settings.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();

            DeviceState state = _theDevice.DeviceState;
        }

        /// <summary>
        /// Stops the background detection task first, so no ReadBarcode call is left running
        /// against the device while the base tears it down.
        /// </summary>
        public override void OnDeviceDestroying()
        {
            // Stopping eventually running scanning task
            Deactivate();

            base.OnDeviceDestroying(); 
        }

        protected override void OnDeviceConnected()
        {
            base.OnDeviceConnected();

            // Clearing the cache on connect means a barcode cached before a reconnect cannot be
            // returned afterwards.
            ClearBarcodeDetectedCache();
        }

        protected override void OnDeviceDisconnecting()
        {
            // The cache is cleared before the base disconnect runs.
            ClearBarcodeDetectedCache();

            base.OnDeviceDisconnecting();
        }

        #region Barcode detected cache
        /// <summary>
        /// Lifetime of a cached barcode in milliseconds; GetBarcodeFromBarcodeCache compares the
        /// age with a strict less-than.
        /// </summary>
        private static int BARCODE_CACHE_EXPIRATION_TIME = 1500;  // msec
        
        /// <summary>
        /// DateTime.MinValue together with a null barcode marks an empty cache.
        /// </summary>
        private DateTime _barcodeDetectedTime = DateTime.MinValue;
        private string _barcodeDetected;

        /// <summary>
        /// Synchronizes barcode detection and access to barcode detected cache
        /// </summary>
        private Synchronizer _barcodeDetectedSynchronizer = new Synchronizer();

        /// <summary>
        /// A null or empty barcode empties the cache in the same way as ClearBarcodeDetectedCache.
        /// Any other value replaces the entry and restarts its 1500 ms lifetime from DateTime.Now.
        /// </summary>
        private void FillBarcodeDetectedCache(string barcode)
        {
            lock (_barcodeDetectedSynchronizer)
            {
                if (!string.IsNullOrEmpty(barcode))
                {
                    _barcodeDetected = barcode;
                    _barcodeDetectedTime = System.DateTime.Now;
                }
                else
                {
                    _barcodeDetected = null;
                    _barcodeDetectedTime = System.DateTime.MinValue;
                }
            }
        }
      
        /// <summary>
        /// Returns a cached barcode if available. If there is no chached barcode or it is expired, then method return null. Timeout for cache is 
        /// <see cref="BARCODE_CACHE_EXPIRATION_TIME"/> msec
        /// </summary>
        /// <param name="time">Time related to current for time related to detection</param>
        private string GetBarcodeFromBarcodeCache(DateTime time)
        {
            // Stays null when the cache is empty or the entry is too old, which callers test with
            // IsNullOrEmpty.
            string barcodeToReturn = null;

            lock (_barcodeDetectedSynchronizer)
            {
                // Is there a barcode in the cache?
                if (_barcodeDetected != null)
                {
                    // Has entry time expired?
                    TimeSpan tsActive = time - _barcodeDetectedTime;
                    // Example: a barcode cached at 10:00:00.000 and queried at 10:00:01.499 is
                    // 1499 ms old and is returned; at 10:00:01.500 it is 1500 ms old and null
                    // comes back. Reading does not remove the entry, so repeated calls within the
                    // window return the same barcode.
                    if ((double)tsActive.TotalMilliseconds < BARCODE_CACHE_EXPIRATION_TIME)
                    {
                        barcodeToReturn = _barcodeDetected;
                    }                    
                }
            }

            return barcodeToReturn;
        }

        private void ClearBarcodeDetectedCache()
        {
            lock (_barcodeDetectedSynchronizer)
            {
                _barcodeDetected = null;
                _barcodeDetectedTime = System.DateTime.MinValue;
            }
        }
        #endregion

        #endregion

        #region IDataCarrierReader interface

        /// <summary>
        /// Only the Barcode media type maps to a read position, the barcode scanner. Every other
        /// media type gets an empty array rather than null.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            DataCarrierReadWritePosition[] antennas = new DataCarrierReadWritePosition[] { };

            if (ticketMediaType == TicketMediaType.Barcode)
            {
                antennas = new DataCarrierReadWritePosition[] { 
                    DataCarrierReadWritePosition.BarcodeScanner 
                };
            }

            return antennas;
        }

        /// <summary>
        /// The antenna argument is not used. The check takes a fresh cached barcode first and
        /// otherwise scans for up to 750 ms. A DeviceException during the scan is swallowed and
        /// reported as not present.
        /// </summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            bool present = false;

            // Holding the device lock across both the cache check and the scan keeps the
            // background task from scanning in between. ReadBarcode takes the same lock again,
            // which Monitor allows on one thread.
            lock (_theDevice.Synchronizer)
            {
                try
                {
                    string readBarcode = GetBarcodeFromBarcodeCache(System.DateTime.Now);
                    if (string.IsNullOrEmpty(readBarcode))
                    {
                        readBarcode = ReadBarcode(750);
                    }

                    if (!string.IsNullOrEmpty(readBarcode))
                    {
                        present = true;
                    }
                }
                catch (DeviceException)
                {
                }
            }

            return present;
        }
        
        /// <summary>
        /// The feed parameters are ignored; this overload only forwards to the two-argument
        /// version.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            return ReadDataCarrier(readParams, timeout);
        }

        /// <summary>
        /// Prefers a cached barcode younger than 1500 ms and otherwise scans for up to timeout
        /// milliseconds. A barcode is always wrapped as a Code 128 ticket identification read at
        /// the scanner position. Having no barcode is reported as a DeviceException with NoTicket,
        /// never as an empty result.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.ReadDataCarrier() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            DataCarrierReadResult readResult = new DataCarrierReadResult();
            
            lock (_theDevice.Synchronizer)
            {
                string readBarcode = GetBarcodeFromBarcodeCache(System.DateTime.Now);
                if (string.IsNullOrEmpty(readBarcode))
                {
                    readBarcode = ReadBarcode(timeout);
                }

                if (!string.IsNullOrEmpty(readBarcode))
                {
                    // Code_128 is fixed here; the symbology actually scanned is not queried from
                    // the device.
                    Identification ident = IdentificationHelper.CreateBarcodeTicketIdentification(readBarcode, BarcodeSymbology.Code_128);
                    DataCarrier dataCarrier = new DataCarrier(ident, DataCarrierReadWritePosition.BarcodeScanner);
                    dataCarrier.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.Code_128, 0, 0, 0, BarcodeDirection.Unknown, TicketSide.Front, readBarcode);
                    readResult.AssignDataCarrier(dataCarrier);
                }
                else
                {
                    throw new DeviceException(DeviceErrorCode.NoTicket);
                }

            }

            Trace.Write("PrintAtHomeScannerDeviceSO.ReadDataCarrier() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            return readResult;
        }

        /// <summary>
        /// Polls DecodeData in 250 ms steps until it returns a non-empty string or TimeHelper
        /// reports that timeout has expired since start. Because of the do-while, at least one
        /// decode attempt is made even with a zero timeout. The result is the last DecodeData
        /// value, so callers treat null and empty alike as nothing read.
        /// </summary>
        private string ReadBarcode(int timeout)
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.ReadBarcode() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            string barcode = string.Empty;

            lock (_theDevice.Synchronizer)
            {
                try
                {
                    // Scanning is enabled and a session opened for this call only, so the scanner
                    // is idle between reads.
                    _theDevice.EnableScan();
                    _theDevice.StartSession();

                    DateTime start = DateTime.Now;
                    do
                    {
                        barcode = _theDevice.DecodeData(250);
                        if (!string.IsNullOrEmpty(barcode))
                        {
                            // read successful
                            break;
                        }
                    } while (!TimeHelper.IsTimeExpired(start, timeout));
                }
                finally 
                {
                    // Runs even when DecodeData throws, so the session is closed and scanning
                    // disabled on every exit path. The exception itself still reaches the caller.
                    _theDevice.StopSession();
                    _theDevice.DisableScan();
                }
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.ReadBarcode() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            return barcode;
        }
        #endregion

        #region ITicketDetector interface

        public event EventHandler<TicketDetectedEventArgs> TicketDetected;

        /// <summary>
        /// Caches the barcode carried in UserData before raising TicketDetected, so a handler that
        /// then calls ReadDataCarrier within 1500 ms gets that barcode without a second scan.
        /// Non-string or empty UserData leaves the cache unchanged.
        /// </summary>
        protected virtual void OnTicketDetected(TicketDetectedEventArgs args)
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.OnTicketDetected() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            // Intercept user data in TicketDetectedEventArgs. It was read in ActivateImpl task body.
            if (args.UserData != null)
            {
                string barcode = args.UserData as string;
                if (!string.IsNullOrEmpty(barcode))
                {
                    FillBarcodeDetectedCache(barcode);
                }
            }

            EventsHelper.FireAsync(TicketDetected, 
                                    this, 
                                    args);

            Trace.Write("PrintAtHomeScannerDeviceSO.OnTicketDetected() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);
        }
        #endregion

        #region DeviceSO overrides

        #region Activate/Deactivate
        /// <summary>
        /// Starts one background detection task and keeps it with its cancellation source under
        /// _taskSynchronizer. The task ends by itself after the first barcode it detects, so
        /// Activate must be called again to detect the next ticket.
        /// </summary>
        public void Activate()
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.Activate() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            lock (_taskSynchronizer)
            {
                // If a task is still referenced, Deactivate cancels it and releases it first. The
                // lock is reentrant on this thread, so this call does not block.
                if (_task != null)
                {
                    // This should not happen!
                    // Try to stop backgroud task if any
                    Deactivate();
                }

                // Create a cancellation source used for gracefully stopping
                // already running activation task (see Deactivate method)
                CancellationTokenSource cancelTokenSource = new CancellationTokenSource();

                // Create an asynchronous task used to implement ticket detection mechanism
                Task task = ActivateImpl(cancelTokenSource);

                // Keep reference to task and cancellation source for stopping this process
                // at another point in time by sending the cancel signal (see Deactivate method)
                _task = task;
                // Both references are stored together, so Deactivate can signal and wait on
                // exactly this task.
                _cancelTokenSource = cancelTokenSource;
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.Activate() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);
        }

        /// <summary>
        /// Errors while stopping are logged, not rethrown. The finally block then disposes the
        /// task if it has finished, clears it and disposes and clears the cancellation source,
        /// so IsActivated reports false afterwards.
        /// </summary>
        public void Deactivate()
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.Deactivate() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            lock (_taskSynchronizer)
            {
                try
                {
                    try
                    {
                        if (_cancelTokenSource != null)
                        {
                            // Send cancel signal to gracefully stop ticket detection task
                            _cancelTokenSource.Cancel();
                        }
                
                        if (_task != null)
                        {
                            // Wait for ticket detection task to complete and therefore stop
                            DeactivateImpl(_task);
                        }
                    }
                    catch (TaskCanceledException)
                    {
                        // Everything normal
                    }
                    catch (Exception ex)
                    {
                        // No rethrow here because this could break dispose mechanism
                        Trace.Write(string.Format("PrintAtHomeScannerDeviceSO.Deactivate() error: {0}", ex.Message), 
                                    TraceLevel.Error, 
                                    TraceGroup);
                    }
                }
                finally 
                {
                    if (_task != null)
                    {
                        if (_task.IsCompleted)
                        {
                            _task.Dispose();
                        }
                        _task = null;
                    }
                    if (_cancelTokenSource != null)
                    {
                        _cancelTokenSource.Dispose();
                        _cancelTokenSource = null;
                    }
                }
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.Deactivate() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);
        }

        /// <summary>
        /// Reports whether a task reference is held, not whether it is still running. After the
        /// task stops on its own following a detection, this stays true until Deactivate is called.
        /// </summary>
        public bool IsActivated()
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.IsActivated() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            bool activated = false;

            lock (_taskSynchronizer)
            {
                activated = ( _task != null );
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.IsActivated() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            return activated;
        }

        /// <summary>
        /// Synchronizes activate/deactivate operations
        /// </summary>
        private Synchronizer _taskSynchronizer = new Synchronizer();

        /// <summary>
        /// Builds and starts the detection loop. The cancellation flag is checked only at the start
        /// of each pass, so Deactivate may have to wait for a running ReadBarcode (450 ms timeout)
        /// plus a 44 ms or 1000 ms pause before the loop notices.
        /// </summary>
        private Task ActivateImpl(CancellationTokenSource cancelTokenSource)
        {
            if (cancelTokenSource == null) { throw new ArgumentNullException("cancelTokenSource"); }

            Trace.Write("PrintAtHomeScannerDeviceSO.ActivateImpl() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            Task task = new Task(() =>
            {
                while (true)
                {
                    // Check if task should be cancelled?
                    if (cancelTokenSource.IsCancellationRequested)
                    {
                        // Leaving the loop by throwing makes DeactivateImpl's Wait surface the
                        // TaskCanceledException inside an AggregateException. Deactivate treats
                        // that as a normal stop.
                        throw new TaskCanceledException();
                    }

                    try
                    {
                        // Check if a barcode can be scanned?

                        const int readTimeout = 450;
                        // This shares the device lock with foreground reads. While a
                        // ReadDataCarrier call holds the lock, this pass waits for it.
                        string barcode = ReadBarcode(readTimeout);
                        if (!string.IsNullOrEmpty(barcode))
                        {
                            // Inform other parties about detected ticket
                            // Attach scanned barcode as user data to event args for future use in OnTicketDetected method
                            TicketDetectedEventArgs args = new TicketDetectedEventArgs();
                            args.ReadAntenna = DataCarrierReadWritePosition.BarcodeScanner;
                            args.TicketPosition = TicketPosition.Manual;
                            args.UserData = barcode;
                            // The event is raised from the task's thread, not from the thread that
                            // called Activate.
                            OnTicketDetected(args); 
                            break; // Success, stop ticket detection mechanism
                        }

                        // Not success, pause a while ...
                        Thread.Sleep(44);
                    }
                    catch (CommunicationException)
                    {
                        // After a communication failure the loop waits a second before scanning
                        // again instead of retrying at once.
                        Thread.Sleep(1000);
                    }      
                    catch (DeviceException)
                    {
                        Thread.Sleep(1000);
                    }          
                    catch (Exception)
                    {
                        // Any other exception is also absorbed with a one-second pause. The only
                        // ways out of the loop are cancellation and a successful detection.
                        Thread.Sleep(1000);
                    }          
                }
            }, 
            
            cancelTokenSource.Token);  // Attach cancellation assets to new task

            // Start new thread 
            task.Start();

            // Give new thread a chance and a hint for being scheduled ...
            Thread.Sleep(0);

            Trace.Write("PrintAtHomeScannerDeviceSO.ActivateImpl() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            return task;
        }
        
        /// <summary>
        /// Waits up to 2500 ms for the task. If it has not finished by then, Wait returns false
        /// unnoticed and Deactivate drops the reference without disposing the task.
        /// </summary>
        private void DeactivateImpl(Task task)
        {
            if (task == null) { throw new ArgumentNullException("task"); }

            Trace.Write("PrintAtHomeScannerDeviceSO.DeactivateImpl() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);
 
            try
            {
                // Wait for passed task to complete
                const int timeout = 2500;
                task.Wait(timeout);  
            }
            catch (AggregateException ex)
            {
                // Just to keep strong types ...
                Exception exInner = ex.InnerException;
 
                // A cancellation is not traced as an error, but it is still rethrown below so that
                // Deactivate's TaskCanceledException handler sees it.
                if (exInner is TaskCanceledException)
                {
                    // Everything is ok
                }
                else
                {
                    Trace.WriteException("PrintAtHomeScannerDeviceSO.DeactivateImpl() error", exInner, TraceGroup);
                }

                throw exInner;
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.DeactivateImpl() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);
        }

        #endregion  // Activate/Deactivate

        #region IPositionSensorDeviceSO interface

        /// <summary>
        /// Reports at most one ticket, at the Manual position, and only when IsDataCarrierPresent
        /// finds a barcode. That can mean a scan of up to 750 ms.
        /// </summary>
        public List<TicketPosition> GetInsertedTickets()
        {
            Trace.Write("PrintAtHomeScannerDeviceSO.GetInsertedTickets() entered", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            List<TicketPosition> tickets = new List<TicketPosition>();
            if (IsDataCarrierPresent(DataCarrierReadWritePosition.BarcodeScanner))
            {
                tickets.Add(TicketPosition.Manual);
            }

            Trace.Write("PrintAtHomeScannerDeviceSO.GetInsertedTickets() finished", 
                        TraceLevel.Verbose, 
                        TraceGroup);

            return tickets;
        }

        #endregion // IPositionSensorDeviceSO interface
        
        #endregion  // DeviceSO overrides

        /// <summary>
        /// Implements IDisposable
        /// </summary>       
        protected override void Dispose(bool disposing)
        {
            // Shutdown runs before the scanner is disposed so the device is released while still
            // usable. base.Dispose runs in the finally block even if either step throws.
            try
            {
                // Dispose derived resources first, then base resources. Omit 'finalize' methods.
                if (!this.Disposed)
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
        
        #region Member variables
        /// <summary>
        /// Created only by the public constructor and set to null once disposed.
        /// </summary>
        private PrintAtHomeScanner _theDevice;

        /// <summary>
        /// Encapsulates a cancellation mechanism used for gracefully stopping a performed task   
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        /// <summary>
        /// Set and cleared only under _taskSynchronizer. Non-null means Activate has run since the
        /// last Deactivate.
        /// </summary>
        private Task _task;
        #endregion
    }
}
