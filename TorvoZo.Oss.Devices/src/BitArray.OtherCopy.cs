/*
 * Packs bits most-significant-first into a byte buffer sized at construction, with a write cursor
 * kept as a byte index and a bit index. Add appends at the cursor, Length reads or moves it, and
 * GetDataBits copies a range of bits into a new instance.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	public class BitArray
	{
		private byte[] _data;
		private int _indexBit;
		private int _indexByte;

		public BitArray(int maxBits)
		{
			// Rounds up to whole bytes: 10 bits gives (10 + 7) / 8 = 2 bytes.
			this._data = new byte[(maxBits + 7) / 8];
		}

		public void Add(bool bit)
		{
			// Bit 0 of each byte is its high bit, so adding true, false, true to a new instance
			// leaves byte 0 as 0xA0 and Length as 3.
			if (bit)
				this._data[this._indexByte] |= (byte)(1 << (7 - this._indexBit));
			int num = this._indexBit + 1;
			this._indexBit = num;
			if (num <= 7)
				return;
			this._indexBit = 0;
			++this._indexByte;
		}

		public byte[] Data
		{
			get  { return this._data; }
		}

		public int Length
		{
			get  { return this._indexByte * 8 + this._indexBit; }
			set
			{
				this._indexByte = value / 8;
				this._indexBit = value % 8;
			}
		}

		public bool IsBitSet(int index)
		{
			int index1 = index / 8;
			return (this._data[index1] & 1 << (7 - index % 8)) != 0;
		}

		public BitArray GetDataBits(int offset, int count)
		{
			if (offset < 0 || this.Length - offset < 0)
				throw new ArgumentException("param value out of range", nameof(offset));
			if (count <= 0 || offset + count > this.Length)
				throw new ArgumentException("param value out of range", nameof(count));
			BitArray dataBits = new BitArray(count);
			for (int index = 0; index < count; ++index)
				dataBits.Add(this.IsBitSet(offset + index));
			return dataBits;
		}
	}
}
