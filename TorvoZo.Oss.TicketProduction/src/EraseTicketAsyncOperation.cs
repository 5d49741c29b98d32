/*
 * Runs a ticket erase on a TicketProducer from the AsyncOperation worker. The constructor keeps
 * the media type and the optional feed, erase and context parameters. DoTheWork claims the
 * producer, passes the media type and the non-null parameters to EraseTicket, stores its result
 * and releases the producer. Callers read the outcome through EndOperation, which first waits and
 * ends the operation through the base class, or through the Result property.
 */
namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Collections.Generic;

    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Devices;


    /// <summary>This class defines a device asynchronity helper for ticket erasures.</summary>
    public class EraseTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private TicketMediaType _ticketMediaType;
        private TicketProcessingResult _result = new TicketProcessingResult();
        TicketFeedParams _feedParams;
        TicketEraseParams _eraseParams;
        private TicketProcessingContext _context;

        //
        // constructor
        //

        public EraseTicketAsyncOperation(TicketProducer ticketProducer, TicketMediaType ticketMediaType, TicketFeedParams feedParams, 
                                         TicketEraseParams eraseParams, TicketProcessingContext context, AsyncCallback finishedCallback, object state)
            : base("async erasing ticket thread", finishedCallback, state)
        {
            // Only the producer is checked; each of the three parameter objects may be null and is
            // then left out of the parameter array.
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
            // Order is feed, erase, context, each added only when non-null; with all three null
            // the array is empty.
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
                _ticketProducer.Claim();

                // If Claim or EraseTicket throws, _result keeps its previous value, which on a
                // first run is the instance from the field initializer, and the exception leaves
                // DoTheWork after Release.
                _result = _ticketProducer.EraseTicket(_ticketMediaType, this.CreateProductionParams()); 
            }
            finally
            {
                // Runs on every path, so the producer is released even when the erase fails.
                _ticketProducer.Release();
            }
        }

        public TicketProcessingResult EndOperation()
        {
            // give the polling thread a chance to finish its job
            System.Threading.Thread.Sleep(500);

            base.EndOperationImpl();

            return _result;
        }

        /// <summary>Gets the result of the erase ticket operation after it has finished.</summary>
        public TicketProcessingResult Result
        {
            get
            {
                // Returns whatever DoTheWork last stored; read before the work ends, it is the
                // initial result.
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
                // The finally makes base.Dispose run whatever happens in the check above.
                base.Dispose(disposing);
            }
        }

    }
}
