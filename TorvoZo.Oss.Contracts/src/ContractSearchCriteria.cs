using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Search criteria of contract
    /// </summary>
    [Serializable]
    public class ContractSearchCriteria
    {
        /// <summary>
        /// Gets or sets the list of contact ids for the contract search criteria
        /// </summary>
        public IList<string> ContactIds
        {
            get;
            // The private setter means callers can fill the list but cannot replace it. The list
            // starts empty.
            private set;
        }= new List<string>();

        /// <summary>
        /// Gets or sets the type of the contact ids list for the contract search criteria
        /// </summary>
        public ContactType? ContactType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the list of contact group ids for the contract search criteria
        /// </summary>
        public IList<string> ContactGroupIds
        {
            get;
            private set;
        }= new List<string>();

        /// <summary>
        /// Gets or sets the owner short name  for the contract search criteria
        /// </summary>
        public string OwnerShortName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the contract definition id for the contract search criteria
        /// </summary>
        public string ContractDefinitionId
        {
            get;
            set;
        }

        /// <summary>
        /// Each printed part ends with a space except ContractDefinitionId, so output without that
        /// last field has a space before the closing brace.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder("{");
            // TRY/CATCH protect, so that in case of an exception at least a string is returned
            try
            {
                // Empty lists are skipped, so an empty list and a null list give the same output.
                if (ContactIds != null && ContactIds.Count > 0)
                {
                    sb.Append("ContactIds={");
                    foreach (string id in ContactIds)
                    {
                        sb.Append($"'{id}' ");
                    }
                    sb.Append("} ");
                }

                if (ContactGroupIds != null && ContactGroupIds.Count > 0)
                {
                    sb.Append("ContactGroupIds={");
                    foreach (string id in ContactGroupIds)
                    {
                        sb.Append($"'{id}' ");
                    }
                    sb.Append("} ");
                }

                if(ContactType.HasValue)
                {
                    sb.Append($"ContactType='{ContactType.Value}' ");
                }
                
                if(OwnerShortName != null)
                {
                    sb.Append($"OwnerShortName='{OwnerShortName}' ");
                }

                if(ContractDefinitionId != null)
                {
                    sb.Append($"ContractDefinitionId='{ContractDefinitionId}'");
                }
            }
            catch
            {
            // ignore exception, returning a (maybe incomplete) string is better than null
            }

            sb.Append("}");

            return sb.ToString();
        }
    }
}
