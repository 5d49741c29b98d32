using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.ErrorDialog2;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Tests.BackOffice;
using Xunit;
using AppSettings = TorvoZo.OposCashDesk.Properties.Settings;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The cash desk's boot (<c>TryToLoadBusinessLogic</c> -> <see cref="SalesServiceManagerController.SetupBusinessLogic"/>)
    /// on its base form, with the simulated coder and the services pointed at the back-office stand-in by the
    /// custom URIs of its settings.
    /// </summary>
    [Collection("BackOffice")]
    public class BootTests
    {
        private readonly BackOfficeFixture _backOffice;

        public BootTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
            // A Windows host always runs under a named culture (the cash desk takes its language from it).
            if (string.IsNullOrEmpty(CultureInfo.CurrentCulture.IetfLanguageTag))
                CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }

        [Fact]
        public void SetupBusinessLogic_AgainstTheStandIn_SetsUpServicesCoderLogonAndShift()
        {
            PointSettingsAt(path => _backOffice.Host.UriOf(path).ToString());
            var dialogs = new List<string>();
            using (var mainForm = new OposCashDeskBaseForm(CreateClientSettings(_backOffice.Host.UriOf("update/").ToString())))
            using (CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    // The boot runs from the shown window: its handle exists (the coder's events are marshalled to it).
                    Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    Assert.True(result.IsSuccessful, string.Join(" | ", dialogs));
                    Assert.NotNull(SalesServiceManagerController.SalesServiceManager);
                    Assert.IsType<CoderSimulatorDevice>(SalesServiceManagerController.TicketHandler.CodingDevice);
                    Assert.Equal("cashier", SalesServiceManagerController.SalesServiceManager.CurrentUser.Name);
                    Assert.IsType<PointOfSaleShift>(SalesServiceManagerController.Shift);
                }
                finally
                {
                    SalesServiceManagerController.ResetSalesServiceManager();
                    AppSettings.Default.Reload();
                }
            }
        }

        [Fact]
        public void SetupBusinessLogic_BackOfficeUnreachable_FailsWithTheServiceAccessError()
        {
            string deadBase = "http://127.0.0.1:" + FreePort() + "/";
            PointSettingsAt(path => deadBase + path);
            var dialogs = new List<string>();
            using (var mainForm = new OposCashDeskBaseForm(CreateClientSettings(deadBase + "update/")))
            using (CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    // The boot runs from the shown window: its handle exists (the coder's events are marshalled to it).
                    Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    Assert.False(result.IsSuccessful);
                    // The logon error goes to the detail dialog with the translated text of the error code.
                    string text = Assert.Single(dialogs);
                    Assert.StartsWith(typeof(MessageDlgAdvancedForm2).Name, text);
                    Assert.Contains(TorvoZo.OposCashDesk.Properties.Resources.ResourceManager.GetString("WebServiceInventoryAccessFailed"), text);
                }
                finally
                {
                    SalesServiceManagerController.ResetSalesServiceManager();
                    AppSettings.Default.Reload();
                }
            }
        }

        /// <summary>The user settings of a cash desk of the stand-in's VALLEY channel (organization RESORT), logging on by itself;
        /// the update service location beside the back office.</summary>
        private static OposClientSettings CreateClientSettings(string updateUri)
        {
            var settings = new OposClientSettings();
            settings.FirstExec = false;
            settings.AutoLogon = true;
            settings.DeviceType = "CoderSimulator";
            settings.ForceCheckFirmwareUpdate = false;
            settings.ServiceAuthenticationOrganization = "RESORT";
            settings.ServiceAuthenticationClient = "VALLEY";
            settings.ServiceAuthenticationPointOfSale = "CASH1";
            settings.ServiceAuthenticationUser = "cashier";
            settings.ServiceAuthenticationPassword = "@secret";
            settings.UpdateUri = updateUri;
            // Service timeouts are milliseconds (ServiceDescriptor.Timeout).
            settings.WebServiceTimeout = 30000;
            return settings;
        }

        /// <summary>The app settings: custom URIs on, each service under the given base.</summary>
        private static void PointSettingsAt(Func<string, string> uriOf)
        {
            AppSettings s = AppSettings.Default;
            s.UseCustomUris = true;
            s.UsePaymentAndShift = true;
            s.InventoryServiceUri = uriOf("webservice/sc/v16/services/DTAInventoryServiceInterfacePort");
            s.PermissionServiceUri = uriOf("webservice/sc/v16/services/DTAPermissionServiceInterfacePort");
            s.SalesServiceUri = uriOf("webservice/sc/v16/services/DTASalesServiceInterfacePort");
            s.ContactServiceUri = uriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort");
            s.ContactSearchUri = uriOf("webservice/sc/v16/services/DTAContactServiceInterfacePort");
            s.ConfigurationServiceUri = uriOf("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort");
            s.SalesMessageServiceUri = uriOf("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort");
            s.PaymentShiftServiceUri = uriOf("webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort");
        }

        /// <summary>
        /// Closes each modal window the boot opens (message boxes, error dialogs) and writes down its type and texts.
        /// </summary>
        private static IDisposable CloseDialogsOf(Form mainForm, List<string> dialogs)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    open.Add(form);
                foreach (Form form in open)
                {
                    if (form == mainForm || !form.Modal)
                        continue;
                    dialogs.Add(form.GetType().Name + ": " + TextsOf(form));
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        private static string TextsOf(Control control)
        {
            var texts = new List<string> { control.Text };
            // Mono's message box draws its text itself (no child control holds it).
            var messageField = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (messageField != null)
                texts.Add((string)messageField.GetValue(control));
            foreach (Control child in control.Controls)
                texts.Add(TextsOf(child));
            return string.Join(" ", texts);
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
