using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TorvoZo.Oss.SalesServices
{
	/// <summary>
	/// Indicates exceptional situations that can occur while working via the fiscal device interface.
	/// </summary>
	[Serializable]
	public class FiscalDeviceException : Exception
	{
		/// <summary>
		/// Gets the error code of the fiscal device exception.
		/// </summary>
		public FiscalDeviceExceptionErrorCode ErrorCode
		{
			get
			{
				return _errorCode;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TorvoZo.Oss.SalesServices.FiscalDeviceException"/> class.
		/// </summary>
		public FiscalDeviceException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TorvoZo.Oss.SalesServices.FiscalDeviceException"/> class.
		/// </summary>
		public FiscalDeviceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TorvoZo.Oss.SalesServices.FiscalDeviceException"/> class.
		/// </summary>
		public FiscalDeviceException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:TorvoZo.Oss.SalesServices.FiscalDeviceException"/> class.
		/// </summary>
		protected FiscalDeviceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The error code is read back under the same "ErrorCode" key that GetObjectData
			// writes; the two names must stay in step.
			_errorCode = (FiscalDeviceExceptionErrorCode)info.GetValue("ErrorCode", typeof(FiscalDeviceExceptionErrorCode));
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// Without this value a deserialized exception would lose its error code.
			info.AddValue("ErrorCode", _errorCode);
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Only this internal constructor sets an error code; the public ones leave it at
		/// InstanceCreationFailed, the enum value 0.
		/// </summary>
		internal FiscalDeviceException(string message, Exception innerException, FiscalDeviceExceptionErrorCode errorCode) : base(message, innerException)
		{
			_errorCode = errorCode;
		}

		#region Private members
		private FiscalDeviceExceptionErrorCode _errorCode;
		#endregion
	}
}
