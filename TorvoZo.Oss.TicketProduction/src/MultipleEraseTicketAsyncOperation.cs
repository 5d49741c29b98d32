/*
 * Erases tickets repeatedly on a TicketProducer from the AsyncOperation worker until the series is
 * ended. DoTheWork claims the producer once and runs DoMultipleEraseTicket. Each pass checks the
 * claim and device readiness, calls EraseTicket2 and turns device errors into a dialog answer
 * through DispatchError. The loop goes on after any answer except Cancel or Abort, and it stops at
 * once when cancellation is pending, marking the result Cancel. DetermineErrorDispatching
 * suppresses the error dialog for timeouts once cancellation is requested, and the last pass's
 * result is returned by EndOperation or Result.
 */
namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Collections.Generic;

    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Devices;
    using System.Windows.Forms;


    /// <summary>This class defines a device asynchronity helper for ticket erasures.</summary>
    public class MultipleEraseTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private TicketMediaType _ticketMediaType;
        TicketFeedParams _feedParams;
        TicketEraseParams _eraseParams;
        private TicketProcessingContext _context;
        private TicketProcessingResult _result = new TicketProcessingResult();

        //
        // constructor
        //

        public MultipleEraseTicketAsyncOperation(TicketProducer ticketProducer, TicketMediaType ticketMediaType, TicketFeedParams feedParams,
                                         TicketEraseParams eraseParams, TicketProcessingContext context, AsyncCallback finishedCallback, object state)
            : base("async erasing ticket thread", finishedCallback, state)
        {
            if (ticketProducer == null)
            {
                throw (new ArgumentNullException("ticketProducer"));
            }

            _ticketProducer = ticketProducer;
            _ticketMediaType = ticketMediaType;
            _feedParams = feedParams;
            _eraseParams = eraseParams;
            _context = context;
        }
        //
        // private methods
        //

        private ProductionParamsBase[] CreateProductionParams()
        {
            List<ProductionParamsBase> paramsList = new System.Collections.Generic.List<ProductionParamsBase>();

            if (_feedParams != null)
            {
                paramsList.Add(_feedParams);
            }

            if (_eraseParams != null)
            {
                paramsList.Add(_eraseParams);
            }

            if (_context != null)
            {
                paramsList.Add(_context);
            }

            return paramsList.ToArray();
        }


        //
        // override empty methods
        //

        // perform
        protected override void DoTheWork(object state)
        {
            try
            {
                // The claim is held across all loop passes and released once in the finally.
                _ticketProducer.Claim();

                _result = DoMultipleEraseTicket();
            }
            finally
            {
                _ticketProducer.Release();
            }
        }

        private TicketProcessingResult DoMultipleEraseTicket()
        {
            TicketProcessingResult result = new TicketProcessingResult();

            bool tryAgain = false;
            do
            {
                // Reset each pass so a Cancel or Abort from an earlier pass cannot end this one;
                // when EraseTicket2 returns, its object replaces this one.
                tryAgain = false;
                result.Reset();

                try
                {
                    _ticketProducer.CheckClaimed();
                    _ticketProducer.CheckDeviceReady();

                    result = _ticketProducer.EraseTicket2(_ticketMediaType, this.CreateProductionParams());

                    // Sleep(0) gives up the rest of the time slice to other threads between
                    // passes.
                    System.Threading.Thread.Sleep(0);
                }
                catch (DeviceException exc)
                {
                    // When dispatch is suppressed the answer stays None, which the check below
                    // treats as a reason to go round again unless cancellation ends the loop.
                    DialogResult dialogResult = DialogResult.None;

                    if (this.DetermineErrorDispatching(exc, null))
                    {
                        // Unlike CreateProductionParams, this array carries only the feed and
                        // erase parameters, without null filtering, so it may hold null entries.
                        dialogResult = _ticketProducer.DispatchError(exc, new ProductionParamsBase[] { _feedParams, _eraseParams });
                    }

                    result.DialogResult = dialogResult;
                    result.Exception = exc;
                }
                catch (Exception exc)
                {
                    // Other exceptions are recorded without a dialog, so DialogResult keeps
                    // whatever value Reset left and the check below decides from that.
                    result.Exception = exc;
                }

                // Example: OK from a successful erase loops on to the next ticket, and Retry or
                // Ignore from the error dialog loops as well; only Cancel or Abort stop.
                if (result.DialogResult != DialogResult.Cancel && result.DialogResult != DialogResult.Abort)
                {
                    tryAgain = true;
                }

                // Checked after every pass, so a cancellation request ends the series even when
                // tryAgain is set, and the caller sees Cancel.
                if (this.CancellationPending)
                {
                    result.DialogResult = DialogResult.Cancel;
                    break;
                }

            } while (tryAgain == true);
            

            return result;
        }

        private bool DetermineErrorDispatching(DeviceException exc, ProductionParamsBase[] paramsList)
        {
            // Example: a TimeOut while cancellation is pending returns false; any other error
            // code, or no pending cancellation, returns true.
            bool dispatch = true;

            // if the user wants to cancel the module task, don't dispatch anything to the user in case of a TimeOut exception
            if (CancellationPending)
            {
                if (exc.Error == DeviceErrorCode.TimeOut)
                {
                    dispatch = false;
                }
            }

            return dispatch;
        }

        public TicketProcessingResult EndOperation()
        {
            // give the polling thread a chance to finish its job
            System.Threading.Thread.Sleep(500);

            base.EndOperationImpl();

            // Read only after the 500 ms wait and the base end call.
            return _result;
        }

        /// <summary>Gets the result of the erase ticket operation after it has finished.</summary>
        public TicketProcessingResult Result
        {
            get
            {
                return _result;
            }
        }

        /// <summary>Releases unmanaged resources and performs other cleanup operations before the
        /// object is reclaimed by garbage collection.</summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.Disposed)
                {

                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }
}
