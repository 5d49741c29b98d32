using TorvoZo.Oss.Orders;
using System;

namespace TorvoZo.Oss.OrderServices
{
    /// <summary>
    /// Definition of a (new) id and its parent id for an order element type.
    /// </summary>
    internal class OrderIdDefinition
    {
        /// <summary>
        /// New id for the order element.
        /// </summary>
        public Guid Id { get; private set; }
        /// <summary>
        /// New parent id for the order element.
        /// </summary>
        public Guid ParentId { get; private set; }
        /// <summary>
        /// Type of the order element.
        /// </summary>
        public OrderElementType ElementType { get; private set; }
        /// <summary>
        /// New sort order of the element. Has to be initialized if the element is an order item.
        /// </summary>
        public short? SortOrder { get; set; }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">New id for the order element.</param>
        /// <param name="parentId">New parent id for the order element.</param>
        /// <param name="elementType">Type of the order element.</param>
        public OrderIdDefinition(Guid id, Guid parentId, OrderElementType elementType)
        {
            // Values are stored as given. Guid.Empty is accepted for both ids.
            Id = id;
            ParentId = parentId;
            ElementType = elementType;
        }
    }
}
