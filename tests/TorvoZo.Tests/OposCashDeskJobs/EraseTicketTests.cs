using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.OposCashDesk.TicketInformation;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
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
    /// A keycard sold and produced on the simulated coder, then erased as the cash desk's "delete imprints" button
    /// does it: <see cref="MultipleEraseTicketForm"/> opened with the desk's settings (its delete-layer application
    /// ids, the point of sale's companies), its Erase button (the control's multiple erase through
    /// <see cref="TicketHandler.BeginMultipleEraseTicket(TicketPosition, TicketProcessingContext, bool, AsyncCallback, object)"/>),
    /// then its Cancel button ending the batch; against the back-office stand-in.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class EraseTicketTests
    {
        private readonly BackOfficeFixture _backOffice;

        public EraseTicketTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>Writes down what the ticket handler and the erase control tell the user.</summary>
        private sealed class RecordingUIProvider : ITicketProcessingUIProvider
        {
            public readonly List<string> Events = new List<string>();

            public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args)
            {
                var ticketArgs = args as TicketProcessingEventArgs;
                lock (Events)
                    Events.Add(sender.GetType().Name + ": " + (ticketArgs == null ? args.GetType().Name : ticketArgs.Reason.ToString()));
            }

            public void PushParent(Form parentForm) { }

            public void PopParent() { }
        }

        [Fact]
        public void ErasesAProducedKeycardUntilTheBatchIsCancelled()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;
                var ui = new RecordingUIProvider();
                var coder = new CoderSimulatorConfig("Coder", "simulated coder") { ReadRecentlyWrittenDataCarrier = true };
                TicketHandler ticketHandler = manager.AddTicketHandler(new TicketHandlerConfig("Coder", "Coder Ticket Handler", coder), ui);
                try
                {
                    TicketProcessingResult produced = TicketProductionTests.SellAndProduce(manager, ssm.Catalog, ticketHandler,
                        CreatePermissionAlgorithm.ServerOnly, out Order order, out TicketItem _);
                    Assert.Equal(DialogResult.OK, produced.DialogResult);
                    manager.BookOrder(order);
                    lock (ui.Events)
                        ui.Events.Clear();

                    // As VintageOposForm's "delete imprints" button opens the dialog.
                    var dialogs = new List<string>();
                    manager.GetPointOfSaleConfiguration(SalesServiceManagerFixture.SalesChannel, SalesServiceManagerFixture.PointOfSale);
                    using (var form = new MultipleEraseTicketForm(null, manager, new OposClientSettings().DeleteLayerAppIds, manager.GetCompanyIds(), manager.GetOccCompanyIds()))
                    using (CashDesk.CloseDialogsOf(form, dialogs))
                    {
                        form.Show();
                        Application.DoEvents();
                        Control erase = form.Controls.Find("btnEraseTickets", true).Single();
                        Control cancel = form.Controls.Find("btnCancel", true).Single();
                        var feedPositions = (ComboBox)form.Controls.Find("cmbFeedPosition", true).Single();
                        Assert.Equal(TicketPosition.Manual, ((MultipleEraseTicketCtrl.ComboBoxItem)feedPositions.SelectedItem).Position);

                        ((Button)erase).PerformClick();
                        Assert.Same(Cursors.WaitCursor, form.Cursor);
                        ((Button)cancel).PerformClick();

                        // The control's finished callback puts the cursor back.
                        Stopwatch wait = Stopwatch.StartNew();
                        while (form.Cursor == Cursors.WaitCursor && wait.Elapsed < TimeSpan.FromSeconds(30))
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(20);
                        }
                        Assert.NotSame(Cursors.WaitCursor, form.Cursor);
                    }
                    // No error was shown: the control ended the erase (EndMultipleEraseTicket) cleanly; the user was told
                    // of the cancelling, then of the end; the erased keycard was ejected, none is left in the coder.
                    Assert.Empty(dialogs);
                    lock (ui.Events)
                        Assert.Equal(new[] { "MultipleEraseTicketCtrl: AsyncMessageBegin", "MultipleEraseTicketCtrl: AsyncMessageEnd" }, ui.Events);
                    Assert.False(ticketHandler.IsTicketInInternalPosition());
                }
                finally
                {
                    manager.RemoveTicketHandler(ticketHandler);
                }
            }
        }
    }
}
