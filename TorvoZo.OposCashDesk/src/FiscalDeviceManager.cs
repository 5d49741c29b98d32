/*
 * Builds a fiscal device configuration from the client settings, detects whether a fiscal device
 * implementation is installed, and owns the one FiscalDeviceAdapter the cash desk talks to. At
 * boot, SetupFiscalDeviceLogic calls CreateFiscalDeviceConfig and IsFiscalDeviceAvailable, then
 * InitializeFiscalDevice. That method takes the implementation names from the config or from the
 * XML descriptor, builds factory, facade and adapter, and subscribes to the adapter's
 * transaction-number callbacks. Those callbacks are relayed to this class's own events, so the
 * host supplies and stores the numbers. Every other member forwards to the adapter, falling back
 * to false, null or no action while it is null.
 */
namespace TorvoZo.OposCashDesk;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using FiscalDeviceServiceLevel = TorvoZo.Oss.SalesServices.FiscalDevices.FiscalDeviceServiceLevel;

/// <summary>
/// Holds at most one adapter at a time; InitializeFiscalDevice replaces it and FinalizeFiscalDevice
/// releases it.
/// </summary>
internal class FiscalDeviceManager
{
    /// <summary>
    /// The host must handle OnGetCurrentFiscalTransactionNumber to supply the last fiscal
    /// transaction number; without a handler the relay method hands the adapter 0.
    /// </summary>
    public delegate int GetCurrentFiscalTransactionNumber();
    public delegate void StoreNextFiscalTransactionNumber(int i);
    public event GetCurrentFiscalTransactionNumber OnGetCurrentFiscalTransactionNumber;
    /// <summary>
    /// Raised with the number the adapter asks to store; with no handler the value is dropped.
    /// </summary>
    public event StoreNextFiscalTransactionNumber OnStoreNextFiscalTransactionNumber;

    /// <summary>
    /// Descriptor file looked for inside the implementation directory; its presence alone makes
    /// IsFiscalDeviceAvailable true and lets GetImplementationNames find the DLL and class names.
    /// </summary>
    private const string _cFiscalDeviceFileName = "TorvoZo.FiscalDevice.xml";
    /// <summary>
    /// Subdirectory of the common application data directory that holds the device implementation
    /// DLLs and descriptor.
    /// </summary>
    private const string _cFiscalDeviceImplDir = "ImplFD";

    /// <summary>
    /// Null means no device is initialized, and every wrapper below checks for it; it is set by
    /// InitializeFiscalDevice and cleared by FinalizeFiscalDevice or by a failed initialization.
    /// </summary>
    public FiscalDeviceAdapter _fiscalDeviceAdapter;

    public FiscalDeviceManager()
    {
        _fiscalDeviceAdapter = null;
    }

