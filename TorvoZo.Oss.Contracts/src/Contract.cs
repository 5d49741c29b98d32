using System;
using System.Text;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// A contract represents an entity that owns a similar product 
    /// for a certain period of time.
    /// </summary>
    [Serializable]
    public class Contract
    {
        #region public propeties

        /// <summary>
        /// Gets or sets the Id of this contract
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Contract Definition Id of this contract
        /// </summary>
        public string ContractDefinitionId
        {
            get;
        }

        /// <summary>
        /// Gets the contact identifier 
        /// </summary>
        public string ContactId
        {
            get;
        }

        /// <summary>
        /// Gets or sets the Contact Group Id for this contract
        /// </summary>
        public string ContactGroupId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start date for this contract
        /// </summary>
        public DateTime? StartDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the end date for this contract
        /// </summary>
        public DateTime? EndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use a voucher for this contract or not.
        /// </summary>
        public bool? VoucherRequired
        {
            get;
            set;
        }

        #endregion

        #region public methods

        /// <summary>
        /// ContractDefinitionId and ContactId can only be set here, so both stay fixed for the life
        /// of the object. No argument is checked, so null values are stored and later printed as
        /// empty text.
        /// </summary>
        public Contract( string contractDefintionId, string contactId, DateTime? startDate )
        {
            ContractDefinitionId = contractDefintionId;
            ContactId = contactId;
            StartDate = startDate;
        }

        /// <summary>
        /// Parameterless constructor for serializers that build the object first and fill its
        /// properties afterwards.
        /// </summary>
        private Contract() {}

        /// <summary>
        /// Each segment opens its own quote and the next segment closes it, so a single quote is
        /// appended after the last field. Null ids are left out completely, and dates are formatted
        /// with the current UI culture, so the output differs between threads.
        /// </summary>
        public string ToExtendedString()
		{
			// The closing brace is appended after the catch, so the result is always wrapped in
			// braces, even if formatting throws part way through.
			StringBuilder sb = new StringBuilder("{");
			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append("ContractDefinitionId='");
				sb.Append(ContractDefinitionId);

				sb.Append("' ContactId='");
				sb.Append(ContactId);

				if (ContactGroupId != null)
				{
					sb.Append("' ContactGroupId='");
					sb.Append(ContactGroupId);
				}

				if (Id != null)
				{
					sb.Append("' Id='");
					sb.Append(Id);
				}

				if (StartDate.HasValue)
				{
					sb.Append("' StartDate='");
					sb.Append(StartDate.Value.ToString(Thread.CurrentThread.CurrentUICulture));
				}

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
