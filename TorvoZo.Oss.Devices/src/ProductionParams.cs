/*
 * Collects the production settings for ticket handling: eject flag and position, ticket stripe,
 * cancel confirmation, manual feed and remove timeouts, and a set of check switches for data
 * carriers, flexspace cards and RFID chip ids. Each property is a plain getter and setter over one
 * field, except the two list properties, which refuse null. Some checks start enabled, the rest
 * start off, and the flexspace structure list starts with seven structures, so a freshly built
 * instance already carries a default check configuration. ToString writes every setting into one
 * line for logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class ProductionParams : ProductionParamsBase
    {
        /// <summary>
        /// Starts true, as do the two flexspace thermal-type checks; the remaining check flags
        /// start false.
        /// </summary>
        private bool _checkDataCarrierReusable = true;
        private bool _checkDataCarrierPrintableSurfaceOrientation;
        private bool _checkFlexspaceThermalTypePrintable = true;
        private bool _checkFlexspaceThermalTypeReusable = true;
        private bool _checkFlexspaceStructureReusable;
        private bool _checkTorvozoKeytixOnly;
        private bool _checkAddOnProductsOnSameTicketForIdenticalDataCarrier;
        private bool _checkAllowedRfidChipIds;
        /// <summary>
        /// Default set of seven card structures that goes with CheckFlexspaceStructureReusable. The
        /// initializer runs per instance, so each object gets its own list and edits made through
        /// the getter do not reach other instances.
        /// </summary>
        private List<CardFlags.Structure> _flexspaceStructureReusableValues =
            new List<CardFlags.Structure>() {
            CardFlags.Structure.IsoId1Laminated,
			CardFlags.Structure.IsoId1Plastics,
			CardFlags.Structure.KeyRing,
			CardFlags.Structure.KeyWrist,
			CardFlags.Structure.KeyWatch,
			CardFlags.Structure.IsoId3Laminated,
			CardFlags.Structure.XL45x100Laminated
        };
        /// <summary>
        /// Starts empty, which ToString prints as "()".
        /// </summary>
        private List<ChipId> _allowedRfidChipIds = new List<ChipId>();
        private bool _eject;
        /// <summary>
        /// Null leaves the eject position to configuration; ToString prints it as "(as
        /// configured)".
        /// </summary>
        private TicketPosition? _ejectPosition;
        /// <summary>
        /// May stay null; ToString then leaves out the whole stripe block.
        /// </summary>
        private TicketStripe _ticketStripe;
        private bool _confirmCancelation;
        private int _manualFeedTimeout;
        private int _manualRemoveTimeout;

        /// <summary>
        /// All settings keep the defaults from the field initializers.
        /// </summary>
        public ProductionParams()
        {
        }

        /// <summary>
        /// Sets only Eject; every other setting keeps its field default.
        /// </summary>
        public ProductionParams(bool ejectTicket)
        {
            Eject = ejectTicket;
        }

        public bool Eject
        {
            get
            {
                return (_eject);
            }
            set
            {
                _eject = value;
            }
        }

        public TicketPosition? TicketEjectPosition
        {
            get
            {
                return (_ejectPosition);
            }
            set
            {
                _ejectPosition = value;
            }
        }

        public TicketStripe TicketStripe
        {
            get
            {
                return (_ticketStripe);
            }
            set
            {
                _ticketStripe = value;
            }
        }

        public bool ConfirmCancelation
        {
            get
            {
                return (_confirmCancelation);
            }
            set
            {
                _confirmCancelation = value;
            }
        }

        /// <summary>
        /// No range check here: any int, including a negative one, is stored as given.
        /// </summary>
        public int ManualFeedTimeout
        {
            get
            {
                return (_manualFeedTimeout);
            }
            set
            {
                _manualFeedTimeout = value;
            }
        }

        public int ManualRemoveTimeout
        {
            get
            {
                return (_manualRemoveTimeout);
            }
            set
            {
                _manualRemoveTimeout = value;
            }
        }

        public bool CheckDataCarrierReusable
        {
            get
            {
                return (_checkDataCarrierReusable);
            }
            set
            {
                _checkDataCarrierReusable = value;
            }
        }

        public bool CheckDataCarrierPrintableSurfaceOrientation
        {
            get
            {
                return (_checkDataCarrierPrintableSurfaceOrientation);
            }
            set
            {
                _checkDataCarrierPrintableSurfaceOrientation = value;
            }
        }

        /// <summary>
        /// Reads and writes _checkFlexspaceThermalTypePrintable, so the property name and the field
        /// name differ; ToString labels the value CheckFlexspaceThermalTypePrintable.
        /// </summary>
        public bool CheckFlexspaceDataCarrierPrintable
        {
            get
            {
                return (_checkFlexspaceThermalTypePrintable);
            }
            set
            {
                _checkFlexspaceThermalTypePrintable = value;
            }
        }

        /// <summary>
        /// Alias over the same field as CheckFlexspaceThermalTypeReusable, so setting either one
        /// changes both.
        /// </summary>
        [Obsolete("use property 'CheckFlexspaceThermalTypeReusable' instead!")]
        public bool CheckFlexspaceThermalType
        {
            get
            {
                return (_checkFlexspaceThermalTypeReusable);
            }
            set
            {
                _checkFlexspaceThermalTypeReusable = value;
            }
        }

        public bool CheckFlexspaceThermalTypeReusable
        {
            get
            {
                return (_checkFlexspaceThermalTypeReusable);
            }
            set
            {
                _checkFlexspaceThermalTypeReusable = value;
            }
        }

        public bool CheckFlexspaceStructureReusable
        {
            get
            {
                return (_checkFlexspaceStructureReusable);
            }
            set
            {
                _checkFlexspaceStructureReusable = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so callers can add or remove structures in
        /// place. The setter replaces the whole list and rejects null, which keeps the foreach in
        /// ToString from failing on a missing list.
        /// </summary>
        public List<CardFlags.Structure> FlexspaceStructureReusableValues
        {
            get
            {
                return (_flexspaceStructureReusableValues);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _flexspaceStructureReusableValues = value;
            }
        }

        public bool CheckTorvozoKeytixOnly
        {
            get
            {
                return (_checkTorvozoKeytixOnly);
            }
            set
            {
                _checkTorvozoKeytixOnly = value;
            }
        }

        public bool CheckAddOnProductsOnSameTicketForIdenticalDataCarrier
        {
            get
            {
                return (_checkAddOnProductsOnSameTicketForIdenticalDataCarrier);
            }
            set
            {
                _checkAddOnProductsOnSameTicketForIdenticalDataCarrier = value;
            }
        }

        /// <summary>
        /// Same contract as FlexspaceStructureReusableValues: the live list is returned for
        /// in-place edits, and null is refused on assignment.
        /// </summary>
        public List<ChipId> AllowedRfidChipIds
        {
            get
            {
                return (_allowedRfidChipIds);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _allowedRfidChipIds = value;
            }
        }

        public bool CheckAllowedRfidChipIds
        {
            get
            {
                return (_checkAllowedRfidChipIds);
            }
            set
            {
                _checkAllowedRfidChipIds = value;
            }
        }

        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            // Output order: confirm, eject, eject position, the check flags, each list after its
            // flag, the timeouts, then the stripe when present.
            buf.Append("ProductionParams {");
            buf.Append(", ConfirmCancelation=");
            buf.Append(_confirmCancelation.ToString());
            buf.Append(", Eject=");
            buf.Append(_eject.ToString());
            buf.Append(", TicketEjectPosition=");
            if (_ejectPosition.HasValue == true)
            {
                buf.Append(_ejectPosition.Value.ToString());
            }
            else
            {
                buf.Append("(as configured)");
            }
            buf.Append(", CheckAddOnProductsOnSameTicketForIdenticalDataCarrier=");
            buf.Append(_checkAddOnProductsOnSameTicketForIdenticalDataCarrier.ToString());
            buf.Append(", CheckDataCarrierReusable=");
            buf.Append(_checkDataCarrierReusable.ToString());
            buf.Append(", CheckDataCarrierPrintableSurfaceOrientation=");
            buf.Append(_checkDataCarrierPrintableSurfaceOrientation.ToString());
            buf.Append(", CheckTorvozoKeytixOnly=");
            buf.Append(_checkTorvozoKeytixOnly.ToString());
            buf.Append(", CheckFlexspaceThermalTypePrintable=");
            buf.Append(_checkFlexspaceThermalTypePrintable.ToString());
            buf.Append(", CheckFlexspaceThermalTypeReusable=");
            buf.Append(_checkFlexspaceThermalTypeReusable.ToString());
            buf.Append(", CheckFlexspaceStructureReusable=");
            buf.Append(_checkFlexspaceStructureReusable.ToString());
            buf.Append(", FlexspaceStructureReusableValues=(");
            // Each entry is followed by ", ", the last one included; an empty list prints "()".
            foreach (CardFlags.Structure structure in FlexspaceStructureReusableValues)
            {
                buf.Append(structure.ToString());
                buf.Append(", ");
            }
            buf.Append(")");
            buf.Append(", CheckAllowedRfidChipIds=");
            buf.Append(_checkAllowedRfidChipIds.ToString());
            buf.Append(", AllowedRfidChipIdsValues=(");
            // Each chip id is written with ChipId.ToString, so the text depends on how that type
            // formats itself.
            foreach (ChipId chipId in AllowedRfidChipIds)
            {
                buf.Append(chipId.ToString());
                buf.Append(", ");
            }
            buf.Append(")");
            buf.Append(", ManualFeedTimeout=");
            buf.Append(_manualFeedTimeout.ToString());
            buf.Append(", ManualRemoveTimeout=");
            buf.Append(_manualRemoveTimeout.ToString());
            // Only a non-null stripe is printed, showing its Length and Current values.
            if (_ticketStripe != null)
            {
                buf.Append(", TicketStripe {Length=");
                buf.Append(_ticketStripe.Length.ToString());
                buf.Append(", Current=");
                buf.Append(_ticketStripe.Current.ToString());
                buf.Append("}");
            }
            buf.Append("} ");
            return buf.ToString();
        }
    }
}
