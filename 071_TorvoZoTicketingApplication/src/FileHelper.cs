using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// File helpers of the ticketing interfaces.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Creates an empty file that every user may write (the catalog file is shared by all users of the
        /// cash desk). Access rules are set where the system keeps them (Windows).
        /// </summary>
        /// <param name="fileName">The file name.</param>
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
