using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Object holding proxy settings.
    /// </summary>
    public class ProxySettings
    {
        private string _proxyAddress;
        private bool _bypassProxyOnLocal;

        /// <summary>
        /// Gets the proxy address.
        /// </summary>
        /// <value>The proxy address.</value>
        public String ProxyAddress
        {
            get { return _proxyAddress; }
        }

        /// <summary>
        /// Gets whether the proxy should be bypassed if the URI is local.
        /// </summary>
        /// <value><c>true</c> if the proxy should not be used for local addresses; otherwise, <c>false</c>.</value>
        public bool BypassProxyOnLocal
        {
            get { return _bypassProxyOnLocal; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Oss.Common.ProxySettings"/> class.
        /// </summary>
        /// <param name="bypassProxyOnLocal">if set to <c>true</c> bypass proxy on local.</param>
        public ProxySettings(Boolean bypassProxyOnLocal)
        {
            // The address stays null with this constructor, which means only the bypass-on-local
            // flag is configured.
            _bypassProxyOnLocal = bypassProxyOnLocal;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Oss.Common.ProxySettings"/> class.
        /// </summary>
        /// <param name="proxyAddress">Proxy address.</param>
        /// <param name="bypassProxyOnLocal">if set to <c>true</c> bypass proxy on local.</param>
        public ProxySettings(String proxyAddress, Boolean bypassProxyOnLocal)
        {
            _proxyAddress = proxyAddress;
            _bypassProxyOnLocal = bypassProxyOnLocal;
        }
    }
}
