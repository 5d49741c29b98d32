using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    /// <summary>
    /// Unique identifier of contract definition header
    /// </summary>
    [Serializable]
    public class ContractDefinitionHeader
    {
        #region constructors

        /// <summary>
        /// No argument is validated here, so a null id is stored without complaint.
        /// </summary>
        public ContractDefinitionHeader( string id, string name, bool active )
        {           
            Id = id;
            Name = name;
            Active = active;
        }

        /// <summary>
        /// Parameterless constructor for serializers.
        /// </summary>
        private ContractDefinitionHeader() {}

        #endregion

        #region public properties
        /// <summary>
        /// Gets the the id of this headers
        /// </summary>
        public string Id
        {
            get;
        }

        public string Name
        {
            get;
        }

        /// <summary>
        /// Gets or sets the description of this header
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of this header
        /// </summary>
        public string ContractType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this header is active or not
        /// </summary>
        public bool Active
        {
            get;
        }

        #endregion

        #region public methods

		/// <summary>
		/// ContractType is always printed, as empty text when it is null. Description is never
		/// printed.
		/// </summary>
		public string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder("{");
			// TRY/CATCH protect, so that in case of an exception at least a string is returned
			try
			{
				sb.Append("Id='");
				// If Id is null, calling ToString on it throws. The catch then returns only the
				// opening and closing braces.
				sb.Append(Id.ToString());

				sb.Append("' Name='");
				sb.Append(Name);

				sb.Append("' ContractType='");
				sb.Append(ContractType);

				sb.Append("' Active='");
				sb.Append(Active);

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
