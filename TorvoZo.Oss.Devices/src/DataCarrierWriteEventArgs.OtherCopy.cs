/*
 * Carries one progress report from a data-carrier writer: which writer, which carrier and which
 * stage, stamped with a time. All four values are set by the constructor and exposed read-only, so
 * a handler sees exactly what the raiser passed.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class DataCarrierWriteEventArgs : EventArgs
    {
        public enum WriteState
        {
            Starting,
            Printing,
            Finished
        }

        // The time of our message
        readonly DateTime time;
        // The message for our event
        readonly WriteState state;
        // The writer the message is for
        readonly IDataCarrierWriter writer;
        // The issued data carrier
        readonly DataCarriers.DataCarrier dataCarrier;

        /// <summary>
        /// Stamps the event with DateTime.Now, the local clock at construction; the other overload
        /// takes the time from the caller instead.
        /// </summary>
        public DataCarrierWriteEventArgs(IDataCarrierWriter writer, DataCarriers.DataCarrier dataCarrier, WriteState state) : base()
        {
            this.time = DateTime.Now;
            this.writer = writer;
            this.dataCarrier = dataCarrier;
            this.state = state;
        }

        public DataCarrierWriteEventArgs(IDataCarrierWriter writer, DataCarriers.DataCarrier dataCarrier,
            WriteState state, DateTime time) : base()
        {
            this.time = time;
            this.writer = writer;
            this.dataCarrier = dataCarrier;
            this.state = state;
        }

        public DateTime Time { get { return this.time; } }

        public WriteState State { get { return this.state; } }

        public IDataCarrierWriter Writer { get { return this.writer; } }

        public DataCarriers.DataCarrier DataCarrier { get { return this.dataCarrier; } }
    }
}
