/*
 * Holds one barcode block of a Cox70Tx card: its position, direction, height, raw data and a read
 * error byte. Border and Thickness have no setters, so they stay at true and 3. The position
 * setters reject negative values, while Height accepts any value.
 */
using System;
namespace TorvoZo.Oss.Devices
{
    public class Cox70TxBarcodeBlock: PhysicalCardData
    {
        bool _border = true;
        byte _lineThickness = 3;
        /// <summary>
        /// Exposed through the ReadError property and zero until set.
        /// </summary>
        byte _blockError;
        int _xPos;
        int _yPos;
        Cox70Tx.BarcodeDirection _direction;
        int _height;
        /// <summary>
        /// Starts as an empty array, and the setter rejects null, so BlockData never returns null.
        /// </summary>
        byte[] _blockData = new byte[]{};
        public byte ReadError
        {
            get
            {
                return _blockError;
            }
            set
            {
                _blockError = value;
            }
        }
        public int PositionX
        {
            get
            {
                return _xPos;
            }
            set
            {
                // Zero is allowed; only negative coordinates throw.
                if( value < 0 )
                {
                    throw new ArgumentException("x-position must not be less than 0", "value");
                }
                _xPos = value;
            }
        }
        public int PositionY
        {
            get
            {
                return _yPos;
            }
            set
            {
                if( value < 0 )
                {
                    throw new ArgumentException("x-position must not be less than 0", "value");
                }
                _yPos = value;
            }
        }
        public Cox70Tx.BarcodeDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }
        public bool Border
        {
            get
            {
                return _border;
            }
        }
        public byte Thickness
        {
            get
            {
                return _lineThickness;
            }
        }
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        public byte[] BlockData
        {
            get
            {
                return _blockData;
            }
            set
            {
                if( value == null )
                {
                    throw new ArgumentNullException("value");
                }
                // Stores the given array itself, so later changes by the caller affect this block.
                _blockData = value;
            }
        }
    }
}
