using System;
using System.Runtime.Serialization;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.ServiceCommon
{
	/// <summary>
	/// ServiceManagerException is an exception class specialized for WebServiceLib CS library project.
	/// </summary>
	[Serializable]
	public class ServiceManagerException : Exception
	{
		#region Fields

		/// <summary>
		/// The extended server exception details.
		/// </summary>
		private ExtendedServerExceptionDetails _extendedServerExceptionDetails;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the extended server exception details.
		/// </summary>
		/// <value>The extended server exception details.</value>
		internal ExtendedServerExceptionDetails ExtendedServerExceptionDetails
		{
		    get { return _extendedServerExceptionDetails; }
		}

		public ServerExceptionDetails ServerExceptionDetails
		{
			// Exposes the same details through the ServerExceptionDetails type; null when none
			// were given.
			get { return _extendedServerExceptionDetails; }
		}
		#endregion
		
		#region Construction and Destruction
		
		/// <summary>
		/// Constructor with no parameters.
		/// </summary>
		public ServiceManagerException() {}
		
		/// <summary>
		/// Constructor with message and server exception parameters.
		/// </summary>
		/// <param name="message">Message of the exception.</param>
		/// <param name="innerException">Inner server exception of the exception.</param>
		public ServiceManagerException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor with one parameter.
		/// </summary>
		/// <param name="message">Message of the exception.</param>
		public ServiceManagerException(string message) : base(message)
		{
		}

	    /// <summary>
	    /// Constructor with message, server exception and extended server exception details parameters.
	    /// </summary>
	    /// <param name="message">Message of the exception.</param>
	    /// <param name="innerException">Inner server exception of the exception.</param>
	    /// <param name="extendedServerExceptionDetails">Extended server exception details.</param>
	    public ServiceManagerException(string message, Exception innerException, ExtendedServerExceptionDetails extendedServerExceptionDetails) : base(message, innerException)
		{
		    // Only this constructor sets the details; the others leave them null.
		    _extendedServerExceptionDetails = extendedServerExceptionDetails;
		}
		
		/// <summary>
		/// Constructor needed for serialization 
		/// when exception propagates from a remoting server to the client.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected ServiceManagerException(SerializationInfo info, StreamingContext context) : base(info,context)
		{
			// Reads back the value written under the same key in GetObjectData. A null stored
			// there comes back as null, but a stream that lacks the key makes GetValue throw.
			_extendedServerExceptionDetails = (ExtendedServerExceptionDetails)info.GetValue("ServerExceptionDetails",typeof(ExtendedServerExceptionDetails));
		}
		#endregion

		#region Methods

		/// <summary>
		/// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> 
		/// with information about the exception.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The context.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Checked here because info is used before the base call.
			if (info == null)
				throw new ArgumentNullException("info");

			// The key must match the one read in the serialization constructor. A null value is
			// still written, so the key is present on every round trip.
			info.AddValue("ServerExceptionDetails", _extendedServerExceptionDetails);
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>The new exception with the given message.</returns>
		public object Clone(string message)
		{
			// The copy keeps the inner exception and server details; only the message is replaced.
			return new ServiceManagerException(message, InnerException, _extendedServerExceptionDetails);
		}

		#endregion
	}
}
