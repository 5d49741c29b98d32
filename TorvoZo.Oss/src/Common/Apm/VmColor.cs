/*
 * Holds a color as four byte channels plus a name and a VmColorUsage tag. The channels are fixed
 * at construction. Only the name and usage can change afterwards, and the setter never lets the
 * name become null or empty.
 */
using System;

namespace TorvoZo.Oss.Common.Apm
{
    [Serializable]
    public class VmColor
    {
        /// <summary>
        /// Starts as String.Empty, so the unnamed constructor yields an empty string rather than
        /// null from ColorName.
        /// </summary>
        private string _colorName = String.Empty;

        public string ColorName
        {
            get
            {
                return this._colorName;
            }
            set
            {
                // Empty is refused as well as null, and both are reported as
                // ArgumentNullException.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                this._colorName = value;
            }
        }

        private byte _red;

        public byte Red
        {
            get
            {
                return this._red;
            }
        }

        private byte _green;

        public byte Green
        {
            get
            {
                return this._green;
            }
        }

        private byte _blue;

        public byte Blue
        {
            get
            {
                return this._blue;
            }
        }

        private byte _alpha;

        public byte Alpha
        {
            get
            {
                return this._alpha;
            }
        }

        public VmColorUsage Usage { get; set; }

        /// <summary>
        /// Leaves ColorName as String.Empty and Usage at its default enum value.
        /// </summary>
        public VmColor(Byte red, Byte green, Byte blue, Byte alpha)
        {
            this._red = red;
            this._green = green;
            this._blue = blue;
            this._alpha = alpha;
        }

        public VmColor(String colorName, Byte red, Byte green, Byte blue, Byte alpha, VmColorUsage usage)
        {
            // Same rule as the ColorName setter, checked here because the constructor writes the
            // field directly.
            if (String.IsNullOrEmpty(colorName))
            {
                throw new ArgumentNullException("colorName");
            }

            this._colorName = colorName;
            this._red = red;
            this._green = green;
            this._blue = blue;
            this._alpha = alpha;
            this.Usage = usage;
        }
    }
}
