namespace TorvoZo.Oss.Devices
{
    public class FirmwareFileVersionInfo : ExtendedVersionInfo
    {
        public FirmwareFileVersionInfo()
        {
        }
        
        /// <summary>
        /// Stored only; neither ToString nor the version uses it.
        /// </summary>
        public string FileExtension
        {
            get;
            set;
        }

        public override string ToString()
        {
            return "FirmwareFileVersionInfo: " + FwVersion;
        }
    }
}
