using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.Win32;
using TorvoZo.OposCashDesk;
using TorvoZo.SoftwareUpdate.UpdateGui;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>The menu's update check at a cash desk, against the AppLife stand-in's update folder.</summary>
    [Collection("BackOffice")]
    public class UpdateCheckTests : IDisposable
    {
        // Where the installation records the version it deployed (the update engine's running version).
        private const string InstallationKey = @"Software\TorvoZo\OposCashDesk";

        private readonly string _updates = Path.Combine(Path.GetTempPath(), "desk-updates-" + Guid.NewGuid().ToString("N"));
        // What the package puts into the application's folder, and the record of the update there.
        private readonly string _applied = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeskUpdateProbe");
        private readonly string _record = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "b39f654b-b61d-484a-a5ce-747e4110b065.lastupdate");

        [Fact]
        public void AnUpdateOfTheDesksOwnMajorVersion_IsOfferedDownloadedAndApplied()
        {
            Version desk = typeof(OposCashDeskBaseForm).Assembly.GetName().Version;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallationKey))
                key.SetValue("InstalledVersion", desk.ToString());
            var next = new Version(desk.Major, desk.Minor + 1, 0);
            // The update location is the desk's setting with the processor type appended.
            string folder = Path.Combine(_updates, Environment.Is64BitOperatingSystem ? "x64" : "x86");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "update.info"), next + "\tCash desk " + next + "\tdesk.zip\n");
            using (var zip = new ZipArchive(File.Create(Path.Combine(folder, "desk.zip")), ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("DeskUpdateProbe/version.txt").Open()))
                writer.Write(next.ToString());

            var form = new DeskForm(CashDesk.CreateClientSettings(_updates));
            form.StartAsShown();
            var dialogs = new List<string>();
            bool offered = false;
            // The cashier agrees to the new version; the update dialog downloads and applies it by itself.
            Func<Form, bool> agree = dialog =>
            {
                if (dialog is SoftwareUpdateForm)
                    return true;
                if (!CashDesk.TextsOf(dialog).Contains(Resources.NewVersionAvailable))
                    return false;
                offered = true;
                dialog.DialogResult = DialogResult.OK;
                return true;
            };
            try
            {
                using (CashDesk.CloseDialogsOf(form, dialogs, agree))
                    // As the menu's "Check for updates" calls it.
                    form.ApplicationUpdate(false, false, true, true, false);
            }
            finally
            {
                CashDesk.Close(form);
            }

            Assert.Empty(dialogs);
            Assert.True(offered);
            Assert.Equal(next.ToString(), File.ReadAllText(Path.Combine(_applied, "version.txt")));
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallationKey))
                key.DeleteValue("InstalledVersion", false);
            foreach (string folder in new[] { _updates, _applied })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            File.Delete(_record);
        }
    }
}
