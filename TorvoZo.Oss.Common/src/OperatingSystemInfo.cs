/*
 * Carries operating system details as settable properties; SystemInfoProvider.GetOSInfo fills it
 * from the first Win32_OperatingSystem WMI object, keeping text values as strings, install and
 * boot times as DateTime and memory figures as unsigned 64-bit numbers.
 */
using System;

namespace TorvoZo.Oss.Common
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
        public UInt64 FreePhysicalMemory { get; set; }
        public UInt64 TotalVisibleMemorySize { get; set; }
    }
}
