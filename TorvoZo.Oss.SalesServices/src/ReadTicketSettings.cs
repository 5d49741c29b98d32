using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class contains the parameters of reading a ticket.
    /// </summary>
    public class ReadTicketSettings
    {
        /// <summary>
        /// Default is 3 retries. The setter keeps the value within 1 to 7.
        /// </summary>
        private int _readRetryCount = 3;
        /// <summary>
        /// Standard is the default technology. OCC is held as a flag inside this same value.
        /// </summary>
        private DataCarrierTechnology _technology = DataCarrierTechnology.TorvoZo;
        /// <summary>
        /// Unlike ProduceTicketSettings, reading does not eject by default.
        /// </summary>
        private bool _eject;
        private TicketPosition _feedPosition = TicketPosition.FrontSide;
        private bool _serialNumberOnly;
        private bool _iso14443AUidStandard = true;
        private SecureReadOptions _secureReadOptions;
        private bool _cancelable;
        private AntennaUsage _antennaUsage;
        private List<RfidManufacturer> _allowedRfidManufacturers = new List<RfidManufacturer>();
        private AllowedManufacturersCheckAlgorithm _allowedManufacturersCheckAlgorithm;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadTicketSettings"/> class.
        /// </summary>
        public ReadTicketSettings()
        { }

        /// <summary>
        /// Gets or sets a value indicating whether the ticket is to be ejected after reading.
        /// </summary>
        public bool Eject
        {
            get { return this._eject; }
            set { this._eject = value; }
        }

        /// <summary>
        /// Gets or sets the max count of retries in case of read errors.
        /// No effect on barcode ticket
        /// </summary>
        public int RetriesOnError
        {
            set
            {
                // Out-of-range values are clamped rather than rejected: 0 or -5 becomes 1, and 10
                // becomes 7.
                if (value < 1)
                    this._readRetryCount = 1;
                else if (value > 7)
                    this._readRetryCount = 7;
                else
                    this._readRetryCount = value;
            }
            get { return this._readRetryCount; }
        }

        /// <summary>
        /// Return only serial number no TorvoZo part of card data to be read, resulting in a DataCarrierPartialReadException().
        /// </summary>
        public bool SerialNumberOnly
        {
            get { return this._serialNumberOnly; }
            set { this._serialNumberOnly = value; }
        }

        /// <summary>
        /// Use ISO 14443A UID Standard or ISO Anti-collision.
        /// </summary>
        /// <remarks>
        /// The chip's UID is composed of 4, 7 or 10 bytes; derived from the chip manufacturer (block no 0) or the TorvoZo storage layout
        /// The standard is according to ISO 14443A-3 (http://www.iso.org)
        /// ISO Anti-collision IS version of ISO 14443A
        /// </remarks>
        public bool Iso14443AUidStandard
        {
            get { return this._iso14443AUidStandard; }
            set { this._iso14443AUidStandard = value; }
        }

        /// <summary>
        /// Gets or sets whether On Card Compatibility is to be used in reading the chip
        /// </summary>
        public bool OnCardCompatibility
        {
            // OCC is a flag bit within Technology, not a separate field. Setting Technology also
            // changes this value.
            get { return (this._technology & DataCarrierTechnology.OnCardCompatibility) != 0; }
            set
            {
                if (value)
                {
                    // Sets only the OCC bit and leaves the other technology flags as they are.
                    this._technology |= DataCarrierTechnology.OnCardCompatibility;
                }
                else
                {
                    // Clears only the OCC bit. This path does not go through the Null check in the
                    // Technology setter.
                    this._technology &= ~DataCarrierTechnology.OnCardCompatibility;
                }
            }
        }

        /// <summary>
        /// Gets or sets the assumed chip technology
        /// </summary>
        public DataCarrierTechnology Technology
        {
            get { return this._technology; }
            set
            {
                // Only the Null value is rejected. Any other combination of flags is stored as
                // given.
                if (value == DataCarrierTechnology.None)
                    throw new ArgumentException("specified value must not be null", "value");
                this._technology = value;
            }
        }

        /// <summary>
        /// Gets or sets read security flags
        /// </summary>
        public SecureReadOptions SecureReadOptions
        {
            get { return this._secureReadOptions; }
            set { this._secureReadOptions = value; }
        }

        /// <summary>
        /// Gets or sets the target feed position.
        /// </summary>
        /// <returns>Returns a <see cref="TicketPosition" /> typed value.</returns>
        public TicketPosition FeedPosition
        {
            get { return this._feedPosition; }
            set { this._feedPosition = value; }
        }

        /// <summary>
        /// Gets or sets whether card reading process may be canceled by the cardholder
        /// resulting in an DataCarrierTransactionCanceledException() upon cancellation.
        /// This will reject ticket for order list, but appears in request order
        /// no effect on DSP-103.
        /// </summary>
        public bool Cancelable
        {
            get { return this._cancelable; }
            set { this._cancelable = value; }
        }

        /// <summary>
        /// Gets or sets CPU / backup antenna usage to be used while reading RFID cards
        /// </summary>
        public AntennaUsage ReadAntennaUsage
        {
            get { return this._antennaUsage; }
            set { this._antennaUsage = value; }
        }

        /// <summary>
        /// Gets or sets allowed Rfid manufactures to be expected when reading a data carrier.
        /// </summary>
        /// <remarks>
        /// List could be empty.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWherApropriate")]
        public List<RfidManufacturer> AllowedRfidManufacturers
        {
            get { return this._allowedRfidManufacturers; }
            set
            {
                // Null is refused so that ToString can enumerate the list. An empty list is
                // allowed.
                if (value == null)
                    throw new ArgumentNullException("value");

                this._allowedRfidManufacturers = value;
            }
        }

        /// <summary>
        /// Gets or sets the conditional or strict algorithm for evaluation the list of allowed RFID manufacturers
        /// </summary>
        public AllowedManufacturersCheckAlgorithm AllowedManufacturersCheckAlgorithm
        {
            get { return this._allowedManufacturersCheckAlgorithm; }
            set { this._allowedManufacturersCheckAlgorithm = value; }
        }

        /// <summary>
        /// Compiles a human readable description comprising all members of an instance.
        /// </summary>
        /// <returns>Settings as a string.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("ReadTicketSettings: { ");
            sb.Append(", FeedPosition=");
            sb.Append(this.FeedPosition);
            sb.Append(", Cancelable=");
            sb.Append(this.Cancelable);
            sb.Append(", Eject=");
            sb.Append(this.Eject);
            sb.Append(", RfidAntennaUsage=");
            sb.Append(this.ReadAntennaUsage);
            sb.Append(", RfidTechnology=(");
            sb.Append(this.Technology);
            sb.Append(")");
            sb.Append(", RfidSerialNumberOnly=");
            sb.Append(this.SerialNumberOnly);
            sb.Append(", RfidIso14443AUidStandard=");
            sb.Append(this.Iso14443AUidStandard);
            sb.Append(", RfidSecurityFlags=");
            sb.Append(this.SecureReadOptions);
            sb.Append(", AllowedManufacturersCheckAlgorithm=(");
            sb.Append(this.AllowedManufacturersCheckAlgorithm);
            sb.Append(", RfidAllowedManufacturers=(");
            // Enumerates the backing field directly. Its non-null state is kept by the property
            // setter and the initializer.
            foreach (RfidManufacturer item in this._allowedRfidManufacturers)
            {
                sb.Append(item.Name);
                sb.Append(", ");
            }
            sb.Append(")");
            sb.Append("} ");
            return sb.ToString();
        }
    }
}
