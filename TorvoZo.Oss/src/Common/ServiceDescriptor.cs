using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes a service.
    /// </summary>
    public class ServiceDescriptor
    {
        /// <summary>
        /// Set only by the constructors, which reject null.
        /// </summary>
        private Uri _url;
        /// <summary>
        /// May be null; the constructors do not check it.
        /// </summary>
        private AuthenticationContext _authentication;

        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <value>The URL.</value>
        public Uri Url
        {
            get { return _url; }
        }

        /// <summary>
        /// Gets the authentication.
        /// </summary>
        /// <value>The authentication.</value>
        public AuthenticationContext Authentication
        {
            get { return _authentication; }
        }

        /// <summary>
        /// -1 stays in effect unless a timeout is passed or set. The property doc says zero or
        /// negative selects the endpoint default.
        /// </summary>
        private int _timeout = -1;
        /// <summary>
        /// Gets or sets the timeout (in ms) of the service invokation. A negative value or zero
        /// sets the default timeout (which is specified in the WCF endpoint configuration).
        /// </summary>
        /// <value>The timeout.</value>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="url">The URL where the service is located.</param>
        /// <param name="authentication">The authentication schema for authentication purposes.</param>
        public ServiceDescriptor(Uri url, AuthenticationContext authentication)
        {
            // Only the URL is required.
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }

            _url = url;
            _authentication = authentication;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="url">The URL where the service is located.</param>
        /// <param name="authentication">The authentication schema for authentication purposes.</param>
        /// <param name="timeout">The timeout (in ms) of the service invokation.</param>
        public ServiceDescriptor(Uri url, AuthenticationContext authentication, int timeout) : this(url, authentication)
        {
            _timeout = timeout;
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        /// <value>Left private for Serialization, will stay private forever.</value>
        private ServiceDescriptor()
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
            // Timeout is always written, as Timeout='-1' when none was given. The nested
            // authentication text masks its password.
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append('{');
            if (Url != null)
            {
                builder.Append($"Url='{Url.ToString()}' ");
            }
            if (Authentication != null)
            {
                // The nested text is wrapped in quotes and already has its own braces.
                builder.Append($"Authentication='{Authentication.ToString()}' ");
            }
            builder.Append($"Timeout='{Timeout.ToString()}' ");
            builder.Append('}');
            return builder.ToString();
        }

        #endregion
    }


}
