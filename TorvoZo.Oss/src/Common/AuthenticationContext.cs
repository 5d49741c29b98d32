using System;
using System.Text;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Login data passed with service calls. Apart from CorrelationId, every property can be set
    /// only through a constructor, and no constructor validates the names or password.
    /// </summary>
    public class AuthenticationContext
    {
        public string ClientName { get; private set; }

        /// <summary>
        /// Null unless one of the constructors taking workingClientName was used.
        /// </summary>
        public string WorkingClientName { get; private set; }

        /// <summary>
        /// Gets the name of the user. Can only be assigned in the constructor.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName { get; private set; }

        /// <summary>
        /// Gets the Basis64 encoded password. Can only be assigned in the constructor.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; private set; }

        /// <summary>
        /// Gets the sales context.
        /// </summary>
        /// <value>The sales context.</value>
        public SalesContext SalesContext { get; private set; }
        
        /// <summary>
        /// Gets the foreign partner system.
        /// </summary>
        /// <value>The partner system.</value>
        public string PartnerSystem { get; private set; }

        /// <summary>
        /// Gets/sets any id to be used for logging/tracing correlation .
        /// </summary>
        /// <value>The correlation id.</value>
        public string CorrelationId { get; set; }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clientName">Client of Ski System.</param>
        /// <param name="userName">Name of the Ski System's User.</param>
        /// <param name="password">Password of the Ski System's User in base64 encoding.</param>
        public AuthenticationContext(string clientName, string userName, string password)
        {

            // Stored as given; null or empty values are accepted and later left out of ToString.
            ClientName = clientName;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clientName">Client of Ski System.</param>
        /// <param name="workingClientName">Working client of the Ski System.</param>
        /// <param name="userName">Name of the Ski System's User.</param>
        /// <param name="password">Password of the Ski System's User in base64 encoding.</param>
        public AuthenticationContext(string clientName, string workingClientName, string userName, string password)
            : this(clientName, userName, password)
        {
            // Runs after the three-argument constructor, so the shared fields are already set.
            WorkingClientName = workingClientName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clientName">Client of Ski System.</param>
        /// <param name="workingClientName">Working client of the Ski System.</param>
        /// <param name="userName">Name of the Ski System's User.</param>
        /// <param name="password">Password of the Ski System's User in base64 encoding.</param>
        /// <param name="partnerSystem">Foreign partner system.</param>
        public AuthenticationContext(string clientName, string workingClientName, string userName, string password, string partnerSystem)
            : this(clientName, workingClientName, userName, password)
        {
            // Only this constructor sets PartnerSystem; it is null otherwise.
            PartnerSystem = partnerSystem;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clientName">Client of Ski System.</param>
        /// <param name="userName">Name of the Ski System's User.</param>
        /// <param name="password">Password of the Ski System's User in base64 encoding.</param>
        /// <param name="salesContext">Sales context.</param>
        public AuthenticationContext(string clientName, string userName, string password,
            SalesContext salesContext) : this(clientName, userName, password)
        {
            // Only the constructors taking a SalesContext require it. Everywhere else SalesContext
            // stays null.
            if (salesContext == null)
            {
                throw new ArgumentNullException("salesContext");
            }
            this.SalesContext = salesContext;
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clientName">Client of Ski System.</param>
        /// <param name="workingClientName">Working client of the Ski System.</param>
        /// <param name="userName">Name of the Ski System's User.</param>
        /// <param name="password">Password of the Ski System's User in base64 encoding.</param>
        /// <param name="salesContext">Sales context.</param>
        public AuthenticationContext(string clientName, string workingClientName, string userName, string password,
            SalesContext salesContext) : this(clientName, userName, password, salesContext)
        {
            // Set after the chained constructor has already rejected a null salesContext.
            WorkingClientName = workingClientName;
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        private AuthenticationContext()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Each field appears only when set, as in {Client='A' User='B' }.
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            if (!String.IsNullOrEmpty(ClientName))
            {
                builder.Append($"Client='{ClientName}' ");
            }
            if (!String.IsNullOrEmpty(WorkingClientName))
            {
                builder.Append($"WorkingClient='{WorkingClientName}' ");
            }
            if (!String.IsNullOrEmpty(UserName))
            {
                builder.Append($"User='{UserName}' ");
            }
            if (!String.IsNullOrEmpty(Password))
            {
                // A fixed mask is written, so the password value never reaches the output.
                builder.Append($"Password='********' ");
            }
            if (!String.IsNullOrEmpty(CorrelationId))
            {
                builder.Append($"CorrelationId='{CorrelationId}' ");
            }
            if (!String.IsNullOrEmpty(PartnerSystem))
            {
                builder.Append($"PartnerSystem='{PartnerSystem}' ");
            }
            if (SalesContext != null)
            {
                // The nested context adds its own braces, for example
                // SalesContext={SalesChannelName='Web' }.
                builder.Append($"SalesContext={SalesContext.ToString()} ");
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Client and User are always written, even when null, while Password and PartnerSystem
        /// never are. Example: {Client='A' WorkingClient='W' User='B'}.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.Append("Client='");
            builder.Append(this.ClientName);
            if (!String.IsNullOrEmpty(this.WorkingClientName))
            {
                builder.Append("' WorkingClient='");
                builder.Append(this.WorkingClientName);
            }
            builder.Append("' User='");
            builder.Append(this.UserName);
            builder.Append("'");
            if (this.SalesContext != null)
            {
                builder.Append(" ");
                // The sales context string carries its own "SalesContext=" prefix.
                builder.Append(this.SalesContext.ToExtendedString());
            }
            if (!String.IsNullOrEmpty(this.CorrelationId))
            {
                builder.Append(" CorrelationId='");
                builder.Append(this.CorrelationId);
                builder.Append("'");
            }
            builder.Append("}");
            return builder.ToString();
        }

        #endregion
    }
}
