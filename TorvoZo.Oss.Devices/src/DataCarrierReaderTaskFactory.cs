using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using TorvoZo.Communications;
using Trace = TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// The <see cref="DataCarrierReaderTaskFactory"/> class provides methods for creating
	/// tasks encapsulating complete device API calls
	/// </summary>
	internal static class DataCarrierReaderTaskFactory
	{
		/// <summary>
		/// This method creates a task executing the complete data carrier reader's continuous
		/// read ticket APIs
		/// </summary>
		/// <param name="cancelToken">Cancellation token the task will wait for while waiting for cancellation
		/// requests (stopping of task execution)</param>
		/// <param name="device">Device instance implementing the <see cref="IDataCarrierReader"/> interface the
		/// execution will be performed with</param>
		/// <param name="feedParams">Ticket feed performance parmaeters used while reading a data carrier</param>
		/// <param name="readParams">Read performance parameters used while reading a data carrier</param>
		/// <param name="readTaskFinishedEvent">Event which will be signaled after the task execution
		/// including task object clean up</param>
		/// <param name="traceGroup">Trace group to be used in all trace output writteout in the task</param>
		/// <param name="dataCarrierReadCallback">Callback to be invoked after data carrier(s) has(ve) been
		/// read</param>
		/// <param name="invokeSynchronous">Specifies whether to invoke the callback <paramref name="dataCarrierReadCallback"/>
		/// synchronous in the same task execution thread or asynchronous using a separate task</param>
		/// <returns>Task object which can be used to control the task execution (wait for completion, cancellation)</returns>
		/// <exception cref="ArgumentNullException">
		///		If <paramref name="device"/> is null<br/>
		///		If <paramref name="feedParams"/> is null<br/>
		///		If <paramref name="readParams"/> is null
		/// </exception>
		/// <exception cref="InvalidOperationException">
		///		If the <paramref name="device"/> given does not implement the 
		///		<see cref="IDataCarrierReader"/> interface
		/// </exception>
		internal static Task<DataCarrier> CreateContinuousReadTicketTask(CancellationToken cancelToken,
				Device device, TicketFeedParams feedParams, DataCarrierReadParams readParams,
				ManualResetEvent readTaskFinishedEvent, string traceGroup, Action<DataCarrierReadEventArgs> dataCarrierReadCallback,
				bool invokeSynchronous = true)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device");
			}
			if (feedParams == null)
			{
				throw new ArgumentNullException("feedParams");
			}
			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}

			Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask() entered",
				TraceLevel.Verbose, traceGroup, "CDL");
			if (device as IDataCarrierReader == null)
			{
				throw new InvalidOperationException("device is not a data carrier reader!");
			}

			// The task is created but not started, so the caller must start it. If the token is
			// already cancelled when the task is started, the body never runs, so Busy, BeginRead
			// and EndRead are skipped. The continuation still cleans up and signals.
			Task<DataCarrier> task = new Task<DataCarrier>(
				() =>
				{
					Trace.Trace.Write("DataCarrierReaderTaskFactory.ContinuousReadTicketTask() - worker task entered ...",
						TraceLevel.Verbose, traceGroup, "CDL");

					Exception cancelException = null;
					// An empty carrier is the starting point for comparison, so the first ticket
					// read always differs from it and is reported.
					DataCarrier dataCarrierLastRead = new DataCarrier();

					device.SetDeviceBusyState(DeviceBusyState.Busy);

					#region Pre execution

					object state = null;
					// Raises BeginRead and, on readers with the async extension, starts the read.
					// The returned state must be passed to every Main and Post call that follows.
					try
					{
						ReadDataCarrierPreFunc(device, feedParams, readParams, out state);
					}
					catch (Exception ex)
					{
						cancelException = ex;
					}

					#endregion

					while (cancelException == null)
					{
						try
						{
							if (cancelToken.IsCancellationRequested)
							{
								throw new TaskCanceledException();
							}

							#region Main execution

							DataCarrier dataCarrierRead = ReadDataCarrierMainFunc(device, feedParams, readParams, state, 777);

							if (cancelToken.IsCancellationRequested)
							{
								throw new TaskCanceledException();
							}

							#endregion

							#region Post execution

							if (dataCarrierRead != null)
							{
								// Every successful read is closed with EndRead here and reopened
								// with BeginRead below. This keeps Begin/End notifications and
								// async Begin/End calls strictly paired across iterations.
								ReadDataCarrierPostFunc(device, feedParams, readParams, state);

								#region Compare last read data carrier identification with last data carrier identification read

								// A ticket that stays on the reader keeps returning the same
								// identification. It is reported only once, and then polled again
								// after a short pause until a different ticket is presented.
								if (dataCarrierRead.Identification != dataCarrierLastRead.Identification)
								{
									#region Continue with next read loop - invoke callback

									InvokeCallbackFunc(dataCarrierReadCallback, invokeSynchronous,
										device, dataCarrierRead, null, traceGroup);

									dataCarrierLastRead = dataCarrierRead;

									Thread.Sleep(750);

									#endregion
								}
								else
								{
									#region Retrigger in case data carrier has not been taken yet

									Thread.Sleep(300);

									#endregion
								}

								#endregion

								#region Pre execution

								ReadDataCarrierPreFunc(device, feedParams, readParams, out state);

								#endregion
							}

							#endregion
						}
						#region Decide whether to retry or error handling

						catch (TaskCanceledException ex)
						{
							// Cancellation ends the loop without faulting. The task then completes
							// with an empty carrier.
							cancelException = ex;
							break;
						}
						catch (CommunicationException)
						{
							// Communication failures are treated as transient and the read is
							// retried after a pause.
							Thread.Sleep(250);
							continue;
						}
						catch (DeviceException ex)
						{
							// No ticket present is the normal idle case for continuous reading and
							// is polled again quickly.
							if (ex.IsNoTicketError())
							{
								Thread.Sleep(55);
								continue;
							}
							// Unlike the single read, data carrier and device errors do not stop
							// continuous reading. Both are retried.
							if (ex.IsDataCarrierRelatedError())
							{
								Thread.Sleep(55);
								continue;
							}
							if (ex.IsDeviceRelatedError())
							{
								Thread.Sleep(250);
								continue;
							}
							if (ex.IsCommunicationRelatedError())
							{
								Thread.Sleep(350);
								continue;
							}
						}
						catch (Exception ex)
						{
							// Any exception not handled above ends the loop. It is rethrown only
							// after cleanup, so the task faults and the continuation sees it.
							cancelException = ex;
							break;
						}

						#endregion
					}

					Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask() - worker task finished",
						TraceLevel.Verbose, traceGroup, "CDL");

					#region Post execution

					// Closes the BeginRead still open from the last Pre call. This runs whether
					// the loop ended by cancellation or by error.
					ReadDataCarrierPostFunc(device, feedParams, readParams, state);

					#endregion

					// Idle is set before the error is rethrown, so a faulted task never leaves the
					// device marked busy.
					device.SetDeviceBusyState(DeviceBusyState.Idle);

					if (cancelException != null)
					{
						if (cancelException is TaskCanceledException)
						{
							Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask() - worker task was cancelled",
							TraceLevel.Verbose, traceGroup, "CDL");
						}
						else
						{
							// cancelException refers to error, log and throw it to handle it at worker continuation
							Trace.Trace.WriteException("DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask() - worker task finished with error",
								cancelException, traceGroup, "CDL");
							throw cancelException;
						}
					}

					// Tickets are delivered only through the callback. The task result is always
					// an empty carrier.
					return new DataCarrier();
				}, cancelToken);

			// The continuation runs for every outcome: completed, cancelled or faulted. It
			// disposes the task objects before setting the event, so anyone waiting on the event
			// sees cleanup already done.
			task.ContinueWith(
				(antecedent) =>
				{
					Trace.Trace.Write("DataCarrierReaderTaskFactory.ContinuousReadTicketTask() - worker continuation task entered ...",
						TraceLevel.Verbose, traceGroup, "CDL");

					#region Clean up task and finish

					device.DisposeTaskAndCancelTokenSource(traceGroup);
					readTaskFinishedEvent.Set();

					#endregion

					Trace.Trace.Write("DataCarrierReaderTaskFactory.ContinuousReadTicketTask() - worker continuation task finished",
						TraceLevel.Verbose, traceGroup, "CDL");
				});
			Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateContinuousReadTicketTask() finished",
				TraceLevel.Verbose, traceGroup, "CDL");

			return task;
		}

		/// <summary>
		/// This method creates a task executing the complete data carrier reader's single
		/// read ticket APIs
		/// </summary>
		/// <param name="cancelToken">Cancellation token the task will wait for while waiting for cancellation
		/// requests (stopping of task execution)</param>
		/// <param name="device">Device instance implementing the <see cref="IDataCarrierReader"/> interface the
		/// execution will be performed with</param>
		/// <param name="feedParams">Ticket feed performance parmaeters used while reading a data carrier</param>
		/// <param name="readParams">Read performance parameters used while reading a data carrier</param>
		/// <param name="readTaskFinishedEvent">Event which will be signaled after the task execution
		/// including task object clean up</param>
		/// <param name="traceGroup">Trace group to be used in all trace output writteout in the task</param>
		/// <param name="finishedCallback">Callback to be invoked after the task has finished execution</param>
		/// <param name="invokeSynchronous">Specifies whether to invoke the callback <paramref name="finishedCallback"/>
		/// synchronous in the same task execution thread or asynchronous using a separate task</param>
		/// <returns>Task object which can be used to control the task execution (wait for completion, cancellation)</returns>
		/// <exception cref="ArgumentNullException">
		///		If <paramref name="device"/> is null<br/>
		///		If <paramref name="feedParams"/> is null<br/>
		///		If <paramref name="readParams"/> is null
		///		If <paramref name="traceGroup"/> is null or empty
		/// </exception>
		/// <exception cref="InvalidOperationException">
		///		If the <paramref name="device"/> given does not implement the 
		///		<see cref="IDataCarrierReader"/> interface
		/// </exception>
		internal static Task<DataCarrier> CreateSingleReadTicketTask(CancellationToken cancelToken,
				Device device, TicketFeedParams feedParams, DataCarrierReadParams readParams,
				ManualResetEvent readTaskFinishedEvent, string traceGroup,
				Action<DataCarrierReadEventArgs> finishedCallback, bool invokeSynchronous = true)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device");
			}
			if (feedParams == null)
			{
				throw new ArgumentNullException("feedParams");
			}
			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}
			// Only the single read checks traceGroup. The continuous read accepts a null or empty
			// trace group.
			if (String.IsNullOrEmpty(traceGroup))
			{
				throw new ArgumentNullException("traceGroup");
			}

			Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() entered",
				TraceLevel.Verbose, traceGroup, "CDL");
			if (device as IDataCarrierReader == null)
			{
				throw new InvalidOperationException("device is not a data carrier reader!");
			}

			Task<DataCarrier> task = new Task<DataCarrier>(
				() =>
				{
					Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() - worker task entered ...",
						TraceLevel.Verbose, traceGroup, "CDL");

					// Stays null unless a read succeeded. The callback or caller may receive null
					// together with an error.
					DataCarrier result = null;
					Exception error = null;

					device.SetDeviceBusyState(DeviceBusyState.Busy);

					#region Pre execution

					object state = null;
					try
					{
						ReadDataCarrierPreFunc(device, feedParams, readParams, out state);
					}
					catch (Exception ex)
					{
						error = ex;
					}

					#endregion

					while (error == null)
					{
						try
						{
							if (cancelToken.IsCancellationRequested)
							{
								throw new TaskCanceledException();
							}
							
							#region Main execution

							result = ReadDataCarrierMainFunc(device, feedParams, readParams, state, 777);

							if (cancelToken.IsCancellationRequested)
							{
								throw new TaskCanceledException();
							}

							#endregion
						}
						catch (TaskCanceledException ex)
						{
							// Cancellation falls through to the break below and ends the loop with
							// the cancel exception as the error.
							error = ex;
						}
						#region Decide whether to retry or error handling

						catch (CommunicationException)
						{
							// Transient communication failures are retried until a read succeeds,
							// an error stops the loop, or cancellation is requested.
							Thread.Sleep(350);
							continue;
						}
						catch (DeviceException ex)
						{
							if (ex.IsNoTicketError())
							{
								Thread.Sleep(55);
								continue;
							}
							// In single mode, data carrier and device errors end the read and are
							// reported instead of retried.
							if (ex.IsDataCarrierRelatedError())
							{
								error = ex;
								break;
							}
							if (ex.IsDeviceRelatedError())
							{
								error = ex;
								break;
							}
							if (ex.IsCommunicationRelatedError())
							{
								Thread.Sleep(350);
								continue;
							}
							// A device error matching none of the categories above is retried at
							// once, without a pause.
							continue;
						}
						catch (Exception ex)
						{
							error = ex;
						}

						break;

						#endregion
					}

					Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() - worker task finished",
						TraceLevel.Verbose, traceGroup, "CDL");

					#region Post execution

					ReadDataCarrierPostFunc(device, feedParams, readParams, state);

					#endregion

					device.SetDeviceBusyState(DeviceBusyState.Idle);

					// When a callback is given, any error is handed to it in the event args and
					// the task itself completes normally with the result.
					if (finishedCallback != null)
					{
						InvokeCallbackFunc(finishedCallback, invokeSynchronous,
							device, result, error, traceGroup);
					}

					// Without a callback, the error is rethrown so the task ends cancelled or
					// faulted and the caller sees it.
					if (finishedCallback == null && error != null)
					{
						if (error is TaskCanceledException)
						{
							Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() - worker task was cancelled",
								TraceLevel.Verbose, traceGroup, "CDL");
						}
						else
						{
							// error refers to error, log and throw it to handle it at worker continuation
							Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() - worker task finished with error: " + error.Message,
								TraceLevel.Verbose, traceGroup, "CDL");
						}

						throw error;
					}

					if (result != null)
					{
						Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() - worker task finished: " + result.Xml,
							TraceLevel.Verbose, traceGroup, "CDL");
					}

					return result;
				}, cancelToken);

			task.ContinueWith(
				(antecedent) =>
				{
					Trace.Trace.Write("DataCarrierReaderTaskFactory.ReadTicketTask() - worker continuation task entered ...",
						TraceLevel.Verbose, traceGroup, "CDL");

					#region Clean up task and finish

					device.DisposeTaskAndCancelTokenSource(traceGroup);
					readTaskFinishedEvent.Set();

					#endregion

					Trace.Trace.Write("DataCarrierReaderTaskFactory.ReadTicketTask() - worker continuation task finished",
						TraceLevel.Verbose, traceGroup, "CDL");
				});

			Trace.Trace.Write("DataCarrierReaderTaskFactory.CreateSingleReadTicketTask() finished",
				TraceLevel.Verbose, traceGroup, "CDL");

			return task;
		}

		#region Private and protected functions

		private static void ReadDataCarrierPreFunc(Device device, TicketFeedParams feedParams,
			DataCarrierReadParams readParams, out object state)
		{
			// State stays null for readers without the async extension. Main and Post then use
			// only the synchronous interface.
			state = null;

			ReadDataCarrierNotificationEventArgs readNotification = new ReadDataCarrierNotificationEventArgs(
				device, ReadDataCarrierNotificationEventArgs.ReadDataCarrierState.BeginRead);
			device.RaiseNotifySent(readNotification);

			// The async extension is optional. Readers that lack it are read in a single
			// synchronous call in Main.
			IDataCarrierReaderAsyncExtension readerAsync = device as IDataCarrierReaderAsyncExtension;
			if (readerAsync != null)
			{
				readerAsync.BeginReadDataCarrierAsync(feedParams, readParams, out state);
			}
		}

		private static DataCarrier ReadDataCarrierMainFunc(Device device, TicketFeedParams feedParams,
			DataCarrierReadParams readParams, object state, int timeout)
		{
			DataCarrierReadResult result = new DataCarrierReadResult();

			IDataCarrierReader reader = device as IDataCarrierReader;
			IDataCarrierReaderAsyncExtension readerAsync = device as IDataCarrierReaderAsyncExtension;
			if (readerAsync != null)
			{
				result = readerAsync.DoReadDataCarrierAsync(feedParams, readParams, timeout, state);
			}
			else
			{
				result = reader.ReadDataCarrier(feedParams, readParams, timeout);
			}

			// An empty result is turned into a NoTicket error, so this method never returns null.
			// Callers handle "nothing read" through the NoTicket retry path.
			if (result == null || result.DataCarrier == null)
			{
				throw new DeviceException(DeviceErrorCode.NoTicket);
			}

			// The reading context from readParams is attached before the carrier is returned, so
			// callbacks receive it.
			DeviceHelper.AttachReadingContextToDataCarrier(result, readParams);

			return result.DataCarrier;
		}

		private static void ReadDataCarrierPostFunc(Device device, TicketFeedParams feedParams,
			DataCarrierReadParams readParams, object state)
		{
			#region Finish async read

			// Ends the async read started in Pre before EndRead is raised.
			IDataCarrierReaderAsyncExtension readerAsync = device as IDataCarrierReaderAsyncExtension;
			if (readerAsync != null)
			{
				readerAsync.EndReadDataCarrierAsync(feedParams, readParams, state);
			}

			#endregion

			#region Raise read finished notification event

			ReadDataCarrierNotificationEventArgs readNotification = new ReadDataCarrierNotificationEventArgs(
				device, ReadDataCarrierNotificationEventArgs.ReadDataCarrierState.EndRead);
			device.RaiseNotifySent(readNotification);

			#endregion
		}

		private static void InvokeCallbackFunc(Action<DataCarrierReadEventArgs> callback, bool invokeSynchronous,
			IDevice device, DataCarrier dataCarrier, Exception exception, string traceGroup)
		{
			if (callback != null)
			{
				Trace.Trace.Write(String.Format("DeviceSO.InvokeCallbackFunc() entered - target='{0}' method='{1}'",
					callback.Target != null ? callback.Target.ToString() : null,
					callback.Method != null ? callback.Method.Name : null),
						TraceLevel.Verbose, traceGroup, "CDL");

				// One args object carries either the carrier, the exception, or both to the
				// callback.
				DataCarrierReadEventArgs args = new DataCarrierReadEventArgs(device);
				args.DataCarrier = dataCarrier;
				args.Exception = exception;

				if (invokeSynchronous)
				{
					InvokeCallbackFuncImpl(callback, args, traceGroup);
				}
				else
				{
					// Fire and forget: the worker does not wait for the callback, and its
					// exceptions are only logged.
					Task.Run(() => InvokeCallbackFuncImpl(callback, args, traceGroup));
				}

				Trace.Trace.Write("DeviceSO.InvokeCallbackFunc() finished",
					TraceLevel.Verbose, traceGroup, "CDL");
			}
		}

		private static void InvokeCallbackFuncImpl(Action<DataCarrierReadEventArgs> callback,
			DataCarrierReadEventArgs args, string traceGroup)
		{
			try
			{
				Trace.Trace.Write("DeviceSO.InvokeCallbackFuncImpl() - callback execution task entered ...",
					TraceLevel.Verbose, traceGroup, "CDL");

				callback.Invoke(args);

				Trace.Trace.Write("DeviceSO.InvokeCallbackFuncImpl() - callback execution task finished",
					TraceLevel.Verbose, traceGroup, "CDL");
			}
			catch (Exception ex)
			{
				Trace.Trace.Write("DeviceSO.InvokeCallbackFuncImpl() - error: " + ex.ToString(),
					TraceLevel.Info, traceGroup, "CDL");
			}
		}
		#endregion
	}
}
