/*
 * Tracks one ticket write so it can be committed or undone. The first assigned data carrier is
 * kept as a cloned snapshot, and the latest written one as another clone. Commit runs each
 * registered strategy's commit and collects the non-null measurements. Rollback first restores the
 * initial carrier through the ticket producer, then runs each strategy's rollback. A failed
 * carrier restore is logged and kept out of the way, so the strategy rollbacks still run. The
 * class also carries a retry count and optional emergency-layer info for callers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.TicketProduction;

public class TicketProcessingTransaction
{
    /// <summary>
    /// Used only to restore the initial carrier during rollback; the public constructor sets it,
    /// while the protected constructor leaves it unset.
    /// </summary>
    private TicketProducer? _ticketProducer;
    /// <summary>
    /// Snapshot of the carrier before writing; it is cleared after a successful restore, so one
    /// snapshot is restored at most once.
    /// </summary>
    private DataCarrier? _dcInitial;
    private DataCarrier? _dcWritten;

    protected List<ICommitRollbackStrategy>? _commitRollbackActivities;
    protected EmergencyLayerInfoBase? _emergencyLayerInfoBase;
    /// <summary>
    /// Starts at 1 and is read or changed here only through RetryCount.
    /// </summary>
    private int _retryCount = 1;

    protected TicketProcessingTransaction()
    {
    }

    public TicketProcessingTransaction(TicketProducer ticketProducer)
    {
        if (ticketProducer == null)
        {
            throw new ArgumentNullException(nameof(ticketProducer));
        }

        _ticketProducer = ticketProducer;
    }

    public virtual void AssignInitialDataCarrier(DataCarrier dcInitial)
    {
        if (dcInitial == null)
        {
            throw new ArgumentNullException(nameof(dcInitial));
        }
        Trace.Write("TicketProcessingTransaction.AssignInitialDataCarrier() entered", TraceLevel.Verbose, "TP", "OSS");

        // Only the first call keeps a snapshot; later calls are ignored until a restore clears
        // _dcInitial, so rollback returns to the state before the first assignment.
        if (_dcInitial == null)
        {
            //Initial Ticket Object of Rollback mechanism
            _dcInitial = dcInitial.Clone();
        }

        Trace.Write("TicketProcessingTransaction.AssignInitialDataCarrier() finished", TraceLevel.Verbose, "TP", "OSS");
    }

    public virtual void AssignWrittenDataCarrier(DataCarrier dcWritten)
    {
        if (dcWritten == null)
        {
            throw new ArgumentNullException(nameof(dcWritten));
        }
        Trace.Write("TicketProcessingTransaction.AssignWrittenDataCarrier() entered", TraceLevel.Verbose, "TP", "OSS");

        // Unlike the initial snapshot, each call replaces this one, so it always reflects the
        // latest call.
        _dcWritten = dcWritten.Clone();

        Trace.Write("TicketProcessingTransaction.AssignWrittenDataCarrier() finished", TraceLevel.Verbose, "TP", "OSS");
    }

    public virtual List<ServerCallMeasurement> Commit()
    {
        Trace.Write("TicketProcessingTransaction.Commit() entered", TraceLevel.Verbose, "TP", "OSS");

        List<ServerCallMeasurement> retVal = new();

        if (_commitRollbackActivities != null)
        {
            // Strategies run in the order they were added; an exception from one leaves the loop
            // and propagates, so later strategies are not committed.
            foreach (var commitRollbackActivitiy in _commitRollbackActivities)
            {
                ServerCallMeasurement measurement = commitRollbackActivitiy.ExecuteCommit();

                if (measurement != null)
                {
                    retVal.Add(measurement);
                }
            }
        }
        Trace.Write("TicketProcessingTransaction.Commit() finished", TraceLevel.Verbose, "TP", "OSS");

        return retVal;
    }

    public virtual void Rollback(Exception cause)
    {
        Trace.Write("TicketProcessingTransaction.Rollback() entered", TraceLevel.Verbose, "TP", "OSS");

        // The carrier is restored before the strategies roll back; the returned result is
        // discarded here, and restore errors are caught inside, so they do not stop the loop
        // below.
        RestoreDataCarrierToInitialState(cause);

        if (_commitRollbackActivities != null)
        {
            foreach (var commitRollbackActivitiy in _commitRollbackActivities)
            {
                // An exception thrown here propagates and skips the remaining strategies.
                commitRollbackActivitiy.ExecuteRollback(cause);
            }
        }
        Trace.Write("TicketProcessingTransaction.Rollback() finished", TraceLevel.Verbose, "TP", "OSS");
    }

    protected TicketProcessingResult RestoreDataCarrierToInitialState(Exception? cause)
    {
        Trace.Write("TicketProcessingTransaction.RestoreDataCarrierToInitialState() entered", TraceLevel.Verbose, "TP", "OSS");

        TicketProcessingResult retVal = new TicketProcessingResult();

        // If intended to restore DataCarrier to initial state: Ignore any DataCarrier specific problems
        try
        {
            // Restore previous ticket if intended and allowed
            if (_dcInitial != null && TicketProducerBase.DataCarrierIsRestoreable(_dcInitial))
            {
                // On success the producer's result replaces the default result created above.
                retVal = _ticketProducer!.RestoreDataCarrier2(_dcInitial);
                // Clearing the snapshot stops a second Rollback from restoring again, and lets the
                // next AssignInitialDataCarrier take a fresh snapshot.
                _dcInitial = null;

                Trace.Write("TicketProcessingTransaction.RestoreDataCarrierToInitialState() success - result is " + retVal.DialogResult.ToString(), TraceLevel.Info, "TP", "OSS");
            }
        }
        catch (Exception ex)
        {
            // do not let the rollback failure hide the original problem that caused the rollback
            Trace.Write("TicketProcessingTransaction.RestoreDataCarrierToInitialState() - Error data carrier rollback: " + ex.Message, TraceLevel.Warning, "TP", "OSS");
            // The error is stored on the result instead of being thrown, so the caller's original
            // cause stays the one that surfaces.
            retVal.Exception = ex;
        }

        Trace.Write("TicketProcessingTransaction.RestoreDataCarrierToInitialState() finished - result is " + retVal.DialogResult.ToString(), TraceLevel.Verbose, "TP", "OSS");
        return retVal;
    }

    public DataCarrier? InitialDataCarrier
    {
        get
        {
            return _dcInitial;
        }
    }

    public DataCarrier? WrittenDataCarrier
    {
        get
        {
            return _dcWritten;
        }
    }

    public int RetryCount
    {
        get
        {
            return _retryCount;
        }
        set
        {
            _retryCount = value;
        }
    }

    public virtual void ApplyCommitRollbackActivity(ICommitRollbackStrategy commitRollbackAction)
    {
        if (commitRollbackAction == null)
        {
            throw new ArgumentNullException(nameof(commitRollbackAction));
        }

        if (_commitRollbackActivities == null)
        {
            _commitRollbackActivities = new List<ICommitRollbackStrategy>();
        }

        // Duplicates, judged by the strategy's equality, are ignored, so each strategy commits or
        // rolls back once per pass.
        if (!_commitRollbackActivities.Contains(commitRollbackAction))
        {
            _commitRollbackActivities.Add(commitRollbackAction);
        }
    }

    public virtual List<ICommitRollbackStrategy>? CommitRollbackActivities
    {
        get
        {
            return _commitRollbackActivities;
        }
    }

    public bool SuppressCodingErrorForEmergencyModeLayer { get; set; }

    public virtual void ApplyEmergencyLayerInfoBase(EmergencyLayerInfoBase emergencyLayerInfoBase)
    {
        if (emergencyLayerInfoBase == null)
        {
            throw new ArgumentNullException(nameof(emergencyLayerInfoBase));
        }

        _emergencyLayerInfoBase = emergencyLayerInfoBase;
    }

    public virtual EmergencyLayerInfoBase? EmergencyLayerInfoBase
    {
        get
        {
            return _emergencyLayerInfoBase;
        }
    }

    /// <summary>
    /// After this call the EmergencyLayerInfoBase getter returns null until
    /// ApplyEmergencyLayerInfoBase is called again.
    /// </summary>
    public virtual void RemoveEmergencyLayerInfo()
    {
        _emergencyLayerInfoBase = null;
    }
}
