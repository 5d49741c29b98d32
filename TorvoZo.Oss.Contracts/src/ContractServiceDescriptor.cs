/*
 * Bundles the contract service address, the authentication data to use with it and an optional
 * timeout. It renders them as one text with the authentication text nested inside.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    [Serializable]
    public class ContractServiceDescriptor
    {
        #region constructors

        /// <summary>
        /// Rejects a null address or null authentication data with an ArgumentException whose
        /// message is the parameter name. A null timeout is accepted.
        /// </summary>
        public ContractServiceDescriptor( Uri serviceAddress, ContractServiceAuthenticationData authenticationData, int? timeout )
        {
            // check input parameters
            if( serviceAddress == null )
            {
                throw new ArgumentException( "serviceAddress" );
            }

            // check input parameters
            if( authenticationData == null )
            {
                throw new ArgumentException( "authenticationData" );
            }

            ServiceAddress = serviceAddress;
            AuthenticationData = authenticationData;
            Timeout = timeout;
        }

        private ContractServiceDescriptor() {}

        #endregion

        #region public properties

        public Uri ServiceAddress
        {
            get;
            private set;
        }

        public ContractServiceAuthenticationData AuthenticationData
        {
            get;
            private set;
        }

        /// <summary>
        /// Optional, and still changeable after construction. ToExtendedString labels the value in
        /// milliseconds.
        /// </summary>
        public int? Timeout
        {
            get;
            set;
        }

        #endregion

        #region public methods


        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder("{");

            sb.Append($"ServiceAddress='{ServiceAddress}' ");
            sb.Append($"AuthenticationData={AuthenticationData.ToExtendedString()} ");

            // Without a timeout, the text ends with the space after the authentication part, as in
            // {ServiceAddress='x' AuthenticationData={...} }.
            if (Timeout != null)
            {
                sb.Append($"Timeout='{Timeout.Value}[ms]'");
            }

            // close string
            sb.Append("}");

            return sb.ToString();
        }

        #endregion
    }
}
