/*
 * Holds one barcode's print and read data: its position and height in millimetres, print
 * direction, an optional frame with its line thickness, the raw bytes and a read-error level.
 * Property setters are the only checks: the positions refuse negative values and the data refuses
 * null, and ToString renders the bytes as ASCII text.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Defines a  barcode block which gets to printed or has already been read.
    /// </summary>
    public class OposBarcodeBlock : PhysicalCardData
    {
        /// <summary>
        /// A frame is drawn by default, with a line thickness of 2. Height has no initializer and
        /// stays 0 until it is set.
        /// </summary>
        private bool    _border         = true;
        private byte    _lineThickness  = 2;
        private byte    _blockError;
        /// <summary>
        /// Starts as an empty array and the setter refuses null, so ToString and callers never see
        /// a null array.
        /// </summary>
        private byte[]  _blockData      = new byte[0];
        /// <summary>
        /// Both positions start at 0, and their setters keep them non-negative.
        /// </summary>
        private int     _xPos;
        private int     _yPos;
        private Opos.BarcodeDirection   _direction;
        private int _height;

        /// <summary>
        /// Gets or sets the read error - non zero indicates the error level regardless of the kind of error.
        /// </summary>
        public byte ReadError
        {
            get
            {
                return _blockError;
            }

            set
            {
                // Any byte is stored unchecked; 0 means the block was read without error, and any
                // other value is the error level.
                _blockError = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative x-position in millimeters (1 mm = 8 dots).
        /// Default is 0.
        /// </summary>
        /// <exception cref="ArgumentException">The minimum value is 0.</exception>
        public int PositionX
        {
            get
            {
                return _xPos;
            }
       
            set
            {
                // A negative value throws ArgumentException and nothing is stored. 0 is allowed.
                if(value < 0)
                {
                    throw new ArgumentException("x-position must not be less than 0", "value");
                }
                _xPos = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative y-position in millimeters (1 mm = 8 dots).
        /// Default is 0.
        /// </summary>
        /// <exception cref="ArgumentException">The minimum value is 0.</exception>
        public int PositionY
        {
            get
            {
                return _yPos;
            }
       
            set
            {
                // Same non-negative rule as PositionX.
                if(value < 0)
                {
                    throw new ArgumentException("y-position must not be less than 0", "value");
                }
                _yPos = value;
            }
        }

        /// <summary>
        /// Gets or sets the printing direction.
        /// </summary>
        public Opos.BarcodeDirection PrintDirection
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

        /// <summary>
        /// Gets or sets a value indicating whether to draw a frame around the barcode.
        /// </summary>
        public bool Border
        {
            get
            {
                return _border;
            }
            set
            {
                _border = value;
            }
        }

        /// <summary>
        /// Gets or sets the thickness of the block frame line
        /// </summary>
        public byte Thickness
        {
            get
            {
                return _lineThickness;
            }
            set
            {
                _lineThickness = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the barcode in millimeters (1 mm = 8 dots).
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }
            set
            {
                // Unlike the positions, there is no range check here: zero or negative heights are
                // stored as given.
                _height = value;
            }
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public byte[] BlockData
        {
            get
            {
                return _blockData;
            }
            set
            {
                if(value == null)
                {
                    throw new ArgumentNullException("BlockData");
                }
                // The array reference is stored, not a copy, so later changes to the caller's
                // array show up in this block.
                _blockData = value;
            }
        }

        /// <summary>
        /// Converts data to a string.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents the data.</returns>
        public override string ToString()
        {
            // Each byte becomes one character; Encoding.ASCII turns bytes above 0x7F into '?', and
            // the empty default gives an empty string.
            return Encoding.ASCII.GetString(_blockData);
        }
    }
}
