/*
 * Checks CryptoHelperXss with a fixed salt and IV. Text survives a round trip, the same input
 * always encrypts to the same output, a different salt can't decrypt, and empty or null input is
 * refused.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using TorvoZo.Security.Cryptography;
using Xunit;

namespace TorvoZo.Tests.SecurityCryptography
{
    public class CryptoHelperXssTests
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("ski-area-salt");
        /// <summary>
        /// Sixteen ASCII bytes, reused by every call in these tests.
        /// </summary>
        private static readonly byte[] Iv = Encoding.ASCII.GetBytes("0123456789abcdef");

        [Fact]
        public void EncryptsAndDecryptsBack()
        {
            string encrypted = CryptoHelperXss.Encrypt("Server=127.0.0.1;User=desk;Pwd=Grüezi", Salt, Iv);

            Assert.NotEqual("Server=127.0.0.1;User=desk;Pwd=Grüezi", encrypted);
            // With the salt and IV fixed, encrypting the same text twice gives the same
            // ciphertext.
            Assert.Equal(encrypted, CryptoHelperXss.Encrypt("Server=127.0.0.1;User=desk;Pwd=Grüezi", Salt, Iv));
            Assert.Equal("Server=127.0.0.1;User=desk;Pwd=Grüezi", CryptoHelperXss.Decrypt(encrypted, Salt, Iv));
        }

        [Fact]
        public void OtherSaltDoesNotDecryptAndEmptyTextIsRefused()
        {
            string encrypted = CryptoHelperXss.Encrypt("PIN 4711", Salt, Iv);

            // ThrowsAny accepts CryptographicException or any type derived from it.
            Assert.ThrowsAny<CryptographicException>(() => CryptoHelperXss.Decrypt(encrypted, Encoding.ASCII.GetBytes("other-salt-123"), Iv));
            // An empty string is refused with ArgumentNullException, the same exception as for
            // null.
            Assert.Throws<ArgumentNullException>(() => CryptoHelperXss.Encrypt("", Salt, Iv));
            Assert.Throws<ArgumentNullException>(() => CryptoHelperXss.Decrypt(null, Salt, Iv));
        }
    }
}
