/*
 * Queues a report of a device's installed software file names to be sent later; the constructor
 * rejects a missing device id or file list, and both values are then exposed read-only.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.DeviceConfiguration;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Offline data entry for some straight forward calls to the server.
    /// </summary>
    [Serializable]
    public class ReportInstalledSoftwareFilesOfflineDataEntry : OfflineDataEntry
    {
        private String _deviceId;
        private List<string> _swFileNames;

        public String DeviceId
        {
            get { return _deviceId; }
        }

        public List<String> SwFileNames
        {
            get { return _swFileNames; }
        }

        public ReportInstalledSoftwareFilesOfflineDataEntry(List<String> swFileNames, String deviceId)
        {
            // Both a null and an empty device id throw ArgumentNullException.
            if (String.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException("deviceId");
            }
            if (swFileNames == null)
            {
                throw new ArgumentNullException("swFileNames");
            }
            
            // The list is stored by reference, so later changes by the caller show through
            // SwFileNames.
            _deviceId = deviceId;
            _swFileNames = swFileNames;
        }
    }
}
