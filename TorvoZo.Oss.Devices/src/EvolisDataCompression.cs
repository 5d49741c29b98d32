/*
 * Turns a bitmap into byte streams for an Evolis printer. The abstract base only gathers bytes in
 * a list; each subclass does all its encoding in its constructor, after which GetData or
 * GetDataHexString read the result. The monochrome encoder writes either the raw layout bits or,
 * row by row, one marker byte for a uniform row or a length-prefixed copy of the row's bits. The
 * color encoder run-length encodes one color layer and keeps only the top bits of each value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
namespace TorvoZo.Oss.Devices
{
    public abstract class EvolisDataCompression
    {
        List<byte> _data = new List<byte>();
        protected EvolisDataCompression()
        {
        }
        public byte[] GetData()
        {
            return _data.ToArray();
        }
        public string GetDataHexString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(byte b in _data)
            {
                // Bytes are written in hex without padding, each followed by a space, e.g. 0x0A
                // becomes "A ".
                sb.AppendFormat("{0:X} ", b);
            }
            return sb.ToString();
        }
        protected void AddByte(byte value)
        {
            _data.Add(value);
        }
        /// <summary>
        /// Keeps only the low eight bits, e.g. 300 becomes 44.
        /// </summary>
        protected void AddByte(int value)
        {
            AddByte((byte)value);
        }
        protected void Add(byte[] values)
        {
            foreach(byte b in values)
            {
                AddByte(b);
            }
        }
    }
    public class EvolisMonochromeDataCompression: EvolisDataCompression
    {
        public EvolisMonochromeDataCompression(System.Drawing.Bitmap bitmap, bool compress)
        {
            BitArray bits = EvolisPrinter.GetLayoutBits(bitmap);
            if( !compress )
            {
                Add(bits.Data);
            }
            else
            {
                // Row y starts at bit index y * Width, and the scan stops at the first pixel that
                // differs from its left neighbour.
                for(int y = 0; y < bitmap.Height; ++y)
                {
                    int start = y * bitmap.Width;
                    bool val = false;
                    bool lastVal = bits.IsBitSet(start);
                    for(int x = 1; x < bitmap.Width; ++x)
                    {
                        val = bits.IsBitSet(x + start);
                        if( val != lastVal )
                        {
                            break;
                        }
                        lastVal = val;
                    }
                    // Equal here means the scan found no change, so the whole row becomes one
                    // byte: 0xFF when its bits are set and 0 when they are clear.
                    if( val == lastVal )
                    {
                        AddByte((val) ? 0xff : 0);
                    }
                    else
                    {
                        byte[] data = bits.GetDataBits(start, bitmap.Width).Data;
                        // The length goes through AddByte(int), so only its low eight bits are
                        // written.
                        AddByte(data.Length);
                        Add(data);
                    }
                } // for y
            }
        }
        public EvolisMonochromeDataCompression(System.Drawing.Bitmap bitmap)
            :this(bitmap, true)
        {
        }
    }
    public class EvolisColorDataCompression: EvolisDataCompression
    {
        /// <summary>
        /// Number of top bits kept from each layer byte; it is set from colorBitsPerPixel before
        /// any value is added.
        /// </summary>
        int _dataBits = 5;
        void AddValue(byte value)
        {
            AddByte((byte)(value >> (8 - _dataBits)));
        }
        void AddValue(byte value, int count)
        {
            // Example with 5 data bits, value 200 and count 300: b1 = 200 >> 3 = 0x19, b2 = 300 &
            // 0xFF = 0x2C and mult = 1, so b1 becomes 0x19 | 0x20 = 0x39 and the bytes 0x39, 0x2C
            // are written.
            byte b1 = value = (byte)(value >> (8 - _dataBits));
            byte b2 = (byte)(count & 0xff);
            int mult = (count & ~0xff) / 256;
            switch(mult)
            {
            case 0:
                    
                break;
            case 1:
                if( _dataBits > 6 )
                {
                    throw new ArgumentException("Invalid value", "count");
                }
                b1 |= (byte)(1 << _dataBits);
                break;
            case 2:
                if( _dataBits > 5 )
                {
                    throw new ArgumentException("Invalid value", "count");
                }
                b1 |= 0x60;
                break;
            default:
                throw new ArgumentException("Invalid value", "count");
            }
            AddByte(b1);
            AddByte(b2);
        }
        public EvolisColorDataCompression(System.Drawing.Bitmap bitmap, System.Drawing.KnownColor color,
            int colorBitsPerPixel)
        {
            if( colorBitsPerPixel < 5 || colorBitsPerPixel > 7 )
            {
                throw new ArgumentException("value must be between 5 and 7", "colorBitsPerPixel");
            }
            _dataBits = colorBitsPerPixel;
            byte[] layerData = EvolisPrinter.GetColorLayerBytes(color, bitmap);
            int width = bitmap.Width;
            // Extra repeats allowed after the first byte: 766, 510 or 254 for 5, 6 or 7 bits. The
            // run length count + 1 then reaches at most 767, 511 or 255, and its high part stays
            // within what AddValue accepts for that bit count.
            int maxCount = 254 + 256 * (7 - colorBitsPerPixel);
            int i = 0;
            int count;
            while(i < layerData.Length)
            {
                byte val = layerData[i++];
                count = 0;
                // Limits the look-ahead to the bytes that remain, so the scan never reads past the
                // end of the layer.
                maxCount = System.Math.Min(maxCount, layerData.Length - i);
                while(count < maxCount)
                {
                    if(layerData[i + count] != val)
                    {
                        break;
                    }
                    ++count;
                }
                // For the layer [7, 7, 7, 9] this writes a run of 3 for the value 7 and then a
                // single value for 9.
                if( count > 0 )
                {
                    AddValue(val, count + 1);
                    i += count;
                }
                else
                {
                    AddValue(val);
                }
            }
        }
    }
}
