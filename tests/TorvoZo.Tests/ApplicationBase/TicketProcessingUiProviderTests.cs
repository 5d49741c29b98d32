using System;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.TicketProcessingGui;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;
using Xunit;

namespace TorvoZo.Tests.ApplicationBase
{
    public class TicketProcessingUiProviderTests
    {
        /// <summary>
        /// Hands a device error to the provider as the ticket production does and returns the text
        /// of the message box it shows (closed by a timer with the given answer).
        /// </summary>
        private static string ShownErrorText(Exception exc, DialogResult answer, out DialogResult result)
        {
            string text = null;
            using (Device device = DeviceFactory.CreateDevice(new CoderSimulatorConfig("Coder", "simulated coder"), false))
            using (Form mainForm = new Form())
            using (Timer timer = new Timer { Interval = 50 })
            {
                TicketProcessingUiProvider provider = TicketProcessingUiProvider.Create(mainForm, "Cash desk");
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is StandardMessageBoxForm)
                        {
                            timer.Stop();
                            text = open.Controls.Find("labelMessage", false)[0].Text;
                            open.DialogResult = answer;
                            return;
                        }
                    }
                };
                timer.Start();
                var args = new TicketProcessingEventArgs(TicketProcessingEventReason.Error, device, null, exc, MessageBoxButtons.AbortRetryIgnore);
                provider.HandleTicketProcessingEvent(null, args);
                result = args.DialogResult;
            }
            return text;
        }

        [Fact]
        public void DeviceErrorIsShownWithTheLocalizedTextOfItsCodeAndTheOperatorsAnswerReturned()
        {
            DialogResult result;
            string text = ShownErrorText(new OposDeviceException(OposErrorCode.InvalidPassword), DialogResult.Retry, out result);

            Assert.NotNull(text);
            Assert.StartsWith("\"" + TorvoZo.ApplicationBase.Properties.Resources.OposErrorCodeInvalidPassword + "\"", text);
            Assert.Equal(DialogResult.Retry, result);
        }

        [Fact]
        public void GeneralDeviceErrorShowsOnlyTheTextOfItsCode()
        {
            DialogResult result;
            string text = ShownErrorText(new DeviceException(DeviceErrorCode.MessageNoResponse, "raw"), DialogResult.Abort, out result);

            Assert.Equal("\"" + TorvoZo.ApplicationBase.Properties.Resources.DeviceErrorCodeMessageNoResponse + "\"", text);
        }

        /// <summary>
        /// The wait dialog for a printer still warming up, opened while the printer's state can't be read (here: not yet
        /// initialized): it closes with the error kept for its caller, as when a later poll fails.
        /// </summary>
        [Fact]
        public void WarmingUpDialogClosesWithTheErrorWhenTheDeviceFailsAtTheFirstQuery()
        {
            using (Device device = DeviceFactory.CreateDevice(new Cox70TxConfig("Printer", "thermo printer"), false))
            using (var dialog = new DeviceWarmingUpForm(null, device, "Cash desk", true))
            using (Timer timer = new Timer { Interval = 5000 })
            {
                timer.Tick += (sender, e) => { timer.Stop(); dialog.Close(); };
                timer.Start();

                dialog.ShowDialog();

                Assert.True(timer.Enabled);
                Assert.IsType<DeviceException>(dialog.Exception);
            }
        }
    }
}
