/*
 * Wraps one required fiscal device and an optional shift handler behind a single facade. Most
 * operations forward to the device and reduce its result object to the MethodSuccessful flag. The
 * constructor subscribes to six device events, and each one is re-raised to the facade's own
 * subscribers with the facade as sender, some of them traced first. Shutdown, reached directly or
 * through Dispose, unhooks those handlers before disposing the device and then clears both
 * references. After that, any member that dereferences the device field throws
 * NullReferenceException.
 */
using System;
using TorvoZo.FiscalDevices;
using TraceLog = TorvoZo.Common.Trace.Trace;
using FiscalResult = TorvoZo.FiscalDevices.Result;

namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    public class FiscalDeviceFacade : IFiscalDeviceFacade, IDisposable
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public FiscalDeviceFacade(IFiscalDevice fiscalDevice, IShift fiscalShift)
        {
            // Only the device is mandatory; a null fiscalShift is accepted and turns off shift
            // handling, so SupportsShiftHandling is false and OpenShift and CloseShift return
            // false.
            if (fiscalDevice == null) throw new ArgumentNullException("fiscalDevice");
            _fiscalDevice = fiscalDevice;
            _fiscalShift = fiscalShift;
            // The subscriptions give the device a reference back to this facade, which it keeps
            // until Shutdown removes them.
            AddFiscalEventHandlers();
        }

        public void Shutdown()
        {
            try
            {
                // Handlers are removed before the device is disposed, so the device can no longer
                // call back into this facade.
                RemoveFiscalEventHandlers();
                if (_fiscalDevice != null)
                {
                    _fiscalDevice.Dispose();
                    // Clearing the field makes a repeated Shutdown skip disposal and skip the
                    // handler removal.
                    _fiscalDevice = null;
                }
                _fiscalShift = null;
            }
            catch (Exception ex)
            {
                // Exceptions from unhooking or disposing are written to the trace at Error level
                // and not rethrown.
                TraceLog.Write("FiscalDeviceFacade.Shutdown: Error when disposing device " + ex, System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
            }
        }

        public StateInfo DeviceState
        {
            get { return _fiscalDevice.DeviceState; }
        }
        public TorvoZo.FiscalDevices.FiscalDeviceCapabilities Capabilities
        {
            get { return _fiscalDevice.Capabilities; }
        }
        public bool SupportsShiftHandling
        {
            get { return _fiscalShift != null; }
        }
        public bool SupportsFiscalId
        {
            // Support is decided by the runtime type of the device; CloseTransaction2 relies on
            // the same check.
            get { return _fiscalDevice is IFiscalDevice2; }
        }

        public bool Install(FiscalDeviceConfiguration deviceConfig)
        {
            // Only MethodSuccessful reaches the caller; every other detail of the device's result
            // is dropped, and the bool-returning methods below follow the same pattern.
            FiscalResult result = _fiscalDevice.Install(deviceConfig);
            return result.MethodSuccessful;
        }

        public void SetDisplayLanguage(string languageCode)
        {
            // The CultureInfo constructor throws for a null or unknown culture name before the
            // device is called.
            _fiscalDevice.SetDisplayLanguage(new System.Globalization.CultureInfo(languageCode));
        }

        public bool OpenTransaction(TransactionData transactionData)
        {
            FiscalResult result = _fiscalDevice.OpenTransaction(transactionData);
            return result.MethodSuccessful;
        }

        public bool CloseTransaction()
        {
            FiscalResult result = _fiscalDevice.CloseTransaction();
            return result.MethodSuccessful;
        }

        public TransactionResult CloseTransaction2()
        {
            // Unlike CloseTransaction, this returns the device's full TransactionResult, and it
            // throws a FiscalDeviceException whose ErrorCode keeps its default value when the
            // interface is missing.
            IFiscalDevice2 dev = _fiscalDevice as IFiscalDevice2;
            if (dev == null)
                throw new FiscalDeviceException("the fiscal device does not support the IFiscalDevice2 interface, therefore CloseTransaction2() could not be performed!");
            else
                return dev.CloseTransaction();
        }

        public bool AddItem(Item item)
        {
            FiscalResult result = _fiscalDevice.AddItem(item);
            return result.MethodSuccessful;
        }

        public bool AddPayment(Payment payment)
        {
            FiscalResult result = _fiscalDevice.AddPayment(payment);
            return result.MethodSuccessful;
        }

        public bool VoidTransaction()
        {
            FiscalResult result = _fiscalDevice.VoidTransaction();
            return result.MethodSuccessful;
        }

        public void StartServiceDialog(IntPtr windowHandle, ServiceLevel serviceLevel)
        {
            _fiscalDevice.StartServiceDialog(windowHandle, serviceLevel);
        }

        public void Notify(int notificationId)
        {
            _fiscalDevice.Notify(notificationId);
        }

        public bool EndOfDay()
        {
            FiscalResult result = _fiscalDevice.EndOfDay();
            return result.MethodSuccessful;
        }

        public bool OpenShift(Cashier cashier)
        {
            // The null check comes before the support check, so a null cashier throws even when
            // shift handling is unsupported.
            if (cashier == null) throw new ArgumentNullException("cashier");

            if (_fiscalShift != null)
            {
                FiscalResult result = _fiscalShift.OpenShift(cashier);
                return result.MethodSuccessful;
            }
            else
            {
                // Missing shift support is logged at Info and returns false, the same value as a
                // failed device call; callers can use SupportsShiftHandling to tell the two cases
                // apart.
                TraceLog.Write("FiscalDeviceFacade.OpenShift - the fiscal device does not support the IShift interface, therefore shift handling could not be performed", System.Diagnostics.TraceLevel.Info, TraceGroup, TraceCategory);
                return false;
            }
        }

        public bool CloseShift()
        {
            if (_fiscalShift != null)
            {
                FiscalResult result = _fiscalShift.CloseShift();
                return result.MethodSuccessful;
            }
            else
            {
                TraceLog.Write("FiscalDeviceFacade.CloseShift - the fiscal device does not support the IShift interface, therefore shift handling could not be performed", System.Diagnostics.TraceLevel.Info, TraceGroup, TraceCategory);
                return false;
            }
        }

        #region IFiscalDevice events ---------------------------------------

        public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;
        public event EventHandler<ErrorClearedEventArgs> ErrorCleared;
        public event EventHandler<IrregularityDetectedEventArgs> IrregularityDetected;
        public event EventHandler<EventArgs> DeviceStateChanged;

        public event EventHandler<JournalizeEventArgs> Journalize;

        public event EventHandler<TraceEventArgs> Trace;

        /// <summary>
        /// Each handler below replaces the device with this facade as sender. Null event args are
        /// still forwarded; only the trace write is skipped.
        /// </summary>
        void FiscalDevice_DeviceStateChanged(object sender, EventArgs e)
        {
            if (e != null)
                TraceLog.Write("FisalDeviceFacade.FiscalDevice_DeviceStateChanged", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            if (DeviceStateChanged != null)
                DeviceStateChanged(this, e);
        }

        void FiscalDevice_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            if (e != null)
                TraceLog.Write("FisalDeviceFacade.FiscalDeviceAdapter_ErrorOccurred: Data='" + ((ErrorClearedEventArgs)e).ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            if (ErrorOccurred != null)
                ErrorOccurred(this, e);
        }

        void FiscalDevice_ErrorCleared(object sender, ErrorClearedEventArgs e)
        {
            if (e != null)
                TraceLog.Write("FisalDeviceFacade.FiscalDevice_ErrorCleared: " + string.Format("Data='{0}'", e.ToExtendedString()),
                    System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            if (ErrorCleared != null)
                ErrorCleared(this, e);
        }

        void FiscalDevice_IrregularityDetected(object sender, IrregularityDetectedEventArgs e)
        {
            if (e != null)
                TraceLog.Write("FisalDeviceFacade.FiscalDevice_IrregularityDetected: " + string.Format("Data='{0}'", e.ToExtendedString()),
                    System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            if (IrregularityDetected != null)
                IrregularityDetected(this, e);
        }

        /// <summary>
        /// Trace and Journalize are forwarded without writing to the facade's own trace.
        /// </summary>
        void FiscalDevice_Trace(object sender, TraceEventArgs e)
        {
            if (Trace != null)
                Trace(this, e);
        }

        void FiscalDevice_Journalize(object sender, JournalizeEventArgs e)
        {
            if (Journalize != null)
                Journalize(this, e);
        }

        #endregion


        #region private fields

        private IFiscalDevice _fiscalDevice;
        private IShift _fiscalShift;

        /// <summary>
        /// These values are passed as the group and category to every TraceLog.Write call in this
        /// class.
        /// </summary>
        private static string TraceCategory = "OSS";
        private static string TraceGroup = "FiscalDevice";

        #endregion


        #region private methods

        private void AddFiscalEventHandlers()
        {
            _fiscalDevice.DeviceStateChanged += FiscalDevice_DeviceStateChanged;
            _fiscalDevice.ErrorOccurred += FiscalDevice_ErrorOccurred;
            _fiscalDevice.ErrorCleared += FiscalDevice_ErrorCleared;
            _fiscalDevice.IrregularityDetected += FiscalDevice_IrregularityDetected;
            _fiscalDevice.Trace += FiscalDevice_Trace;
            _fiscalDevice.Journalize += FiscalDevice_Journalize;
        }

        private void RemoveFiscalEventHandlers()
        {
            // This guard lets Shutdown run again after the device field has been cleared.
            if (_fiscalDevice != null)
            {
                _fiscalDevice.DeviceStateChanged -= FiscalDevice_DeviceStateChanged;
                _fiscalDevice.ErrorOccurred -= FiscalDevice_ErrorOccurred;
                _fiscalDevice.ErrorCleared -= FiscalDevice_ErrorCleared;
                _fiscalDevice.IrregularityDetected -= FiscalDevice_IrregularityDetected;
                _fiscalDevice.Trace -= FiscalDevice_Trace;
                _fiscalDevice.Journalize -= FiscalDevice_Journalize;
            }
        }

        #endregion

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// With disposing true, Shutdown runs once. The flag is set on both paths, so later calls
        /// do nothing. The finalizer path leaves the device alone, because other managed objects
        /// may already have been finalized at that point.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Shutdown();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// This source code has been added due to code style
        /// </summary>
        ~FiscalDeviceFacade()
        {
            // Do not change this code. Write the cleaning code in Dispose(bool disposing) above.
            Dispose(false);
        }

        /// <summary>
        /// This source code has been added due to code style
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Write the cleaning code in Dispose(bool disposing) above.
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already done the cleanup.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
