using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The green-pass check of a sold keycard at the booted desk: its boot connects <see cref="GreenPassManager"/> to the
    /// green-pass server its sales channel names (the stand-in's, of <see cref="BackOfficeFixture"/>), and the order
    /// history's check (VintageOposForm.Form_OnDoGreenPassCheckForOrder) opens
    /// <see cref="GreenPassCheckInForm"/> on the order, where the cashier enters the certificate's valid-until date.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class GreenPassTests
    {
        /// <summary>The check-in panel's column of the certificate's valid-until date (the last of its grid).</summary>
        private const int CertificateValidUntilColumn = 9;

        private readonly BackOfficeFixture _backOffice;

        public GreenPassTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void RegistersACertificate_RefusesOneValidLongerThanTheServerAllows()
        {
            DeskForm form = CashDesk.Boot(_backOffice);
            try
            {
                GreenPassService greenPass = GreenPassManager.GreenPassService;
                Assert.NotNull(greenPass);
                Assert.Equal(60, greenPass.MaxRegistrationDays);

                TicketItem accepted = CheckSoldKeycard(form, DateTime.Today.AddDays(30), out List<string> dialogs);
                Assert.Empty(dialogs);
                TicketItem refused = CheckSoldKeycard(form, DateTime.Today.AddDays(90), out dialogs);
                Assert.Contains(TorvoZo.OposCashDesk.Properties.Resources.GpcRegistrationErrorInfo, Assert.Single(dialogs));

                // What the next check of each keycard shows.
                Assert.Equal(DateTime.Today.AddDays(30), greenPass.GetTicketStatus(accepted.PermissionSerialNumber, DataCarrierId(accepted)).DccValidUntil.Date);
                Assert.Null(greenPass.GetTicketStatus(refused.PermissionSerialNumber, DataCarrierId(refused)));
            }
            finally
            {
                CashDesk.Close(form);
            }
        }

        /// <summary>A keycard sold, produced on a simulated coder and booked; checked at the desk, the cashier entering the
        /// certificate's valid-until date; the dialogs it showed besides.</summary>
        private TicketItem CheckSoldKeycard(DeskForm form, DateTime certificateValidUntil, out List<string> dialogs)
        {
            Order order;
            TicketItem ticketItem;
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                var coder = new CoderSimulatorConfig("Coder", "simulated coder");
                TicketHandler ticketHandler = ssm.Manager.AddTicketHandler(new TicketHandlerConfig("Coder", "Coder Ticket Handler", coder), new TicketProductionTests.SilentUIProvider());
                try
                {
                    Assert.Equal(DialogResult.OK, TicketProductionTests.SellAndProduce(ssm.Manager, ssm.Catalog, ticketHandler,
                        CreatePermissionAlgorithm.ServerOnly, out order, out ticketItem).DialogResult);
                    ssm.Manager.BookOrder(order);
                }
                finally
                {
                    ssm.Manager.RemoveTicketHandler(ticketHandler);
                }
            }

            dialogs = new List<string>();
            using (CashDesk.CloseDialogsOf(form, dialogs, dialog => EnterCertificate(dialog, certificateValidUntil)))
            {
                // As the window's Form_OnDoGreenPassCheckForOrder does.
                Assert.True(GreenPassCheckInForm.IncludesEditableItems(order));
                new GreenPassCheckInForm(order, GreenPassManager.GreenPassService, SalesServiceManagerController.SalesServiceManager, false).ShowDialog();
            }
            return ticketItem;
        }

        /// <summary>The cashier ticks the certificate's valid-until date of the check's one keycard, picks the date, and OK.</summary>
        private static bool EnterCertificate(Form dialog, DateTime validUntil)
        {
            if (!(dialog is GreenPassCheckInForm))
                return false;
            var grid = (TableLayoutPanel)dialog.Controls.Find("panelGreenPassSelection", true).Single().Controls[0];
            var picker = (DateTimePicker)grid.GetControlFromPosition(CertificateValidUntilColumn, 1).Controls[0];
            picker.Checked = true;
            picker.Value = validUntil;
            var ok = (Button)dialog.Controls.Find("buttonOK", true).Single();
            dialog.BeginInvoke(new Action(ok.PerformClick));
            return true;
        }

        /// <summary>The keycard as the check names it: chip and serial number.</summary>
        private static string DataCarrierId(TicketItem ticketItem)
        {
            var descriptor = (DataCarrierDescriptor)ticketItem.Identification;
            return descriptor.ChipId + "-" + descriptor.SerialNumber;
        }
    }
}
