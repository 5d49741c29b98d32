using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents errors meaning mechanical errors that are taking place while moving the carrier.
    /// </summary>
    [Serializable]
    public class Co460MechanicException : Co460DeviceException
    {
        /// <summary>
        /// Stays NO_ERROR unless the code constructor or deserialization sets it.
        /// </summary>
        private Co460.Error _errorCode = Co460.Error.NO_ERROR;

        /// <summary>
        /// Shows the error by name and decimal value, and the command by name and hex byte, all in
        /// the invariant culture. For example, error value 7 on a command with byte value 32 gives
        /// "(7)" after the error name and "(0x20)" after the command name.
        /// </summary>
        private static string ConvertErrorNumberToString(Co460.Error error, Co460.DeviceCommand command)
        {
            return string.Format(CultureInfo.InvariantCulture,
                                 "Co460MechanicException: Error '{0}' ({1}) on command '{2}' (0x{3:X2})",
                                 error.ToString(), (int)error, command.ToString(), (byte)command);
        }

        /// <summary>
        /// returns the mechanical error code
        /// </summary>
        public Co460.Error MechanicErrorCode
        {
            get
            {
                return _errorCode;
            }
        }

        /// <summary>
        /// The message-only constructors leave this at the enum's default value.
        /// </summary>
        private Co460.DeviceCommand _command;

        /// <summary>
        /// returns the executed command
        /// </summary>
        public Co460.DeviceCommand Command
        {
            get
            {
                return _command;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Co460MechanicException class with default parameter.
        /// </summary>
        public Co460MechanicException() { }

        /// <summary>
        /// Initializes a new instance of the Co460MechanicException class with a specified error message.
        /// </summary>
        public Co460MechanicException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the Co460MechanicException class with a specified error message and inner exception.
        /// </summary>
        public Co460MechanicException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the Co460MechanicException class with
        /// a specified error number (Co460.Error) and the executed command.
        /// </summary>
        public Co460MechanicException(Co460.Error mechanicError, Co460.DeviceCommand command)
            : base(ConvertErrorNumberToString(mechanicError, command), null)
        {
            _errorCode = mechanicError;
            _command = command;
        }

        #region ISerializable Members
        protected Co460MechanicException(System.Runtime.Serialization.SerializationInfo info,
                           StreamingContext context)
            : base(info, context)
        {
            // The keys contain dotted type names and must match GetObjectData exactly. If a key is
            // missing, GetValue throws.
            _errorCode = (Co460.Error)info.GetValue("Co460.Error",
                                                                         typeof(Co460.Error));
            _command = (Co460.DeviceCommand)info.GetValue("Co460.DeviceCommand",
                                                            typeof(Co460.DeviceCommand));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           StreamingContext context)
        {
            // Checked first so a null info fails here with ArgumentNullException and not inside
            // AddValue.
            if (info == null)
                throw new ArgumentNullException("info");

            info.AddValue("Co460.Error", _errorCode);
            info.AddValue("Co460.DeviceCommand", _command);

            base.GetObjectData(info, context);
        }
        #endregion
    }
}
