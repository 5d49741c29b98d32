using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents errors that are taking place reading a data carrier.
    /// </summary>
    [Serializable]
    public class Co460ReadDataCarrierException : Co460DeviceException
    {
        /// <summary>
        /// Stays NoError unless the code constructor or deserialization sets it.
        /// </summary>
        private Co460ReadErrorCode _readErrorCode = Co460ReadErrorCode.NoError;

        /// <summary>
        /// Same layout as the transport message, but with this enum's name. A code with value 31
        /// shows as "Co460ReadErrorCode 0x1F", followed by the quoted enum name.
        /// </summary>
        private static string ConvertErrorNumberToString(Co460ReadErrorCode error)
        {
            return string.Format(CultureInfo.InvariantCulture,
                                 "Co460ReadErrorCode 0x{0:X2} - '{1}'",
                                 (byte)error,
                                 error.ToString());
        }

        /// <summary>
        /// returns the read error code
        /// </summary>
        public Co460ReadErrorCode ReadErrorCode
        {
            get
            {
                return _readErrorCode;
            }
        }

        /// <summary>
        /// These two fields have no initializer. The message-only constructors leave the antenna
        /// and the source position at the enum's default value.
        /// </summary>
        private Co460.SensorFlags _antenna;

        /// <summary>
        /// returns the sensor/antenna that has been active when the read error occurs.
        /// </summary>
        public Co460.SensorFlags Antenna
        {
            get
            {
                return _antenna;
            }
        }

        private Co460.TransportPosition _sourcePos;
        /// <summary>
        /// returns the source position, of the carrier, when the error occurs
        /// </summary>
        public Co460.TransportPosition SourcePosition
        {
            get
            {
                return _sourcePos;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Co460ReadDataCarrierException class with default parameter.
        /// </summary>
        public Co460ReadDataCarrierException() { }

        /// <summary>
        /// Initializes a new instance of the Co460ReadDataCarrierException class with a specified error message.
        /// </summary>
        public Co460ReadDataCarrierException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the Co460ReadDataCarrierException class with a specified error message and inner exception.
        /// </summary>
        public Co460ReadDataCarrierException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the Co460ReadDataCarrierException class with
        /// a specified error number (Co460ReadErrorCode), the active antenna and the source position.
        /// </summary>
        public Co460ReadDataCarrierException(Co460ReadErrorCode readError,
                                             Co460.SensorFlags antenna,
                                             Co460.TransportPosition sourcePos)
            : base(ConvertErrorNumberToString(readError), null)
        {
            _readErrorCode = readError;
            _antenna = antenna;
            _sourcePos = sourcePos;
        }

        #region ISerializable Members
        protected Co460ReadDataCarrierException(System.Runtime.Serialization.SerializationInfo info,
                           StreamingContext context)
            : base(info, context)
        {
            // The key here is "Co460ReadErrorCode", not the property name. It must match the key
            // in GetObjectData exactly, or GetValue throws when the data is read back.
            _readErrorCode = (Co460ReadErrorCode)info.GetValue("Co460ReadErrorCode",
                                                                         typeof(Co460ReadErrorCode));
            _sourcePos = (Co460.TransportPosition)info.GetValue("SourcePosition", typeof(Co460.TransportPosition));
            _antenna = (Co460.SensorFlags)info.GetValue("Antenna", typeof(Co460.SensorFlags));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           StreamingContext context)
        {
            // Checked first so a null info fails here with ArgumentNullException and not inside
            // AddValue.
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("Co460ReadErrorCode", _readErrorCode);
            info.AddValue("SourcePosition", _sourcePos);
            info.AddValue("Antenna", _antenna);

            // Lets the base class store its own state after the fields of this class.
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
