using System;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// Class <see cref="Irregularity"/> stands for a specific irregularity.
    /// </summary>
    [Serializable()]
    public abstract class Irregularity : Incident {
        /// <summary>
        /// Adds nothing to Incident; it only marks the incident as an irregularity.
        /// </summary>
        protected Irregularity() {
        }
        
        protected Irregularity(int code, string info)
            : base(code, info) {
        }
    }
}
