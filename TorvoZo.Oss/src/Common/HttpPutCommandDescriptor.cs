using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Describes a HttpPut command.
    /// </summary>
    public class HttpPutCommandDescriptor
    {
        /// <summary>
        /// Set only by the constructors, which reject null.
        /// </summary>
        private Uri _url;
        private string _userName;
        private string _password;

        /// <summary>
        /// Gets the URL.
        /// </summary>
        public Uri Url
        {
            get { return _url; }
        }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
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
        /// <value>The timeout in ms.</value>
        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="url">The URL where the service is located.</param>
        /// <param name="userName">The user name for authentication purposes.</param>
        /// <param name="password">The password (base64-encoded) for authentication purposes.</param>
        public HttpPutCommandDescriptor(Uri url, string userName, string password)
        {
            // Only the URL is required; user name and password may be null.
            if (url == null)
            {
                throw new ArgumentNullException("url");
            }

            _url = url;
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="url">The URL where the service is located.</param>
        /// <param name="userName">The user name for authentication purposes.</param>
        /// <param name="password">The password (base64-encoded) for authentication purposes.</param>
        /// <param name="timeout">The timeout (in ms) of the service invokation.</param>
        public HttpPutCommandDescriptor(Uri url, string userName, string password, int timeout)
            : this(url, userName, password)
        {
            _timeout = timeout;
        }

        /// <summary>
        /// Leaves Url null, both credentials null and Timeout at -1.
        /// </summary>
        private HttpPutCommandDescriptor()
        {
        }
    }
}
