using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// transport exception
    /// </summary>
    [Serializable]
    public class Co460TransportException : Co460DeviceException
    {
        /// <summary>
        /// Stays NoError for the parameterless and message-only constructors. Only the code
        /// constructor and deserialization set it.
        /// </summary>
        private Co460TransportErrorCode _transportErrorCode = Co460TransportErrorCode.NoError;

        /// <summary>
        /// Builds the message from the code's numeric value and its enum name, using the invariant
        /// culture so the text does not depend on the thread culture. X2 pads to at least two hex
        /// digits, so a code with value 10 shows as "0x0A".
        /// </summary>
        private static string ConvertErrorNumberToString(Co460TransportErrorCode error)
        {
            return string.Format(CultureInfo.InvariantCulture,
                                 "Co460TransportErrorCode 0x{0:X2} - '{1}'",
                                 (byte)error,
                                 error.ToString());
        }

        /// <summary>
        /// returns the transport error code
        /// </summary>
        public Co460TransportErrorCode TransportErrorCode
        {
            get
            {
                return _transportErrorCode;
            }
        }

        /// <summary>
        /// Stays Unknown unless positions are passed in, so the message-only constructors report no
        /// position.
        /// </summary>
        private Co460.TransportPosition _sourcePos = Co460.TransportPosition.Unknown;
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

        private Co460.TransportPosition _targetPos = Co460.TransportPosition.Unknown;
        /// <summary>
        /// returns the target position, of the carrier, when the error occurs
        /// </summary>
        public Co460.TransportPosition TargetPosition
        {
            get
            {
                return _targetPos;
            }
        }
        /// <summary>
        /// No constructor takes this value. Only deserialization sets it, so newly created
        /// instances always carry false.
        /// </summary>
        private bool _cleanOutNeeded = false;
        /// <summary>
        /// clean out needed property
        /// </summary>
        [Obsolete("do not use any more!")]
        public bool CleanOutNeeded
        {
            get
            {
                return _cleanOutNeeded;
            }
        }
        /// <summary>
        /// Initializes a new instance of the Co460TransportException class with default parameter.
        /// </summary>
        public Co460TransportException() { }

        /// <summary>
        /// Initializes a new instance of the Co460TransportException class with a specified error message.
        /// </summary>
        public Co460TransportException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the Co460TransportException class with a specified error message and inner exception.
        /// </summary>
        public Co460TransportException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the Co460TransportException class with
        /// a specified error number (Co460TransportErrorCode) and the carrier's source and target positions.
        /// </summary>
        public Co460TransportException(Co460TransportErrorCode transportError,
                                       Co460.TransportPosition sourcePos,
                                       Co460.TransportPosition targetPos)
            : base(ConvertErrorNumberToString(transportError), null)
        {
            _transportErrorCode = transportError;
            _sourcePos = sourcePos;
            _targetPos = targetPos;
        }

        #region ISerializable Members
        /// <summary>
        /// Reads back exactly the keys written by GetObjectData, so the names must stay identical
        /// in both places. GetValue throws if a key is missing, so serialized data without
        /// "CleanOutNeeded" cannot be read.
        /// </summary>
        protected Co460TransportException(System.Runtime.Serialization.SerializationInfo info,
                           StreamingContext context)
            : base(info, context)
        {
            _transportErrorCode = (Co460TransportErrorCode)info.GetValue("TransportErrorCode",
                                                                         typeof(Co460TransportErrorCode));
            _sourcePos = (Co460.TransportPosition)info.GetValue("SourcePosition", typeof(Co460.TransportPosition));
            _targetPos = (Co460.TransportPosition)info.GetValue("TargetPosition", typeof(Co460.TransportPosition));
            _cleanOutNeeded = (bool)info.GetValue("CleanOutNeeded", typeof(bool));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           StreamingContext context)
        {
            // Checked first so a null info fails here with ArgumentNullException and not inside
            // AddValue.
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("TransportErrorCode", _transportErrorCode);
            info.AddValue("SourcePosition", _sourcePos);
            info.AddValue("TargetPosition", _targetPos);
            // Still written although the property is obsolete, because the deserialization
            // constructor requires this key.
            info.AddValue("CleanOutNeeded", _cleanOutNeeded);

            // Lets the base class store its own state after the fields of this class.
            base.GetObjectData(info, context);
        }
        #endregion
    }
}
