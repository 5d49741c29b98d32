/*
 * Tests an update engine against a temporary folder that holds an update list and one zip package.
 * Each test writes the folder through Offer, then builds an engine from the service id, the
 * executable's name, the folder's location and a running version of 3.11.2.0. The first test
 * checks which entry is picked, applies its package and reads back the record it leaves. The
 * second test checks that nothing is offered when no entry is newer. Dispose removes what an apply
 * leaves in the application's folder, so every test starts from a clean state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using TorvoZo.SoftwareUpdate;
using TorvoZo.SoftwareUpdate.UpdateGui;
using TorvoZo.Tests.OposCashDeskJobs;
using Xunit;

namespace TorvoZo.Tests.SoftwareUpdate
{
    public class UpdateEngineTests : IDisposable
    {
        // The update service's application id (one of the four the engine knows a key for).
        private static readonly Guid SoftwareUpdateServiceId = new Guid("66e66429-f224-4d4c-8931-5ec7431cea5a");

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        private readonly string _updates = Path.Combine(Path.GetTempPath(), "updates-" + Guid.NewGuid().ToString("N"));
        // What the package puts into the application's folder, and the record of the update there.
        private readonly string _applied = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProbe");
        private readonly string _record = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SoftwareUpdateServiceId + ".lastupdate");

        /// <summary>The update folder: its list (version, summary, package, custom data) and the package of 3.12.0.</summary>
        private void Offer(string list)
        {
            Directory.CreateDirectory(_updates);
            File.WriteAllText(Path.Combine(_updates, "update.info"), list);
            using (var zip = new ZipArchive(File.Create(Path.Combine(_updates, "desk-3.12.0.zip")), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("UpdateProbe/version.txt").Open()))
                writer.Write("3.12.0");
        }

        [Fact]
        public void TheNewestUpdateOfTheFolderIsFoundDownloadedAndApplied()
        {
            // The entries are separated by tabs. Only the 3.12.0 package is written into the
            // folder, so the apply can only succeed if that entry is the one picked.
            Offer("3.11.1\tOlder\tdesk-3.11.1.zip\n3.12.0\tCash desk 3.12\tdesk-3.12.0.zip\tGeneralUpdate\n3.13.0\tPilot\tdesk-3.13.0.zip\tLimitedAvailability\n");
            using (UpdateEngine engine = new UpdateEngine(SoftwareUpdateServiceId, "TorvoZo.OposCashDesk.exe", _updates, new Version(3, 11, 2, 0), false))
            {
                // The pilot of limited availability is passed over.
                UpdateInfo info = engine.CheckForUpdate(true);
                Assert.Equal(new Version(3, 12, 0), info.Version);
                Assert.Equal("Cash desk 3.12", info.Description);
                Assert.True(info.IsGeneralUpdate);

                // As the cash desk does when the user agrees; a failure would be told in a message box.
                var dialogs = new List<string>();
                // Staying empty means no dialog, such as a failure message, came up during the
                // apply.
                using (CashDesk.CloseDialogsOf(null, dialogs, form => form is SoftwareUpdateForm))
                    engine.DownloadAndApplyUpdate(null, "Cash desk", "Update", true);
                Assert.Empty(dialogs);
                // The zip entry UpdateProbe/version.txt lands in the application's base directory.
                Assert.Equal("3.12.0", File.ReadAllText(Path.Combine(_applied, "version.txt")));

                Assert.True(engine.IsFirstRunAfterUpdate);
                LastUpdate last = engine.GetLastUpdateInformation();
                Assert.Equal(new Version(3, 11, 2, 0), last.StartingVersion);
                Assert.Equal(new Version(3, 12, 0), last.UpdateVersion);
                Assert.Equal(UpdateResult.Success, last.Result);
            }
        }

        [Fact]
        public void NoUpdateWhenTheFolderHoldsOnlyOlderVersions()
        {
            // The newest entry has the same version as the running one, so it does not count as
            // newer.
            Offer("3.11.1\tOlder\tdesk-3.11.1.zip\n3.11.2\tThe running one\tdesk-3.11.2.zip\n");
            // This test passes the folder as a file URI rather than a plain path.
            using (UpdateEngine engine = new UpdateEngine(SoftwareUpdateServiceId, "TorvoZo.OposCashDesk.exe", new Uri(_updates).AbsoluteUri, new Version(3, 11, 2, 0), false))
            {
                UpdateInfo info = engine.CheckForUpdate(true);

                Assert.False(info.Installed);
                Assert.Null(info.Version);
                Assert.False(engine.IsFirstRunAfterUpdate);
            }
        }

        public void Dispose()
        {
            foreach (string folder in new[] { _updates, _applied })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            // File.Delete does not throw if the file is missing. Deleting the record keeps it from
            // carrying over into the next test.
            File.Delete(_record);
        }
    }
}
