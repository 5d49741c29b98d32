/*
 * Delegate signature for shutdown notifications, carrying ApplicationShutdownNotifyEventArgs;
 * ICashDeskController.OnApplicationShutdownNotify uses it.
 */
namespace TorvoZo.OposCashDesk
{
    public delegate void ApplicationShutdownNotify(object sender, ApplicationShutdownNotifyEventArgs e);
}
