/*
 * Holds the client credentials and server endpoints as a serializable set of strings. The
 * constructor fills fourteen of the properties. Six others start as null and must be assigned
 * through their public setters before anything reads them. Properties with private setters cannot
 * be changed from outside once the object is built.
 */
using System;

namespace TorvoZo.Oss.PointOfSaleInstallation
{
    /// <summary>
    ///     Contains the client configuration such as client name, domain and username.
    /// </summary>
    [Serializable]
    public class CredentialsAndConfigurationData
    {
        /// <summary>
        /// Private setter, so from outside the class the value is fixed at construction.
        /// </summary>
        public string ClientName { get; private set; }

        public string UserName { get; private set; }

        /// <summary>
        /// Public setter lets the password be replaced after construction; it is held as a plain
        /// string like every other value.
        /// </summary>
        public string Password { get; set; }

        public string DeviceName { get; private set; }

        /// <summary>
        /// Not a constructor argument: this and the sales channel id stay null until a caller
        /// assigns them.
        /// </summary>
        public string SalesChannelName { get; set; }

        public string SalesChannelId { get; set; }

        public string XmppDomainName { get; private set; }

        public string XmppPubSubService { get; private set; }

        public string XmppClientPubSubNode { get; private set; }

        public string XmppClientName { get; private set; }

        public string XmppClientPassword { get; set; }

        public string DtaServerAddress { get; private set; }

        public string DcmServerAddress { get; private set; }

        public string VaServerAddress { get; private set; }

        public string VsmServerAddress { get; private set; }

        public string MediaServerAddress { get; private set; }

        /// <summary>
        /// This and the next three addresses are likewise absent from the constructor and are null
        /// until set.
        /// </summary>
        public string UpdateServerAddress { get; set; }

        public string XmppServerAddress { get; set; }

        /// <summary>
        /// The port is stored as a string, so nothing here parses it or checks its range.
        /// </summary>
        public string XmppServerPort { get; set; }

        public string SconServerAddress { get; set; }

        /// <summary>
        ///     Constructor
        /// </summary>
        public CredentialsAndConfigurationData(string clientName,
            string userName,
            string password,
            string deviceName,
            string xmppDomainName,
            string xmppPubSubService,
            string xmppClientPubSubNode,
            string xmppClientName,
            string xmppClientPassword,
            string dtaServerAddress,
            string dcmServerAddress,
            string vaServerAddress,
            string vsmServerAddress,
            string mediaServerAddress)
        {
            // Each argument is stored exactly as given, with no null, empty or format checks.
            ClientName = clientName;
            UserName = userName;
            Password = password;
            DeviceName = deviceName;
            XmppDomainName = xmppDomainName;
            XmppPubSubService = xmppPubSubService;
            XmppClientPubSubNode = xmppClientPubSubNode;
            XmppClientName = xmppClientName;
            XmppClientPassword = xmppClientPassword;
            DtaServerAddress = dtaServerAddress;
            DcmServerAddress = dcmServerAddress;
            VaServerAddress = vaServerAddress;
            VsmServerAddress = vsmServerAddress;
            MediaServerAddress = mediaServerAddress;
        }
    }
}
