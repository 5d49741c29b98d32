using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the RFID chip's read virtual branches.
    /// </summary>
    [Flags()]
    public enum SecureReadOptions
    {
        /// <summary>
        /// No branch selected.
        /// </summary>
        None = 0,

        /// <summary>
        /// Convenient branch.
        /// </summary>
        Convenient = 0x0001,

        /// <summary>
        /// Secure branch.
        /// </summary>
        Secure = 0x0002,

        /// <summary>
        /// Convenient and secure branches.
        /// </summary>
        All = 0x0003,
    }
}
