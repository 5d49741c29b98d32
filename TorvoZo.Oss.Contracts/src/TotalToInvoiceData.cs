using System;
using System.Text;

using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Response data of GetTotalToInvoice function
    /// </summary>
    [Serializable]
    public class TotalToInvoiceData
    {
        #region constructors

        /// <summary>
        /// Neither amount is checked, so a null amount prints as empty quotes.
        /// </summary>
        public TotalToInvoiceData( Money totalToInvoice, Money totalRemaining )
        {            
            TotalToInvoice = totalToInvoice;
            TotalRemaining = totalRemaining;            
        }

        private TotalToInvoiceData() {}

        #endregion

        #region public properties
        
        /// <summary>
        /// Gets the amount to be invoiced, that has been calculated based on the bookings.
        /// </summary>
        public Money TotalToInvoice
        {
            get;
        }

        /// <summary>
        /// Gets the remaining amount.
        /// </summary>
        public Money TotalRemaining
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
				// The output relies on Money's own ToString, so its format is whatever that type
				// produces.
				sb.Append($"TotalToInvoice='{TotalToInvoice}' TotalRemaining='{TotalRemaining}'");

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
