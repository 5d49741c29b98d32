/*
 * Pluggable behaviors decide how a simulated coder answers reads, feeds, transports, ejects and
 * production calls. The abstract base supplies no-op defaults that return results through out
 * parameters, plus a read-cycle counter; subclasses override only what they simulate. One behavior
 * always reports that no data carrier was read, and another generates carriers through the device.
 * The two Pitaya behaviors model a ticket inside the coder with a manual-reset event: moving a
 * ticket to the internal position sets it, moving it elsewhere resets it, and reads and some feeds
 * wait on it. They also read and clear the ticket position and recent data carriers on the shared
 * device object.
 */
using TorvoZo.Oss.DataCarriers;
using System;
using System.Text;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Handlers report failure by assigning the out exc parameter rather than throwing, except
    /// where a subclass throws explicitly.
    /// </summary>
    public abstract class CoderSimulatorBehavior
    {
        /// <summary>
        /// Leaves CoderSimulator null, so it must be assigned through the property before any
        /// handler that uses the device runs.
        /// </summary>
        protected CoderSimulatorBehavior()
        {
        }

        public CoderSimulatorBehavior(CoderSimulatorDevice device)
        {
            if (device == null)
                throw new ArgumentNullException("device");
            CoderSimulator = device;
        }

        /// <summary>
        /// Settable so that behaviors built without a device can be attached later; subclasses
        /// dereference it without null checks.
        /// </summary>
        public CoderSimulatorDevice CoderSimulator { get; set; }

        public virtual string TraceGroup => "CoderSimulator";

        /// <summary>
        /// Counts read attempts in the subclasses that increment it; Reset sets it back to zero.
        /// </summary>
        public int ReadCyclesDone { get; protected set; }

        public virtual void HandleOnTicketInserted(TicketPosition ticketPosition)
        {
        }

        public virtual void HandleOnTicketRemoved(TicketPosition ticketPosition)
        {
        }

        /// <summary>
        /// The default feed reports the ticket as internal with no error, without waiting.
        /// </summary>
        public virtual void HandleFeedTicket(TicketPosition feedPosition, int timeout, out TicketPosition ticketPosition, out Exception exc)
        {
            ticketPosition = TicketPosition.Internal;
            exc = null;
        }

        /// <summary>
        /// The default read yields a null carrier together with a null exc and zero wait, so
        /// callers must cope with a null carrier that carries no error.
        /// </summary>
        public virtual void HandleReadDataCarrier(DataCarrierReadParams readParams, int timeout, out DataCarrier dataCarrier, out int waitTime, out Exception exc)
        {
            exc = null;
            dataCarrier = null;
            waitTime = 0;
        }

        /// <summary>
        /// The default transport and eject both report position Unknown with no error.
        /// </summary>
        public virtual void HandleTransportTicket(TicketPosition source, TicketPosition destination, TransportOptions options, out TicketPosition ticketPosition, out Exception exc)
        {
            ticketPosition = TicketPosition.Unknown;
            exc = null;
        }

        public virtual void HandleEjectTicket(TicketPosition destination, out TicketPosition ticketPosition, out Exception exc)
        {
            ticketPosition = TicketPosition.Unknown;
            exc = null;
        }

        public virtual void HandleInitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
        }

        public virtual void HandleFinalizeTicketProduction()
        {
        }

        public virtual void HandleInitProduction(params ProductionParamsBase[] prodParamsList)
        {
        }

        public virtual void HandleEndProduction()
        {
        }

        /// <summary>
        /// Clears only the counter here; the Pitaya subclasses extend this to clear device state as
        /// well.
        /// </summary>
        public virtual void Reset()
        {
            ReadCyclesDone = 0;
        }

        /// <summary>
        /// Produces "cycle-done=3" after three counted reads.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(@"cycle-done=");
            builder.Append(ReadCyclesDone.ToString());

            return builder.ToString();
        }
    }

    /// <summary>
    /// Only the read is overridden; every other handler keeps the base defaults.
    /// </summary>
    public class ReadNoDataCarrierBehavior : CoderSimulatorBehavior
    {
        #region Constructors
        public ReadNoDataCarrierBehavior()
        {
        }

        public ReadNoDataCarrierBehavior(CoderSimulatorDevice device)
            : base(device)
        {
        }
        #endregion

        public override void HandleReadDataCarrier(DataCarrierReadParams readParams, int timeout, out DataCarrier dataCarrier, out int waitTime, out Exception exc)
        {
            // The 350 ms wait is reported to the caller but not slept here. The error leaves
            // through exc, and ReadCyclesDone is not incremented.
            waitTime = 350;
            dataCarrier = null;
            exc = new DeviceException(DeviceErrorCode.NoDataCarrierRead);
        }

        public override string ToString()
        {
            return "ReadNoDataCarrierBehavior";
        }
    }

    /// <summary>
    /// Generates carriers through the device; the failure case throws instead of using exc.
    /// </summary>
    public class ReadRandomDataCarrierBehavior : CoderSimulatorBehavior
    {
        #region Constructors
        public ReadRandomDataCarrierBehavior()
        {
        }

        public ReadRandomDataCarrierBehavior(CoderSimulatorDevice device)
            : base(device)
        {
        }

        #endregion

        public override void HandleReadDataCarrier(DataCarrierReadParams readParams, int timeout, out DataCarrier dataCarrier, out int waitTime, out Exception exc)
        {
            exc = null;
            dataCarrier = null;
            waitTime = 0;
            // Counted before the carrier is created, so failed reads count too.
            ReadCyclesDone++;

            dataCarrier = CoderSimulator.CreateDataCarrierFromRandomOrFixedTemplate(readParams);
            if (dataCarrier == null)
            {
                // Sleeps half the timeout using integer division: 1000 gives 500 ms, 1 gives 0,
                // and -1 also gives 0 because division truncates toward zero.
                System.Threading.Thread.Sleep(timeout / 2);
                // Thrown rather than returned through exc, so the out values assigned above never
                // reach the caller.
                throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(@"cycle-done=");
            builder.Append(ReadCyclesDone.ToString());

            return builder.ToString();
        }
    }

    public class PitayaStandardBehavior : CoderSimulatorBehavior
    {
        public DataCarrier InitialDataCarrier { get; set; }
        /// <summary>
        /// Signaled while a ticket counts as inside the coder. As a manual-reset event it stays
        /// signaled until reset, so one feed lets any number of reads and waits pass.
        /// </summary>
        private System.Threading.ManualResetEvent _ticketInserted = new System.Threading.ManualResetEvent(false);

        #region Constructors

        private PitayaStandardBehavior() : base() { }

        public PitayaStandardBehavior(CoderSimulatorDevice device) : base(device) { }

        #endregion

        #region IDatacarrierBehavior
        /// <summary>
        /// Blocks for up to timeout milliseconds waiting for a ticket, and waits indefinitely for
        /// -1. On timeout it reports NoTicket through exc. This behavior does not count read
        /// cycles.
        /// </summary>
        public override void HandleReadDataCarrier(DataCarrierReadParams readParams, int timeout, out DataCarrier dataCarrier, out int waitTime, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleReadDataCarrier() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            exc = null;
            dataCarrier = null;
            waitTime = 0;

            if (_ticketInserted.WaitOne(timeout))
            {
                dataCarrier = CoderSimulator.CreateDataCarrierFromRandomOrFixedTemplate(readParams);
            }
            else
            {
                exc = new DeviceException(DeviceErrorCode.NoTicket);
            }

            Trace.Trace.Write(@"PitayaStandardBehavior.HandleReadDataCarrier() finished", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
        }
        #endregion

        public override void HandleFeedTicket(TicketPosition feedPosition, int timeout, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleFeedTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            ticketPosition = TicketPosition.Unknown;
            exc = null;

            // An internal feed succeeds only if the device already reports the ticket as internal;
            // in that case it signals the event.
            if (feedPosition == TicketPosition.Internal)
            {
                if (CoderSimulator.Current == TicketPosition.Internal)
                {
                    ticketPosition = TicketPosition.Internal;
                    _ticketInserted.Set();
                }
                else
                {
                    exc = new DeviceException(DeviceErrorCode.NoTicket);
                }
            }
            else if ((feedPosition == TicketPosition.Leporello1) || (feedPosition == TicketPosition.Leporello2) || (feedPosition == TicketPosition.Tray1) || (feedPosition == TicketPosition.Tray2) || (feedPosition == TicketPosition.Tray3))
            {
                // Feeding from a stock (leporello or tray) always succeeds after a simulated 500
                // ms delay and marks a ticket as inside.
                System.Threading.Thread.Sleep(500);
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else if (_ticketInserted.WaitOne(timeout))
            {
                // Any other position, such as Manual or Front, waits for the inserted signal.
                // Because the event is already set when the wait succeeds, it is not set again.
                System.Threading.Thread.Sleep(500);
                ticketPosition = TicketPosition.Internal;
            }
            else
            {
                // The wait timed out, so NoTicket is reported and the position stays Unknown.
                exc = new DeviceException(DeviceErrorCode.NoTicket);
            }

            Trace.Trace.Write(@"PitayaStandardBehavior.HandleFeedTicket() finished", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
        }

        public override void HandleOnTicketInserted(TicketPosition ticketPosition)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleOnTicketInserted() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            // Only manual or external insertion signals a ticket; insertion reported at any other
            // position is ignored.
            if (ticketPosition == TicketPosition.Manual || ticketPosition == TicketPosition.External)
            {
                _ticketInserted.Set();
            }
        }

        public override void HandleOnTicketRemoved(TicketPosition ticketPosition)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleOnTicketRemoved() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            // Removal at the front clears the device's position after 500 ms but leaves the event
            // untouched. Only a transport or eject away from internal resets it.
            if (ticketPosition == TicketPosition.Front || ticketPosition == TicketPosition.FrontTray)
            {
                System.Threading.Thread.Sleep(500);
                CoderSimulator.Current = TicketPosition.Unknown;
            }
        }

        public override void HandleTransportTicket(TicketPosition source, TicketPosition destination, TransportOptions options, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleTransportTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            ticketPosition = TicketPosition.Unknown;
            exc = null;

            // An internal destination signals a ticket. Any other destination is echoed back as
            // the position and clears the signal, so later reads wait again.
            if (destination == TicketPosition.Internal)
            {
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else
            {
                ticketPosition = destination;
                _ticketInserted.Reset();
            }
        }

        public override void HandleEjectTicket(TicketPosition destination, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleEjectTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            ticketPosition = TicketPosition.Unknown;
            exc = null;

            // Follows the same rule as transport: ejecting to internal signals, and every other
            // destination clears.
            if (destination == TicketPosition.Internal)
            {
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else
            {
                ticketPosition = destination;
                _ticketInserted.Reset();
            }
        }

        /// <summary>
        /// Both production-start handlers reset the counter, the event and the device's ticket
        /// state, while the finalize and end handlers do nothing.
        /// </summary>
        public override void HandleInitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleInitializeTicketProduction() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            Reset();
        }

        public override void HandleFinalizeTicketProduction()
        {
        }

        public override void HandleInitProduction(params ProductionParamsBase[] prodParamsList)
        {
            Reset();
        }

        public override void HandleEndProduction()
        {
        }

        /// <summary>
        /// Requires CoderSimulator to be set, because after the base counter it clears the device's
        /// position and both recent data carriers.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            InitialDataCarrier = null;
            // Clearing the event makes the next read, or feed from a non-stock position, wait for
            // a fresh ticket.
            _ticketInserted.Reset();
            CoderSimulator.Current = TicketPosition.Unknown;
            CoderSimulator.RecentlyReadDataCarrier = null;
            CoderSimulator.RecentlyWrittenDataCarrier = null;
        }

        /// <summary>
        /// Gives the same text as the base ToString, such as "cycle-done=0" right after Reset.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(@"cycle-done=");
            builder.Append(ReadCyclesDone.ToString());

            return builder.ToString();
        }
    }

    /// <summary>
    /// Works like the standard Pitaya behavior, except that a read reuses the device's recently
    /// read carrier while the ticket stays inside, and stricter feed and transport rules apply. The
    /// production-start handlers are not overridden, so Reset runs only when called directly.
    /// </summary>
    public class PitayaReloadDataCarrierBehavior : CoderSimulatorBehavior
    {
        public DataCarrier InitialDataCarrier { get; set; }
        private System.Threading.ManualResetEvent _ticketInserted = new System.Threading.ManualResetEvent(false);

        #region Constructors

        private PitayaReloadDataCarrierBehavior()
            : base()
        {
        }

        public PitayaReloadDataCarrierBehavior(CoderSimulatorDevice device)
            : base(device)
        {
        }

        #endregion

        #region IDatacarrierBehavior

        public override void HandleReadDataCarrier(DataCarrierReadParams readParams, int timeout, out DataCarrier dataCarrier, out int waitTime, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaReloadBehavior.HandleReadDataCarrier() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            exc = null;
            dataCarrier = null;
            waitTime = 0;
            // Counted for every read, including reads that time out.
            ReadCyclesDone++;

            if (_ticketInserted.WaitOne(timeout))
            {
                // Returns the device's stored recently read carrier as the same instance; a
                // carrier is generated only when none is stored. This class only ever clears that
                // value, never sets it.
                if (CoderSimulator.RecentlyReadDataCarrier != null)
                {
                    dataCarrier = CoderSimulator.RecentlyReadDataCarrier;
                }
                else
                {
                    dataCarrier = CoderSimulator.CreateDataCarrierFromRandomOrFixedTemplate(readParams);
                }
            }
            else
            {
                // Reports NoTicket once the wait times out.
                exc = new DeviceException(DeviceErrorCode.NoTicket);
            }

            Trace.Trace.Write(@"PitayaReloadBehavior.HandleReadDataCarrier() finished", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
        }

        #endregion

        public override void HandleFeedTicket(TicketPosition feedPosition, int timeout, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleFeedTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            ticketPosition = TicketPosition.Unknown;
            exc = null;

            // Internal and stock feeds follow the same rules as in the standard Pitaya behavior.
            if (feedPosition == TicketPosition.Internal)
            {
                if (CoderSimulator.Current == TicketPosition.Internal)
                {
                    ticketPosition = TicketPosition.Internal;
                    _ticketInserted.Set();
                }
                else
                {
                    exc = new DeviceException(DeviceErrorCode.NoTicket);
                }
            }
            else if ((feedPosition == TicketPosition.Leporello1) || (feedPosition == TicketPosition.Leporello2) || (feedPosition == TicketPosition.Tray1) || (feedPosition == TicketPosition.Tray2) || (feedPosition == TicketPosition.Tray3))
            {
                System.Threading.Thread.Sleep(500);
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else if ((feedPosition == TicketPosition.Manual) || (feedPosition == TicketPosition.Front) || (feedPosition == TicketPosition.External))
            {
                // Normally the Ticket must be at front position
                if (_ticketInserted.WaitOne(timeout))
                {
                    // The 500 ms delay starts only after the signal arrives, so this call can take
                    // up to timeout plus 500 ms.
                    System.Threading.Thread.Sleep(500);
                    ticketPosition = TicketPosition.Internal;
                }
                else
                {
                    exc = new DeviceException(DeviceErrorCode.NoTicket);
                }
            }
            else if (feedPosition == TicketPosition.FrontTray)
            {
                // Feeding from the front tray is rejected with TicketFeedError, the same as every
                // position not listed above.
                exc = new DeviceException(DeviceErrorCode.TicketFeedError);
            }
            else
            {
                exc = new DeviceException(DeviceErrorCode.TicketFeedError);
            }

            Trace.Trace.Write(@"PitayaStandardBehavior.HandleFeedTicket() finished", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
        }

        public override void HandleOnTicketInserted(TicketPosition ticketPosition)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleOnTicketInserted() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            if (ticketPosition == TicketPosition.Manual || ticketPosition == TicketPosition.External)
            {
                _ticketInserted.Set();
            }
        }

        public override void HandleOnTicketRemoved(TicketPosition ticketPosition)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleOnTicketRemoved() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");
            if (ticketPosition == TicketPosition.Front || ticketPosition == TicketPosition.FrontTray)
            {
                System.Threading.Thread.Sleep(500);
                CoderSimulator.Current = TicketPosition.Unknown;
            }
        }

        public override void HandleTransportTicket(TicketPosition source, TicketPosition destination, TransportOptions options, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleTransportTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            ticketPosition = TicketPosition.Unknown;
            exc = null;

            if (destination == TicketPosition.Internal)
            {
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else if ((destination == TicketPosition.Front) || (destination == TicketPosition.FrontTray))
            {
                // Moving to the front hands the ticket out: the signal is cleared and the stored
                // carrier dropped, so the next ticket reads a newly generated carrier.
                ticketPosition = destination;
                _ticketInserted.Reset();
                CoderSimulator.RecentlyReadDataCarrier = null;
            }
            else if ((destination == TicketPosition.Leporello1) || (destination == TicketPosition.Leporello2) || (destination == TicketPosition.Tray1) || (destination == TicketPosition.Tray2) || (destination == TicketPosition.Tray3))
            {
                // Stock destinations are rejected; the position stays Unknown and neither the
                // event nor the stored carrier changes.
                exc = new DeviceException(DeviceErrorCode.TicketTransportError);
            }
            else
            {
                // Any other destination clears the signal but keeps the stored carrier, so a
                // ticket later moved back inside reads the same data.
                ticketPosition = destination;
                _ticketInserted.Reset();
            }
        }

        public override void HandleEjectTicket(TicketPosition destination, out TicketPosition ticketPosition, out Exception exc)
        {
            Trace.Trace.Write(@"PitayaStandardBehavior.HandleEjectTicket() entered", System.Diagnostics.TraceLevel.Info, TraceGroup, "CDL");

            ticketPosition = TicketPosition.Unknown;
            exc = null;

            // Unlike transport, eject drops the stored carrier for every non-internal, non-stock
            // destination, not only the front ones.
            if (destination == TicketPosition.Internal)
            {
                ticketPosition = TicketPosition.Internal;
                _ticketInserted.Set();
            }
            else if ((destination == TicketPosition.Leporello1) || (destination == TicketPosition.Leporello2) || (destination == TicketPosition.Tray1) || (destination == TicketPosition.Tray2) || (destination == TicketPosition.Tray3))
            {
                exc = new DeviceException(DeviceErrorCode.TicketTransportError);
            }
            else
            {
                ticketPosition = destination;
                _ticketInserted.Reset();
                CoderSimulator.RecentlyReadDataCarrier = null;
            }
        }

        /// <summary>
        /// Performs the same clean-up as the standard behavior and likewise needs CoderSimulator to
        /// be set.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            InitialDataCarrier = null;
            _ticketInserted.Reset();
            CoderSimulator.Current = TicketPosition.Unknown;
            CoderSimulator.RecentlyReadDataCarrier = null;
            CoderSimulator.RecentlyWrittenDataCarrier = null;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();

            builder.Append(@"cycle-done=");
            builder.Append(ReadCyclesDone.ToString());

            return builder.ToString();
        }
    }
}
