/*
 * Queues the file deployment messages of one deployment job for a device, to be sent later; the
 * constructor checks the device id and message list, and the three values are then exposed
 * read-only.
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
    public class SaveDeploymentMessagesOfflineDataEntry : OfflineDataEntry
    {
        private String _deviceId;
        private Guid _deploymentJobId;
        private List<FileDeploymentMessage> _deploymentMessages;

        public String DeviceId
        {
            get { return _deviceId; }
        }

        public Guid DeploymentJobId
        {
            get { return _deploymentJobId; }
        }

        public List<FileDeploymentMessage> DeploymentMessages
        {
            get { return _deploymentMessages; }
        }

        public SaveDeploymentMessagesOfflineDataEntry(List<FileDeploymentMessage> deploymentMessages, String deviceId, Guid deploymentJobId)
        {
            // Null and empty device ids both throw ArgumentNullException; the job id is taken as
            // given.
            if (String.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException("deviceId");
            }
            if (deploymentMessages == null)
            {
                throw new ArgumentNullException("deploymentMessages");
            }
            
            _deviceId = deviceId;
            _deploymentJobId = deploymentJobId;
            // The list is kept by reference, so the caller's later changes show through
            // DeploymentMessages.
            _deploymentMessages = deploymentMessages;
        }
    }
}
