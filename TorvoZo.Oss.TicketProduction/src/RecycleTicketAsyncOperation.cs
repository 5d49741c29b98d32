/*
 * Recycles one ticket on a TicketProducer from the AsyncOperation worker and passes three lists of
 * numbers to delete. The constructor requires the producer and applNrToDelete and stores the
 * optional feed, read, erase and context parameters. DoTheWork claims the producer and calls
 * RecycleTicket with the media type, the lists and the non-null parameters. It then stores the
 * result and releases the producer. EndOperation waits, ends the operation through the base class
 * and returns the result, which Result also exposes.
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
    public class RecycleTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private TicketMediaType _ticketMediaType;
        private      List<int>  _applNrToDelete = new List<int>();
        private      List<int>  _compNrToDelete = new List<int>();
        private      List<int>  _occCompNrToDelete = new List<int>();
        private TicketProcessingResult _result = new TicketProcessingResult();
        private TicketFeedParams _feedParams;
        private DataCarrierReadParams _readParams;
        private TicketEraseParams _eraseParams;
        private TicketProcessingContext _context;

        public TicketProcessingResult Result
        {
            get
            {
                // Returns whatever DoTheWork last stored; before the work finishes it is the
                // initial result from the field initializer.
                return _result;
            }
        }

        //
        // constructor
        //

        public RecycleTicketAsyncOperation(TicketProducer ticketProducer, TicketMediaType ticketMediaType, List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
                                           TicketFeedParams feedParams, DataCarrierReadParams readParams, TicketEraseParams eraseParams, TicketProcessingContext context, 
                                           AsyncCallback finishedCallback, object state)
            : base("async recycle ticket thread", finishedCallback, state)
        {
            // Only the producer and applNrToDelete are checked; compNrToDelete and
            // occCompNrToDelete replace the initializer lists as given, null included.
            if (ticketProducer == null)
            {
                throw (new ArgumentNullException("ticketProducer"));
            }

            if (applNrToDelete == null)
            {
                throw (new ArgumentNullException("applNrToDelete"));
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
        }
        //
        // private methods
        //

        private ProductionParamsBase[] CreateProductionParams()
        {
            // Order is feed, read, erase, context; null parameters are skipped, so the array may
            // be empty.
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
                _ticketProducer.Claim();

                // If Claim or RecycleTicket throws, _result keeps its earlier value and the
                // exception propagates after Release.
                _result = _ticketProducer.RecycleTicket(_ticketMediaType, _applNrToDelete, _compNrToDelete, _occCompNrToDelete, 
                                                        7000, this.CreateProductionParams()); 
            }
            finally
            {
                // Runs on every path, pairing with the Claim above.
                _ticketProducer.Release();
            }
        }

        public TicketProcessingResult EndOperation()
        {
            // give the polling thread a chance to finish its job
            System.Threading.Thread.Sleep(500);

            // The 500 ms wait and the base end call come before _result is read.
            base.EndOperationImpl();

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
                // The finally makes base.Dispose run even though this class frees nothing itself.
                base.Dispose(disposing);
            }
        }
    }
}
