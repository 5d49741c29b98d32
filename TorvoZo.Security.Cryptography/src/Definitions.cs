namespace TorvoZo.Security.Cryptography;
using System;
using System.Security.Cryptography;
using System.Text;

internal sealed class Definitions
{
    /// <summary>
    /// Changing either mask changes every derived key, so earlier ciphertext no longer decrypts.
    /// </summary>
    internal static readonly byte[] ConfigMask = Encoding.UTF8.GetBytes("CONFIG_MASK_PLACEHOLDER");

    internal static readonly byte[] DeviceMask = Encoding.UTF8.GetBytes("DEVICE_MASK_PLACEHOLDER");

    // Normally you don't need to change the Version value
    //
    internal static readonly int Version = 1;
}
