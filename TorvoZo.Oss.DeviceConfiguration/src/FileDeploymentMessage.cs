/*
 * Reports one file's deployment progress. The state is fixed when the message is built, while file
 * name, comment and transition time are filled in afterwards.
 */
using TorvoZo.Oss.Common;
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public class FileDeploymentMessage
    {
        private string _fileName;
        private DeploymentTaskState _deploymentTaskState;
        private string _comment;
        private DateTime? _stateTransitionDate;

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // FileName and Comment share the 256-character cap; a rejected value leaves the
                // previous one, null at first, untouched.
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _fileName = value;
            }
        }

        /// <summary>
        /// Read-only: a different state needs a new message.
        /// </summary>
        public DeploymentTaskState DeploymentTaskState
        {
            get { return _deploymentTaskState; }
        }

        public string Comment
        {
            get { return _comment; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _comment = value;
            }
        }

        public DateTime? StateTransitionDate
        {
            get { return _stateTransitionDate; }
            // Null until set, and no check ties the date to the state.
            set { _stateTransitionDate = value; }
        }

        public FileDeploymentMessage(DeploymentTaskState deploymentTaskState)
        {
            _deploymentTaskState = deploymentTaskState;
        }
    }
}
