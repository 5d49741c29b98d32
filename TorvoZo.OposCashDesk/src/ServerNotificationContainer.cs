/*
 * Keeps the cash desk's server notifications in memory, persists them to an XML file and answers
 * which ones the current client and user still have to see. The environment passed to the
 * constructor supplies the storage file plus the client and user ids that every filter compares
 * against. Notifications enter through the constructor, LoadNotificationsFromXML or Append, and
 * leave through RemoveExpiredNotifications; each notification holds, per client, a list of user
 * entries with a processed flag. SetCurrentAuthenticationInfo adds the current user to those
 * lists, the Update methods change the flags, and nothing is written to disk until
 * StoreNotificationsToXML is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TorvoZo.Oss.SalesChannelConfiguration;

namespace TorvoZo.OposCashDesk
{
    public class ServerNotificationContainer
    {
        /// <summary>
        /// Null until the second constructor, LoadNotificationsFromXML or Append assigns it; the
        /// query and update methods treat null as having no notifications.
        /// </summary>
        private List<ServerNotificationCashDesk> _notifications = null;

        /// <summary>
        /// Read-only after construction; its ClientCurrent and IdentificationCurrent are the ids
        /// that all filtering and flag lookups compare with, and its StorageFileInfo is the file
        /// used by load and store.
        /// </summary>
        private ServerNotificationEnvironment _serverNotificationEnvironment;

        public ServerNotificationEnvironment ServerNotificationEnvironment
        {
            get { return _serverNotificationEnvironment; }
        }

        /// <summary>
        /// C-tor for own logic.
        /// </summary>
        public ServerNotificationContainer(
            ServerNotificationEnvironment serverNotificationEnvironment)
        {
            // Leaves the notification list null, so a later LoadNotificationsFromXML or Append is
            // needed before any query can return results.
            _serverNotificationEnvironment = serverNotificationEnvironment;
        }

        /// <summary>
        /// C-tor for own logic.
        /// </summary>
        public ServerNotificationContainer(
            ServerNotificationEnvironment serverNotificationEnvironment,
            List<ServerNotificationCashDesk> notifications)
        {
            _serverNotificationEnvironment = serverNotificationEnvironment;
            // Keeps the passed list itself, so later removals and appends also change the caller's
            // list.
            _notifications = notifications;
        }

        /// <summary>
        /// All notifications for internal logic, or new ones to append.
        /// </summary>
        public List<ServerNotificationCashDesk> Notifications
        {
            // When no list is held, returns a new empty list on each call without assigning the
            // field, so the container still counts as empty for every other method.
            get
            {
                if (_notifications == null)
                    return new List<ServerNotificationCashDesk>();
                else
                    return _notifications;
            }
        }

        /// <summary>
        /// Drops every notification whose ToTimestamp is at or before the given time; for example,
        /// with ToTimestamp 12:00 a call with 12:00 removes it, while 11:59 keeps it. Does nothing
        /// when no list is held.
        /// </summary>
        public void RemoveExpiredNotifications(DateTime dateTime)
        {
            // Matches are collected first and removed in a second loop because removing from a
            // List while enumerating it with foreach throws InvalidOperationException.
            List<ServerNotificationCashDesk> removeList = new List<ServerNotificationCashDesk>();
            if (_notifications != null)
            {
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    if (notification.ToTimestamp <= dateTime)
                    {
                        removeList.Add(notification);
                    }

                }
                foreach (ServerNotificationCashDesk notification in removeList)
                {
                    _notifications.Remove(notification);
                }
            }
        }
        /// <summary>
        /// Writes the whole list to StorageFileInfo as an array of ServerNotificationCashDesk,
        /// after copying the previous file to the same name plus .bak. Nothing is written when
        /// there is no storage file or the list is null or empty, so an empty list never overwrites
        /// an older file.
        /// </summary>
        public void StoreNotificationsToXML()
        {
            if (_serverNotificationEnvironment.StorageFileInfo != null &&
                _notifications != null && _notifications.Count > 0)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(_serverNotificationEnvironment.StorageFileInfo.DirectoryName);
                try
                {
                    // When the target directory does not exist, the method returns without writing
                    // and without any trace entry.
                    if (directoryInfo.Exists)
                    {
                        // Make a backup; in case of ctrl-alt-del during write operation the safety
                        // way back must exist
                        try
                        {
                            // The copy overwrites any earlier .bak, so only the last stored
                            // version is kept as backup.
                            if (_serverNotificationEnvironment.StorageFileInfo.Exists)
                            {
                                _serverNotificationEnvironment.StorageFileInfo.CopyTo(
                                    _serverNotificationEnvironment.StorageFileInfo.FullName + ".bak", true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed backup is only traced; the write below still runs.
                            Common.Trace.Trace.Write("SERVERNOTIFY " + ex.Message, System.Diagnostics.TraceLevel.Error,"Cashdesk","OPOS");
                        }
                        // Write data
                        System.Xml.Serialization.XmlSerializer serializer =
                                new System.Xml.Serialization.XmlSerializer(
                                typeof(ServerNotificationCashDesk[]));
                        
                        ApplicationBase.ApplicationBaseHelper.CreateFileWithFullControlForEverybody(_serverNotificationEnvironment.StorageFileInfo.FullName);
                        
                        // FileMode.Create truncates an existing file, and FileShare.None keeps
                        // other handles from opening it while the serializer writes.
                        using (Stream stream = new FileStream(_serverNotificationEnvironment.StorageFileInfo.FullName,
                                FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            // The array form matches the type the load method deserializes, so
                            // both sides must change together.
                            serializer.Serialize(stream, _notifications.ToArray());
                            stream.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while writing is traced and swallowed, so callers get no
                    // exception when the file was not updated.
                    Common.Trace.Trace.Write("SERVERNOTIFY " + exception.Message, System.Diagnostics.TraceLevel.Error);
                }
            }
        }

        /// <summary>
        /// Load the notifications from the storage file.
        /// </summary>
        public void LoadNotificationsFromXML()
        {
            // Replaces the in-memory list with the file's contents, but only when the file exists
            // and its length is above zero; a missing or empty file leaves the current list as it
            // is.
            List<ServerNotificationCashDesk> notifications = new List<ServerNotificationCashDesk>();
            if (_serverNotificationEnvironment.StorageFileInfo != null &&
                _serverNotificationEnvironment.StorageFileInfo.Exists &&
                _serverNotificationEnvironment.StorageFileInfo.Length > 0)
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer serializer =
                            new System.Xml.Serialization.XmlSerializer(
                            typeof(ServerNotificationCashDesk[]));

                    using (StreamReader streamReader = new StreamReader(_serverNotificationEnvironment.StorageFileInfo.FullName))
                    {
                        ServerNotificationCashDesk[] notificationArray = (ServerNotificationCashDesk[])serializer.Deserialize(streamReader);
                        for (int i = 0; i < notificationArray.Length; i++)
                        {
                            notifications.Add(notificationArray[i]);
                        }

                        streamReader.Close();
                        // The field is assigned only after the whole array is read, so a
                        // deserialization error leaves the previous list untouched.
                        _notifications = notifications;
                    }
                }
                catch (Exception exception)
                {
                    Common.Trace.Trace.Write("SERVERNOTIFY " + exception.Message, System.Diagnostics.TraceLevel.Error,"Cashdesk","OPOS");
                }
            }
        }

        /// <summary>
        /// Processed flag not depending, just all notifications of current type which our user have to see.
        /// </summary>
        /// <param name="dateTimeCurrent">DateTime.Now</param>
        /// <param name="severityInfo">E.g. the return value of function Helper.ToServerNotifySeverity(popupType)</param>
        public List<ServerNotificationCashDesk> ExtractActiveNotifications(DateTime dateTimeCurrent, SeverityType severityInfo)
        {
            // Collects the notifications of the given severity whose time window contains
            // dateTimeCurrent, inclusive at both ends, and which hold an unprocessed entry for the
            // current user under the current client. With FromTimestamp 08:00 and ToTimestamp
            // 18:00, a time of 18:00 still matches. The result holds the stored objects
            // themselves, not copies.
            List<ServerNotificationCashDesk> notificationsFilteredClientUserActive = new List<ServerNotificationCashDesk>();
            if (_notifications != null)
            {
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    if (notification.Severity == severityInfo &&
                        dateTimeCurrent >= notification.FromTimestamp &&
                        dateTimeCurrent <= notification.ToTimestamp)
                    {
                        foreach (ClientConcerned client in notification.ClientsConcerned)
                        {
                            if (client.ClientId == _serverNotificationEnvironment.ClientCurrent)
                            {
                                foreach (NotificationProperties userProperties in client.NotificationPropertiesList)
                                {
                                    if (userProperties.UserId == _serverNotificationEnvironment.IdentificationCurrent &&
                                        userProperties.IsProcessed == false)
                                    {
                                        // Added once per matching user entry, so a notification
                                        // that lists the same client or user twice appears twice
                                        // in the result.
                                        notificationsFilteredClientUserActive.Add(notification);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return notificationsFilteredClientUserActive;
        }

        /// <summary>
        /// Check, if even one notification is current and in state not processed yet
        /// meaning a notification has to be displayed to the user.
        /// </summary>
        /// <param name="dateTimeCurrent">DateTime.Now</param>
        public bool AnyActiveNotifications(DateTime dateTimeCurrent)
        {
            // Same window, client, user and processed tests as ExtractActiveNotifications but with
            // no severity filter, so it is true when a notification of any severity is still to be
            // shown.
            if (_notifications != null)
            {
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    if (dateTimeCurrent >= notification.FromTimestamp &&
                        dateTimeCurrent <= notification.ToTimestamp)
                    {
                        foreach (ClientConcerned client in notification.ClientsConcerned)
                        {
                            if (client.ClientId == _serverNotificationEnvironment.ClientCurrent)
                            {
                                foreach (NotificationProperties userProperties in client.NotificationPropertiesList)
                                {
                                    if (userProperties.UserId == _serverNotificationEnvironment.IdentificationCurrent &&
                                        userProperties.IsProcessed == false)
                                    {
                                        // Returns on the first match without scanning the rest.
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        
        /// <summary>
        /// Check, if this is a new user which never logged in before.
        /// </summary>
        public bool IsNewUserIdToAssign()
        {
            // Gathers every user id stored under the current client across all notifications and
            // reports true when the current user is not among them. A held list that never
            // mentions the current client gives an empty set and therefore true; a null list gives
            // false.
            if (_notifications != null)
            {
                // Used as a set of user ids; the bool values are never read.
                Dictionary<Guid, bool> usersMap = new Dictionary<Guid, bool>();
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    foreach (ClientConcerned client in notification.ClientsConcerned)
                    {
                        if (client.ClientId == _serverNotificationEnvironment.ClientCurrent)
                        {
                            foreach (NotificationProperties userProperties in client.NotificationPropertiesList)
                            {
                                if (!usersMap.ContainsKey(userProperties.UserId))
                                    usersMap.Add(userProperties.UserId, false);
                            }
                        }
                    }
                }
                // For example, if the current client's entries list users A and B and the current
                // user is C, the result is true; for A it is false.
                if (!usersMap.ContainsKey(_serverNotificationEnvironment.IdentificationCurrent))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds an unprocessed entry for the current user to every current-client entry that lacks
        /// one, across all notifications, so the active-notification queries can then find that
        /// user. The change stays in memory until StoreNotificationsToXML runs.
        /// </summary>
        public void SetCurrentAuthenticationInfo()
        {
            if (_notifications != null)
            {
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    foreach (ClientConcerned client in notification.ClientsConcerned)
                    {
                        if (client.ClientId == _serverNotificationEnvironment.ClientCurrent)
                        {
                            bool newUserId = true;
                            foreach (NotificationProperties userProperties in client.NotificationPropertiesList)
                            {
                                if (userProperties.UserId == _serverNotificationEnvironment.IdentificationCurrent)
                                {
                                    newUserId = false;
                                    break;
                                }
                            }
                            // Only added when the scan above found no entry with this user id, so
                            // repeated calls do not create duplicates.
                            if (newUserId == true)
                            {
                                client.NotificationPropertiesList.Add(
                                    new NotificationProperties(_serverNotificationEnvironment.IdentificationCurrent, false));
                            }
                        }
                    }
                }
                //Storing handled in Authentication panel
            }
        }

        /// <summary>
        /// Needed to set a error message box as processed,
        /// otherwise it might be shown to an user in an endless loop.
        /// </summary>
        /// <param name="notificationsConcerning">Notifications whose users get the flag.</param>
        /// <param name="isProcessed">New value of the processed flag.</param>
        public void UpdateProcessedFlag(List<ServerNotificationCashDesk> notificationsConcerning, bool isProcessed)
        {
            // For each notification passed in, takes every client and every user listed in it and
            // sets the stored entry with the same notification id, client id and user id to
            // isProcessed. Matching is by id, so the passed objects may be copies; ids with no
            // stored counterpart are ignored. Every user listed under a passed client gets the
            // flag, not only the current user.
            if (_notifications != null)
            {
                Guid notificationId = Guid.Empty;
                Guid clientId = Guid.Empty;
                Guid userId = Guid.Empty;
                
                foreach (ServerNotificationCashDesk notificationConcerning in notificationsConcerning)
                {
                    notificationId = notificationConcerning.Id;
                    foreach (ClientConcerned clientConcerning in notificationConcerning.ClientsConcerned)
                    {
                        clientId = clientConcerning.ClientId;
                        foreach (NotificationProperties userProperties in clientConcerning.NotificationPropertiesList)
                        {
                            userId= userProperties.UserId;
                            foreach (ServerNotificationCashDesk notification in _notifications)
                            {
                                if (notificationId== notification.Id)
                                {
                                    foreach (ClientConcerned client in notification.ClientsConcerned)
                                    {
                                        if (clientId == client.ClientId)
                                        {
                                            foreach (NotificationProperties userPropertiesStored in client.NotificationPropertiesList)
                                            {
                                                if (userId == userPropertiesStored.UserId)
                                                {
                                                    // Every stored entry with equal ids is updated,
                                                    // including repeated entries for the same user.
                                                    userPropertiesStored.IsProcessed = isProcessed;
                                                    // Storing handled in on close method of message box extended dialog
                                                    // No - because of possible shutdown of the application
                                                    // in cases of data integrity ohter might call storing
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like UpdateProcessedFlag, but each stored entry takes the IsProcessed value of its
        /// matching passed entry instead of one shared value, so the passed list acts as a set of
        /// per-user flag changes.
        /// </summary>
        public void UpdateProcessed(List<ServerNotificationCashDesk> notificationsUpdated)
        {
            if (_notifications != null)
            {
                Guid notificationId = Guid.Empty;
                Guid clientId = Guid.Empty;
                Guid userId = Guid.Empty;
                bool isProcessed = false;

                foreach (ServerNotificationCashDesk notificationUpdated in notificationsUpdated)
                {
                    notificationId = notificationUpdated.Id;
                    foreach (ClientConcerned clientUpdated in notificationUpdated.ClientsConcerned)
                    {
                        clientId = clientUpdated.ClientId;
                        foreach (NotificationProperties userPropertiesUpdated in clientUpdated.NotificationPropertiesList)
                        {
                            userId = userPropertiesUpdated.UserId;
                            // Read per passed user entry, so different users can end up with
                            // different flags in one call.
                            isProcessed = userPropertiesUpdated.IsProcessed;
                            foreach (ServerNotificationCashDesk notification in _notifications)
                            {
                                if (notificationId == notification.Id)
                                {
                                    foreach (ClientConcerned client in notification.ClientsConcerned)
                                    {
                                        if (clientId == client.ClientId)
                                        {
                                            foreach (NotificationProperties userPropertiesStored in client.NotificationPropertiesList)
                                            {
                                                if (userId == userPropertiesStored.UserId)
                                                {
                                                    userPropertiesStored.IsProcessed = isProcessed;
                                                    // Storing handled in on close method of message box extended dialog
                                                    // No - because of possible shutdown of the application
                                                    // in cases of data integrity ohter might call storing
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges newly received notifications by Id: a stored notification with the same Id as a
        /// new one is removed and the new one is appended, so a refreshed notification replaces the
        /// old one together with its client lists and processed flags. Unknown Ids are appended,
        /// and stored notifications missing from the new list stay.
        /// </summary>
        public void Append(List<ServerNotificationCashDesk> newNotifications)
        {
            if (_notifications == null)
            {
                // With nothing held yet, the passed list itself becomes the store, with no Id
                // check.
                _notifications = newNotifications;
            }
            else
            {
                // Dictionary.Add throws ArgumentException if two stored notifications share an Id.
                Dictionary<Guid, ServerNotificationCashDesk> notifications = new Dictionary<Guid, ServerNotificationCashDesk>();
                foreach (ServerNotificationCashDesk notification in _notifications)
                {
                    notifications.Add(notification.Id, notification);
                }

                // Remove existing notification from stored notifications, which might have been referesh.
                foreach (ServerNotificationCashDesk notificationNew in newNotifications)
                {
                    if (notifications.ContainsKey(notificationNew.Id))
                    {
                        // Removed before appending, so a replaced notification moves to the end of
                        // the list.
                        _notifications.Remove(notifications[notificationNew.Id]);
                    }
                }
                // add new notifications including refreshed ones
                foreach (ServerNotificationCashDesk notificationNew in newNotifications)
                {
                    // New notifications are added in their given order; two new ones with the same
                    // Id are both added.
                    _notifications.Add(notificationNew);
                }
            }
        }

    }
}
