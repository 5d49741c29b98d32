using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Data to be used for ticketing
    /// </summary>
    [Serializable]
    public class ContractorContract
    {
        /// <summary>
        /// Gets or sets the contract Id
        /// </summary>
        public  string Id { get; set; }

        ///<summary>
        ///Gets or sets the name
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///Gets or sets the collection of ContractSellableProducts
        ///</summary>
        public List<ContractSellableProduct> SellableProducts { get; set; } = new List<ContractSellableProduct>();

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public ContractorContract()
        {
        }



		/// <summary>
		/// This method has no try/catch. A null SellableProducts list, or a null entry in it, makes
		/// the method throw instead of returning a partial string.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			sb.Append("Id='");

			// A null Id and an empty Id both print as Id=''.
			if( !string.IsNullOrEmpty(Id))
			{
				sb.Append(Id);
			}			
			sb.Append("'");

			sb.Append(" Name='");

			if (!string.IsNullOrEmpty(Name))
			{
				sb.Append(Name);
			}			
			sb.Append("'");


			sb.Append(" SellableProducts {");
			foreach( var contractSellableProduct in SellableProducts)
			{
				sb.Append(contractSellableProduct.ToExtendedString());
                // A separator follows every product, including the last one, so the output ends
                // with ", }".
                sb.Append(", ");
			}
			sb.Append("}");

			// close string
			sb.Append("}");

			return sb.ToString();
		}

	}
}
