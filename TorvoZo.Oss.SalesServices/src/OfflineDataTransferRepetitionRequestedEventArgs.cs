/*
 * Passes an offline data entry and the WebException raised for it to handlers, which answer
 * through the settable NoRepetition flag.
 */
#pragma warning disable 1591

using System;
using System.Net;

namespace TorvoZo.Oss.SalesServices
{
    [Serializable]
    public class OfflineDataTransferRepetitionRequestedEventArgs : EventArgs
    {
        public OfflineDataEntry OfflineData { get; private set; }

        public WebException WebException { get; private set; }

        /// <summary>
        /// Stays null until a handler assigns it.
        /// </summary>
        public bool? NoRepetition { get; set; }

        public OfflineDataTransferRepetitionRequestedEventArgs(OfflineDataEntry offlineData, WebException webExc)
        {
            OfflineData = offlineData;
            WebException = webExc;
        }
    }
}
