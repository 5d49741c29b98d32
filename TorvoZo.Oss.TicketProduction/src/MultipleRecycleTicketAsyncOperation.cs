/*
 * Recycles tickets in a repeated loop on a TicketProducer from the AsyncOperation worker. The
 * constructor stores the media type, the three number lists, the feed, read and erase parameters
 * and the context, and registers itself on the context. DoTheWork claims the producer and runs
 * DoMultipleRecycleTicket. Each pass checks the claim and device readiness, calls RecycleTicket2,
 * routes device errors through DispatchError and ejects the ticket when asked to or after an
 * error. Passes repeat until a Cancel or Abort answer or a pending cancellation, and the last
 * result is kept for EndOperation and Result.
 */
namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Devices;
    using TorvoZo.Oss.DataCarriers;


    /// <summary>This class defines a device asynchronity helper for ticket recyclations.</summary>
    public class MultipleRecycleTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private TicketMediaType _ticketMediaType;
        private List<int> _applNrToDelete = new List<int>();
        private List<int> _compNrToDelete  = new List<int>();
        private List<int> _occCompNrToDelete  = new List<int>();
        private TicketProcessingResult _result = new TicketProcessingResult();
        private TicketFeedParams _feedParams;
        private DataCarrierReadParams _readParams;
        private TicketEraseParams _eraseParams;
        private TicketProcessingContext _context;

        public TicketProcessingResult Result
        {
            get
            {
                return _result;
            }
        }

        //
        // constructor
        //

        public MultipleRecycleTicketAsyncOperation(TicketProducer ticketProducer, TicketMediaType ticketMediaType, 
                                                   List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
                                                   TicketFeedParams feedParams, DataCarrierReadParams readParams, TicketEraseParams eraseParams,
                                                   TicketProcessingContext context, AsyncCallback finishedCallback, object state)
            : base("async multiple recycle ticket thread", finishedCallback, state)
        {
            // Only the producer is checked; the three number lists are taken as given and replace
            // the empty lists from the field initializers.
            if (ticketProducer == null)
            {
                throw (new ArgumentNullException("ticketProducer"));
            }

            _ticketProducer = ticketProducer;
            _ticketMediaType = ticketMediaType;
            _applNrToDelete = applNrToDelete;
            _compNrToDelete = compNrToDelete;
            _occCompNrToDelete = occCompNrToDelete;
            _feedParams = feedParams;
            _readParams = readParams;
            _eraseParams = eraseParams;
            _context = context;

            // The context is dereferenced here, so it must be non-null for this class, even though
            // CreateProductionParams would skip a null one; setting it lets holders of the context
            // reach this operation.
            _context.AsyncOperation = this;
        }

        //
        // private methods
        //

        private ProductionParamsBase[] CreateProductionParams()
        {
            // Order is feed, read, erase, context, with null entries left out.
            List<ProductionParamsBase> paramsList = new System.Collections.Generic.List<ProductionParamsBase>();

            if (_feedParams != null)
            {
                paramsList.Add(_feedParams);
            }

            if (_readParams != null)
            {
                paramsList.Add(_readParams);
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
                // The claim spans every pass of the loop and is released once in the finally.
                _ticketProducer.Claim();

                _result = DoMultipleRecycleTicket();
            }
            finally
            {
                _ticketProducer.Release();
            }
        }

        private TicketProcessingResult DoMultipleRecycleTicket()
        {
            TicketProcessingResult result = new TicketProcessingResult();

            bool tryAgain = false;
            do
            {
                tryAgain = false;
                // Reset each pass so an earlier Cancel, Abort or exception does not carry over.
                result.Reset();

                try
                {
                    _ticketProducer.CheckClaimed();
                    _ticketProducer.CheckDeviceReady(); // distinction from initializing

                    // The result replaces the reset object only when RecycleTicket2 returns
                    // normally.
                    result = _ticketProducer.RecycleTicket2(_ticketMediaType, _applNrToDelete, _compNrToDelete, _occCompNrToDelete, 7000, this.CreateProductionParams());

                    System.Threading.Thread.Sleep(0);
                }
                catch (DeviceException exc)
                {
                    DialogResult dialogResult = DialogResult.None;

                    if (this.DetermineErrorDispatching(exc, null))
                    {
                        // The dialog gets the feed, read and erase parameters without null
                        // filtering and without the context.
                        dialogResult = _ticketProducer.DispatchError(exc, new ProductionParamsBase[] { _feedParams, _readParams, _eraseParams });
                    }

                    result.DialogResult = dialogResult;
                    result.Exception = exc;
                }
                catch (Exception exc)
                {
                    result.Exception = exc;
                }
                finally
                {
                    // Runs after success and failure alike. The ticket is ejected directly when
                    // eject was requested and the recycle did not report it ejected, or when any
                    // exception was recorded. Example: Eject false and no exception does nothing.
                    // _eraseParams is read here, so it must be non-null.
                    if ((_eraseParams.Eject && result.Ejected == false) || (result.Exception != null))
                    {
                        _ticketProducer.EjectOrRemoveTicketDirect(null);
                        result.Ejected = true;
                    }
                }

                // Any other answer, including OK after a successful recycle, starts the next pass.
                if (result.DialogResult != DialogResult.Cancel && result.DialogResult != DialogResult.Abort)
                {
                    tryAgain = true;
                }

                // Cancellation wins over tryAgain and reports Cancel to the caller.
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
            // False only for a TimeOut while cancellation is pending, so no dialog appears for a
            // task that is already being ended.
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

            // _result is read only after the 500 ms wait and the base end call.
            base 
                .EndOperationImpl();

            return _result;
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
