using System;

namespace TorvoZo.Oss.SalesServices
{
  // Summary:
  //     There are 2 types of application Sales Service invocation , depending what type
  //     of service is requiring : Dta type or Dcm type - D ata A ccess type or D evice
  //     C onfiguration M anager type. There are also 2 way of using SalesM Service : in-memory
  //     or in managed environment.
  [Flags]
  public enum Services
  {
    //
    // Summary:
    //     00000110000011101111 All.
    All = 0x60EF,
    //
    // Summary:
    //     00000000000000000001 Service to handle all sales application activities.
    Dta_SalesService = 1,
    //
    // Summary:
    //     00000000000000000010 Service to handle inventory queries with & services.
    Dta_InventoryService = 2,
    //
    // Summary:
    //     00000000000000000100 Service to handle permission queries & services.
    Dta_PermissionService = 4,
    //
    // Summary:
    //     00000000000000001000 Service to handle contact queries and services.
    Dta_ContactService = 8,
    //
    // Summary:
    //     00000000000000010000 Service to handle point of sale configuration.
    Dcm_PointOfSaleConfigurationService = 0x10,
    //
    // Summary:
    //     00000000000000100000 Service to handle payment shift.
    Dta_PaymentShiftService = 0x20,
    //
    // Summary:
    //     00000000000001000000 Service to handle payment configuration.
    Dta_PaymentConfigurationService = 0x40,
    //
    // Summary:
    //     00000000000010000000 Service to handle device configuration.
    Dcm_DeviceConfigurationService = 0x80,
    //
    // Summary:
    //     00000000000100000000 Service to handle device profile configuration.
    Dcm_DeviceProfileConfigurationService = 0x100,
    //
    // Summary:
    //     00000000001000000000 Service to handle contract queries and services.
    Dta_ContractService = 0x200,
    //
    // Summary:
    //     00000000010000000000 Service to handle indicator configuration.
    Dta_IndicatorService = 0x400,
    //
    // Summary:
    //     00000000100000000000 Service to handle execution status configuration.
    Dta_ExecutionStatusService = 0x800,
    //
    // Summary:
    //     00000010000000000000 Service to handle sales configuration.
    Dta_SalesConfigurationService = 0x2000,
    //
    // Summary:
    //     00000100000000000000 Service to handle sales message & data exchange with external
    //     parties.
    Dta_SalesMessageService = 0x4000
  }

  // Summary:
  //     Option for erasing printable ticket.
  public enum TicketEraseOption
  {
    //
    // Summary:
    //     standard
    Standard,
    //
    // Summary:
    //     fast
    Fast
  }

  // Summary:
  //     Options for ticket feeding.
  [Flags]
  public enum TicketFeedOptions
  {
    //
    // Summary:
    //     Ejects card,retract otherwise.
    None = 0,
    //
    // Summary:
    //     Prepares next blank card for direct sale after ejecting.
    PrepareNextCard = 1,
    //
    // Summary:
    //     Do fast retracting. Only applicable if also param PrepareNextCard is true!
    FastRetract = 2,
    // Waits for the print to finish before the next card is fed (cash desk, 029).
    WaitPrintFinished = 4
  }

