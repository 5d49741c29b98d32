/*
 * Drives the simulated coder through the device contract its callers rely on: creation through
 * DeviceFactory, Initialize before Claim, and only then ticket work. Each test creates its own
 * device and disposes it in a finally block, so a failed assertion never leaves a claimed
 * simulator behind for the next test. Feed moves a ticket from the tray to the internal position.
 * The ticket leaves that position on eject, either by an explicit call or through a print request
 * that asks for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using Xunit;

namespace TorvoZo.Tests.OssDevices
{
    public class CoderSimulatorTests
    {
        [Fact]
        public void SimulatedCoderFromFactoryReadsWritesPrintsAndEjects()
        {
            CoderSimulatorConfig config = new CoderSimulatorConfig("Coder", "simulated coder");
            Device device = DeviceFactory.CreateDevice(config);
            // The factory picks the device class from the config type, and the cast below relies
            // on this check having passed.
            Assert.IsType<CoderSimulatorDevice>(device);
            CoderSimulatorDevice coder = (CoderSimulatorDevice)device;
            try
            {
                // Initialize has to come before Claim; the second test shows the error codes
                // raised when that order is broken.
                device.Initialize(DeviceInitializeOptions.ExclusiveAccess);
                Assert.True(device.IsInitialized());
                Assert.True(device.Claim(5000));

                // Feeding from Tray1 is what puts a ticket at the internal position, which the
                // antenna read below needs.
                coder.Feed(new TicketFeedParams(TicketPosition.Tray1));
                Assert.True(coder.IsTicketInPosition(TicketPosition.Internal));

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.ReadPositions = new[] { DataCarrierReadWritePosition.InternalAntenna };
                DataCarrierReadResult read = coder.ReadDataCarrier(readParams, 5000);
                Assert.NotNull(read.DataCarrier);
                Assert.NotNull(read.DataCarrier.Identification);

                // The carrier just read is written back unchanged, so the write needs no
                // hand-built carrier.
                coder.WriteDataCarrier(read.DataCarrier);
                using (Bitmap imprint = new Bitmap(100, 50))
                {
                    // TicketPrintParams(false) leaves the ticket in place here, which is why Eject
                    // follows; the last test passes true and the ticket leaves with the print.
                    coder.PrintTicket(imprint, new TicketPrintParams(false));
                }
                coder.Eject();
                Assert.False(coder.IsTicketInPosition(TicketPosition.Internal));
            }
            finally
            {
                // Disposing in finally releases the claim even when an assertion above has failed.
                device.Dispose();
            }
        }

        [Fact]
        public void SimulatedCoderRaisesStateEventsAndRefusesWorkUnclaimed()
        {
            Device device = DeviceFactory.CreateDevice(new CoderSimulatorConfig("Coder", "simulated coder"));
            // A ManualResetEvent stays set once signalled, so a state change raised before WaitOne
            // is reached still lets the wait succeed.
            System.Threading.ManualResetEvent stateChanged = new System.Threading.ManualResetEvent(false);
            // Subscribed before Initialize so that no state change of the device is missed.
            device.StateChanged += (sender, args) => stateChanged.Set();
            try
            {
                // Before Initialize even CheckClaimed fails, and it reports DeviceNotInitialized
                // rather than DeviceNotClaimed.
                DeviceException notInitialized = Assert.Throws<DeviceException>(() => device.CheckClaimed());
                Assert.Equal(DeviceErrorCode.DeviceNotInitialized, notInitialized.ErrorCode);

                device.Initialize(DeviceInitializeOptions.None);
                // Once initialized but still unclaimed, ticket work such as a read is refused with
                // DeviceNotClaimed.
                DeviceException notClaimed = Assert.Throws<DeviceException>(
                    () => ((CoderSimulatorDevice)device).ReadDataCarrier(new DataCarrierReadParams(), 1000));
                Assert.Equal(DeviceErrorCode.DeviceNotClaimed, notClaimed.ErrorCode);

                Assert.True(device.Claim(5000));
                // the events are raised on a worker thread
                Assert.True(stateChanged.WaitOne(10000));
            }
            finally
            {
                device.Dispose();
            }
        }

        [Fact]
        public void PrintingWithEjectMovesTheTicketOut()
        {
            CoderSimulatorDevice coder = (CoderSimulatorDevice)DeviceFactory.CreateDevice(new CoderSimulatorConfig("Coder", "simulated coder"));
            try
            {
                coder.Initialize(DeviceInitializeOptions.ExclusiveAccess);
                Assert.True(coder.Claim(5000));
                coder.Feed(new TicketFeedParams(TicketPosition.Tray1));
                Assert.True(coder.IsTicketInPosition(TicketPosition.Internal));

                // This overload takes no imprint; asking for eject reports Ejected and moves the
                // ticket out of the internal position.
                Assert.True(coder.PrintTicket(new TicketPrintParams(true)).Ejected);
                Assert.False(coder.IsTicketInPosition(TicketPosition.Internal));
            }
            finally
            {
                coder.Dispose();
            }
        }
    }
}
