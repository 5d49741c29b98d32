using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Exception that is thrown if a key detector device related exception is generated.
  /// </summary>
	[Serializable]
	public class KeyDetectorDuoDeviceException : DeviceException
	{
    /// <summary>
    /// A device exception codes.
    /// </summary>
    KeyDetectorDuoErrorCode _keyDetectorErrorCode = KeyDetectorDuoErrorCode.NoError;

    /// <summary>
    /// Converts a device error number into a formatted string.
    /// </summary>
    /// <param name="error">The error number.</param>
    /// <returns>The converted string.</returns>
    public static string ConvertErrorNumberToString(KeyDetectorDuoErrorCode error)
    {
      // Invariant culture keeps the text the same on every locale; the cast to byte prints the
      // code as two hex digits, and values above 0xFF are truncated.
      return string.Format(CultureInfo.InvariantCulture,
        "KeyDetectorErrorCode 0x{0:X2} - '{1}'", (byte)error, error.ToString());
    }

    /// <summary>
    /// Gets the error number of this exception.
    /// </summary>
    public KeyDetectorDuoErrorCode KeyDetectorDuoErrorCode
		{
      // NoError unless a constructor taking an error code was used.
      get { return _keyDetectorErrorCode; }
		}

    /// <summary>
    /// Initializes a new instance of the KeyDetectorDuoDeviceException class.
    /// </summary>
    public KeyDetectorDuoDeviceException()
		{
		}

    /// <summary>
    /// Initializes a new instance of the KeyDetectorDuoDeviceException class.
    /// </summary>
    public KeyDetectorDuoDeviceException(string message)
      : base(message)
		{
		}

    /// <summary>
    /// Initializes a new instance of the KeyDetectorDuoDeviceException class.
    /// </summary>
    public KeyDetectorDuoDeviceException(string message, Exception innerException)
      : base(message, innerException)
		{
		}

    /// <summary>
    /// Initializes a new instance of the KeyDetectorDuoDeviceException class.
    /// </summary>
    public KeyDetectorDuoDeviceException(KeyDetectorDuoErrorCode errorCode)
      : base(ConvertErrorNumberToString(errorCode), null)
    {
      // The message is built from the same code before this assignment, so the text and the
      // property always agree.
      _keyDetectorErrorCode = errorCode;
    }

    /// <summary>
    /// Initializes a new instance of the KeyDetectorDuoDeviceException class.
    /// </summary>
    public KeyDetectorDuoDeviceException(KeyDetectorDuoErrorCode errorCode, Exception innerExc)
      : base(ConvertErrorNumberToString(errorCode), innerExc)
    {
      _keyDetectorErrorCode = errorCode;
    }

    /// <summary>
    /// Constructor for deserialization.
    /// </summary>
    /// <param name="info">The deserialization info.</param>
    /// <param name="context">The stream context.</param>
    protected KeyDetectorDuoDeviceException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // The key must match the one written in GetObjectData, or deserialization fails to find the
      // value.
      _keyDetectorErrorCode = (KeyDetectorDuoErrorCode) info.GetValue(
        "KeyDetectorDuoErrorCode", typeof(KeyDetectorDuoErrorCode));
    }

    /// <summary>
    /// Stores the error code in the serialization info.
    /// </summary>
    /// <param name="info">Represents the object being serialized.</param>
    /// <param name="context">Describes the source and destination of the serialized stream.</param>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Checked first so no value is added to a missing info object.
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // Added before the base call; the name is the key the deserializing constructor reads back.
      info.AddValue("KeyDetectorDuoErrorCode", _keyDetectorErrorCode);

      base.GetObjectData(info, context);
    }
  }
}
