/*
 * A console variant of the simulated coder device. It supplies a CoderSimulatorConsoleConfig as
 * its default configuration. After each data carrier write completes in the base, it prints that
 * carrier's identification to standard output, and its other overrides only forward to the base.
 */
using TorvoZo.Oss.DataCarriers;
using System;

namespace TorvoZo.Oss.Devices
{
    public class CoderSimulatorConsole : CoderSimulatorDevice
    {
        #region Constructors

        public CoderSimulatorConsole()
            : base()
        {
        }

        public CoderSimulatorConsole(CoderSimulatorConsoleConfig config)
            : base(config)
        {
        }

        #endregion

        /// <summary>
        /// Returns a new console config on each call.
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new CoderSimulatorConsoleConfig();
        }

        public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback)
        {
            return base.BeginInitialize(deviceInitOptions, finishedCallback);
        }

        public override void Initialize(DeviceInitializeOptions deviceInitOptions)
        {
            base.Initialize(deviceInitOptions);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        }

        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        }

        protected override void WriteDataCarrierImpl(DataCarrier dataCarrier)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            // Null is rejected before the base write. The console line is written only after the
            // base write returns, so a write that throws prints nothing.
            base.WriteDataCarrierImpl(dataCarrier);
            System.Console.WriteLine("Write DataCarrier " + dataCarrier.Identification.ToString());
        }
    }
}
