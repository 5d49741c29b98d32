/*
 * Boots the cash desk against the back-office fixture shared by the "BackOffice" collection and
 * checks what SetupBusinessLogic does: a logon that opens a shift the back office later lists as
 * closed, a contract service reached at its own URI, and a wrong password or an unreachable back
 * office refused with one dialog. Dialogs shown during boot are gathered into a list by
 * CashDesk.CloseDialogsOf, and every form is closed in finally, so a failing assert leaves no
 * window open. A last test runs the remoting pipe's open and close in a separate process and
 * checks how that process ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
        /// <summary>
        /// The fixture is shared by the whole collection, so every test here boots against the same
        /// back office.
        /// </summary>
        private readonly BackOfficeFixture _backOffice;

        public BootTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void SetupBusinessLogic_LogsOnAndOpensTheShift_ClosingTheWindowClosesIt()
        {
            var dialogs = new List<string>();
            // Unlike CashDesk.Boot below, this test calls SetupBusinessLogic itself, inside the
            // dialog capture.
            DeskForm mainForm = CashDesk.CreateForm(_backOffice);
            // Declared outside the block so the id can still be checked once the desk is closed.
            Guid shiftId;
            using (CashDesk.CloseDialogsOf(mainForm, dialogs))
            {
                try
                {
                    SetupBusinessLogicResult result = SalesServiceManagerController.SetupBusinessLogic(mainForm);

                    // On failure, the message joins the captured dialog texts, so it shows what
                    // the desk displayed.
                    Assert.True(result.IsSuccessful, string.Join(" | ", dialogs));
                    // Every catalogue of the back office converted (no conversion report shown).
                    Assert.Empty(dialogs);
                    Assert.IsType<CoderSimulatorDevice>(SalesServiceManagerController.TicketHandler.CodingDevice);
                    Assert.Equal("cashier", SalesServiceManagerController.SalesServiceManager.CurrentUser.Name);
                    shiftId = Assert.IsType<PointOfSaleShift>(SalesServiceManagerController.Shift).Id;
                }
                finally
                {
                    // Closing the desk's window is what closes the shift checked below.
                    CashDesk.Close(mainForm);
                }
            }

            // The back office has the shift closed (what the shift report lists).
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                // The search window runs from today to tomorrow and covers a shift opened during
                // this run.
                var criteria = new ShiftSearchCriteria { FromOpenTimestamp = DateTime.Today, ToOpenTimestamp = DateTime.Today.AddDays(1) };
                // Exactly one shift among the results must have the id the desk opened.
                Shift shift = Assert.Single(ssm.Manager.GetShifts(criteria, true), s => s.Id == shiftId);
                Assert.Equal(ShiftStatusEnum.Closed, shift.Status);
            }
        }

        [Fact]
        public void SetupBusinessLogic_PointsTheContractServiceAtItsOwnUri()
        {
            DeskForm mainForm = CashDesk.Boot(_backOffice);
            try
            {
                // The stand-in's contract service answers its version (Data/Contracts.xml).
                Assert.Equal("2.1.0", SalesServiceManagerController.SalesServiceManager.GetVersionInfo().ContractServiceVersion);
            }
            finally
            {
                CashDesk.Close(mainForm);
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
                    // The captured text starts with the dialog's type name, so the error is shown
                    // in the detail dialog.
                    Assert.StartsWith(typeof(MessageDlgAdvancedForm2).Name, text);
                    // The expected text comes from the resources at run time, so the check follows
                    // the culture in use.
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
            // FreePort gives a port with no listener, so every service call finds nothing at this
            // base.
            string deadBase = "http://127.0.0.1:" + FreePort() + "/";
            // Every service path is mapped under the dead base, the update URI included, so no
            // call can reach the fixture.
            CashDesk.PointSettingsAt(path => deadBase + path);
            var dialogs = new List<string>();
            var mainForm = new DeskForm(CashDesk.CreateClientSettings(deadBase + "update/"));
            // The form is shown first, then the capture starts, as in the other tests.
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

        /// <summary>
        /// The automation pipe as the window's Shown opens it and its close (Exit) ends it, no 071 having connected, in a
        /// program of its own (Mono's <c>csharp</c>): there an exception left on the pipe's thread ends the program with exit
        /// code 1 (the test host lets such exceptions pass).
        /// </summary>
        [Fact]
        public void ClosingTheWindowWithoutA071Client_EndsTheProgramCleanly()
        {
            // The cash desk assembly's folder becomes the working directory, so
            // "-r:TorvoZo.OposCashDesk.exe" resolves there.
            string folder = Path.GetDirectoryName(new Uri(typeof(OposCashDeskBaseForm).Assembly.CodeBase).LocalPath);
            string script = Path.Combine(Path.GetTempPath(), "pipe-" + Guid.NewGuid().ToString("N") + ".csx");
            // The script calls the static, non-public CreateRemotingChannel and
            // DestroyRemotingChannel by reflection, 500 ms apart.
            File.WriteAllText(script,
                "var f = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;\n" +
                "var desk = typeof(TorvoZo.OposCashDesk.OposCashDeskBaseForm);\n" +
                "desk.GetMethod(\"CreateRemotingChannel\", f).Invoke(null, null);\n" +
                "System.Threading.Thread.Sleep(500);\n" +
                "desk.GetMethod(\"DestroyRemotingChannel\", f).Invoke(null, null);\n");
            try
            {
                var start = new ProcessStartInfo("csharp", "-r:TorvoZo.OposCashDesk.exe " + script)
                {
                    WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
                };
                using (Process program = Process.Start(start))
                {
                    // Standard output is read asynchronously while standard error is read in full,
                    // so neither pipe can fill up and block the child process.
                    System.Threading.Tasks.Task<string> output = program.StandardOutput.ReadToEndAsync();
                    string errors = program.StandardError.ReadToEnd();
                    // After 60 seconds the test fails instead of waiting on a process that keeps
                    // running.
                    Assert.True(program.WaitForExit(60000), "the program goes on");
                    // A pass needs exit code 0 and nothing on standard error, and the message
                    // includes both streams.
                    Assert.True(program.ExitCode == 0 && errors.Length == 0, program.ExitCode + ": " + errors + output.Result);
                }
            }
            finally
            {
                File.Delete(script);
            }
        }

        /// <summary>
        /// Binds to port 0 so the system picks a free loopback port, then stops the listener and
        /// returns that port number.
        /// </summary>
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
