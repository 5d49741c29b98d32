using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using TorvoZo.ApplicationBase.ErrorDialog2;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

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
        }

        [Fact]
        public void SetupBusinessLogic_LogsOnAndOpensTheShift_ClosingTheWindowClosesIt()
        {
            var dialogs = new List<string>();
            DeskForm mainForm = CashDesk.CreateForm(_backOffice);
            Guid shiftId;
            using (CashDesk.CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    Assert.True(result.IsSuccessful, string.Join(" | ", dialogs));
                    // Every catalogue of the back office converted (no conversion report shown).
                    Assert.Empty(dialogs);
                    Assert.IsType<CoderSimulatorDevice>(SalesServiceManagerController.TicketHandler.CodingDevice);
                    Assert.Equal("cashier", SalesServiceManagerController.SalesServiceManager.CurrentUser.Name);
                    shiftId = Assert.IsType<PointOfSaleShift>(SalesServiceManagerController.Shift).Id;
                }
                finally
                {
                    CashDesk.Close(mainForm);
                }
            }

            // The back office has the shift closed (what the shift report lists).
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                var criteria = new ShiftSearchCriteria { FromOpenTimestamp = DateTime.Today, ToOpenTimestamp = DateTime.Today.AddDays(1) };
                Shift shift = Assert.Single(ssm.Manager.GetShifts(criteria, true), s => s.Id == shiftId);
                Assert.Equal(ShiftStatusEnum.Closed, shift.Status);
            }
        }

        [Fact]
        public void SetupBusinessLogic_WrongPassword_IsRefused()
        {
            var dialogs = new List<string>();
            DeskForm mainForm = CashDesk.CreateForm(_backOffice, "@wrong");
            using (CashDesk.CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    Assert.False(result.IsSuccessful);
                    string text = Assert.Single(dialogs);
                    Assert.StartsWith(typeof(MessageDlgAdvancedForm2).Name, text);
                    Assert.Contains(TorvoZo.OposCashDesk.Properties.Resources.ResourceManager.GetString("IncorrectPassword"), text);
                }
                finally
                {
                    CashDesk.Close(mainForm);
                }
            }
        }

        [Fact]
        public void SetupBusinessLogic_BackOfficeUnreachable_FailsWithTheServiceAccessError()
        {
            string deadBase = "http://127.0.0.1:" + FreePort() + "/";
            CashDesk.PointSettingsAt(path => deadBase + path);
            var dialogs = new List<string>();
            var mainForm = new DeskForm(CashDesk.CreateClientSettings(deadBase + "update/"));
            mainForm.StartAsShown();
            using (CashDesk.CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    Assert.False(result.IsSuccessful);
                    // The logon error goes to the detail dialog with the translated text of the error code.
                    string text = Assert.Single(dialogs);
                    Assert.StartsWith(typeof(MessageDlgAdvancedForm2).Name, text);
                    Assert.Contains(TorvoZo.OposCashDesk.Properties.Resources.ResourceManager.GetString("WebServiceInventoryAccessFailed"), text);
                }
                finally
                {
                    CashDesk.Close(mainForm);
                }
            }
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
