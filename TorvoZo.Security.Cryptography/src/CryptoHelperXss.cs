/*
 * Encrypts and decrypts UTF-8 text with AES-128 in CBC mode with PKCS7 padding, and carries the
 * ciphertext as Base64. Both directions build a password from the config mask followed by the
 * byte-reversed device mask. That password is stretched with PBKDF2 over the caller's salt into a
 * 16-byte key, and the caller's IV is used, so decryption needs the same salt and IV.
 */
namespace TorvoZo.Security.Cryptography;

using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// CryptoHelperXss: A cryptography helper class utilizing the AES (Advanced Encryption Standard) 
/// encryption algorithm for encrypting and decrypting sensitive data using a mask-derived key.
///
/// Cipher mode: CBC - Cipher Block Chaining
/// </summary>

public sealed class CryptoHelperXss
{
    public static int Version
    {
        get { return Definitions.Version; }
    }

    public static string Decrypt(string encryptedText, byte[] salt, byte[] iv)
    {
        // An empty string is rejected here too, not only null.
        if (string.IsNullOrEmpty(encryptedText)) throw new ArgumentNullException(nameof(encryptedText));
        var key = PrepareMask();
        Aes cipher = null;
        string result = null;
        try
        {
            cipher = PrepareAESCrypter(CreateKey(key, salt), iv);
            var transform = cipher.CreateDecryptor();
            var bytes = Convert.FromBase64String(encryptedText);
            var resultBytes = transform.TransformFinalBlock(bytes, 0, bytes.Length);
            result = Encoding.UTF8.GetString(resultBytes);
        }
        finally
        {
            // This runs even when the transform throws, so the key material is cleared before the
            // exception leaves the method.
            if (cipher != null) cipher.Clear();
        }
        return result;
    }

    public static string Encrypt(string plainText, byte[] salt, byte[] iv)
    {
        if (string.IsNullOrEmpty(plainText)) throw new ArgumentNullException(nameof(plainText));
        var key = PrepareMask();
        Aes cipher = null;
        string result = null;
        try
        {
            cipher = PrepareAESCrypter(CreateKey(key, salt), iv);
            var transform = cipher.CreateEncryptor();
            var plainBytes = Encoding.UTF8.GetBytes(plainText);
            var resultBytes = transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
            // Output is padded to the next 16-byte multiple, so 5 plaintext bytes give 16 cipher
            // bytes and 24 Base64 characters.
            result = Convert.ToBase64String(resultBytes);
        }
        finally
        {
            if (cipher != null) cipher.Clear();
        }
        return result;
    }

    private static byte[] CreateKey(string password, byte[] salt)
    {
        using var keyGenerator = new Rfc2898DeriveBytes(password, salt, 10000);
        // 128 / 8 = 16 bytes, matching the 128-bit KeySize set on the cipher.
        return keyGenerator.GetBytes(128 / 8);
    }

    public static byte[] CreateKey(byte[] salt)
    {
        // The password here is the config mask alone, so this key differs from the one Encrypt and
        // Decrypt derive from the same salt.
        using var keyGenerator = new Rfc2898DeriveBytes(Encoding.UTF8.GetString(Definitions.ConfigMask), salt, 10000);
        return keyGenerator.GetBytes(128 / 8);
    }

    private static Aes PrepareAESCrypter(byte[] keyBytes, byte[] iv)
    {
        var aes = Aes.Create();
        aes.Mode = CipherMode.CBC;
        aes.Padding = PaddingMode.PKCS7;
        // KeySize is set before Key, because changing KeySize afterwards would discard the
        // assigned key.
        aes.KeySize = 128;
        aes.BlockSize = 128;
        aes.Key = keyBytes;
        // With a 128-bit block size the IV must be 16 bytes.
        aes.IV = iv;
        return aes;
    }

    private static string PrepareMask()
    {
        byte[] device = new byte[Definitions.DeviceMask.Length];
        Array.Copy(Definitions.DeviceMask, device, Definitions.DeviceMask.Length);
        Array.Reverse(device);
        byte[] cfg = new byte[Definitions.ConfigMask.Length + Definitions.DeviceMask.Length];
        Array.Copy(Definitions.ConfigMask, 0, cfg, 0, Definitions.ConfigMask.Length);
        Array.Copy(device, 0, cfg, Definitions.ConfigMask.Length, device.Length);
        return Encoding.UTF8.GetString(cfg);
    }
}
