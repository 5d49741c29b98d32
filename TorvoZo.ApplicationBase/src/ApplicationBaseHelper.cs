using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// File helpers of the application's libraries.
    /// </summary>
    public static class ApplicationBaseHelper
    {
        /// <summary>
        /// Creates an empty file that every user may write (the trace files are shared by all users
        /// of a cash desk). Access rules are set where the system keeps them (Windows).
        /// </summary>
        public static void CreateFileWithFullControlForEverybody(string fileName)
        {
            using (File.Create(fileName))
            {
            }
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FileSecurity security = File.GetAccessControl(fileName);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(fileName, security);
            }
        }
    }
}
