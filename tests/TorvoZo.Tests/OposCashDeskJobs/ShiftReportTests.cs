using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.PaymentShiftGui;
using TorvoZo.OposCashDesk;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The shift report as the desk builds it: the configurator the desk opens (<see cref="ConfiguratorForm"/>, its
    /// <see cref="ConfiguratorCtrl"/>), on its payment and shift tab the open day range and status picked and the report
    /// button clicked, which asks the back office for the shifts and shows them in <see cref="ShiftReportForm2"/>.
    /// </summary>
    [Collection("BackOffice")]
    public class ShiftReportTests
    {
        private readonly BackOfficeFixture _backOffice;

        public ShiftReportTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void ShiftReport_ListsTheDesksClosedAndOpenShiftsWithTheirStatus()
        {
            // An earlier run of the desk: its shift closed with its window.
            DeskForm earlier = CashDesk.Boot(_backOffice);
            Guid closedShiftId;
            try
            {
                closedShiftId = SalesServiceManagerController.Shift.Id;
            }
            finally
            {
                CashDesk.Close(earlier);
            }

            DeskForm mainForm = CashDesk.Boot(_backOffice);
            var dialogs = new List<string>();
            try
            {
                Guid openShiftId = SalesServiceManagerController.Shift.Id;
                // As the desk's Config opens the configurator (here not modal, so the test drives it).
                using (var configurator = new ConfiguratorForm(mainForm.ClientSettings, SalesServiceManagerController.SalesServiceManager))
                {
                    configurator.Show();
                    ((TabControl)Find(configurator, "ctrlConfiguration")).SelectedTab = (TabPage)Find(configurator, "tabPagePaymentShift");
                    // From today to now (the end picker's cap and value).
                    ((DateTimePicker)Find(configurator, "dateTimePickerShiftFrom")).Value = DateTime.Today;
                    var status = (ComboBox)Find(configurator, "comboBoxShiftStatus");
                    status.SelectedIndex = status.FindStringExact("*");
                    using (CashDesk.CloseDialogsOf(mainForm, dialogs))
                        ((Button)Find(configurator, "buttonShiftReport")).PerformClick();
                    configurator.Close();
                }

                string report = Assert.Single(dialogs);
                Assert.StartsWith(typeof(ShiftReportForm2).Name + ": ", report);
                Assert.Contains("Status =Closed", ShiftBlock(report, closedShiftId));
                Assert.Contains("Status =Open", ShiftBlock(report, openShiftId));
            }
            finally
            {
                CashDesk.Close(mainForm);
            }
        }

        private static Control Find(Control parent, string name)
        {
            return Assert.Single(parent.Controls.Find(name, true));
        }

        /// <summary>The report's lines of one shift, from its id to its amount.</summary>
        private static string ShiftBlock(string report, Guid shiftId)
        {
            int start = report.IndexOf("Id ='" + shiftId + "'", StringComparison.Ordinal);
            Assert.True(start >= 0, report);
            return report.Substring(start, report.IndexOf("Total Amount Shift=", start, StringComparison.Ordinal) - start);
        }
    }
}
