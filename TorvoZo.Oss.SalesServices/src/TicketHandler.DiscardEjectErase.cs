/*
 * Wraps a ticket producer's discard, eject, eject-or-remove, transport and erase operations behind
 * one public API. The synchronous methods all follow one path: argument checks, a verbose entry
 * trace, Claim on the producer, the producer call, a check that turns an unhandled result into an
 * exception, wrapping of that exception through SalesServiceManager, and Release in a finally
 * block. The Begin methods instead hand the producer to an asynchronous operation object, and the
 * caller must pass the returned object to the matching End method, which reads its result and
 * disposes it. After Dispose the producer field is null, so every method except the two End
 * methods throws InvalidOperationException.
 */
using System;
using System.Windows.Forms;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Common.Trace;
using DC = TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// TicketHandler provides ticketing services like eject, discard, erase, and commit tickets.
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        /// <summary>
        /// Gets if the ticket handler is used for user authentication.
        /// </summary>
        public bool UsedForAuthentication
        {
            // Reads the flag straight from the configuration object on each call, so it follows
            // any change made to that object later.
            get
            {
                // With no configuration there is no answer to give, so the getter throws rather
                // than returning false.
                if (_config == null)
                    throw (new InvalidOperationException("Ticket handler configuration must be defined!"));

                return _config.UseForAuthentication;
            }
        }

        /// <summary>
        /// Flag indicates if disposable object has been already disposed.
        /// </summary>
        protected bool Disposed { get { return _disposed; } }

        #region disposing
        /// <summary>
        /// Releases used managed and unmanaged resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Managed cleanup runs here, because the call comes from user code and the producer
            // object is still reachable.
            Dispose(true);

            // Once resources are released the finalizer has nothing left to do, so it is removed
            // from the finalization queue.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases used managed and unmanaged resources used by this instance.
        /// </summary>
        /// <param name="disposing">true if managed objects should be disposed; otherwise, false.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless: the second and later calls skip all cleanup
            // and only set the flag again.
            if (!_disposed)
            {
                // On the finalizer path (disposing false) the producer is left alone, since it may
                // already have been finalized itself.
                if (disposing)
                {
                    // A handler whose producer was never set, or was already disposed, has nothing
                    // to release.
                    if (_ticketProducer != null)
                    {
                        // The three event handlers are detached only while the producer has a
                        // device; with no device the producer is disposed without unsubscribing.
                        if (_ticketProducer.Device != null)
                        {
                            // Unsubscribing before disposing stops the producer from calling back
                            // into a handler that is being torn down.
                            _ticketProducer.DeviceStateChangedEvent -= TicketProducer_DeviceStateChangedEvent;
                            _ticketProducer.DeviceNotificationEvent -= TicketProducer_DeviceNotificationEvent;
                            _ticketProducer.TicketProcessing -= TicketProducer_TicketProcessing;
                        }
                        // The handler owns the producer, so disposing the handler also disposes
                        // the producer.
                        _ticketProducer.Dispose();
                        // Clearing the field makes later calls fail the null check with
                        // InvalidOperationException instead of using a disposed producer.
                        _ticketProducer = null;
                    }
                }
            }

            // Set outside both checks, so the flag is true after either the Dispose path or the
            // finalizer path.
            _disposed = true;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the instance is reclaimed by garbage collection.
        /// This method only gets called by the runtime, and only if the Dispose method does not get called.
        /// </summary>
        ~TicketHandler()
        {
            // Passes false so that only unmanaged cleanup would run; the producer is not touched
            // from the finalizer thread.
            Dispose(false);
        }
        #endregion

        #region DiscardTicket
        /// <summary>
        /// Discard ticket.
        /// </summary>
        public void DiscardTicket()
        {
            // Checked before tracing or claiming, so a handler without a producer fails without
            // leaving an entry trace.
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            // The entry and finished traces bracket the call; a missing "finished" line in the log
            // means the method left through an exception.
            Trace.Write("TicketHandler.DiscardTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                // Claim and the Release in the finally block bracket each producer call; Release
                // runs whether the call returns, throws, or its exception is swallowed below.
                _ticketProducer.Claim();
                // This overload passes no position, so the producer chooses which ticket to
                // discard.
                TicketProcessingResult res = _ticketProducer.DiscardTicket();
                // A result with a dialog result other than None counts as handled even when it
                // carries an exception; for example Cancel plus an exception returns normally,
                // while None plus an exception is thrown.
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    // Thrown inside the try, so the result's exception passes through the same
                    // catch blocks as an exception from the producer call itself.
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                // Text attached to the wrapped exception so the log names the public method that
                // failed.
                string explanation = "TicketHandler.DiscardTicket() failed.";
                // AnalyzeException classifies the error and WrapAndTraceException traces it and
                // may return a new exception to throw in its place.
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                // When no wrapper is returned, the bare throw rethrows the original exception with
                // its stack trace intact.
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                // Runs after the catch block, so the producer is released even when a wrapped
                // exception is leaving the method.
                _ticketProducer.Release();
            }

            // Reached only on success or when a DeviceException was swallowed.
            Trace.Write("TicketHandler.DiscardTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Discard ticket.
        /// </summary>
        /// <param name="discardPosition">Specify which ticket position.</param>
        public void DiscardTicket(TicketPosition discardPosition)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.DiscardTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Same path as the parameterless overload, but discards the ticket at the given
                // position and passes false so the producer does not suppress its exceptions.
                TicketProcessingResult res = _ticketProducer.DiscardTicket(discardPosition, false);
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.DiscardTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.DiscardTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Discard ticket.
        /// </summary>
        /// <param name="discardPosition">Specify which ticket position.</param>
        /// <param name="suppressExc">Indicate if exception is suppressed.</param>
        public void DiscardTicket(TicketPosition discardPosition, bool suppressExc)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.DiscardTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // The caller's suppressExc flag goes straight to the producer; whatever exception
                // the producer still reports in its result is handled by the same None check
                // below.
                TicketProcessingResult res = _ticketProducer.DiscardTicket(discardPosition, suppressExc);
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.DiscardTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.DiscardTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Discard all tickets.
        /// </summary>
        public void DiscardAllTickets()
        {
            // Same guard as the single-ticket discards; the entry trace is not written when it
            // fails.
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.DiscardAllTickets() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Discards every ticket the producer holds rather than one; failures follow the
                // same rules as DiscardTicket, including the silent DeviceException catch.
                TicketProcessingResult res = _ticketProducer.DiscardAllTickets();
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.DiscardAllTickets() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.DiscardAllTickets() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Discard all tickets.
        /// </summary>
        /// <param name="discardPosition">Specify which ticket position.</param>
        public void DiscardAllTickets(TicketPosition discardPosition)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.DiscardAllTickets() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Position-specific variant with exception suppression turned off, matching the
                // single-ticket overload that takes only a position.
                TicketProcessingResult res = _ticketProducer.DiscardAllTickets(discardPosition, false);
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.DiscardAllTickets() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.DiscardAllTickets() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Discard all tickets.
        /// </summary>
        /// <param name="discardPosition">Specify which ticket position.</param>
        /// <param name="suppressExc">Indicate if exception is suppressed.</param>
        public void DiscardAllTickets(TicketPosition discardPosition,bool suppressExc)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.DiscardAllTickets() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Both the position and the suppression flag come from the caller; the
                // two-argument overload above fixes the flag to false.
                TicketProcessingResult res = _ticketProducer.DiscardAllTickets(discardPosition, suppressExc);
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.DiscardAllTickets() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.DiscardAllTickets() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }
        #endregion

        #region EjectTicket
        /// <summary>
        /// Eject ticket.
        /// </summary>
        public void EjectTicket()
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.EjectTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Eject also swallows DeviceException, so a device fault during eject returns
                // normally with the finished trace written.
                TicketProcessingResult res = _ticketProducer.EjectTicket();
                if (res.DialogResult == System.Windows.Forms.DialogResult.None && res.Exception != null)
                {
                    throw (res.Exception);
                }
            }
            catch (DeviceException)
            {
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.EjectTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.EjectTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }
        /// <summary>
        /// Eject or remove ticket.
        /// </summary>
        /// <param name="dc"></param>
        public void EjectOrRemoveTicket(DC.DataCarrier dc)
        {
            // Defaults to a fresh processing context and a manual-removal timeout of 15000.
            EjectOrRemoveTicket(dc, new TicketProcessingContext(), 15000);
        }

        /// <summary>
        /// Eject or remove ticket.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="context">Provides ticket processing context.</param>
        public void EjectOrRemoveTicket(DC.DataCarrier dc, TicketProcessingContext context)
        {
            // Keeps the caller's context but uses the same default timeout of 15000.
            EjectOrRemoveTicket(dc, context, 15000);
        }

        /// <summary>
        /// Eject or remove ticket.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="manualRemoveTimeout">Wait timeout for manual ticket removal. A value of -1 means an unlimited timeout.</param>
        public void EjectOrRemoveTicket(DC.DataCarrier dc, int manualRemoveTimeout)
        {
            // Supplies a fresh context; the caller's timeout, including -1 for no limit, is passed
            // on unchanged.
            EjectOrRemoveTicket(dc, new TicketProcessingContext(), manualRemoveTimeout);
        }

        /// <summary>
        /// Eject or remove ticket.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="manualRemoveTimeout">Wait timeout for manual ticket removal. A value of -1 means an unlimited timeout.</param>
        public void EjectOrRemoveTicket(DC.DataCarrier dc, TicketProcessingContext context, int manualRemoveTimeout)
        {
            // The context is checked before the producer, so a null context is reported as
            // ArgumentNullException even when the producer is missing.
            if (context == null)
                throw new ArgumentNullException("context");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.EjectOrRemoveTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // The data carrier is passed on without a null check here; any check on it belongs
                // to the producer.
                var result = _ticketProducer.EjectOrRemoveTicket(dc,
                    manualRemoveTimeout,
                    context);
                // Unlike the discard and eject methods there is no DeviceException catch, so every
                // failure, device errors included, reaches the caller wrapped.
                if (result.DialogResult == System.Windows.Forms.DialogResult.None && result.Exception != null)
                {
                    throw (result.Exception);
                }
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.EjectOrRemoveTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                // Released in the finally block, so a manual-removal timeout that surfaces as an
                // exception still frees the producer.
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.EjectOrRemoveTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }

        /// <summary>
        /// Begin an asynchronous eject or remove ticket operation for a given data carrier.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state">The System.Object passed to the System.IAsyncResult.AsyncState property.</param>
        public AsyncOperation BeginEjectOrRemoveTicket(DC.DataCarrier dc, AsyncCallback finishedCallback, object state)
        {
            // Starts the operation with a fresh processing context; the caller still owns the
            // returned object and must pass it to EndEjectOrRemoveTicket.
            return BeginEjectOrRemoveTicket(dc, new TicketProcessingContext(), finishedCallback, state);
        }

        /// <summary>
        /// Begin an asynchronous eject or remove ticket operation for a given data carrier.
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="finishedCallback"></param>
        /// <param name="state">The System.Object passed to the System.IAsyncResult.AsyncState property.</param>
        public AsyncOperation BeginEjectOrRemoveTicket(DC.DataCarrier dc, TicketProcessingContext context, AsyncCallback finishedCallback, object state)
        {
            // Both guards run before the operation object exists, so these two exceptions are
            // thrown directly and never wrapped.
            if (context == null)
                throw new ArgumentNullException("context");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketHandler.BeginEjectOrRemoveTicket(): TicketProducer must be defined.");

            Trace.Write("TicketHandler.BeginEjectOrRemoveTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // Declared outside the try so the catch block can dispose a partly started operation.
            EjectOrRemoveTicketAsyncOperation ejectOrRemoveAsyncOperation = null;
            try
            {
                // No Claim is made here; the producer is handed to the operation object, which
                // performs the work asynchronously.
                ejectOrRemoveAsyncOperation = new EjectOrRemoveTicketAsyncOperation(_ticketProducer, dc, context, finishedCallback, state);
                // If starting throws, the operation is disposed below and never returned, so the
                // caller has nothing to pass to the End method.
                ejectOrRemoveAsyncOperation.BeginOperation();
            }
            catch (Exception ex)
            {
                // The object is disposed only if its constructor finished; a constructor failure
                // leaves the variable null and there is nothing to dispose.
                ejectOrRemoveAsyncOperation?.Dispose();
                string explanation = "TicketHandler.BeginEjectOrRemoveTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }

            Trace.Write("TicketHandler.BeginEjectOrRemoveTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // The returned object is both the IAsyncResult for EndEjectOrRemoveTicket and the
            // disposable that the End method cleans up.
            return ejectOrRemoveAsyncOperation;
        }

        /// <summary>
        /// End a pending asynchronous eject or remove ticket operation.
        /// </summary>
        /// <param name="ar"></param>
        public void EndEjectOrRemoveTicket(IAsyncResult ar)
        {
            // No producer check here: the operation object carries the producer it was started
            // with, so this works even after the handler's producer field was cleared.
            try
            {
                // The as cast and the type check below together reject null and any other
                // IAsyncResult, including an erase operation, with "wrong type".
                EjectOrRemoveTicketAsyncOperation op = ar as EjectOrRemoveTicketAsyncOperation;
                if (!(ar is EjectOrRemoveTicketAsyncOperation))
                    throw new InvalidOperationException("wrong type");

                // EndOperation supplies the result; its exception is thrown unwrapped, since this
                // method has no catch block.
                var result = op.EndOperation();
                if (result.DialogResult == System.Windows.Forms.DialogResult.None && result.Exception != null)
                {
                    throw (result.Exception);
                }
            }
            finally 
            {
                // The operation is disposed on every path, including the "wrong type" path; after
                // this call the same IAsyncResult must not be ended again.
                if (ar is IDisposable)
                    ((IDisposable)ar).Dispose();
            }
        }
        #endregion

        #region TransportTicket
        /// <summary>
        /// Transport ticket by issuing an explicit ticket transport to a device that supports setting the ticket position.
        /// </summary>
        /// <param name="source">Specify a source position for transport.</param>
        /// <param name="destination">Specify a destination position for transport.</param>
        public void TransportTicket(TicketPosition source, TicketPosition destination)
        {
            // Same claim, call, check and release path as eject, without the silent
            // DeviceException catch.
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.TransportTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            try
            {
                _ticketProducer.Claim();
                // Source and destination go to the producer unchecked, so a device that cannot set
                // positions reports that through the result or an exception.
                var result = _ticketProducer.TransportTicket(source, destination);
                if (result.DialogResult == System.Windows.Forms.DialogResult.None && result.Exception != null)
                {
                    throw (result.Exception);
                }
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.TransportTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.TransportTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
        }
        #endregion

        #region EraseTicket
        /// <summary>
        /// Erase ticket.
        /// </summary>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <returns></returns>
        public TicketHandlerResult EraseTicket(bool eject)
        {
            return EraseTicket(new TicketProcessingContext(), eject);
        }

        /// <summary>
        /// Erase ticket.
        /// </summary>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <returns></returns>
        public TicketHandlerResult EraseTicket(TicketProcessingContext context, bool eject)
        {
            // Context null check first, then producer, matching the other context-taking
            // overloads.
            if (context == null)
                throw new ArgumentNullException("context");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            // Unlike the other entry traces, this one also records the eject flag, for example
            // "Eject=True".
            Trace.Write("TicketHandler.EraseTicket() entered - Eject=" + eject.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // Created before the try but only given a dialog result on success; on failure the
            // exception leaves the method and this object is dropped.
            TicketHandlerResult rsp = new TicketHandlerResult();
            try
            {
                _ticketProducer.Claim();
                // Only Eject is set; other erase parameters keep their defaults, and no feed
                // position is given, so the producer chooses where the ticket comes from.
                TicketEraseParams tep = new TicketEraseParams();
                tep.Eject = eject;
                // The media type is always SkiPass in this class; callers cannot pick another one.
                TicketProcessingResult ret = _ticketProducer.EraseTicket(TorvoZo.Oss.Common.Ticketing.TicketMediaType.SkiPass, tep, context);
                if (ret.DialogResult == System.Windows.Forms.DialogResult.None && ret.Exception != null)
                {
                    throw (ret.Exception);
                }
                // The caller receives the producer's dialog result, which may be other than None
                // even when the result also held an exception.
                rsp.DialogResult = ret.DialogResult;
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.EraseTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.EraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return rsp;
        }

        /// <summary>
        /// Erase ticket.
        /// </summary>
        /// <param name="feedPosition">Ticket position</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <returns></returns>
        public TicketHandlerResult EraseTicket(TicketPosition feedPosition, bool eject)
        {
            return EraseTicket(feedPosition, new TicketProcessingContext(), eject);
        }

        /// <summary>
        /// Erase ticket.
        /// </summary>
        /// <param name="feedPosition">Ticket position.</param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <returns></returns>
        public TicketHandlerResult EraseTicket(TicketPosition feedPosition, TicketProcessingContext context, bool eject)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.EraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketHandlerResult rsp = new TicketHandlerResult();
            try
            {
                _ticketProducer.Claim();
                // The feed position tells the producer where to take the ticket from before
                // erasing.
                TicketFeedParams tfp = new TicketFeedParams();
                tfp.FeedPosition = feedPosition;

                TicketEraseParams tep = new TicketEraseParams();
                tep.Eject = eject;

                // Uses the producer overload that takes both feed and erase parameters; only the
                // feed position and eject flag are set.
                TicketProcessingResult ret = _ticketProducer.EraseTicket(TorvoZo.Oss.Common.Ticketing.TicketMediaType.SkiPass, tfp, tep, context);
                if (ret.DialogResult == System.Windows.Forms.DialogResult.None && ret.Exception != null)
                {
                    throw (ret.Exception);
                }
                rsp.DialogResult = ret.DialogResult;
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.EraseTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.EraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return rsp;
        }

        /// <summary>
        /// Erase ticket.
        /// </summary>
        /// <param name="feedPosition">Ticket position.</param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="eraseIntensity">Erase intensity (in %).</param>
        /// <param name="printHeadPressure">Print head pressure (in %).</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <returns></returns>
        public TicketHandlerResult EraseTicket(TicketPosition feedPosition, TicketProcessingContext context, int? eraseIntensity, int? printHeadPressure, bool eject)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            Trace.Write("TicketHandler.EraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketHandlerResult rsp = new TicketHandlerResult();
            try
            {
                _ticketProducer.Claim();
                TicketFeedParams tfp = new TicketFeedParams();
                tfp.FeedPosition = feedPosition;                

                TicketEraseParams tep = new TicketEraseParams();
                // Null is passed through so the producer can use its own pressure; a value such as
                // 60 is sent unchanged.
                tep.PrintHeadPressure = printHeadPressure;
                // Converts the nullable int to a nullable float: 80 becomes 80.0f and null stays
                // null rather than becoming 0.
                tep.EraseIntensity = (eraseIntensity == null) ? (float?)null : (float)(int)eraseIntensity;
                tep.Eject = eject;

                TicketProcessingResult ret = _ticketProducer.EraseTicket(TorvoZo.Oss.Common.Ticketing.TicketMediaType.SkiPass, tfp, tep, context);
                if (ret.DialogResult == System.Windows.Forms.DialogResult.None && ret.Exception != null)
                {
                    throw (ret.Exception);
                }
                rsp.DialogResult = ret.DialogResult;
            }
            catch (Exception ex)
            {
                string explanation = "TicketHandler.EraseTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }
            finally
            {
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.EraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return rsp;
        }

        /// <summary>
        /// Begin an asynchronous TicketEraserTT.
        /// </summary>
        /// <param name="feedPosition">Ticket position.</param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="eraseIntensity">Erase intensity (in %).</param>
        /// <param name="printHeadPressure">Print head pressure (in %).</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <param name="finishedCallback"></param>
        /// <param name="state">The System.Object passed to the System.IAsyncResult.AsyncState property.</param>
        /// <returns></returns>
        public AsyncOperation BeginEraseTicket(TicketPosition feedPosition, TicketProcessingContext context, int? eraseIntensity, int? printHeadPressure, bool eject, AsyncCallback finishedCallback, object state)
        {
            // The context is the only argument checked; the feed position and callback go to the
            // operation as given.
            if (context == null)
                throw new ArgumentNullException("context");

            // The entry trace comes before the producer check here, so a missing producer still
            // leaves an "entered" line in the log.
            Trace.Write("TicketHandler.BeginEraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            // Typed as the base AsyncOperation so the catch block and the return can use it
            // without a cast.
            AsyncOperation eraseAsyncOperation = null;
            try
            {
                // The parameter objects are built inside the try, so even an error while filling
                // them is wrapped and traced.
                TicketFeedParams tfp = new TicketFeedParams();
                tfp.FeedPosition = feedPosition;

                TicketEraseParams tep = new TicketEraseParams();
                tep.PrintHeadPressure = printHeadPressure;
                tep.EraseIntensity = (eraseIntensity == null) ? (float?)null : (float)(int)eraseIntensity;
                tep.Eject = eject;

                // Captures the producer, SkiPass media type and both parameter objects; no Claim
                // is made by this method.
                eraseAsyncOperation = new EraseTicketAsyncOperation(_ticketProducer, TorvoZo.Oss.Common.Ticketing.TicketMediaType.SkiPass, tfp, tep, context, finishedCallback, state);
                // On failure the catch disposes the operation and wraps the error, so a null or
                // half-started operation is never returned.
                eraseAsyncOperation.BeginOperation();
            }
            catch (Exception ex)
            {
                // Only a fully constructed operation can be disposed; a constructor failure leaves
                // the variable null.
                if (eraseAsyncOperation != null)
                    eraseAsyncOperation.Dispose();
                string explanation = "TicketHandler.BeginEraseTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }

            Trace.Write("TicketHandler.BeginEraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // Must be passed to EndEraseTicket, which reads the result and disposes the operation.
            return eraseAsyncOperation;
        }


        /// <summary>
        /// Begin an asynchronous TicketEraserTT.
        /// </summary>
        /// <param name="feedPosition">Ticket position.</param>
        /// <param name="context">Provides ticket processing context.</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <param name="finishedCallback"></param>
        /// <param name="state">The System.Object passed to the System.IAsyncResult.AsyncState property.</param>
        /// <returns></returns>
        public AsyncOperation BeginEraseTicket(TicketPosition feedPosition, TicketProcessingContext context, bool eject, AsyncCallback finishedCallback, object state)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Trace.Write("TicketHandler.BeginEraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            AsyncOperation eraseAsyncOperation = null;
            try
            {
                TicketFeedParams tfp = new TicketFeedParams();
                tfp.FeedPosition = feedPosition;

                TicketEraseParams tep = new TicketEraseParams();
                // Without intensity and pressure arguments those erase parameters keep their
                // defaults, unlike the seven-argument overload.
                tep.Eject = eject;

                eraseAsyncOperation = new EraseTicketAsyncOperation(_ticketProducer, TorvoZo.Oss.Common.Ticketing.TicketMediaType.SkiPass, tfp, tep, context, finishedCallback, state);
                eraseAsyncOperation.BeginOperation();
            }
            catch (Exception ex)
            {
                if (eraseAsyncOperation != null)
                    eraseAsyncOperation.Dispose();
                string explanation = "TicketHandler.BeginEraseTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), explanation);
                if (newEx != null)
                    throw (newEx);
                else
                    throw;
            }

            Trace.Write("TicketHandler.BeginEraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return eraseAsyncOperation;
        }

        /// <summary>
        /// Begin an asynchronous TicketEraserTT.
        /// </summary>
        /// <param name="feedPosition">Ticket position</param>
        /// <param name="eject">Indicates if the ticket has to be ejected after erasing.</param>
        /// <param name="finishedCallback"></param>
        /// <param name="state">The System.Object passed to the System.IAsyncResult.AsyncState property.</param>
        /// <returns></returns>
        public AsyncOperation BeginEraseTicket(TicketPosition feedPosition, bool eject, AsyncCallback finishedCallback, object state)
        {
            // Supplies a fresh context and forwards to the overload that leaves intensity and
            // pressure unset.
            return BeginEraseTicket(feedPosition, new TicketProcessingContext(), eject, finishedCallback, state);
        }

        /// <summary>
        /// End a pending asynchronous TicketEraserTT operation.
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public TicketHandlerResult EndEraseTicket(IAsyncResult ar)
        {
            Trace.Write("TicketHandler.EndEraseTicket() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // Starts as None and is replaced only after a successful EndOperation; on any
            // exception this value is never returned.
            TicketHandlerResult rsp = new TicketHandlerResult(DialogResult.None);
            try
            {
                // Rejects null and any non-erase IAsyncResult, for example one from
                // BeginEjectOrRemoveTicket, before EndOperation is called.
                EraseTicketAsyncOperation op = ar as EraseTicketAsyncOperation;
                if (!(ar is EraseTicketAsyncOperation))
                    throw new InvalidOperationException("wrong type");

                // The exception from the result is rethrown as it is; unlike the synchronous erase
                // it is not wrapped or traced through SalesServiceManager.
                TicketProcessingResult ret = op.EndOperation();
                if (ret.DialogResult == System.Windows.Forms.DialogResult.None && ret.Exception != null)
                {
                    throw ret.Exception;
                }

                // The caller gets the operation's dialog result, which may be other than None even
                // if an exception was also reported.
                rsp = new TicketHandlerResult(ret.DialogResult);
            }
            finally 
            {
                // Disposal happens on success and failure alike, so each erase operation can be
                // ended only once.
                if (ar is IDisposable)
                    ((IDisposable)ar).Dispose();
            }

            Trace.Write("TicketHandler.EndEraseTicket() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // Reached only when EndOperation succeeded and its result was not an unhandled
            // failure.
            return rsp;
        }
        #endregion
    }
}
