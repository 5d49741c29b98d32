namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// The notification ids handed to <see cref="IFiscalDevice.Notify"/>.
    /// </summary>
    public static class NotificationEvent
    {
        /// <summary>
        /// The fiscal device's monitor (service) window was closed.
        /// </summary>
        public const int MonitorWindowClosed = 1;
    }
}
