/*
 * Lists the states a deployment task can report; implicit values run 0 to 11, so the default is
 * Xmpp_Configuration_Error.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public enum DeploymentTaskState
    {
        Xmpp_Configuration_Error,
        Scheduled,
        Broadcasted,
        Not_Broadcasted,
        Initiated,
        Postponed,
        Download,
        Preinstall,
        Postinstall,
        Reboot,
        Finished,
        Failed
    }
}
