using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Information required to delete a contract.
    /// </summary>
    [Serializable]
    public class DeleteContractData
    {
        #region constructors

        public DeleteContractData( string contractId )            
        {
            // Null and empty ids are both rejected with ArgumentNullException.
            if( string.IsNullOrEmpty( contractId ) )
            {
                throw new ArgumentNullException( "contractId" );
            }

            ContractId = contractId;
        }
        
        /// <summary>
        /// The serializer constructor skips the check, so ContractId can be null on objects created
        /// through it.
        /// </summary>
        private DeleteContractData() {}
        
        #endregion

        #region public propeties

        /// <summary>
        /// Gets the id of the contract.
        /// </summary>
        public string ContractId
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

				sb.Append($"ContractId='{ContractId}'");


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