  namespace FiscalDevices
  {
    // Summary:
    //     Specifies the level of error for a specific fiscal device error code. Beware that
    //     passing a fiscal device error code through fiscal integration layers might cause
    //     the error level to be destroyed.
    public enum FiscalDeviceErrorCode
    {
      //
      // Summary:
      //     No device error.
      Ok = 0,
      //
      // Summary:
      //     Paper low warning.
      PaperLowWarning = 1,
      //
      // Summary:
      //     Battery low warning.
      BatteryLowWarning = 2,
      //
      // Summary:
      //     Other warning.
      OtherWarning = 3,
      //
      // Summary:
      //     Device error, device is out of paper and therefore unable to proceed with the
      //     current transaction.
      OutOfPaper = 4,
      //
      // Summary:
      //     Device error, paper jam occurs and transaction is inconsistent.
      PaperJam = 5,
      //
      // Summary:
      //     Device error, communication with the device was not successful and transaction
      //     is inconsistent.
      CommunicationError = 6,
      //
      // Summary:
      //     Device error, device returned an error or implementation was unable to retrieve
      //     the device state.
      DeviceError = 7,
      //
      // Summary:
      //     Device error, device not found.
      DeviceNotFound = 8,
      //
      // Summary:
      //     Device error, device is not troperly configured.
      ConfigurationError = 9,
      //
      // Summary:
      //     The main signature device (e.g. Smartcard) has an failure. In case a backup signature
      //     device (e.g. Token) is available, it (automatically) will be used.
      FailureAtMainSignatureDevice = 10,
      //
      // Summary:
      //     Cannot write to the external signature device (e.g. Smartcard, Token, ...).
      SignatureUnitNotAvailable = 11,
      //
      // Summary:
      //     Token cannot be written because the device is already in use by another application/frontend.
      BackupSignatureUnitInUse = 12,
      //
      // Summary:
      //     Signature service cannot be started.
      SignatureServiceOutOfOrder = 13
    }
  }
}
namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
  // Summary:
  //     The exact, typed error code indicating the fiscal device error condition.
  [Serializable()]
  public enum FiscalDeviceExceptionErrorCode
  {
    //
    // Summary:
    //     A fiscal device instance could not be created (e.g. COM-object could not be instantiated).
    InstanceCreationFailed = 0,
    //
    // Summary:
    //     The created fiscal device instance did not expose the required interface.
    WrongInstanceType = 1,
    //
    // Summary:
    //     Installing a fiscal device with the provided configuration failed.
    InstallFailed = 2,
    //
    // Summary:
    //     Indicating a day change to the fiscal device failed.
    EndOfDayFailed = 3,
    //
    // Summary:
    //     Open a fiscal transaction failed.
    OpenTransactionFailed = 4,
    //
    // Summary:
    //     Close a fiscal transaction failed.
    CloseTransactionFailed = 5,
    //
    // Summary:
    //     Add a fiscal line item failed.
    AddItemFailed = 6,
    //
    // Summary:
    //     Add a fiscal payment failed.
    AddPaymentFailed = 7,
    //
    // Summary:
    //     The configured tax ID could not be found on the fiscal device.
    TaxIdNotFound = 8,
    //
    // Summary:
    //     Void the current transaction failed.
    VoidTransactionFailed = 9,
    //
    // Summary:
    //     Open the device shift failed.
    OpenShiftFailed = 10,
    //
    // Summary:
    //     Close the device shift failed.
    CloseShiftFailed = 11
  }

  // Summary:
  //     Defines the privilieges for accessing the device's service dialog.
  public enum FiscalDeviceServiceLevel
  {
    //
    // Summary:
    //     No service level.
    None = 0,
    //
    // Summary:
    //     The clerk can access basic functions like printing the last receipt once more.
    Cashier = 1,
    //
    // Summary:
    //     The administrator can access restricted functions for handling the device.
    Administrator = 2,
    //
    // Summary:
    //     The technician has full access privilieges on the device's service dialog.
    Technician = 3
  }

  // Summary:
  //     Implement this interface to adapt a fiscal device to Sales Service.
  public interface IFiscalDeviceAdapter
  {
    // Summary:
    //     Indicates whether the fiscal device allows the user to cancel his purchase process and the
    //     transaction.
    //
    // Remarks:
    //     This feature will effect indicators like CurrentOrderIsCancelable e.g. displayed
    //     in the frontends.
    //     In case the device does not allow a cancel Sales Service sets the indicator to
    //     the correct value and the frontend can disable the cancel button.
    bool FiscalDeviceAllowsCancel { get; }

    // Summary:
    //     Indicates whether the fiscal device supports shift handling.
    //
    // Remarks:
    //     If the device does not support shift handling the shift close activities will be
    //     performed directly at time of end of day.
    bool FiscalDeviceSupportsShiftHandling { get; }

    // Summary:
    //     If the fiscal device returns a fiscal Id, this indicator shal be set to true.
    //
    // Remarks:
    //     In this case OrderBookingResponse will contain the received FiscalId. This may
    //     be used as invoice number.
    bool SupportsFiscalId { get; }

    // Summary:
    //     Set this indicator in case you want to print the receipts always and only on the
    //     fiscal device.
    bool ReceiptPrintingOnlyOnFiscalDevice { get; }

    // Summary:
    //     Many fiscal devics require to push purchase orders containing free tickets and
    //     VAD tickets with amount zero. 
    //     Set this indicator in such cases to true. 
    //     In this case only matching purchaseorders will be transferred to fiscal device
    //     with price amount zero.
    bool FiscalDeviceRequiresSaleWithZeroPrice { get; }

    // Summary:
    //     Indicates whether the fiscal adapter is configured to act on the fiscal device.
    bool HasFiscalDevice { get; }

    // Summary:
    //     Indicates whether the fiscal device is ready and able to handle fiscal orders.
    bool IsFiscalDeviceReady { get; }

    // Summary:
    //     The current state information of the fiscal device.
    FiscalDeviceStateInfo FiscalDeviceState { get; }

    // Summary:
    //     Initialize the fiscal device adapter with the given fiscal device facade.
    void InitializeFiscalDevice(IFiscalDeviceFacade fiscalDeviceFacade, FiscalDeviceConfig config);

    // Summary:
    //     Finalize the fiscal device adapter e.g. to free the associated resources.
    void FinalizeFiscalDevice();

    // Summary:
    //     Prepares the specified order to be handled with the fiscal device. The given order
    //     object will be updated with the necessary information.
    void PrepareFiscalOrder(global::TorvoZo.Oss.Orders.Order order);

    // Summary:
    //     Begins a new day, closes open shifts, and performs all other configured tasks when
    //     a day change occurs.
    void FiscalDeviceEndOfDay();

    // Summary:
    //     Open a window to manually access the fiscal device's service dialog.
    void OpenFiscalDeviceServiceDialog(IntPtr windowHandle, FiscalDeviceServiceLevel serviceLevel);

    // Summary:
    //     Close the currently open device service dialog.
    void CloseFiscalDeviceServiceDialog();

    // Summary:
    //     Open a new device shift operating in the given user context.
    void OpenFiscalDeviceShift(string shiftId, string userId, string userName);

    // Summary:
    //     Close the currently open device shift.
    void CloseFiscalDeviceShift();

    // Summary:
    //     Raised when an error condition occurred on the fiscal device.
    event EventHandler<global::TorvoZo.FiscalDevices.ErrorOccurredEventArgs> FiscalDeviceErrorOccurred;

    // Summary:
    //     Raised when a previously occurred device error was cleared (e.g. the printer was
    //     refilled with paper).
    event EventHandler<global::TorvoZo.FiscalDevices.ErrorClearedEventArgs> FiscalDeviceErrorCleared;

    // Summary:
    //     Raised when a serious error is detected which cannot be directly mapped to a device
    //     failure condition, but requires investigation or service action.
    event EventHandler<global::TorvoZo.FiscalDevices.IrregularityDetectedEventArgs> FiscalDeviceIrregularityDetected;

    // Summary:
    //     The state of the fiscal device has changed . Especially when the device state is updated.
    event EventHandler<EventArgs> FiscalDeviceStateChanged;

    // Summary:
    //     Event method to retrieve the current  fiscal transaction number in case of TSE connected.
    event IFiscalDeviceAdapter.GetCurrentFiscalTransactionNumber OnGetCurrentFiscalTransactionNumber;

    // Summary:
    //     Event method to store the next  fiscal transaction number in case of TSE connected.
    event IFiscalDeviceAdapter.StoreNextFiscalTransactionNumber OnStoreNextFiscalTransactionNumber;

    // Summary:
    //     Books a list of orders on the fiscal device.
    FiscalResultData BookFiscalOrder(System.Collections.Generic.List<global::TorvoZo.Oss.Orders.Order> orders, global::TorvoZo.Oss.PaymentShifts.Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, global::TorvoZo.FiscalDevices.FiscalTransactionType fiscalTransactionType, bool depositReturn = false);

    // Summary:
    //     Create Fiscal data structure - List of fiscal items for all orders and only successfull
    //     produced tickets.
    System.Collections.Generic.List<global::TorvoZo.FiscalDevices.Item> CreateFiscalOrderData(System.Collections.Generic.List<global::TorvoZo.Oss.Orders.Order> orders, DateTime bookingTimestamp);

    // Summary:
    //     Book prepared fiscal data structure - List of fiscal items for all orders and only
    //     successfull produced tickets.
    FiscalResultData BookFiscalOrderData(System.Collections.Generic.List<global::TorvoZo.FiscalDevices.Item> fiscalItems, global::TorvoZo.Oss.PaymentShifts.Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, global::TorvoZo.FiscalDevices.FiscalTransactionType fiscalTransactionType, bool includeOnlyProducedTickets);

    // Summary:
    //     Adds the production result of an ticketItemBase (ticket) to the fiscal data structure.
    bool AddTicketProductionResultToFiscalOrderData(global::TorvoZo.Oss.Orders.TicketItemBase ticketItemBase, ref System.Collections.Generic.List<global::TorvoZo.FiscalDevices.Item> fiscalItems);

    // Summary:
    //     Issues a cancellation of the latest order.
    void CancelLastFiscalOrder();

    // Summary:
    //     Create paper receipt from the fiscal device for orders
    FiscalResultData CreateFiscalPostReceipt(System.Collections.Generic.List<global::TorvoZo.Oss.Orders.Order> orders, global::TorvoZo.Oss.PaymentShifts.Payment payment, Guid contactId, string referenceId, string invoiceNumber, DateTime bookingTimestamp, global::TorvoZo.FiscalDevices.FiscalTransactionType fiscalTransactionType);

    // Summary:
    //     Get current fiscal transaction number in case of TSE connected
    public delegate int GetCurrentFiscalTransactionNumber();

    // Summary:
    //     Store next fiscal transaction number in case of TSE connected
    public delegate void StoreNextFiscalTransactionNumber(int i);
  }

  // Summary:
  //     Specifies the interface which represents an abstraction to a fiscal device.
  public interface IFiscalDeviceFacade
  {
    // Summary:
    //     Installs the fiscal device.
    bool Install(global::TorvoZo.FiscalDevices.FiscalDeviceConfiguration deviceConfig);

    // Summary:
    //     Sets the language used for displaying messages.
    void SetDisplayLanguage(string languageCode);

    // Summary:
    //     Gets the current device state
    global::TorvoZo.FiscalDevices.StateInfo DeviceState { get; }

    // Summary:
    //     Gets the device capabilites supported by the fiscal device.
    global::TorvoZo.FiscalDevices.FiscalDeviceCapabilities Capabilities { get; }

    // Summary:
    //     Gets if the device supports shift handling.
    //
    // Remarks:
    //     This value will be taken from the current configuration of the device, see device
    //     Ö3255.
    bool SupportsShiftHandling { get; }

    // Summary:
    //     Gets if the device supports fiscal ID-handling.
    //
    // Remarks:
    //     This value will be taken from the current configuration of the device, see device
    //     Ö3255.
    bool SupportsFiscalId { get; }

    // Summary:
    //     Starts a service dialog with the fiscal device.
    void StartServiceDialog(IntPtr windowHandle, global::TorvoZo.FiscalDevices.ServiceLevel serviceLevel);

    // Summary:
    //     Notifies the fiscal device to call StartNotification(int notificationId)
    void Notify(int notificationId);

    // Summary:
    //     Begins a new day and closes open shifts.
    bool EndOfDay();

    // Summary:
    //     Open transaction for fiscal printer
    //
    // Parameters:
    //   transactionData:
    //     Mandatory information for opening a transaction
    bool OpenTransaction(global::TorvoZo.FiscalDevices.TransactionData transactionData);

    // Summary:
    //     Close transaction for fiscal printer
    bool CloseTransaction();

    // Summary:
    //     Close transaction for fiscal printer and return status, transaction number, Siganture
    //     and last serial number of device.
    global::TorvoZo.FiscalDevices.TransactionResult CloseTransaction2();

    // Summary:
    //     Send order items to the fiscal device
    //
    // Parameters:
    //   item:
    //     fiscal item to push
    //
    // Remarks:
    //     The functions AddItem() and AddPayment may be used in any order. The first function
    //     has to be OpenTransaction() and the last one CloseTransaction(). During this time
    //     the order functions will not return before the acknowledgement of the fiscal printer
    //     has arrived or a timeout has occured. The timeout depends on the given configuration
    //     and will return false when reached.
    bool AddItem(global::TorvoZo.FiscalDevices.Item item);

    // Summary:
    //     Send payment to the fiscal device
    //
    // Parameters:
    //   payment:
    //     Payment parameters (currency and amount may not be empty)
    bool AddPayment(global::TorvoZo.FiscalDevices.Payment payment);

    // Summary:
    //     Void the current transaction. Do not close the transaction!
    bool VoidTransaction();

    // Summary:
    //     Open new shift
    //
    // Parameters:
    //   cashier:
    //     Cashier data. Might not be supported by all fiscal printers
    bool OpenShift(global::TorvoZo.FiscalDevices.Cashier cashier);

    // Summary:
    //     Close shift
    bool CloseShift();

    // Summary:
    //     Occurs when an error condition is detected on the fiscal device.
    event EventHandler<global::TorvoZo.FiscalDevices.ErrorOccurredEventArgs> ErrorOccurred;

    // Summary:
    //     Occurs when a error condition detected by the fiscal device is cleared.
    event EventHandler<global::TorvoZo.FiscalDevices.ErrorClearedEventArgs> ErrorCleared;

    // Summary:
    //     Occurs when the fiscal device detects an irregularity condition.
    event EventHandler<global::TorvoZo.FiscalDevices.IrregularityDetectedEventArgs> IrregularityDetected;

    // Summary:
    //     Occurs when the current device state is changed.
    event EventHandler<EventArgs> DeviceStateChanged;

    // Summary:
    //     Occurs when the fiscal device sends log information.
    event EventHandler<global::TorvoZo.FiscalDevices.JournalizeEventArgs> Journalize;

    // Summary:
    //     Occurs when the fiscal device sends trace information.
    event EventHandler<global::TorvoZo.FiscalDevices.TraceEventArgs> Trace;
  }

  // Summary:
  //     The operation unit type designates the type of a logical device.
  [Serializable()]
  public enum OperationUnitType
  {
    //
    // Summary:
    //     Pay stations are payment devices with cashier's interactions.
    PayStation = 0,
    //
    // Summary:
    //     Automatic payment machines are payment devices which do not include any kind of
    //     cashier's actions.
    AutomaticPaymentMachine = 1,
    //
    // Summary:
    //     Checkpoint devices performs scanning actions.
    Checkpoint = 2,
    //
    // Summary:
    //     Payment Checkpoint devices performs scanning actions and allow cashier interactions
    //     to allow deposit release request.
    PaymentCheckpoint = 3
  }
}
