using System;
using System.Collections.Generic;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The read state of one notification for one workstation client, with one entry per user; the
    /// XmlSerializer builds it through the public constructor and properties.
    /// </summary>
    public class ClientConcerned
    {
        private Guid _clientId = Guid.Empty;

        private List<NotificationProperties> _notificationPropertiesList = new List<NotificationProperties>();
        public List<NotificationProperties> NotificationPropertiesList
        {
            get
            {
                // Replaces a null list, for example one assigned through the setter, with an empty
                // list, so callers can iterate and add without checking for null.
                if (_notificationPropertiesList == null)
                    return _notificationPropertiesList = new List<NotificationProperties>();
                else
                    return _notificationPropertiesList;
            }
            set { _notificationPropertiesList = value; }
        }
        public Guid ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        /// <summary>
        /// Standard c-tor, usefull for serialisation.
        /// </summary>
        public ClientConcerned()
        {
        }

        /// <summary>
        /// C-tor for internal logic.
        /// </summary>
        /// <param name="clientId">The client this ClientConcerned class is about.</param>
        /// <param name="notificationPropertiesList">This client's user list decision, if notification has been processed or shall be remind another time.</param>
        public ClientConcerned(Guid clientId, List<NotificationProperties> notificationPropertiesList)
        {
            _clientId = clientId;
            // The list is kept as given, not copied, so later changes by the caller show up here.
            _notificationPropertiesList = notificationPropertiesList;
        }

    }
}
