/*
 * Collects client environment strings: the installed .NET Framework version from the local machine
 * registry and an operating system description through WMI. GetDotNetVersion takes one
 * DotNetFrameworkVersion from GetLatestNetFrameworkVersionFromRegistry, which checks the v4
 * subkeys first, maps their Release value to a name with CheckFor45DotVersion, and otherwise falls
 * back to the older v-prefixed keys. GetOperatingSystemVersion formats the OperatingSystemInfo
 * that GetOSInfo fills from the first Win32_OperatingSystem object, with GetPropertyValue turning
 * missing values into empty strings. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Management;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Provides methods for returning system information
	/// </summary>
	public static class SystemInfoProvider
	{
		/// <summary>
		/// Returns the version of the .NET framework
		/// </summary>
		public static string GetDotNetVersion()
		{
			// ConvertToString prefers the numeric Version over Name, so a v4 key with a Version
			// value yields that number rather than a name such as "4.7.2 or later".
			return GetLatestNetFrameworkVersionFromRegistry().ConvertToString();
		}

		/// <summary>
		/// Returns the version of the operating system
		/// </summary>
		public static string GetOperatingSystemVersion()
		{
			OperatingSystemInfo osInfo = GetOSInfo();
			// A missing name prints as "unknown", while other missing parts print empty, leaving
			// double spaces such as "Name 6.1  Build 7601 (64-bit OS)".
			return string.Format( "{0} {1} {2} Build {3} ({4} OS)", osInfo.Name ?? "unknown", osInfo.Version, osInfo.CSDVersion, osInfo.BuildNumber, osInfo.OSArchitecture );
		}

		/// <summary>
		/// Returns information about the windows operating system
		/// </summary>
		private static OperatingSystemInfo GetOSInfo()
		{
			var osInfo = new OperatingSystemInfo();
			// Any failure while reading is swallowed, so the caller gets an instance whose fields
			// up to the failing one are filled and the rest keep defaults.
			try
			{
				// All Information available here: http://msdn.microsoft.com/en-us/library/Aa394239
				var mos = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
				// Only the first object returned by the query is read; with none, every field
				// keeps its default.
				ManagementObject mbos = mos.Get().OfType<ManagementObject>().FirstOrDefault();
				if (mbos != null)
				{
					using (mbos)
					{
						osInfo.Name = mbos.GetPropertyValue("Caption").ToString();
						osInfo.OSArchitecture = GetPropertyValue(mbos.Properties["OSArchitecture"]);
						osInfo.Version = GetPropertyValue(mbos.Properties["Version"]);
						osInfo.CSDVersion = GetPropertyValue(mbos.Properties["CSDVersion"]);
						osInfo.BuildNumber = GetPropertyValue(mbos.Properties["BuildNumber"]);
						osInfo.OSLanguage = GetPropertyValue(mbos.Properties["OSLanguage"]);
						osInfo.OSProductSuite = GetPropertyValue(mbos.Properties["OSProductSuite"]);
						osInfo.SerialNumber = GetPropertyValue(mbos.Properties["SerialNumber"]);

						var install = GetPropertyValue(mbos.Properties["InstallDate"]);
						osInfo.InstallDate = ManagementDateTimeConverter.ToDateTime(install);

						var bootup = GetPropertyValue(mbos.Properties["LastBootUpTime"]);
						osInfo.LastBootUpTime = ManagementDateTimeConverter.ToDateTime(bootup);
						osInfo.CurrentTimeZone = GetPropertyValue(mbos.Properties["CurrentTimeZone"]);
						// A null memory value becomes 0 instead of throwing in the conversion.
						osInfo.FreePhysicalMemory = Convert.ToUInt64(mbos.GetPropertyValue("FreePhysicalMemory") ?? 0);
						osInfo.TotalVisibleMemorySize = Convert.ToUInt64(mbos.GetPropertyValue("TotalVisibleMemorySize") ?? 0);
					}
				}
			}
			catch (Exception)
			{
			}

			return osInfo;
		}

		private static string GetPropertyValue(PropertyData data)
		{
			// Both a missing property and a property with no value give an empty string, which
			// callers treat as unknown.
			if (data == null || data.Value == null)
			{
				return string.Empty;
			}

			return data.Value.ToString();
		}

		/// <summary>
		/// Gets the last version by querying the <i>SOFTWARE\Microsoft\NET Framework Setup\NDP\</i> registry hive
		/// </summary>
		/// <remarks>
		/// Taken from Microsoft .Net Framework installer and MSDN article <seealso cref="http://msdn.microsoft.com/en-us/library/hh925568.aspx"/>
		/// </remarks>
		private static DotNetFrameworkVersion GetLatestNetFrameworkVersionFromRegistry()
		{
			using (var ndpKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
			{
				// Version 4 keys going from top to bottom
				DotNetFrameworkVersion dotNetFramWork = null;
				bool isDotNet4Present = false;
				// v4 subkeys are visited in registry enumeration order; a subkey with no Release
				// value is skipped, and the first one with a nonzero Release decides the result.
				using (var dotnetVersionKey = ndpKey.OpenSubKey("v4"))
				{
				    if (dotnetVersionKey != null)
				    {
				        foreach (var k in dotnetVersionKey.GetSubKeyNames())
				        {
				            dotNetFramWork = new DotNetFrameworkVersion();
				            dotNetFramWork.Suffix = k;
				            using (var key = dotnetVersionKey.OpenSubKey(k))
				            {
				                var releaseKey = Convert.ToInt32(key.GetValue("Release", 0));
				                if (releaseKey != 0)
				                {
				                    dotNetFramWork.Name = CheckFor45DotVersion(releaseKey);
				                    // A Release value below every threshold gives a null name,
				                    // which ends the v4 scan without marking .NET 4 as present, so
				                    // the older keys are scanned next.
				                    if (dotNetFramWork.Name == null)
				                    {
				                        break;
				                    }
				                    var version = (string)key.GetValue("Version", "");
				                    if (version != "")
				                    {
				                        dotNetFramWork.Version = new Version(version);
				                    }

				                    // In this branch the service pack is taken whenever Install is
				                    // nonzero, whereas the older keys below require Install to
				                    // equal 1.
				                    if (Convert.ToInt32(key.GetValue("Install", 0)) != 0)
				                    {
				                        var sP = Convert.ToInt32(key.GetValue("SP", 0));
				                        if (sP != 0)
				                        {
				                            dotNetFramWork.ServicePack = sP;
				                        }
				                    }

				                    // If .NET Framework 4.5 is present then stop
				                    // Otherwise look for previous version
				                    isDotNet4Present = true;
				                    break;
				                }
				            }
				        }
				    }
				}

                // The first v4 subkey with a usable Release value ends the search; the older keys
                // are read only when none was found.
                if (isDotNet4Present) return dotNetFramWork;

                foreach (var versionKeyName in ndpKey.GetSubKeyNames())
				{
					// Every key that starts with "v" except exactly "v4" is read, and a fresh
					// object is made for each, so the last such key in enumeration order is the
					// one returned.
					if (!versionKeyName.StartsWith("v") || versionKeyName == "v4") continue;

					dotNetFramWork = new DotNetFrameworkVersion();
					using (var versionKey = ndpKey.OpenSubKey(versionKeyName))
					{
						dotNetFramWork.Name = versionKeyName;

					    // get .NET Framework version 
					    var version = (string)versionKey.GetValue("Version", "");
						if (version != "")
						{
							dotNetFramWork.Version = new Version(version);
						}

						// get Service Pack value
						var sP = Convert.ToInt32(versionKey.GetValue("SP", 0));
						var install = Convert.ToInt32(versionKey.GetValue("Install", 0));
						if (sP != 0 && install == 1)
						{
							dotNetFramWork.ServicePack = sP;
						}

					    // if version is empty look at subkeys for version information
					    if (version != "") continue;

					    // Each subkey overwrites Suffix, and also Version and ServicePack when it
					    // has them, so the last subkey with a value wins.
					    foreach (var versionSubKeyName in versionKey.GetSubKeyNames())
					    {
					        using (var subKey = versionKey.OpenSubKey(versionSubKeyName))
					        {
					            dotNetFramWork.Suffix = versionSubKeyName;
					            version = (string)subKey.GetValue("Version", "");
					            if (version != "")
					            {
					                dotNetFramWork.Version = new Version(version);
					            }

					            sP = Convert.ToInt32(subKey.GetValue("SP", 0));
					            install = Convert.ToInt32(subKey.GetValue("Install", 0));
					            if (sP != 0 && install == 1)
					            {
					                dotNetFramWork.ServicePack = sP;
					            }
					        }
					    }
					}
				}

				// With no older key to read, the object left from the v4 scan, or null when
				// nothing was assigned, is returned.
				return dotNetFramWork;
			}
		}

		// Checking the version using >= will enable forward compatibility.  
		private static string CheckFor45DotVersion(int releaseKey)
		{
			// Thresholds are checked from highest to lowest, so a Release value gets the name of
			// the highest threshold it reaches; for example 394802 returns "4.6.2".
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

			// Values below 378389 have no name, which sends the caller back to the older registry
			// keys.
			return null;
		}
	}
}
