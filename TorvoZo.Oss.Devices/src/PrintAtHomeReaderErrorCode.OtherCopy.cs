/*
 * Error codes: NoError through InvalidFrame are 0 to 2, and the rest are 129 to 131.
 */
namespace TorvoZo.Oss.Devices
{
  public enum PrintAtHomeReaderErrorCode
  {
    NoError = 0,
    UnknownFrame,
    InvalidFrame,
    GIDUnknown = 129,
    FIDUnknown,
    InvalidParameter
  }
}
