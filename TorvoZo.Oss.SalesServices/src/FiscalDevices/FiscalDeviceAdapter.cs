/*
 * Adapts the sales-side orders, payments and tickets to a fiscal device facade. It installs the
 * device, turns orders into fiscal items and payments, and books them as one sequence of open
 * transaction, add items, add payments and close transaction. Device sequences run under one lock
 * object, and the install, transaction, end-of-day and void calls go through a helper that waits
 * up to a timeout and turns an overrun into an error event plus an exception. There are two
 * booking paths: direct booking from orders, or a staged path where CreateFiscalOrderData builds
 * items with placeholder data-carrier ids, AddTicketProductionResultToFiscalOrderData swaps in
 * real ids once tickets are produced, and BookFiscalOrderData sends the list. Ticket fiscal
 * transaction numbers come from the host and go back to it through two events, and they wrap from
 * 999999 to 1; InitializeFiscalDevice must run before any device operation succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using FD = TorvoZo.FiscalDevices;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using System.Text;

namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    /// <summary>
    /// Holds at most one device facade at a time. A null _fiscalDevice is the no-device state: the
    /// capability properties report false for it and most operations reject it with
    /// InvalidOperationException.
    /// </summary>
    public class FiscalDeviceAdapter : IFiscalDeviceAdapter, IDisposable
    {
        #region private member variables

        /// <summary>
        /// Set by InitializeFiscalDevice and cleared by Destroy; public operations test it before
        /// touching the device.
        /// </summary>
        private IFiscalDeviceFacade _fiscalDevice;
        /// <summary>
        /// Kept from InitializeFiscalDevice; FinalizeFiscalDevice reads its end-of-day flag and
        /// CreateFiscalOrderItem reads whether ski items with data-carrier infos are built.
        /// </summary>
        private FiscalDeviceConfig _fiscalDeviceConfig;
        /// <summary>
        /// Source of the current point of sale, user, products, tax models, catalogs and contacts;
        /// the constructor rejects null.
        /// </summary>
        private ISalesServiceManager _salesServiceManager;

        private static string TraceCategory = "OSS";
        private static string TraceGroup = "FiscalDevice";
        /// <summary>
        /// Largest ticket fiscal transaction number; incrementing past it restarts at 1, so 999999
        /// is followed by 1 and never by 0.
        /// </summary>
        private const int maxFiscalTransactionNumber = 999999;
        /// <summary>
        /// Milliseconds PerformThirdPartyCall waits for a device call (600000 ms = 10 minutes); the
        /// message in HandleFiscalTimeout states 10 minutes as fixed text, so the two change
        /// together.
        /// </summary>
        private const int fiscalTimeout = 600000; //10 minutes

        #endregion

        #region events

        public event EventHandler<FD.ErrorOccurredEventArgs> FiscalDeviceErrorOccurred;
        public event EventHandler<FD.ErrorClearedEventArgs> FiscalDeviceErrorCleared;
        public event EventHandler<FD.IrregularityDetectedEventArgs> FiscalDeviceIrregularityDetected;
        public event EventHandler<EventArgs> FiscalDeviceStateChanged;
        /// <summary>
        /// Host-supplied source of the current ticket fiscal transaction number;
        /// ReadCurrentFiscalTransactionNumber yields -1 when nobody subscribes.
        /// </summary>
        public event IFiscalDeviceAdapter.GetCurrentFiscalTransactionNumber OnGetCurrentFiscalTransactionNumber;
        /// <summary>
        /// Host-supplied sink for the counter after tickets have consumed numbers;
        /// CreateFiscalOrderItem calls it only when the counter moved.
        /// </summary>
        public event IFiscalDeviceAdapter.StoreNextFiscalTransactionNumber OnStoreNextFiscalTransactionNumber;

        #endregion

        #region private member variables

        /// <summary>
        /// Lock object for device sequences, so one thread's open-add-pay-close transaction cannot
        /// interleave with another thread's locked device calls.
        /// </summary>
        private object _synchronizer = new object();

        #endregion

        #region constructors

        /// <summary>
        /// Only stores the manager; no device exists until InitializeFiscalDevice is called.
        /// </summary>
        public FiscalDeviceAdapter(ISalesServiceManager salesServiceManager)
        {
            _salesServiceManager = salesServiceManager ?? throw new ArgumentNullException("salesServiceManager");
        }

        #endregion

        #region IFiscalDeviceAdapter

        /// <summary>
        /// Removes the trace and journal handlers, disposes the facade when it implements
        /// IDisposable, and clears the field. It takes no lock, and a second call only writes the
        /// trace line because the field is already null.
        /// </summary>
        public void Destroy()
        {
            if (_fiscalDevice != null)
            {
                _fiscalDevice.DeviceStateChanged -= (s, e) =>
                {
                    if (FiscalDeviceStateChanged != null) FiscalDeviceStateChanged(s, e);
                };
                _fiscalDevice.ErrorOccurred -= (s, e) =>
                {
                    if (FiscalDeviceErrorOccurred != null) FiscalDeviceErrorOccurred(s, e);
                };
                _fiscalDevice.ErrorCleared -= (s, e) =>
                {
                    if (FiscalDeviceErrorCleared != null) FiscalDeviceErrorCleared(s, e);
                };
                _fiscalDevice.IrregularityDetected -= (s, e) =>
                {
                    if (FiscalDeviceIrregularityDetected != null) FiscalDeviceIrregularityDetected(s, e);
                };
                _fiscalDevice.Trace -= new EventHandler<FD.TraceEventArgs>(FiscalDevice_Trace);
                _fiscalDevice.Journalize -= new EventHandler<FD.JournalizeEventArgs>(FiscalDevice_Journalize);
                // ReSharper disable once SuspiciousTypeConversion.Global
                if (_fiscalDevice is IDisposable) ((IDisposable)_fiscalDevice).Dispose();
                // Clearing the field makes HasFiscalDevice false, and later operations then throw
                // InvalidOperationException.
                _fiscalDevice = null;
            }
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.Destroy() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
        }

        /// <summary>
        /// Stores facade and config, copies point-of-sale and user names into the config, forwards
        /// facade events, then sets the display language and installs the device under the lock. A
        /// null facade throws before any field changes; a null config throws after the facade is
        /// already stored.
        /// </summary>
        public void InitializeFiscalDevice(IFiscalDeviceFacade fiscalDevice, FiscalDeviceConfig config)
        {
            _fiscalDevice = fiscalDevice ?? throw new ArgumentNullException("fiscalDevice");
            _fiscalDeviceConfig = config ?? throw new ArgumentNullException("config");

            // get current user from user login or key logon, and set it in the config
            if (_salesServiceManager.CurrentPointOfSaleSalesConfig != null)
            {
                config.CashDeskName = _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleName;
            }

            // When both a logged-in user and a key logon name exist, the key logon name wins
            // because it is assigned last.
            if (_salesServiceManager.CurrentUser != null)
            {
                config.UserName = _salesServiceManager.CurrentUser.Name;
            }

            if (_salesServiceManager.CurrentKeyLogonUserName != null)
            {
                config.UserName = _salesServiceManager.CurrentKeyLogonUserName;
            }

            StringBuilder dc = new StringBuilder("FiscalDeviceAdapter.InitializeFiscalDevice() entered - ");
            dc.Append($"CommunicationChannel='{config.CommunicationChannel}'");
            dc.Append($" Currency='{config.CurrencyCode}'");
            dc.Append($" Language='{config.CultureInfoName}'");
            TorvoZo.Common.Trace.Trace.Write(dc.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            // Forwarding is attached before Install, so state, error and irregularity events
            // raised during installation already reach subscribers of this adapter.
            _fiscalDevice.DeviceStateChanged += (s, e) =>
            {
                if (FiscalDeviceStateChanged != null) FiscalDeviceStateChanged(s, e);
            };
            _fiscalDevice.ErrorOccurred += (s, e) =>
            {
                if (FiscalDeviceErrorOccurred != null) FiscalDeviceErrorOccurred(s, e);
            };
            _fiscalDevice.ErrorCleared += (s, e) =>
            {
                if (FiscalDeviceErrorCleared != null) FiscalDeviceErrorCleared(s, e);
            };
            _fiscalDevice.IrregularityDetected += (s, e) =>
            {
                if (FiscalDeviceIrregularityDetected != null) FiscalDeviceIrregularityDetected(s, e);
            };
            _fiscalDevice.Trace += new EventHandler<FD.TraceEventArgs>(FiscalDevice_Trace);
            _fiscalDevice.Journalize += new EventHandler<FD.JournalizeEventArgs>(FiscalDevice_Journalize);

            // Converted only after the cash desk and user names are written into config, so
            // Convert sees the updated values.
            FD.FiscalDeviceConfiguration deviceConfig = config.Convert();

            lock (_synchronizer)
            {
                try
                {
                    try
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.InitializeFiscalDevice(): SetDisplayLanguage='" + config.CultureInfoName + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                        // A timeout in the helper raises FiscalDeviceException, which the catch
                        // below rethrows as is. An exception from the device call itself arrives
                        // wrapped by Task.Wait in an AggregateException and is rewrapped with
                        // InstallFailed.
                        PerformThirdPartyCall(() => { _fiscalDevice.SetDisplayLanguage(config.CultureInfoName); }, fiscalTimeout, "SetDisplayLanguage");
                    }
                    catch (Exception e)
                    {
                        if (e is FiscalDeviceException) throw;

                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.InitializeFiscalDevice(): SetDisplayLanguage() failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Setting display language of the fiscal device has failed", e, FiscalDeviceExceptionErrorCode.InstallFailed);
                    }
                    bool result = false;
                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.InitializeFiscalDevice(): Install fiscal device'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                    // Install reports failure by returning false rather than throwing; false
                    // becomes an InstallFailed exception.
                    PerformThirdPartyCall(() => { result = _fiscalDevice.Install(deviceConfig); }, fiscalTimeout, "Install");

                    if (!result)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.InitializeFiscalDevice(): Install fiscal device failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Installation of the fiscal device has failed", null, FiscalDeviceExceptionErrorCode.InstallFailed);
                    }
                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.InitializeFiscalDevice() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.InitializeFiscalDevice() failed";
                    // Exceptions go to the manager for classification. When WrapAndTraceException
                    // returns an exception it replaces the original; when it returns null the
                    // original is rethrown with its stack. The locked operations below end with
                    // this same pattern.
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Runs the device end-of-day when the config asks for it and then releases the device;
        /// with no device it only writes the entry trace. An exception from EndOfDay skips Destroy,
        /// so the device stays attached.
        /// </summary>
        public void FinalizeFiscalDevice()
        {
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.FinalizeFiscalDevice() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            lock (_synchronizer)
            {
                try
                {
                    if (_fiscalDevice != null)
                    {
                        if (_fiscalDeviceConfig.AutomaticallyPerformEndOfDay)
                        {
                            _fiscalDevice.EndOfDay();
                        }
                        Destroy();
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.FinalizeFiscalDevice() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                    }
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.FinalizeFiscalDevice() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }
        }

        public bool HasFiscalDevice
        {
            get
            {
                return (_fiscalDevice != null);
            }
        }

        /// <summary>
        /// These capability properties read the facade without taking the lock and report false
        /// when no device is attached.
        /// </summary>
        public bool ReceiptPrintingOnlyOnFiscalDevice
        {
            get
            {
                if (_fiscalDevice == null) return false;

                return (_fiscalDevice.Capabilities.ReceiptPrintingOnlyOnFD);
            }
        }

        public bool FiscalDeviceRequiresSaleWithZeroPrice
        {
            get
            {
                if (_fiscalDevice == null) return false;

                return (_fiscalDevice.Capabilities.SendSaleWithZeroTurnover);
            }
        }

        public bool FiscalDeviceAllowsCancel
        {
            get
            {
                if (_fiscalDevice == null) return false;

                return (_fiscalDevice.Capabilities.AllowsVoid);
            }
        }

        public bool FiscalDeviceSupportsShiftHandling
        {
            get
            {
                if (_fiscalDevice == null) return false;

                return (_fiscalDevice.SupportsShiftHandling);
            }
        }

        public bool SupportsFiscalId
        {
            get
            {
                if (_fiscalDevice == null) return false;

                return (_fiscalDevice.SupportsFiscalId);
            }
        }

        /// <summary>
        /// Swallows every exception from FiscalDeviceState and reports false instead, so callers
        /// can poll readiness without a try block.
        /// </summary>
        public bool IsFiscalDeviceReady
        {
            get
            {
                Boolean result = false;

                try
                {
                    result = this.FiscalDeviceState.FiscalDeviceReady;
                }
                catch
                {
                    result = false;
                }

                return result;
            }
        }

        public TorvoZo.Oss.SalesServices.FiscalDevices.FiscalDeviceStateInfo FiscalDeviceState
        {
            get
            {
                lock (_synchronizer)
                {
                    try
                    {
                        // With no device the state is null; the trace then shows an empty value
                        // and FiscalDeviceStateInfo is constructed from null.
                        FD.StateInfo state = (FD.StateInfo)((_fiscalDevice != null) ? _fiscalDevice.DeviceState : null);
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.FiscalDeviceState: State='" + state?.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                        return new FiscalDeviceStateInfo(state);
                    }
                    catch (Exception exception)
                    {
                        var data = "FiscalDeviceAdapter.FiscalDeviceState failed";
                        var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                        var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                        if (forwardedException != null)
                        {
                            throw forwardedException;
                        }

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Throws before tracing when no device exists; the dialog request is passed to the facade
        /// directly, without the timeout helper.
        /// </summary>
        public void OpenFiscalDeviceServiceDialog(IntPtr windowHandle, FiscalDeviceServiceLevel serviceLevel)
        {
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must exist");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenFiscalDeviceServiceDialog() entered: Level='" +
                serviceLevel.ToString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    // Maps between the two service level enums by member name. A level whose name
                    // has no counterpart makes Enum.Parse throw ArgumentException, which then goes
                    // through the manager's exception handling below.
                    FD.ServiceLevel level = (FD.ServiceLevel)Enum.Parse(typeof(FD.ServiceLevel), serviceLevel.ToString());
                    _fiscalDevice.StartServiceDialog(windowHandle, level);

                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenFiscalDeviceServiceDialog() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.OpenFiscalDeviceServiceDialog() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }
        }

        public void CloseFiscalDeviceServiceDialog()
        {
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must exist");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseFiscalDeviceServiceDialog()", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    // Closing is signalled to the device as a monitor-window-closed notification
                    // rather than as a dedicated close call.
                    _fiscalDevice.Notify(FD.NotificationEvent.MonitorWindowClosed);

                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseFiscalDeviceServiceDialog() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.CloseFiscalDeviceServiceDialog() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Unlike FinalizeFiscalDevice, this runs EndOfDay through the timeout helper and turns a
        /// false result into an EndOfDayFailed exception.
        /// </summary>
        public void FiscalDeviceEndOfDay()
        {
            if (_fiscalDevice == null) throw new InvalidOperationException("Fiscal device must exist");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.EndOfDay()", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    var result = false;
                    PerformThirdPartyCall(() => { result = _fiscalDevice.EndOfDay(); }, fiscalTimeout, "EndOfDay");

                    if (!result)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.EndOfDay(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("End of day procedure for fiscal device has failed", null, FiscalDeviceExceptionErrorCode.EndOfDayFailed);
                    }
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.EndOfDay() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Performs one complete fiscal transaction for the orders: an optional early return, then
        /// open, items, payments and close. Returns null only when the device does not accept
        /// zero-turnover sales and every order's actual price is zero; in that case nothing is
        /// sent. Its only caller is BookFiscalOrder, which holds _synchronizer around it.
        /// </summary>
        private FiscalResultData CreateFiscalOrder(List<Order> orders, Payment payment, Contact orderContact, string referenceId, string invoiceNumber, DateTime timestamp, ISalesServiceManager salesServiceManager, bool isDuplicate, FD.FiscalTransactionType fiscalTransactionType, bool depositReturn)
        {
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalOrder() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            if (orders == null) throw new ArgumentNullException("orders");
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must exist");

            FiscalResultData fiscalTransactionResult = null;
            // An empty orders list skips the zero check below and still opens a transaction; with
            // no payment it then pays 0 in cash and closes.
            try
            {
                // if device requires an zero-price sale for printing the fiscal document, we have to skip the order, 
                // which is not supported by the device
                if (_fiscalDevice.Capabilities.SendSaleWithZeroTurnover == false && orders.Count > 0)
                {
                    Boolean orderTurnover = true;

                    foreach (Order order in orders)
                    {
                        if (order.Price.ActualPrice.Amount != Decimal.Zero)
                        {
                            orderTurnover = false;
                            break;
                        }
                    }

                    // Example: two orders at 0.00 and 0.00 return null; orders at 0.00 and 5.00 go
                    // on, and only their zero-priced items are skipped below.
                    if (orderTurnover == true)
                    {
                        return null;
                    }
                }

                FD.Contact contact = (orderContact != null) ?
                    FiscalDeviceHelpers.ConvertContact(orderContact, null) :
                    null;

                // isDuplicate is true only for CreateFiscalPostReceipt. The transaction type is
                // set after construction because the TransactionData constructor does not take it.
                FD.TransactionData transactionData = new FD.TransactionData(timestamp, invoiceNumber, contact, isDuplicate, referenceId);
                transactionData.FiscalTransactionType = fiscalTransactionType;

                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenTransaction(): TransactionData='" + transactionData.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

                if (ProcessOpenFiscalTransaction(transactionData) == false)
                {
                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenTransaction(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                    throw new FiscalDeviceException("Opening a fiscal transaction has failed", null, FiscalDeviceExceptionErrorCode.OpenTransactionFailed);
                }

                // Only top-level items are iterated here with multiplier 1; CreateFiscalOrderItem
                // recurses into package contents and sub-items itself.
                foreach (Order order in orders)
                {
                    foreach (OrderItem orderItem in order.OrderItems)
                    {
                        // if device requires an zero-price sale for printing the fiscal document, we have to skip the order item, 
                        // which is not supported by the device
                        if (_fiscalDevice.Capabilities.SendSaleWithZeroTurnover == false)
                        {
                            if (orderItem.Price.ActualPrice.Amount == Decimal.Zero) continue;
                        }

                        // The order date, not the booking timestamp, selects the tax id, and the
                        // order country selects the country-specific one.
                        CreateFiscalOrderItem(order, orderItem, order.Date, order.Country, 1, depositReturn);
                    }
                }

                // Without a payment the device receives one cash payment equal to the sum of the
                // orders' actual prices, e.g. 12.50 + 7.50 gives a single 20.00 cash payment;
                // zero-priced items skipped above do not change this sum.
                if (payment != null)
                {
                    CreateFiscalDevicePayments(payment);
                }
                else
                {
                    var orderTurnover = new Decimal();

                    foreach (Order order in orders)
                    {
                        orderTurnover += order.Price.ActualPrice.Amount;
                    }

                    CreateFiscalDevicePayments(orderTurnover);
                }

                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction()", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                // Devices with fiscal ids close via CloseTransaction2, which yields the
                // transaction id, electronic receipt and receipt elements. Other devices close via
                // CloseTransaction, and the result then carries a null id.
                if (_fiscalDevice.SupportsFiscalId)
                {
                    FD.TransactionResult result = ProcessFiscalCloseTransaction2();
                    if (result.MethodSuccessful == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction2(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Closing a fiscal transaction2 has failed", null, FiscalDeviceExceptionErrorCode.CloseTransactionFailed);
                    }

                    fiscalTransactionResult = new Oss.SalesServices.FiscalDevices.FiscalResultData(result.TransactionId);
                    // An empty electronic receipt leaves the result's property unset; each receipt
                    // element is mapped by enum name through ConvertReceiptElement.
                    if (!String.IsNullOrEmpty(result.ElectronicReceipt))
                    {
                        fiscalTransactionResult.ElectronicReceipt = result.ElectronicReceipt;
                    }

                    if (result.ReceiptElements != null)
                    {
                        foreach (FD.ReceiptElement element in result.ReceiptElements)
                        {
                            fiscalTransactionResult.FiscalReceiptElements.Add(ConvertReceiptElement(element));
                        }
                    }
                }
                else
                {
                    if (ProcessFiscalCloseTransaction() == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Closing a fiscal transaction has failed", null, FiscalDeviceExceptionErrorCode.CloseTransactionFailed);
                    }

                    fiscalTransactionResult = new Oss.SalesServices.FiscalDevices.FiscalResultData(null);
                }
            }
            catch (Exception exception)
            {
                // Only traces and rethrows; classification and wrapping happen in BookFiscalOrder,
                // which surrounds this call.
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalOrder: Failed - " + "ExceptionDetails=" + exception, System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                throw;
            }
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalOrder() finished - FiscalTranactionId='" + fiscalTransactionResult.TransactionId + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            return fiscalTransactionResult;
        }

        /// <summary>
        /// Guid.Empty means no contact and yields null without any lookup; otherwise the manager's
        /// buffer is tried first and the contact web service only on a miss.
        /// </summary>
        private Contact GetContactForId(Guid contactId)
        {
            Contact orderContact = null;
            if (contactId != Guid.Empty)
            {
                orderContact = _salesServiceManager.GetBufferedContact(contactId);
                if (orderContact == null)
                {
                    orderContact = ContactService.GetContact(_salesServiceManager.ContactWebService, contactId);
                }
            }
            return orderContact;
        }

        /// <summary>
        /// Shared implementation of the two public booking entry points. The contact lookup, which
        /// may call a web service, runs before the lock is taken, so other device calls are not
        /// blocked while it runs.
        /// </summary>
        private FiscalResultData BookFiscalOrder(List<Order> orders, Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, FD.FiscalTransactionType fiscalTransactionType, bool isDuplicate, bool depositReturn)
        {
            if (orders == null) throw new ArgumentNullException("orders");
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must be defined");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.BookFiscalOrder() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            FiscalResultData fiscalTransactionResult = null;
            Contact orderContact = GetContactForId(contactId);

            lock (_synchronizer)
            {
                try
                {
                     fiscalTransactionResult = CreateFiscalOrder(orders, payment, orderContact, referenceId, invoiceNumber, bookingTimestamp, _salesServiceManager, isDuplicate, fiscalTransactionType, depositReturn);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.BookFiscalOrder() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.BookFiscalOrder() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            return fiscalTransactionResult;
        }

        /// <summary>
        /// Regular booking: isDuplicate is false, and depositReturn marks every item as a deposit
        /// return.
        /// </summary>
        public FiscalResultData BookFiscalOrder(List<Order> orders, Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, FD.FiscalTransactionType fiscalTransactionType, bool depositReturn = false)
        {
            return BookFiscalOrder(orders, payment, contactId, referenceId, invoiceNumber, bookingTimestamp, fiscalTransactionType, false, depositReturn);
        }

        /// <summary>
        /// Books the orders as a duplicate (post) receipt; items on this path are never marked as
        /// deposit returns.
        /// </summary>
        public FiscalResultData CreateFiscalPostReceipt(List<Order> orders, Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, FD.FiscalTransactionType fiscalTransactionType)
        {
            return BookFiscalOrder(orders, payment, contactId, referenceId, invoiceNumber, bookingTimestamp, fiscalTransactionType, true, false);
        }

        /// <summary>
        /// Translates the device receipt element enums to the sales-side enums by name, ignoring
        /// case; a name with no counterpart makes Enum.Parse throw.
        /// </summary>
        static private FiscalReceiptElement ConvertReceiptElement(FD.ReceiptElement receiptElement)
        {
            if (receiptElement == null) throw new ArgumentNullException("receiptElement");

            FiscalReceiptElementType elementType = (FiscalReceiptElementType)Enum.Parse(typeof(FiscalReceiptElementType), receiptElement.ElementType.ToString(), true);
            FiscalReceiptPosition position = (FiscalReceiptPosition)Enum.Parse(typeof(FiscalReceiptPosition), receiptElement.Position.ToString(), true);
            FiscalReceiptBarcodeType barcodeType = (FiscalReceiptBarcodeType)Enum.Parse(typeof(FiscalReceiptBarcodeType), receiptElement.BarcodeType.ToString(), true);

            return new FiscalReceiptElement(receiptElement.Value, elementType, position, barcodeType);
        }

        #endregion

        #region private methods (fiscal processing)

        /// <summary>
        /// Fallback used when no Payment object exists: the whole amount is sent as Cash, with no
        /// names, no foreign currency and a zero last argument.
        /// </summary>
        private void CreateFiscalDevicePayments(decimal amount)
        {
            FD.Payment payment = new FD.Payment(amount, FD.PaymentType.Cash, null, null, FD.ForeignCurrencyAmount.None, decimal.Zero);
            PerformFiscalDevicePayment(payment);
        }

        /// <summary>
        /// Sends one device payment per payment item, in item order; a failing AddPayment throws
        /// and stops the remaining items.
        /// </summary>
        private void CreateFiscalDevicePayments(Payment payment)
        {
            if (payment == null) throw new ArgumentNullException("payment");

            foreach (PaymentItem paymentItem in payment.PaymentItems)
            {
                decimal amount = paymentItem.Amount.Amount;
                // ConvertPaymentType throws ArgumentNullException for an item without a payment
                // type, so such an item aborts the booking before the name logic below.
                FD.PaymentType paymentType = ConvertPaymentType(paymentItem.PaymentType);
                FD.ForeignCurrencyAmount foreignCurrency = ConvertForeignCurreny(paymentItem.AmountForeignCurrency);

                string shortName = null;
                string longName = null;

                // Names fill the short slot first: ShortName 'VCH' and LongName 'Voucher' give
                // short 'VCH' and long 'Voucher'; an empty ShortName with LongName 'Voucher' gives
                // short 'Voucher' and long null.
                if (paymentItem.PaymentType != null)
                {
                    if (!String.IsNullOrEmpty(paymentItem.PaymentType.ShortName))
                    {
                        shortName = paymentItem.PaymentType.ShortName;
                    }
                    if (!String.IsNullOrEmpty(paymentItem.PaymentType.LongName))
                    {
                        if (shortName == null)
                        {
                            shortName = paymentItem.PaymentType.LongName;
                        }
                        else
                        {
                            longName = paymentItem.PaymentType.LongName;
                        }
                    }
                }

                FD.Payment fiscalPayment = new FD.Payment(amount, paymentType, shortName, longName, foreignCurrency, decimal.Zero);
                PerformFiscalDevicePayment(fiscalPayment);
            }
        }

        /// <summary>
        /// Maps the sales-side type to the device type, with Electronic becoming CreditCard; the
        /// switch always overwrites the initial Cash value.
        /// </summary>
        private static FD.PaymentType ConvertPaymentType(PaymentType paymentType)
        {
            if (paymentType == null) throw new ArgumentNullException("paymentType");

            FD.PaymentType dataCarrierPaymentType = FD.PaymentType.Cash;

            // Any unlisted type is reported to the device as Other.
            switch (paymentType.Type)
            {
                case PaymentTypeEnum.Cash:
                    dataCarrierPaymentType = FD.PaymentType.Cash;
                    break;
                case PaymentTypeEnum.Electronic:
                    dataCarrierPaymentType = FD.PaymentType.CreditCard;
                    break;
                case PaymentTypeEnum.Invoice:
                    dataCarrierPaymentType = FD.PaymentType.Invoice;
                    break;
                default:
                    dataCarrierPaymentType = FD.PaymentType.Other;
                    break;
            }
            return dataCarrierPaymentType;
        }

        /// <summary>
        /// Returns ForeignCurrencyAmount.None for a value equal to Money.Zero; any other value
        /// becomes its amount with the currency's ISO text code.
        /// </summary>
        private static FD.ForeignCurrencyAmount ConvertForeignCurreny(TorvoZo.Common.Financial.Money foreignCurrency)
        {
            FD.ForeignCurrencyAmount foreignCurreny = FD.ForeignCurrencyAmount.None;

            if (foreignCurrency != TorvoZo.Common.Financial.Money.Zero)
            {
                foreignCurreny = new FD.ForeignCurrencyAmount(foreignCurrency.Amount, foreignCurrency.Currency.ISOTextCode);
            }
            return foreignCurreny;
        }

        /// <summary>
        /// Common sink for all payments. A false return from the device becomes an AddPaymentFailed
        /// exception; a timeout becomes a FiscalDeviceException from HandleFiscalTimeout.
        /// </summary>
        private void PerformFiscalDevicePayment(FD.Payment payment)
        {
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddPayment: Payment='" + payment.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            var result = false;

            PerformThirdPartyCall(() => { result = _fiscalDevice.AddPayment(payment); }, fiscalTimeout, "AddPayment");

            if (result == false)
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddPayment(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                throw new FiscalDeviceException("Adding a fiscal payment has failed", null, FiscalDeviceExceptionErrorCode.AddPaymentFailed);
            }
        }

        /// <summary>
        /// These open, close and add wrappers only run the facade call through the timeout helper
        /// and return its raw result; the callers decide what false means.
        /// </summary>
        private bool ProcessOpenFiscalTransaction(FD.TransactionData transactionData)
        {
            bool openResult = false;
            PerformThirdPartyCall(() => { openResult = _fiscalDevice.OpenTransaction(transactionData); }
                                 , fiscalTimeout, "OpenTransaction");
            return openResult;
        }

        private bool ProcessFiscalCloseTransaction()
        {
            bool closeResult = false;
            PerformThirdPartyCall(() => { closeResult = _fiscalDevice.CloseTransaction(); }
                                 , fiscalTimeout, "CloseTransaction");
            return closeResult;
        }

        private FD.TransactionResult ProcessFiscalCloseTransaction2()
        {
            FD.TransactionResult closeResult = null;
            PerformThirdPartyCall(() => { closeResult = _fiscalDevice.CloseTransaction2(); }
                                 , fiscalTimeout, "CloseTransaction2");
            return closeResult;
        }

        private bool ProcessAddFiscalItem(TorvoZo.FiscalDevices.Item item)
        {
            bool result = false;
            PerformThirdPartyCall(() => { result = _fiscalDevice.AddItem(item); }
                                 , fiscalTimeout, "AddItem");
            return result;
        }

        /// <summary>
        /// Builds one fiscal item for an order item. It either sends the item to the device
        /// (fiscalItems null) or appends it to fiscalItems, then recurses into package contents and
        /// sub-items with the accumulated quantity. quantity is the parent's multiplier: a package
        /// of quantity 2 holding an item of quantity 3 sends that item with quantity 6 and a total
        /// of unit price × 6.
        /// </summary>
        private void CreateFiscalOrderItem(Order order, OrderItem orderItem, DateTime timestamp, CountryCode? countryCode, decimal quantity, bool depositReturn, List<FD.Item> fiscalItems = null)
        {
            if (orderItem == null) throw new ArgumentNullException("orderItem");

            string id = orderItem.Product.ExternalId;

            // Category names are used only when present and non-empty; an empty display name
            // counts as missing.
            string consumerCategory = (orderItem.ConsumerCategory != null &&
                !String.IsNullOrEmpty(orderItem.ConsumerCategory.DisplayName)) ?
                    orderItem.ConsumerCategory.DisplayName :
                    null;

            string priceCategory = (orderItem.PriceCategory != null &&
                !String.IsNullOrEmpty(orderItem.PriceCategory.DisplayName)) ?
                    orderItem.PriceCategory.DisplayName :
                    null;

            StringBuilder name = new StringBuilder(orderItem.ProductName);
            // Example: product 'Day pass' with consumer category 'Adult' and price category 'Peak'
            // becomes 'Day pass (Adult,Peak)'; with only 'Adult' it becomes 'Day pass (Adult)'.
            if (consumerCategory != null || priceCategory != null)
            {
                name.Append(" (");
                if (consumerCategory != null)
                {
                    name.Append(consumerCategory);
                }
                if (consumerCategory != null && priceCategory != null)
                {
                    name.Append(",");
                }
                if (priceCategory != null)
                {
                    name.Append($"{priceCategory}");
                }

                name.Append(")");
            }

            string description = null;
            string unit = orderItem.Quantity.QuantityUnit.UnitName;
            decimal unitPrice = orderItem.UnitPrice.ActualPrice.Amount;
            decimal quantityNumber = quantity * orderItem.Quantity.Number;
            // Total is unit price times accumulated quantity, e.g. 25.00 × 2 = 50.00; no discount
            // is applied.
            decimal totalPrice = unitPrice * quantityNumber;
            FD.ItemType itemType = (depositReturn) ? FD.ItemType.DepositReturn : FD.ItemType.Sale;
            FD.Discount discount = FD.Discount.None;
            // The tax id is resolved from the product id through the manager, not from
            // orderItem.Product.
            string taxId = GetFiscalTaxId(orderItem.ProductId, timestamp, countryCode);

            // A missing tax id is an error only when the unit price is non-zero and the item
            // either has no product object or has one with a tax model. A product without a tax
            // model goes through with a null tax id.
            if (taxId == null)
            {
                if ((orderItem.Product == null) || ((orderItem.Product != null) && orderItem.Product.TaxModel != null))
                {
                    // only report an error for non-zero prices, otherwise taxId can(should) be null
                    if (orderItem.UnitPrice != Oss.Common.Price.Zero)
                    {
                        throw new FiscalDeviceException("No fiscal tax ID found for the specified tax rate", null, FiscalDeviceExceptionErrorCode.TaxIdNotFound);
                    }
                }
            }

            // The counter is read once per call; ticket numbers are handed out from this local
            // copy and written back only after the item is accepted.
            int currentFiscalTransaction = ReadCurrentFiscalTransactionNumber();
            int nextFiscalTransaction = currentFiscalTransaction;

            TorvoZo.FiscalDevices.Item fiscalItem = null;

            // item for osr is filled with tickets and permission serial numbers:
            bool compileSkiItem = false;
            // A ski item is built only when the config asks for data-carrier infos and the item is
            // a ticket order item, not a package, with at least one ticket. Every other item
            // becomes a plain fiscal item carrying a quantity.
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (_fiscalDeviceConfig.ItemIncludeDataCarrierInfos &&
                !(orderItem is PackageOrderItem) &&
                ticketOrderItem != null &&
                ticketOrderItem.TicketItemsCount > 0)
            {
                int identificationCounter = 0;
                List<Guid> internalDataCarrierIds = new List<Guid>();

                // Collects the internal ids of all assigned ticket items. GetMatchingFiscalItem
                // later uses them to find this fiscal item for a produced ticket, and their count
                // sizes dcIds.
                foreach (TicketItemBase item in ticketOrderItem.TicketItems)
                {
                    foreach (TicketItem ticketItem in item.AssignedTicketItems)
                    {
                        internalDataCarrierIds.Add(ticketItem.Id);
                        identificationCounter++;
                    }
                }

                string[] dcIds = new string[identificationCounter];
                Dictionary<string, string> permissionSerialNumbers = new Dictionary<string, string>();
                Dictionary<string, int> fiscalTransactionNumbers = new Dictionary<string, int>();

                // Direct booking fills dcIds with real data-carrier ids; the staged path
                // (fiscalItems given) uses placeholders such as '*1' and '*2' for tickets that are
                // not yet produced.
                if (fiscalItems == null)
                {
                    CreateFiscalTicketData(ref nextFiscalTransaction, ticketOrderItem, (order.IsPendingOrder ?? false), dcIds, permissionSerialNumbers, fiscalTransactionNumbers);
                }
                else
                {
                    PrepareEmptyFiscalTicketData(ref nextFiscalTransaction, ticketOrderItem, (order.IsPendingOrder ?? false),dcIds, permissionSerialNumbers, fiscalTransactionNumbers);
                }

                string consumerCategoryName = "";
                if (orderItem.ConsumerCategory != null)
                {
                    consumerCategoryName = orderItem.ConsumerCategory.DisplayName;
                }
                string shortName = "";
                string shortConsumerCategoryName = "";
                // Short names come from the ValidityShortName and ConsumerShortName attributes; a
                // missing attribute leaves an empty string.
                AttributeInstance attributeValidityShortName = orderItem.GetFirstAttribute("ValidityShortName", null, null);
                if (attributeValidityShortName != null)
                {
                    shortName = (string)attributeValidityShortName.Value;
                }
                AttributeInstance attributeConsumerShortName = orderItem.GetFirstAttribute("ConsumerShortName", null, null);
                if (attributeConsumerShortName != null)
                {
                    shortConsumerCategoryName = (string)attributeConsumerShortName.Value;
                }
                // The Now default is always replaced, because this branch is entered only with a
                // non-null ticketOrderItem.
                DateTime validFrom = System.DateTime.Now;
                bool isDepot = false;
                if (ticketOrderItem != null)
                {
                    validFrom = ticketOrderItem.ValidFrom;
                    isDepot = ticketOrderItem.IsDepotTicket;
                }
                // An item that refers to a canceled order item is flagged as a cancellation on the
                // ski item.
                bool isCancelation = (orderItem.CanceledOrderItemId != Guid.Empty);

                // On the staged path the description stays null;
                // AddTicketProductionResultToFiscalOrderData builds it once real ids are known.
                if (fiscalItems == null)
                {
                    description = CreateFiscalDescriptionData(permissionSerialNumbers);
                }

                fiscalItem = new SkiItemEx(id,
                    name.ToString(),
                    description,
                    consumerCategoryName,
                    shortName,
                    shortConsumerCategoryName,
                    unit,
                    unitPrice,
                    totalPrice,
                    taxId,
                    itemType,
                    discount,
                    dcIds,
                    permissionSerialNumbers,
                    validFrom,
                    isDepot,
                    isCancelation,
                    fiscalTransactionNumbers);
                ((SkiItemEx)fiscalItem).TicketItemIds = internalDataCarrierIds;
                compileSkiItem = true;
            }
            else
            {
                // Plain items carry the accumulated quantity; the ski item constructor has no
                // quantity argument.
                fiscalItem = new TorvoZo.FiscalDevices.Item(id, name.ToString(), description, quantityNumber, unit, unitPrice, totalPrice, taxId, itemType, discount);
            }

            if (compileSkiItem == true)
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem: SkiItem='" + ((TorvoZo.FiscalDevices.SkiItem)fiscalItem).ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            }
            else
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem: Item='" + fiscalItem.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            }

            // Zero-priced items are neither sent nor listed, and numbers their tickets consumed
            // are not stored back; their children are still processed below.
            if (orderItem.UnitPrice != Oss.Common.Price.Zero)
            {
                if (fiscalItems != null)
                {
                    fiscalItems.Add(fiscalItem);
                    // Storing only when the counter moved avoids writing back the unchanged value
                    // when every ticket already had a number attribute.
                    if (nextFiscalTransaction != currentFiscalTransaction)
                    {
                        StoreNextFiscalTransactionNumber(nextFiscalTransaction);
                    }
                }
                else
                {
                    // The counter is stored only after AddItem succeeds. If AddItem fails, ticket
                    // attributes may already carry new numbers while the stored counter stays
                    // unchanged.
                    if (ProcessAddFiscalItem(fiscalItem) == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Adding a fiscal item has failed", null, FiscalDeviceExceptionErrorCode.AddItemFailed);
                    }
                    if (nextFiscalTransaction != currentFiscalTransaction)
                    {
                        StoreNextFiscalTransactionNumber(nextFiscalTransaction);
                    }
                }
            }

            // Package contents and sub-items are processed after their parent, with the parent's
            // accumulated quantity as multiplier, so fiscal items come out in depth-first order.
            PackageOrderItem packageItem = orderItem as PackageOrderItem;
            if (packageItem != null)
            {
                foreach (OrderItem pItem in packageItem.PackageOrderItems)
                {
                    CreateFiscalOrderItem(order, pItem, timestamp, countryCode, quantityNumber, depositReturn, fiscalItems);
                }
            }

            foreach (OrderItem subItem in orderItem.OrderItems)
            {
                CreateFiscalOrderItem(order, subItem, timestamp, countryCode, quantityNumber, depositReturn, fiscalItems);
            }
        }

        /// <summary>
        /// Fills dcIds, permissionSerialNumbers and fiscalTransactionNumbers for tickets with real
        /// identifications, in the order of TicketItems and their assigned items, and advances
        /// nextFiscalTransactionNumber for each newly numbered ticket.
        /// </summary>
        private void CreateFiscalTicketData(ref int nextFiscalTransactionNumber, TicketOrderItem ticketOrderItem, bool isPendingOrder, string[] dcIds, Dictionary<string, string> permissionSerialNumbers, Dictionary<string, int> fiscalTransactionNumbers)
        {
            int currentElement = 0;
            foreach (TicketItemBase item in ticketOrderItem.TicketItems)
            {
                foreach (TicketItem ticketItem in item.AssignedTicketItems)
                {
                    string identificationStr = GetIdentificationString(ticketItem.Identification);
                    // dcIds gets a slot for every ticket, duplicates included, while the two
                    // dictionaries keep only the first entry for a repeated identification string.
                    dcIds[currentElement++] = identificationStr;
                    if (!permissionSerialNumbers.ContainsKey(identificationStr))
                    {
                        permissionSerialNumbers.Add(identificationStr, ticketItem.PermissionSerialNumber);
                    }

                    if (!fiscalTransactionNumbers.ContainsKey(identificationStr))
                    {
                        try
                        {
                            // A ticket that already has an FDTransactionNumber attribute keeps its
                            // number, so booking it again consumes no new number; an unparsable
                            // value is recorded as 0.
                            AttributeInstance attValueTransactionNumber =
                                ticketItem.GetFirstAttribute("FDTransactionNumber",
                                                             "FDTNR", null);
                            if (attValueTransactionNumber == null)
                            {
                                // attribute was not found, so the generated transaction number has to stored
                                fiscalTransactionNumbers.Add(identificationStr, nextFiscalTransactionNumber);
                                // The number is recorded even when no catalog or default string
                                // attribute type exists. In that case no attribute is written and
                                // the counter does not advance, so the next ticket gets the same
                                // number.
                                Catalog currentCatalog = _salesServiceManager.GetCatalogForProduct(ticketOrderItem.ProductId);
                                AttributeType at = (currentCatalog != null) ? currentCatalog.DefaultStringAttributeType : null;
                                if (at != null)
                                {
                                    ticketItem.AddStringAttribute(at, "FDTransactionNumber",
                                                                  "FDTNR",
                                                                  null,
                                                                  nextFiscalTransactionNumber.ToString());
                                    // For a pending order the new attribute is persisted at once;
                                    // a failure there is only traced, and the number stays in
                                    // memory.
                                    if (isPendingOrder)
                                    {
                                        try
                                        {
                                            this._salesServiceManager.UpdateTicketItemAttributes(ticketItem);
                                        }
                                        catch
                                        {
                                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalTicketData(): Could not update ticket item fiscal number attribute", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                                        }
                                    }
                                    // Example: with the counter at 999999, a new ticket gets
                                    // 999999 and the counter wraps to 1 for the next ticket.
                                    nextFiscalTransactionNumber++;
                                    if (nextFiscalTransactionNumber > maxFiscalTransactionNumber)
                                    {
                                        //ran over limit => start with 1
                                        nextFiscalTransactionNumber = 1;
                                    }
                                }
                            }
                            else
                            {
                                // attribute was found, store it in the fiscal transaction dictionary
                                int transactionNumber = 0;
                                if (int.TryParse(((string)attValueTransactionNumber.Value),
                                                 out transactionNumber))
                                {
                                    fiscalTransactionNumbers.Add(identificationStr, transactionNumber);
                                }
                                else
                                {
                                    fiscalTransactionNumbers.Add(identificationStr, 0);
                                }
                            }
                        }
                        catch
                        {
                            // Any failure while numbering one ticket is only traced, and the loop
                            // continues with the next ticket.
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalTicketData(): " + "Could not add fiscal transaction number attribute", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the item description from identification/serial pairs: {'12-345': 'P7'} gives '*
        /// P7, =12-345', and each further pair is appended after ' , '. An empty dictionary gives
        /// an empty string.
        /// </summary>
        private string CreateFiscalDescriptionData(Dictionary<string, string> permissionSerialNumbers)
        {
            if (permissionSerialNumbers == null)
                throw new ArgumentNullException("permissionSerialNumbers");

            StringBuilder description = new StringBuilder();
            int i = 0;
            foreach (KeyValuePair<string, string> kvp in permissionSerialNumbers)
            {
                if (i > 0)
                {
                    description.Append(" , ");
                }
                description.Append($"* {kvp.Value}, ={kvp.Key}");
                i++;
            }
            return description.ToString();
        }

        private void PrepareEmptyFiscalTicketData(ref int nextFiscalTransactionNumber, TicketOrderItem ticketOrderItem, bool isPendingOrder, string[] dcIds, Dictionary<string, string> permissionSerialNumbers, Dictionary<string, int> fiscalTransactionNumbers)
        {
            // check if there are asigned ticket items which have identifications, which are emtpy
            // if yes create ids to identify them for the fiscal device
            // each of this new ids is the string "*number-of-permissionorder" (number of these ids is increasing)
            // additional, these ids are stored in the dcIds array
            int currentElement = 0;
            // Placeholders are packed at the front of dcIds. Tickets that have an identification
            // or a serial number are not handled here and leave trailing dcIds slots null.
            int emptyNumber = 0;
            foreach (TicketItemBase item in ticketOrderItem.TicketItems)
            {
                foreach (TicketItem ticketItem in item.AssignedTicketItems)
                {
                    // identification must be null and pmermission serial number must be empty
                    if (ticketItem.Identification == null && String.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
                    {
                        // With a null identification GetIdentificationString returns an empty
                        // string, so a placeholder is generated here; the serial number stored for
                        // it is the ticket's empty or null value.
                        string identificationStr = GetIdentificationString(ticketItem.Identification);
                        if (String.IsNullOrEmpty(identificationStr))
                        {
                            // generate id string, which contains the number of the empty dc id
                            // (this number is assigned in ascending order)
                            identificationStr = "*" + ++emptyNumber;
                        }

                        // identificationStr is not empty
                        if (!String.IsNullOrEmpty(identificationStr))
                        {
                            dcIds[currentElement++] = identificationStr;
                            if (!permissionSerialNumbers.ContainsKey(identificationStr))
                            {
                                permissionSerialNumbers.Add(identificationStr, ticketItem.PermissionSerialNumber);
                            }

                            if (!fiscalTransactionNumbers.ContainsKey(identificationStr))
                            {
                                try
                                {
                                    // Numbering follows the same rules as in
                                    // CreateFiscalTicketData. Each placeholder is tied to a fiscal
                                    // number here, and AddTicketProductionResultToFiscalOrderData
                                    // later uses that number to match the produced ticket back to
                                    // its placeholder.
                                    AttributeInstance attValueTransactionNumber =
                                        ticketItem.GetFirstAttribute("FDTransactionNumber",
                                                                     "FDTNR", null);
                                    if (attValueTransactionNumber == null)
                                    {
                                        // attribute was not found, so the generated transaction number has to stored
                                        fiscalTransactionNumbers.Add(identificationStr, nextFiscalTransactionNumber);
                                        Catalog currentCatalog = _salesServiceManager.GetCatalogForProduct(ticketOrderItem.ProductId);
                                        AttributeType at = (currentCatalog != null) ? currentCatalog.DefaultStringAttributeType : null;
                                        if (at != null)
                                        {
                                            ticketItem.AddStringAttribute(at, "FDTransactionNumber",
                                                                          "FDTNR",
                                                                          null,
                                                                          nextFiscalTransactionNumber.ToString());
                                            if (isPendingOrder)
                                            {
                                                try
                                                {
                                                    this._salesServiceManager.UpdateTicketItemAttributes(ticketItem);
                                                }
                                                catch
                                                {
                                                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.PrepareEmptyFiscalTicketData: Could not update ticket item fiscal number attribute", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                                                }
                                            }
                                            nextFiscalTransactionNumber++;
                                            if (nextFiscalTransactionNumber > maxFiscalTransactionNumber)
                                            {
                                                //ran over limit => start with 1
                                                nextFiscalTransactionNumber = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // attribute was found, store it in the fiscal transaction dictionary
                                        int transactionNumber = 0;
                                        if (int.TryParse(((string)attValueTransactionNumber.Value),
                                                         out transactionNumber))
                                        {
                                            fiscalTransactionNumbers.Add(identificationStr, transactionNumber);
                                        }
                                        else
                                        {
                                            fiscalTransactionNumbers.Add(identificationStr, 0);
                                        }
                                    }
                                }
                                catch
                                {
                                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.PrepareEmptyFiscalTicketData(): " + "Could not add fiscal transaction number attribute", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces placeholders in staged fiscal items with the real identification of each
        /// produced ticket. For each assigned ticket item it finds the ski item listing the
        /// ticket's internal id, then the placeholder whose fiscal number equals the ticket's
        /// FDTransactionNumber attribute, and rebuilds that item at the same list position. Returns
        /// false if any ticket has no matching ski item; a missing identification, number attribute
        /// or placeholder throws.
        /// </summary>
        public Boolean AddTicketProductionResultToFiscalOrderData(TicketItemBase ticketItemBase, ref List<FD.Item> fiscalItems)
        {
            if (ticketItemBase == null) throw new ArgumentNullException("ticketItemBase");
            if (fiscalItems == null) throw new ArgumentNullException("fiscalItems");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            Boolean result = true;

            lock (_synchronizer)
            {
                try
                {
                    List<String> dcIds = new List<String>();
                    List<String> reportedDataCarriers = new List<String>();

                    foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                    {
                        // The search runs on the current list, so a second ticket of the same ski
                        // item finds the item already rebuilt for the first ticket and replaces
                        // the next placeholder.
                        SkiItemEx skiItem = GetMatchingFiscalItem(ticketItem, fiscalItems);

                        if (skiItem != null)
                        {
                            string id = ticketItem.Identification?.ToString();
                            if (String.IsNullOrEmpty(id))
                            {
                                throw new InvalidOperationException("FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData(): Identification of ticketItem must not be NULL or empty!");
                            }

                            reportedDataCarriers.Add(id);

                            int? fiscalTransactionNumber = GetFiscalTransactionNumber(ticketItem);
                            if (fiscalTransactionNumber == null)
                            {
                                throw new InvalidOperationException("FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData():" + " Attribute 'FDTransactionNumber' must exist!");
                            }

                            // Example: FiscalTransactionNumbers {'*1': 41, '*2': 42} and a ticket
                            // attribute of 42 give placeholder '*2'.
                            string dcIdPlaceHolder =
                                GetDCIdPlaceholderForFiscalTransactionNumber(skiItem.FiscalTransactionNumbers,
                                                                             (int)fiscalTransactionNumber);
                            if (dcIdPlaceHolder == null)
                            {
                                throw new InvalidOperationException("FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData():" + " FiscalTransactionNumber must exist in dictionary!");
                            }

                            // Replacing '*2' with '12-345' in ['*1', '*2'] gives ['*1', '12-345'];
                            // null slots are dropped from the result.
                            dcIds = CreateDataCarrierIdsReplacingPlaceholder(skiItem.DataCarrierIds, dcIdPlaceHolder, id);
                            // The placeholder's entries move to the real id; Dictionary.Add throws
                            // ArgumentException if the real id is already a key.
                            skiItem.PermissionSerialNumbers.Remove(dcIdPlaceHolder);
                            skiItem.PermissionSerialNumbers.Add(id, ticketItem.PermissionSerialNumber);
                            skiItem.FiscalTransactionNumbers.Remove(dcIdPlaceHolder);
                            skiItem.FiscalTransactionNumbers.Add(id, (int)fiscalTransactionNumber);
                            
                            string description = CreateFiscalDescriptionData(skiItem.PermissionSerialNumbers);

                            SkiItemEx completeSkiItem = new SkiItemEx(
                                skiItem.Id,
                                skiItem.Name,
                                description,  // new created, includes the actual permission ids
                                skiItem.ConsumerCategoryName,
                                skiItem.ShortName,
                                skiItem.ShortConsumerCategoryName,
                                skiItem.QuantityUnit,
                                skiItem.UnitPrice,
                                skiItem.TotalPrice,
                                skiItem.TaxId,
                                skiItem.ItemType,
                                skiItem.Discount,
                                dcIds.ToArray(),  // created from list with identifications
                                skiItem.PermissionSerialNumbers,
                                skiItem.ValidFrom,
                                skiItem.IsDepot,
                                skiItem.IsCancelation,
                                skiItem.FiscalTransactionNumbers
                                );
                            completeSkiItem.TicketItemIds = skiItem.TicketItemIds;

                            // The rebuilt item takes the old item's index, so list order, and with
                            // it the order the device receives, is kept.
                            int skiItemIndex = fiscalItems.IndexOf(skiItem);
                            fiscalItems.Remove(skiItem);
                            // add complete item at the position, which was used from the empty fiscal item
                            fiscalItems.Insert((skiItemIndex != -1) ? skiItemIndex : 0, completeSkiItem);
                        }
                        else
                        {
                            result = false;
                        }
                    }

                    // Builds the trace list of reported ids, e.g. {'12-345' '12-346' }.
                    StringBuilder sbDCIds = new StringBuilder("{");
                    foreach(string str in reportedDataCarriers)
                    {
                        sbDCIds.Append("'");
                        sbDCIds.Append(str);
                        sbDCIds.Append("' ");
                    }
                    sbDCIds.Append("}");
                    TorvoZo.Common.Trace.Trace.Write(
                         $"FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData() finished - Success='{result}' DCIdentifications={sbDCIds.ToString()}", 
                         System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.AddTicketProductionResultToFiscalOrderData() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the FDTransactionNumber attribute as an int, or null when the attribute is
        /// missing or not an integer.
        /// </summary>
        private int? GetFiscalTransactionNumber(TicketItem ticketItem)
        {
            if (ticketItem == null) throw new ArgumentNullException("ticketItem");

            var att = ticketItem.GetFirstAttribute("FDTransactionNumber", "FDTNR", null);

            int retValue ;
            if ((att != null) && int.TryParse(((string)att.Value), out retValue))
            {
                return retValue;
            }
            return null;
        }

        /// <summary>
        /// Linear search by value that returns the first key enumerated whose number matches, or
        /// null when none matches.
        /// </summary>
        private string GetDCIdPlaceholderForFiscalTransactionNumber(Dictionary<string, int> dcIdTransactionNumberDictionary, int fiscalTransactionNumber)
        {
            if (dcIdTransactionNumberDictionary == null) throw new ArgumentNullException("dcIdTransactionNumberDictionary");

            foreach (KeyValuePair<string, int> kvp in dcIdTransactionNumberDictionary)
            {
                if (kvp.Value == fiscalTransactionNumber)
                {
                    return kvp.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the id list with ordinal case-insensitive comparison: each slot equal to the
        /// placeholder is replaced, null slots are dropped, and all others are kept in order. An
        /// empty placeholder or id throws ArgumentNullException.
        /// </summary>
        private List<string> CreateDataCarrierIdsReplacingPlaceholder(string[] dataCarrierIds, string dataCarrierIdPlaceholder, string dataCarrierId)
        {
            if (dataCarrierIds == null) throw new ArgumentNullException("dataCarrierIds");
            if (String.IsNullOrEmpty(dataCarrierIdPlaceholder)) throw new ArgumentNullException("dataCarrierIdPlaceholder");
            if (String.IsNullOrEmpty(dataCarrierId)) throw new ArgumentNullException("dataCarrierId");

            List<String> dcIds = new List<string>();

            foreach (String id in dataCarrierIds)
            {
                if (id != null)
                {
                    if (id.Equals(dataCarrierIdPlaceholder, StringComparison.OrdinalIgnoreCase))
                    {
                        dcIds.Add(dataCarrierId);
                    }
                    else
                    {
                        dcIds.Add(id);
                    }
                }
            }

            return dcIds;
        }

        /// <summary>
        /// Returns the first SkiItemEx in list order whose TicketItemIds contain the ticket's id,
        /// or null; plain items are skipped.
        /// </summary>
        private SkiItemEx GetMatchingFiscalItem(TicketItem ticketItem, List<FD.Item> fiscalItems)
        {
            SkiItemEx skiItem = null;

            foreach (FD.Item item in fiscalItems)
            {
                SkiItemEx recordSkiItem = item as SkiItemEx;
                if ((recordSkiItem != null) &&
                    IsTicketItemIdIncluded(ticketItem, recordSkiItem.TicketItemIds))
                {
                    skiItem = recordSkiItem;
                    break;
                }
            }

            return skiItem;
        }

        /// <summary>
        /// A ticket whose id is Guid.Empty never matches, so it cannot be attached to a fiscal
        /// item.
        /// </summary>
        private bool IsTicketItemIdIncluded(TicketItem ticketItem, IList<Guid> ticketItemIds)
        {
            if (ticketItem == null) throw new ArgumentNullException("ticketItem");
            if (ticketItemIds == null) throw new ArgumentNullException("ticketItemIds");

            if (!ticketItem.Id.Equals(Guid.Empty))
            {
                foreach (Guid ticketItemId in ticketItemIds)
                {
                    if (ticketItem.Id.Equals(ticketItemId))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// First step of the staged path: builds the fiscal items for all orders into a list
        /// without sending anything to the device, and numbers not-yet-produced tickets behind
        /// placeholders. Returns null, not an empty list, when the device does not accept
        /// zero-turnover sales and every order's price is zero. Items use multiplier 1 and are
        /// never deposit returns.
        /// </summary>
        public List<FD.Item> CreateFiscalOrderData(List<Order> orders, DateTime timestamp)
        {
            if (orders == null)
                throw new ArgumentNullException("orders");

            if (_fiscalDevice == null)
                throw new System.InvalidOperationException("Fiscal device must exist");
            
            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalOrderData() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            List<FD.Item> fiscalItems = new List<FD.Item>();

            // Holding the lock keeps the counter read and stored by CreateFiscalOrderItem from
            // interleaving with other locked sequences.
            lock (_synchronizer)
            {
                try
                {
                    // if device requires an zero-price sale for printing the fiscal document, we have to skip the order, 
                    // which is not supported by the device
                    if (!_fiscalDevice.Capabilities.SendSaleWithZeroTurnover && orders.Count > 0)
                    {
                        Boolean orderTurnover = true;

                        foreach (Order order in orders)
                        {
                            if (order.Price.ActualPrice.Amount != decimal.Zero)
                            {
                                orderTurnover = false;
                                break;
                            }
                        }

                        if (orderTurnover == true)
                        {
                            return null;
                        }
                    }

                    foreach (Order order in orders)
                    {
                        foreach (OrderItem orderItem in order.OrderItems)
                        {
                            // if device requires an zero-price sale for printing the fiscal document, we have to skip the order, 
                            // which is not supported by the device
                            if (_fiscalDevice.Capabilities.SendSaleWithZeroTurnover == false)
                            {
                                if (orderItem.Price.ActualPrice.Amount == decimal.Zero) continue;
                            }

                            CreateFiscalOrderItem(order, orderItem, order.Date, order.Country, decimal.One, false, fiscalItems);
                        }
                    }

                    TorvoZo.Common.Trace.Trace.Write(
                         $"FiscalDeviceAdapter.CreateFiscalOrderData() finished - NumberOfFiscalEntries={fiscalItems.Count}", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.CreateFiscalOrderData() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }

            return fiscalItems;
        }
          
        /// <summary>
        /// Final step of the staged path: opens a transaction, sends the prepared items in list
        /// order, pays and closes, as CreateFiscalOrder does for orders. With
        /// includeOnlyProducedTickets, placeholder ids are stripped from ski items before sending.
        /// Unlike the order path, the contact lookup runs inside the lock and no zero-turnover
        /// filtering is done.
        /// </summary>
        public FiscalResultData BookFiscalOrderData(List<FD.Item> fiscalItems, Payment payment, Guid contactId, 
            string referenceId, string invoiceNumber, DateTime bookingTimestamp, FD.FiscalTransactionType fiscalTransactionType, bool includeOnlyProducedTickets)
        {
            if (fiscalItems == null) throw new ArgumentNullException("fiscalItems");
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must exist");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CreateFiscalOrderFromFiscalData() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            FiscalResultData fiscalTransactionResult = null;

            lock (_synchronizer)
            {
                try
                {
                    Contact orderContact = GetContactForId(contactId);
                    FD.Contact contact = (orderContact != null) ?
                        FiscalDeviceHelpers.ConvertContact(orderContact, null) :
                        null;

                    FD.TransactionData transactionData = new FD.TransactionData(bookingTimestamp, invoiceNumber, contact, false, referenceId);
                    transactionData.FiscalTransactionType = fiscalTransactionType; 

                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenTransaction(): TransactionData='" + transactionData.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

                    if (ProcessOpenFiscalTransaction(transactionData) == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenTransaction(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Opening a fiscal transaction has failed", null, FiscalDeviceExceptionErrorCode.OpenTransactionFailed);
                    }

                    // Items are sent in list order, which
                    // AddTicketProductionResultToFiscalOrderData keeps by reinserting at the same
                    // index.
                    foreach (FD.Item fiscalItem in fiscalItems)
                    {
                        SkiItemEx completeSkiItem = null;

                        if (includeOnlyProducedTickets)
                        {
                            // RemoveNotProducedTicketsFromItem returns null when nothing had to be
                            // removed, and the original item is then sent.
                            completeSkiItem = RemoveNotProducedTicketsFromItem(fiscalItem) as SkiItemEx;
                        }

                        FD.SkiItem traceSkiItem = (completeSkiItem ?? fiscalItem) as FD.SkiItem;
                        if (traceSkiItem != null)
                        {
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem: SkiItem='" + traceSkiItem.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                        }
                        else
                        {
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem: Item='" + fiscalItem.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                        }

                        if (ProcessAddFiscalItem(completeSkiItem ?? fiscalItem) == false)
                        {
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.AddItem(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                            throw new FiscalDeviceException("Adding a fiscal item has failed", null, FiscalDeviceExceptionErrorCode.AddItemFailed);
                        }
                    }

                    if (payment != null)
                    {
                        CreateFiscalDevicePayments(payment);
                    }
                    else
                    {
                        // Example: items with totals 50.00 and 12.00 and no payment give one 62.00
                        // cash payment; stripping placeholder ids does not change TotalPrice.
                        var orderTurnover = new Decimal();

                        foreach (FD.Item fiscalItem in fiscalItems)
                        {
                            orderTurnover += fiscalItem.TotalPrice;
                        }
                        CreateFiscalDevicePayments(orderTurnover);
                    }

                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction()", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                    if (_fiscalDevice.SupportsFiscalId)
                    {
                        FD.TransactionResult result = ProcessFiscalCloseTransaction2();
                        if (result.MethodSuccessful == false)
                        {
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction2(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                            throw new FiscalDeviceException("Closing a fiscal transaction2 has failed", null, FiscalDeviceExceptionErrorCode.CloseTransactionFailed);
                        }

                        fiscalTransactionResult = new Oss.SalesServices.FiscalDevices.FiscalResultData(result.TransactionId);
                        if (!String.IsNullOrEmpty(result.ElectronicReceipt))
                        {
                            fiscalTransactionResult.ElectronicReceipt = result.ElectronicReceipt;
                        }

                        if (result.ReceiptElements != null)
                        {
                            foreach (FD.ReceiptElement element in result.ReceiptElements)
                            {
                                fiscalTransactionResult.FiscalReceiptElements.Add(ConvertReceiptElement(element));
                            }
                        }
                    }
                    else
                    {
                        if (ProcessFiscalCloseTransaction() == false)
                        {
                            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseTransaction(): Failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                            throw new FiscalDeviceException("Closing a fiscal transaction has failed", null, FiscalDeviceExceptionErrorCode.CloseTransactionFailed);
                        }

                        fiscalTransactionResult = new Oss.SalesServices.FiscalDevices.FiscalResultData(null);
                    }

                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.BookFiscalOrderData() finished - FiscalTranactionId='" + fiscalTransactionResult.TransactionId + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.BookFiscalOrderData() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }

            return fiscalTransactionResult;
        }

        /// <summary>
        /// Returns a copy of a ski item without null or '*'-prefixed data-carrier ids, or null when
        /// the item is not a SkiItemEx or has no such ids. Removed ids are also taken out through
        /// the original item's PermissionSerialNumbers and FiscalTransactionNumbers before those
        /// are passed to the copy. Example: ['12-345', '*1'] becomes ['12-345']. Prices are copied
        /// unchanged.
        /// </summary>
        private static FD.Item RemoveNotProducedTicketsFromItem(FD.Item item)
        {
            SkiItemEx skiItem = item as SkiItemEx;
            bool dcIdRemoved = false;

            if (skiItem != null)
            {
                List<string> completeReadIds = new List<string>();

                foreach (string id in skiItem.DataCarrierIds)
                {
                    // only complete identification strings are added, "*01", etc. are left out
                    if ((id != null) && (!id.StartsWith("*")))
                    {
                        completeReadIds.Add(id);
                    }
                    else
                    {
                        if (id != null)
                        {
                            skiItem.PermissionSerialNumbers.Remove(id);
                            skiItem.FiscalTransactionNumbers.Remove(id);
                        }

                        dcIdRemoved = true;
                    }
                }

                // If "*" id was found, the skiItem has to be replaced by a new skiItem that was filled with the new identification array
                if (dcIdRemoved == true)
                {
                    return new SkiItemEx(
                        skiItem.Id,
                        skiItem.Name,
                        skiItem.Description,
                        skiItem.ConsumerCategoryName,
                        skiItem.ShortName,
                        skiItem.ShortConsumerCategoryName,
                        skiItem.QuantityUnit,
                        skiItem.UnitPrice,
                        skiItem.TotalPrice,
                        skiItem.TaxId, 
                        skiItem.ItemType,
                        skiItem.Discount,
                        completeReadIds.ToArray(),  // created from list with identifications
                        skiItem.PermissionSerialNumbers,
                        skiItem.ValidFrom,
                        skiItem.IsDepot,
                        skiItem.IsCancelation,
                        skiItem.FiscalTransactionNumbers
                    ) { TicketItemIds = skiItem.TicketItemIds };
                }
            }
            // skiItem will be replaced with new one, or nothing changed (null will be returned)
            // SkiItemEx may as well be null, then nothing is changed at all
            return null;
        }

        /// <summary>
        /// Data-carrier descriptors become 'ChipId-SerialNumber' in invariant culture, e.g. chip 12
        /// and serial 345 give '12-345'; any other identification uses ToString, and null gives an
        /// empty string.
        /// </summary>
        private static string GetIdentificationString(Identification identification)
        {
            string result = string.Empty;
            DataCarrierDescriptor dataCarrierIdentification = identification as DataCarrierDescriptor;
            if (dataCarrierIdentification != null)
            {
                StringBuilder attValue = new StringBuilder();
                attValue.Append(dataCarrierIdentification.ChipId.ToString
                    (CultureInfo.InvariantCulture));
                attValue.Append("-");
                attValue.Append(dataCarrierIdentification.SerialNumber.ToString
                    (CultureInfo.InvariantCulture));
                result = attValue.ToString();
            }
            else if (identification != null)
            {
                result = identification.ToString();
            }

            return result;
        }

        /// <summary>
        /// Voids the last fiscal transaction through the timeout helper; a false result becomes
        /// VoidTransactionFailed.
        /// </summary>
        public void CancelLastFiscalOrder()
        {
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must exist");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CancelLastFiscalOrder() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    var result = false;
                    PerformThirdPartyCall(() => { result = _fiscalDevice.VoidTransaction(); }, fiscalTimeout, "VoidTransaction");

                    if (!result)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CancelLastFiscalOrder() failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Void for the last fiscal transaction has failed", null, FiscalDeviceExceptionErrorCode.VoidTransactionFailed);
                    }
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.CancelLastFiscalOrder() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CancelLastFiscalOrder() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            }
        }

        /// <summary>
        /// Resolves the tax id. A loaded product without a tax model gives null; otherwise the tax
        /// model's id for timestamp and country is used, falling back to its short name when that
        /// id is null or empty. If no product is returned, the product descriptor's tax model id
        /// loads the tax model in the same way; a missing descriptor, tax model id or tax model
        /// gives null.
        /// </summary>
        private string GetFiscalTaxId(Guid productId, DateTime timestamp, CountryCode? countryCode)
        {
            string fiscalTaxId = null;

            // Read FiscalDeviceTaxId if TaxModel is configured

            Product product = _salesServiceManager.GetProduct(productId);

            if (product != null)
            {
                if (product.TaxModel == null) return null;

                fiscalTaxId = product.TaxModel.GetFiscalTaxId(timestamp, countryCode);

                if (String.IsNullOrEmpty(fiscalTaxId))
                {
                    // if no FiscalTaxId is available use the TaxModel ShortName as backup
                    fiscalTaxId = product.TaxModel.ShortName;
                }
            }
            else
            {
                ProductDescriptor productDescriptor = _salesServiceManager.GetProductDescriptor(productId);
                if (productDescriptor != null)
                {
                    if (productDescriptor.TaxModelId != null)
                    {
                        TaxModel taxModel = _salesServiceManager.GetTaxModel(productDescriptor.TaxModelId.Value);
                        if (taxModel != null)
                        {
                            fiscalTaxId = taxModel.GetFiscalTaxId(timestamp, countryCode);

                            if (String.IsNullOrEmpty(fiscalTaxId))
                            {
                                // if no FiscalTaxId is available use the TaxModel ShortName as backup
                                fiscalTaxId = taxModel.ShortName;
                            }
                        }
                    }
                }
            }
            return fiscalTaxId;
        }

        #endregion

        #region protected/private methods

        /// <summary>
        /// Opens a cashier shift with user name, user id and shift id. The facade is called
        /// directly, so no timeout applies, and false becomes OpenShiftFailed.
        /// </summary>
        public void OpenFiscalDeviceShift(string shiftId, string userId, string userName)
        {
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must be defined");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenFiscalDeviceShift: ShiftId='" + shiftId + "', " + "UserId='" + userId + "', UserName='" + userName + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    if (_fiscalDevice.OpenShift(new FD.Cashier(userName, userId, shiftId)) == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenFiscalDeviceShift() failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Open a fiscal shift has failed", null, FiscalDeviceExceptionErrorCode.OpenShiftFailed);
                    }
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.OpenFiscalDeviceShift() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
            }

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.OpenFiscalDeviceShift() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
        }

        /// <summary>
        /// Closes the current shift on the facade directly; false becomes CloseShiftFailed.
        /// </summary>
        public void CloseFiscalDeviceShift()
        {
            if (_fiscalDevice == null) throw new System.InvalidOperationException("Fiscal device must be defined");

            TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseFiscalDeviceShift() entered", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);

            lock (_synchronizer)
            {
                try
                {
                    if (_fiscalDevice.CloseShift() == false)
                    {
                        TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseFiscalDeviceShift() failed", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                        throw new FiscalDeviceException("Closing a fiscal shift has failed", null, FiscalDeviceExceptionErrorCode.CloseShiftFailed);
                    }
                }
                catch (Exception exception)
                {
                    var data = "FiscalDeviceAdapter.CloseFiscalDeviceShift() failed";
                    var exceptionDefinition = SalesServiceManager.AnalyzeException(exception);
                    var forwardedException = SalesServiceManager.WrapAndTraceException(exception, exceptionDefinition, data);

                    if (forwardedException != null)
                    {
                        throw forwardedException;
                    }

                    throw;
                }
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.CloseFiscalDeviceShift() finished", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            }

        }

        /// <summary>
        /// Numbers every assigned ticket of the order consecutively from the current counter, e.g.
        /// counter 999998 and three tickets give 999998, 999999 and 1. The counter is not stored
        /// back here, existing numbers are overwritten, and an assigned item that is not a
        /// TicketItem throws InvalidCastException.
        /// </summary>
        public void PrepareFiscalOrder(Order order)
        {
            if (order == null) throw new ArgumentNullException("order");

            int currentFiscalTransactionNumber = ReadCurrentFiscalTransactionNumber();

            foreach (TicketItemBase item in order.TotalTicketItems)
            {
                foreach (TicketItemBase ticketItem in item.AssignedTicketItems)
                {
                    ((TicketItem)ticketItem).FiscalTransactionNumber = currentFiscalTransactionNumber;
                    currentFiscalTransactionNumber++;
                    if (currentFiscalTransactionNumber > maxFiscalTransactionNumber)
                    {
                        //ran over limit => start with 1
                        currentFiscalTransactionNumber = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards device trace messages at the level the device chose.
        /// </summary>
        private void FiscalDevice_Trace(object sender, FD.TraceEventArgs e)
        {
            if (e != null)
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDevice_Trace: " + e.Message, e.Level, TraceGroup, TraceCategory);
            }
        }

        private void FiscalDevice_Journalize(object sender, FD.JournalizeEventArgs e)
        {
            if (e != null)
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDevice_Journalize: Data='" + e.ToExtendedString() + "'", System.Diagnostics.TraceLevel.Verbose, TraceGroup, TraceCategory);
            }
        }
        /// <summary>
        /// Returns the handler's value, -1 when no handler is attached, or 1 when the handler
        /// throws.
        /// </summary>
        private int ReadCurrentFiscalTransactionNumber()
        {
            int retVal = -1;
            try
            {

                if (OnGetCurrentFiscalTransactionNumber != null)
                {
                    retVal = OnGetCurrentFiscalTransactionNumber();
                }
                else
                {
                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.ReadCurrentFiscalTransactionNumber() failed: No event handler defined for event OnGetCurrentFiscalTransactionNumber", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                }
                return retVal;
            }
            catch (Exception e)
            {
                retVal = 1;
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.ReadCurrentFiscalTransactionNumber() failed: " + "ErrorMessage='" + e.Message + "', using FiscalTransactionNumber " + "'" + retVal + "' as fallback", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
            }
            return retVal;
        }

        /// <summary>
        /// A missing handler or a failing one is only traced, so booking continues even when the
        /// counter is not persisted.
        /// </summary>
        private void StoreNextFiscalTransactionNumber(int i)
        {
            try
            {
                if (OnStoreNextFiscalTransactionNumber != null)
                {
                    OnStoreNextFiscalTransactionNumber(i);
                }
                else
                {
                    TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.StoreNextFiscalTransactionNumber() failed: No event handler defined for event StoreNextFiscalTransactionNumber", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
                }
            }
            catch (Exception e)
            {
                TorvoZo.Common.Trace.Trace.Write("FiscalDeviceAdapter.StoreNextFiscalTransactionNumber() failed: " + "ErrorMessage='" + e.Message + "'", System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);
            }
        }

        /// <summary>
        /// Runs the device call on a thread-pool task and waits up to timeToWait milliseconds. An
        /// exception from the call surfaces from Task.Wait as an AggregateException; an overrun
        /// goes to HandleFiscalTimeout, which throws. After a successful wait, values the action
        /// assigned to captured locals are visible to the caller.
        /// </summary>
        private void PerformThirdPartyCall(Action	action, int timeToWait, string methodName)
        {
            Task task = new Task(() => { action(); });
            task.Start();
            if (!task.Wait(timeToWait))
            {
                HandleFiscalTimeout(methodName);
            }
        }

        /// <summary>
        /// Reports a timeout twice: through FiscalDeviceErrorOccurred with code Timeout, and as a
        /// FiscalDeviceException thrown to the caller.
        /// </summary>
        private void HandleFiscalTimeout(string methodName)
        {
            var errorMessage = "FiscalDeviceAdapter." + methodName + "() was not finished within 10 minutes, fiscal device has timed out.";
            TorvoZo.Common.Trace.Trace.Write(errorMessage, System.Diagnostics.TraceLevel.Error, TraceGroup, TraceCategory);

            FiscalDeviceErrorOccurred?.Invoke(this, new FD.ErrorOccurredEventArgs(errorMessage, FD.TorvoZoErrorCode.Timeout, false));
            throw new FiscalDeviceException(errorMessage);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose pattern: only Dispose(true) releases the device through Destroy. The finalizer
        /// path does nothing, so the facade is released only by Dispose, Destroy or
        /// FinalizeFiscalDevice.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }
        
        ~FiscalDeviceAdapter()
        {
            Dispose(false);
        }

        #endregion
    }
}
