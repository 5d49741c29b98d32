using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Types of code verification.
    /// </summary>
    [Serializable]
    public enum CodingVerification
    {
        /// <summary>
        /// Explicit values: 0 skips verification, 1 verifies the coded data.
        /// </summary>
        NoVerify = 0,
        Verify = 1,
    }   
}
