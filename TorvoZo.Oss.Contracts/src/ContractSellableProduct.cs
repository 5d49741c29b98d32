using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contract sellable product is a product that can only be sold with an contract.
    /// </summary>
    [Serializable]
    public class ContractSellableProduct
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the ContractSellableProduct class.
        /// </summary>
        /// <param name="contractDefinitionId"> The contract definition id of the contract sellable product.</param>
        /// <param name="productIdentifier"> The product identifier of the contract product.</param>
        public ContractSellableProduct( string contractDefinitionId, ContractProductIdentifier productIdentifier )
        {
            // Unlike the other ids in these records, an empty contract definition id is accepted
            // here. Only null is rejected.
            if ( contractDefinitionId == null )
            {
                throw new ArgumentNullException( "contractDefinitionId" );
            }

            if( productIdentifier == null )
            {
                throw new ArgumentNullException( "productIdentifier" );
            }

            ContractDefinitionId = contractDefinitionId;
            ProductIdentifier = productIdentifier;
        }

        /// <summary>
        /// The serializer constructor skips the null checks, so ProductIdentifier can be null on
        /// objects created through it.
        /// </summary>
        private ContractSellableProduct() {}

        #endregion

        #region public properties

        /// <summary>
        /// Gets the contract definition id of this contract sellable product.
        /// </summary>
        public string ContractDefinitionId
        {
            get;
        }

        /// <summary>
        /// Gets the <see cref="ContractProductIdentifier"/> of this contract sellable product.
        /// </summary>
        public ContractProductIdentifier ProductIdentifier
        {
            get;
        }

        /// <summary>
        /// Gets or sets the maximum available quantity of this contract sellable product.
        /// </summary>
        /// <remarks>If MaxQuantity is NULL this indicates unlimited quantity.</remarks>
        public ContractQuota MaxQuantity
        {
            // A null MaxQuantity means the quantity is unlimited.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contract sellable product invoiced flag.
        /// </summary>
        public bool? Invoiced
        {
            get;
            set;
        }

        #endregion

        #region public methods

        public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append($"ContractDefinitionId='{ContractDefinitionId}'");
				// If ProductIdentifier is null, this line throws. The catch then leaves only the
				// ContractDefinitionId segment in the output.
				sb.Append($" ProductIdentifier={ProductIdentifier.ToExtendedString()}");

				if( MaxQuantity != null )
				{
					sb.Append($" MaxQuantity={MaxQuantity.ToExtendedString()}");
				}

				// Invoiced is printed without quotes, unlike most other fields in these records.
				if( Invoiced != null )
				{
					sb.Append($" Invoiced={Invoiced.Value.ToString()}");
				}
			}
			catch
			{
				// ignore exception, returning a (maybe incomplete) string is better than null
			}

			sb.Append("}");

			return sb.ToString();
		}
		#endregion

    }
}
