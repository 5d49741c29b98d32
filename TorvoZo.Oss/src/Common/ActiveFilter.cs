using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// GUI filter for active (valid) or inactive (expired) enties 
    /// </summary>
    [Serializable]
    public enum ActiveFilter
    {
        /// <summary>
        /// All entries
        /// </summary>
        All,
        /// <summary>
        /// Only active (valid) entries
        /// </summary>
        Active,
        /// <summary>
        /// Only inactive (expired) entries
        /// </summary>
        Inactive
    }
}
