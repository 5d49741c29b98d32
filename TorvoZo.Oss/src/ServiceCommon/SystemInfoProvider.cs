/*
 * Collects the two client environment strings. The operating system description comes from the
 * first Win32_OperatingSystem WMI record, and the .NET Framework version comes from a scan of the
 * NDP setup keys in the local machine registry. The WMI path swallows all errors and returns
 * whatever was read so far. The registry scan first looks for a 4.5-or-later release under v4 and
 * only then falls back to older version keys, and CheckFor45DotVersion maps the v4 release number
 * to a display name.
 */
using System;
using System.Linq;
using System.Management;
using Microsoft.Win32;

namespace TorvoZo.Oss.ServiceCommon
{
    public static class SystemInfoProvider
    {
        public static string GetDotNetVersion()
        {
            // Uses the display form from DotNetFrameworkVersion.ConvertToString, so the result is
            // a version number with an optional SP, or the release name when no version was read.
            return SystemInfoProvider.GetLatestNetFrameworkVersionFromRegistry().ConvertToString();
        }

        public static string GetOperatingSystemVersion()
        {
            var osInfo = GetOSInfo();

            // Example: Name "Windows Server", Version "10.0.17763", an empty CSDVersion,
            // BuildNumber "17763" and architecture "64-bit" give "Windows Server 10.0.17763  Build
            // 17763 (64-bit OS)" with a double space. If WMI failed, the name shows as "unknown"
            // and the other parts are empty.
            return $"{osInfo.Name ?? "unknown"} {osInfo.Version} {osInfo.CSDVersion} Build {osInfo.BuildNumber} ({osInfo.OSArchitecture} OS)";
        }

        private static OperatingSystemInfo GetOSInfo()
        {
            // Created before the query so that a filled or partly filled object is returned even
            // when WMI throws.
            var result = new OperatingSystemInfo();
            try
            {
                var managementObjects = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem").Get();
                // Only the first record is read, and if the query returns none, every field keeps
                // its default.
                var managementObject = managementObjects.OfType<ManagementObject>().FirstOrDefault();

                if (managementObject != null)
                {
                    using (managementObject)
                    {
                        // Caption is read without a null check, so a missing caption throws into
                        // the catch below and leaves every later field unset.
                        result.Name = managementObject.GetPropertyValue("Caption").ToString();
                        result.OSArchitecture = SystemInfoProvider.GetPropertyValue(managementObject.Properties["OSArchitecture"]);
                        result.Version = SystemInfoProvider.GetPropertyValue(managementObject.Properties["Version"]);
                        result.CSDVersion = SystemInfoProvider.GetPropertyValue(managementObject.Properties["CSDVersion"]);
                        result.BuildNumber = SystemInfoProvider.GetPropertyValue(managementObject.Properties["BuildNumber"]);
                        result.OSLanguage = SystemInfoProvider.GetPropertyValue(managementObject.Properties["OSLanguage"]);
                        result.OSProductSuite = SystemInfoProvider.GetPropertyValue(managementObject.Properties["OSProductSuite"]);
                        result.SerialNumber = SystemInfoProvider.GetPropertyValue(managementObject.Properties["SerialNumber"]);
                        string valueStr = SystemInfoProvider.GetPropertyValue(managementObject.Properties["InstallDate"]);
                        // An empty or malformed date string makes this conversion throw. Reading
                        // then stops at this failure, so LastBootUpTime, CurrentTimeZone and both
                        // memory values are skipped as well.
                        result.InstallDate = ManagementDateTimeConverter.ToDateTime(valueStr);
                        valueStr = SystemInfoProvider.GetPropertyValue(managementObject.Properties["LastBootUpTime"]);
                        result.LastBootUpTime = ManagementDateTimeConverter.ToDateTime(valueStr);
                        result.CurrentTimeZone = SystemInfoProvider.GetPropertyValue(managementObject.Properties["CurrentTimeZone"]);
                        // A null property value becomes 0 before conversion instead of throwing.
                        result.FreePhysicalMemory = Convert.ToUInt64(managementObject.GetPropertyValue("FreePhysicalMemory") ?? 0);
                        result.TotalVisibleMemorySize = Convert.ToUInt64(managementObject.GetPropertyValue("TotalVisibleMemorySize") ?? 0);
                    }
                }
            }
            catch (Exception)
            {
                // ignore
            }

            return result;
        }

        private static string GetPropertyValue(PropertyData data)
        {
            // Missing properties and null values map to an empty string, so these reads do not
            // throw.
            if (data == null || data.Value == null)
            {
                return String.Empty;
            }

            return data.Value.ToString();
        }

