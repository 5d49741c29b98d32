using System;

namespace TorvoZo.Oss.Devices
{
    public class ScriptPackageVersionInfo : ExtendedVersionInfo
    {
        public ScriptPackageVersionInfo()
        {
        }

        /// <summary>
        /// 6 byte prefix for the named r/w block in the devices flash file system.
        /// </summary>
        public string PackagePrefix
        {
            set;
            get;
        }

        /// <summary>
        /// Script package versions are equal to the base class firmware version.
        /// </summary>
        public Version PackageVersion
        {
            // An alias for FwVersion; it changes only through Release, Update and Revision.
            get { return FwVersion; }
        }
        
        public override string ToString()
        {
           // PackagePrefix is not part of the text, e.g. "ScriptPackageVersionInfo: 1.0.3".
           return "ScriptPackageVersionInfo: " + PackageVersion;
        }
    }
}
