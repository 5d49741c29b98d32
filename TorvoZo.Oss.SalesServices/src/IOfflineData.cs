namespace TorvoZo.Oss.SalesServices
{
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Interface for having access to the OfflineData class methods.
    /// </summary>
    public interface IOfflineData
    {
        #region OfflineIdMapping

        /// <summary>
        /// Adds an OfflineIdMapping entry to offline mappings.
        /// </summary>
        /// <param name="mapping"></param>
        void AddOfflineIdMappingEntry(OfflineIdMapping mapping);

        /// <summary>
        /// Removes the OfflineIdMappingEntry that corresponds to the specified temporary identifier from the OfflineIdsDictionary.
        /// </summary>
        /// <param name="temporaryId"></param>
        void RemoveOfflineIdMappingEntry(Guid temporaryId);

        /// <summary>
        /// Modifies an OfflineIdMapping entry by adding the server-/plausible id and optional a data tag.
        /// </summary>
        /// <param name="temporaryId"></param>
        /// <param name="serverId"></param>
        /// <param name="dataTag"></param>
        /// <returns></returns>
        bool ModifyOfflineIdMappingEntry(Guid temporaryId, Guid serverId, object dataTag = null);

        /// <summary>
        /// Find the id mapping and optional data tag for a given temporary client-side id.
        /// </summary>
        /// <param name="temporaryId"></param>
        /// <returns></returns>
        OfflineIdMapping GetOfflineIdMappingEntry(Guid temporaryId);

        /// <summary>
        /// Clears the offline id mappings.
        /// </summary>
        void ClearOfflineIdMappings();

        #endregion

        #region OfflineDataEntry

        /// <summary>
        /// Gets the number of entries in the offline queue
        /// </summary>
        int OfflineDataQueueEntryCount { get; }

        /// <summary>
        /// Adds an OfflineData entry to the offline queue.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        bool EnqueueOfflineDataEntry(OfflineDataEntry data);

        /// <summary>
        /// Removes the OfflineDataEntry at the beginning of the offline queue.
        /// </summary>
        /// <returns></returns>
        bool DequeueOfflineCountEntry();

        /// <summary>
        /// Gets the OfflineDataEntry at the beginning of the offline queue, without removing it.
        /// </summary>
        /// <returns></returns>
        OfflineDataEntry PeekOfflineDataEntry();

        #endregion

        #region OfflineCreatedPermission

        /// <summary>
        /// Adds an OfflineCreatedPermission to the created permissions.
        /// </summary>
        /// <param name="permission"></param>
        void AddOfflineCreatedPermissionEntry(OfflineCreatedPermission permission);

        /// <summary>
        /// Removes an OfflineCreatedPermission.
        /// </summary>
        /// <param name="permission"></param>
        void RemoveOfflineCreatingPermissionEntry(OfflineCreatedPermission permission);

        #endregion
    }

    /// <summary>
    /// Interface that exposes internal data members.
    /// </summary>
    internal interface IOfflineDataExtension
    {
        /// <summary>
        /// List of mappings between server and temporary ids.
        /// </summary>
        IDictionary<Guid, OfflineIdMapping> OfflineIdsDictionary { get; }

        /// <summary>
        /// Queue of data entries that need to be sent when online again.
        /// </summary>
        Queue<OfflineDataEntry> OfflineDataQueue { get; }

        /// <summary>
        /// List of permissions that have been created offline.
        /// </summary>
        List<OfflineCreatedPermission> OfflineCreatedPermissions { get; }

        /// <summary>
        /// Export offline data in a file with the given name.
        /// </summary>
        void Export(string fileName, bool disableSpecificSecurityHandlingForFiles = false);

        /// <summary>
        /// Import offline data from a file with the given name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        IOfflineData Import(string fileName);

        /// <summary>
        /// Delete the file with the offline data.
        /// </summary>
        /// <returns></returns>
        bool Delete(string fileName);
    }
}
