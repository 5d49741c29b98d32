using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies how the permission table should be updated.
    /// </summary>
    [Flags()]
    public enum PermissionTableUpdateOption
    {
        /// <summary>
        /// The permission table shouldn't changed.
        /// </summary>
        NoChange = 0,

        /// <summary>
        /// The permission table should be updated.
        /// </summary>
        Update = 0x0002,

        /// <summary>
        /// The permission table should be cleared.
        /// </summary>
        Clear = 0x0004,
    }
}
