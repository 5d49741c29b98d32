namespace TorvoZo.Oss.SalesServices
{
    using System;

    public enum CreatePermissionAlgorithm
    {
        /// <summary>
        /// The remaining members are numbered implicitly 1, 2 and 3, so inserting a member
        /// renumbers the ones that follow it.
        /// </summary>
        ClientOnly = 0,
        ServerOnly,
        ServerWithOfflineCapability,
        TicketCodingMode,
        EmergencyReplication,
        Normal,
    }

    /// <summary>
    /// Antenna can be used as a standalone or (typically) an antenna pair.
    /// This enum is used to control that.
    /// </summary>
    public enum AntennaUsage
    {
        /// <summary>
        /// All has the value 1; the numeric values matter wherever this enum is stored as an
        /// integer.
        /// </summary>
        Single = 0,
        All,
        // The cash desk automation (029) reads a cancelation ticket with it.
        Flexconomy,
        NONE
    }

    public enum ContractorType
    {
        CMS = 0,
        NMS,
        NLS,
        SSS,
        Unknown,
    }
}
