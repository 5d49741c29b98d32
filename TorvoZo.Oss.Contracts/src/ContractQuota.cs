using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contract quota reflects the available quantity of a product in a specific period.
    /// </summary>
    [Serializable]
    public class ContractQuota
    {
        #region constructors

        /// <summary>
        /// Quantity is not checked, so zero and negative values are stored as given.
        /// </summary>
        public ContractQuota( int quantity, ContractQuotaPeriod period )
        {
            Quantity = quantity;
            Period = period;
        }

        private ContractQuota() {}

        #endregion

        #region public propeties

        /// <summary>
        /// Gets the basic quantity of <see cref="ContractQuota"/>.
        /// </summary>
        public int Quantity
        {
            get;
        }

        /// <summary>
        /// Gets the quota period of <see cref="ContractQuota"/>.
        /// </summary>
        public ContractQuotaPeriod Period
        {
            get;
        }

        #endregion

        #region public methods

		/// <summary>
		/// Period prints as the enum member name, for example Quantity='5' Period='Week'.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append($"Quantity='{Quantity}' Period='{Period}'");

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
