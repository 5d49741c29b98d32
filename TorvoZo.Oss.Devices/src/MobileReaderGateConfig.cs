using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Mobile reader gate configuration
    /// </summary>
    [Serializable]
    public class MobileReaderGateConfig : TicketReaderFamilyConfig
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MobileReaderGateConfig()
            : base("MobileReader.Gate")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        public MobileReaderGateConfig(string name, string description)
            : base(name, description)
        {
        }

        #endregion 
    }
}
