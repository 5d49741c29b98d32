using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the incident code of a fault.
    /// </summary>
    /// <devdoc>
    /// One should refine this class according to one's specific needs.
    /// </devdoc>
    [Serializable]
    public abstract class Fault : Incident
    {

        /// <summary>
        /// Forbids the default ctor in generated classes.
        /// </summary>
        protected Fault()
        { }


        /// <summary>
        /// Register members
        /// </summary>
        /// <param name="code"></param>
        /// <param name="info"></param>
        protected Fault(int code, string info) : base(code, info)
        { }
    }
}
