namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// The notification ids a fiscal device receives through IFiscalDevice.Notify.
    /// </summary>
    public static class NotificationEvent
    {
        /// <summary>
        /// The monitor window of the device's service dialog was closed by the host.
        /// </summary>
        public const int MonitorWindowClosed = 1;
    }
}
