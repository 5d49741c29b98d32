using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The offline queue of the sales service manager: the entries waiting for the back office in the
    /// order they were queued, the mapping of temporary ids given while offline to the server's ids,
    /// and the permissions created offline. Kept in a file of the offline data directory between runs.
    /// </summary>
    [Serializable]
    public class OfflineData : IOfflineData, IOfflineDataExtension
    {
        private readonly Dictionary<Guid, OfflineIdMapping> _offlineIds = new Dictionary<Guid, OfflineIdMapping>();
        private readonly Queue<OfflineDataEntry> _offlineDataQueue = new Queue<OfflineDataEntry>();
        private readonly List<OfflineCreatedPermission> _offlineCreatedPermissions = new List<OfflineCreatedPermission>();

        [NonSerialized]
        private object _syncRoot = new object();

        private object SyncRoot
        {
            get { return _syncRoot ?? (_syncRoot = new object()); }
        }

        #region OfflineIdMapping

        public void AddOfflineIdMappingEntry(OfflineIdMapping mapping)
        {
            if (mapping == null) { throw new ArgumentNullException("mapping"); }
            lock (SyncRoot)
            {
                _offlineIds[mapping.TemporaryId] = mapping;
            }
        }

        public void RemoveOfflineIdMappingEntry(Guid temporaryId)
        {
            lock (SyncRoot)
            {
                _offlineIds.Remove(temporaryId);
            }
        }

        /// <summary>
        /// Sets the server id (and tag) of a temporary id; false when the temporary id is not mapped.
        /// </summary>
        public bool ModifyOfflineIdMappingEntry(Guid temporaryId, Guid serverId, object dataTag = null)
        {
            lock (SyncRoot)
            {
                OfflineIdMapping mapping;
                if (!_offlineIds.TryGetValue(temporaryId, out mapping))
                {
                    return false;
                }
                mapping.ServerId = serverId;
                if (dataTag != null)
                {
                    mapping.DataTag = dataTag;
                }
                return true;
            }
        }

        public OfflineIdMapping GetOfflineIdMappingEntry(Guid temporaryId)
        {
            lock (SyncRoot)
            {
                OfflineIdMapping mapping;
                return _offlineIds.TryGetValue(temporaryId, out mapping) ? mapping : null;
            }
        }

        public void ClearOfflineIdMappings()
        {
            lock (SyncRoot)
            {
                _offlineIds.Clear();
            }
        }

        #endregion

        #region OfflineDataEntry

        public int OfflineDataQueueEntryCount
        {
            get
            {
                lock (SyncRoot)
                {
                    return _offlineDataQueue.Count;
                }
            }
        }

        /// <summary>
        /// Queues an entry; true when it is the first one, i.e. the queue goes offline with it.
        /// </summary>
        public bool EnqueueOfflineDataEntry(OfflineDataEntry data)
        {
            if (data == null) { throw new ArgumentNullException("data"); }
            lock (SyncRoot)
            {
                _offlineDataQueue.Enqueue(data);
                return _offlineDataQueue.Count == 1;
            }
        }

        /// <summary>
        /// Removes the head entry after it was sent; true when the queue is empty afterwards.
        /// </summary>
        public bool DequeueOfflineCountEntry()
        {
            lock (SyncRoot)
            {
                if (_offlineDataQueue.Count > 0)
                {
                    _offlineDataQueue.Dequeue();
                }
                return _offlineDataQueue.Count == 0;
            }
        }

        public OfflineDataEntry PeekOfflineDataEntry()
        {
            lock (SyncRoot)
            {
                return _offlineDataQueue.Count > 0 ? _offlineDataQueue.Peek() : null;
            }
        }

        #endregion

        #region OfflineCreatedPermission

        public void AddOfflineCreatedPermissionEntry(OfflineCreatedPermission permission)
        {
            if (permission == null) { throw new ArgumentNullException("permission"); }
            lock (SyncRoot)
            {
                _offlineCreatedPermissions.Add(permission);
            }
        }

        public void RemoveOfflineCreatingPermissionEntry(OfflineCreatedPermission permission)
        {
            lock (SyncRoot)
            {
                _offlineCreatedPermissions.Remove(permission);
            }
        }

        #endregion

        #region IOfflineDataExtension

        IDictionary<Guid, OfflineIdMapping> IOfflineDataExtension.OfflineIdsDictionary
        {
            get { return _offlineIds; }
        }

        Queue<OfflineDataEntry> IOfflineDataExtension.OfflineDataQueue
        {
            get { return _offlineDataQueue; }
        }

        List<OfflineCreatedPermission> IOfflineDataExtension.OfflineCreatedPermissions
        {
            get { return _offlineCreatedPermissions; }
        }

        /// <summary>
        /// Writes the offline data to a file. Unless disabled, it is written to a side file first and
        /// then put in place, so a crash while writing never leaves a half-written queue behind.
        /// </summary>
        void IOfflineDataExtension.Export(string fileName, bool disableSpecificSecurityHandlingForFiles)
        {
            if (string.IsNullOrEmpty(fileName)) { throw new ArgumentNullException("fileName"); }
            var directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            lock (SyncRoot)
            {
                var target = disableSpecificSecurityHandlingForFiles ? fileName : fileName + ".tmp";
                using (var stream = new FileStream(target, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    new BinaryFormatter().Serialize(stream, this);
                }
                if (!disableSpecificSecurityHandlingForFiles)
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    File.Move(target, fileName);
                }
            }
        }

        /// <summary>
        /// Reads offline data written by Export; an empty queue when there is no such file.
        /// </summary>
        IOfflineData IOfflineDataExtension.Import(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return new OfflineData();
            }
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (OfflineData)new BinaryFormatter().Deserialize(stream);
            }
        }

        bool IOfflineDataExtension.Delete(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }
            File.Delete(fileName);
            return true;
        }

        #endregion
    }
}
