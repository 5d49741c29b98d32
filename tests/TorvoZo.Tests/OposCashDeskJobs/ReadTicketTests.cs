/*
 * Sells and produces a keycard on a simulated coder, reads it back the way the desk's ticket
 * reading control does, and checks what the read yields. A ticket handler over the coder is added
 * to the fixture's manager before production and removed in finally, so later tests do not find it
 * registered. TicketProductionTests.SellAndProduce writes the card, and the order is then booked.
 * The read uses the control's media types and the desk's own read settings. ReadTicketDataHelper
 * turns the carrier into items, and the single item must point back to the booked order, the
 * product and the permission that was written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.OposCashDesk.TicketInformation;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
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
    /// A keycard sold and produced on the simulated coder, read back at the desk the way
    /// <see cref="ReadTicketBaseCtrl"/> reads it (its media types and read settings, then
    /// <see cref="ReadTicketDataHelper"/> as BuildDisplayItems calls it) into the items it shows, against the
    /// back-office stand-in.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class ReadTicketTests
    {
        /// <summary>
        /// The product every read item must refer to.
        /// </summary>
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly BackOfficeFixture _backOffice;

        public ReadTicketTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>The ticket reading control, for the media types it reads.</summary>
        private sealed class ReadTicketCtrl : ReadTicketBaseCtrl
        {
            /// <summary>
            /// Exposes GetTicketMediaTypes from the base control, so the read uses exactly the
            /// media types the control would pass.
            /// </summary>
            public List<TicketMediaType> MediaTypes
            {
                get { return GetTicketMediaTypes(); }
            }
        }

        [Fact]
        public void ReadsAProducedKeycardBackWithItsTicketAndPermission()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                SalesServiceManager manager = ssm.Manager;
                // The simulated coder hands back the card it wrote last, as a card put back on the reader.
                var coder = new CoderSimulatorConfig("Coder", "simulated coder") { ReadRecentlyWrittenDataCarrier = true };
                // Added to the manager so both production and the later read go through this
                // handler over the simulated coder.
                TicketHandler ticketHandler = manager.AddTicketHandler(new TicketHandlerConfig("Coder", "Coder Ticket Handler", coder), new TicketProductionTests.SilentUIProvider());
                try
                {
                    // Sells the keycard and produces it on this handler, returning the order and
                    // the ticket item that the checks below compare against.
                    TicketProcessingResult produced = TicketProductionTests.SellAndProduce(manager, ssm.Catalog, ticketHandler,
                        CreatePermissionAlgorithm.ServerOnly, out Order order, out TicketItem ticketItem);
                    Assert.Equal(DialogResult.OK, produced.DialogResult);
                    // The order is booked after production, and the read item must point back to
                    // the id returned here.
                    BookOrderResultData booking = manager.BookOrder(order);

                    // Read as ReadTicketBaseCtrl.DoBeginReadTicket does.
                    List<TicketMediaType> mediaTypes;
                    // The control is needed only for its media types and is disposed at once.
                    using (var ctrl = new ReadTicketCtrl())
                    {
                        mediaTypes = ctrl.MediaTypes;
                    }
                    var readSettings = new ReadTicketSettings();
                    // Set as the desk sets them: feed at the reader without ejecting, cancelable,
                    // and serial-number-only as the desk's own setting says.
                    readSettings.FeedPosition = TicketPosition.Reader;
                    readSettings.Eject = false;
                    readSettings.Cancelable = true;
                    readSettings.OnCardCompatibility = true;
                    readSettings.SerialNumberOnly = TorvoZo.OposCashDesk.Properties.Settings.Default.ReadTicketSerialNumberOnly;
                    // Begin and End form an async pair, and the feed timeout comes from the desk's
                    // settings.
                    IAsyncResult read = ticketHandler.BeginReadTicket(mediaTypes.ToArray(), readSettings, new TicketProcessingContext(),
                        TorvoZo.OposCashDesk.Properties.Settings.Default.ReadTicketDlgFeedTimeout, null, null);
                    // Waits at most 20 seconds, so a read that never completes fails the test
                    // instead of hanging it.
                    Assert.True(read.AsyncWaitHandle.WaitOne(20000));
                    DataCarrier dataCarrier = ticketHandler.EndReadTicket(read);
                    // The card read back must be the one produced, compared by the string form of
                    // its identification.
                    Assert.Equal(produced.DataCarrier.Identification.ToString(), dataCarrier.Identification.ToString());

                    // What BuildDisplayItems lists.
                    ReadTicketDataHelper.GetTicketDataResult result = ReadTicketDataHelper.ReadTicketData(dataCarrier, manager,
                        new OposClientSettings().PermissionHistoryResponseTimeout, true);
                    // A status other than Ok means the helper could not assemble the ticket data,
                    // and the items below would not be meaningful.
                    Assert.Equal(ReadTicketDataHelper.GetTicketDataResultStatus.Ok, result.Status);
                    // Exactly one item must be read, wrapped in ReadTicketItemInfo as the display
                    // wraps it.
                    ReadTicketItemInfo shown = Assert.Single(result.ReadTicketItems.Select(item => new ReadTicketItemInfo(item, manager)));
                    Assert.Equal(booking.OrderId, shown.Order.Id);
                    Assert.Equal(KeycardDayPassId, shown.TicketOrderItem.ProductId);
                    // The serial number must match both on the permission and on the ticket item,
                    // so the two sources agree.
                    Assert.Equal(ticketItem.Permission.SerialNumber, shown.Permission.SerialNumber);
                    Assert.Equal(ticketItem.Permission.SerialNumber, shown.TicketItem.PermissionSerialNumber);
                }
                finally
                {
                    // Runs even when an assertion fails, so the handler never stays registered on
                    // the shared manager.
                    manager.RemoveTicketHandler(ticketHandler);
                }
            }
        }
    }
}
