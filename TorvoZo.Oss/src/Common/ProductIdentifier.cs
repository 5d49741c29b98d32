using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Representing a product identifier which should be unique inside a certainly context as far as 
    /// this identifier holds not only a product id but also a consumer category id and optionally a price category id too.
    /// 
    /// On the other hand this product identifier contains all identifiers which are necessary to identify
    /// a product for booking a product and is a kind of 'reduced' product without further detailed information.
    /// </summary>
    [Serializable]
    public class ProductIdentifier
    {
        #region private properties

        private System.Guid _productId;
        private System.Nullable<System.Guid> _consumerCategoryId;
        private System.Nullable<System.Guid> _priceCategoryId;
        private System.Nullable<System.Guid> _contractorId;

        /// <summary>
        /// Sort order is a string, so values sort as text: "10" comes before "9".
        /// </summary>
        private string _sortOrder;
        
        #endregion

        #region public properties

        /// <summary>
        /// UniqueIdentifier / GUID of the product.
        /// </summary>
        public System.Guid ProductId
        {
            get { return _productId; }
        }

        /// <summary>
        /// UniqueIdentifier / GUID of the consumer category.
        /// </summary>
        public System.Nullable<System.Guid> ConsumerCategoryId
        {
            get { return _consumerCategoryId; }
            set { _consumerCategoryId = value; }
        }

        /// <summary>
        /// UniqueIdentifier / GUID of the price category.
        /// </summary>
        public System.Nullable<System.Guid> PriceCategoryId
        {
            get { return _priceCategoryId; }
            set { _priceCategoryId = value; }
        }

        /// <summary>
        /// UniqueIdentifier / GUID of the contractor
        /// </summary>
        /// <remarks>
        /// A contractor ID is e.g. used to identify a MDS (Mobile Device System) provider where extended 
        /// information therefore are defined in an own external data store
        /// </remarks>
        public System.Nullable<System.Guid> ContractorId
        {
            get { return _contractorId; }
            set { _contractorId = value; }
        }

        /// <summary>
        /// Sort order of the product (within a product group, etc.)
        /// </summary>
        public string SortOrder
        {
            get { return _sortOrder; }
            set
            {
                // Null is allowed, and at most 256 characters are accepted.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters");
                _sortOrder = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productId">Initial value for the product id to set.</param>
        public ProductIdentifier(System.Guid productId)
        {
            // Only the product id is fixed at construction; the category, contractor and sort
            // order ids stay null until they are set.
            _productId = productId;
        }

        #endregion
    }
}
