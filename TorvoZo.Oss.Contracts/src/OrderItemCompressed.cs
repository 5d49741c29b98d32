using System;
using System.Text;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// An order item represents an ordered product of a certain quantity and total price.
    /// </summary>
    [Serializable]
    public class OrderItemCompressed
    {
        #region constructors

        /// <summary>
        /// totalPrice is not checked, so it can be null. Quantity is not range-checked.
        /// </summary>
        public OrderItemCompressed( ContractProductIdentifier productIdentifier, int quantity, Price totalPrice )
        {
            if( productIdentifier == null )
            {
                throw new ArgumentNullException( "productIdentifier" );
            }

            ProductIdentifier = productIdentifier;
            Quantity = quantity;
            TotalPrice = totalPrice;
        }

        private OrderItemCompressed() {}

        #endregion

        #region public propeties

        /// <summary>
        /// Gets the product identifier of <see cref="OrderItemCompressed"/>.
        /// </summary>
        public ContractProductIdentifier ProductIdentifier
        {
            get;
        }

        /// <summary>
        /// Gets the basic quantity of <see cref="OrderItemCompressed"/>.
        /// </summary>
        public int Quantity
        {
            get;
        }

        /// <summary>
        /// Gets the total price of <see cref="OrderItemCompressed"/>.
        /// </summary>
        public Price TotalPrice
        {
            get;
        }

        #endregion

        #region public methods

		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");
			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append($"ProductIdentifier={ProductIdentifier.ToExtendedString()}");
				sb.Append($" Quantity='{Quantity}'");
				// If TotalPrice is null, this line throws after the identifier and quantity have
				// already been appended. The caught result keeps those two segments.
				sb.Append($" TotalPrice='{TotalPrice.ActualPrice.AmountString}'");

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
