using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Represents the exceptions that are thrown during the execution of a Ski Service using ServiceManager clients.
	/// </summary>
	[Serializable]
	public class ServiceManagerException : Exception
	{
		/// <summary>
		/// Both fields stay at their defaults unless the internal constructor or deserialization
		/// sets them.
		/// </summary>
		private ServiceErrorCode _errorCode;
		private ExtendedServerExceptionDetails _extendedServerExceptionDetails;

		/// <summary>
		/// Gets the <see cref="ServiceErrorCode"/> of the online shop error.
		/// </summary>
		public ServiceErrorCode ErrorCode
		{
			get
			{
				return _errorCode;
			}
		}

		/// <summary>
		/// Gets an instance of <see cref="ExtendedServerExceptionDetails"/> which contains
		/// additional exception details.
		/// </summary>
		internal ExtendedServerExceptionDetails ExtendedServerExceptionDetails
		{
			get
			{
				return _extendedServerExceptionDetails;
			}
		}

		/// <summary>
		/// Gets the exception details recieved from the corresponding Dta313 service.
		/// </summary>
		public ServerExceptionDetails ServerExceptionDetails
		{
			// Exposes the same object as ExtendedServerExceptionDetails through its public base
			// type.
			get
			{
				return _extendedServerExceptionDetails;
			}
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceManagerException"/> class.
		/// </summary>
		public ServiceManagerException()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceManagerException"/> class with a specified error message and a reference to the inner exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">he exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
		public ServiceManagerException( string message, Exception innerException )
			: base( message, innerException )
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceManagerException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">The error message that explains the exception.</param>
		public ServiceManagerException( string message )
			: base( message )
		{

		}

		/// <summary>
		/// Creates a new instance of the <see cref="ServiceManagerException"/> class.
		/// </summary>
		/// <param name="message">The message of the exception</param>
		/// <param name="innerException">The inner exception of this instance.</param>
		/// <param name="extendedServerExceptionDetails">Further detailed information about the source of the exception.</param>
		/// <param name="errorCode">A specific error code defining the source of the exception.</param>
		internal ServiceManagerException( string message, Exception innerException, ExtendedServerExceptionDetails extendedServerExceptionDetails, ServiceErrorCode errorCode )
			: base( message, innerException )
		{
			_extendedServerExceptionDetails = extendedServerExceptionDetails;
			_errorCode = errorCode;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceManagerException"/> class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected ServiceManagerException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// The keys read here must match the ones written in GetObjectData, otherwise
			// deserialization throws.
			_errorCode = ( ServiceErrorCode )info.GetValue( "ErrorCode", typeof( ServiceErrorCode ) );
			_extendedServerExceptionDetails = ( ExtendedServerExceptionDetails )info.GetValue( "ServerExceptionDetails", typeof( ExtendedServerExceptionDetails ) );
		}

		/// <summary>
		/// When overridden in a derived class, sets the <see cref="SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
		override
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( info == null )
			{
				throw new ArgumentNullException( "info" );
			}

			info.AddValue( "ErrorCode", _errorCode );
			info.AddValue( "ServerExceptionDetails", _extendedServerExceptionDetails );

			// Base data is added after the custom values; the order does not affect reading since
			// values are looked up by key.
			base.GetObjectData( info, context );
		}

		/// <summary>
		/// Creates a new exception instance which is equal to the current one.
		/// In this specific exception, <paramref name="message"/> will overwrite the message of this instance.
		/// </summary>
		/// <param name="message">The message of the returned exception.</param>
		/// <returns>A new exception instance which is equal to the current one.</returns>
		public object Clone( string message )
		{
			// The clone keeps the inner exception, error code and server details, with the new
			// message.
			if ( InnerException != null )
			{
				return new ServiceManagerException( message, InnerException, _extendedServerExceptionDetails, _errorCode );
			}
			else
			{
				return new ServiceManagerException( message, null, _extendedServerExceptionDetails, _errorCode );
			}
		}
	}
}
