using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Represents a RFID manufacturer with its unique manufacturer code.
    /// </summary>
    [Serializable]
    public class RfidManufacturer
    {
        #region Fields

        Guid? _id;
        byte _manufacturerCode;
        string _name;
        string _description;

        #endregion //Fields


        #region Constructors

        /// <summary>
        /// Represents a RFID manufacturer with its unique manufacturer code.
        /// </summary>
        public RfidManufacturer(string name, byte manufacturerCode)
        {
            // Null and empty names both raise ArgumentNullException.
            if (string.IsNullOrEmpty(name)) {
                throw new ArgumentNullException(nameof(name));
            }
            // The limit is inclusive, so a name of exactly 256 characters is accepted.
            if (name.Length > 256) {
                throw new ArgumentOutOfRangeException(nameof(name), "Length must not exceed 256 characters.");
            }
            // The code is kept within 0 to 31, a range that fits in five bits.
            if (manufacturerCode > 31) {
                throw new ArgumentOutOfRangeException(nameof(manufacturerCode), "Value must not exceed 31.");
            }

            _name = name;
            _manufacturerCode = manufacturerCode;
        }

        #endregion //Constructors


        #region Properties

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public Guid? Id
        {
            // The constructor never sets this, so it stays null until assigned.
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// Gets the manufacturer code.
        /// </summary>
        [Obsolete("use property 'Code' instead!")]
        public byte ManufacturerCode => _manufacturerCode;

        /// <summary>
        /// Gets the manufacturer code.
        /// </summary>
        public byte Code => _manufacturerCode;

        /// <summary>
        /// Gets the name of the manufacturer.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Gets or sets the description of the manufacturer.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                // This is the same inclusive 256-character limit as Name. Length is read first, so
                // a null value throws before assignment, and Description is null only if it was
                // never set.
                if (value.Length > 256) {
                    throw new ArgumentOutOfRangeException(nameof(value), "Length must not exceed 256 characters.");
                }

                _description = value;
            }
        }

        #endregion //Properties
    }
}
