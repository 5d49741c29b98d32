/*
 * Wraps the Windows data protection API with machine scope. Strings are encoded as UTF-16,
 * protected with a fixed entropy value and returned as Base64. Decrypt reverses the string path:
 * it Base64-decodes, unprotects with the same entropy and decodes the result as UTF-16.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    public sealed class DataProtection
    {
        private DataProtection()
        {

        }

        /// <summary>
        /// Changing this value makes Unprotect throw for every string that was protected before the
        /// change.
        /// </summary>
        private const string _entropyStr = "TORVOZO AG - Oscar data protection";

        public static string Encrypt(string data)
        {

            // LocalMachine scope ties the protected result to this machine rather than to the
            // current user account.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(data),
                                          Encoding.Unicode.GetBytes(_entropyStr),
                                          DataProtectionScope.LocalMachine));
        }

        public static string Encrypt(byte[] data)
        {

            return Convert.ToBase64String(ProtectedData.Protect(data,
                                          Encoding.Unicode.GetBytes(_entropyStr),
                                          DataProtectionScope.LocalMachine));
        }

        public static string Decrypt(string data)
        {

            byte[] decryptedData = ProtectedData.Unprotect(Convert.FromBase64String(data),
                                                       Encoding.Unicode.GetBytes(_entropyStr),
                                                       DataProtectionScope.LocalMachine);

            return Encoding.Unicode.GetString(decryptedData);
        }
    }
}
