using System;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Coder simulator GUI configuration
    /// </summary>
    [Serializable]
    public class CoderSimulatorGuiConfig : CoderSimulatorConfig
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        public CoderSimulatorGuiConfig(string name, string description)
            : base(name, description)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CoderSimulatorGuiConfig()
            : base("Coder Simulator")
        {
        }

        #endregion
    }
}
