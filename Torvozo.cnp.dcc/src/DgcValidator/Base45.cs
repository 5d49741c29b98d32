/*
 * Decodes Base45 text into bytes: every three characters form one base-45 number, lowest digit
 * first, which is written as two bytes, and a closing pair of characters gives one byte.
 */
using System;
using System.IO;

namespace Torvozo.cnp.dcc.DgcValidator
{
    /// <summary>
    /// Base45 (RFC 9285), the alphanumeric encoding of DCC QR codes.
    /// </summary>
    public static class Base45
    {
        private const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ $%*+-./:";

        /// <summary>
        /// Each group of three characters gives two bytes, a last group of two gives one byte.
        /// </summary>
        public static byte[] Decode(string text)
        {
            // One leftover character can't hold a byte, so lengths such as 4 are refused; an empty
            // string gives an empty array.
            if (text.Length % 3 == 1) throw new FormatException("Invalid Base45 length");
            using (var result = new MemoryStream(text.Length * 2 / 3))
            {
                for (int i = 0; i < text.Length; i += 3)
                {
                    int value = Digit(text[i]) + Digit(text[i + 1]) * 45;
                    if (i + 2 < text.Length)
                    {
                        // Example: "BB8" is 11 + 11*45 + 8*2025 = 16706 = 0x4142, written as 0x41
                        // then 0x42, because the later cast keeps only the low byte.
                        value += Digit(text[i + 2]) * 45 * 45;
                        if (value > 0xFFFF) throw new FormatException("Invalid Base45 group");
                        result.WriteByte((byte)(value >> 8));
                    }
                    else if (value > 0xFF)
                    {
                        throw new FormatException("Invalid Base45 group");
                    }
                    result.WriteByte((byte)value);
                }
                return result.ToArray();
            }
        }

        private static int Digit(char c)
        {
            int digit = Alphabet.IndexOf(c);
            if (digit < 0) throw new FormatException("Invalid Base45 character '" + c + "'");
            return digit;
        }
    }
}
