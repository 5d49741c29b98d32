using System;

namespace TorvoZo.Oss.PaymentShiftServices
{
    /// <summary>
    /// Container class. Contains the Id of the TransactionElement and the ID of the parent element (bookingsystem for TransactionDefinition).
    /// </summary>
    internal class TransactionIdDefinition
    {
        /// <summary>Gets the Id of the transaction element.</summary>
        public Guid Id { get; private set; }

        /// <summary>Gets the ID of the transaction element parent element.</summary>
        public Guid ParentId { get; private set; }

        /// <summary>Gets the transaction element type.</summary>
        public TransactionElementType ElementType { get; private set; }

        /// <summary>Gets or sets element sort order.</summary>
        public short? SortOrder { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TransactionIdDefinition(
            Guid id,
            Guid parentId,
            TransactionElementType elementType)
        {
            // Id, ParentId and ElementType are set only here and have private setters, so they
            // cannot change after construction. SortOrder is the only member that can be set
            // later, and it stays null until a caller assigns it.
            Id = id;
            ParentId = parentId;
            ElementType = elementType;
        }
    }
}
