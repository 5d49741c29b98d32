/*
 * Checks two TicketProducer calls on a claimed simulated coder. CheckDataCarrierManufacturer is
 * tried with carriers of no stated maker, an allowed maker and another maker. Each is checked
 * under each check algorithm against read parameters that allow only EM. ProduceDataCarrier2 runs
 * once with no callbacks and once with an update callback that throws. The second run shows the
 * failure reaching the error callback, together with the caller's user data, and then the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;
using Xunit;

namespace TorvoZo.Tests.TicketProduction
{
    public class ProducerChecksTests
    {
        /// <summary>
        /// Ignores every event, so production needs no UI.
        /// </summary>
        private class SilentUIProvider : ITicketProcessingUIProvider
        {
            public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args) { }

            public void PushParent(Form parentForm) { }

            public void PopParent() { }
        }

        private static TicketProducer CreateProducer()
        {
            TicketProducerConfig config = new TicketProducerConfig("Coder", "ticket production", new CoderSimulatorConfig("Coder", "simulated coder"));
            TicketProducer producer = TicketProducerFactory.CreateTicketProducer(config, new SilentUIProvider());
            // Waits up to 5000 ms for the coder and then claims it, failing the test otherwise;
            // the caller disposes the producer.
            Assert.True(producer.Device.WaitUntilInitialized(5000));
            Assert.True(producer.Claim(5000));
            return producer;
        }

        /// <summary>
        /// Read parameters that allow only the EM maker under the given algorithm, followed by
        /// production parameters, all in one list.
        /// </summary>
        private static ProductionParamsBase[] ReadList(AllowedManufacturersCheckAlgorithm algorithm)
        {
            DataCarrierReadParams readParams = new DataCarrierReadParams(DataCarrierReadWritePosition.InternalAntenna);
            readParams.AllowedRfidTicketManufacturersCheckAlgorithm = algorithm;
            readParams.AllowedRfidTicketManufacturers.Add(new RfidManufacturer("EM", (byte)CardFlags.Manufacturer.EM));
            return new ProductionParamsBase[] { readParams, new ProductionParams(true) };
        }

        [Fact]
        public void ManufacturerCheckPassesAnUnknownMakerOnlyWhenLazyAndRefusesOtherMakers()
        {
            using (TicketProducer producer = CreateProducer())
            {
                // No CardFlags are given, so this carrier's maker is unknown.
                DataCarrier unknownMaker = new DataCarrier(new DataCarrierDescriptor(4, 1234567, 0));
                DataCarrier otherMaker = new DataCarrier(new DataCarrierDescriptor(4, 1234568, 0), DataCarrierReadWritePosition.InternalAntenna,
                    new CardFlags(CardFlags.CardInfo.None, CardFlags.ThermalType.Undefined, CardFlags.Structure.IsoId1Laminated, CardFlags.Manufacturer.NagraID));
                DataCarrier allowedMaker = new DataCarrier(new DataCarrierDescriptor(4, 1234569, 0), DataCarrierReadWritePosition.InternalAntenna,
                    new CardFlags(CardFlags.CardInfo.None, CardFlags.ThermalType.Undefined, CardFlags.Structure.IsoId1Laminated, CardFlags.Manufacturer.EM));

                // Lazy checking lets an unknown maker through, and strict checking lets the listed
                // EM maker through.
                producer.CheckDataCarrierManufacturer(unknownMaker, ReadList(AllowedManufacturersCheckAlgorithm.LazyChecking));
                producer.CheckDataCarrierManufacturer(allowedMaker, ReadList(AllowedManufacturersCheckAlgorithm.StrictChecking));
                // Strict checking refuses an unknown maker with RfidManufacturerNotAllowed.
                DeviceException strict = Assert.Throws<DeviceException>(() => producer.CheckDataCarrierManufacturer(unknownMaker, ReadList(AllowedManufacturersCheckAlgorithm.StrictChecking)));
                Assert.Equal(DeviceErrorCode.RfidManufacturerNotAllowed, strict.Error);
                // NagraID is a known maker that is not on the list, and it is refused even under
                // lazy checking; only NoCheck lets it through.
                DeviceException other = Assert.Throws<DeviceException>(() => producer.CheckDataCarrierManufacturer(otherMaker, ReadList(AllowedManufacturersCheckAlgorithm.LazyChecking)));
                Assert.Equal(DeviceErrorCode.RfidManufacturerNotAllowed, other.Error);
                producer.CheckDataCarrierManufacturer(otherMaker, ReadList(AllowedManufacturersCheckAlgorithm.NoCheck));
            }
        }

        [Fact]
        public void ProduceDataCarrier2ProducesOnTheSimulatedCoderAndHandsAFailureToTheErrorCallback()
        {
            using (TicketProducer producer = CreateProducer())
            {
                // Feed from Tray1, read at the internal antenna, then produce, all within a ticket
                // production context.
                ProductionParamsBase[] list = new ProductionParamsBase[]
                {
                    new TicketFeedParams(TicketPosition.Tray1),
                    new DataCarrierReadParams(DataCarrierReadWritePosition.InternalAntenna),
                    new ProductionParams(false),
                    new TicketProcessingContext(TicketProcessingActivity.ProduceTicket)
                };
                // Runs with no update callback, no error callback and no user data; the call must
                // still return OK with a carrier.
                TicketProcessingResult result = producer.ProduceDataCarrier2(new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), null, null, null, list);
                Assert.Equal(DialogResult.OK, result.DialogResult);
                Assert.NotNull(result.DataCarrier);

                Exception handed = null;
                object handedUserData = null;
                TicketProcessingUpdateCallback failing = (p, dc, masks, userData, l) => { throw new InvalidOperationException("no permission"); };
                // Records the exception and the user data the producer hands over on failure.
                TicketProcessingErrorCallback error = (p, exc, userData) => { handed = exc; handedUserData = userData; };
                InvalidOperationException thrown = Assert.Throws<InvalidOperationException>(() =>
                    producer.ProduceDataCarrier2(new TicketMedia(TicketMediaType.Keycard), new Dictionary<PrintMask, object>(), failing, error, "order 1", list));
                // The caller gets the very exception the callback threw, and the error callback
                // was handed the same instance together with "order 1".
                Assert.Same(thrown, handed);
                Assert.Equal("order 1", handedUserData);
            }
        }
    }
}
