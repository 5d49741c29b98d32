using System;

namespace TorvoZo.Communications
{
    public static class CommunicationHelper
    {
        /// <summary>
        /// Extract the innermost communication instance. This method walks down the inner
        /// communication instances to the root communication instance and returns it.
        /// </summary>
        /// <param name="comm">communication instance</param>
        /// <returns>root communication instance</returns>
        public static Communication ExtractInnermostCommunication(Communication comm)
        {
            // The walk follows InnerCommunication until a null appears; a cycle in that chain
            // would keep it looping forever.
            if (comm == null)
                throw new ArgumentNullException("comm");

            Communication tempComm = comm;
            while (tempComm.InnerCommunication != null) tempComm = tempComm.InnerCommunication;
            // A link instance with no inner layer is returned as it is.
            return tempComm;
        }
    }
}
