/*
 * Serializable OposConfig subclass whose constructors only pass a name, and optionally a
 * description, to the base.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class CoderLightConfig : OposConfig
    {
        public CoderLightConfig(string name, string description)
            : base(name, description) { }

        /// <summary>
        /// Parameterless form uses the fixed name "Coder Light" and the single-argument base
        /// constructor.
        /// </summary>
        public CoderLightConfig()
            : base("Coder Light") { }
    }
}