    /// <summary>
    /// Returns null unless both the communication channel and the currency code are non-empty, so
    /// IsFiscalDeviceConfigured uses null as "not configured"; throws on null settings.
    /// </summary>
    public FiscalDeviceConfig CreateFiscalDeviceConfig(OposClientSettings settings)
    {
        if (settings is null)
        {
            throw new InvalidOperationException("Client settings must be defined.");
        }

        FiscalDeviceConfig result = null;
        string fdImplPath = Path.Combine(OposCashDeskBaseForm.CreateCommonApplicationDataDir(), _cFiscalDeviceImplDir);
        // An empty culture setting falls back to the current UI culture name of the calling
        // thread.
        string cc = string.IsNullOrEmpty(settings.Culture) ? System.Threading.Thread.CurrentThread.CurrentUICulture.Name : settings.Culture;
        string commChannel = settings.FiscalCommunicationChannel;
        string currencyCode = settings.FiscalCurrencyCode;
        string fiscalDeviceId = settings.FiscalDeviceId;
        string taxRegistrationNumber = settings.FiscalTaxRegistrationNumber;
        string fiscalContractorName = settings.FiscalContractorName;
        string fiscalContractorCity = settings.FiscalContractorCity;
        string fiscalContractorZipCode = settings.FiscalContractorZipCode;
        string fiscalContractorAddress1stLine = settings.FiscalContractorAddress1stLine;
        string fiscalContractorAddress2ndLine = settings.FiscalContractorAddress2ndLine;
        string fiscalContractorCountryCode = settings.FiscalContractorCountryCode;

        if (!string.IsNullOrEmpty(commChannel) && !string.IsNullOrEmpty(currencyCode))
        {
            result = new FiscalDeviceConfig(fdImplPath, commChannel, cc, currencyCode, OperationUnitType.PayStation, fiscalDeviceId, null, null)
            {
                TaxRegistrationNumber = taxRegistrationNumber
            };
            // A contractor is attached when any contractor field is set; with only a name set, the
            // contact gets no address.
            if (!string.IsNullOrEmpty(fiscalContractorName) || !string.IsNullOrEmpty(fiscalContractorCity) || !string.IsNullOrEmpty(fiscalContractorZipCode) ||
                !string.IsNullOrEmpty(fiscalContractorAddress1stLine) || !string.IsNullOrEmpty(fiscalContractorAddress2ndLine) || !string.IsNullOrEmpty(fiscalContractorCountryCode))
            {
                List<Address> addresses = [];
                // The address needs at least one address field; the name alone does not create
                // one.
                if (!string.IsNullOrEmpty(fiscalContractorCity) || !string.IsNullOrEmpty(fiscalContractorZipCode) || !string.IsNullOrEmpty(fiscalContractorAddress1stLine) ||
                    !string.IsNullOrEmpty(fiscalContractorAddress2ndLine) || !string.IsNullOrEmpty(fiscalContractorCountryCode))
                {
                    Address a = new(Guid.NewGuid(), fiscalContractorCity, fiscalContractorZipCode, fiscalContractorAddress1stLine)
                    {
                        Address2ndLine = fiscalContractorAddress2ndLine
                    };
                    if (!string.IsNullOrEmpty(fiscalContractorCountryCode))
                    {
                        // Enum.IsDefined with a string compares member names case-sensitively, so
                        // an unknown or differently cased code leaves the country unset without an
                        // error.
                        if (Enum.IsDefined(typeof(CountryCode), fiscalContractorCountryCode))
                        {
                            a.CountryCode = (CountryCode)Enum.Parse(typeof(CountryCode), fiscalContractorCountryCode);
                        }
                    }
                    if (a is not null)
                    {
                        addresses.Add(a);
                    }
                }

                // The contractor is created as a contact of the B2B contact type supplied by
                // SalesServiceManagerController.
                Contact fc = new(SalesServiceManagerController.GetB2BContactTypeData().Id)
                {
                    Name = fiscalContractorName,
                };

                foreach (Address a in addresses)
                {
                    fc.Addresses.Add(a);
                }

                result.Contractor = fc;
            }
        }
        return result;
    }

