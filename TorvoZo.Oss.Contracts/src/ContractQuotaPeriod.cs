using System;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Describes a period for a <see cref="ContractQuota"/>.
    /// </summary>
    [Serializable]
    public enum ContractQuotaPeriod
    {
        /// <summary>
        /// The values are implicit, running from 0 to 5 in declaration order. Reordering or
        /// inserting members changes the stored numbers of existing quotas.
        /// </summary>
        Hour, // = 0
        Day,  // = 1
        Week, // = 2
        Month, // = 3
        Year, // = 4
        Season, // = 5
    }
}
