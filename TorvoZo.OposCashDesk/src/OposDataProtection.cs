using System;
using System.Security.Cryptography;
using System.Text;

namespace TorvoZo.OposCashDesk
{
	/// <summary> 
	/// Encrypts and decrypts strings 
	/// </summary> 
	public sealed class OposDataProtection
	{
		/// <summary>
		/// The entropy is mixed into both Protect and Unprotect, so changing this text makes every
		/// value already stored undecryptable.
		/// </summary>
		private const string _entropyStr = "TORVOZO AG - Oscar data protection";

		/// <summary> 
		/// Encrypts a String (e.g. a password) 
		/// </summary> 
		public static string Encrypt(string data)
		{
			// LocalMachine scope lets any account on this machine decrypt, but the result cannot
			// be decrypted on another machine.
			byte[] encryptedBytes = ProtectedData.Protect(Encoding.Unicode.GetBytes(data),
					Encoding.Unicode.GetBytes(_entropyStr), DataProtectionScope.LocalMachine);
			return Convert.ToBase64String(encryptedBytes);
		}

		/// <summary>
		/// Encrypts a byte array (e.g. an unprotected digest)
		/// </summary>
		public static string Encrypt(byte[] data)
		{
			byte[] encryptedBytes = ProtectedData.Protect(data,
					Encoding.Unicode.GetBytes(_entropyStr), DataProtectionScope.LocalMachine);
			return Convert.ToBase64String(encryptedBytes);
		}

		/// <summary> 
		/// Decrpts string 
		/// </summary> 
		public static string Decrypt(string data)
		{
			// Only reverses the string overload, since the bytes are read back as UTF-16 text;
			// output of the byte-array overload would not come back as the original bytes.
			byte[] decryptedBytes = ProtectedData.Unprotect(Convert.FromBase64String(data),
					Encoding.Unicode.GetBytes(_entropyStr), DataProtectionScope.LocalMachine);
			return Encoding.Unicode.GetString(decryptedBytes);
		}

		// Do not allow instances 
		private OposDataProtection()
		{
		}
	}
}
