using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class contains the parameters of the ticket production.
    /// </summary>
    [DebuggerDisplay("Settings={this.ToString(),nq}")]
    public class ProduceTicketSettings : ICloneable
    {
        /// <summary>
        /// Default is one step to FrontSide. The array is never null or empty: the setter rejects
        /// both and every constructor stores one element. The getter at 125 depends on this.
        /// </summary>
        private TicketPosition[] _ticketFeedPositions = new TicketPosition[] { TicketPosition.FrontSide };

        private TicketFeedOptions _ticketFeedOptions;

        private bool _eject = true;

        private TicketPosition? _ticketEjectPosition;

        private bool _eraseBeforePrint;

        private TicketEraseOption? _eraseMode;

        private bool _iso14443AUidStandard = true;

        private TicketStripe _ticketStripe;

        private PaymentBarcodeData _paymentBarcodeData;

        private bool _serialNumberOnly;

        private bool _onCardCompatibility;

        private AntennaUsage _antennaUsage;

        private SecureReadOptions _secureReadOptions;

        private bool _useRfidOrientationBarcode;

        private List<RfidManufacturer> _allowedRfidManufacturers = new List<RfidManufacturer>();

        private AllowedManufacturersCheckAlgorithm _allowedManufacturersCheckAlgorithm;

        private List<ChipId> _allowedRfidChipIds = new List<ChipId>();

        private bool _checkAllowedRfidChipIds;

        private bool _checkDataCarrierPrintableSurfaceOrientation;

        private bool _checkDataCarrierReusable = true;

        private bool _checkFlexspaceThermalTypeReusable = true;

        private bool _checkFlexspaceStructureReusable;

        /// <summary>
        /// Default set of structures accepted by the reusable-structure check. The list is only
        /// applied when CheckFlexspaceStructureReusable is true, and that flag defaults to false.
        /// </summary>
        private List<CardFlags.Structure> _flexspaceStructureReusableValues = new List<CardFlags.Structure>
        {
            CardFlags.Structure.Standard,
            CardFlags.Structure.StandardWithReusableBackSide,
            CardFlags.Structure.WideFormatWithReusableBackSide,
            CardFlags.Structure.TopDomeWithReusableBackSide,
            CardFlags.Structure.BackDomeWithReusableBackSide,
            CardFlags.Structure.WideFormatPagedAdsWithReusableBackSide,
            CardFlags.Structure.NarrowFormatPagedAdsWithReusableBackSide
        };

        /// <summary>
        /// These card checks default to true, so a new instance starts with them enabled.
        /// </summary>
        private bool _checkTorvozoKeytixOnly = true;

        private bool _checkFlexspaceDataCarrierPrintable = true;

        private bool _confirmCancelation;

        /// <summary>
        /// The nullable int values below mean "use the device configuration" when null. ToString
        /// prints them as "(as configured)".
        /// </summary>
        private int? _printIntensityPercent;

        private int? _eraseIntensityPercent;

        private int? _pressure;

        /// <summary>
        /// Milliseconds. The default of 7500 is 7.5 seconds.
        /// </summary>
        private int _manualFeedTimeout = 7500;

        /// <summary>
        /// Milliseconds. The default of 15000 is 15 seconds, twice the feed timeout.
        /// </summary>
        private int _manualRemoveTimeout = 15000;

        private CreatePermissionAlgorithm _createPermissionAlgorithm = CreatePermissionAlgorithm.ServerOnly;

        private TicketCodingMode? _ticketCodingMode;

        private bool? _writeEmergencyDataLayer;

        private bool? _verify;

        private bool? _suppressPrinting;

        private bool? _enforceCoding;

        private bool? _suppressCoding;

        private bool _checkAddOnProductsOnSameTicketForIdenticalDataCarrier;

        private BarcodeSymbology _barcodeSymbology = BarcodeSymbology.Code_128;

        /// <summary>
        /// The ticket feedt position through all steps the ticket has to be fed started with the first step.
        /// </summary>
        /// <remarks>
        /// Setting this property replaces <see cref="TicketFeedPositions" /> with this single position.
        /// </remarks>
        public TicketPosition TicketFeedPosition
        {
            // Index 0 is always present because of the non-empty rule, so no length check is
            // needed here.
            get { return this._ticketFeedPositions[0]; }
            // Replaces the whole step list. A three-step feed set up through TicketFeedPositions
            // becomes a single step after this setter runs.
            set { this._ticketFeedPositions = new TicketPosition[] { value }; }
        }

        /// <summary>
        /// The ticket feed positions also known as target positions.
        /// Since the ticket feed is implemented in several steps, this is the complete list of all single steps, where to feed the ticket to (in chronological order).
        /// </summary>
        /// <returns>Returns an array of <see cref="TicketPosition"/></returns>
        public TicketPosition[] TicketFeedPositions
        {
            // Returns the stored array itself, not a copy. If a caller edits its elements, the
            // settings change too, with no validation.
            get { return this._ticketFeedPositions; }
            set
            {
                // Null is rejected so that TicketFeedPosition, the copy constructor and ToString
                // can index and enumerate without null checks.
                if (value == null)
                    throw new ArgumentNullException("value");
                // An empty array would make the TicketFeedPosition getter throw
                // IndexOutOfRangeException, so it is refused here.
                if (value.Length == 0)
                    throw new ArgumentException("The array of ticket feed position must contain at least one item", "value");
                // Keeps the caller's array reference. Later edits the caller makes to that array
                // show up in these settings.
                this._ticketFeedPositions = value;
            }
        }

        /// <summary>
        /// Gets or sets ticket feed options
        /// </summary>
        /// <remarks>
        /// This value is only relevant in manual ticket feed mode.
        /// </remarks>
        public TicketFeedOptions TicketFeedOptions
        {
            get { return this._ticketFeedOptions; }
            set { this._ticketFeedOptions = value; }
        }

        /// <summary>
        /// The <see cref="TicketStripe" /> class.
        /// </summary>
        public TicketStripe TicketStripe
        {
            get { return this._ticketStripe; }
            set { this._ticketStripe = value; }
        }

        /// <summary>
        /// Gets or sets the ticket eject target position.
        /// This option is only to be used for post production writing on RFID ticket, i.e. this is not relevant for normal ticket production.
        /// </summary>
        /// <returns>Returns a <see cref="TicketPosition" /> typed value or null using the device's configuration.</returns>
        public TicketPosition? TicketEjectPosition
        {
            get { return this._ticketEjectPosition; }
            set { this._ticketEjectPosition = value; }
        }

        /// <summary>
        /// Gets or sets whether the ticket is to be ejected after printing (default = true).
        /// Ticket eject is skipped in case of multi feed tickets with defined eject position <see cref="TicketFeedPosition"/> controlled by postficier.
        /// </summary>
        public bool Eject
        {
            get { return this._eject; }
            set { this._eject = value; }
        }

        /// <summary>
        /// Gets or sets whether the ticket is to be erased before printing
        /// </summary>
        public bool EraseBeforePrint
        {
            get { return this._eraseBeforePrint; }
            set { this._eraseBeforePrint = value; }
        }

        /// <summary>
        /// Gets or sets erase mode
        /// Note: option always erase strip to the end, if Erase was successful
        /// full strip gets blank. If the erase mode is partial in_used (full)
        /// and the end strip is reached erase is in status no done (invalid data carrier operation).
        /// </summary>
        /// <returns>Returns a <see cref="TicketEraseOption"/> typed value or null using the device's configuration.</returns>
        public TicketEraseOption? EraseOption
        {
            get { return this._eraseMode; }
            set { this._eraseMode = value; }
        }

        /// <summary>
        /// Gets or sets payment barcode data
        /// </summary>
        /// <returns>Returns a <see cref="PaymentBarcodeData"/> class instance.</returns>
        public PaymentBarcodeData PaymentBarcodeData
        {
            get { return this._paymentBarcodeData; }
            set { this._paymentBarcodeData = value; }
        }

        /// <summary>
        /// Return only ISO 14443A UID as data carrier informatin, no TorvoZo part of card data to be read, resulting in a DataCarrierPartialReadException().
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
        /// Ticket cards only supports OCC (On Card Compatibility).
        /// </summary>
        public bool OnCardCompatibility
        {
            get { return this._onCardCompatibility; }
            set { this._onCardCompatibility = value; }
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
        /// Gets or sets secure read data carrier flags to determine the way data carrier information is read per device (thermal) Flexspace and ticket
        /// </summary>
        public SecureReadOptions SecureReadOptions
        {
            get { return this._secureReadOptions; }
            set { this._secureReadOptions = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not orientation barcode to determine which side of printable surface of RFID card should be read
        /// </summary>
        /// <remarks>
        /// User orientation barcode to determine which side of printable surface of RFID card should be read. When it is false front side and then back side will be read one by one.
        /// </remarks>
        public bool UseRfidOrientationBarcode
        {
            get { return this._useRfidOrientationBarcode; }
            set { this._useRfidOrientationBarcode = value; }
        }

        /// <summary>
        /// Gets or sets allowed Rfid manufactures to be expected when reading a data carrier.
        /// </summary>
        /// <remarks>
        /// List could be empty.
        /// </remarks>
        public List<RfidManufacturer> AllowedRfidManufacturers
        {
            // Returns the live list. Callers can add or remove manufacturers directly, and the
            // null check in the setter is the only guard.
            get { return this._allowedRfidManufacturers; }
            set
            {
                // Null is refused so that the copy constructor and ToString can enumerate without
                // checks. An empty list is allowed.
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
        /// Gets or sets whether use or not passed allowed chip identifier list in card reader.
        /// </summary>
        /// <remarks>
        /// List could be empty.
        /// </remarks>
        public List<ChipId> AllowedRfidChipIds
        {
            get { return this._allowedRfidChipIds; }
            set
            {
                // Null is refused, but an empty list is accepted.
                if (value == null)
                    throw new ArgumentNullException("value");

                this._allowedRfidChipIds = value;
            }
        }

        /// <summary>
        /// Gets or sets whether use or not passed allowed chip identifier list in card reader.
        /// </summary>
        public bool CheckAllowedRfidChipIds
        {
            get { return this._checkAllowedRfidChipIds; }
            set { this._checkAllowedRfidChipIds = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not surface orientation in checking data carrier printable state
        /// </summary>
        public bool CheckDataCarrierPrintableSurfaceOrientation
        {
            get { return this._checkDataCarrierPrintableSurfaceOrientation; }
            set { this._checkDataCarrierPrintableSurfaceOrientation = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not reusable property of RFID cards in checking data carrier is available, within all available Flexspace ticket cards, in general.
        /// </summary>
        /// <remarks>
        /// RFID Cards types could be use againg(reuse) or be thrown away (no reuse).
        /// </remarks>
        public bool CheckDataCarrierReusable
        {
            get { return this._checkDataCarrierReusable; }
            set { this._checkDataCarrierReusable = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not <see cref="CardFlags.Structure"/> in thermal type of flexspace RFID card to be allowed for processing.
        /// </summary>
        public bool CheckFlexspaceThermalTypeReusable
        {
            get { return this._checkFlexspaceThermalTypeReusable; }
            set { this._checkFlexspaceThermalTypeReusable = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not allowed flexspace structures for processing.
        /// </summary>
        public bool CheckFlexspaceStructureReusable
        {
            get { return this._checkFlexspaceStructureReusable; }
            set { this._checkFlexspaceStructureReusable = value; }
        }

        /// <summary>
        /// Gets or sets list of reusable flexspace card structures that passed list to be used in check or not
        /// </summary>
        public List<CardFlags.Structure> FlexspaceStructureReusableValues
        {
            get { return this._flexspaceStructureReusableValues; }
            set
            {
                // Null is refused because the copy constructor copies this list and ToString
                // enumerates it.
                if (value == null)
                    throw new ArgumentNullException("value");

                this._flexspaceStructureReusableValues = value;
            }
        }

        /// <summary>
        /// Gets or sets whether use or not TORVOZO Keytix only ticket cards to be allowed for processing
        /// </summary>
        public bool CheckTorvozoKeytixOnly
        {
            get { return this._checkTorvozoKeytixOnly; }
            set { this._checkTorvozoKeytixOnly = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not flexspace property printable. Not printable blocks reading back.
        /// </summary>
        public bool CheckFlexspaceDataCarrierPrintable
        {
            get { return this._checkFlexspaceDataCarrierPrintable; }
            set { this._checkFlexspaceDataCarrierPrintable = value; }
        }

        /// <summary>
        /// Gets or sets whether use or not check to be perform whether AddOnProducts are placed correctly on one ticket for each item
        /// </summary>
        public bool CheckAddOnProductsOnSameTicketForIdenticalDataCarrier
        {
            get { return this._checkAddOnProductsOnSameTicketForIdenticalDataCarrier; }
            set { this._checkAddOnProductsOnSameTicketForIdenticalDataCarrier = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user must confirm the ticket removal after a canceled production process.
        /// </summary>
        public bool ConfirmCancelation
        {
            get { return this._confirmCancelation; }
            set { this._confirmCancelation = value; }
        }

        /// <summary>
        /// Gets or sets a print head intensity value (in percent).
        /// </summary>
        public int? PrintIntensityPercent
        {
            get { return this._printIntensityPercent; }
            set
            {
                // The accepted range is inclusive: 50 and 150 pass, while 49 and 151 throw. Null
                // skips both checks and falls back to the device configuration.
                if (value.HasValue && value < 50)
                    throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");
                if (value.HasValue && value > 150)
                    throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");
                this._printIntensityPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets a print head intensity for erase mode (in percent).
        /// </summary>
        public int? EraseIntensityPercent
        {
            get { return this._eraseIntensityPercent; }
            set
            {
                // Same inclusive 50 to 150 range as PrintIntensityPercent. Null is allowed and
                // means the configured value.
                if (value.HasValue && value < 50)
                    throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");
                if (value.HasValue && value > 150)
                    throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");
                this._eraseIntensityPercent = value;
            }
        }

        /// <summary>
        /// Gets or sets the print head pressure. (only for thermal tickets)
        /// </summary>
        public int? PrintHeadPressure
        {
            get { return this._pressure; }
            set
            {
                // A lifted comparison with null is false, so null passes and means the configured
                // pressure. Zero is accepted; only negative values throw.
                if (value < 0)
                    throw new ArgumentException("The print head pressure value must not be less than 0", "value");
                this._pressure = value;
            }
        }

        /// <summary>
        /// Gets or sets the time in milli seconds until a manual ticket feed must be completed after the ticket has been fed in.
        /// </summary>
        /// <remarks>
        /// The default value is 7500 ms. 
        /// </remarks>
        public int ManualFeedTimeout
        {
            get { return this._manualFeedTimeout; }
            set { this._manualFeedTimeout = value; }
        }

        /// <summary>
        /// Gets or sets the time in milli seconds until a manual ticket feed must be completed after the ticket has been ejected or fed out (removed).
        /// </summary>
        /// <remarks>
        /// The default value is 15000 ms. 
        /// </remarks>
        public int ManualRemoveTimeout
        {
            get { return this._manualRemoveTimeout; }
            set { this._manualRemoveTimeout = value; }
        }

        /// <summary>
        /// Gets or sets a property that indicates whether to use device configuration local (Terminal Straight Operation) or central (Server configuration),
        /// </summary>
        /// <remarks> For systems allow and support <see cref="TorvoZo.Oss.SalesServices.CreatePermissionAlgorithm.ServerOnly"/>. Default value is <see cref="TorvoZo.Oss.SalesServices.CreatePermissionAlgorithm.ServerOnly"/></remarks>
        public CreatePermissionAlgorithm CreatePermissionAlgorithm
        {
            get { return this._createPermissionAlgorithm; }
            set { this._createPermissionAlgorithm = value; }
        }

        /// <summary>
        /// Optional ticket coding mode. Ticket encoding will be skipped for <see cref="TorvoZo.Oss.Inventory.TicketCodingMode.None"/>
        /// If <see cref="TorvoZo.Oss.Inventory.TicketCodingMode"/> passed as null then default user mode from device Confuguration will be used..
        /// </summary>
        public TicketCodingMode? TicketCodingMode
        {
            get { return this._ticketCodingMode; }
            set { this._ticketCodingMode = value; }
        }

        /// <summary>
        /// Optional value, indicated that Emergency Data Layer has to be write or not, for devices supporting this optoin.
        /// </summary>
        public bool? WriteEmergencyDataLayer
        {
            get { return this._writeEmergencyDataLayer; }
            set { this._writeEmergencyDataLayer = value; }
        }

        /// <summary>
        /// Verify or not data carrier
        /// </summary>
        public bool? Verify
        {
            get { return this._verify; }
            set { this._verify = value; }
        }

        /// <summary>
        /// Suppress or not data carrier printing
        /// </summary>
        public bool? SuppressPrinting
        {
            get { return this._suppressPrinting; }
            set { this._suppressPrinting = value; }
        }

        /// <summary>
        /// Enforce or not data carrier coding
        /// </summary>
        public bool? EnforceCoding
        {
            get { return this._enforceCoding; }
            set { this._enforceCoding = value; }
        }

        /// <summary>
        /// Suppress or not data carrier coding
        /// </summary>
        public bool? SuppressCoding
        {
            get { return this._suppressCoding; }
            set { this._suppressCoding = value; }
        }

        /// <summary>
        /// Gets or sets the ticket <see cref="Common.Identifications.BarcodeSymbology" />.
        /// The default value is <see cref="Common.Identifications.BarcodeSymbology.Code_128" />.
        /// </summary>
        public BarcodeSymbology BarcodeSymbology
        {
            get { return this._barcodeSymbology; }
            set { this._barcodeSymbology = value; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ProduceTicketSettings"/> class.
        /// </summary>
        public ProduceTicketSettings()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProduceTicketSettings"/> class.
        /// </summary>
        /// <param name="feedPosition">The target feed position.</param>
        public ProduceTicketSettings(TicketPosition feedPosition)
        {
            // Builds the single-element array directly. This keeps the non-empty feed-position
            // rule without going through the property setter.
            this._ticketFeedPositions = new TicketPosition[] { feedPosition };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProduceTicketSettings"/> class.
        /// </summary>
        /// <param name="feedPosition">The target feed position.</param>
        /// <param name="eraseBeforePrint">True to erase the ticket before printing the data on it; otherwise false.</param>
        public ProduceTicketSettings(TicketPosition feedPosition, bool eraseBeforePrint)
        {
            this._ticketFeedPositions = new TicketPosition[] { feedPosition };
            this._eraseBeforePrint = eraseBeforePrint;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProduceTicketSettings" /> class
        /// copying the property settings from another instance.
        /// </summary>
        /// <param name="obj">Another instance of the settings.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public ProduceTicketSettings(ProduceTicketSettings obj)
        {
            // A null obj throws NullReferenceException at this first field access. No
            // ArgumentNullException is raised.
            this._confirmCancelation = obj._confirmCancelation;
            this._eject = obj._eject;
            this._eraseBeforePrint = obj._eraseBeforePrint;
            this._eraseIntensityPercent = obj._eraseIntensityPercent;
            this._printIntensityPercent = obj._printIntensityPercent;
            this._pressure = obj._pressure;
            this._verify = obj._verify;
            this._antennaUsage = obj._antennaUsage;
            this._onCardCompatibility = obj._onCardCompatibility;
            this._serialNumberOnly = obj._serialNumberOnly;
            this._iso14443AUidStandard = obj._iso14443AUidStandard;
            this._secureReadOptions = obj._secureReadOptions;
            this._useRfidOrientationBarcode = obj._useRfidOrientationBarcode;
            this._allowedManufacturersCheckAlgorithm = obj._allowedManufacturersCheckAlgorithm;
            // Copies into a new list so that adding to or removing from the clone's list leaves
            // the source unchanged. The RfidManufacturer elements themselves are still shared.
            this._allowedRfidManufacturers = new List<RfidManufacturer>(obj._allowedRfidManufacturers);
            this._manualFeedTimeout = obj._manualFeedTimeout;
            this._manualRemoveTimeout = obj._manualRemoveTimeout;
            // Array.Clone makes a separate array of the enum values, so reassigning a step in one
            // instance does not affect the other.
            this._ticketFeedPositions = (TicketPosition[])obj._ticketFeedPositions.Clone();
            this._ticketFeedOptions = obj._ticketFeedOptions;
            this._createPermissionAlgorithm = obj._createPermissionAlgorithm;
            this._ticketCodingMode = obj._ticketCodingMode;
            this._writeEmergencyDataLayer = obj._writeEmergencyDataLayer;
            // The nested objects are copied only when present. Otherwise the new instance keeps
            // its default of null.
            if (obj._paymentBarcodeData != null)
            {
                this._paymentBarcodeData = new PaymentBarcodeData(obj._paymentBarcodeData);
            }
            if (obj._ticketStripe != null)
            {
                // Clone returns object, so a cast is needed. The depth of the copy depends on
                // TicketStripe.Clone.
                this._ticketStripe = (TicketStripe)obj._ticketStripe.Clone();
            }
            // Without a value the field keeps its default of null, which is the same result as
            // copying the null.
            if (obj._ticketEjectPosition.HasValue)
            {
                this._ticketEjectPosition = obj._ticketEjectPosition;
            }
            this._checkFlexspaceDataCarrierPrintable = obj._checkFlexspaceDataCarrierPrintable;
            this._checkDataCarrierReusable = obj._checkDataCarrierReusable;
            this._checkFlexspaceThermalTypeReusable = obj._checkFlexspaceThermalTypeReusable;
            this._checkFlexspaceStructureReusable = obj._checkFlexspaceStructureReusable;
            // A new list, so edits to the clone's structure list do not reach the source.
            this._flexspaceStructureReusableValues = new List<CardFlags.Structure>(obj._flexspaceStructureReusableValues);
            this._checkTorvozoKeytixOnly = obj._checkTorvozoKeytixOnly;
            this._checkAddOnProductsOnSameTicketForIdenticalDataCarrier = obj._checkAddOnProductsOnSameTicketForIdenticalDataCarrier;
            this._suppressPrinting = obj._suppressPrinting;
            this._enforceCoding = obj._enforceCoding;
            this._suppressCoding = obj._suppressCoding;
            this._allowedRfidChipIds = new List<ChipId>(obj._allowedRfidChipIds);
            this._checkAllowedRfidChipIds = obj._checkAllowedRfidChipIds;
            this._checkDataCarrierPrintableSurfaceOrientation = obj._checkDataCarrierPrintableSurfaceOrientation;
            this._barcodeSymbology = obj._barcodeSymbology;
            this._eraseMode = obj._eraseMode;
        }

        /// <summary>
        /// Creates and returns a clone of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public object Clone() { return new ProduceTicketSettings(this); }

        /// <summary>
        /// Compiles a human readable description comprising all members of an instance.
        /// </summary>
        /// <returns>Settings as a string.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("ProduceTicketSettings: { ");
            sb.Append("ConfirmCancelation=");
            sb.Append(this.ConfirmCancelation);
            sb.Append(", Verify=");
            // Null means the device configuration decides, and it is shown as "(as configured)".
            if (this.Verify != null)
            {
                sb.Append(this.Verify);
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", Eject=");
            sb.Append(this.Eject);
            // The eject position is written only when ejecting is enabled. With Eject false, the
            // key is left out entirely.
            if (this.Eject)
            {
                sb.Append(", EjectPosition=");
                if (this._ticketEjectPosition.HasValue)
                {
                    sb.Append(this._ticketEjectPosition.Value);
                }
                else
                {
                    sb.Append("(as configured)");
                }
            }
            sb.Append(", EraseBeforePrint=");
            sb.Append(this.EraseBeforePrint);
            sb.Append(", EraseMode=");
            if (this.EraseOption.HasValue)
            {
                sb.Append(this.EraseOption);
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", RfidAntennaUsage=");
            sb.Append(this.ReadAntennaUsage);
            // The technology always starts with TorvoZo. OCC is appended only when
            // OnCardCompatibility is set, for example "(TorvoZo, OCC)".
            sb.Append(", RfidTechnology=(TorvoZo");
            if (this.OnCardCompatibility)
            {
                sb.Append(", OCC");
            }
            sb.Append(")");
            sb.Append(", RfidSerialNumberOnly=");
            sb.Append(this.SerialNumberOnly);
            sb.Append(", RfidIso14443AUidStandard=");
            sb.Append(this.Iso14443AUidStandard);
            sb.Append(", RfidSecurityFlags=");
            sb.Append(this.SecureReadOptions);
            sb.Append(", RfidOrientationBarcode=");
            sb.Append(this.UseRfidOrientationBarcode);
            sb.Append(", RfidCheckFlexspaceDataCarrierPrintable=");
            sb.Append(this.CheckFlexspaceDataCarrierPrintable);
            sb.Append(", RfidCheckDataCarrierReusable=");
            sb.Append(this.CheckDataCarrierReusable);
            sb.Append(", RfidCheckFlexspaceThermalTypeReusable=");
            sb.Append(this.CheckFlexspaceThermalTypeReusable);
            sb.Append(", RfidCheckFlexspaceStructureReusableValues=");
            sb.Append(this.CheckFlexspaceStructureReusable);
            sb.Append(", RfidFlexspaceStructureReusableValues=(");
            // Each item is followed by ", ", so the list ends with a trailing separator, for
            // example "(Standard, )". An empty list gives "()".
            foreach (CardFlags.Structure structure in this.FlexspaceStructureReusableValues)
            {
                sb.Append(structure);
                sb.Append(", ");
            }
            sb.Append(")");
            sb.Append(", AllowedManufacturersCheckAlgorithm=");
            sb.Append(this.AllowedManufacturersCheckAlgorithm);
            sb.Append(", RfidAllowedManufacturerList=(");
            foreach (RfidManufacturer rfidManufacturer in this.AllowedRfidManufacturers)
            {
                sb.Append(rfidManufacturer.Name);
                sb.Append(", ");
            }
            sb.Append(")");
            sb.Append(", RfidCheckTorvozoKeytixOnly=");
            sb.Append(this.CheckTorvozoKeytixOnly);
            sb.Append(", CheckAddOnProductsOnSameTicketForIdenticalDataCarrier=");
            sb.Append(this.CheckAddOnProductsOnSameTicketForIdenticalDataCarrier);
            sb.Append(", CreatePermissionAlgorithm=");
            sb.Append(this.CreatePermissionAlgorithm);
            // Null coding mode and null emergency-layer flag leave their keys out of the text
            // entirely. They are not printed as "(as configured)".
            if (this.TicketCodingMode != null)
            {
                sb.Append(", TicketCodingMode=");
                sb.Append(this.TicketCodingMode);
            }
            if (this.WriteEmergencyDataLayer.HasValue)
            {
                sb.Append(", WriteEmergencyDataLayer=");
                sb.Append(this.WriteEmergencyDataLayer);
            }
            sb.Append(", TicketFeedPositions=(");
            foreach (TicketPosition pos in this.TicketFeedPositions)
            {
                sb.Append(pos);
                sb.Append(", ");
            }
            sb.Append(")");
            sb.Append(", TicketFeedOptions=");
            sb.Append(this.TicketFeedOptions);
            sb.Append(", EraseIntensity=");
            if (this.EraseIntensityPercent.HasValue)
            {
                sb.Append(this.EraseIntensityPercent);
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", PrintIntensity=");
            if (this.PrintIntensityPercent.HasValue)
            {
                sb.Append(this.PrintIntensityPercent);
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", PrintHeadPressure=");
            if (this.PrintHeadPressure.HasValue)
            {
                sb.Append(this.PrintHeadPressure);
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", ManualFeedTimeout=");
            sb.Append(this.ManualFeedTimeout);
            sb.Append(", ManualRemoveTimeout=");
            sb.Append(this.ManualRemoveTimeout);
            // The nested settings are appended using their own ToString text and have no key name
            // in front.
            if (this.PaymentBarcodeData != null)
            {
                sb.Append(", ");
                sb.Append(this.PaymentBarcodeData);
            }
            if (this.TicketStripe != null)
            {
                sb.Append(", ");
                sb.Append(this.TicketStripe);
            }
            sb.Append(", SuppressPrinting=");
            // When null, the key is still written but followed by no value, for example
            // "SuppressPrinting=, EnforceCoding=".
            if (this.SuppressPrinting.HasValue)
            {
                sb.Append(this.SuppressPrinting);
            }
            sb.Append(", EnforceCoding=");
            if (this.EnforceCoding.HasValue)
            {
                sb.Append(this.EnforceCoding);
            }
            sb.Append(", SuppressCoding=");
            if (this.SuppressCoding.HasValue)
            {
                sb.Append(this.SuppressCoding);
            }
            sb.Append(", BarcodeSymbology=");
            sb.Append(this.BarcodeSymbology);
            sb.Append(" } ");
            return sb.ToString();
        }
    }
}
