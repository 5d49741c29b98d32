using System;
using System.Collections.Generic;
using TorvoZo.Oss.SalesChannelConfiguration;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// A server notification extended with the per-client and per-user read state that is stored in
    /// the local XML file.
    /// </summary>
    public class ServerNotificationCashDesk : ServerNotification
    {

        /// <summary>
        /// C-tor for own logic including clients and users notifications.
        /// </summary>
        public ServerNotificationCashDesk(string name, string description,
            SeverityType severity, DateTime fromTimestamp, DateTime toTimestamp)
            : base(name, description, severity, fromTimestamp, toTimestamp)
        {
        }

        /// <summary>
        /// Standard c-tor, e.g. used for serialisation purposes
        /// </summary>
        public ServerNotificationCashDesk():
            base()
        {
        }

        /// <summary>
        /// The serializer fills this list through the property; the getter creates it when needed,
        /// so reading code never meets null.
        /// </summary>
        private List<ClientConcerned> _clientsConcerned = null;
        /// <summary>
        /// Containes clients and notification properies concerning this notification.
        /// </summary>
        public List<ClientConcerned> ClientsConcerned
        {
            get
            {
                if (_clientsConcerned == null)
                    return _clientsConcerned = new List<ClientConcerned>();
                else
                    return _clientsConcerned;
            }
            set { _clientsConcerned = value; }
        }
    }
}