    /// <summary>
    /// True when the descriptor file exists, or otherwise when the directory has at least one .dll
    /// at its top level; any exception from listing the files, such as a missing directory, yields
    /// false.
    /// </summary>
    public bool IsFiscalDeviceAvailable()
    {
        string fdImplPath = Path.Combine(OposCashDeskBaseForm.CreateCommonApplicationDataDir(), _cFiscalDeviceImplDir);
        bool result = false;

        if (File.Exists(Path.Combine(fdImplPath, _cFiscalDeviceFileName)))
        {
            result = true;
        }
        else
        {
            try
            {
                var dllFiles = Directory.GetFiles(fdImplPath, "*.dll", SearchOption.TopDirectoryOnly);
                if (dllFiles.Length >= 1)
                {
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the config each time and discards it; throws for null settings, as
    /// CreateFiscalDeviceConfig does.
    /// </summary>
    public bool IsFiscalDeviceConfigured(OposClientSettings settings)
    {
        FiscalDeviceConfig fdc = CreateFiscalDeviceConfig(settings);
        return fdc is not null;
    }

    /// <summary>
    /// Returns false only when an adapter exists, a device is configured or available, the adapter
    /// reports not ready, and the state lookup ends in an error; then it shows a message box and
    /// marks production as terminated before start. Every other case, including no adapter, returns
    /// true.
    /// </summary>
    public bool IsFiscalDeviceReady(OposClientSettings clientSettings)
    {
        if ((IsFiscalDeviceConfigured(clientSettings) || IsFiscalDeviceAvailable()) && (_fiscalDeviceAdapter is not null))
        {
            if (!_fiscalDeviceAdapter.IsFiscalDeviceReady)
            {
                CashDeskError.Error error = CashDeskError.Error.None;
                bool noErr = false;
                FiscalDeviceStateInfo fdsi;
                try
                {
                    // An adapter without a device is treated like a failed lookup: unknown error
                    // with the resource description.
                    if (_fiscalDeviceAdapter.HasFiscalDevice)
                    {
                        fdsi = _fiscalDeviceAdapter.FiscalDeviceState;
                        System.Diagnostics.Trace.Assert(!fdsi.FiscalDeviceReady, "Fiscal device ready differs.");
                        // Ok means "not ready but no error", so the method still returns true;
                        // every other code blocks, warnings such as PaperLowWarning included, and
                        // unlisted codes map to the other-warning error.
                        switch (fdsi.ErrorCode)
                        {
                            case FiscalDeviceErrorCode.Ok:
                                noErr = true;
                                break;
                            case FiscalDeviceErrorCode.PaperLowWarning:
                                error = CashDeskError.Error.FiscalDevicePaperLowWarning;
                                break;
                            case FiscalDeviceErrorCode.BatteryLowWarning:
                                error = CashDeskError.Error.FiscalDeviceBatteryLowWarning;
                                break;
                            case FiscalDeviceErrorCode.OtherWarning:
                                error = CashDeskError.Error.FiscalDeviceOtherWarning;
                                break;
                            case FiscalDeviceErrorCode.OutOfPaper:
                                error = CashDeskError.Error.FiscalDeviceOutOfPaper;
                                break;
                            case FiscalDeviceErrorCode.PaperJam:
                                error = CashDeskError.Error.FiscalDevicePaperJam;
                                break;
                            case FiscalDeviceErrorCode.CommunicationError:
                                error = CashDeskError.Error.FiscalDeviceCommunicationError;
                                break;
                            case FiscalDeviceErrorCode.DeviceError:
                                error = CashDeskError.Error.FiscalDeviceError;
                                break;
                            case FiscalDeviceErrorCode.DeviceNotFound:
                                error = CashDeskError.Error.FiscalDeviceNotFound;
                                break;
                            case FiscalDeviceErrorCode.ConfigurationError:
                                error = CashDeskError.Error.FiscalDeviceConfigurationError;
                                break;
                            default:
                                error = CashDeskError.Error.FiscalDeviceOtherWarning;
                                break;
                        }
                    }
                    else
                    {
                        fdsi = new FiscalDeviceStateInfo(false, FiscalDeviceErrorCode.DeviceError, Properties.Resources.FiscalDeviceUnknownErrorDetails);
                        noErr = false;
                        error = CashDeskError.Error.FiscalDeviceUnknownError;
                    }
                }
                catch
                {
                    // Any exception while reading the state is reported as an unknown device
                    // error.
                    fdsi = new FiscalDeviceStateInfo(false, FiscalDeviceErrorCode.DeviceError, Properties.Resources.FiscalDeviceUnknownErrorDetails);
                    noErr = false;
                    error = CashDeskError.Error.FiscalDeviceUnknownError;
                }

                if (!noErr)
                {
                    // An empty description is replaced by "-" so the message box always has detail
                    // text.
                    string errorDetails = fdsi.Description;
                    if (string.IsNullOrEmpty(errorDetails))
                    {
                        errorDetails = "-";
                    }
                    CashDeskError.Err(error, CashDeskError.Activity.MessageBox, errorDetails, System.Windows.Forms.MessageBoxIcon.Error);
                    // Tells the engine that the order was stopped before production started, so
                    // callers that get false must not continue producing it.
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX =
                        CashDeskEngine.ProduceOrderState.ProductionFinalResult.ProductionTerminatedBeforeStart;
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Boot step: throws on a null form or settings, returns false only when InitializeFiscalDevice
    /// throws, and returns true without initializing when nothing is configured or installed.
    /// </summary>
    public bool SetupFiscalDeviceLogic(OposCashDeskBaseForm mainForm)
    {
        if (mainForm is null)
        {
            throw new ArgumentNullException(nameof(mainForm));
        }
        OposClientSettings cs = mainForm.ClientSettings;
        if (cs is null)
        {
            throw new InvalidOperationException("Client settings must be defined.");
        }

        FiscalDeviceConfig fiscalDeviceConfig = CreateFiscalDeviceConfig(cs);
        if (fiscalDeviceConfig is not null || IsFiscalDeviceAvailable())
        {
            // The progress text is written before initialization and then completed with either
            // the failed or the done text.
            mainForm.MessageToBootProgressInfo(Properties.Resources.BootProgressInfoInitFiscalDevice + " ", false);
            try
            {
                InitializeFiscalDevice(SalesServiceManagerController.SalesServiceManager, fiscalDeviceConfig);
            }
            catch
            {
                mainForm.MessageToBootProgressInfo(Properties.Resources.BootProgressInfoFailed, true);
                return false;
            }
            mainForm.MessageToBootProgressInfo(Properties.Resources.BootProgressInfoDone, true);
        }
        return true;
    }

    /// <summary>
    /// Reads the descriptor from the implementation directory, takes the first FiscalDevice element
    /// anywhere in the document, and reads its DllName and ClassName child elements; if one
    /// repeats, the last value wins, and other elements are traced as errors and skipped. Throws if
    /// no FiscalDevice element exists, and file or XML errors propagate. Returns true only when
    /// both names were found; a missing one stays null.
    /// </summary>
    bool GetImplementationNames(string implementationPath, out string dllName, out string className)
    {
        dllName = null;
        className = null;
        using (FileStream fs = File.OpenRead(Path.Combine(implementationPath, _cFiscalDeviceFileName)))
        using (StreamReader r = new StreamReader(fs))
        {
            XPathNodeIterator nodesDo = new XPathDocument(r).CreateNavigator().Select("//FiscalDevice");
            if (nodesDo.MoveNext())
            {
                XPathNavigator navigator = nodesDo.Current;
                XPathNodeIterator nodesI = navigator.SelectChildren(XPathNodeType.Element);
                while (nodesI.MoveNext())
                {
                    XPathNavigator n = nodesI.Current;
                    switch (n.Name)
                    {
                        case "DllName":
                            dllName = n.Value;
                            break;
                        case "ClassName":
                            className = n.Value;
                            break;
                        default:
                            Common.Trace.Trace.Write("SalesServiceManager.FiscalDevice.GetÍmplementationNames() - unsupported element within Fiscal Device: " + n.Name,
                                System.Diagnostics.TraceLevel.Error, "Cashdesk");
                            break;
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("Root element 'FiscalDevice' not found within XML document");
            }
        }

        return dllName is not null && className is not null;
    }

    /// <summary>
    /// Replaces any existing adapter with a new one. Any failure leaves the adapter null, which
    /// turns every wrapper in this class into a no-op. Exceptions are passed on to the caller.
    /// </summary>
    public void InitializeFiscalDevice(SalesServiceManager salesServiceManager, FiscalDeviceConfig config)
    {
        Common.Trace.Trace.Write("CashDeskMainFrom.InitializeFiscalDevice: Initializes fiscal device", System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

        // The old adapter is unsubscribed and finalized before replacement, so a stale device
        // cannot keep calling the transaction-number handlers.
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.OnGetCurrentFiscalTransactionNumber -= new IFiscalDeviceAdapter.GetCurrentFiscalTransactionNumber(_fiscalDeviceAdapter_OnGetCurrentFiscalTransactionNumber);
            _fiscalDeviceAdapter.OnStoreNextFiscalTransactionNumber -= new IFiscalDeviceAdapter.StoreNextFiscalTransactionNumber(_fiscalDeviceAdapter_OnStoreNextFiscalTransactionNumber);

            _fiscalDeviceAdapter.FinalizeFiscalDevice();
            _fiscalDeviceAdapter = null;
        }

        try
        {
            string fdImplName, fdClassName;
            // Names from the config are used only when both are set; otherwise both come from the
            // descriptor in the config's implementation path.
            if (string.IsNullOrEmpty(config.FiscalImplementationDllName) || string.IsNullOrEmpty(config.FiscalImplementationClassName))
            {
                GetImplementationNames(config.ImplementationPath, out fdImplName, out fdClassName);
            }
            else
            {
                fdImplName = config.FiscalImplementationDllName;
                fdClassName = config.FiscalImplementationClassName;
            }
            var fdFactory = new FiscalDeviceFactory(fdImplName, fdClassName, config.ImplementationPath);
            // The facade wraps the fiscal and shift devices produced by the factory; the adapter
            // is then bound to the sales service manager and initialized with the facade and
            // config.
            var fdFacade = new FiscalDeviceFacade(fdFactory.FiscalDevice, fdFactory.ShiftDevice);
            _fiscalDeviceAdapter = new FiscalDeviceAdapter(salesServiceManager);
            _fiscalDeviceAdapter.InitializeFiscalDevice(fdFacade, config);

            // Handlers are attached only after adapter initialization returns, so a failed
            // initialization leaves nothing subscribed.
            _fiscalDeviceAdapter.OnGetCurrentFiscalTransactionNumber += new IFiscalDeviceAdapter.GetCurrentFiscalTransactionNumber(_fiscalDeviceAdapter_OnGetCurrentFiscalTransactionNumber);
            _fiscalDeviceAdapter.OnStoreNextFiscalTransactionNumber += new IFiscalDeviceAdapter.StoreNextFiscalTransactionNumber(_fiscalDeviceAdapter_OnStoreNextFiscalTransactionNumber);
        }
        catch
        {
            _fiscalDeviceAdapter = null;
            throw;
        }
    }

    /// <summary>
    /// The null-conditional call yields null when no handler is attached, which becomes 0; with
    /// several handlers, the multicast delegate returns the last one's value.
    /// </summary>
    private int _fiscalDeviceAdapter_OnGetCurrentFiscalTransactionNumber()
    {
        int? lastFtNr = OnGetCurrentFiscalTransactionNumber?.Invoke();
        if (!lastFtNr.HasValue)
        {
            return 0;
        }
        else
        {
            return lastFtNr.Value;
        }
    }

    /// <summary>
    /// Passes the adapter's number straight to the host event; nothing is stored here.
    /// </summary>
    private void _fiscalDeviceAdapter_OnStoreNextFiscalTransactionNumber(int i)
    {
        OnStoreNextFiscalTransactionNumber?.Invoke(i);
    }

    /// <summary>
    /// Each property below returns false (or null for the state) while no adapter exists, so
    /// callers need no null check.
    /// </summary>
    public bool HasFiscalDevice
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return false;
            }
            return _fiscalDeviceAdapter.HasFiscalDevice;
        }
    }

    /// <summary>
    /// Reads only the adapter's flag, without the error mapping and message box that
    /// IsFiscalDeviceReady performs.
    /// </summary>
    public bool FiscalDeviceReady
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return false;
            }
            return _fiscalDeviceAdapter.IsFiscalDeviceReady;
        }
    }

    public bool FiscalDeviceAllowsCancel
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return false;
            }
            return _fiscalDeviceAdapter.FiscalDeviceAllowsCancel;
        }
    }

    public bool FiscalDeviceSupportsShiftHandling
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return false;
            }
            return _fiscalDeviceAdapter.FiscalDeviceSupportsShiftHandling;
        }
    }

    public bool ReceiptPrintingOnlyOnFiscalDevice
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return false;
            }
            return _fiscalDeviceAdapter.ReceiptPrintingOnlyOnFiscalDevice;
        }
    }

    /// <summary>
    /// Unlike the bool properties, this returns null without an adapter, so callers must check for
    /// null before reading the state.
    /// </summary>
    public FiscalDeviceStateInfo FiscalDeviceState
    {
        get
        {
            if (_fiscalDeviceAdapter is null)
            {
                return null;
            }
            return _fiscalDeviceAdapter.FiscalDeviceState;
        }
    }

    /// <summary>
    /// The order and shift wrappers below do nothing while no adapter is initialized.
    /// </summary>
    internal void PrepareFiscalOrder(Order order)
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.PrepareFiscalOrder(order);
        }
    }

    internal void CancelLastFiscalOrder()
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.CancelLastFiscalOrder();
        }
    }

    internal void OpenFiscalDeviceServiceDialog(IntPtr handle, FiscalDeviceServiceLevel cashier)
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.OpenFiscalDeviceServiceDialog(handle, cashier);
        }
    }

    internal void OpenFiscalDeviceShift(string shiftId, string userId, string userName)
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.OpenFiscalDeviceShift(shiftId, userId, userName);
        }
    }

    internal void CloseFiscalDeviceShift()
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.CloseFiscalDeviceShift();
        }
    }

    /// <summary>
    /// Returns null when no adapter exists, so callers must handle a missing result; the adapter is
    /// always called with a fixed false last argument.
    /// </summary>
    internal FiscalResultData BookFiscalOrder(List<Order> orders, Oss.PaymentShifts.Payment payments, Guid contactId, string paymentTransactionCode1, string paymentTransactionCode2, DateTime date,
        TorvoZo.FiscalDevices.FiscalTransactionType fiscalTransactionType)
    {
        if (_fiscalDeviceAdapter is not null)
        {
            return _fiscalDeviceAdapter.BookFiscalOrder(orders, payments, contactId, paymentTransactionCode1, paymentTransactionCode2, date, fiscalTransactionType, false);
        }

        return null;
    }

    /// <summary>
    /// Takes the same inputs as BookFiscalOrder but returns nothing and does nothing without an
    /// adapter.
    /// </summary>
    internal void CreateFiscalPostReceipt(List<Order> orders, Oss.PaymentShifts.Payment payments, Guid contactId, string paymentTransactionCode1, string paymentTransactionCode2, DateTime date,
        TorvoZo.FiscalDevices.FiscalTransactionType fiscalTransactionType)
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.CreateFiscalPostReceipt(orders, payments, contactId, paymentTransactionCode1, paymentTransactionCode2, date, fiscalTransactionType);
        }
    }

    /// <summary>
    /// Mirrors the teardown at the start of InitializeFiscalDevice; a second call does nothing
    /// because the field is already null.
    /// </summary>
    internal void FinalizeFiscalDevice()
    {
        if (_fiscalDeviceAdapter is not null)
        {
            _fiscalDeviceAdapter.OnGetCurrentFiscalTransactionNumber -= new IFiscalDeviceAdapter.GetCurrentFiscalTransactionNumber(_fiscalDeviceAdapter_OnGetCurrentFiscalTransactionNumber);
            _fiscalDeviceAdapter.OnStoreNextFiscalTransactionNumber -= new IFiscalDeviceAdapter.StoreNextFiscalTransactionNumber(_fiscalDeviceAdapter_OnStoreNextFiscalTransactionNumber);
            _fiscalDeviceAdapter.FinalizeFiscalDevice();
            _fiscalDeviceAdapter = null;
        }
    }
}
