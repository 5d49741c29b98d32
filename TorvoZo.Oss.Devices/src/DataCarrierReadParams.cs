/*
 * Holds the settings for one data carrier read: which technology and read positions to use, RFID
 * and secure-read options, an allowed-manufacturer list with its check mode, an eject flag and a
 * retry count. The array and list setters, and the array constructor, refuse null, and
 * RetriesOnError clamps its input, so the stored state stays usable by ContainsReadPosition and
 * ToString. Two obsolete properties read and write the same fields as their newer replacements.
 * ToString renders every setting as one line of text.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
	[Serializable]
    public class DataCarrierReadParams : ProductionParamsBase
    {
        /// <summary>
        /// Starts as TorvoZo unless a caller sets Technology.
        /// </summary>
        private DataCarrierTechnology _technology = DataCarrierTechnology.TorvoZo;
        private bool                  _eject = false; 
        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value; the same holds for
        /// _secureReadFlags and _allowedManufacturersCheckAlgorithm.
        /// </summary>
        private   DataCarrierReadOption _readOption;
        private SecureReadOptions _secureReadFlags;
        private bool             _iso14443AUidStandard = true;
        private RfidReadOptions  _rfidReadFlags = RfidReadOptions.ChipFlags;
        /// <summary>
        /// Backing field shared by RfidOrientationBarcode and UseRfidOrientationBarcode, so setting
        /// either property changes both.
        /// </summary>
        private bool             _useRfidOrientationBarcode = false;
        private bool             _createOnly = false;
        /// <summary>
        /// Defaults to a single Default position; the setter and the array constructor refuse null,
        /// so ContainsReadPosition never loops over null.
        /// </summary>
        private DataCarrierReadWritePosition[]  _readPositions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.None };
        /// <summary>
        /// Starts as an empty list rather than null, so the foreach in ToString can run without a
        /// setter ever being called.
        /// </summary>
        private List<RfidManufacturer> _allowedRfidTicketManufacturers = new List<RfidManufacturer>();
        private AllowedManufacturersCheckAlgorithm _allowedManufacturersCheckAlgorithm;
        /// <summary>
        /// The initializer sets the field directly and skips the clamp in RetriesOnError, but 3 is
        /// already inside the 1..7 range.
        /// </summary>
        private int _readRetryCount = 3;

        /// <summary>
        /// Keeps all field initializers: one None read position, an empty manufacturer list and
        /// three retries.
        /// </summary>
        public DataCarrierReadParams() : base()
        {
        }

        public DataCarrierReadParams(DataCarrierReadWritePosition readPosition) : base()
        {
            // This constructor does not check readPosition, because it is a value put into a fresh
            // array.
            _readPositions = new DataCarrierReadWritePosition[] { readPosition };
        }

        /// <summary>
        /// An empty array is accepted, and ContainsReadPosition then returns false for every
        /// position.
        /// </summary>
        public DataCarrierReadParams(DataCarrierReadWritePosition[] readPositions) : base()
        {
            if (readPositions == null)
                throw new ArgumentNullException("readPositions");
            // The caller's array is stored, not copied, so later changes to it change these
            // parameters.
            _readPositions = readPositions;
        }

        /// <summary>
        /// Gets or sets if the datacarrier shall be ejected after reading
        /// </summary>
        public bool Eject
        {
            get { return _eject; }
            set { _eject = value; }
        }

        /// <summary>
        /// Gets or sets the type of technology for the device
        /// </summary>
        public DataCarrierTechnology Technology
        {
            get { return _technology; }
            set { _technology = value; }
        }

        /// <summary>
        /// Gets or sets the ReadOption
        /// </summary>
        public DataCarrierReadOption ReadOption
        {
            get { return _readOption; }
            set { _readOption = value; }
        }

        public SecureReadOptions SecureReadOptions
        {
            get { return _secureReadFlags; }
            set { _secureReadFlags = value; }
        }

        public bool Iso14443AUidStandard
        {
            get { return _iso14443AUidStandard; }
            set { _iso14443AUidStandard = value; }
        }

        public RfidReadOptions RfidReadOptions
        {
            get { return _rfidReadFlags; }
            set { _rfidReadFlags = value; }
        }

		/// <summary>
		/// Alias of UseRfidOrientationBarcode over the same field, so old and new callers see the
		/// same value.
		/// </summary>
		[Obsolete("use property 'DataCarrierReadParams.UseRfidOrientationBarcode' instead!")]
        public bool RfidOrientationBarcode
        {
            get { return _useRfidOrientationBarcode; }
            set { _useRfidOrientationBarcode = value; }
        }

        public bool UseRfidOrientationBarcode
        {
            get { return _useRfidOrientationBarcode; }
            set { _useRfidOrientationBarcode = value; }
        }

        public bool CreateOnly
        {
            get { return _createOnly; }
            set { _createOnly = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, so changing its entries changes these
        /// parameters without going through the setter.
        /// </summary>
        public DataCarrierReadWritePosition[] ReadPositions
        {
            get
            {
                return _readPositions;
            }

            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                _readPositions = value;
            }
        }

        /// <summary>
        /// Scans the positions in order and stops at the first equal one. For example, with the
        /// default array { None }, asking for None returns true and asking for any other position
        /// returns false.
        /// </summary>
        public bool ContainsReadPosition(DataCarrierReadWritePosition positionRequested)
        {
            bool value = false;
            foreach (DataCarrierReadWritePosition pos in _readPositions)
            {
                if (pos == positionRequested)
                {
                    value = true;
                    break;
                }
            }
            return value;
        }

        /// <summary>
        /// The getter hands out the live list, so adding or removing manufacturers through it
        /// changes these parameters directly.
        /// </summary>
        public List<RfidManufacturer> AllowedRfidTicketManufacturers
        {
            get
            {
                return _allowedRfidTicketManufacturers;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                _allowedRfidTicketManufacturers = value;
            }
        }

        [Obsolete("use property 'AllowedRfidTicketManufacturerCheckAlgorithm' instead!")]
        public bool CheckAllowedRfidTicketManufacturers
        {
            // Reports true for both Lazy and Strict checking, while setting true always picks
            // LazyChecking, so a value read and written back can turn Strict into Lazy.
            get { return _allowedManufacturersCheckAlgorithm == AllowedManufacturersCheckAlgorithm.LazyChecking ||
                         _allowedManufacturersCheckAlgorithm == AllowedManufacturersCheckAlgorithm.StrictChecking; }
            set
            {
                if (value == true)
                    _allowedManufacturersCheckAlgorithm = AllowedManufacturersCheckAlgorithm.LazyChecking;
                else
                    _allowedManufacturersCheckAlgorithm = AllowedManufacturersCheckAlgorithm.NoCheck;
            }
        }

        /// <summary>
        /// Stores any enum value unchanged, including StrictChecking, which the obsolete boolean
        /// setter cannot select.
        /// </summary>
        public AllowedManufacturersCheckAlgorithm AllowedRfidTicketManufacturersCheckAlgorithm
        {
            get { return _allowedManufacturersCheckAlgorithm; }
            set { _allowedManufacturersCheckAlgorithm = value; }
        }

        public int RetriesOnError
        {
            get { return _readRetryCount; }
            // Only this setter clamps; the field initializer and the constructors do not pass
            // through it.
            set
            {
                // Values are clamped to 1..7 instead of raising an error, e.g. 0 is stored as 1
                // and 10 as 7; the default is 3.
                if (value < 1)
                {
                    _readRetryCount = 1;
                }
                else if (value > 7)
                {
                    _readRetryCount = 7;
                }
                else
                {
                    _readRetryCount = value;
                }
            }
        }

        /// <summary>
        /// Appends the fields in a fixed order, and some labels differ from the property names:
        /// _technology is shown as RfidTechnology, _readOption as RfidReadOption and
        /// _secureReadFlags as RfidSecureOptions.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierReadParams {");
            sb.Append("ReadPositions=(");
            if (_readPositions != null)
            {
                // Each position is followed by ", ", so the last one leaves a separator before the
                // closing parenthesis; the default array gives "ReadPositions=(None, ), ".
                foreach (DataCarrierReadWritePosition position in _readPositions)
                {
                    sb.Append(position.ToString());
                    sb.Append(", ");
                }
            }
            sb.Append("), ");
            sb.Append("RfidTechnology=(");
            sb.Append(_technology.ToString());
            sb.Append("), ");
            sb.Append("RfidReadOption=");
            sb.Append(_readOption.ToString());
            sb.Append(", ");
            sb.Append("RfidSecureOptions=(");
            sb.Append(_secureReadFlags.ToString());
            sb.Append("), ");
            sb.Append("RfidOrientationBarcode=(");
            // The shared orientation field is printed under its obsolete name
            // RfidOrientationBarcode.
            sb.Append(_useRfidOrientationBarcode.ToString());
            sb.Append("), ");
            sb.Append("AllowedManufacturersCheckAlgorithm=");
            sb.Append(_allowedManufacturersCheckAlgorithm.ToString());
            sb.Append(", ");
            sb.Append("RfidAllowedManufacturerList=(");
            // Throws NullReferenceException if the list holds a null entry.
            foreach (RfidManufacturer mfg in _allowedRfidTicketManufacturers)
            {
                // Each manufacturer is written as its Name followed by its Code in parentheses.
                sb.Append(mfg.Name);
                sb.Append(" (");
                sb.Append(mfg.Code.ToString());
                sb.Append("), ");
            }
            sb.Append("), ");
            sb.Append("CreateOnly=");
            sb.Append(_createOnly.ToString());
            sb.Append(", ");
            sb.Append("Iso14443AUidStandard=");
            sb.Append(_iso14443AUidStandard.ToString());
            sb.Append(", ");
            sb.Append("RetriesOnError=");
            sb.Append(_readRetryCount.ToString());
            sb.Append(", ");
            sb.Append("Eject=");
            sb.Append(_eject.ToString());
            // The result ends with "} ", a closing brace and then a space.
            sb.Append("} ");
            return sb.ToString();
        }
    }
}
