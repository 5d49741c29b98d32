/*
 * Defines an aggregate exception for sales service failures that carries a SalesServiceErrorCode
 * and optional extended server error details alongside one or many inner exceptions. The
 * constructors fill the two extra fields. Those without an error code leave it at the enum's
 * default value, and those without details leave the details null. GetObjectData writes both
 * fields under fixed keys, and the protected serialization constructor reads them back under the
 * same keys, so the two methods must be changed together.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.SalesServices
{

    #region SalesServiceManagerException
    
    [Serializable]
    public class SalesServiceManagerException : AggregateException
    {
        #region public members
        /// <summary>
        /// Set only by the constructors that take an error code; every other constructor leaves the
        /// default enum value here.
        /// </summary>
        private SalesServiceErrorCode _errorCode;
        public SalesServiceErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        private ExtendedServerExceptionDetails _extendedServerExceptionDetails;


        /// <summary>
        /// Returns the same field as ServerExceptionDetails below: this internal view keeps the
        /// extended type, while the public one exposes it only as ServerExceptionDetails.
        /// </summary>
        internal ExtendedServerExceptionDetails ExtendedServerExceptionDetails
        {
            get { return _extendedServerExceptionDetails; }
        }

        public ServerExceptionDetails ServerExceptionDetails
        {
            get { return _extendedServerExceptionDetails; }
        }

        #endregion

        #region Constructors

        public SalesServiceManagerException()
        {
        }

        public SalesServiceManagerException( string message, Exception innerException)
            : base( message, innerException )
        {
        }

        public SalesServiceManagerException( string message )
            : base( message )
        {
        }

        public SalesServiceManagerException( IEnumerable<Exception> innerExceptions )
            : base( innerExceptions )
        {
        }

        public SalesServiceManagerException( string message, IEnumerable<Exception> innerExceptions)
            : base( message, innerExceptions )
        {
        }

        public SalesServiceManagerException( params Exception[] innerExceptions )
            : base( innerExceptions )
        {
        }

        public SalesServiceManagerException( string message, params Exception[] innerExceptions )
            : base( message, innerExceptions )
        {
        }

        /// <summary>
        /// Builds an exception with no inner exceptions, so the details stay null.
        /// </summary>
        public SalesServiceManagerException( string message, SalesServiceErrorCode errorCode )
            : base( message )
        {
            _errorCode = errorCode;
        }

        public SalesServiceManagerException( string message, Exception innerException, SalesServiceErrorCode errorCode )
            : base( message, innerException )
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// The only constructors that set the details are this one and the next, and each also sets
        /// the error code.
        /// </summary>
        public SalesServiceManagerException( string message, Exception innerException, ExtendedServerExceptionDetails extendedServerExceptionDetails, SalesServiceErrorCode errorCode )
            : base( message, innerException )
        {
            _extendedServerExceptionDetails = extendedServerExceptionDetails;
            _errorCode = errorCode;
        }

        public SalesServiceManagerException( string message, IEnumerable<Exception> innerExceptions, ExtendedServerExceptionDetails extendedServerExceptionDetails, SalesServiceErrorCode errorCode )
            : base( message, innerExceptions )
        {
            _extendedServerExceptionDetails = extendedServerExceptionDetails;
            _errorCode = errorCode;
        }

        /// <summary>
        /// Restores the fields written by GetObjectData. GetValue throws if either key is absent
        /// from the serialized data.
        /// </summary>
        protected SalesServiceManagerException( SerializationInfo info,
                                    StreamingContext context )
            : base( info, context )
        {
            _errorCode = (SalesServiceErrorCode) info.GetValue( "ErrorCode", typeof( SalesServiceErrorCode ) );
            _extendedServerExceptionDetails = (ExtendedServerExceptionDetails) info.GetValue( "ServerExceptionDetails", typeof( ExtendedServerExceptionDetails ) );
        }

        #endregion

        #region Serialization

        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Checked before any AddValue call, so a null info fails with an ArgumentNullException
            // that names the parameter.
            if (info == null)
                throw new ArgumentNullException( "info" );

            info.AddValue( "ErrorCode", _errorCode );
            info.AddValue( "ServerExceptionDetails", _extendedServerExceptionDetails );

            // Called after the custom fields are added, so the base AggregateException adds its
            // own state to the same info.
            base.GetObjectData( info, context );
        }

        #endregion

    }

    #endregion
}
