/*
 * Reports an application version as text: Release 1, Update 2, Revision 3 gives
 * "ApplicationVersionInfo: 1.2.3".
 */
namespace TorvoZo.Oss.Devices
{
    public class ApplicationVersionInfo : ExtendedVersionInfo
    {
        public ApplicationVersionInfo()
        {
        }

        public override string ToString()
        {
            return "ApplicationVersionInfo: " + FwVersion;
        }
    }
}
