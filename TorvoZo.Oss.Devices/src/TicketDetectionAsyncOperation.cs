#region Using Directives
using System;
using System.Diagnostics;
using System.Threading;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;
#endregion

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// An asynchronous operation detecting a manual inserted ticket.
    /// </summary>
    internal class TicketDetectionAsyncOperation: AsyncOperation
    {
        #region Data Members
        private IDataCarrierReader _device;
        private TicketDetectedEventArgs _result;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the TicketDetectionAsyncOperation class.
        /// </summary>
        public TicketDetectionAsyncOperation(IDataCarrierReader device, AsyncCallback completedCallback) :
            base("CDL async ticket detection thread", completedCallback, device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            _device = device;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Waits until a ticket is inserted at MANUAL position.
        /// </summary>
        /// <param name="state">Asynchronous operation IAsyncResult object, not used in this implementation.</param>
        protected override void DoTheWork(object state)
        {
            Trace.Write("TicketDetectionOperation.DoWork() entered", TraceLevel.Verbose, "Device", "CDL");

            // Stays null until an antenna reports a ticket, which is the only way the loop ends
            // other than cancellation.
            TicketDetectedEventArgs e = null;

            // A failing reader never ends this loop; every error is traced and polling resumes
            // after a pause.
            while (!CancellationPending)
            {
                try
                {
                    // The upper antenna is asked first, so if both antennas report a ticket, the
                    // upper one is the one reported.
                    if (_device.IsDataCarrierPresent(DataCarrierReadWritePosition.ExternalAntenna))
                    {
                        e = new TicketDetectedEventArgs();
                        e.TicketPosition = TicketPosition.Manual;
                        e.ReadAntenna = DataCarrierReadWritePosition.ExternalAntenna;
                    }
                    else if (_device.IsDataCarrierPresent(DataCarrierReadWritePosition.InternalAntenna))
                    {
                        e = new TicketDetectedEventArgs();
                        e.TicketPosition = TicketPosition.Manual;
                        e.ReadAntenna = DataCarrierReadWritePosition.InternalAntenna;
                    }
                    else
                    {
                        // The card-reader does not answer fast...
                        Thread.Sleep(66);
                    }
                    // Only reached without an exception, so a result is stored only from a
                    // successful presence query.
                    if (e != null)
                    {
                        _result = e;
                        break;
                    }
                }
                catch (ThreadAbortException)
                {
                    // Kept apart from the general handler so an abort is not traced and slept on
                    // like a device error.
                    throw;
                }
                catch (DeviceException x)
                {
                    Trace.Write("TicketDetectionOperation.DoWork() error: " + x.Message,
                        TraceLevel.Info, "Device", "CDL");
                    // After an error the reader is polled again only after about 2.2 seconds, to
                    // avoid flooding a failing device.
                    Thread.Sleep(2222);
                }
                catch (Exception x)
                {
                    Trace.Write("TicketDetectionOperation.DoWork() error: " + x.Message,
                        TraceLevel.Info, "Device", "CDL");
                    Thread.Sleep(2222);
                }
            }
            Trace.Write("TicketDetectionOperation.DoWork() finished", TraceLevel.Verbose, "Device", "CDL");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Try to end the thread and waits with timeout for the thread to abort/terminate.
        /// </summary>
        public TicketDetectedEventArgs EndOperation()
        {
            Trace.Write("TicketDetectionOperation.EndOperation() entered", TraceLevel.Verbose, "Device", "CDL");

            // Allow the read thread to process until it's end in DoTheWork(),
            // to get the result
            Thread.Sleep(100);

            // The 2500 bounds the wait for the detection thread to stop.
            EndOperationImpl(2500);

            Trace.Write("TicketDetectionOperation.EndOperation() finished", TraceLevel.Verbose, "Device", "CDL");
            // Null when the operation was cancelled before any ticket was found.
            return _result;
        }
        #endregion

        #region Dispose Helper
        /// <summary>
        /// Helper method to dispose this instance if not already done.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (!Disposed)
                {
                }
            }
            finally
            {
                // always call the parent to prevent resource leaks
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
