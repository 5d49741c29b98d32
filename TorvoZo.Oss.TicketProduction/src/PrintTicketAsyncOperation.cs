        /*
         * Prints an image on a ticket through a TicketProducer from the AsyncOperation worker. The
         * constructor requires the producer and the imprint and keeps its own clone of the bitmap,
         * which Dispose frees. DoTheWork claims the producer and calls PrintTicket with the feed
         * and print parameters. It repeats until the answer is OK, Cancel or Abort or cancellation
         * is requested, then stores the last result and releases the producer. EndOperation and
         * Result hand that result to the caller.
         */
        namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.Devices;


    /// <summary>This class defines a device asynchronity helper for ticket printings.</summary>
    public class PrintTicketAsyncOperation : AsyncOperation
    {
        //
        // private fields
        //
        private TicketProducer _ticketProducer;
        private TicketMediaType _ticketMediaType;
        private Bitmap _imprint;
        private TicketProcessingResult _result = new TicketProcessingResult();
        private TicketFeedParams _feedParams;
        private TicketPrintParams _printParams;

        //
        // constructor
        //

        public PrintTicketAsyncOperation(TicketProducer ticketProducer, TicketMediaType ticketMediaType, Bitmap imprint,
                                         TicketFeedParams feedParams, TicketPrintParams printParams, 
                                         AsyncCallback finishedCallback, object state)
            : base("async print ticket thread", finishedCallback, state)
        {
            if (ticketProducer == null)
            {
                throw (new ArgumentNullException("ticketProducer"));
            }

            // Unlike the other parameters, the imprint must be present, because it is cloned just
            // below.
            if (imprint == null)
            {
                throw (new ArgumentNullException("imprint"));
            }

            _ticketProducer = ticketProducer;
            _ticketMediaType = ticketMediaType;
            _feedParams = feedParams;
            _printParams = printParams;
            // The clone belongs to this operation, so the caller may dispose its own bitmap while
            // printing runs; the clone is freed in Dispose.
            _imprint = (Bitmap)imprint.Clone();
        }

        //
        // override empty methods
        //

        // perform
        protected override void DoTheWork(object state)
        {
            // If cancellation is already pending, the loop never runs and this fresh result is
            // what gets stored.
            TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                _ticketProducer.Claim();

                while (!this.CancellationPending)
                {
                    result.Reset();

                    // The parameter array is built without null filtering, so a null feed or print
                    // parameter is passed as a null entry.
                    result = _ticketProducer.PrintTicket(_ticketMediaType, _imprint, new ProductionParamsBase[] {_feedParams, _printParams});

                    // OK, Cancel and Abort end the loop; Retry and Ignore go round again, and so
                    // does any other answer, since no branch stops it.
                    if (result.DialogResult == DialogResult.OK)
                    {
                        break;
                    }
                    else if (result.DialogResult == DialogResult.Cancel)
                    {
                        break;
                    }
                    else if (result.DialogResult == DialogResult.Abort)
                    {
                        break;
                    }
                    else if (result.DialogResult == DialogResult.Retry)
                    {
                        continue;
                    }
                    else if (result.DialogResult == DialogResult.Ignore)
                    {
                        continue;
                    }
                }
            }
            finally
            {
                // Assigned in finally, so a thrown exception still leaves the last reset or
                // returned result in _result before the producer is released.
                _result = result;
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

        /// <summary>Releases unmanaged resources and performs other cleanup operations before the
        /// object is reclaimed by garbage collection.</summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.Disposed)
                {
                    // The bitmap is freed only on explicit disposal, not from a finalizer; setting
                    // it to null keeps a second call from disposing it again.
                    if (disposing)
                    {
                        if (_imprint != null)
                        {
                            _imprint.Dispose();
                            _imprint = null;
                        }
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>Gets the result of the print ticket operation after it has finished.</summary>
        public TicketProcessingResult Result
        {
            get
            {
                return _result;
            }
        }

    }
}
