using System;
using System.Globalization;
using System.Runtime.Serialization;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// contains specific information for an error from the communication with a print at home reader
    /// inherited attribute Message contains the description for the error
    /// </summary>
    [Serializable()]
    public class PrintAtHomeReaderDeviceException : DeviceException
    {
        /// <summary>
        /// identifier for the occured error
        /// </summary>
        private PrintAtHomeReaderErrorCode _errorCode;
        /// <summary>
        /// converts the given print at home reader error code into a string representation of its value.
        /// </summary>
        /// <param name="error">identifier for the occured error</param>
        /// <returns>detail description of the error code.</returns>
        public static string ConvertErrorNumberToString(PrintAtHomeReaderErrorCode error)
        {
            // The message is built with the invariant culture so it reads the same on every
            // locale. The cast to byte makes X2 print two hex digits; in an unchecked context a
            // value above 255 shows only its low byte. For example, 10 gives "0x0A - '<name>'". A
            // value with no enum name shows its decimal number between the quotes.
            return string.Format(CultureInfo.InvariantCulture, @"PrintAtHomeReaderErrorCode 0x{0:X2} - '{1}'", (byte)error, error.ToString());
        }

        /// <summary>
        ///  return the error code of the print at home reader
        /// </summary>
        public PrintAtHomeReaderErrorCode PrintAtHomeReaderErrorCode
        {
            // This is the enum's zero value when one of the constructors without an error code was
            // used.
            get { return _errorCode; }
        }
        /// <summary>
        /// default constructor 
        /// </summary>
        public PrintAtHomeReaderDeviceException()
        {
        }
        /// <summary>
        /// constructor setting also the message of the inherited exception
        /// </summary>
        /// <param name="message"></param>
        public PrintAtHomeReaderDeviceException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// constructor setting also the the message and the exception that caused the error
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public PrintAtHomeReaderDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The message is derived from the code, so callers pass no text of their own.
        /// </summary>
        public PrintAtHomeReaderDeviceException(PrintAtHomeReaderErrorCode errorCode)
            :
            base(ConvertErrorNumberToString(errorCode), null)
        {
            _errorCode = errorCode;
        }

        public PrintAtHomeReaderDeviceException(PrintAtHomeReaderErrorCode errorCode, Exception innerExc)
            :
            base(ConvertErrorNumberToString(errorCode), innerExc)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the PrintAtHomeReaderDeviceException class
        /// with serialized data.
        /// </summary>
        /// <param name="info">
        /// The System.Runtime.Serialization.SerializationInfo that holds the serialized object
        /// data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The System.Runtime.Serialization.StreamingContext that contains contextual information
        /// about the source or destination.
        /// </param>
        protected PrintAtHomeReaderDeviceException(SerializationInfo info, StreamingContext context)
            :
            base(info,context)
        {
            // The key must match the one written in GetObjectData. GetValue throws a
            // SerializationException if the entry is missing.
            _errorCode = (PrintAtHomeReaderErrorCode) info.GetValue("PrintAtHomeReaderErrorCode",typeof(PrintAtHomeReaderErrorCode));
        }

        /// <summary>
        /// Sets the System.Runtime.Serialization.SerializationInfo with information about
        /// the exception.
        /// </summary>
        /// <param name="info">
        /// The System.Runtime.Serialization.SerializationInfo that holds the serialized object
        /// data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The System.Runtime.Serialization.StreamingContext that contains contextual information
        /// about the source or destination.
        /// </param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked before any entry is added, so a null info never reaches the base class.
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("PrintAtHomeReaderErrorCode", _errorCode);
            base.GetObjectData(info, context);   
        }

    }
}
