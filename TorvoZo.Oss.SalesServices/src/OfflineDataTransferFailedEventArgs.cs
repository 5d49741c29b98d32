/*
 * Carries the offline data entry whose transfer failed together with the exception that caused it,
 * both fixed at construction and exposed read-only.
 */
using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Event arguments used in OnTransferFailed event.
    /// </summary>
    [Serializable]
    public class OfflineDataTransferFailedEventArgs : EventArgs
    {
        private OfflineDataEntry _offlineData;
        private Exception _exception;

        public OfflineDataEntry OfflineData { get { return _offlineData; } }

        public Exception Exception { get { return _exception; } }

        /// <summary>
        /// Neither argument is checked, so either property can be null.
        /// </summary>
        public OfflineDataTransferFailedEventArgs(OfflineDataEntry offlineData, Exception exc) 
        {
            _offlineData = offlineData;
            _exception = exc;
        }
    }
}
