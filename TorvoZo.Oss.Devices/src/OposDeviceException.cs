using TorvoZo.Oss.DataCarriers;
using System;
using System.Globalization;
using System.Runtime.Serialization; // SerializationInfo, StreamingContext

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The exception that is thrown whenever there is a failure directly related to the
    /// device.
    /// </summary>
    [Serializable]
    public class OposDeviceException : DeviceException
    {
        #region Construction and destruction

        /// <summary>
        /// Initializes a new instance of <c>OposDeviceException</c>.
        /// </summary>
        public OposDeviceException() : base()
        { ; }

        /// <summary>
        /// Initializes a new instance of <c>OposDeviceException</c>.
        /// </summary>
        public OposDeviceException(string message)
            : base(message)
        { ; }

        /// <summary>
        /// Initializes a new instance of <c>OposDeviceException</c> with a reference to the 
        /// inner exception that is the cause of this exception.
        /// </summary>
        public OposDeviceException(string message, Exception innerException)
            : base(message, innerException)
        { ; }

        /// <summary>
        /// Initializes a new instance of <c>OposDeviceException</c> with the
        /// specified OPOS/UNIO error code.
        /// </summary>
        public OposDeviceException(OposErrorCode oposErrorCode, Exception innerExc)
            : base(ConvertErrorNumberToString(oposErrorCode), innerExc)
        {
            // The error code is kept separately from the message, so callers can branch on it.
            // OposBll4Device uses it to tell ReadError and WriteError apart from other codes.
            _oposErrorCode = oposErrorCode;
        }

        /// <summary>
        /// Creates the exception without an inner exception. The message comes from the error code,
        /// in the same way as for the overload above.
        /// </summary>
        public OposDeviceException(OposErrorCode oposErrorCode)
            : base(ConvertErrorNumberToString(oposErrorCode), null)
        {
            _oposErrorCode = oposErrorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OposDeviceException"/> class with serialized
        /// data.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source
        /// or destination.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="info"/> parameter is <see langword="null"/>.
        /// </exception>
        /// <exception cref="SerializationException">
        /// The class name is <see langword="null"/> or <see cref="P:System.Exception.HResult"/> is
        /// zero (0).
        /// </exception>
        protected OposDeviceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData. Otherwise, deserialization
            // fails or loses the code.
            _oposErrorCode = (OposErrorCode)info.GetValue("OposErrorCode",
                typeof(OposErrorCode));
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo"/> with
        /// information about the exception.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> that holds the serialized object data about the
        /// exception being thrown.
        /// </param>
        /// <param name="context">
        /// The <see cref="StreamingContext"/> that contains contextual information about the source
        /// or destination.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="info"/> parameter is <see langword="null"/>.
        /// </exception>
        /// <exception cref="SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The code is added before the base data is written, so that the whole entry set is
            // complete when the base class serializes it.
            info.AddValue("OposErrorCode", _oposErrorCode);
            // Important: very last action in this function!
            base.GetObjectData(info, context); // overriden method
        }
        #endregion Construction and destruction

        #region Exception handling

        /// <summary>
        /// Returns the OPOS/UNIO error code retrieved while processing the operation.
        /// </summary>
        public OposErrorCode OposErrorCode
        {
            get
            {
                return _oposErrorCode;
            }
        }

        /// <summary>
        /// Error code retrieved while processing the operation.
        /// By default 'NoError' if no error occurred.
        /// </summary>
        private OposErrorCode _oposErrorCode = OposErrorCode.NoError;

        #endregion Exception handling

        #region Private functions

        /// <summary>
        /// Builds the message from the numeric code and the enum name. For example, a code with
        /// value 5 gives "OposErrorCode 0x05 - '&lt;name&gt;'". A value with no enum member shows
        /// the number as its name.
        /// </summary>
        private static String ConvertErrorNumberToString(OposErrorCode error)
        {
            return string.Format(CultureInfo.InvariantCulture,
                "OposErrorCode 0x{0:X2} - '{1}'", (Byte)error, error.ToString()); ;
        }
        #endregion Private functions
    }
}
