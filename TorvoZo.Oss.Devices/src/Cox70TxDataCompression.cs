/*
 * Packs a monochrome image into bytes, most significant bit first, with each row padded to a whole
 * byte. Those bytes are run-length encoded into packets, which go to the base class through
 * AddCompressed. A packet is built in tmpBuffer. Its first byte holds a 7-bit count plus a high
 * bit that marks a run of one repeated byte rather than a list of literal bytes. A packet is
 * written out when its kind changes, when its count would pass 127, or in Finish. GetDecompressed
 * reads the packets back from Buffer.
 */
using System;

using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    public class Cox70TxDataCompression : PrintdataCompressionBase
    {
        private int height;
        private int width;
        private int column;
        private byte bitBuffer;
        private int currentBit;
        /// <summary>
        /// Holds the one pending packet: the header at index 0, then one run value or up to 127
        /// literal bytes, so 128 bytes always suffice.
        /// </summary>
        private byte[] tmpBuffer = new byte[128];
        private int tmpBufferIndex;
        /// <summary>
        /// Decoder state for GetDecompressed; being static, it is shared by every instance and
        /// restarted whenever index 0 is passed in.
        /// </summary>
        private static int _count;
        private static byte _byte;
        private static bool _compressed;

        /// <summary>
        /// Passes 2 * (width * height / 8 + width) to the base; for width 16 and height 4 that is 2
        /// * (8 + 16) = 48.
        /// </summary>
        public Cox70TxDataCompression(int width, int height, string cmd)
            : base(2 * (width * height / 8 + width), cmd)
        {
            this.width = width;
            this.height = height;

            this.Reset(cmd);
        }

        /// <summary>
        /// Returns true only if every byte of the row, bytesPerLine bytes from line * bytesPerLine,
        /// is zero; a zero bytesPerLine gives true.
        /// </summary>
        public static bool IsBWLineEmpty(int line, int bytesPerLine, byte[] data)
        {
            int lineStart = line * bytesPerLine;
            int lineEnd = lineStart + bytesPerLine;
            int i = lineStart;

            while (i < lineEnd)
            {
                if (data[i] != 0)
                {
                    return false;
                }
                i++;
            }
            return true;
        }

        public override void Reset(string cmd)
        {
            this.currentBit = 0;
            this.bitBuffer = 0;
            this.column = 0;
            this.tmpBufferIndex = 0;

            this.Init(cmd);
        }

        private void Add()
        {
            this.Add(this.bitBuffer);
            this.bitBuffer = 0;
            this.currentBit = 0;
        }

        private void Add(byte b)
        {
            if (this.tmpBufferIndex > 0)
            {
                int packetCount = GetTempCount();

                // A repeat of the last byte either extends a run or turns the tail of a literal
                // into a new run.
                if (b == GetTempLast())
                {
                    if (this.Compress)
                    {
                        packetCount++;

                        if (packetCount > 127)
                        {
                            WriteTemp();
                            Add2Temp(129);
                            this.Compress = true;
                        }
                        else
                        {
                            this.tmpBuffer[0]++;
                            return;
                        }
                    }
                    else
                    {
                        // The literal's last byte equals b, so it is dropped from the literal and
                        // the new run starts at count 2 (130): literal [3, A, B, C] plus C writes
                        // [2, A, B] and leaves [0x82, C] pending.
                        this.tmpBuffer[0]--;
                        this.tmpBufferIndex--;

                        WriteTemp();
                        Add2Temp(130);
                        this.Compress = true;
                    }
                }
                else
                {
                    // A run of one becomes a literal of one by clearing the high bit, so the steps
                    // below grow it to two bytes instead of opening a packet.
                    if (packetCount == 1)
                    {
                        this.Compress = false;
                        this.tmpBuffer[0] &= 0x7f;
                    }

                    if (this.Compress)
                    {
                        WriteTemp();
                        Add2Temp(129);
                        this.Compress = true;
                    }
                    else
                    {
                        packetCount++;

                        if (packetCount > 127)
                        {
                            WriteTemp();
                            Add2Temp(129);
                            this.Compress = true;
                        }
                        else
                        {
                            this.tmpBuffer[0]++;
                        }
                    }
                }
            }
            else
            {
                // Each new packet starts as a run of one (129); Add2Temp(b) below supplies its
                // value.
                Add2Temp(129);
                this.Compress = true;
            }
            Add2Temp(b);
        }

        private void Add2Temp(byte b)
        {
            this.tmpBuffer[this.tmpBufferIndex++] = b;
        }

        private void WriteTemp()
        {
            for (int i = 0; i < this.tmpBufferIndex; i++)
            {
                byte b = this.tmpBuffer[i];
                // Bytes 13, 27 and 91 get a 91 prefix; GetNext drops that prefix when reading.
                if (b == 13 || b == 27 || b == 91)
                {
                    AddCompressed(91);
                }
                AddCompressed(this.tmpBuffer[i]);
            }
            
            this.tmpBufferIndex = 0;
        }

        private int GetTempCount()
        {
            return this.tmpBuffer[0] & 0x7f;
        }

        private int GetTempLast()
        {
            return (int)this.tmpBuffer[this.tmpBufferIndex - 1];
        }

        private byte GetNext(ref int index)
        {
            // Moves index on by one byte, or by two when a 91 prefix precedes the value.
            if (this.Buffer[this.HeaderSize + index++] != 91)
            {
                return this.Buffer[this.HeaderSize + index - 1];
            }
            
            return this.Buffer[this.HeaderSize + index++];
        }

        protected override void Finish()
        {
            if (this.tmpBufferIndex > 0)
            {
                WriteTemp();
            }
        }

        public void AddBit(bool b)
        {
            if (b)
            {
                // Bit 0 of each byte lands in 0x80 and bit 7 in 0x01.
                this.bitBuffer |= (byte)(1 << 7 - this.currentBit);
            }

            this.column++;
            this.currentBit++;
            
            // A row end flushes a partial byte whose unused low bits stay zero; width 10 gives two
            // bytes per row, the second holding two pixels.
            if (this.currentBit > 7 || this.column >= this.width)
            {
                Add();

                if (this.column >= this.width)
                {
                    this.column = 0;
                }
            }
        }

        protected byte GetDecompressed(ref int index)
        {
            // Callers start at index 0 and keep calling until index comes back as -1.
            if (index == 0)
            {
                _count = 0;
            }

            // At a new packet, reads the header and then its first value; a run returns _byte for
            // count calls, while a literal reads a fresh byte on each later call.
            if (_count <= 0)
            {
                _byte = GetNext(ref index);
                _compressed = (_byte & 0x80) != 0;
                _count = _byte & 0x7f;
                _byte = GetNext(ref index);
            }
            else if (!_compressed)
            {
                _byte = GetNext(ref index);
            }

            _count--;
            
            // -1 signals that the last packet is used up and index has reached the written end,
            // CurrentIndex - HeaderSize.
            if (_count <= 0 && index >= CurrentIndex - HeaderSize)
            {
                index = -1;
            }
            
            return _byte;
        }

        private bool CheckCompression()
        {
            return true;
        }
    }
}
