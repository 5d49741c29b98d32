using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    /// <summary>
    /// Thread-save generator of a random alpha-numeric string
    /// </summary>
    public sealed class AlphaNumericStringGenerator
    {
        /// <summary>
        /// One shared instance serves every caller and every generator object.
        /// </summary>
        private static RandomNumberGenerator _randomNumberGenerator = RandomNumberGenerator.Create();


        /// <summary>
        /// Generates random string
        /// </summary>
        /// <param name="length">Length of the generated string. Value has to be greater 0.</param>
        public string GetRandomString(int length)
        {
            // Zero or a negative length is rejected instead of returning an empty string.
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length", "Value must be positive!");
            }


            // The letter O and the digit 0 are left out, which leaves 34 symbols.
            char[] characters = "ABCDEFGHIJKLMNPQRSTUVWXYZ123456789".Distinct().ToArray();


            // Eight random bytes are used per character, so the modulo bias over 34 symbols is
            // negligible.
            byte[] bytes = new byte[length * sizeof(ulong)];
            _randomNumberGenerator.GetBytes(bytes, 0, bytes.Length);
            StringBuilder randomString = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                ulong converted = BitConverter.ToUInt64(bytes, i * sizeof(ulong));
                // Example: a value of 100 gives 100 % 34 = 32, so the character is '8'.
                randomString.Append(characters[(int)(converted % (ulong)characters.Length)]);
            }

            return randomString.ToString();
        }
    }
}
