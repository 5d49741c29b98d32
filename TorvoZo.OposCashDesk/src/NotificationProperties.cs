using System;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The read state of a notification for one user; IsProcessed false means the notification
    /// still has to be shown.
    /// </summary>
    public class NotificationProperties
    {
        private Guid _userId = Guid.Empty;
        /// <summary>
        /// A new entry starts unread, so the notification is shown to that user.
        /// </summary>
        private bool _isProcessed = false;
        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        public bool IsProcessed
        {
            get { return _isProcessed; }
            set { _isProcessed = value; }
        }
        /// <summary>
        /// Standard c-tor, usefull for serialisation.
        /// </summary>
        public NotificationProperties()
        {
        }

        /// <summary>
        /// C-tor for internal logic.
        /// </summary>
        /// <param name="userId">The user this NotificationProperties class is about.</param>
        /// <param name="isProcessed">Decission for exactly this user, if a notification is still open or not.</param>
        public NotificationProperties(Guid userId, bool isProcessed)
        {
            _userId = userId;
            _isProcessed = isProcessed;
        }
    }
}
