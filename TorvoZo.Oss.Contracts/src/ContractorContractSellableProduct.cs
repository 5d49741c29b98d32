using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contractorContract sellable product is a product that can only be sold with a contractorContract.
    /// </summary>
    [Serializable]
    public class ContractorContractSellableProduct
    {
        /// <summary>
        /// Gets or sets the Id of the product.
        /// </summary>
        public string ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Id of the consumer category.
        /// </summary>
        public string ConsumerCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Id of the price category.
        /// </summary>
        public string PriceCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ContractorContractSellableProduct invoiced flag.
        /// </summary>
        public bool Invoiced
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the ContractorContractSellableProduct class.
        /// </summary>
        public ContractorContractSellableProduct()
        {
        }

        /// <summary>
        /// No try/catch is needed here, because every field is checked for null or empty before it
        /// is appended. A null value prints as empty quotes.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder("{");

            sb.Append("ProductId='");

            if (!string.IsNullOrEmpty(ProductId))
            {
                sb.Append(ProductId);
            }
            sb.Append("'");

            sb.Append(" ConsumerCategoryId='");

            if (!string.IsNullOrEmpty(ConsumerCategoryId))
            {
                sb.Append(ConsumerCategoryId);
            }
            sb.Append("'");

            sb.Append(" PriceCategoryId='");

            if (!string.IsNullOrEmpty(PriceCategoryId))
            {
                sb.Append(PriceCategoryId);
            }
            sb.Append("'");

            // Invoiced is a plain bool, so it is always printed, even when it was never set.
            sb.Append($" Invoiced='{Invoiced}'");

            // close string
            sb.Append("}");

            return sb.ToString();
        }
    }
}
