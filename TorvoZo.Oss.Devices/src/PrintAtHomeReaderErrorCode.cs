/*
 * Error codes from a print-at-home reader, where zero means success.
 */
namespace TorvoZo.Oss.Devices
{
    public enum PrintAtHomeReaderErrorCode
    {

        NoError = 0,

        UnknownFrame = 1,

        InvalidFrame = 2,

        GIDUnknown = 129,

        FIDUnknown = 130,

        InvalidParameter = 131,
    }
}
