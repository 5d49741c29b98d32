/*
 * Holds the settings of one barcode to be placed on a card by an Evolis printer: type, rotation,
 * position, height, bar ratio with multiplier, and the data to encode. The fields are public and
 * start with defaults.
 */
using System;
using System.Drawing;

namespace TorvoZo.Oss.Devices
{
    public class EvolisBarcodeBlock : PhysicalCardData
    {
        public EvolisPrinter.BarcodeType RecordingType;
        public EvolisPrinter.Rotation    Direction;

        public Point	Position			= new Point(0, 0);
        public int      Height              = 118; //300dpi(11.81 inch=300mm*11.81/300mm*300dpi)
        public EvolisPrinter.BarcodeRatio Ratio
                                            = EvolisPrinter.BarcodeRatio.R25;
        public int      RatioMultiplier     = 2;
        public string	Data                = string.Empty;

        

        public EvolisBarcodeBlock()
        {
        }


        /// <summary>
        /// Data must be non-empty; null or an empty string throws ArgumentNullException, and every
        /// other field keeps its default.
        /// </summary>
        public EvolisBarcodeBlock(Point pos, string data)
        {
            if (string.IsNullOrEmpty(data)) { throw new ArgumentNullException("data"); }

            this.Position = pos;
            this.Data = data;
        }
    }
}
