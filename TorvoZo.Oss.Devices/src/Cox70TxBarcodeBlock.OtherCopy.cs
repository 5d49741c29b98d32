/*
 * Holds the placement and content of one barcode block: x and y position, direction, height, read
 * error and raw block data. Border and line thickness have no setters, so they keep their starting
 * values of true and 3.
 */
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    public class Cox70TxBarcodeBlock : PhysicalCardData
    {
        private byte _blockError;
        private int _xPos;
        private int _yPos;
        private Cox70Tx.BarcodeDirection _direction;
        private bool _border = true;
        private byte _lineThickness = 3;
        private int _height;
        private byte[] _blockData = new byte[0];

        public byte ReadError
        {
            get { return _blockError; }
            set { _blockError = value; }
        }

        public int PositionX
        {
            get { return _xPos; }
            set
            {
                // Negative positions are rejected with ArgumentException, and zero is allowed;
                // PositionY applies the same rule.
                if (value < 0)
                    throw new System.ArgumentException("x-position must not be less than 0", "value");
                _xPos = value;
            }
        }

        public int PositionY
        {
            get { return _yPos; }
            set
            {
                if (value < 0)
                    throw new System.ArgumentException("y-position must not be less than 0", "value");
                _yPos = value;
            }
        }

        public Cox70Tx.BarcodeDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public bool Border
        {
            get { return _border; }
        }

        public byte Thickness
        {
            get { return _lineThickness; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public byte[] BlockData
        {
            get { return _blockData; }
            set
            {
                // Rejecting null keeps BlockData from ever being null, since it starts as an empty
                // array. The caller's array is stored as it is, not copied.
                if (value == null)
                    throw new System.ArgumentNullException("value");
                _blockData = value;
            }
        }
    }
}
