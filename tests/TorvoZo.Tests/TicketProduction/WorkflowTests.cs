/*
 * Drives ticket production workflows end to end against a simulated coder and checks their results
 * and UI events. CreateProducer builds a producer from a simulator config, waits for it to
 * initialize and claims it. Each test then disposes the producer through its using block.
 * ProductionList supplies the parameter array that a workflow reads: tray feed, internal antenna
 * read, production params and context. RecordingUIProvider is handed to the producer so that the
 * tests can assert the exact sequence of event reasons the workflow raised.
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
    public class WorkflowTests
    {
        /// <summary>
        /// Keeps only the reasons of TicketProcessingEventArgs; other argument types fail the
        /// as-cast and are ignored. PushParent and PopParent do nothing because no form is shown.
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
        /// A new array is built on each call, so each test gets its own ProductionParams instance.
        /// The swatch test relies on this when it reads back Eject.
        /// </summary>
        private static ProductionParamsBase[] ProductionList(TicketPosition feedPosition)
        {
            return new ProductionParamsBase[]
            {
                new TicketFeedParams(feedPosition),
                new DataCarrierReadParams(DataCarrierReadWritePosition.InternalAntenna),
                new ProductionParams(true),
                new TicketProcessingContext(TicketProcessingActivity.ProduceTicket)
            };
        }

        /// <summary>
        /// If the device does not initialize within 5000 ms, or the claim does not succeed within
        /// 5000 ms, an assertion fails before any workflow runs.
        /// </summary>
        private static TicketProducer CreateProducer(RecordingUIProvider ui)
        {
            TicketProducerConfig config = new TicketProducerConfig("Coder", "ticket production", new CoderSimulatorConfig("Coder", "simulated coder"));
            TicketProducer producer = TicketProducerFactory.CreateTicketProducer(config, ui);
            Assert.True(producer.Device.WaitUntilInitialized(5000));
            Assert.True(producer.Claim(5000));
            return producer;
        }

        [Fact]
        public void OptimizedWorkflowProducesTicketOnSimulatedCoderWithoutReloads()
        {
            RecordingUIProvider ui = new RecordingUIProvider();
            using (TicketProducer producer = CreateProducer(ui))
            {
                int updates = 0;
                // Counts its calls and returns a fresh result carrying the same data carrier and
                // print masks, so the workflow continues with unchanged data.
                TicketProcessingUpdateCallback update = (p, dc, masks, userData, list) =>
                {
                    updates++;
                    TicketProcessingResult updated = new TicketProcessingResult();
                    updated.DataCarrier = dc;
                    updated.PrintMasks = masks;
                    return updated;
                };
                TicketProcessingTransaction transaction = new TicketProcessingTransaction(producer);

                TicketProcessingResult result = new OptimizedTicketProductionWorkflow(producer, transaction,
                    new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), update, null, ProductionList(TicketPosition.Tray1)).ProduceNow();

                Assert.Equal(DialogResult.OK, result.DialogResult);
                // Exactly one update call is expected for a single produced ticket.
                Assert.Equal(1, updates);
                Assert.NotNull(result.DataCarrier);
                // The carrier in the result must carry the same identification as the one the
                // transaction recorded as written.
                Assert.Equal(result.DataCarrier.Identification.ToString(), transaction.WrittenDataCarrier.Identification.ToString());
                Assert.True(result.Ejected);
                // Only the two removal-wait reasons may appear, in this order; any other event
                // reason raised during production would fail the test.
                Assert.Equal(new[] { TicketProcessingEventReason.WaitForTicketRemovedBegin, TicketProcessingEventReason.WaitForTicketRemovedEnd }, ui.Reasons.ToArray());
            }
        }

        [Fact]
        public void SwatchWorkflowKeepsTheSwatchWhileTheIdCardIsProducedAndTakesOnlySwatches()
        {
            RecordingUIProvider ui = new RecordingUIProvider();
            using (TicketProducer producer = CreateProducer(ui))
            {
                ProductionParamsBase[] list = ProductionList(TicketPosition.Tray1);
                // Keycard media is refused by the swatch workflow with ArgumentException, raised
                // by the constructor before ProduceNow.
                Assert.Throws<ArgumentException>(() => new SwatchTicketProductionWorkflow(producer, new TicketProcessingTransaction(producer),
                    new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), null, null, list));

                Dictionary<PrintMask, object> imprints = new Dictionary<PrintMask, object>();
                // One 54 by 86 mask keyed as the imprint, with a null value.
                imprints.Add(new PrintMask("Swatch", "swatch print mask", 54f, 86f, "CO460"), null);

                TicketProcessingResult result = new SwatchTicketProductionWorkflow(producer, new TicketProcessingTransaction(producer),
                    new TicketMedia(TicketMediaType.Swatch), imprints, null, null, list).ProduceNow();

                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.True(result.Ejected);
                Assert.NotNull(result.DataCarrier);
                // The same list was passed in with Eject true, and the workflow is expected to
                // leave Eject false in that list.
                Assert.False(ProductionParamExtractor.ExtractParams<ProductionParams>(list).Eject);
                // Only the last recorded reason is checked, so any events raised earlier may vary.
                Assert.Equal(TicketProcessingEventReason.WaitForTicketRemovedEnd, ui.Reasons[ui.Reasons.Count - 1]);
            }
        }
    }
}
