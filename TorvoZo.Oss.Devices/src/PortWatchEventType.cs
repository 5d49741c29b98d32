namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the kind of change detected on a watched port.
    /// </summary>
    public enum PortWatchEventType
    {
        /// <summary>
        /// A device has been attached.
        /// </summary>
        Insertion = 0,

        /// <summary>
        /// A device has been detached.
        /// </summary>
        Removal = 1,
    }
}
