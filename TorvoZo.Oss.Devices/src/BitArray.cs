/*
 * Fixed-size buffer that appends bits one at a time, most significant bit of each byte first, and
 * can read single bits back or copy a range into a new BitArray.
 */
using System;

namespace TorvoZo.Oss.Devices {
  public class BitArray {
    private byte[] _data;
    private int _indexBit = 0;
    private int _indexByte = 0;

    #region Constructor & Destructor
    public BitArray(int maxBits) {
      // Rounds up to whole bytes, so 10 bits gives (10 + 7) / 8 = 2 bytes.
      _data = new byte[(maxBits + 7) / 8];
    }
    #endregion

    #region Methods
    public void Add(bool bit) {
      if (bit) {
        // Bit position 0 uses mask 0x80 and position 7 uses 0x01; a false bit writes nothing and
        // leaves the byte as it is.
        _data[_indexByte] |= (byte)((1 << 7 - _indexBit));
      }
      if (++_indexBit > 7) {
        _indexBit = 0;
        _indexByte++;
      }
    }
    #endregion

    #region Properties
    public byte[] Data {
      get {
        return _data;
      }
    }

    public int Length {
      get {
        // After 10 calls to Add this gives 1 * 8 + 2 = 10.
        return this._indexByte * 8 + this._indexBit;
      }
      set {
        _indexByte = value / 8;
        _indexBit = value % 8;
      }
    }
    #endregion

    #region Public methods
    public bool IsBitSet(int index) {
      int byteIndex = index / 8;
      int bitIndex = index % 8;
      return (_data[byteIndex] & (1 << (7 - bitIndex))) != 0;
    }

    public BitArray GetDataBits(int offset, int count) {
      if (offset < 0 || Length - offset < 0) {
        throw new ArgumentException("param value out of range", "offset");
      }
      if (count <= 0 || offset + count > Length) {
        throw new ArgumentException("param value out of range", "count");
      }
      BitArray data = new BitArray(count);
      for (int i = 0; i < count; i++) {
        data.Add(IsBitSet(offset + i));
      }
      return data;
    }
    #endregion
  }
}
