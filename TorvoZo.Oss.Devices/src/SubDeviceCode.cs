namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies sub device codes for active sub device result event.
    /// </summary>
    public enum SubDeviceCode
    {
        /// <summary>
        /// Coding sub device.
        /// </summary>
        Coder = 0,

        /// <summary>
        /// Printing sub device.
        /// </summary>
        Printer = 1,

        /// <summary>
        /// Key detecting sub device.
        /// </summary>
        KeyDetector = 2,
    }
}
