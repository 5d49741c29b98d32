namespace TorvoZo.Oss.Devices
{
    public class BootloaderVersionInfo : ExtendedVersionInfo
    {
        public BootloaderVersionInfo()
        {
        }

        /// <summary>
        /// Only the firmware version is shown, e.g. "BootloaderVersionInfo: 2.1.5".
        /// </summary>
        public override string ToString()
        {
            return "BootloaderVersionInfo: " + FwVersion;
        }
    }
}
