/*
 * Loads a Motorola S-record firmware file into a fixed 0x400000-byte (4 MiB) memory image and
 * records the address range its data covered. The constructor reads the file line by line and
 * decodes each S1, S2 or S3 record with Hex2Int. It copies each record's data bytes into Buffer at
 * the record's address, widening StartAddress and EndAddress as it goes. All parsing happens in
 * the constructor, so the properties only carry results once it has returned.
 */
using System;
using System.IO;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    public class FirmwareHexFile
    {
        private int _startAddress;
        private int _endAddress;
        /// <summary>
        /// The image is indexed directly by record address, so every data byte must lie below
        /// 0x400000; bytes that no record touches stay 0.
        /// </summary>
        private byte[] _buffer = new byte[0x400000];

        public int StartAddress {
            get {
                return _startAddress;
            }
        }

        /// <summary>
        /// One past the highest byte written: a record at 0x0100 carrying 16 bytes makes this at
        /// least 0x0110.
        /// </summary>
        public int EndAddress {
            get {
                return _endAddress;
            }
        }

        public byte[] Buffer {
            get {
                return _buffer;
            }
        }

        /// <summary>
        /// Reads len characters starting at offset as a big-endian hex number, shifting four bits
        /// per digit. Digits and both letter cases are accepted; any other character adds 0 but
        /// still shifts. For "1F", '1' gives (0 &lt;&lt; 4) + 1 = 1, then 'F' gives (1 &lt;&lt; 4)
        /// + 15 = 31.
        /// </summary>
        private int Hex2Int(string s, int offset, int len)
        {
            int val = 0;
            for (int i = offset; i < (offset + len); i++)
            {
                val <<= 4;
                switch (s[i])
                {
                    case '0':
                        {
                            val += 0;
                            break;
                        }
                    case '1':
                        {
                            val += 1;
                            break;
                        }
                    case '2':
                        {
                            val += 2;
                            break;
                        }
                    case '3':
                        {
                            val += 3;
                            break;
                        }
                    case '4':
                        {
                            val += 4;
                            break;
                        }
                    case '5':
                        {
                            val += 5;
                            break;
                        }
                    case '6':
                        {
                            val += 6;
                            break;
                        }
                    case '7':
                        {
                            val += 7;
                            break;
                        }
                    case '8':
                        {
                            val += 8;
                            break;
                        }
                    case '9':
                        {
                            val += 9;
                            break;
                        }
                    case 'A':
                        {
                            val += 10;
                            break;
                        }
                    case 'B':
                        {
                            val += 11;
                            break;
                        }
                    case 'C':
                        {
                            val += 12;
                            break;
                        }
                    case 'D':
                        {
                            val += 13;
                            break;
                        }
                    case 'E':
                        {
                            val += 14;
                            break;
                        }
                    case 'F':
                        {
                            val += 15;
                            break;
                        }
                    case 'a':
                        {
                            val += 10;
                            break;
                        }
                    case 'b':
                        {
                            val += 11;
                            break;
                        }
                    case 'c':
                        {
                            val += 12;
                            break;
                        }
                    case 'd':
                        {
                            val += 13;
                            break;
                        }
                    case 'e':
                        {
                            val += 14;
                            break;
                        }
                    case 'f':
                        {
                            val += 15;
                            break;
                        }
                    // The characters just above '9' in ASCII count as 0, like everything else that
                    // is not a hex digit.
                    case ':':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '?':
                    case '@':
                    default:
                        {
                            val += 0;
                            break;
                        }
                }
            }
            return val;
        }

        /// <summary>
        /// Being private, this constructor prevents creating an instance without a file.
        /// </summary>
        private FirmwareHexFile()
        {
        }

        public FirmwareHexFile(string fileName)
        {
            // An empty name is rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new System.ArgumentNullException("fileName");
            }
            if (!System.IO.File.Exists(fileName))
            {
                throw new System.IO.FileNotFoundException("firmware file not found", fileName);
            }
            string line;
            int iStartAddress = 0;
            int iRecLen;
            int lenOffset = 0;
            // These start values let the first data record set both bounds; with no data records,
            // StartAddress stays int.MaxValue and EndAddress stays 0.
            _startAddress = int.MaxValue;
            _endAddress = 0;
            using StreamReader reader = new StreamReader(fileName, Encoding.ASCII);
            while ((line = reader.ReadLine()) != null)
            {
                // Only lines of at least two characters that begin with 'S' are treated as
                // records.
                if (line.Length > 1 && line[0] == 'S')
                {
                    // Reset for each line so that record types 0 and 4 to 9, and any other
                    // character after 'S', leave iRecLen at 0 and copy nothing.
                    iRecLen = 0;
                    switch (line[1])
                    {
                        case '1':
                            {
                                // The count byte covers the address, the data and the checksum; S1
                                // has a 2-byte address, so the data length is count - 3. For
                                // "S1130100...", 0x13 = 19 gives 16 data bytes at address 0x0100,
                                // starting at character 8 (2 for the type, 2 for the count, 4 for
                                // the address).
                                iRecLen = Hex2Int(line, 2, 2) - 3;
                                iStartAddress = Hex2Int(line, 4, 4);
                                lenOffset = 8;
                                break;
                            }
                        case '2':
                            {
                                // S2 uses a 3-byte address (6 hex characters), so the data length
                                // is count - 4 and the data starts at character 10.
                                iRecLen = Hex2Int(line, 2, 2) - 4;
                                iStartAddress = Hex2Int(line, 4, 6);
                                lenOffset = 10;
                                break;
                            }
                        case '3':
                            {
                                // S3 uses a 4-byte address (8 hex characters), so the data length
                                // is count - 5 and the data starts at character 12.
                                iRecLen = Hex2Int(line, 2, 2) - 5;
                                iStartAddress = Hex2Int(line, 4, 8);
                                lenOffset = 12;
                                break;
                            }
                        case '0':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            {
                                // ignore these
                                break;
                            }
                    }
                    // The bounds are taken before the copy loop advances iStartAddress, so
                    // EndAddress ends one past the record's last byte.
                    if (iRecLen > 0)
                    {
                        if (iStartAddress < _startAddress)
                        {
                            _startAddress = iStartAddress;
                        }
                        if ((iStartAddress + iRecLen) > _endAddress)
                        {
                            _endAddress = iStartAddress + iRecLen;
                        }
                        // Reads iRecLen pairs of hex characters and stops before the trailing
                        // checksum pair. A later record that covers the same address overwrites
                        // the earlier byte.
                        for (int i = lenOffset; i < (lenOffset + (2 * iRecLen)); i += 2)
                        {
                            byte data = (byte)Hex2Int(line, i, 2);
                            _buffer[iStartAddress++] = data;
                        }
                    }
                }
            }
        }
    }
}
