using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.TicketProcessingGui;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Tests.BackOffice;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// A desk with key logon (AutoLogon off, no user or password set) booted against the back-office stand-in: the
    /// cashier's key card is read on the simulated coder and the PIN asked through the ticket handler's UI provider.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class KeyLogonTests
    {
        // The card the simulated coder reads at a key logon; the cashier's key card and PIN in the stand-in's data.
        private const string KeyCard = "8-12345678-5";

        private readonly BackOfficeFixture _backOffice;
        private readonly List<string> _dialogs = new List<string>();

        public KeyLogonTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void KeyCardAndPin_LogTheCashierOnWithAUserShift()
        {
            BootWithKeyLogon("4711", (form, result) =>
            {
                Assert.True(result.IsSuccessful, string.Join(" | ", _dialogs));
                Assert.Equal("cashier", SalesServiceManagerController.SalesServiceManager.CurrentKeyLogonUserName);
                Assert.IsType<UserShift>(SalesServiceManagerController.Shift);
                Assert.Equal("RESORT", form.ClientSettings.KeyLogonClients[KeyCard]);
            });
        }

        [Fact]
        public void WrongPin_IsRefused_TheCashierGivingUp()
        {
            BootWithKeyLogon("1234", (form, result) => Assert.False(result.IsSuccessful));
            // The desk offers to try again (cancelled here), then reports the wrong PIN.
            Assert.True(_dialogs.Count == 2, string.Join(" | ", _dialogs));
            Assert.Contains(Resources.KeyLogonWrongPinDlgMsg, _dialogs[0]);
            Assert.Contains(Resources.ResourceManager.GetString("KeyLogonWrongPin"), _dialogs[1]);
        }

        /// <summary>Boots the desk as its window does, the cashier typing the PIN when asked, the other dialogs written down.</summary>
        private void BootWithKeyLogon(string pin, System.Action<DeskForm, SetupBusinessLogicResult> check)
        {
            CashDesk.PointSettingsAt(path => _backOffice.Host.UriOf(path).ToString());
            OposClientSettings settings = CashDesk.CreateClientSettings(_backOffice.Host.UriOf("update/").ToString(), "@");
            settings.AutoLogon = false;
            settings.ServiceAuthenticationUser = string.Empty;
            var form = new DeskForm(settings);
            try
            {
                form.StartAsShown();
                using (CashDesk.CloseDialogsOf(form, _dialogs, dialog => TypePin(dialog, pin)))
                    check(form, SalesServiceManagerController.SetupBusinessLogic(form));
            }
            finally
            {
                CashDesk.Close(form);
            }
        }

        private static bool TypePin(Form dialog, string pin)
        {
            if (!(dialog is PINCodeForm))
                return false;
            dialog.Controls.OfType<TextBox>().Single().Text = pin;
            dialog.DialogResult = DialogResult.OK;
            return true;
        }
    }
}