        /// <summary>
        /// Returns the first 4.5-or-later entry found under v4. Otherwise it returns the result of
        /// the older-key scan, where each later matching key overwrites the previous result, so the
        /// last key in enumeration order wins. The result is null when neither scan creates an
        /// entry.
        /// </summary>
        private static DotNetFrameworkVersion GetLatestNetFrameworkVersionFromRegistry()
        {
            DotNetFrameworkVersion netFrameworkVersion = null;
            // An empty machine name opens the local machine's hive.
            using (RegistryKey localRegistryKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, String.Empty))
            using (RegistryKey ndpKey = localRegistryKey.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                Boolean netFrameworkVersion45Found = false;
                using (RegistryKey v4 = ndpKey.OpenSubKey("v4"))
                {
                    if (v4 != null)
                    {
                        string[] subKeyNames = v4.GetSubKeyNames();
                        foreach (string suffix in subKeyNames)
                        {
                            netFrameworkVersion = new DotNetFrameworkVersion();
                            netFrameworkVersion.Suffix = suffix;

                            using (RegistryKey fullKey = v4.OpenSubKey(suffix))
                            {
                                int release = Convert.ToInt32(fullKey.GetValue("Release", 0));
                                // A subkey without a Release value is skipped, and the first
                                // subkey that has one ends the loop either way.
                                if (release != 0)
                                {
                                    netFrameworkVersion.Name = CheckFor45DotVersion(release);
                                    // A release below every known threshold ends the v4 search
                                    // without a result, so the older-key scan runs.
                                    if (netFrameworkVersion.Name == null)
                                    {
                                        break;
                                    }

                                    string version = (string)fullKey.GetValue("Version", "");
                                    if (version != "")
                                    {
                                        // A Version string that System.Version cannot parse throws
                                        // out of this method.
                                        netFrameworkVersion.Version = new Version(version);
                                    }

                                    // Here any nonzero Install value lets the service pack be
                                    // recorded, while the older-key scan below requires Install to
                                    // equal exactly 1.
                                    if (Convert.ToInt32(fullKey.GetValue("Install", 0)) != 0)
                                    {
                                        int sp = Convert.ToInt32(fullKey.GetValue("SP", 0));
                                        if (sp != 0)
                                        {
                                            netFrameworkVersion.ServicePack = sp;
                                        }
                                    }

                                    netFrameworkVersion45Found = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (netFrameworkVersion45Found)
                    return netFrameworkVersion;

                string[] versions = ndpKey.GetSubKeyNames();

                foreach (string versionKeyName in versions)
                {
                    // Every version key other than v4 is scanned, including names such as v4.0
                    // that merely start with v4.
                    if (versionKeyName.StartsWith("v") && versionKeyName != "v4")
                    {
                        netFrameworkVersion = new DotNetFrameworkVersion();

                        using (RegistryKey version = ndpKey.OpenSubKey(versionKeyName))
                        {
                            netFrameworkVersion.Name = versionKeyName;
                            string name = (string)version.GetValue("Version", "");
                            if (name != "")
                            {
                                netFrameworkVersion.Version = new Version(name);
                            }

                            int sp = Convert.ToInt32(version.GetValue("SP", 0));
                            int install = Convert.ToInt32(version.GetValue("Install", 0));
                            if (sp != 0 && install == 1)
                            {
                                netFrameworkVersion.ServicePack = sp;
                            }

                            // A key with its own Version is treated as complete. Only keys without
                            // one take Suffix, Version and service pack from their subkeys, with
                            // the last subkey overwriting earlier ones.
                            if (name != "")
                            {
                                continue;
                            }

                            foreach (string subKeyName in version.GetSubKeyNames())
                            {
                                using (RegistryKey clientProfile = version.OpenSubKey(subKeyName))
                                {
                                    netFrameworkVersion.Suffix = subKeyName;
                                    name = (string)clientProfile.GetValue("Version", "");
                                    if (name != "")
                                    {
                                        netFrameworkVersion.Version = new Version(name);
                                    }

                                    sp = Convert.ToInt32(clientProfile.GetValue("SP", 0));
                                    install = Convert.ToInt32(clientProfile.GetValue("Install", 0));
                                    if (sp != 0 && install == 1)
                                    {
                                        netFrameworkVersion.ServicePack = sp;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return netFrameworkVersion;
        }

        //https://learn.microsoft.com/en-us/dotnet/framework/migration-guide/how-to-determine-which-versions-are-installed?tabs=2x
        private static string CheckFor45DotVersion(int releaseKey)
        {
            // Thresholds are tested from highest to lowest and the first match wins: 394802 gives
            // "4.6.2", 378389 gives "4.5", and anything below 378389 gives null. Every key from
            // 461808 up yields "4.7.2 or later", so newer releases are not told apart.
            if (releaseKey >= 461814)
            {
                return "4.7.2 or later";
            }
            if (releaseKey >= 461808)
            {
                return "4.7.2 or later";
            }
            if (releaseKey >= 461310)
            {
                return "4.7.1";
            }
            if (releaseKey >= 461308)
            {
                return "4.7.1";
            }
            if (releaseKey >= 460805)
            {
                return "4.7";
            }
            if (releaseKey >= 460798)
            {
                return "4.7";
            }
            if (releaseKey >= 394806)
            {
                return "4.6.2";
            }
            if (releaseKey >= 394802)
            {
                return "4.6.2";
            }
            if (releaseKey >= 394271)
            {
                return "4.6.1";
            }
            if (releaseKey >= 394254)
            {
                return "4.6.1";
            }
            if (releaseKey >= 393297)
            {
                return "4.6";
            }
            if (releaseKey >= 393295)
            {
                return "4.6";
            }
            if (releaseKey >= 393273)
            {
                return "4.6 RC";
            }
            if (releaseKey >= 379893)
            {
                return "4.5.2";
            }
            if (releaseKey >= 378758)
            {
                return "4.5.1";
            }

            if (releaseKey >= 378675)
            {
                return "4.5.1";
            }
            if (releaseKey >= 378389)
            {
                return "4.5";
            }
            // This code should never execute. A non-null release key should mean
            // that 4.5 or later is installed.
            return null;
        }
    }
}
