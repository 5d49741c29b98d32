// The RC4 stream cipher the OPOS token security and the device id generation use, which the first
// commit calls but does not hold; written from its callers (standard RC4).
using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// RC4 stream cipher: <see cref="Init(byte[])"/> sets the key, <see cref="Crypt"/> encrypts or
    /// decrypts in place, continuing the key stream from call to call.
    /// </summary>
    public class RC4
    {
        private readonly byte[] _s = new byte[256];
        private int _i;
        private int _j;

        public void Init(byte[] key)
        {
            Init(key, 0, key.Length);
        }

        public void Init(byte[] key, int length)
        {
            Init(key, 0, length);
        }

        public void Init(byte[] key, int offset, int length)
        {
            if (key == null)
                throw new ArgumentNullException("key");
            if (length <= 0 || offset < 0 || offset + length > key.Length)
                throw new ArgumentOutOfRangeException("length");

            for (int n = 0; n < 256; n++)
            {
                _s[n] = (byte)n;
            }
            int j = 0;
            for (int n = 0; n < 256; n++)
            {
                j = (j + _s[n] + key[offset + n % length]) & 0xFF;
                Swap(n, j);
            }
            _i = 0;
            _j = 0;
        }

        public void Crypt(ref byte[] data, int offset, int length)
        {
            for (int n = offset; n < offset + length; n++)
            {
                _i = (_i + 1) & 0xFF;
                _j = (_j + _s[_i]) & 0xFF;
                Swap(_i, _j);
                data[n] ^= _s[(_s[_i] + _s[_j]) & 0xFF];
            }
        }

        private void Swap(int a, int b)
        {
            byte t = _s[a];
            _s[a] = _s[b];
            _s[b] = t;
        }
    }
}
