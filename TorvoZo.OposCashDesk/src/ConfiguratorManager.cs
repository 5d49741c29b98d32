/*
 * Holds fixed URL scheme prefixes and relative web service endpoint paths, exposed through
 * read-only static properties, plus a helper that cleans up a port string. Every member is static
 * and no instance is ever needed; the strings are set once during type initialization and never
 * change afterwards.
 */
namespace TorvoZo.OposCashDesk
{
    internal class ConfiguratorManager
    {
        private static readonly string _urlProtocol = "http:/" + "/";
        private static readonly string _urlProtocolSSL = "https://";

        /// <summary>
        /// Each path has no leading slash and no host or port, so it needs a base address joined in
        /// front of it before it can be requested.
        /// </summary>
        private static readonly string _urlPermPathDefaultDTA = "webservice/sc/v16/services/DTAPermissionServiceInterfacePort";
        private static readonly string _urlSalesPathDefaultDTA = "webservice/sc/v16/services/DTASalesServiceInterfacePort";
        private static readonly string _urlInventoryPathDefaultDTA = "webservice/sc/v16/services/DTAInventoryServiceInterfacePort";
        private static readonly string _urlContactPathDefaultDTA = "webservice/sc/v16/services/DTAContactServiceInterfacePort";
        private static readonly string _urlConfigurationPathDefaultDTA = "webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort";
        private static readonly string _urlPaymentShiftPathDefaultDTA = "webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort";
        private static readonly string _urlSalesMessageServiceDTA = "webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort";

        public static string UrlProtocol { get { return _urlProtocol; } }
        public static string UrlProtocolSSL { get { return _urlProtocolSSL; } }
        public static string UrlPermPathDefaultDTA { get { return _urlPermPathDefaultDTA; } }
        public static string UrlSalesPathDefaultDTA { get { return _urlSalesPathDefaultDTA; } }
        public static string UrlInventoryPathDefaultDTA { get { return _urlInventoryPathDefaultDTA; } }
        public static string UrlContactPathDefaultDTA { get { return _urlContactPathDefaultDTA; } }
        public static string UrlConfigurationPathDefaultDTA { get { return _urlConfigurationPathDefaultDTA; } }
        public static string UrlPaymentShiftPathDefaultDTA { get { return _urlPaymentShiftPathDefaultDTA; } }
        public static string UrlSalesMessageServiceDTA { get { return _urlSalesMessageServiceDTA; } }

        /// <summary>
        /// Builds a port string of at most four characters from the input. Input longer than four
        /// characters is cut to its first four characters and returned as is. Shorter input is
        /// scanned and only its digits are kept, so "8a0b" gives "80" and text with no digits gives
        /// "". A null input throws when Length is read.
        /// </summary>
        public static string ValidatePort(string portInput)
        {
            string newPort = "";
            int index;
            // This branch returns before the digit filter, so "12345" becomes "1234" and its
            // characters are not checked.
            if (portInput.Length > 4)
            {
                newPort = portInput.Substring(0, 4);
                return newPort;
            }

            // Each kept digit is appended to the result in its original order, and any other
            // character is dropped.
            for (index = 0; index < portInput.Length; index++)
            {
                if (portInput[index] >= '0' && portInput[index] <= '9')
                {
                    newPort += portInput[index].ToString();
                }
            }
            return newPort;
        }
    }
}
