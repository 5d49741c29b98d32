using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contract product identifier reflects a unique productIdentifier for a contract product.
    /// </summary>
    [Serializable]
    public class ContractProductIdentifier
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the ContractProductIdentifier class.
        /// </summary>
        /// <param name="productId"> The product identifier of the contract product.</param>
        public ContractProductIdentifier( string productId)
        {
            // An empty string is rejected here as well, even though the exception type is
            // ArgumentNullException.
            if ( string.IsNullOrEmpty( productId ) )
            {
                throw new ArgumentNullException( "productId" );
            }

            ProductId = productId;            
        }

        /// <summary>
        /// The serializer constructor skips the ProductId check, so ProductId can be null on
        /// objects created through it.
        /// </summary>
        private ContractProductIdentifier() {}

        #endregion

        #region public properties

        /// <summary>
        /// Gets the product id of this contract product identifier.
        /// </summary>
        public string ProductId
        {
            get;
            // The private setter lets the serializer assign ProductId but stops callers from
            // changing it after construction.
            private set;
        }

        /// <summary>
        /// Gets or sets the consumer category id of this contract product identifier.
        /// </summary>
        /// <remarks>While live a check will be performed if the configured consumer category id is in the list of the allowed category groups.</remarks>
        public string ConsumerCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the price category id of this contract product identifier.
        /// </summary>
        /// <remarks>While live a check will be performed if the configured price category id is in the list of the allowed category groups.</remarks>
        public string PriceCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contractor id of this contract product identifier.
        /// </summary>
        public string ContractorId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sort order id of this contract product identifier.
        /// </summary>
        public string SortOrder
        {
            get;
            set;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Every field except SortOrder is followed by a trailing space, so output without
        /// SortOrder looks like "{ProductId='x' }". There is no try/catch, but nothing here can
        /// throw on a null value.
        /// </summary>
        public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			sb.Append($"ProductId='{ProductId}' ");
			if (ConsumerCategoryId != null)
			{
				sb.Append($"ConsumerCategoryId='{ConsumerCategoryId}' ");
			}
            if (PriceCategoryId != null)
            {
                sb.Append($"PriceCategoryId='{PriceCategoryId}' ");
            }
            if (ContractorId != null)
            {
                sb.Append($"ContractorId='{ContractorId}' ");
            }
            if (SortOrder != null)
            {
                sb.Append($"SortOrder='{SortOrder}'");
            }

            // close string
            sb.Append("}");

			return sb.ToString();
		}
		#endregion

    }
}
