/*
 * Abstract base for per-device connection settings: server URIs, XMPP connection strings,
 * publish-subscribe names and the XMPP port. Every URI and string setter rejects values over 256
 * characters with an ArgumentOutOfRangeException naming "value", and leaves the old value in place
 * when it does. No constructor sets anything, so every property reads null, or 0 for the port,
 * until assigned.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public abstract class DeviceConnectionData
    {
        /// <summary>
        /// Backing fields are private, so subclasses and callers change them only through the
        /// checking setters.
        /// </summary>
        private Uri _dtaServerUri;
        private Uri _dcmServerUri;
        private Uri _updateServerUri;
        private string _xmppServerConnection;
        private Uri _vaServerUri;
        private Uri _webHelpServerUri;
        private string _xmppServer;
        private string _xmppPubSubService;
        private string _xmppClientPubSubNode;
        private int _xmppServerPort;

        public Uri DtaServerUri
        {
            get { return _dtaServerUri; }
            set
            {
                // The limit applies to AbsoluteUri, the escaped and normalized form, not the text
                // the Uri was built from. A space becomes %20, so a 255-character source with one
                // space measures 257 and is rejected. A relative Uri makes AbsoluteUri throw
                // InvalidOperationException, and null throws NullReferenceException, so neither
                // can be stored; the other URI setters behave the same.
                if (value.AbsoluteUri.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _dtaServerUri = value;
            }
        }

        public Uri DcmServerUri
        {
            get { return _dcmServerUri; }
            set
            {
                if (value.AbsoluteUri.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _dcmServerUri = value;
            }
        }

        public Uri UpdateServerUri
        {
            get { return _updateServerUri; }
            set
            {
                if (value.AbsoluteUri.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _updateServerUri = value;
            }
        }

        public string XmppServerConnection
        {
            get { return _xmppServerConnection; }
            set
            {
                // String setters measure the raw Length, so an empty string passes and null fails
                // with a NullReferenceException instead of being stored.
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }

                _xmppServerConnection = value;
            }
        }

        public Uri VaServerUri
        {
            get { return _vaServerUri; }
            set
            {
                if (value.AbsoluteUri.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _vaServerUri = value;
            }
        }

        public Uri WebHelpServerUri
        {
            get { return _webHelpServerUri; }
            set
            {
                if (value.AbsoluteUri.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _webHelpServerUri = value;
            }
        }

        public string XmppServer
        {
            get { return _xmppServer; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _xmppServer = value;
            }
        }

        public string XmppPubSubService
        {
            get { return _xmppPubSubService; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _xmppPubSubService = value;
            }
        }

        public string XmppClientPubSubNode
        {
            get { return _xmppClientPubSubNode; }
            set
            {
                if (value.Length > 256)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters.");
                }
                _xmppClientPubSubNode = value;
            }
        }

        public int XmppServerPort
        {
            get { return _xmppServerPort; }
            // No range check: zero, negative values and values above 65535 are stored as given.
            set { _xmppServerPort = value; }
        }

    }
}
