using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.TicketingInterface
{
    /// <summary>
    /// Contains infos concerning produced tickets.
    /// </summary>
    [Serializable]
    public class TicketProductionResultEntry : TicketHandlingResultEntry
    {
        #region Constructor

        /// <summary>
        /// Creates a new TicketProductionResultEntry.
        /// </summary>
        /// <param name="contractorName">Contractor name</param>
        /// <param name="productName">Product name</param>
        /// <param name="consumerCategory">Consumer category</param>
        /// <param name="unitPrice">Ticket unit price</param>
        /// <param name="taxRate">Effective tax rate.</param>
        /// <param name="identification">Identification</param>
        /// <param name="permissionSerialNumber">Serial number of the permission. Only for ticket.</param>
        /// <param name="ticketItemCount">Total number of ticket items</param>
        /// <param name="ticket">True if entry contains ticket infos, otherwise false</param>
        /// <param name="subEntry">True if entry is a sub entry</param>
        public TicketProductionResultEntry(string contractorName, string productName, string consumerCategory, Price unitPrice, decimal taxRate, Identification identification,
            string permissionSerialNumber, int ticketItemCount, bool ticket, bool subEntry)
            : base(contractorName, productName, consumerCategory, taxRate)
        {
            _unitPrice = unitPrice;
            _identification = identification;
            _permissionSerialNumber = permissionSerialNumber;
            _ticketItemCount = ticketItemCount;
            _subEntry = subEntry;
            _ticket = ticket;
        }

        /// <summary>
        /// Overload for entries without an identification, such as deposits: Identification and
        /// PermissionSerialNumber stay null, and only this constructor sets Deposit.
        /// </summary>
        public TicketProductionResultEntry(string contractorName, string productName, string consumerCategory, Price unitPrice, decimal taxRate, int ticketItemCount, bool ticket, bool subEntry, bool deposit)
            : base(contractorName, productName, consumerCategory, taxRate)
        {
            _unitPrice = unitPrice;
            _ticketItemCount = ticketItemCount;
            _ticket = ticket;
            _subEntry = subEntry;
            _deposit = deposit;
        }

        /// <summary>
        /// Creates a new TicketProductionResultEntry due to an error.
        /// </summary>
        /// <param name="contractorName">Contractor name</param>
        /// <param name="productName">Product name</param>
        /// <param name="consumerCategory">Consumer category</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="totalTicketItems">Total number of ticket items.</param>
        /// <param name="ticket">True if entry contains ticket infos, otherwise false</param>
        /// <param name="subEntry">True if entry is a sub entry</param>
        public TicketProductionResultEntry(String contractorName, String productName, String consumerCategory, int totalTicketItems, String errorMessage, bool ticket, bool subEntry)
            : base(contractorName, productName, consumerCategory, errorMessage)
        {
            // Error entries keep UnitPrice and OrderItemPrice at Price.Zero and leave
            // Identification null, so callers must not expect identification data when the base
            // holds an error message.
            _ticketItemCount = totalTicketItems;
            _ticket = ticket;
            _subEntry = subEntry;
        }

        /// <summary>
        /// Parameterless constructor kept private so the type can still be created without
        /// arguments, for example by serialization; all fields then keep their initializers or
        /// defaults.
        /// </summary>
        private TicketProductionResultEntry()
        {
        }

        #endregion // Constructor

        #region Properties

        #region UnitPrice

        /// <summary>
        /// Starts as Price.Zero rather than null, so entries built by the error or parameterless
        /// constructors still expose a price.
        /// </summary>
        private Price _unitPrice = Price.Zero;

        /// <summary>
        /// Gets the unit price.
        /// </summary>
        /// <value>The unit price.</value>
        public Price UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        #endregion // UnitPrice

        #region Identification

        private Identification _identification;

        /// <summary>
        /// Identification.
        /// </summary>
        public Identification Identification
        {
            get { return _identification; }
            set { _identification = value; }
        }

        #endregion // Identification

        #region PermissionSerialNumber

        private string _permissionSerialNumber;

        /// <summary>
        /// Serial number of the permission.
        /// </summary>
        public String PermissionSerialNumber
        {
            get { return _permissionSerialNumber; }
            set { _permissionSerialNumber = value; }
        }

        #endregion // PermissionSerialNumber

        #region TicketItemCount

        private int _ticketItemCount;

        /// <summary>
        /// Gets or sets the TicketItemCount.
        /// </summary>
        /// <value>The TicketItemCount.</value>
        public int TicketItemCount
        {
            get { return _ticketItemCount; }
            set { _ticketItemCount = value; }
        }

        #endregion // TicketItemCount

        #region Ticket

        private bool _ticket;

        /// <summary>
        /// Gets or sets the Ticket flag.
        /// </summary>
        /// <value>True if entry contains ticket infos, otherwise false</value>
        public bool Ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }

        #endregion // Ticket

        #region SubEntry

        private bool _subEntry;

        /// <summary>
        /// Marks an entry that belongs under another entry; it is only ever set through the
        /// constructors or this setter, never derived.
        /// </summary>
        public bool SubEntry
        {
            get { return _subEntry; }
            set { _subEntry = value; }
        }

        #endregion // SubEntry

        #region Deposit

        private bool _deposit;

        /// <summary>
        /// Stays false unless the deposit constructor or this setter sets it.
        /// </summary>
        public bool Deposit
        {
            get { return _deposit; }
            set { _deposit = value; }
        }

        #endregion // Deposit

        #region IsPackage

        /// <summary>
        /// No constructor sets this; it is false until a caller assigns it.
        /// </summary>
        private bool _isPackage;

        public bool IsPackage
        {
            get { return _isPackage; }
            set { _isPackage = value; }
        }

        #endregion // IsPackage

        #region OrderItemPrice

        /// <summary>
        /// Separate from UnitPrice and not computed from it or from TicketItemCount; it remains
        /// Price.Zero until assigned explicitly.
        /// </summary>
        private Price _orderItemPrice = Price.Zero;

        /// <summary>
        /// Gets the order item price.
        /// </summary>
        /// <value>The order item price.</value>
        public Price OrderItemPrice
        {
            get { return _orderItemPrice; }
            set { _orderItemPrice = value; }
        }

        #endregion // OrderItemPrice

        #region ContactId

        /// <summary>
        /// Nullable so that an entry without a contact is represented by null instead of
        /// Guid.Empty.
        /// </summary>
        private Guid? _contactId;

        /// <summary>
        /// Gets or sets the identifier of the contact.
        /// </summary>
        /// <value>The identifier of the contact.</value>
        public Guid? ContactId
        {
            get { return _contactId; }
            set { _contactId = value; }
        }

        #endregion // ContactId

        #endregion // Properties
    }
}
