/*
 * Drives DeviceMaintenanceForm through its controls and its private fields, read by reflection,
 * the way an operator would. ConnectedToSimulatedCoder opens the form with arguments it cannot
 * connect with, picks CoderSimulatorGui in the device type list, clicks Connect and pumps messages
 * until the version box fills; the first two tests start from it. The cleaning test answers the
 * form's modal boxes from a timer. The last two tests call GetVersionFromFileName and
 * DeviceConfigFactory directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using TorvoZo.Opos.DeviceMaintenance;
using TorvoZo.Oss.Devices;
using Xunit;

namespace TorvoZo.Tests.DeviceMaintenance
{
    public class DeviceMaintenanceFormTests
    {
        /// <summary>
        /// Looks the field up on the runtime type by its private name, so renaming a field in the
        /// form makes these tests fail with a NullReferenceException from the null FieldInfo.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static DeviceMaintenanceForm ConnectedToSimulatedCoder()
        {
            // The program passes its command line: type, port, culture. An unknown type leaves
            // the form unconnected; the user then picks the simulator and connects.
            DeviceMaintenanceForm form = new DeviceMaintenanceForm(new[] { "CoderSimulator", "None", "en-US" });
            form.Show();
            ComboBox types = Field<ComboBox>(form, "cmbDeviceType");
            // Items are ListBoxItem values compared with the DeviceType number; if no item
            // matches, the selection stays as it was and Connect uses that type.
            for (int i = 0; i < types.Items.Count; i++)
            {
                if (((ListBoxItem)types.Items[i]).Value == (int)DeviceType.CoderSimulatorGui)
                {
                    types.SelectedIndex = i;
                }
            }
            // PerformClick runs the Click handler synchronously on this thread.
            Field<Button>(form, "buttonConnect").PerformClick();

            TextBox version = Field<TextBox>(form, "textBoxVersion");
            // Waits up to about 5 s; the helper returns even if the box never fills, and the
            // callers' assertions then fail.
            for (int i = 0; i < 250 && version.Text.Length == 0; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return form;
        }

        [Fact]
        public void FormStartedLikeTheProgramConnectsSimulatedCoderAndShowsVersionAndSerialNumber()
        {
            using (DeviceMaintenanceForm form = ConnectedToSimulatedCoder())
            {
                Device device = Field<Device>(form, "_device");
                // The form's boxes must show exactly the device's own Version and SerialNumber
                // text.
                Assert.Equal(TorvoZo.Oss.Devices.PowerState.Online, device.PowerState);
                Assert.Equal(device.Version.ToString(), Field<TextBox>(form, "textBoxVersion").Text);
                Assert.Equal(device.SerialNumber.ToString(), Field<TextBox>(form, "textBoxSerialNr").Text);
                Assert.Equal("Coder Simulator with GUI", Field<TextBox>(form, "textBoxName").Text);
                form.Close();
            }
        }

        [Fact]
        public void CleaningCycleStartedFromTheFormRunsOnTheSimulatedCoder()
        {
            using (DeviceMaintenanceForm form = ConnectedToSimulatedCoder())
            {
                // The operator answers the form's boxes with OK: first its request for the
                // cleaning card; any box after it is the form's error.
                List<string> captions = new List<string>();
                // This is the Windows Forms timer: its Tick runs on the UI thread, also inside the
                // modal loop of a box the click handler opens, so it can answer that box while
                // PerformClick below has not yet returned.
                Timer operatorAnswers = new Timer { Interval = 50 };
                operatorAnswers.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        // Boxes are matched by type name; DialogResult None means the box is not
                        // yet answered, and setting DialogResult on a modal form closes it. Only
                        // one box is answered per tick.
                        if (open.GetType().Name == "MessageBoxForm" && open.Visible && open.DialogResult == DialogResult.None)
                        {
                            captions.Add(open.Text);
                            open.DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                };
                operatorAnswers.Start();
                Stopwatch watch = Stopwatch.StartNew();
                Field<Button>(form, "buttonStartCleaningCycle").PerformClick();
                watch.Stop();
                // The timer is disposed before the assertions so it cannot answer later boxes.
                operatorAnswers.Dispose();

                // Only the cleaning card request appeared, so no error box followed it.
                Assert.Equal(new[] { "Cleaning cycle" }, captions);
                // The simulator cleans for half of the form's 7000 ms feed timeout.
                Assert.InRange(watch.ElapsedMilliseconds, 3500, 6000);
                // The button is enabled again once the cycle ends.
                Assert.True(Field<Button>(form, "buttonStartCleaningCycle").Enabled);
                form.Close();
            }
        }

        [Fact]
        public void FirmwareFileNameGivesItsVersionOnlyInTheCoderPattern()
        {
            MethodInfo getVersion = typeof(DeviceMaintenanceForm).GetMethod("GetVersionFromFileName", BindingFlags.Static | BindingFlags.NonPublic);
            // The digits pair up as major, minor and build: 02, 01 and 03 give 2.1.3, and the case
            // of name and extension does not matter. A trailing extra extension, another prefix or
            // only four digits give null.
            Assert.Equal(new Version(2, 1, 3), getVersion.Invoke(null, new object[] { "TX020103.x70" }));
            Assert.Equal(new Version(2, 1, 3), getVersion.Invoke(null, new object[] { "tx020103.X70" }));
            Assert.Null(getVersion.Invoke(null, new object[] { "TX020103.x70.bak" }));
            Assert.Null(getVersion.Invoke(null, new object[] { "KD020103.x70" }));
            Assert.Null(getVersion.Invoke(null, new object[] { "TX0201.x70" }));
        }

        [Fact]
        public void ConfigFactoryBuildsAConfigForEachDeviceKind()
        {
            // The port argument lands in PortName or, for WindowsPrinter, in PrinterName;
            // Undefined gives no config.
            Assert.IsType<Cox70TxConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.Cox70Tx, "LPT1"));
            Assert.Equal("COM3", ((KeyDetectorDuoConfig)DeviceConfigFactory.CreateDeviceConfig(DeviceType.KeyDetectorDuo, "COM3")).PortName);
            Assert.IsType<CoderUnlimitedConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.CoderUnlimited, "USB"));
            Assert.IsType<CoderBasicConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.CoderBasic, "USB"));
            Assert.Equal("COM1", ((CoderLightConfig)DeviceConfigFactory.CreateDeviceConfig(DeviceType.CoderLight, "COM1")).PortName);
            Assert.IsType<Cox70TDMConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.Cox70TDM, "COM1"));
            Assert.IsType<KeyDetectorGateConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.KeyDetectorGate, "COM1"));
            Assert.IsType<MobileReaderGateConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.MobileReaderGate, "COM1"));
            Assert.Equal("Printer A", ((WindowsPrinterConfig)DeviceConfigFactory.CreateDeviceConfig(DeviceType.WindowsPrinter, "Printer A")).PrinterName);
            Assert.IsType<CoderSimulatorGuiConfig>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.CoderSimulatorGui, "None"));
            Assert.IsType<SD705Config>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.SD705, "COM1"));
            Assert.IsType<SD805Config>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.SD805, "COM1"));
            Assert.IsType<SD905Config>(DeviceConfigFactory.CreateDeviceConfig(DeviceType.SD905, "USB"));
            Assert.Null(DeviceConfigFactory.CreateDeviceConfig(DeviceType.Undefined, "COM1"));
        }
    }
}
