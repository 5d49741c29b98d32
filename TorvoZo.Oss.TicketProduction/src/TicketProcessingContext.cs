/*
 * Carries an activity and threading handles through the production parameter list as one more
 * ProductionParamsBase entry. The cancellation source and async operation are NonSerialized, so
 * they are null after deserialization.
 */
using TorvoZo.Oss.Devices;
using System;
using System.Threading;

namespace TorvoZo.Oss.TicketProduction
{
    [Serializable]
    public class TicketProcessingContext : ProductionParamsBase
    {
        private TicketProcessingActivity _activity;

        // threads
        [NonSerialized] private CancellationTokenSource _cancellationTokenSource;
        [NonSerialized] private AsyncOperation _asyncOperation;


        /// <summary>
        /// Leaves the activity unset; the Swatch workflow uses this form for the ID card
        /// parameters.
        /// </summary>
        public TicketProcessingContext()
        {
        }

        public TicketProcessingContext(TicketProcessingActivity activity)
        {
            _activity = activity;
        }


        public TicketProcessingActivity Activity
        {
            get { return _activity; }
            set { _activity = value; }
        }

        public CancellationTokenSource CancellationTokenSource
        {
            get { return _cancellationTokenSource; }
            set { _cancellationTokenSource = value; }
        }

        public AsyncOperation AsyncOperation
        {
            get { return _asyncOperation; }
            set { _asyncOperation = value; }
        }

    }
}
