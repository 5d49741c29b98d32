/*
 * Declares a serializable exception type with the four standard Exception constructors, so it can
 * carry a message and an inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
    [Serializable()]
    public class ObjectLockerException : Exception
    {
        #region Constructors
        public ObjectLockerException() : base()
        {}

        public ObjectLockerException( string message ) : base( message )
        {}

        public ObjectLockerException( string message, Exception innerException ) : base( message, innerException )
        {}
        #endregion

        #region Serializer constructor
        /// <summary>
        /// Called by the runtime when an instance is deserialized.
        /// </summary>
        protected ObjectLockerException( SerializationInfo info, StreamingContext context ) : base( info, context )
        {}
        #endregion

    }
}
