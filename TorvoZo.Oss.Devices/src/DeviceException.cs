/*
 * Exception for device failures that carries a DeviceErrorCode alongside the message. Constructors
 * that take a code build the message from its hex value and enum name, optionally followed by
 * caller text. The Is...Error methods classify the code by looking it up in three static lists
 * held in the nested Constants class. The serialization constructor and GetObjectData carry the
 * code across serialization under the key "ErrorCode".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The error code survives serialization only because GetObjectData writes it and the protected
    /// constructor reads it back, and both must use the same key.
    /// </summary>
    [Serializable()]
    public class DeviceException : Exception
    {
        /// <summary>
        /// Each check is a linear Contains over one list. The three lists share no code, so at most
        /// one of the three checks is true, and a code in none of them makes all three false.
        /// </summary>
        public bool IsDataCarrierRelatedError()
        {
            return (Constants.DataCarrierRelatedErrorCodes.Contains(ErrorCode));
        }

        public bool IsDeviceRelatedError()
        {
            return (Constants.DeviceRelatedErrorCodes.Contains(ErrorCode));
        }

        public bool IsCommunicationRelatedError()
        {
            return (Constants.CommunicationRelatedErrorCodes.Contains((ErrorCode)));
        }

        /// <summary>
        /// Checks for the errors that indicate that no ticket or data carrier was present.
        /// </summary>
        public bool IsNoTicketError()
        {
            // All three codes also appear in DataCarrierRelatedErrorCodes, so a true result here
            // implies that IsDataCarrierRelatedError is true as well.
            return ((ErrorCode == DeviceErrorCode.NoTicket) || (ErrorCode == DeviceErrorCode.NoDataCarrierRead) ||
                (ErrorCode == DeviceErrorCode.DataCarrierNotPresent));
        }

        /// <summary>
        /// The cast to byte keeps only the low 8 bits, so a value of 300 would print as 0x2C. The
        /// name comes from Enum.ToString, which falls back to the number for undefined values.
        /// </summary>
        static string ConvertErrorNumberToString(DeviceErrorCode error)
        {
            return string.Format(CultureInfo.InvariantCulture, "DeviceErrorCode 0x{0:X2} - '{1}'", (byte)error, error.ToString());
        }

        static string CreateErrorMessage(DeviceErrorCode error, string message)
        {
            StringBuilder strBuilder = new StringBuilder();

            // A zero code is left out, so a zero code with a message yields the message alone, and
            // a zero code with a null or empty message yields an empty string.
            if (error != 0)
            {
                strBuilder.Append(string.Format(CultureInfo.InvariantCulture, "DeviceErrorCode 0x{0:X2} - \"{1}\"", (byte)error, error.ToString()));
            }

            if (!string.IsNullOrEmpty(message))
            {
                if (strBuilder.Length > 0)
                {
                    // CRLF separates the code part from the caller's text only when both are
                    // present.
                    strBuilder.Append("\r\n");
                }

                strBuilder.Append(message);
            }

            return strBuilder.ToString();
        }

        public DeviceErrorCode ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }

        // constructors

        public DeviceException() { }

        public DeviceException(string message, Exception innerException)
            : base(message, innerException) { }

        public DeviceException(DeviceErrorCode errorCode)
           : base(ConvertErrorNumberToString(errorCode))
        {
            _errorCode = errorCode;
        }

        public DeviceException(DeviceErrorCode errorCode, Exception innerException)
           : base(ConvertErrorNumberToString(errorCode), innerException)
        {
            _errorCode = errorCode;
        }

        public DeviceException(DeviceErrorCode errorCode, string message)
        : base(CreateErrorMessage(errorCode, message))
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Unlike the code-and-message overload, this passes message to the base unchanged, so the
        /// code does not appear in Message.
        /// </summary>
        public DeviceException(DeviceErrorCode errorCode, string message, Exception innerException)
           : base(message, innerException)
        {
            _errorCode = errorCode;
        }


        /// <summary>
        /// No code is set here, so ErrorCode keeps the default value 0.
        /// </summary>
        public DeviceException(string message) : base(message) { }

        /// <summary>
        /// Returns the same field as ErrorCode.
        /// </summary>
        public DeviceErrorCode Error
        {
            get { return _errorCode; }
        }

        protected DeviceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this._errorCode = (DeviceErrorCode)info.GetValue("ErrorCode", typeof(DeviceErrorCode));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The null check comes before any value is written, so a missing info fails with
            // ArgumentNullException rather than a NullReferenceException from AddValue.
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("ErrorCode", _errorCode);
            base.GetObjectData(info, context);
        }

        private DeviceErrorCode _errorCode;

        /// <summary>
        /// The lists are built once, when Constants is first used. Only Contains is called on them,
        /// so their order does not change any result.
        /// </summary>
        private static class Constants
        {
            public static readonly List<DeviceErrorCode> DataCarrierRelatedErrorCodes = new List<DeviceErrorCode>()
            {
                DeviceErrorCode.DataCarrierReadError,                
                DeviceErrorCode.DataCarrierWriteError,
                DeviceErrorCode.TicketFeedError,
                DeviceErrorCode.TicketTransportError,
                DeviceErrorCode.TicketPrintError,
                DeviceErrorCode.TicketEraseError,
                DeviceErrorCode.TicketEjectError,
                DeviceErrorCode.TicketUpsideDown,
                DeviceErrorCode.TicketJam,
                DeviceErrorCode.TicketNotSupported,
                DeviceErrorCode.TicketNotReUsable,
                DeviceErrorCode.TicketNotPrintable,
                DeviceErrorCode.TicketNotErasable,
                DeviceErrorCode.TicketWithoutCoding,
                DeviceErrorCode.DataCarrierLayerOccupied,
                DeviceErrorCode.RfidIdentificationNotAllowed,
                DeviceErrorCode.RfidManufacturerNotAllowed,
                DeviceErrorCode.RfidUnsecureTicketNotAllowed,
                DeviceErrorCode.NoTicket,
                DeviceErrorCode.NoDataCarrierRead,
                DeviceErrorCode.DataCarrierNotPresent,
                DeviceErrorCode.DataCarrierBlocked,
                DeviceErrorCode.DataCarrierMismatch,
                DeviceErrorCode.DataCarrierNotAllowed,
                DeviceErrorCode.DataVerificationError,
                DeviceErrorCode.DeviceOutOfPaper,
                DeviceErrorCode.DeviceOutOfPaper
            };


            public static readonly List<DeviceErrorCode> DeviceRelatedErrorCodes = new List<DeviceErrorCode>()
            {
                DeviceErrorCode.DeviceAlreadyClaimed,
                DeviceErrorCode.DeviceAlreadyInitialized,
                DeviceErrorCode.DeviceBusy,
                DeviceErrorCode.DeviceCalibrationError,
                DeviceErrorCode.DeviceClaimError,
                DeviceErrorCode.DeviceConnectError,
                DeviceErrorCode.DeviceError,
                DeviceErrorCode.DeviceInitializationError,
                DeviceErrorCode.DeviceMechanicalError,
                DeviceErrorCode.DeviceNoEquipment,
                DeviceErrorCode.DeviceNoFactory,
                DeviceErrorCode.DeviceNotAuthorized,
                DeviceErrorCode.DeviceNotClaimed,
                DeviceErrorCode.DeviceNotConnected,
                DeviceErrorCode.DeviceNotInitialized,
                DeviceErrorCode.DeviceThermoHeadError
            };

            public static readonly List<DeviceErrorCode> CommunicationRelatedErrorCodes = new List<DeviceErrorCode>()
            {
                DeviceErrorCode.DeviceNotReady,
                DeviceErrorCode.MessageEncryptionError,
                DeviceErrorCode.MessageError,
                DeviceErrorCode.MessageInvalidCommand,
                DeviceErrorCode.MessageInvalidFormat,
                DeviceErrorCode.MessageInvalidParameter,
                DeviceErrorCode.MessageInvalidSequence,
                DeviceErrorCode.MessageNoAcknowledge,
                DeviceErrorCode.MessageNoResponse,
                DeviceErrorCode.MessageNotComplete,
                DeviceErrorCode.MessageReadError,
                DeviceErrorCode.MessageUnexpectedResponse,
                DeviceErrorCode.MessageWriteError
            };
        }
    }
}
