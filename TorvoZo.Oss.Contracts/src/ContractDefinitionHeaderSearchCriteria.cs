using System;
using System.Text;
using System.Collections.Generic;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Search criteria for contract definition headers
    /// </summary>
    [Serializable]
    public class ContractDefinitionHeaderSearchCriteria
    {
        #region public propeties

        /// <summary>
        /// Gets the language code for the contract definition header search criteria.
        /// </summary>
        public string LanguageCode
        {
            get;
        }

        /// <summary>
        /// As this is a multiple language object service, the language must be
        /// defined explicitly by assigning a string value.
        /// Please refer to Microsoft's Globalization article for language codes (recommended: RFC4646 language code format)
        /// </summary>
        /// <param name="languageCode">The ISO language code of the language to use for concrete content</param>
        public ContractDefinitionHeaderSearchCriteria( string languageCode )
        {
            // check input argument
            if( string.IsNullOrEmpty( languageCode ) )
            {
                // empty string or null references are not valid input for the language code
                throw new ArgumentNullException( "languageCode" );
            }

            LanguageCode = languageCode;
        }

        /// <summary>
        /// This constructor skips the language check, so an object created through it can have a
        /// null LanguageCode.
        /// </summary>
        private ContractDefinitionHeaderSearchCriteria() {}


        /// <summary>
        /// Gets or sets the owner short name  for the contract definition header search criteria
        /// </summary>
        public string OwnerShortName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the  contract definition id for the contract definition header search criteria
        /// </summary>
        public IList<string> ContractDefinitionIds
        {
            get;
        } = new List<string>();

        #endregion

        #region public methods

		/// <summary>
		/// OwnerShortName is only printed when it is not null. The id list is only printed when it
		/// has entries, and each id is followed by a space. For example, ids a and b give
		/// ContractDefinitionIds={'a' 'b' }.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");
			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append("LanguageCode='");
				sb.Append(LanguageCode);

				sb.Append("'");

				if (OwnerShortName != null)
				{
					sb.Append(" OwnerShortName='");
					sb.Append(OwnerShortName);
					sb.Append("'");
				}

				// The null check matters for objects built through the parameterless constructor,
				// where the list can end up null depending on how the serializer fills it.
				if( ContractDefinitionIds != null && ContractDefinitionIds.Count > 0)
				{
					sb.Append(" ContractDefinitionIds={");
                    foreach (string id in ContractDefinitionIds)
                    {
						sb.Append($"'{id}' ");
					}
					sb.Append("}");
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
