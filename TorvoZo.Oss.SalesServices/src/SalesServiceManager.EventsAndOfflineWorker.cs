using System;
using System.Windows.Forms;
using System.ComponentModel;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Contacts;

using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Management Instance for sales services
    /// </summary>
    public partial class SalesServiceManager : IDisposable, ISalesServiceManager
    {
        #region event handling

        #region event Requesting the money movement transaction number

        /// <summary>
        /// Raise event for Requesting the money movement transaction number
        /// </summary>
        /// <param name="args">Request args - MoneyMovementTransactionNumberRequestedInfo-Structure</param>
        protected virtual void OnMoneyMovementTransactionNumberRequested(MoneyMovementTransactionNumberRequestedEventArgs args)
        {
            EventsHelper.Fire(MoneyMovementTransactionNumberRequested, this, args);
        }

        #endregion

        #region event Requesting the identification replacement transaction number

        /// <summary>
        /// Raise event for Requesting the identification replacement transaction number
        /// </summary>
        /// <param name="args">Request args for the identification replacement transaction number</param>
        protected virtual void OnIdentificationReplacementTransactionNumberRequested(IdentificationReplacementTransactionNumberRequestedEventArgs args)
        {
            EventsHelper.Fire(IdentificationReplacementTransactionNumberRequested, this, args);
        }

        /// <summary>
        /// Event for requesting the identification replacement transaction number
        /// </summary>
        public event EventHandler<IdentificationReplacementTransactionNumberRequestedEventArgs> IdentificationReplacementTransactionNumberRequested;

        #endregion

        #region event Requesting completion for customer data

        /// <summary>
        /// Raise event for requesting completion for customer data
        /// </summary>
        /// <param name="args">Customer data request info</param>
        protected virtual void OnContactDataCompletionRequested(ContactDataCompletionRequestedEventArgs args)
        {
            EventsHelper.Fire(ContactDataCompletionRequested, this, args);
        }

        /// <summary>
        /// Event for requesting completion for customer data
        /// </summary>
        public event EventHandler<ContactDataCompletionRequestedEventArgs> ContactDataCompletionRequested;

        #endregion

        #region event Processing of offline data requested because of offline data arrived

        /// <summary>
        /// Raise event for requesting processing of offline data requested because of offline data arrived
        /// </summary>
        /// <param name="args">Processing offline data operation requested info</param>
        protected virtual void OnRequestProcessingExternalOfflineData(ProcessExternalOfflineDataRequestedEventArgs args)
        {
            EventsHelper.Fire(ProcessExternalOfflineDataRequested, this, args);
        }

        /// <summary>
        /// Event for requesting processing of offline data requested because of offline data arrived
        /// </summary>
        public event EventHandler<ProcessExternalOfflineDataRequestedEventArgs> ProcessExternalOfflineDataRequested;

        #endregion

        #endregion

        #region OfflineData handling

        #region active external full offline data handling

        /// <summary>
        /// Handle adding a new offline data queue entry
        /// </summary>
        /// <param name="offlineDataEntry">offline data step</param>
        public void HandleAddingExternalOfflineDataEntry(OfflineDataEntry offlineDataEntry)
        {
            // Rejected before anything is queued, so a null entry never changes mode, count or
            // saved data.
            if (offlineDataEntry == null) { throw new ArgumentNullException("offlineDataEntry"); }
            Trace.Write("SalesServiceManager.HandleAddingExternalOfflineDataEntry() entered - OfflineDataEntryType='" + offlineDataEntry.GetType().Name + "'", TraceLevel.Verbose, "SSM", "OSS");

            // offline mode is required, if it is not set right now, it has  to be set because of adding an queue entry here
            if (_offlineData.EnqueueOfflineDataEntry(offlineDataEntry))
            {
                // EnqueueOfflineDataEntry reports true only when this entry switches the queue
                // into offline mode, so the mode change is raised once per switch and not for
                // every entry. The count passed already includes the new entry.
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(true, _offlineData.OfflineDataQueueEntryCount));
            }

            // notify about added offline data 
            OnOfflineDataAdded(new OfflineDataAddedEventArgs(new OfflineDataAddedEntry(_offlineData.OfflineDataQueueEntryCount, offlineDataEntry.GetType())));

            // save offline data on every change
            SaveOfflineData(_offlineData);
            Trace.Write("SalesServiceManager.HandleAddingExternalOfflineDataEntry() finished", TraceLevel.Verbose, "SSM", "OSS");
        }

        /// <summary>
        /// Number of offline data queue entries
        /// </summary>
        public int OfflineDataQueueEntryCount
        {
            // Read straight from the queue on every call, so the value can change between two
            // reads while entries are added.
            get { return (_offlineData.OfflineDataQueueEntryCount); }
        }

        #endregion

        #region background processing worker (create, destroy)

        /// <summary>
        /// Creates background process for data handling offline mode entry point
        /// </summary>
        private void CreateOfflineWorker()
        {
            if (_offlineDataWorker != null)
            {
                _offlineDataWorker.Dispose();
                _offlineDataWorker = null;
            }
            // Always true after the block above, so every call ends with a freshly created worker
            // that starts running at once. Calling this while a worker is active cancels nothing;
            // the old one is disposed without CancelAsync.
            if (_offlineDataWorker == null)
            {
                _offlineDataWorker = new System.ComponentModel.BackgroundWorker();
                _offlineDataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(OfflineDataWorker_DoWork);
                _offlineDataWorker.WorkerSupportsCancellation = true;
                // WorkerSupportsCancellation must be set before this point, otherwise CancelAsync
                // in DestroyOfflineWorker throws InvalidOperationException instead of requesting
                // cancellation.
                _offlineDataWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Destroys background process for data handling offline mode entry point
        /// </summary>
        private void DestroyOfflineWorker()
        {
            if (_offlineDataWorker != null)
            {
                try
                {
                    // Only sets CancellationPending; DoWork keeps running until it checks the
                    // flag, so the worker may still be busy after it is disposed and the field is
                    // cleared below.
                    _offlineDataWorker.CancelAsync();
                }
                catch
                {
                    // ignore exception here
                }
                finally
                {
                    // release the worker
                    _offlineDataWorker.Dispose();
                    // Cleared in finally so a later CreateOfflineWorker starts from null even when
                    // CancelAsync failed.
                    _offlineDataWorker = null;
                }
            }
        }

        #endregion

        #region handling of OnlineHandlingInOfflineModeInProgressAndSuccessful

        /// <summary>
        /// It checks, if online handling in offline mode for all offline data queue entries was successful
        /// This is set in the background only
        /// </summary>
        public bool OnlineHandlingInOfflineModeInProgressAndSuccessful
        {
            get { return (_onlineHandlingInOfflineModeInProgressAndSuccessful); }
        }

        /// <summary>
        /// Signals starting the online handling in offline mode
        /// </summary>
        public void SignalStartOnlineHandlingInOfflineMode()
        {
            // True means a catch-up run has started and nothing has failed yet. Both the finish
            // signal and the failure signal reset it to false, so after the run the flag alone
            // cannot tell success from failure.
            _onlineHandlingInOfflineModeInProgressAndSuccessful = true;

            Trace.Write("SalesServiceManager.SignalStartOnlineHandlingInOfflineMode() processed", TraceLevel.Info, "SSM", "OSS");
        }

        /// <summary>
        /// Signals, that processing of all offline data queue entries was successful
        /// </summary>
        public void SignalFinishOnlineHandlingInOfflineMode()
        {
            // Reset on success as well, because the flag only means "in progress and successful so
            // far".
            _onlineHandlingInOfflineModeInProgressAndSuccessful = false;

            Trace.Write("SalesServiceManager.SignalFinishOnlineHandlingInOfflineMode() processed", TraceLevel.Info, "SSM", "OSS");
        }

        /// <summary>
        /// Signals, that processing of all offline data queue entries was not successful
        /// </summary>
        public void SignalOnlineHandlingInOfflineModeNotSuccessful()
        {
            _onlineHandlingInOfflineModeInProgressAndSuccessful = false;

            Trace.Write("SalesServiceManager.SignalOnlineHandlingInOfflineModeNotSuccessful() processed", TraceLevel.Info, "SSM", "OSS");
        }

        #endregion

        #endregion
    }
}
