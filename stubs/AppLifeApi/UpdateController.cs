// Stand-in for the update controller of the commercial AppLife update API (AppLife.Api), which no
// package registry serves. It is an update service that finds no update: a check reports none,
// there is nothing to download or apply, and no update has ever run. Only the members that
// 070 TorvoZo.SoftwareUpdate calls are here.
using System;
using System.Collections.Generic;

namespace AppLife.Api
{
    public delegate void UpdateFoundEventHandler(object sender, UpdateFoundEventArgs e);

    public enum UpdateElevationType
    {
        None,
        WindowsUac,
        UpdateService
    }

    public enum ApplyUpdateOptions
    {
        None,
        CloseApplication
    }

    public class UpdateController : IDisposable
    {
        public Guid ApplicationId { get; set; }
        public bool BypassProxyOnLocal { get; set; }
        public string PublicKeyToken { get; set; }
        public string UpdateLocation { get; set; }
        public Version Version { get; set; }
        public UpdateElevationType ElevationType { get; set; }
        public string AssemblyLocation { get; private set; }

        /// <summary>The update selected by the last check; null when none was found.</summary>
        public UpdateInformation CurrentUpdate { get; private set; }

        /// <summary>False: no update has been applied by this service.</summary>
        public bool IsFirstRun { get { return false; } }

        public event UpdateFoundEventHandler UpdateFound;

        public void OverrideAssemblyLocation(string assemblyLocation)
        {
            AssemblyLocation = assemblyLocation;
        }

        /// <summary>
        /// Checks for updates newer than Version. This service knows no updates: UpdateFound
        /// (raised with the updates found) is not raised and CurrentUpdate is null afterwards.
        /// </summary>
        public void CheckForUpdate()
        {
            if (UpdateLocation == null) throw new InvalidOperationException("UpdateLocation must be set.");
            CurrentUpdate = null;
        }

        /// <summary>Downloads the current update; without one there is nothing to download.</summary>
        public void DownloadUpdate()
        {
            if (CurrentUpdate == null) throw new UpdateException("No update is available for download.");
        }

        /// <summary>Applies the downloaded update; without one there is nothing to apply.</summary>
        public void ApplyUpdate(ApplyUpdateOptions options)
        {
            throw new UpdateException("No update has been downloaded.");
        }

        /// <summary>No update has run: the record names the running version only.</summary>
        public LastUpdate ReadLastUpdateInformation()
        {
            return new LastUpdate { StartingVersion = Version };
        }

        public void Dispose()
        {
            UpdateFound = null;
        }
    }

    public class UpdateInformation
    {
        public Version Version { get; set; }
        public string SimpleSummary { get; set; }
        public string CustomData { get; set; }
    }

    public class UpdateFoundEventArgs : EventArgs
    {
        /// <summary>Ordered by version, highest first.</summary>
        public IList<UpdateInformation> AvailableUpdates { get; set; }
        public UpdateInformation SelectedUpdate { get; set; }
    }

    public enum UpdateResult
    {
        Success,
        Failure,
        Cancelled
    }

    public class LastUpdate
    {
        public Version StartingVersion { get; set; }
        public Version UpdateVersion { get; set; }
        public DateTime CompletedTime { get; set; }
        public UpdateResult? Result { get; set; }
        public string ErrorText { get; set; }
        public string LogPath { get; set; }
    }

    public class UpdateException : Exception
    {
        public UpdateException(string message) : base(message) { }
        public UpdateException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class DownloadException : UpdateException
    {
        public DownloadException(string message, Exception innerException) : base(message, innerException) { }
    }
}
