using System;
using System.Text;
using System.Threading;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Information required to create a new contract.
    /// </summary>
    [Serializable]
   public class CreateContractData
    {
        #region constructors

        /// <summary>
        /// No argument is checked here. Compare this with UpdateContractData, which rejects a null
        /// or empty contact id.
        /// </summary>
        public CreateContractData( string contactId, string contractDefinitionId, DateTime startDate )            
        {
            ContactId = contactId;
            ContractDefinitionId = contractDefinitionId;
            StartDate = startDate;
        }
        
        private CreateContractData() {}
        
        #endregion

        #region public propeties

        /// <summary>
        /// Gets or sets the contact id of the contract definition.
        /// </summary>
        public string ContactId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contact group id of the contract definition.
        /// </summary>
        public string ContactGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contract definition id of the contract definition.
        /// </summary>
        public string ContractDefinitionId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start date of the contract definition.
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end date of the contract definition.
        /// </summary>
        public DateTime? EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the voucher required flag of the contract definition.
        /// </summary>
        public bool? VoucherRequired
        {
            get;
            set;
        }

        #endregion

        #region public methods

		/// <summary>
		/// StartDate is not nullable, so it is always printed. For a default value it shows
		/// DateTime.MinValue in the current UI culture.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");

			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append("ContractDefinitionId='");
				sb.Append(ContractDefinitionId);

				sb.Append("' ContactId='");
				sb.Append(ContactId);


				// As in Contract, each segment closes the quote opened by the one before it, so
				// this order must stay in step with the final closing quote.
				if (ContactGroupId != null)
				{
					sb.Append("' ContactGroupId='");
					sb.Append(ContactGroupId);
				}

				sb.Append("' StartDate='");
				sb.Append(StartDate.ToString(Thread.CurrentThread.CurrentUICulture));

				if (EndDate.HasValue)
				{
					sb.Append("' EndDate='");
					sb.Append(EndDate.Value.ToString(Thread.CurrentThread.CurrentUICulture));
				}

				if (VoucherRequired.HasValue)
				{
					sb.Append("' VoucherRequired='");
					sb.Append(VoucherRequired.Value);
				}

				// close string
				sb.Append("'");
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
