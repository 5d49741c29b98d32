// Stand-in for the update controller of the commercial AppLife update API (AppLife.Api), which no
// package registry serves: an update service on a folder. UpdateLocation (a folder, or a file or
// http URL of one) holds the list "update.info", one update a line, tab-separated: version,
// summary, package file (a zip archive, named relative to the list) and, optionally, custom data
// ("GeneralUpdate", "LimitedAvailability"). A check offers the updates above Version, newest
// first, and selects the newest; DownloadUpdate fetches the selected package into the temporary
// folder, ApplyUpdate unpacks it into the application's folder (that of the overridden assembly
// location, else the application base) and records the update there in
// "<application id>.lastupdate", which ReadLastUpdateInformation reads and IsFirstRun tells of
// once. Packages are not signed (PublicKeyToken is not checked), nothing is elevated and the
// application is not closed: the files are replaced in place and count from its next start.
// Only the members that 070 TorvoZo.SoftwareUpdate calls are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;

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
        private const string UpdateList = "update.info";
        private const string FirstRunPending = "FirstRun";
        private string _package;
        private bool? _firstRun;

        public Guid ApplicationId { get; set; }
        public bool BypassProxyOnLocal { get; set; }
        public string PublicKeyToken { get; set; }
        public string UpdateLocation { get; set; }
        public Version Version { get; set; }
        public UpdateElevationType ElevationType { get; set; }
        public string AssemblyLocation { get; private set; }

        /// <summary>The update selected by the last check; null when none was found.</summary>
        public UpdateInformation CurrentUpdate { get; private set; }

        /// <summary>
        /// True when an update was applied and this controller is the first to ask since (the
        /// application's first run after it); the answer holds for the controller's life.
        /// </summary>
        public bool IsFirstRun
        {
            get
            {
                if (_firstRun == null)
                {
                    Dictionary<string, string> record = ReadRecord();
                    _firstRun = record.Remove(FirstRunPending);
                    if (_firstRun.Value)
                        WriteRecord(record);
                }
                return _firstRun.Value;
            }
        }

        public event UpdateFoundEventHandler UpdateFound;

        private string ApplicationFolder
        {
            get { return AssemblyLocation != null ? Path.GetDirectoryName(AssemblyLocation) : AppDomain.CurrentDomain.BaseDirectory; }
        }

        private string RecordPath
        {
            get { return Path.Combine(ApplicationFolder, ApplicationId + ".lastupdate"); }
        }

        public void OverrideAssemblyLocation(string assemblyLocation)
        {
            AssemblyLocation = assemblyLocation;
        }

        /// <summary>
        /// Reads the updates offered at UpdateLocation. Those above Version are handed to
        /// UpdateFound, newest first, the newest selected; CurrentUpdate is the one selected then
        /// (null when none is above Version or the handler selects none). A list that can't be
        /// read is a DownloadException around the WebException.
        /// </summary>
        public void CheckForUpdate()
        {
            if (UpdateLocation == null) throw new InvalidOperationException("UpdateLocation must be set.");
            CurrentUpdate = null;
            _package = null;
            List<UpdateInformation> updates = new List<UpdateInformation>();
            foreach (string line in Encoding.UTF8.GetString(Fetch(UpdateList)).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split('\t');
                UpdateInformation update = new UpdateInformation
                {
                    Version = new Version(fields[0].Trim()),
                    SimpleSummary = fields[1],
                    PackageFile = fields[2],
                    CustomData = fields.Length > 3 ? fields[3] : string.Empty
                };
                if (update.Version > Version)
                    updates.Add(update);
            }
            if (updates.Count == 0)
                return;
            updates.Sort((a, b) => b.Version.CompareTo(a.Version));
            UpdateFoundEventArgs e = new UpdateFoundEventArgs { AvailableUpdates = updates, SelectedUpdate = updates[0] };
            UpdateFound?.Invoke(this, e);
            CurrentUpdate = e.SelectedUpdate;
        }

        /// <summary>Downloads the package of the current update.</summary>
        public void DownloadUpdate()
        {
            if (CurrentUpdate == null) throw new UpdateException("No update is available for download.");
            string folder = Path.Combine(Path.GetTempPath(), "AppLifeUpdates", ApplicationId.ToString());
            Directory.CreateDirectory(folder);
            string package = Path.Combine(folder, CurrentUpdate.Version + ".zip");
            File.WriteAllBytes(package, Fetch(CurrentUpdate.PackageFile));
            _package = package;
        }

        /// <summary>
        /// Unpacks the downloaded package into the application's folder, replacing its files, and
        /// records the update, also when it fails (then an UpdateException).
        /// </summary>
        public void ApplyUpdate(ApplyUpdateOptions options)
        {
            if (_package == null) throw new UpdateException("No update has been downloaded.");
            Dictionary<string, string> record = new Dictionary<string, string>
            {
                { "StartingVersion", Version.ToString() },
                { "UpdateVersion", CurrentUpdate.Version.ToString() }
            };
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(_package))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string target = Path.Combine(ApplicationFolder, entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        if (entry.Name.Length > 0)
                            entry.ExtractToFile(target, true);
                    }
                }
                record["Result"] = UpdateResult.Success.ToString();
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException)
            {
                record["Result"] = UpdateResult.Failure.ToString();
                record["ErrorText"] = ex.Message.Replace(Environment.NewLine, " ");
                Record(record);
                throw new UpdateException("The update could not be applied.", ex);
            }
            Record(record);
        }

        /// <summary>Records an update's end, its first run to come.</summary>
        private void Record(Dictionary<string, string> record)
        {
            record["CompletedTime"] = DateTime.Now.ToString("o", CultureInfo.InvariantCulture);
            record[FirstRunPending] = "pending";
            WriteRecord(record);
        }

        /// <summary>The last update applied; without one, a record of the running version only.</summary>
        public LastUpdate ReadLastUpdateInformation()
        {
            Dictionary<string, string> record = ReadRecord();
            if (record.Count == 0)
                return new LastUpdate { StartingVersion = Version };
            string errorText;
            record.TryGetValue("ErrorText", out errorText);
            return new LastUpdate
            {
                StartingVersion = new Version(record["StartingVersion"]),
                UpdateVersion = new Version(record["UpdateVersion"]),
                CompletedTime = DateTime.Parse(record["CompletedTime"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                Result = (UpdateResult)Enum.Parse(typeof(UpdateResult), record["Result"]),
                ErrorText = errorText
            };
        }

        private byte[] Fetch(string file)
        {
            Uri location = new Uri(UpdateLocation.TrimEnd('/', '\\') + "/");
            try
            {
                using (WebClient client = new WebClient())
                {
                    if (BypassProxyOnLocal && location.IsLoopback)
                        client.Proxy = null;
                    return client.DownloadData(new Uri(location, file));
                }
            }
            catch (WebException ex)
            {
                // the error's response holds the connection until it is closed
                ex.Response?.Close();
                throw new DownloadException("Could not download " + file + " from " + UpdateLocation + ".", ex);
            }
        }

        private Dictionary<string, string> ReadRecord()
        {
            Dictionary<string, string> record = new Dictionary<string, string>();
            if (File.Exists(RecordPath))
            {
                foreach (string line in File.ReadAllLines(RecordPath))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                        record[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            return record;
        }

        private void WriteRecord(Dictionary<string, string> record)
        {
            File.WriteAllLines(RecordPath, record.Select(entry => entry.Key + "=" + entry.Value));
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

        /// <summary>The package's file, relative to the update list.</summary>
        internal string PackageFile { get; set; }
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
