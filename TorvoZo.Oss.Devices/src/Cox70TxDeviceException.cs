using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// The exception that is thrown when a DeviceException occured inside a COX70 transmission operation.
	/// </summary>
	[Serializable]
	#pragma warning disable 1591
	public class Cox70TxDeviceException : DeviceException
	{
		/// <summary>
		/// Stays at the enum's zero value when an exception is built from a message only, and for
		/// those the message does not name a code.
		/// </summary>
		private Cox70TxErrorCode _cox70ErrorCode;

		/// <summary>
		/// converts an error number to string
		/// </summary>
		/// <param name="error">the error where to build the string</param> 
		/// <returns>the error string</returns>
		private static string ConvertErrorNumberToString(Cox70TxErrorCode error)
		{
			// The code is cast to Byte and printed with at least two hex digits, so 10 gives
			// "0x0A". A value with no enum name prints its number in the quotes.
			return String.Format(CultureInfo.InvariantCulture, 
								 "Cox70TxErrorCode 0x{0:X2} - '{1}'", 
								 (Byte)error, error.ToString());
		}

		/// <summary>
		/// Gibt die ErrorNumber zurück.
		/// </summary>
		public Cox70TxErrorCode Cox70TxErrorCode
		{
			get
			{
				return _cox70ErrorCode;
			}
		}
		#region constructors
		/// <summary>
		/// The exception that is thrown when a DeviceException occured inside a open supervised device Manager.
		/// </summary>
		public Cox70TxDeviceException()
		{
		}

		/// <summary>
		/// The exception that is thrown when a DeviceException occured inside a open supervised device Manager.
		/// </summary>
		/// <param name="message">The exception message.</param>
		public Cox70TxDeviceException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// The exception that is thrown when a DeviceException occured inside a open supervised device Manager.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
		public Cox70TxDeviceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// The exception that is thrown when a DeviceException occured inside a open supervised device Manager.
		/// </summary>
		public Cox70TxDeviceException(Cox70TxErrorCode errorNr)
			:base(ConvertErrorNumberToString(errorNr), null)
		{
			_cox70ErrorCode = errorNr;
		}

		/// <summary>
		/// The exception that is thrown when a DeviceException occured inside a open supervised device Manager.
		/// </summary>
		/// <param name="innerException">The inner exception.</param>
		public Cox70TxDeviceException(Cox70TxErrorCode errorNr, Exception innerException)
			:base(ConvertErrorNumberToString(errorNr), innerException)
		{
			_cox70ErrorCode = errorNr;
		}
		#endregion //constructors

		#region ISerializable Members
		/// <summary>
		/// Initializes a new instance of the <see cref="Cox70TxDeviceException"/> class.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		protected Cox70TxDeviceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The key must match the one written in GetObjectData; if either is renamed,
			// deserializing throws because the value cannot be found.
			_cox70ErrorCode = (Cox70TxErrorCode)info.GetValue("Cox70TxErrorCode", typeof(Cox70TxErrorCode));
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"/> with information about the exception
		/// </summary>
		/// <param name="info">serialization info</param>
		/// <param name="context">streaming context</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Checked first so a null info fails with the parameter name instead of inside
			// AddValue.
			if (info == null) 
				throw new ArgumentNullException("info");

			// Written under the same key the serialization constructor reads back.
			info.AddValue("Cox70TxErrorCode", _cox70ErrorCode);

			// at last call base...
			base.GetObjectData(info, context);
		}
		#endregion //ISerializable Members
	}
	#pragma warning restore 1591
}
