using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// The class <c>OposDataCompression</c> provides functions used to compress data
    /// sent to an ticket media type. 
    /// </summary>
    public sealed class OposDataCompression
    {
        /// <summary>
        /// Constructs a new instance of <c>OposDataCompression</c>.
        /// </summary>
        private OposDataCompression()
        {
        }

        /// <summary>
        /// Compresses the given logo.
        /// </summary>
        /// <param name="logo">The bitmap to be compressed.</param>
        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        public static byte[] CompressLogo(byte[] logo)
        {
            // The first byte is read before the loop, so an empty logo cannot be encoded.
            if (logo == null)
            {
                throw new ArgumentNullException("logo");
            }
            if (logo.Length == 0)
            {
                throw new ArgumentException("logo.Length");
            }

            // Output layout: a two-byte big-endian payload length, then the encoded blocks, then
            // one checksum byte. The two zero bytes reserve space for the length, which is filled
            // in after encoding.
            List<byte> result = new List<byte>(logo.Length); // result bytes; big enough as default
            result.Add(0); // big endian size integer
            result.Add(0);
            // Bytes that do not repeat are collected here and written out together as literal
            // blocks.
            List<byte> singles = new List<byte>(); // singles only; default length

            // first iteration loop start:
            int repetitions = 1;
            byte storedByte = logo[0]; // byte to compress from the bitmap
            byte currentByte = logo[0];

            // remaining iterations if any:
            for (int i = 1; i < logo.Length; i++) // skip first byte, see before loop
            {
                currentByte = logo[i];
                // A run ends when the byte changes or when it reaches 0x7F repetitions, so a
                // single run never needs more than one repeat block.
                if (currentByte != storedByte || repetitions == 0x7F)
                {
                    if (repetitions > 1)
                    {
                        // Collected singles are written out before the run so that the output
                        // keeps the input order.
                        if (singles.Count > 0)
                        {
                            MoveSingles(result, singles); // collect previous singles
                            singles.Clear();
                        }
                        MoveRepeated(result, storedByte, repetitions);
                    }
                    else
                    {
                        // A run of length 1 is treated as a literal byte, not as a repeat block.
                        singles.Add(storedByte);
                    }
                    storedByte = currentByte;
                    repetitions = 1;
                }
                else
                {
                    repetitions++;
                }
            }
            // compressing residue:
            if (repetitions > 1)
            {
                if (singles.Count > 0)
                {
                    MoveSingles(result, singles);
                    singles.Clear();
                }
                MoveRepeated(result, currentByte, repetitions);
            }
            else
            {
                // The trailing single is added to the pending singles, and all of them are written
                // out in one go. A one-byte logo b encodes as 00 b.
                singles.Add(storedByte);
                MoveSingles(result, singles);
            }

            // The length covers only the blocks, without the length bytes and the checksum.
            // Example: logo {5,5,5,7} gives the blocks 82 05 00 07, the length bytes 00 04, and
            // then the checksum.
            byte[] length = BitConverter.GetBytes((short)(result.Count - 2));
            result[0] = length[1]; // big endian
            result[1] = length[0];

            // checksum at the end of the message:
            byte checksum = DeviceHelper.CalculateChecksum(result.ToArray(), 0, result.Count);
            result.Add(checksum);

            return result.ToArray();
        }

        /// <summary>
        /// Writes repeat blocks. A control byte with the high bit set means the next byte is
        /// repeated (low seven bits + 1) times. For example, 0x82 means 3 copies and 0xFF means 128
        /// copies.
        /// </summary>
        private static void MoveRepeated(List<byte> result, byte repeated, int repeatCount)
        {
            if (repeatCount == 0)
            {
                throw new ArgumentException("count of single bytes must not be 0!");
            }

            // Counts above 128 are split into several full blocks followed by one rest block.
            int splitCount = repeatCount / 0x80; // 128 (7 Bit) maximum
            for (int i = 0; i < splitCount; i++) // skip if splitCount is 0
            {
                result.Add(0xFF);
                result.Add(repeated);
            }
            int restCount = repeatCount - (splitCount * 0x80);
            if (restCount > 0)
            {
                result.Add((byte)(0x80 | (restCount - 1)));
                result.Add(repeated);
            }
        }

        /// <summary>
        /// Writes literal blocks. A control byte below 0x80 means that (value + 1) literal bytes
        /// follow, from 0x00 for 1 byte up to 0x7F for 128 bytes.
        /// </summary>
        private static void MoveSingles(List<byte> result, List<byte> singles)
        {
            if (singles.Count == 0)
            {
                throw new ArgumentException("count of single bytes must not be 0!");
            }
            // split block size is 128:
            int splitCount = singles.Count / 0x80;
            for (int i = 0; i < splitCount; i++) // skip if splitCount is 0
            {
                result.Add(0x7F);
                for (int ii = 0; ii < 0x80; ii++)
                {
                    result.Add(singles[i * 0x80 + ii]);
                }
            }
            int restCount = singles.Count - (splitCount * 0x80);
            if (restCount > 0)
            {
                result.Add((byte)(restCount - 1));
                for (int ii = 0; ii < restCount; ii++)
                {
                    result.Add(singles[splitCount * 0x80 + ii]);
                }
            }
        }
    }
}
