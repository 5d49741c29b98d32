/*
 * Exception for Bll4 device failures that carries a Bll4ErrorCode next to the message.
 * Constructors that take a code build the message from it and store it, while the others leave the
 * code at NoError. The code survives serialization because GetObjectData writes it under the key
 * "Bll4ErrorCode" and the protected constructor reads that same key back, so the two key strings
 * must stay equal.
 */
using System;
using System.Globalization;
namespace TorvoZo.Oss.Devices
{

    [Serializable()]
    public class Bll4DeviceException: DeviceException
    {
        Bll4ErrorCode _bll4ErrorCode = Bll4ErrorCode.NoError;
        static string ConvertErrorNumberToString(Bll4ErrorCode error)
        {
            // Formats the code's byte value as at least two hex digits and then the enum name,
            // e.g. a code with value 10 gives "Bll4ErrorCode 0x0A - 'Name'"; the invariant culture
            // keeps the text the same on every machine.
            string rc = string.Format(CultureInfo.InvariantCulture, "Bll4ErrorCode 0x{0:X2} - '{1}'",
                                (byte)error, error.ToString());
            return rc;
        }
        public Bll4ErrorCode Bll4ErrorCode
        {
            get
            {
                return _bll4ErrorCode;
            }
        }
        public Bll4DeviceException()
        {
        }
        public Bll4DeviceException(string message): base(message)
        {
        }
        public Bll4DeviceException(string message, Exception innerException)
                    : base(message, innerException)
        {
        }
        public Bll4DeviceException(Bll4ErrorCode errorCode): base(ConvertErrorNumberToString(errorCode), null)
        {
            _bll4ErrorCode = errorCode;
        }
        public Bll4DeviceException(Bll4ErrorCode errorCode, Exception innerExc)
            : base(ConvertErrorNumberToString(errorCode), innerExc)
        {
            _bll4ErrorCode = errorCode;
        }
        protected Bll4DeviceException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            if( info == null )
            {
                throw new ArgumentNullException("info");
            }
            // GetValue throws if the key is absent, so the data must have been written by this
            // class's GetObjectData.
            _bll4ErrorCode = (Bll4ErrorCode)info.GetValue("Bll4ErrorCode", typeof(Bll4ErrorCode));
        }
        [System.Security.Permissions.SecurityPermission(
        System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            if( info == null )
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("Bll4ErrorCode", _bll4ErrorCode);
            base.GetObjectData(info, context);
        }
    }
        
}
