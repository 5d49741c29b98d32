/*
 * Partial class members that drive a ticket producer device for the ticket handler: feeding a
 * ticket with user-guided retries, starting and ending an asynchronous multiple erase, and asking
 * whether a ticket or data carrier is at a position. Each synchronous device call follows one
 * pattern: check that _ticketProducer is set, claim it, make the call, and release it in a finally
 * block. Failures are passed through SalesServiceManager.AnalyzeException and
 * WrapAndTraceException, and the wrapped exception replaces the original when one is returned. The
 * handler also forwards the producer's device events to its own subscribers and keeps the last
 * tray used so that feed positions can be reordered to try it first. It also builds read and feed
 * parameter objects from ReadTicketSettings, barcode positions from print masks, and the ticket
 * media used for cancelation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.SalesConfigurationServices;
using TorvoZo.Oss.TicketProduction;

namespace TorvoZo.Oss.SalesServices
{
	#region TicketHandler

	/// <summary>
	/// This class serves as a base for all ticket production procedures.<br />
	/// It can be used to produce the ticket required for the 'TICKET_ITEM' order item.
	/// </summary>
	public partial class TicketHandler : IDisposable
	{
		#region Public methods

		#region Erasing (async)

		/// <summary>
		/// 
		/// </summary>
		/// <param name="feedPosition"></param>
		/// <param name="eject"></param>
		/// <param name="finishedCallback"></param>
		/// <param name="state"></param>
		/// <returns>Returned value is of type: 
		/// <see cref="TorvoZo.Oss.TicketProduction.MultipleEraseTicketAsyncOperation" /></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="DeviceException" />
		public AsyncOperation BeginMultipleEraseTicket(TicketPosition feedPosition, Boolean eject, AsyncCallback finishedCallback, Object state)
		{
			// Delegates to the full overload with a new, empty processing context. Callers that do
			// not need to share a context can use this form.
			return BeginMultipleEraseTicket(feedPosition, new TicketProcessingContext(), eject, finishedCallback, state);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="feedPosition"></param>
		/// <param name="context"></param>
		/// <param name="eject"></param>
		/// <param name="finishedCallback"></param>
		/// <param name="state"></param>
		/// <returns>Returned value is of type: 
		/// <see cref="TorvoZo.Oss.TicketProduction.MultipleEraseTicketAsyncOperation" /></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="DeviceException" />
		public AsyncOperation BeginMultipleEraseTicket(TicketPosition feedPosition, TicketProcessingContext context, Boolean eject, AsyncCallback finishedCallback, Object state)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Start operation
			Trace.Write("TicketHandler.BeginMultipleEraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Declared outside the try block so the catch can dispose an operation that was
			// constructed before the failure.
			AsyncOperation asyncOp = null;
			try
			{
				// Only the feed position is set here. The erase operation gets no feed timeout,
				// unlike FeedTicketImpl.
				TicketFeedParams ticketFeedParams = new TicketFeedParams();
				ticketFeedParams.FeedPosition = feedPosition;

				// Eject tells the erase step whether to push the ticket out once erasing is done.
				TicketEraseParams ticketEraseParams = new TicketEraseParams();
				ticketEraseParams.Eject = eject;

				// The media type is fixed to OpenPrepaid whatever is in the tray. The operation
				// gets the callback and state so the caller is notified when it completes.
				asyncOp = new MultipleEraseTicketAsyncOperation(_ticketProducer, TicketMediaType.OpenPrepaid, ticketFeedParams, ticketEraseParams, context, finishedCallback, state);

				// Starts the operation, which continues on its own. This method returns once it
				// has started and does not wait for the erase to finish.
				asyncOp.BeginOperation();
			}
			catch (Exception ex)
			#region catch...
			{
				// asyncOp is still null if the constructor threw, so only an operation that was
				// actually created is disposed.
				if (asyncOp != null)
					asyncOp.Dispose();

				// The same exception-handling pattern appears in every synchronous method below.
				// The caption labels the trace entry, and AnalyzeException works out the severity
				// that WrapAndTraceException uses.
				const string CAPTION = "TicketHandler.BeginMultipleEraseTicket() failed";
				// The severity result is passed to the wrapper without being inspected here.
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				// A null result means no wrapper was produced. The bare throw then rethrows the
				// original exception and keeps its stack trace.
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion

			// Reached only when the operation started without throwing, so the returned
			// AsyncOperation is never null here.
			Trace.Write("TicketHandler.BeginMultipleEraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// The caller must later pass this object to EndMultipleEraseTicket, which reads the
			// result and disposes it.
			return asyncOp;
		}

		/// <summary>
		/// Completes an erase started by BeginMultipleEraseTicket and returns normally only if the
		/// erase succeeded or its error was handled through the UI.
		/// </summary>
		public void EndMultipleEraseTicket(IAsyncResult ar)
		{
			// The try/finally makes sure the async operation is disposed even when the type check
			// or EndOperation throws.
			try
			{
				// The as-cast gives null for any other IAsyncResult. The type check that follows
				// throws before that null would be used.
				MultipleEraseTicketAsyncOperation multipleEraseAsyncOperation = ar as MultipleEraseTicketAsyncOperation;
				// Passing an IAsyncResult from another Begin method ends in an
				// InvalidOperationException.
				if (!(ar is MultipleEraseTicketAsyncOperation))
					throw new InvalidOperationException("wrong type");

				// EndOperation hands back the TicketProcessingResult holding the outcome of the
				// erase.
				TicketProcessingResult result = multipleEraseAsyncOperation.EndOperation();
				// An error is thrown again only if no dialog result was recorded. Errors the user
				// has already answered through a dialog are not raised again to the caller.
				if (result.DialogResult == DialogResult.None && result.Exception != null)
					throw result.Exception;
			}
			finally
			{
				// Disposes whatever IAsyncResult was passed in if it is disposable, including one
				// that failed the type check above.
				if (ar is IDisposable)
					((IDisposable)(ar)).Dispose();
			}
		}

		#endregion

		#region device events

		/// <summary>
		/// Event for device state changes.
		/// </summary>
		public event EventHandler<StateChangedEventArgs> StateChanged;
		/// <summary>
		/// Raises StateChanged through EventsHelper.Fire with this handler as the sender.
		/// Subclasses can override it to intercept state changes.
		/// </summary>
		protected virtual void OnStateChanged(StateChangedEventArgs args)
		{
			// The producer's sender is replaced by the handler, so subscribers see the handler as
			// the event source.
			EventsHelper.Fire(StateChanged, this, args);
		}
        /// <summary>
        /// Handler for the producer's device-state event. It forwards the arguments unchanged, so
        /// handler subscribers get the same StateChangedEventArgs instance.
        /// </summary>
        private void TicketProducer_DeviceStateChangedEvent(Object sender, StateChangedEventArgs args)
		{
			OnStateChanged(args);
		}


		/// <summary>
		/// Event for device notifications.
		/// </summary>
		public event EventHandler<NotifySentEventArgs> NotifySent;
		/// <summary>
		/// Raises NotifySent with this handler as the sender, following the same pattern as
		/// OnStateChanged.
		/// </summary>
		protected virtual void OnNotifySent(NotifySentEventArgs args)
		{
			EventsHelper.Fire(NotifySent, this, args);
		}
        /// <summary>
        /// Forwards the producer's device notifications to subscribers of NotifySent without
        /// changing them.
        /// </summary>
        private void TicketProducer_DeviceNotificationEvent(Object sender, NotifySentEventArgs args)
		{
			OnNotifySent(args);
		}

        /// <summary>
        /// Hands the ticket producer's questions, messages and wait states to the UI provider.
        /// </summary>
        private void TicketProducer_TicketProcessing(Object sender, TicketProcessingEventArgsBase args)
		{
			// With no UI provider set, processing events are dropped, so nobody answers questions
			// or shows messages for that step.
			if (_ticketProcessingUIProvider != null)
			{
				// The producer's original sender is passed on, so the UI provider can tell which
				// producer raised the event.
				_ticketProcessingUIProvider.HandleTicketProcessingEvent(sender, args);
			}
		}

		#endregion

		/// <summary>
		/// HIS APPLICATION: Needed for FeedTicket
		/// </summary>
		/// <param name="ticketMedia"></param>
		/// <param name="feedPosition"></param> 
		/// <param name="timeout"></param>
		/// <param name="processingContext"></param>
		/// <exception cref="System.InvalidOperationException">TicketProducer must be defined.</exception>
		/// <exception cref="TorvoZo.Oss.TicketProduction.HardwareTicketException" />
		/// <exception cref="TorvoZo.Oss.Contracts.OssProxyException" />
		/// <exception cref="TorvoZo.Oss.Contracts.OssFaultException" />
		/// <exception cref="TorvoZo.Oss.Contracts.ClientException" />
		/// <exception cref="TorvoZo.Oss.TicketProduction.TicketProductionException" />
		public void FeedTicket(TicketMedia ticketMedia, TicketPosition feedPosition, Int32 timeout, TicketProcessingContext processingContext)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Start operation
			Trace.Write("TicketHandler.FeedTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Created before the try block so the retry loop and both catch clauses can record the
			// outcome into the same variable.
			TicketProcessingResult processingResult = new TicketProcessingResult();
			try
			{
				// Claiming the producer reserves the device for this feed. The finally block
				// releases it on every exit from the try block.
				_ticketProducer.Claim();

				// process ticket loop (retry is eventually repeated)
				Int32 retryCounter = -1;
				// Each pass clears retry first, so the loop repeats only when this pass ends with
				// DialogResult.Retry.
				Boolean retry = false;
				// Example: if the first feed throws a DeviceException and the user picks Retry,
				// pass 0 ends with retry set. Pass 1 then runs with RetryCount 1, and a successful
				// feed ends the loop.
				do
				{
					// retrying?
					retryCounter++;
					// Cleared at the start of every pass so a Retry from an earlier pass cannot
					// cause another loop.
					retry = false;

					// Reset
					processingResult.Reset();

					// A transaction is created on every pass and given the current retry count, 0
					// on the first attempt, so the producer can tell a first attempt from a retry.
					_ticketProducer.CreateTransaction().RetryCount = retryCounter;

					// Only this inner try separates device errors, which the user may resolve,
					// from all other failures, which end the feed at once.
					try
					{
						// FEED
						processingResult = FeedTicketImpl(ticketMedia, feedPosition, timeout, processingContext);
					}
					#region catch (DeviceException)
					catch (DeviceException ex)
					{
						// determine further flow/procedure
						DialogResult errorResolution = DialogResult.None;
						// DispatchError lets the producer handle the device error, for example by
						// asking the user. Its DialogResult decides whether the feed is retried or
						// rethrown.
						errorResolution = _ticketProducer.DispatchError(ex);

						// Decide if to attach marker to exception
						// NOTE: This was required in case of "custom" exceptions to determine whether the adviced procedure has been displayed already
						Boolean exceptionIsHandledByUser = errorResolution != DialogResult.None;
						// Marks the exception with whether a user-visible resolution was offered.
						// Any dialog result other than None counts as handled.
						TicketProducer.AttachHandledByUserMarkerToException(ex, exceptionIsHandledByUser);

						// Restructure result/exception for later "recognition" of specialized/robust error analysis
						processingResult.DialogResult = errorResolution;
						// The exception and the extracted data carrier are kept on the result so
						// the Retry check after the catch can see the error.
						processingResult.Exception = ex;
						// Pulls any data carrier attached to the exception so it is kept on the
						// result.
						processingResult.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);

						// Retry after error?
						if (errorResolution != DialogResult.Retry)
							throw;
					}
					#endregion
					#region catch (Exception)
					catch (Exception ex)
					{
						// Any non-device failure is recorded as not handled by the user and ends
						// the loop at once. A rethrow from the DeviceException clause above is not
						// caught here, because a catch clause never catches what a sibling clause
						// throws.
						processingResult.DialogResult = DialogResult.None;
						processingResult.Exception = ex;
						processingResult.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);
						// Rethrown to the outer catch, which wraps it. The finally block still
						// releases the producer.
						throw;
					}
					#endregion

					// Retry after error?
					if (processingResult.DialogResult == DialogResult.Retry)
						retry = true;

				} while (retry);
			}
			#region catch...
			catch (Exception ex)
			{
				// Every exception leaving the loop, including a DeviceException the user did not
				// answer with Retry, is wrapped and traced here.
				const string CAPTION = "TicketHandler.FeedTicket() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Releases the producer claimed at the start of the try block, on success and on
				// failure alike.
				_ticketProducer.Release();
			}
			// Reached only after a pass finished without a Retry result.
			Trace.Write("TicketHandler.FeedTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
		}

    
		/// <summary>
		/// 
		/// </summary>
		/// <param name="ticketMedia"></param>
		/// <param name="feedPosition"></param> 
		/// <param name="timeout"></param>
		/// <param name="processingContext"></param>
		/// <returns></returns>
		/// <exception cref="TorvoZo.Oss.TicketProduction.HardwareTicketException" />
		/// <exception cref="TorvoZo.Oss.Contracts.OssProxyException" />
		/// <exception cref="TorvoZo.Oss.Contracts.OssFaultException" />
		/// <exception cref="TorvoZo.Oss.Contracts.ClientException" />
		/// <exception cref="TorvoZo.Oss.TicketProduction.TicketProductionException" />
		private TicketProcessingResult FeedTicketImpl(TicketMedia ticketMedia, TicketPosition feedPosition, Int32 timeout, TicketProcessingContext processingContext)
		{
			// Performs a single feed attempt with no retry or claim handling. FeedTicket provides
			// both around it.
			Trace.Write("TicketHandler.FeedTicketImpl() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Replaced by the producer's result below. It is the returned value only if that
			// assignment were skipped.
			TicketProcessingResult ticketProcessingResult = new TicketProcessingResult();

			// Verify and prepare parameters:
			List<ProductionParamsBase> productionParamsList = new List<ProductionParamsBase>();

			// The feed parameters always come first in the list, and the processing context
			// follows only when it is present.
			TicketFeedParams ticketFeedParams = new TicketFeedParams();
			ticketFeedParams.FeedPosition = feedPosition;
			// The timeout is passed through unchanged, so its unit and any special values are the
			// producer's to define.
			ticketFeedParams.FeedTimeout = timeout;
			productionParamsList.Add(ticketFeedParams);

			// A null context is left out of the list rather than passed as a null entry.
			if ((processingContext != null))
				productionParamsList.Add(processingContext);


			// FEED AND PRODUCE TICKET:
			ticketProcessingResult = _ticketProducer.FeedTicket2(ticketMedia, productionParamsList.ToArray());


			// Any exception from FeedTicket2 skips this trace and goes straight to FeedTicket's
			// catch clauses.
			Trace.Write("TicketHandler.FeedTicketImpl() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// The result's DialogResult is what FeedTicket checks to decide on a retry without an
			// exception.
			return ticketProcessingResult;
		}



		#endregion

		#region Public methods - Determine feed position

		/// <summary>
		/// Gives the tray position remembered from the last successful feed. RearrangeFeedPositions
		/// uses it to decide which position to try first.
		/// </summary>
		public TicketPosition LastDeviceTrayPosition
		{
			// Returns Unknown until a valid position has been set, or after Reset.
			get
			{
				return _lastSuccessfullFeedPosition;
			}
			// Only Tray1, Tray2, Tray3, Reject and RfidPosition are stored. Any other value,
			// including Unknown, is ignored without error and the previous position is kept.
			set
			{
				// Because the setter cannot store Unknown, Reset is the only member here that
				// clears the remembered position.
				if (value == TicketPosition.Tray1
					|| value == TicketPosition.Tray2
					|| value == TicketPosition.Tray3
					|| value == TicketPosition.Reject
					|| value == TicketPosition.RfidPosition)
				{
					_lastSuccessfullFeedPosition = value;
				}
			}
		}

		/// <summary>
		/// Forgets the remembered position, so RearrangeFeedPositions returns its input unchanged
		/// until a new position is set.
		/// </summary>
		public void Reset()
		{
			_lastSuccessfullFeedPosition = TicketPosition.Unknown;// Next time take uppermost one
		}

		/// <summary>
		/// HIS APPLICATION: Rearrange available positions so that last successfull one will be used first
		/// </summary>
		/// <param name="feedPositions"></param>
		/// <returns></returns>
		public TicketPosition[] RearrangeFeedPositions(TicketPosition[] feedPositions)
		{
			// By default the input array itself is returned, not a copy. Callers must not assume a
			// new array.
			TicketPosition[] rearrangedFeedPositions = feedPositions;
			// No reordering happens before any position is remembered, or when there are fewer
			// than two positions. With Unknown, a null array is returned as is because the length
			// check is skipped.
			if (this._lastSuccessfullFeedPosition != TicketPosition.Unknown && feedPositions.Length > 1)
			{
				//Unknown: This is the very first execution
				TicketPosition ticketPos2Remove = this._lastSuccessfullFeedPosition;

				//check if ticketPos2Remove is in the list of Tickets we want to search
				Boolean containsPosition = false;
				// Linear search for the remembered position. The result only decides whether a
				// reordered array is built.
				foreach (TicketPosition ticketPos in feedPositions)
				{
					if (ticketPos == ticketPos2Remove)
					{
						containsPosition = true;
						break;
					}
				}
				//put found position at the beginning of the list        
				if (containsPosition)
				{
					// The reordered list starts with the remembered position. The other entries
					// follow in their original order.
					List<TicketPosition> feedList = new List<TicketPosition>();
					feedList.Add(ticketPos2Remove);
					// Example: input [Tray1, Tray2, Tray3] with Tray2 remembered gives [Tray2,
					// Tray1, Tray3].
					foreach (TicketPosition ticketPos in feedPositions)
					{
						// Every copy of the remembered position is skipped, so duplicates collapse
						// to one. For example, [Tray2, Tray1, Tray2] becomes [Tray2, Tray1].
						if (ticketPos != ticketPos2Remove)
							feedList.Add(ticketPos);
					}
					// A new array is created only when the remembered position was found in the
					// input.
					rearrangedFeedPositions = feedList.ToArray();
				}
			}
			// If the remembered position is absent from the input, the caller gets back its
			// original array.
			return rearrangedFeedPositions;
		}

		#endregion

		#region IsTicketInInternalPosition() / IsDataCarrierPresent() / TicketNeedsManualRemoval()
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="OssProxyException" />
		/// <exception cref="DeviceException" />
		public Boolean IsTicketInInternalPosition()
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Checks whether a ticket is held inside the device. It returns the producer's answer
			// under the claim/release pattern.
			Trace.Write("TicketHandler.IsTicketInInternalPosition() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Stays false if the producer call throws, but in that case the method throws too, so
			// false is never returned for a failure.
			Boolean isTicketInInternalPosition = false;
			try
			{
				// Claimed inside the try block so the finally block releases the producer even if
				// Claim itself throws.
				_ticketProducer.Claim();

				// The answer comes straight from the producer. The handler adds no logic of its
				// own.
				isTicketInInternalPosition = _ticketProducer.IsTicketInInternalPosition();
			}
			#region catch ...
			catch (Exception ex)
			{
				// Same wrap-and-rethrow pattern as the other device queries. Only the caption
				// differs.
				const string CAPTION = "TicketHandler.IsTicketInInternalPosition() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Releasing in the finally block frees the device for other callers whether or not
				// the query succeeded.
				_ticketProducer.Release();
			}

			// The result is included in the trace text, unlike the other presence checks.
			Trace.Write("TicketHandler.IsTicketInInternalPosition() finished - result is " + isTicketInInternalPosition.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			return isTicketInInternalPosition;
		}

		/// <summary>
		/// Asks the producer whether a ticket is at the given position. The position is passed
		/// through unchecked.
		/// </summary>
		public Boolean IsTicketInPosition(TicketPosition ticketPosition)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Follows the same claim, query, release and exception-wrapping steps as
			// IsTicketInInternalPosition.
			Trace.Write("TicketHandler.IsTicketInPosition() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// The default of false is returned only if the producer call succeeds and sets a
			// value. Failures throw instead.
			Boolean isTicketInPosition = false;
			try
			{
				// The device is reserved for the length of the single query.
				_ticketProducer.Claim();

				// Any TicketPosition value is forwarded, including ones the LastDeviceTrayPosition
				// setter would reject.
				isTicketInPosition = _ticketProducer.IsTicketInPosition(ticketPosition);
			}
			#region catch ...
			catch (Exception ex)
			{
				// The caption names this method in the trace produced by WrapAndTraceException.
				const string CAPTION = "TicketHandler.IsTicketInPosition() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Runs after the catch block, so the device is released even when a wrapped
				// exception is thrown.
				_ticketProducer.Release();
      }
      // Logged only on success. Failures are traced by WrapAndTraceException instead.
      Trace.Write("TicketHandler.IsTicketInPosition() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Tells whether the producer reported a ticket at the requested position.
			return isTicketInPosition;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="antenna"></param>
		/// <returns></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="OssProxyException" />
		/// <exception cref="DeviceException" />
		public Boolean IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Overload that checks a single antenna position for a data carrier.
			Trace.Write("TicketHandler.IsDataCarrierPresent() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// false is the default result. A failed query throws rather than returning it.
			Boolean isDataCarrierPresent = false;
			try
			{
				// Claimed for the single query and released in the finally block.
				_ticketProducer.Claim();

				// The antenna value is handed to the producer unchanged.
				isDataCarrierPresent = _ticketProducer.IsDataCarrierPresent(antenna);
			}
			#region catch ...
			catch (Exception ex)
			{
				// The caption is shared by all three IsDataCarrierPresent overloads, so the trace
				// does not tell them apart.
				const string CAPTION = "TicketHandler.IsDataCarrierPresent() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Release runs whether the query returned or threw.
				_ticketProducer.Release();
			}
			// Written only when the query succeeded.
			Trace.Write("TicketHandler.IsDataCarrierPresent() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Result of the antenna-based presence check.
			return isDataCarrierPresent;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataCarrier"></param>
		/// <returns></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="OssProxyException" />
		/// <exception cref="DeviceException" />
		public Boolean IsDataCarrierPresent(DataCarrier dataCarrier)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Overload that asks whether a specific data carrier is present, leaving the read
			// parameters to the producer.
			Trace.Write("TicketHandler.IsDataCarrierPresent() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Set only by the producer call that follows.
			Boolean isDataCarrierPresent = false;
			try
			{
				// Claimed inside the try block, like the other queries.
				_ticketProducer.Claim();

				// No read parameters are passed, unlike the overload that takes
				// ReadTicketSettings.
				isDataCarrierPresent = _ticketProducer.IsDataCarrierPresent(dataCarrier);
      }
      #region catch ...
      catch (Exception ex)
      {
        // Same error path as the antenna overload.
        const string CAPTION = "TicketHandler.IsDataCarrierPresent() failed";
        SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
        Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
        if (newEx != null)
          throw newEx;
        else
          throw;
      }
      #endregion
      finally
			{
				// Frees the device after the check.
				_ticketProducer.Release();
			}
			// Success trace, identical to the other overloads.
			Trace.Write("TicketHandler.IsDataCarrierPresent() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Result of the carrier-based presence check.
			return isDataCarrierPresent;
		}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dataCarrier"></param>
    /// <param name="readSettings"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
    /// <exception cref="OssException" />
    /// <exception cref="OssProxyException" />
    /// <exception cref="DeviceException" />
    public Boolean IsDataCarrierPresent(DataCarrier dataCarrier, ReadTicketSettings readSettings)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Unlike the other queries, this one builds read parameters before claiming the
			// device. dataCarrier and readSettings are dereferenced inside the try block, so a
			// null argument is also wrapped by the catch.
			Trace.Write("TicketHandler.IsDataCarrierPresent() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Default result before the producer is asked.
			Boolean isDataCarrierPresent = false;
			try
			{
				// Eject is forced to false so the presence check leaves the ticket where it is.
				DataCarrierReadParams ticketParams = new DataCarrierReadParams();
				ticketParams.Eject = false;
				// Only the carrier's own read position is checked, not every antenna.
				ticketParams.ReadPositions = new DataCarrierReadWritePosition[] { dataCarrier.ReadPosition };
				ticketParams.Technology = readSettings.Technology;
				ticketParams.SecureReadOptions = readSettings.SecureReadOptions;
				// Copies the technology, secure-read options and UID standard from the settings,
				// as CreateDataCarrierReadParams does.
				ticketParams.Iso14443AUidStandard = readSettings.Iso14443AUidStandard;

				// When only the serial number is wanted, the read is limited to the UID. Otherwise
				// the default read option of DataCarrierReadParams applies.
				if (readSettings.SerialNumberOnly)
					ticketParams.ReadOption = DataCarrierReadOption.ReadUidOnly;

				// Claimed only once the parameters are ready.
				_ticketProducer.Claim();

				// The producer checks presence with the prepared parameters.
				isDataCarrierPresent = _ticketProducer.IsDataCarrierPresent(dataCarrier, ticketParams);
			}
			#region catch ...
			catch (Exception ex)
			{
				// Same caption and wrapping as the other overloads.
				const string CAPTION = "TicketHandler.IsDataCarrierPresent() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Release also runs when building the parameters failed before Claim was reached.
				_ticketProducer.Release();
			}
			// Success trace.
			Trace.Write("TicketHandler.IsDataCarrierPresent() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Result of the presence check that uses the caller's read settings.
			return isDataCarrierPresent;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataCarrier"></param>
		/// <returns></returns>
		/// <exception cref="InvalidOperationException"><see cref="TicketProducer" /> is null.</exception>
		/// <exception cref="OssException" />
		/// <exception cref="OssProxyException" />
		/// <exception cref="DeviceException" />
		public Boolean TicketNeedsManualRemoval(DataCarrier dataCarrier)
		{
			// Check parameter(s) / Prepare operation
			if (_ticketProducer == null)
				throw new InvalidOperationException("TicketProducer must be defined.");

			// Asks the producer whether the given carrier's ticket must be taken out by hand.
			Trace.Write("TicketHandler.TicketNeedsManualRemoval() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// false is the default result. Errors throw instead.
			Boolean ticketNeedsManualRemoval = false;
			try
			{
				// The device is claimed for the duration of the check.
				_ticketProducer.Claim();

				// An empty parameter array is passed, so the producer decides with its defaults.
				ticketNeedsManualRemoval = _ticketProducer.TicketNeedsManualRemoval(dataCarrier, new ProductionParamsBase[]{});
			}
			#region catch ...
			catch (Exception ex)
			{
				// Same wrap-and-rethrow handling as the other device queries.
				const string CAPTION = "TicketHandler.TicketNeedsManualRemoval() failed";
				SalesServicesExceptionSummary severity = SalesServiceManager.AnalyzeException(ex);
				Exception newEx = SalesServiceManager.WrapAndTraceException(ex, severity, CAPTION, null);
				if (newEx != null)
					throw newEx;
				else
					throw;
			}
			#endregion
			finally
			{
				// Releases the claimed producer on every exit.
				_ticketProducer.Release();
			}
			// Written only on success.
			Trace.Write("TicketHandler.TicketNeedsManualRemoval() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// true means the producer reported that manual removal is needed.
			return ticketNeedsManualRemoval;
		}


		#endregion

		#region Procedure-related supplementary

    /// <summary>
    /// Builds feed parameters holding only the feed position from the settings. The timeout and
    /// other fields keep their defaults.
    /// </summary>
    public TicketFeedParams CreateTicketFeedParams(ReadTicketSettings readSettings)
    {
      // A new parameter object is created on each call.
      TicketFeedParams pi = new TicketFeedParams();
      // The only setting copied from readSettings.
      pi.FeedPosition = readSettings.FeedPosition;
      // Callers receive a fresh object they may change freely.
      return pi;
    }

    /// <summary>
    /// Turns ReadTicketSettings into DataCarrierReadParams for reading the given ticket media. It
    /// uses the producer to choose antenna positions, so _ticketProducer must be set.
    /// </summary>
    public DataCarrierReadParams CreateDataCarrierReadParams(ReadTicketSettings readSettings, TicketMedia[] ticketMedias)
		{
			// A new parameter object is created on each call.
			DataCarrierReadParams crpi = new DataCarrierReadParams();
			crpi.Eject = readSettings.Eject;
			// The retry count is copied as given. Its meaning is left to the producer.
			crpi.RetriesOnError = readSettings.RetriesOnError;
			crpi.Technology = readSettings.Technology;
			crpi.SecureReadOptions = readSettings.SecureReadOptions;

			// By default every read position for all given media types is used.
			crpi.ReadPositions = _ticketProducer.DetermineAllReadPositions(ticketMedias);
			// Narrowed to one antenna only when single-antenna use is requested and exactly one
			// medium is given. With two media, Single still reads at all positions.
			if (readSettings.ReadAntennaUsage == AntennaUsage.Single && ticketMedias.Length == 1)
				crpi.ReadPositions = _ticketProducer.DetermineSingleReadPosition(ticketMedias[0].TicketMediaType);

			// As in IsDataCarrierPresent, reading is cut down to the UID when only the serial
			// number is needed.
			if (readSettings.SerialNumberOnly)
				crpi.ReadOption = DataCarrierReadOption.ReadUidOnly;

			// Adds the OnCardCompatibility flag to the technology already copied, keeping any
			// flags that were set.
			if (readSettings.OnCardCompatibility)
				crpi.Technology |= DataCarrierTechnology.OnCardCompatibility;

			// The UID standard and the manufacturer check algorithm are copied unchanged.
			crpi.Iso14443AUidStandard = readSettings.Iso14443AUidStandard;
			crpi.AllowedRfidTicketManufacturersCheckAlgorithm = readSettings.AllowedManufacturersCheckAlgorithm;
			// New RfidManufacturer instances are built from each name and code and added to the
			// parameter object's list.
			foreach (RfidManufacturer m in readSettings.AllowedRfidManufacturers)
			{
				// Entries are added to the existing list, so the parameter object must provide
				// AllowedRfidTicketManufacturers already created.
				crpi.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(m.Name, m.Code));
			}

			// The fully built read parameters for the producer.
			return crpi;
		}

		/// <summary>
		/// Returns the country code of the current point-of-sale sales configuration, or null when
		/// there is no sales service manager or no current configuration.
		/// </summary>
		internal CountryCode? GetCountryCodeForPointOfSale()
		{
      // Stays null unless both the manager and its current configuration are present.
      CountryCode? countryCode = null;
			// The conditional guards against a missing configuration. The country code itself may
			// also be null.
			if (_salesServiceManager != null)
				countryCode = _salesServiceManager.CurrentPointOfSaleSalesConfig == null ? null : _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode;

			// Nullable result that callers must check.
			return countryCode;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="order"></param>
		/// <param name="productionTime"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException" />
		private TicketHandlingTransaction CreateTicketHandlingTransaction(Order order, DateTime productionTime)
		{
			// A null order is rejected before any trace is written.
			if (order == null)
				throw new ArgumentNullException("order");

			// The branches below only trace which kind of order is being handled. They do not
			// change the transaction that is created.
			Trace.Write("TicketHandler.CreateTicketHandlingTransaction() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Reservation is checked first, so an order that is both a reservation and pending is
			// traced as a reservation.
			if (order.IsCreatedAsReservation)
				Trace.Write("TicketHandler.CreateTicketHandlingTransaction() - order is 'created as reservation'", System.Diagnostics.TraceLevel.Info, "TH", "OSS");
			else if (order.IsPendingOrder.HasValue && order.IsPendingOrder.Value)
				Trace.Write("TicketHandler.CreateTicketHandlingTransaction() - order is 'created as pending order'", System.Diagnostics.TraceLevel.Info, "TH", "OSS");
			else
				Trace.Write("TicketHandler.CreateTicketHandlingTransaction() - order is 'standard order'", System.Diagnostics.TraceLevel.Info, "TH", "OSS");

			// The transaction gets this handler, the order and the production time.
			TicketHandlingTransaction ticketHandlingTransaction = new TicketHandlingTransaction(this, order, productionTime);

			// Trace written after the transaction has been created.
			Trace.Write("TicketHandler.CreateTicketHandlingTransaction() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
			// Returned to the caller to drive ticket handling for the order.
			return ticketHandlingTransaction;
		}

		/// <summary>
		/// ORDERCOCKPIT
		/// </summary>
		/// <param name="objectAttributesCollection"></param>
		/// <param name="ticketOrderItem"></param>
		private void AddPriceAndCurrencyAttributes(ObjectAttributesCollection objectAttributesCollection, TicketOrderItem ticketOrderItem)
		{
			// Stays null if the catalog lookup throws. The method then adds no attributes and
			// raises no error.
			AttributeType stringAttributeType = null;
			// Lookup failures are swallowed on purpose by the empty catch below.
			try
			{
				// Uses the default string attribute type of the product's catalog to create the
				// new attributes.
				stringAttributeType = _salesServiceManager.GetCatalogForProduct(ticketOrderItem.ProductId).DefaultStringAttributeType;
			}
			catch { }

			// Without a string attribute type no attributes can be created, so the method does
			// nothing.
			if (stringAttributeType != null)
			{
				// Existing price attributes are looked up by the exact key string, including its
				// trailing space.
				Boolean priceAttributeFound = false;
				foreach (AttributeInstance attr in ticketOrderItem.Attributes)
					if (attr.Key == "OCC_PRICE ")
					{
						// Stops at the first match because only existence matters.
						priceAttributeFound = true;
						break;
					}

				// The price attribute is added only if the order item does not already carry one.
				if (!priceAttributeFound)
				{
					// The price is stored in hundredths and cut toward zero by the cast. For
					// example, 12.50 becomes 1250 and 12.345 becomes 1234. An amount beyond the
					// Int32 range makes the cast throw.
					Int32 priceInInteger = (Int32)(ticketOrderItem.UnitPrice.ActualPrice.Amount * 100m);

					// The value is created as text from the integer price.
					AttributeInstance newPriceAttr = stringAttributeType.CreateAttribute(priceInInteger.ToString());
					newPriceAttr.Key = "OCC_PRICE ";
					newPriceAttr.Name = "OCC_PRICE";
					// Marked variable, with a key that keeps the trailing space and a name without
					// it.
					newPriceAttr.IsVariable = true;
					// The new attribute goes into the collection that was passed in, not into the
					// order item's own attributes.
					objectAttributesCollection.Add(newPriceAttr);
				}

				// Same existence check for the currency attribute, again by exact key.
				Boolean currencyAttributeFound = false;
				foreach (AttributeInstance attr in ticketOrderItem.Attributes)
					if (attr.Key == "OCC_CURRENCY ")
					{
						// Stops at the first match.
						currencyAttributeFound = true;
						break;
					}

				// Added only if the order item has no currency attribute yet.
				if (!currencyAttributeFound)
				{
					// The value is the currency's ISO text code.
					AttributeInstance newCurrAttr = stringAttributeType.CreateAttribute(ticketOrderItem.UnitPrice.Currency.ISOTextCode);
					newCurrAttr.Key = "OCC_CURRENCY ";
					newCurrAttr.Name = "OCC_CURRENCY";
					// Marked variable, like the price attribute.
					newCurrAttr.IsVariable = true;
					// Added to the passed collection next to the price attribute.
					objectAttributesCollection.Add(newCurrAttr);
				}
			}
		}

    /// <summary>
    /// Use this method only to extract a barcode position from a ticket print mask that will part of the payment
    /// </summary>
    /// <param name="printMaskTemplate"></param>
    /// <returns>
    /// Returned value is null if no bar code position found with  
    /// <param name="printMaskTemplate"></param>
    /// template
    /// </returns>
    public static BarcodePosition ExtractFirstPaymentBarcodePositionFromPrintMaskTemplate(PrintMask printMaskTemplate)
		{
			// null is returned when the mask has no text item with the InfoPageUrl placeholder.
			BarcodePosition barCodePosition = null;
			// Finds a text item carrying the InfoPageUrl placeholder. That item's geometry marks
			// where the payment barcode goes.
			PrintMaskItemText barCodeItem = PrintMaskHelper.FindPrintMaskItemTextWithPlaceHolder(printMaskTemplate, PrintItemTextPlaceHolders.InfoPageUrl);
			if (barCodeItem != null)
			{
				// Copies the geometry of the text item: location, size, angle, rotation center and
				// alignment.
				PointF barCodeLocation = barCodeItem.Location;
				SizeF barCodeSize = barCodeItem.Size;
				Single barCodeAngle = barCodeItem.Angle;
				RotationMode barCodeRotationCenter = barCodeItem.RotationCenter;
				StringAlignment barCodeAlignment = barCodeItem.Alignment;

				// BarcodePositionHelper builds the position from exactly these five values.
				barCodePosition = BarcodePositionHelper.CreateBarcodePosition(barCodeLocation, barCodeSize, barCodeAngle, barCodeRotationCenter, barCodeAlignment);
			}
			// Position of the payment barcode, or null.
			return barCodePosition;
		}

    /// <summary>
    /// Use this method only to extract a main barcode position from a ticket print mask
    /// </summary>
    /// <param name="printMaskTemplate"></param>
    /// <returns>
    /// Returned value is null if no bar code position found with  
    /// <param name="printMaskTemplate"></param>
    /// template
    /// </returns>
    public static BarcodePosition ExtractFirstMainBarcodePositionFromPrintMaskTemplate(PrintMask printMaskTemplate)
    {
      // null when the mask has no text item with the Barcode placeholder.
      BarcodePosition barCodePosition = null;
      // Same as the payment variant except for the placeholder: this one looks for the main
      // Barcode placeholder.
      PrintMaskItemText barCodeItem = PrintMaskHelper.FindPrintMaskItemTextWithPlaceHolder(printMaskTemplate, PrintItemTextPlaceHolders.Barcode);
      if (barCodeItem != null)
      {
        // The same five geometry values are taken from the matching item.
        PointF barCodeLocation = barCodeItem.Location;
        SizeF barCodeSize = barCodeItem.Size;
        Single barCodeAngle = barCodeItem.Angle;
        RotationMode barCodeRotationCenter = barCodeItem.RotationCenter;
        StringAlignment barCodeAlignment = barCodeItem.Alignment;

        // Built through the same helper as the payment barcode position.
        barCodePosition = BarcodePositionHelper.CreateBarcodePosition(barCodeLocation, barCodeSize, barCodeAngle, barCodeRotationCenter, barCodeAlignment);
      }
      // Position of the main barcode, or null.
      return barCodePosition;
    }

    /// <summary>
    /// Determine TicketMedia for cancellation of ticket item
    /// </summary>
    /// <param name="ticketItemBase"></param>
    /// <returns></returns>
    private TicketMedia ExtractTicketMediaForCancelation(TicketItemBase ticketItemBase)
		{
			// Stays null until print info supplies media. The fallback below makes sure a non-null
			// value is returned.
			TicketMedia ticketMedia = null;
			// Only TicketItem is supported. Any other TicketItemBase subtype ends in
			// NotSupportedException.
			if (ticketItemBase is TicketItem)
			{
				// The parent order item supplies the product ID and media type for the lookup.
				TicketOrderItem ticketOrderItem = ((TicketItem)ticketItemBase).ParentTicketOrderItem;
				if (ticketOrderItem == null)
					throw new InvalidOperationException("Ticket order item not found for ticket item.");

        // Resolves the product so its cancelation print info can be read.
        TicketProduct ticketProduct = _salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId);
        if (ticketProduct == null)
          throw new InvalidOperationException("No ticket product found with ID: " + ticketOrderItem.ProductId.ToString());

        // Starts as an empty collection so that, if reading the attributes fails, print info is
        // still looked up with no attributes.
        ObjectAttributesCollection attributes = new ObjectAttributesCollection();
        try { attributes = ticketOrderItem.GetAllAttributes(); }
        catch { }

        // Asks for print info with cancelation usage, which gives the media the cancelation should
        // be printed on.
        PrintInfo printInfo = ticketProduct.GetPrintInfo(ticketOrderItem.TicketMediaType, attributes, PrintMaskUsage.Cancelation, DetermineSki370PrinterType());
        // Missing print info, or print info without media, both lead to the fallback below.
        if (printInfo != null)
					ticketMedia = printInfo.TicketMedia;
				// The fallback media is named after the media type and uses the same text for both
				// name arguments.
				if (ticketMedia == null)
				{
					// For example, a media type named OpenPrepaid gives the caption "Standard
					// OpenPrepaid".
					String caption = "Standard " + ticketOrderItem.TicketMediaType.ToString();
					// The fallback media uses the order item's media type.
					ticketMedia = new TicketMedia(caption, caption, ticketOrderItem.TicketMediaType);
				}
			}
			else
				throw new NotSupportedException();

			// Never null here. Every failure above throws instead of returning null.
			return ticketMedia;
		}

		/// <summary>
		/// Determine TicketMedia for cancellation of ticket (original purchased ticket)
		/// </summary>
		/// <param name="ticketMediaType"></param>
		/// <param name="product"></param>
		/// <param name="attributes"></param>
		/// <returns></returns>
		private TicketMedia ExtractTicketMediaForCancelation(TicketMediaType ticketMediaType, TicketProduct product, ObjectAttributesCollection attributes)
		{
			// Same choice as the TicketItem overload, but the product and attributes come from the
			// caller.
			TicketMedia ticketMedia = null;
      // Cancelation print info for the given media type and attributes.
      PrintInfo printInfo = product.GetPrintInfo(ticketMediaType, attributes, PrintMaskUsage.Cancelation, DetermineSki370PrinterType());
      // Uses the print info's media when there is one.
      if (printInfo != null)
				ticketMedia = printInfo.TicketMedia;
			// Same "Standard" fallback as the other overload when print info has no media.
			if (ticketMedia == null)
			{
				// The caption is built from the media type's name.
				String caption = "Standard " + ticketMediaType.ToString();
				// The fallback media keeps the requested media type.
				ticketMedia = new TicketMedia(caption, caption, ticketMediaType);
			}
			// A non-null media for printing the cancelation.
			return ticketMedia;
		}

		#endregion

	}

	#endregion

}
