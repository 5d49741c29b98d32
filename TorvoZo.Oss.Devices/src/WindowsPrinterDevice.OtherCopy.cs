using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// WindowsPrinter device class. 
    /// </summary>
    public class WindowsPrinterDevice : ClientDevice, ITicketPrinter, ITicketPrinterDevice, ITicketPrinter2, IDataCarrierWriter
    {
        private const string TRACE_GROUP = "Co460";
        private const string TRACE_CLASS = "CDL";

        public WindowsPrinterDevice()
        {
        }

        public WindowsPrinterDevice(WindowsPrinterConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            Configuration = config;
            // The device name always comes from the configuration passed in.
            Name = config.Name;
        }

        protected override DeviceConfig CreateDefaultConfig()
        {
            return new WindowsPrinterConfig();
        }

        #region Dispose stuff

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        // Shutdown runs only on explicit disposal, not from a finalizer. The
                        // finally still disposes the base when Shutdown throws.
                        Shutdown();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion
        #region Device Handling facilities

        /// <summary>
        /// Creates a new WindowsPrinterDeviceSO instance.
        /// </summary>
        /// <param name="primaryComm">The primary communication object.</param>
        /// <param name="config">The device configuration.</param>
        /// <returns>New WindowsPrinterDeviceSO instance.</returns>
        public override DeviceSO CreateServiceObject(Communication primaryComm, DeviceConfig config)
        {
            return new WindowsPrinterDeviceSO(primaryComm);
        }

        /// <summary>
        /// Convenience accessor for the concrete device service object.
        /// </summary>
        private WindowsPrinterDeviceSO SO
        {
            // This cast holds only because OnDeviceAttach refuses any other service object type.
            // Otherwise it would throw InvalidCastException.
            get { return (WindowsPrinterDeviceSO)DeviceSO; }
        }

        /// <summary>
        /// Invoked when the specified device services object is attached to this client device.
        /// </summary>
        /// <param name="deviceSO">Either created by our CreateServiceObject or by a derived device type.</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            // The type is checked before attaching to the base, so a wrong service object is never
            // attached.
            if (!(deviceSO is WindowsPrinterDeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type WindowsPrinterDeviceSO", "deviceSO");
            }

            base.OnDeviceAttach(deviceSO);
            WindowsPrinterDeviceSO specificDeviceSO = (WindowsPrinterDeviceSO)deviceSO;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }

            if (!(deviceSO is WindowsPrinterDeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type WindowsPrinterDeviceSO", "deviceSO");
            }

            WindowsPrinterDeviceSO specificDeviceSO = (WindowsPrinterDeviceSO)deviceSO;
            // Detaching from the base happens only after the same checks as attach.
            base.OnDeviceDetach(deviceSO);
        }

        /// <summary>
        /// Notification of ClientDevice.OnDeviceClaimed.
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }

        #endregion
        #region IDevice Members

        /// <summary>
        /// Begins a device type specific asynchronous operation.
        /// </summary>
        /// <param name="deviceInitOptions">Additional init options</param>
        /// <param name="finishedCallback">AsyncCallback to be invoked on completion.</param>
        /// <returns>IAsyncResult instance to be used in EndInitialize()</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
        {
            return base.BeginInitialize(deviceInitOptions, finishedCallback);
        }

        #endregion
        #region ITicketPrinter Members

        /// <summary>
        /// Retrieves the ticket printer capabilities of this device.
        /// </summary>
        /// <remarks>
        /// ITicketPrinter orIITicketPrinter2 interfaces must be available!
        /// </remarks>
        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            // Reading capabilities needs only initialization. The print and write operations below
            // additionally require the device to be claimed.
            get { CheckInitialized(); return SO.TicketPrinterCapabilities; }
        }

        /// <summary>
        /// Print the supplied ticket
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            Trace.Write("Co460Device.PrintTicket() entered", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);

            // The claim is checked before delegating, so an unclaimed device throws before
            // anything reaches the printer.
            CheckClaimed();
            SO.PrintTicket(imprint, printParams);

            Trace.Write("Co460Device.PrintTicket() finished", TraceLevel.Verbose, TRACE_GROUP, TRACE_CLASS);
        }

        /// <summary>
        /// Prints a test card for investigation and set up of the printer properties
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            CheckClaimed();
            SO.PrintTestCard(printParams);
        }

        /// <summary>
        /// Clears the printer's print buffer (i.e. the content of the RAM/ROM-drive in printer language).
        /// </summary>
        public void ClearPrintBuffer()
        {
            CheckClaimed();
            SO.ClearPrintBuffer();
        }

        /// <summary>
        /// Updates the printer's print buffer by the specified imprint.
        /// The imprint is added to the existing printer commands already stored therein.
        /// </summary>
        /// <param name="imprint"></param>
        public void UpdatePrintBuffer(Bitmap imprint)
        {
            CheckClaimed();
            // The imprint is appended to the buffer contents. Call ClearPrintBuffer first to start
            // from an empty buffer.
            SO.UpdatePrintBuffer(imprint);
        }
        #endregion

        #region ITicketPrinter2 members
        /// <summary>
        /// Ticket printer sepcific print operation.
        /// Currently these are the printer features available through
        /// the Co460LPT PrintTicket operation.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            CheckClaimed();
            // Unlike the Bitmap overload, this one returns the print result from the service
            // object.
            return SO.PrintTicket(printParams);
        }

        #endregion

        #region IDataCarrierWriter Members

        /// <summary>
        /// Writes a data carrier.
        /// </summary>
        /// <param name="dataCarrier">Data carrier to write.</param>
        public void WriteDataCarrier(DataCarrier dataCarrier)// throws DeviceException
        {
            CheckClaimed();
            // Writing a data carrier requires the claim as well, like printing does.
            SO.WriteDataCarrier(dataCarrier);
        }

        /// <summary>
        /// Writes a data carrier.
        /// </summary>
        /// <param name="dataCarrier">Data carrier to write.</param>
        /// <param name="writeParams">Additional writing parameters.</param>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)// throws DeviceException
        {
            CheckClaimed();
            SO.WriteDataCarrier(dataCarrier, writeParams);
        }

        #endregion
    }
}
