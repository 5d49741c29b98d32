using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Represents an ticket issue order.
    /// </summary>
    [Serializable()]
    public class TicketIssueOrder : TicketProductionOrderBase
    {
        /// <summary>
        /// MinValue stands for a start date that was never set when the private constructor is
        /// used.
        /// </summary>
        private DateTime _permissionStartDate = DateTime.MinValue;
        /// <summary>
        /// Null means no season end date was given.
        /// </summary>
        private DateTime? _seasonEndDate = null;
        private bool _isDepotTicket;
        private PrintMaskUsage _printMaskUsage;
        /// <summary>
        /// Null leaves the decision on coding to the caller, while true or false forces it.
        /// </summary>
        private bool? _enforceCoding;
        /// <summary>
        /// Null means coding is neither suppressed nor forced off. Only a set value overrides the
        /// default.
        /// </summary>
        private bool? _suppressCoding = null;
        /// <summary>
        /// Permissions are created by the server only, unless the caller sets another algorithm.
        /// </summary>
        private CreatePermissionAlgorithm _createPermissionAlgorithm = CreatePermissionAlgorithm.ServerOnly;

        /// <summary>
        /// Obtains permission start date.
        /// </summary>
        public DateTime PermissionStartDate
        {
            get { return _permissionStartDate; }
            set { _permissionStartDate = value; }
        }

        /// <summary>
        /// Obtains season end date.
        /// </summary>
        public DateTime? SeasonEndDate
        {
            get { return _seasonEndDate; }
            set { _seasonEndDate = value; }
        }

        /// <summary>
        /// Determines whether ticket is a depot ticket or not.
        /// </summary>
        public bool IsDepotTicket
        {
            get { return _isDepotTicket; }
            set { _isDepotTicket = value; }
        }

        /// <summary>
        /// Obtains print mask usage.
        /// </summary>
        public PrintMaskUsage PrintMaskUsage
        {
            get { return _printMaskUsage; }
            set { _printMaskUsage = value; }
        }

        /// <summary>
        /// Get or set whether manual coding of a carrier is forced to be immediate and without showing a modal user guidance.
        /// </summary>
        public bool? EnforceCoding
        {
            get { return _enforceCoding; }
            set { _enforceCoding = value; }
        }

        /// <summary>
        /// Suppresses both showing of a user guidance for manual coding and actuall coding.
        /// </summary>
        public bool? SuppressCoding
        {
            get { return _suppressCoding; }
            set { _suppressCoding = value; }
        }

        /// <summary>
        /// Get or set the permission creation algorithm.
        /// </summary>
        public CreatePermissionAlgorithm CreatePermissionAlgorithm
        {
            get { return _createPermissionAlgorithm; }
            set { _createPermissionAlgorithm = value; }
        }

        /// <summary>
        /// Overrides back-end ticket coding mode for that capability (if not null).
        /// </summary>
        public TicketCodingMode? TicketCodingMode { get; set; } = null;

        /// <summary>
        /// Overrides back-end Emergency Layer write mode. (if not null)
        /// </summary>
        public bool? WriteEmergencyDataLayer { get; set; } = null;

        /// <summary>
        /// Constructs a new instance of the ticket issue order.
        /// </summary>
        /// <param name="productionDate"></param>
        /// <param name="contractorId"></param>
        /// <param name="ticketProduct"></param>
        /// <param name="order"></param>
        /// <param name="orderItem"></param>
        /// <param name="ticketItem"></param>
        /// <param name="ticketMedia"></param>
        /// <param name="permissionStartDate"></param>
        /// <param name="seasonEndDate"></param>
        public TicketIssueOrder(DateTime productionDate, Guid contractorId, ContractorType contractorType, TicketProduct ticketProduct, Order order, TicketOrderItem orderItem, TicketItem ticketItem, TicketMedia ticketMedia, DateTime permissionStartDate, DateTime? seasonEndDate)
            : base(productionDate, contractorId, contractorType, ticketProduct, order, orderItem, ticketItem, ticketMedia)
        {
            // Only the two dates are stored here. All other arguments are kept by the base order.
            _permissionStartDate = permissionStartDate;
            _seasonEndDate = seasonEndDate;
        }

        /// <summary>
        /// Constructs a new instance of the ticket issue order.
        /// </summary>
        /// <param name="productionDate"></param>
        /// <param name="contractorId"></param>
        /// <param name="ticketProduct"></param>
        /// <param name="order"></param>
        /// <param name="orderItem"></param>
        /// <param name="ticketItem"></param>
        /// <param name="ticketItemNumber">number of ticket item (1-based)</param>
        /// <param name="ticketItemCount">item count of ticket item</param>
        /// <param name="ticketMedia"></param>
        /// <param name="permissionStartDate"></param>
        /// <param name="seasonEndDate"></param>
        public TicketIssueOrder(DateTime productionDate, Guid contractorId, ContractorType contractorType, TicketProduct ticketProduct, Order order, TicketOrderItem orderItem, TicketItem ticketItem, int ticketItemNumber, int ticketItemCount, TicketMedia ticketMedia, DateTime permissionStartDate, DateTime? seasonEndDate)
            : base(productionDate, contractorId, contractorType, ticketProduct, order, orderItem, ticketItem, ticketItemNumber, ticketItemCount, ticketMedia)
        {
            // The item number is 1-based and, like the count, is handled by the base order. Only
            // the dates are stored here.
            _permissionStartDate = permissionStartDate;
            _seasonEndDate = seasonEndDate;
        }

        /// <summary>
        /// Used only for serialization. All dates and options keep their field defaults.
        /// </summary>
        private TicketIssueOrder()
        {
        }
    }
}
