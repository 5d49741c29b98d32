/*
 * Exception for reader errors that carries a PrintAtHomeReaderErrorCode. The constructors that
 * take a code store it and build the message from it with ConvertErrorNumberToString, while the
 * message-only constructors leave the code at its default value. The code survives serialization:
 * GetObjectData writes it and the serialization constructor reads it back under the same key.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using TorvoZo.Oss.Common;
using System.Globalization;

namespace TorvoZo.Oss.Devices {

  [Serializable]
  public class PrintAtHomeReaderDeviceException : DeviceException {
    private PrintAtHomeReaderErrorCode _errorCode;

    public static string ConvertErrorNumberToString(PrintAtHomeReaderErrorCode error) {

      // Invariant culture keeps the hex text the same on every machine; e.g. a code with value 5
      // named X gives "PrintAtHomeReaderErrorCode 0x05 - 'X'".
      string errorNumber = String.Format(CultureInfo.InvariantCulture.NumberFormat, "PrintAtHomeReaderErrorCode 0x{0:X2} - '{1}'", (byte)error, error.ToString());

      return errorNumber;
    }

    public PrintAtHomeReaderErrorCode PrintAtHomeReaderErrorCode {
      get { return _errorCode; }
    }

    public PrintAtHomeReaderDeviceException() {
    }

    public PrintAtHomeReaderDeviceException(string message)
      : base(message) {
    }

    public PrintAtHomeReaderDeviceException(string message, Exception innerException)
      : base(message, innerException) {
    }

    public PrintAtHomeReaderDeviceException(PrintAtHomeReaderErrorCode errorCode)
      : base(ConvertErrorNumberToString(errorCode), null) {
      _errorCode = errorCode;
    }

    public PrintAtHomeReaderDeviceException(PrintAtHomeReaderErrorCode errorCode, Exception innerExc)
      : base(ConvertErrorNumberToString(errorCode), innerExc) {
      _errorCode = errorCode;
    }

    protected PrintAtHomeReaderDeviceException(SerializationInfo info, StreamingContext context)
      : base(info, context) {
      if (info == null) {
        throw new ArgumentNullException("info");
      }
      this._errorCode = (PrintAtHomeReaderErrorCode)info.GetValue("PrintAtHomeReaderErrorCode", typeof(PrintAtHomeReaderErrorCode));
    }

    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      if (info == null) {
        throw new ArgumentNullException("info");
      }
      // This key must match the one read in the serialization constructor; renaming either one
      // breaks deserializing.
      info.AddValue("PrintAtHomeReaderErrorCode", _errorCode);
      base.GetObjectData(info, context);
    }
  }
}
