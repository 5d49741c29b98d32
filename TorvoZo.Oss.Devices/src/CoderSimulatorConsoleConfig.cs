using System;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Coder simulator console configuration
    /// </summary>
    [Serializable]
    public class CoderSimulatorConsoleConfig : CoderSimulatorConfig
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        public CoderSimulatorConsoleConfig(string name, string description)
            : base(name, description)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CoderSimulatorConsoleConfig()
            : base("Coder Simulator")
        {
        }

        #endregion
    }
}
