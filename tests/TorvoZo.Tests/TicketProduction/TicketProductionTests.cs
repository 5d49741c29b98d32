/*
 * Runs StandardTicketProductionWorkflow on a claimed simulated coder and checks what it leaves
 * behind. A recording UI provider collects the event reasons, and an update callback sees the
 * carrier before it is written. The TicketProcessingTransaction keeps the carrier both as read and
 * as written. The second test shows that a throwing update callback ends the production, so the
 * same producer can produce the next ticket.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;
using Xunit;

namespace TorvoZo.Tests.TicketProduction
{
    public class TicketProductionTests
    {
        /// <summary>
        /// Keeps the reason of each TicketProcessingEventArgs in arrival order; events with other
        /// argument types are ignored.
        /// </summary>
        private class RecordingUIProvider : ITicketProcessingUIProvider
        {
            public readonly List<TicketProcessingEventReason> Reasons = new List<TicketProcessingEventReason>();

            public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args)
            {
                TicketProcessingEventArgs ticketArgs = args as TicketProcessingEventArgs;
                if (ticketArgs != null)
                {
                    Reasons.Add(ticketArgs.Reason);
                }
            }

            public void PushParent(Form parentForm) { }

            public void PopParent() { }
        }

        /// <summary>
        /// Feed from Tray1, read at the internal antenna, then produce, all within a ticket
        /// production context; each call returns a fresh array.
        /// </summary>
        private static ProductionParamsBase[] ProductionList()
        {
            return new ProductionParamsBase[]
            {
                new TicketFeedParams(TicketPosition.Tray1),
                new DataCarrierReadParams(DataCarrierReadWritePosition.InternalAntenna),
                new ProductionParams(true),
                new TicketProcessingContext(TicketProcessingActivity.ProduceTicket)
            };
        }

        private static TicketProducer CreateProducer(RecordingUIProvider ui)
        {
            TicketProducerConfig config = new TicketProducerConfig("Coder", "ticket production", new CoderSimulatorConfig("Coder", "simulated coder"));
            TicketProducer producer = TicketProducerFactory.CreateTicketProducer(config, ui);
            // Waits up to 5000 ms for the coder and claims it, failing the test otherwise.
            Assert.True(producer.Device.WaitUntilInitialized(5000));
            Assert.True(producer.Claim(5000));
            return producer;
        }

        [Fact]
        public void StandardWorkflowProducesTicketOnSimulatedCoderAndRaisesRemovalEvents()
        {
            RecordingUIProvider ui = new RecordingUIProvider();
            using (TicketProducer producer = CreateProducer(ui))
            {
                DataCarrier seen = null;
                // Keeps the carrier it is given and returns it with the print masks unchanged, so
                // the carrier written is the one that was read.
                TicketProcessingUpdateCallback update = (p, dc, masks, userData, list) =>
                {
                    seen = dc;
                    TicketProcessingResult updated = new TicketProcessingResult();
                    updated.DataCarrier = dc;
                    updated.PrintMasks = masks;
                    return updated;
                };
                // Shared with the workflow, so the test can read the initial and written carriers
                // afterwards.
                TicketProcessingTransaction transaction = new TicketProcessingTransaction(producer);

                TicketProcessingResult result = new StandardTicketProductionWorkflow(producer, transaction,
                    new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), update, null, ProductionList()).ProduceNow();

                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.NotNull(seen);
                Assert.Same(seen, result.DataCarrier);
                // Compared as strings: the read and written carriers carry the same identification
                // as the one the callback saw.
                Assert.Equal(seen.Identification.ToString(), transaction.InitialDataCarrier.Identification.ToString());
                Assert.Equal(seen.Identification.ToString(), transaction.WrittenDataCarrier.Identification.ToString());
                Assert.True(result.Ejected);
                // Exactly one removal wait, begin then end, and no other ticket event.
                Assert.Equal(new[] { TicketProcessingEventReason.WaitForTicketRemovedBegin, TicketProcessingEventReason.WaitForTicketRemovedEnd }, ui.Reasons.ToArray());
                // After ejection, nothing is left at the internal position.
                Assert.False(((ITicketPositioner)producer.Device).IsTicketInPosition(TicketPosition.Internal));
            }
        }

        [Fact]
        public void FailedUpdateEndsTheProductionSoTheNextTicketCanBeProduced()
        {
            RecordingUIProvider ui = new RecordingUIProvider();
            using (TicketProducer producer = CreateProducer(ui))
            {
                TicketProcessingUpdateCallback failing = (p, dc, masks, userData, list) => { throw new InvalidOperationException("no permission"); };
                // The callback's exception reaches the caller unchanged.
                Assert.Throws<InvalidOperationException>(() => new StandardTicketProductionWorkflow(producer, new TicketProcessingTransaction(producer),
                    new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), failing, null, ProductionList()).ProduceNow());

                // Without a callback the carrier is written as read.
                TicketProcessingResult result = new StandardTicketProductionWorkflow(producer, new TicketProcessingTransaction(producer),
                    new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), null, null, ProductionList()).ProduceNow();
                // A second production on the same producer succeeds, so the failed production did
                // not keep it from producing.
                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.NotNull(result.DataCarrier);
            }
        }
    }
}
