using System;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// COX 70 TDM configuration
    /// </summary>
    [Serializable]
    public class Cox70TDMConfig : OposConfig
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        public Cox70TDMConfig(string name, string description)
            : base(name, description)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Cox70TDMConfig()
            : base("Cox70TDM")
        {
        }

        #endregion
    }
}
