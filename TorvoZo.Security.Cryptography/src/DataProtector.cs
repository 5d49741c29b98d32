namespace TorvoZo.Security.Cryptography;

using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// DataProtector: Data encryption and decryption in .NET Core using the Windows data protection
/// API with machine scope and additional entropy.
/// </summary>
public sealed class DataProtector
{
    private static readonly byte[] _settingsMask = Encoding.UTF8.GetBytes("SETTINGS_MASK_PLACEHOLDER");

    /// <summary>
    /// Machine scope lets any account on the same machine unprotect, and ciphertext fails to
    /// unprotect on other machines.
    /// </summary>
    public static string Encrypt(string data) => Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(data), _settingsMask, DataProtectionScope.LocalMachine));

    /// <summary>
    /// The entropy must match the bytes used at protect time, or Unprotect throws.
    /// </summary>
    public static string Decrypt(string data) => Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(data), _settingsMask, DataProtectionScope.LocalMachine));
}
