/*
 * Declares the contract a fiscal device driver implements. Properties expose identity,
 * capabilities and current state. Events report errors, cleared errors, irregularities, state
 * changes, journal output and trace output. Methods install the device with a configuration, then
 * build a transaction from OpenTransaction through items, payments and discounts to
 * CloseTransaction or VoidTransaction. IFiscalDevice2 adds a device id and a CloseTransaction that
 * returns a TransactionResult.
 */
using System;
using System.Globalization;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Interface of a TorvoZo fiscal device
    /// </summary>
    public interface IFiscalDevice : IDisposable
    {
        #region properties ....................................................................

        string Name { get; }

        string ShortName { get; }

        FiscalDeviceCapabilities Capabilities { get; }

        StateInfo DeviceState { get; }

        #endregion

        event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;

        event EventHandler<ErrorClearedEventArgs> ErrorCleared;

        event EventHandler<IrregularityDetectedEventArgs> IrregularityDetected;

        event EventHandler<EventArgs> DeviceStateChanged;

        event EventHandler<JournalizeEventArgs> Journalize;

        event EventHandler<TraceEventArgs> Trace;

        #region methods .......................................................................

        Result Install(FiscalDeviceConfiguration configuration);
        
        void SetDisplayLanguage(CultureInfo cultureInfo);
        
        void Notify(int notificationId);

        Result OpenTransaction(TransactionData transactionData);

        Result CloseTransaction();

        Result AddItem(Item item);

        Result AddPayment(Payment payment);

        Result AddDiscount(Discount discount);

        Result VoidTransaction();
       
        Result EndOfDay();

        void StartServiceDialog(IntPtr windowHandle, ServiceLevel serviceLevel);

        #endregion
    }

    /// <summary>
    /// CloseTransaction here has the same name and parameters as the inherited one but a different
    /// return type, so it hides it. A class implementing both must implement at least one of them
    /// explicitly.
    /// </summary>
    public interface IFiscalDevice2 : IFiscalDevice, IDisposable
    {
        string DeviceId { get; }

        TransactionResult CloseTransaction();
    }
}
