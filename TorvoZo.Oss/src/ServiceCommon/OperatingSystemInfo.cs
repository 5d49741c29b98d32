/*
 * Plain data holder for one Win32_OperatingSystem record that SystemInfoProvider fills in. Missing
 * properties become empty strings, and later fields keep their defaults if reading stops partway
 * through.
 */
using System;

namespace TorvoZo.Oss.ServiceCommon
{
    public class OperatingSystemInfo
    {
        public string Name { get; set; }
        public string OSArchitecture { get; set; }
        public string Version { get; set; }
        public string CSDVersion { get; set; }
        public string OSLanguage { get; set; }
        public string OSProductSuite { get; set; }
        public string SerialNumber { get; set; }
        public string BuildNumber { get; set; }
        public DateTime InstallDate { get; set; }
        public DateTime LastBootUpTime { get; set; }
        public string CurrentTimeZone { get; set; }
        public ulong FreePhysicalMemory { get; set; }
        public ulong TotalVisibleMemorySize { get; set; }
    }
}
