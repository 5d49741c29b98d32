using System;
using System.Text;
using System.Threading;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Provides the ability to update contract data
    /// </summary>
    [Serializable]
   public class UpdateContractData
    {
        #region constructors

        /// <summary>
        /// The contact id is required and cannot change after construction, while the contract
        /// definition cannot be changed through this record at all.
        /// </summary>
        public UpdateContractData( string contactId, DateTime startDate )            
        {
            if( string.IsNullOrEmpty( contactId ) )
            {
                throw new ArgumentNullException( "contactId" );
            }

            ContactId = contactId;
            StartDate = startDate;
        }
        
        private UpdateContractData() {}
        
        #endregion

        #region public propeties

        /// <summary>
        /// Gets the contact id of the contract definition.
        /// </summary>
        public string ContactId
        {
            get;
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
        /// Gets the start date of the contract definition.
        /// </summary>
        public DateTime StartDate
        {
            get;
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

		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");
			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				// Each segment closes the quote opened by the one before it. Keep this order in
				// step with the final closing quote when adding fields.
				sb.Append("ContactId='");
				sb.Append(ContactId);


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
