using System;

namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    /// <summary>
    /// Ausnahmebehandlung für die FiscalDeviceFacade-Klasse
    /// </summary>
    [Serializable()]
    public class FiscalDeviceException : Exception
    {
        #region members

        private FiscalDeviceExceptionErrorCode _errorCode;

        #endregion

        #region properties

        /// <summary>
        /// Only the internal constructor and deserialization set this. The public constructors
        /// leave it at the enum's default value.
        /// </summary>
        public FiscalDeviceExceptionErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceException"/> class.
        /// </summary>
        public FiscalDeviceException()
            : base()
        { }

        public FiscalDeviceException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceException"/> class.
        /// </summary>
        /// <param name="message">Die Informationen.</param>
        public FiscalDeviceException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceException"/> class.
        /// </summary>
        /// <param name="info">Das Serialisierungsobjekt, das die serialisierten Objektdaten 
        /// mit den Ausnahmendaten enthält.</param>
        /// <param name="context">Die Kontextinformationen über die Quelle oder das Ziel.</param>
        protected FiscalDeviceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The "ErrorCode" key must match the one written in GetObjectData, or GetValue throws
            // when the exception is deserialized.
            _errorCode = (FiscalDeviceExceptionErrorCode)info.GetValue("ErrorCode", typeof(FiscalDeviceExceptionErrorCode));
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // The error code is stored next to the base exception data so the serialization
            // constructor can restore it.
            info.AddValue("ErrorCode", _errorCode);
            base.GetObjectData(info, context);
        }

        #endregion

        #region internal methods

        /// <summary>
        /// This is the only constructor that takes an error code, so only code in this assembly can
        /// raise the exception with a specific code.
        /// </summary>
        internal FiscalDeviceException(string message, Exception innerException, FiscalDeviceExceptionErrorCode errorCode)
            : base(message, innerException)
        {
            _errorCode = errorCode;
        }

        #endregion
    }
}
