/*
 * Shows how a host loads a fiscal device driver by assembly path and class name, configures it and
 * installs it, and sketches a driver that implements IFiscalDevice2. InstallFiscalDevice creates
 * the instance with Activator, casts it to IFiscalDevice, builds a FiscalDeviceConfiguration and
 * returns the MethodSuccessful flag from Install. The sample driver keeps a readiness flag and a
 * connection object, both set by Install. Its receipt methods return successful Results, and
 * CloseTransaction builds its receipt from the shared signature field. Events are raised through
 * private helpers that first check for subscribers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Remoting;

namespace TorvoZo.FiscalDevices
{
    class CodeSamples
    {
        /// <summary>
        /// Contact built from seven empty strings and passed as the issuer of every configuration
        /// that InstallFiscalDevice builds. It is created once per CodeSamples instance and shared
        /// across calls.
        /// </summary>
        private Contact contractor = new Contact(string.Empty, string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, string.Empty);

        /// <summary>
        /// Returns false when the created object does not implement IFiscalDevice, and otherwise
        /// returns the MethodSuccessful flag of Install. Exceptions from loading, creating or
        /// installing reach the caller, because the catch block rethrows them unchanged.
        /// </summary>
        private bool InstallFiscalDevice(string communicationChannel)
        {
            try
            {
                string assemblyPath = "...";
                string className    = "...";

                // CreateInstanceFrom loads the assembly from the given path and creates the named
                // class through its parameterless constructor. The object comes back wrapped in an
                // ObjectHandle, so Unwrap is needed to reach it.
                ObjectHandle objectHandle = Activator.CreateInstanceFrom(assemblyPath, className);           
                // The 'as' cast yields null instead of throwing when the type does not implement
                // IFiscalDevice, which leads to the false return below.
                IFiscalDevice fiscalDevice = objectHandle.Unwrap() as IFiscalDevice;

                if (fiscalDevice != null)
                {
                    // Device id and serial number are new GUIDs, so each call produces a
                    // configuration with distinct identifiers. The local currency code is fixed to
                    // EUR.
                    FiscalDeviceConfiguration config = new FiscalDeviceConfiguration(
                        "Cash Register at Main Entry",                          // string deviceName, 
                        Guid.NewGuid().ToString(),                              // string deviceId, 
                        DeviceType.PayStation,                                  // DeviceType deviceType, 
                        "Main Hall",                                            // string deviceLocation, 
                        Guid.NewGuid().ToString(),                              // string serialNumber, 
                        communicationChannel,                                   // string communicationChannel, 
                        "EUR",                                                  // string localCurrencyCode, 
                        contractor);                                            // Contact issuer

                    return fiscalDevice.Install(config).MethodSuccessful;                   
                }            
            
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Driver sample that the host reaches only through the fiscal device interfaces. Install
        /// must run before the connection and readiness state mean anything.
        /// </summary>
        internal class FiscalDeviceCodeSample : IFiscalDevice2
        {
            #region Internal state

            /// <summary>
            /// False until Connect succeeds inside Install. Install resets it at its start, so a
            /// failed reinstall does not keep an earlier true value.
            /// </summary>
            private bool isReady;
            /// <summary>
            /// Created by Install from the configured channel. If it stays null, Install reports
            /// failure.
            /// </summary>
            private CommunicationObj communication;

            #endregion Internal state

            #region Properties

            public string Name
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public string ShortName
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public FiscalDeviceCapabilities Capabilities
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            public StateInfo DeviceState
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            #endregion Properties

            #region Methods

            /// <summary>
            /// Order matters: readiness is cleared first, then internal data is set up, then the
            /// channel is created and connected. The returned Result mirrors isReady.
            /// </summary>
            public Result Install(FiscalDeviceConfiguration config)
            {
                // 10.1 Install: Initialize fiscal device with parameters
                isReady = false;

                // Initialize internal data    
                InitializeInternalData(config);
                 
                // Communication: Connect to fiscal device
                communication = CreateCommunication(config.CommunicationChannel);                   
                
                // Register/Link to fiscal device           
                if (communication != null)
                {
                    // The nested CommunicationObj.Connect returns true, so in this sample Install
                    // reports success.
                    isReady = communication.Connect();
                }

                return new Result(isReady);
            }

            /// <summary>
            /// TwoLetterISOLanguageName is "en" for both en-US and en-GB, so the full Name is what
            /// separates the specific locale; for example, en-GB passes the outer test but yields
            /// false.
            /// </summary>
            public void SetDisplayLanguage(CultureInfo cultureInfo)
            {
                if (cultureInfo.TwoLetterISOLanguageName == "en")
                {
                    bool bUSEnglish   = (cultureInfo.Name == "en-US");  // Specific locale                    
                }
            }

            /// <summary>
            /// Id 1 has its own branch, and every other id falls to the default branch.
            /// </summary>
            public void Notify(int notificationId)
            {
                switch (notificationId)
                {
                    case 1:
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Customer is compared against the Contact.None sentinel. The method reports success
            /// in either case.
            /// </summary>
            public Result OpenTransaction(TransactionData transactionData)
            {
                if (transactionData.Customer != Contact.None)
                {
                }

                return new Result(true);
            }

            /// <summary>
            /// Receipt order is a top text line followed by a bottom QR barcode. The barcode
            /// carries the same signature string that is also passed to the TransactionResult.
            /// </summary>
            public TransactionResult CloseTransaction()
            {
                List<ReceiptElement> receipt = new List<ReceiptElement>();
                receipt.Add(new ReceiptElement(ElementType.Text, ReceiptPosition.Top, BarcodeType.None, "FISCAL RECEIPT"));
                receipt.Add(new ReceiptElement(ElementType.Barcode, ReceiptPosition.Bottom, BarcodeType.QRCode, signature));

                return new TransactionResult(true, string.Empty, signature, receipt.ToArray());
            }

            /// <summary>
            /// The 'as' cast lets parking data such as EntryTime be read only for ParkingItem
            /// instances. Any other Item, SkiItem included, skips that branch, while TotalPrice is
            /// read from the base Item for every item.
            /// </summary>
            public Result AddItem(Item item)
            {
                ParkingItem parkingItem = item as ParkingItem;
                if (parkingItem != null)
                {
                    DateTime parkingItemEntryTime = parkingItem.EntryTime;
                }
                decimal price = item.TotalPrice;

                return new Result(true);
            }

            public Result AddPayment(Payment payment)
            {
                // ForeignCurrencyAmount.None is the sentinel for a payment made only in local
                // currency. Cash.ForeignCurrencyAmount, for example, returns None in place of
                // null.
                if (payment.ForeignCurrencyAmount != ForeignCurrencyAmount.None)
                {
                    // Currency count and currency code are set
                    // Calculate the foreign currency amount.
                }

                return new Result(true);
            }

            public Result AddDiscount(Discount discount)
            {
                // Discount.None serves as the 'no discount' sentinel for the overall discount.
                if (discount != Discount.None)
                {
                    // Add the OverallDiscount
                }

                return new Result(true);
            }

            #region Not building fiscal transaction. Device is already printing its own receipt
            public Result VoidTransaction()
            {
                throw new Exception("The method or operation is not implemented.");
            }
            #endregion Not building fiscal transaction. Device is already printing its own receipt

            public Result EndOfDay()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void StartServiceDialog(IntPtr windowHandle, ServiceLevel serviceLevel)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion Methods

            #region Events

            public event EventHandler<ErrorOccurredEventArgs> ErrorOccurred;
            public event EventHandler<ErrorClearedEventArgs> ErrorCleared;
            public event EventHandler<IrregularityDetectedEventArgs> IrregularityDetected;
            public event EventHandler<EventArgs> DeviceStateChanged;

            public event EventHandler<JournalizeEventArgs> Journalize;
            public event EventHandler<TraceEventArgs> Trace;

            /// <summary>
            /// Each On* helper checks for null first, because invoking an event that has no
            /// subscribers throws NullReferenceException.
            /// </summary>
            private void OnDeviceStateChanged(EventArgs args)
            {
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this, args);
                }
            }

            private void OnErrorOccurred(ErrorOccurredEventArgs args)
            {
                if (ErrorOccurred != null)
                {
                    ErrorOccurred(this, args);
                }
            }

            private void OnErrorCleared(ErrorClearedEventArgs args)
            {
                if (ErrorCleared != null)
                {
                    ErrorCleared(this, args);
                }
            }

            private void OnIrregularityDetected(IrregularityDetectedEventArgs args)
            {
                if (IrregularityDetected != null)
                {
                    IrregularityDetected(this, args);
                }
            }

            private void OnJournalize(JournalizeEventArgs args)
            {
                if (Journalize != null)
                {
                    Journalize(this, args);
                }
            }

            /// <summary>
            /// Prefixes the format with "TestFiscalDevice." and formats it with the invariant
            /// culture. For example, format "Install({0})" with the argument "COM1" yields
            /// "TestFiscalDevice.Install(COM1)". Formatting only happens when a subscriber exists,
            /// and a malformed placeholder in the format makes string.Format throw FormatException.
            /// </summary>
            private void OnTrace(TraceLevel level, string format, params object[] args)
            {
                if (Trace != null)
                {
                    // Place a string that starts with the calling classname/methodname 
                    // at the begin of the message.                    
                    string message = "TestFiscalDevice." + format;
                    Trace(this, new TraceEventArgs(string.Format(CultureInfo.InvariantCulture, message, args), level));
                }
            }

            /// <summary>
            /// Shows the intended pairing of error events. ErrorOccurred is raised with
            /// fiscalDeviceReady false, then ErrorCleared with the same OutOfPaper code and ready
            /// set to true. Journalize and Trace carry plain messages, the Trace message with a
            /// TraceLevel.
            /// </summary>
            private void ErrorSamples()
            {
                // Error events
                ErrorOccurredEventArgs errorOccurredEventArgs = new ErrorOccurredEventArgs("out of paper", 
                    TorvoZoErrorCode.OutOfPaper, false);
                if (ErrorOccurred != null)
                {
                    ErrorOccurred(this, errorOccurredEventArgs);
                }

                ErrorClearedEventArgs errorClearedEventArgs = new ErrorClearedEventArgs(TorvoZoErrorCode.OutOfPaper, true);
                if (ErrorCleared != null)
                {
                    ErrorCleared(this, errorClearedEventArgs);
                }

                // Irregularities are are recoverable errors in which the fiscal device continues to work                
                IrregularityDetectedEventArgs irregularityEventArgs = new IrregularityDetectedEventArgs("recoverable error xy occurred", 
                    TorvoZoIrregularityCode.FiscalDeviceWarning);
                if (IrregularityDetected != null)
                {
                    IrregularityDetected(this, irregularityEventArgs);
                }

                // Journalize events
                JournalizeEventArgs journalizeEventArgs = new JournalizeEventArgs("my journal message");
                if (Journalize != null)
                {
                    Journalize(this, journalizeEventArgs);
                }

                // Trace events
                TraceEventArgs traceEventArgs = new TraceEventArgs("Installation OK", TraceLevel.Info);
                if (Trace != null)
                {
                    Trace(this, traceEventArgs);
                }
            }

            #endregion Events

            private void InitializeInternalData(FiscalDeviceConfiguration config)
            {            
            }

            /// <summary>
            /// Returns a new CommunicationObj on every call, so the null check in Install always
            /// passes in this sample.
            /// </summary>
            private CommunicationObj CreateCommunication(string communicationChannel)
            {
                return new CommunicationObj();
            }

            /// <summary>
            /// Shared by CloseTransaction for both the QR barcode content and the
            /// TransactionResult.
            /// </summary>
            private string signature = string.Empty;

            #region Not supported by the Fiscal Device

            public void Dispose()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public Result CashIn(Cash cash)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public Result CashOut(Cash cash)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public Result OpenShift(Cashier cashier)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public Result CloseShift()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion Not supported by the Fiscal Device
            
            public string DeviceId
            {
                get { throw new Exception("The method or operation is not implemented."); }
            }

            /// <summary>
            /// The explicit IFiscalDevice implementation compiles only because IFiscalDevice2
            /// extends IFiscalDevice. Calls made through an IFiscalDevice reference land here,
            /// while calls through the class or IFiscalDevice2 use the TransactionResult version
            /// above.
            /// </summary>
            Result IFiscalDevice.CloseTransaction()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            /// <summary>
            /// Private connection object used only by Install. Its Connect method returns true.
            /// </summary>
            private class CommunicationObj
            {
                public bool Connect()
                {
                    return true;
                }
            }
        }
    }
}
