/*
 * Wraps a single ticket item for reporting, passing most of its properties through read-only and
 * building display strings for its identification and permission serial numbers. Those display
 * properties prefer live values from the ticket item and fall back to locally held strings, then
 * to fixed text. Every pass-through property dereferences the wrapped ticket item, so it must be
 * set before they are read; the contact name and the two reservation production properties read
 * only local fields.
 */
namespace TorvoZo.Oss.SalesServices {
    using System;

    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.Common.Identifications;
    using TorvoZo.Oss.Inventory;
    using TorvoZo.Oss.Orders;

    public partial class TicketItemReportItem : ReportItem {

        /// <summary>
        /// The wrapped item that nearly every property reads from.
        /// </summary>
        TicketItem _ticketItem;

        /// <summary>
        /// Fallback strings; they start empty, and the serial number properties use them only when
        /// the ticket item has no value.
        /// </summary>
        string _ticketItemIdentificationSerialNumber = String.Empty;
        string _ticketItemPermissionSerialNumber = String.Empty;
        string _ticketItemContact = String.Empty;

        /// <summary>
        /// Starts at DateTime.MinValue with an empty user until set through the properties below.
        /// </summary>
        DateTime _reservationProductionTime = DateTime.MinValue;
        string _reservationProductionUser = String.Empty;
        
        /// <summary>
        /// Private, so instances cannot be created with a parameterless constructor from outside
        /// the class.
        /// </summary>
        TicketItemReportItem() { }
        
        public Guid TicketItem_Id {
            get { return _ticketItem.Id; }
        }
        
        public Identification TicketItem_Identification {
            get { return _ticketItem.Identification; }
        }

        public TorvoZo.Oss.Permissions.PermissionData TicketItem_Permission {
            get { return _ticketItem.Permission; }
        }
        
        /// <summary>
        /// With two or more identifications, all are joined with ", " (for example "A, B"). A list
        /// of exactly one falls through to the single Identification property. If there is no
        /// identification at all, the fallback field is returned.
        /// </summary>
        public string TicketItem_IdentificationSerialNumber {
            get {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if ((null != _ticketItem.Identifications) && (_ticketItem.Identifications.Count > 1)) {
                    bool first = true;
                    foreach (Identification ident in _ticketItem.Identifications) {
                        if (first) {
                            first = false;
                        }
                        else {
                            sb.Append(", ");
                        }
                        sb.Append(ident.ToString());
                    }
                    return sb.ToString();
                }
                else if (null != _ticketItem.Identification) {
                    return _ticketItem.Identification.ToString();
                }
                else {
                    return _ticketItemIdentificationSerialNumber;
                }
            }
        }
        
        /// <summary>
        /// Precedence runs: the reservation locker number prefixed with "# " (locker "17" gives "#
        /// 17"), then the ticket item's own permission serial number, then the fallback field, and
        /// finally "-".
        /// </summary>
        public string TicketItem_PermissionSerialNumber {
            get {
                // Reading TicketItem_ReservationNumber runs the reservation lookup, and this
                // branch reads it twice.
                if (!String.IsNullOrEmpty(TicketItem_ReservationNumber))
                {
                    return "# " + TicketItem_ReservationNumber;
                }

                else if (!String.IsNullOrEmpty(_ticketItem.PermissionSerialNumber))
                {
                    return _ticketItem.PermissionSerialNumber;
                }
                
                else if (!String.IsNullOrEmpty(_ticketItemPermissionSerialNumber))
                {
                    return _ticketItemPermissionSerialNumber;
                }
                else
                {
                    return "-";
                }
            }
        }
        
        
        /// <summary>
        /// Taken from the local field, not the ticket item, unlike TicketItem_ContactId below.
        /// </summary>
        public string TicketItem_ContactName {
            get { return _ticketItemContact; }
        }
        
        public Guid TicketItem_ContactId {
            get { return _ticketItem.ContactId; }
        }

        public TicketOrderItem TicketItem_ParentTicketOrderItem {
            get { return _ticketItem.ParentTicketOrderItem; }
        }

        public AdditionalProductItem TicketItem_AdditionalProductItem {
            get { return _ticketItem.AdditionalProductItem; }
        }
        
        public bool TicketItem_IsBookingWithoutDatacarrier {
            get { return _ticketItem.IsBookingWithoutDataCarrier; }
        }

        public bool TicketItem_Canceled {
            get { return _ticketItem.Canceled; }
        }

        /// <summary>
        /// Yields the locker number, not the reservation id, and an empty string when the lookup
        /// returns false.
        /// </summary>
        public string TicketItem_ReservationNumber {
            get {
                string reservationId, lockerNumber;

                if (_ticketItem.GetReservationIdAndLockerNumber(out reservationId, out lockerNumber))
                {
                    return lockerNumber;
                }

                return "";
            }
            
        }

        public ObjectAttributesCollection TicketItem_Attributes {
            get { return _ticketItem.Attributes; }
        }

        public TicketItem TicketItem {
            get { return _ticketItem; }
        }

        public DateTime ReservationProductionTime {
            get => _reservationProductionTime;
            set => _reservationProductionTime = value;
        }

        public string ReservationProductionUser {
            get => _reservationProductionUser;
            set => _reservationProductionUser = value;
        }
    }
}
