/*
 * Starts the maintenance form with the arguments the program gets for a CoderBasic on USB with no
 * coder attached. It then pumps window messages until the private power state box reads
 * OffOrOffline, and checks that the failure left the form open.
 */
using System.Reflection;
using System.Windows.Forms;
using TorvoZo.Opos.DeviceMaintenance;
using PowerState = TorvoZo.Oss.Devices.PowerState;
using Xunit;

namespace TorvoZo.Tests.DeviceMaintenance
{
    public class CoderBasicTests
    {
        [Fact]
        public void ACoderBasicThatIsNotPluggedInEndsInTheFormsErrorAndTheFormStays()
        {
            // as the program starts it: CoderBasic on USB, where no coder is found
            using (DeviceMaintenanceForm form = new DeviceMaintenanceForm(new[] { "CoderBasic", "USB", "en-US" }))
            {
                form.Show();
                FieldInfo stateField = typeof(DeviceMaintenanceForm).GetField("textBoxPowerState", BindingFlags.Instance | BindingFlags.NonPublic);
                TextBox state = (TextBox)stateField.GetValue(form);
                // This runs at most 250 rounds of 20 ms, about 5 s; DoEvents lets the form's own
                // work, queued on this same thread, run meanwhile.
                for (int i = 0; i < 250 && state.Text != PowerState.OffOrOffline.ToString(); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Equal(PowerState.OffOrOffline.ToString(), state.Text);
                Assert.True(form.Visible);
                form.Close();
            }
        }
    }
}
