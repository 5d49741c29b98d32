/*
 * Abstract serializable base for this device family's exceptions. Its constructors only forward to
 * DeviceException, and the protected one restores state when the exception is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    #region Co460DeviceException
    [Serializable]
    public abstract class Co460DeviceException : DeviceException
    {
        public Co460DeviceException()
        {
        }

        public Co460DeviceException(string message)
            : base(message)
        {
        }

        public Co460DeviceException(string message,
                                        Exception innerException)
            : base(message, innerException)
        {
        }

        protected Co460DeviceException(SerializationInfo info,
                                        StreamingContext context)
            : base(info, context)
        {
        }
    }
    #endregion
}
