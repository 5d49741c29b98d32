/*
 * Collects distinct async operations, starts them all at once, and then polls every 250 ms until
 * each one reports completion or the timeout passes. Any operation still running at that point is
 * ended by calling EndOperation. Adding, removing and counting take a lock on the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices;

public class MultipleAsyncOperationExecutioner
{
	private const int TRY_AGAIN_TIME = 250;

	/// <summary>
	/// Returns the live list itself, not a copy, so callers see later additions and removals.
	/// </summary>
	public ICollection AsyncOperations =>
		_operations;

    private List<AsyncOperation> _operations = new();

	public MultipleAsyncOperationExecutioner()
	{
	}

	public void AddAsyncOperation(AsyncOperation asyncOper)
	{
		lock (_operations)
		{
			if (!_operations.Contains(asyncOper))
			{
				_operations.Add(asyncOper);
			}
		}
	}

	public void RemoveAsyncOperation(AsyncOperation asyncOper)
	{
		lock (_operations)
		{
			if (_operations.Contains(asyncOper))
			{
				_operations.Remove(asyncOper);
			}
		}
	}

	/// <summary>
	/// The timeout is in milliseconds and is checked only after each 250 ms sleep, so the wait can
	/// overrun it; with timeout 1000 the last check may come at about 1250 ms.
	/// </summary>
	public void ExecuteAndWaitAll(int timeout)
	{
		Trace.Write("MultipleAsyncOperationExecutioner.ExecuteAndWaitAll() entered", TraceLevel.Verbose, "Device", "CDL");

		DateTime startTime = DateTime.Now;

		// start all instantiated operations
		foreach (AsyncOperation asyncOper in _operations)
		{
			asyncOper.BeginOperation();
		}

		// wait for the result or timeout
		while (!IsCompleted() && !IsTimeElapsed(startTime, timeout))
		{
			Thread.Sleep(TRY_AGAIN_TIME);
		}

		// was the latest async call unsuccessful?
		if (!IsCompleted())
		{
			// manually end all uncompleted operations
			foreach (AsyncOperation asyncOper in _operations)
			{
				if (!asyncOper.IsCompleted)
				{
					Trace.Write("MultipleCheckpointDeactivator.ExecuteAndWaitAll(): uncompleted async operations detected!!", TraceLevel.Info, "Device", "CDL");
					asyncOper.EndOperation();
				}
			}
		}

		TimeSpan duration = (DateTime.Now - startTime);
		Trace.Write("MultipleAsyncOperationExecutioner.ExecuteAndWaitAll() takes " + duration.TotalMilliseconds.ToString() + " milliseconds", TraceLevel.Info, "Device", "CDL");
	}

	public bool IsCompleted() =>
		CountStillActiveOperations() == 0;

	/// <summary>
	/// Counts still active operations.
	/// </summary>
	/// <returns>posive number of still active operations, zero if all operations completed.</returns>
	public int CountStillActiveOperations()
	{
		lock (_operations)
		{
			int nbrStillRunning = 0;
			foreach (AsyncOperation asyncOper in _operations)
			{
				if (!asyncOper.IsCompleted)
				{
					nbrStillRunning++;
				}
			}

			return nbrStillRunning;
		}
	}

	private static bool IsTimeElapsed(DateTime start, int timeout)
	{
		TimeSpan elapsed = DateTime.Now - start;
		// Returns true only once strictly more than timeout milliseconds have passed; a zero or
		// negative elapsed time, as after the clock is set back, counts as not elapsed.
		return (elapsed.TotalMilliseconds > 0 && elapsed.TotalMilliseconds > timeout);
	}
}
