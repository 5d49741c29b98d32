/*
 * A serializable exception carrying a message and an optional inner exception, with the usual four
 * Exception constructors.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.PermissionServices {
    [Serializable]
    public class PermissionServicesException : Exception {
        public PermissionServicesException() { }
        /// <summary>
        /// Wraps a lower-level failure as the inner exception so its details stay reachable.
        /// </summary>
        public PermissionServicesException(string message, Exception innerException) : base(message, innerException) { }
        public PermissionServicesException(string message) : base(message) { }
        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected PermissionServicesException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
