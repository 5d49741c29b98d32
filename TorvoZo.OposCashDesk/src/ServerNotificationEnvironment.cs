/*
 * Holds the context the notification container works in: the current client id, the current user
 * id, the notification storage file and a language string. Values are set once in the constructor
 * and exposed only through getters.
 */
using System;
using System.IO;

namespace TorvoZo.OposCashDesk
{
    public class ServerNotificationEnvironment
    {
        private FileInfo _storageFileInfo;
        private Guid _clientCurrent;
        private Guid _identificationCurrent;
        private string _language;
        public string Language
        {
            get { return _language; }
        }
        /// <summary>
        /// Accepts any values, including a null storage file, which makes the container skip
        /// loading and storing.
        /// </summary>
        public ServerNotificationEnvironment(
            Guid clientCurrent,
            Guid identificationCurrent,
            FileInfo storageFileInfo
            ,string language
            )
        {
            _clientCurrent = clientCurrent;
            _identificationCurrent = identificationCurrent;
            _storageFileInfo = storageFileInfo;
            _language = language;
        }
        public Guid ClientCurrent
        {
            get { return _clientCurrent; }
        }
        public Guid IdentificationCurrent
        {
            get { return _identificationCurrent; }
        }
        public FileInfo StorageFileInfo
        {
            get { return _storageFileInfo; }
        }
    }
}
