/*
 * Runs a ticket eject-or-remove on a TicketProducer from the AsyncOperation worker and keeps the
 * result for the caller. The constructor stores the producer, the read data carrier and an
 * optional processing context. DoTheWork claims the producer, calls EjectOrRemoveTicket with the
 * carrier and a parameter array built from the context, then releases the producer. EndOperation
 * waits, ends the operation through the base class and returns the stored result.
 */
namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Collections.Generic;

    using TorvoZo.Oss.Devices;
    using TorvoZo.Oss.DataCarriers;


    /// <summary>This class defines a device asynchronity helper for ticket removals.</summary>
    public class EjectOrRemoveTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private DataCarrier _dcRead;
        private TicketProcessingContext _context;
        private TicketProcessingResult _result = new TicketProcessingResult();

        //
        // constructor
        //

        public EjectOrRemoveTicketAsyncOperation(TicketProducer ticketProducer, DataCarrier dcRead, TicketProcessingContext context, 
                                                 AsyncCallback finishedCallback, object state)
            : base("async removing ticket thread", finishedCallback, state)
        {
            // Only the producer is required; dcRead is passed on as given, and a null context just
            // yields an empty parameter array.
            if (ticketProducer == null)
            {
                throw (new ArgumentNullException("ticketProducer"));
            }

            _ticketProducer = ticketProducer;
            _dcRead = dcRead;
            _context = context;
        }
        //
        // private methods
        //

        private ProductionParamsBase[] CreateProductionParams()
        {
            List<ProductionParamsBase> paramsList = new System.Collections.Generic.List<ProductionParamsBase>();

            // With no context the returned array is empty, not null.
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
            TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                result.Reset();

                _ticketProducer.Claim();

                result = _ticketProducer.EjectOrRemoveTicket(_dcRead, 15000, this.CreateProductionParams());

            }
            finally
            {
                // Assigned in finally so _result is set even when Claim or the eject throws; in
                // that case it holds the fresh, reset result rather than a device outcome.
                _result = result;
                // Runs on every path, including when Claim itself throws.
                _ticketProducer.Release();
            }
        }

        public TicketProcessingResult EndOperation()
        {
            // give the polling thread a chance to finish its job
            System.Threading.Thread.Sleep(500);

            // The 500 ms wait comes first, then the base end call, and only then is _result read.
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
                base.Dispose(disposing);
            }
        }
    }
}
