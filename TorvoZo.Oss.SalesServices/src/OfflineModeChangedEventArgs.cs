/*
 * Reports a switch into or out of offline mode together with a total data entry count. Both values
 * are fixed by the constructor and are read-only afterwards.
 */
#pragma warning disable 1591

using System;

namespace TorvoZo.Oss.SalesServices
{
    [Serializable]
    public class OfflineModeChangedEventArgs : EventArgs
    {
        private bool _offline;
        private int _totalDataEntryCount;

        public bool Offline
        {
            get { return _offline; }
        }

        public int TotalDataEntryCount
        {
            get { return _totalDataEntryCount; }
        }

        public OfflineModeChangedEventArgs(bool offline, int totalDataEntryCount)
        {
            _offline = offline;
            _totalDataEntryCount = totalDataEntryCount;
        }
    }
}
