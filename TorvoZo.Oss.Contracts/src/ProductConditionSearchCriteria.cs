using System;
using System.Threading;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Search criteria for product condition
    /// </summary>
    [Serializable]
    public class ProductConditionSearchCriteria
    {
        #region constructors

        /// <summary>
        /// Date is required and cannot change after construction. ProductIdentifier is optional and
        /// is left out of the output when it is null.
        /// </summary>
        public ProductConditionSearchCriteria( DateTime date )
        {
            Date = date;
        }        

        private ProductConditionSearchCriteria() {}

        #endregion

        #region public propeties

        /// <summary>
        /// Gets the <see cref="DateTime"/> for the product condition search criteria.
        /// </summary>
        public DateTime Date
        {
            get;
        }

        /// <summary>
        /// Gets or sets the <see cref="ContractProductIdentifier"/> for the product condition search criteria.
        /// </summary>
        public ContractProductIdentifier ProductIdentifier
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
				// The date is formatted with the current UI culture, so log output depends on the
				// culture of the calling thread.
				sb.Append($"Date='{Date.ToString(Thread.CurrentThread.CurrentUICulture)}'");
				if( ProductIdentifier != null )
				{
					sb.Append($" ProductIdentifier={ProductIdentifier.ToExtendedString()}");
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
