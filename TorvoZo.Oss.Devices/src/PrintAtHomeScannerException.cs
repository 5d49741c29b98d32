/*
 * Declares a scanner-specific DeviceException type that adds no members beyond its parameterless
 * constructor.
 */
namespace TorvoZo.Oss.Devices
{
    using TorvoZo.Communications;
    using TorvoZo.Common.Trace;    

    public class PrintAtHomeScannerException : DeviceException
    {
        public PrintAtHomeScannerException() 
            : base()
        {
        }
    }
}
