// CRC-64 (ECMA-182 polynomial) the devices derive their unique ids from, which the first commit
// calls but does not hold; written from its callers.
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// CRC-64 checksum (polynomial 0x42F0E1EBA9EA3693, MSB first, initial value 0).
    /// </summary>
    public static class CRC64
    {
        private const ulong Polynomial = 0x42F0E1EBA9EA3693UL;
        private static readonly ulong[] _table = CreateTable();

        private static ulong[] CreateTable()
        {
            ulong[] table = new ulong[256];
            for (int i = 0; i < 256; i++)
            {
                ulong crc = (ulong)i << 56;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x8000000000000000UL) != 0 ? (crc << 1) ^ Polynomial : crc << 1;
                }
                table[i] = crc;
            }
            return table;
        }

        public static ulong Compute(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            ulong crc = 0;
            foreach (byte b in data)
            {
                crc = _table[(byte)((crc >> 56) ^ b)] ^ (crc << 8);
            }
            return crc;
        }
    }
}
