using Microsoft.Win32;

namespace GBasicCS
{
    /// <summary>
    /// Where the suite is installed on this machine.
    /// </summary>
    public static class GG7
    {
        /// <summary>
        /// The registry key of the installation (under HKEY_LOCAL_MACHINE).
        /// </summary>
        public const string RegistryKey = @"Software\IXNOREL\G7";

        /// <summary>
        /// The local folder of the installation (value "LocalPath" of the key), or an empty
        /// string when it is not set; GTrace then uses c:\ixnorel7.
        /// </summary>
        public static string GetGLocalPath()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKey, false))
                {
                    object value = key == null ? null : key.GetValue("LocalPath");
                    return value == null ? string.Empty : value.ToString();
                }
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }
    }
}
