/*
 * Holds the login details a device uses on top of the shared server settings it inherits: tenant,
 * working client, user name and password. All four are fixed by the constructor and exposed
 * read-only, each capped at 256 characters.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    public class AutonomousSalesDeviceConnectionData : DeviceConnectionData
    {
        // fields ----------------------------------------------------------
        private string _tenantName;
        private string _workingClientName;
        private string _userName;
        private string _password;
        // properties ------------------------------------------------------
        public string TenantName
        {
            get { return _tenantName; }
        }

        public string WorkingClientName
        {
            get { return _workingClientName; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string Password
        {
            get { return _password; }
        }

        // constructors ----------------------------------------------------
        public AutonomousSalesDeviceConnectionData(string tenantName, string workingClientName, string userName, string password)
        {
            // Each argument is checked just before its field is set. A 257-character password
            // throws after the first three fields are stored, but the half-built instance never
            // reaches the caller. A null argument fails at the Length read with a
            // NullReferenceException.
            if (tenantName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("tenantName", "Length must not exceed 256 characters.");
            }
            _tenantName = tenantName;
            if (workingClientName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("workingClientName", "Length must not exceed 256 characters.");
            }
            _workingClientName = workingClientName;
            if (userName.Length > 256)
            {
                throw new ArgumentOutOfRangeException("userName", "Length must not exceed 256 characters.");
            }
            _userName = userName;
            if (password.Length > 256)
            {
                throw new ArgumentOutOfRangeException("password", "Length must not exceed 256 characters.");
            }
            _password = password;
        }
    }
}
