/*
 * Carries the identity used with the contract service: client, sales channel, point of sale, user
 * name and password. The constructor fixes all of these, and only the working client name can be
 * changed afterwards. Both string forms build the same text and leave out the password.
 */
using System.Text;

namespace TorvoZo.Oss.Contracts
{
    [System.Serializable]
    public class ContractServiceAuthenticationData
    {
        #region public properties

        public string ClientName
        {
            get;
            private set;
        }

        /// <summary>
        /// This is the one identity value that can change after construction. It appears in the
        /// string forms only when it is neither null nor empty.
        /// </summary>
        public string WorkingClientName
        {
            get;
            set;
        }
        
        public string SalesChannelName
        { 
            get; 
            private set;
        }

        public string PointOfSaleName
        {
            get;
            private set;
        }

        public string UserName
        {
            get;
            private set;
        }

        public string Password
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Stores the five values as given, with no null or empty checks, so a null value shows as
        /// empty quotes in the string forms.
        /// </summary>
        public ContractServiceAuthenticationData( string clientName, string salesChannelName, string pointOfSaleName, string userName, string password )
        {
            ClientName = clientName;
            SalesChannelName = salesChannelName;
            PointOfSaleName = pointOfSaleName;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Leaves every property null.
        /// </summary>
        private ContractServiceAuthenticationData() {}

        #region public methods

        /// <summary>
        /// Builds the same text as ToExtendedString. For example, client A, channel S, point of
        /// sale P, user U and no working client give {Client='A' SalesChannel='S' PointOfSale='P'
        /// User='U'}. Password is never appended.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder( "{" );
            sb.Append( $"Client='{ClientName}' " );
            
            if( !string.IsNullOrEmpty( WorkingClientName ) )
            {
                sb.Append( $"WorkingClient='{WorkingClientName}' " );
            }
            
            sb.Append( $"SalesChannel='{SalesChannelName}' " );
            sb.Append( $"PointOfSale='{PointOfSaleName}' " );
            sb.Append( $"User='{UserName}'" );
            sb.Append( "}" );
            return sb.ToString();
        }

        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder( "{" );
            sb.Append( $"Client='{ClientName}' " );

            if( !string.IsNullOrEmpty( WorkingClientName ) )
            {
                sb.Append( $"WorkingClient='{WorkingClientName}' " );
            }

            sb.Append( $"SalesChannel='{SalesChannelName}' " );
            sb.Append( $"PointOfSale='{PointOfSaleName}' " );
            sb.Append( $"User='{UserName}'" );
            sb.Append( "}" );
            return sb.ToString();
        }

        #endregion

    }
}
