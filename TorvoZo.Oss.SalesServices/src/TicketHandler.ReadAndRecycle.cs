using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.ServiceModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.UserRoleRights;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Device handler for all tasks concerning tickets like coding or reading.
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        #region (ReadTicket)
        /// <summary>
        /// Starts an asynchronous ticket read operation and sets the feed params properly.
        /// Once the ticket is read/timed out/cancelled/etc. a callback is invoked.
        /// These cards will be read: "feedPosition" chip, "feedPosition" mag, "Default" mag.
        /// </summary>
        /// <param name="ticketMedias">Media types to be read.</param>
        /// <param name="readSettings">Settings for the read operation, like feed position, technology and antenna usage.</param>
        /// <param name="context">Data context.</param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <param name="readFinishedCallback">Read finished callback.</param>
        /// <param name="state">User state for the callback functiom.</param>
        /// <returns>AsyncOperation instance</returns>
        public AsyncOperation BeginReadTicket(TicketMedia[] ticketMedias, ReadTicketSettings readSettings
            , TicketProcessingContext context, int timeout, AsyncCallback readFinishedCallback, Object state)
        {
            // All argument and producer checks run before anything is traced or a device operation
            // is built, so a rejected call leaves no trace entry.
            if (ticketMedias == null)
            {
                throw new ArgumentNullException("ticketMedias");
            }

            if (readSettings == null)
            {
                throw new ArgumentNullException("readSettings");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketHandler.BeginReadTicket: TicketProducer must be defined.");
            }

            ReadTicketAsyncOperation? operation = null;

            Trace.Write("TicketHandler.BeginReadTicket() entered - TicketMediaType=" + ticketMedias.ToString(),
                TraceLevel.Verbose, "TH", "OSS");
            try
            {
                TicketFeedParams ticketFeed = new TicketFeedParams();
                ticketFeed.FeedPosition = readSettings.FeedPosition;

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.Eject = readSettings.Eject;
                readParams.RetriesOnError = readSettings.RetriesOnError;
                readParams.Technology = readSettings.Technology;
                readParams.SecureReadOptions = readSettings.SecureReadOptions;
                readParams.ReadPositions = _ticketProducer.DetermineAllReadPositions(ticketMedias);

                // With default antenna usage and exactly one media, the list of all read positions
                // built above is replaced by the single position for that media type. With zero or
                // two or more medias, or any other antenna usage, the full list stays. For
                // example, one Turnstile media with AntennaUsage.All still reads at every position
                // DetermineAllReadPositions returns.
                if (readSettings.ReadAntennaUsage == AntennaUsage.Single &&
                    ticketMedias.Length == 1)
                {
                    // backward compatibility
                    readParams.ReadPositions =
                        _ticketProducer.DetermineSingleReadPosition(ticketMedias[0].TicketMediaType);
                }

                if (readSettings.SerialNumberOnly)
                {
                    readParams.ReadOption = DataCarrierReadOption.SerialnumberOnly;
                }

                if (readSettings.OnCardCompatibility)
                {
                    // ReadMagneticIfChip is ORed onto the requested technology, so the
                    // technologies asked for are kept. For example, ReadContactless becomes
                    // ReadContactless | ReadMagneticIfChip. This must come after the plain
                    // Technology assignment above, or that line would drop the extra flag.
                    readParams.Technology = readSettings.Technology | DataCarrierTechnology.ReadMagneticIfChip;
                }

                readParams.Iso14443AUidStandard = readSettings.Iso14443AUidStandard;
                readParams.AllowedRfidTicketManufacturersCheckAlgorithm = readSettings.AllowedManufacturersCheckAlgorithm;

                // Each allowed manufacturer is copied into a new RfidManufacturer, so the read
                // parameters do not share the settings' entries.
                foreach (var manufacturer in readSettings.AllowedRfidManufacturers)
                {
                    readParams.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(manufacturer.Name, manufacturer.Code));
                }

                // A cancelable read uses a different operation type. Both types take the same
                // arguments and are ended through EndReadTicket.
                if (readSettings.Cancelable)
                {
                    operation = new CancelableReadDataCarrierAsyncOperation(
                        _ticketProducer, ticketMedias, ticketFeed, readParams, context, timeout, readFinishedCallback, state);
                }
                else
                {
                    operation = new SimpleReadTicketAsyncOperation(
                        _ticketProducer, ticketMedias, ticketFeed, readParams, context, timeout, readFinishedCallback, state);
                }

                operation.BeginOperation();

                System.Threading.Thread.Sleep(0);
            }
            catch (Exception ex)
            {
                // The operation is not null only when it was constructed and then BeginOperation
                // or a later step threw. It is disposed here because the caller never receives it
                // and so can never end it.
                if (operation != null)
                {
                    operation.Dispose();
                }

                const string message = "TicketHandler.BeginReadTicket() failed";
                // When no wrapped exception comes back, the bare throw rethrows the original
                // exception and keeps its stack trace.
                Exception? handledCommException = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), message);
                if (handledCommException != null)
                {
                    throw handledCommException;
                }
                else
                {
                    throw;
                }
            }
            Trace.Write("TicketHandler.BeginReadTicket() finished",
                TraceLevel.Verbose, "TH", "OSS");
            return (AsyncOperation)(operation);
        }

        /// <summary>
        /// Finds out whether the read operation was successful or not and returns OperationResult
        /// </summary>
        /// <param name="ar"></param>
        /// <returns>CardNr of card read</returns>
        public DataCarrier EndReadTicket(IAsyncResult ar)
        {
            Trace.Write("TicketHandler.EndReadTicket() entered",
                TraceLevel.Verbose, "TH", "OSS");
            DataCarrier? dataCarrier = null;
            try
            {
                ReadTicketAsyncOperation? operation = ar as ReadTicketAsyncOperation;
                // A null argument also fails this type test, so it is reported as "wrong type"
                // instead of as a null argument.
                if (!(ar is ReadTicketAsyncOperation))
                {
                    throw new InvalidOperationException("wrong type");
                }

                TicketProcessingResult result = operation.EndOperation();
                // A device exception only counts as a failure while no dialog result is set. Once
                // the dialog returned something other than None, the exception is not thrown and
                // the data carrier is returned as it stands.
                if ((result.DialogResult == DialogResult.None) &&
                    (result.Exception != null))
                {
                    Exception ex = result.Exception;
                    const string message = "TicketHandler.EndReadTicket() failed";

                    Exception? handledException = SalesServices.SalesServiceManager.WrapAndTraceException(
                        ex, SalesServices.SalesServiceManager.AnalyzeException(ex), message);
                    if (handledException != null)
                    {
                        throw handledException;
                    }
                    ExceptionDispatchInfo.Capture(ex).Throw();
                }
                dataCarrier = operation.DataCarrier;
            }
            finally
            {
                // The async result is disposed even when EndOperation or the result check throws,
                // so an operation can be ended only once.
                if (ar is IDisposable)
                {
                    ((IDisposable)ar).Dispose();
                }
            }
            Trace.Write("TicketHandler.EndReadTicket() entered",
                TraceLevel.Verbose, "TH", "OSS");
            return dataCarrier;
        }

        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// <para>These cards will be read: "feedPosition" chip, "feedPosition" mag, "Default" mag.</para>
        /// </summary>
        /// <param name="ticketMediaType"></param>
        /// <param name="feedPosition">Position to feed the ticket before reading.</param>
        /// <param name="ejectAfterRead"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>The DataCarrier that was read. This parameter is passed uninitialized.</returns>
        public DataCarrier ReadTicket(TicketMediaType ticketMediaType, TicketPosition feedPosition,
            bool ejectAfterRead, int timeout)
        {
            // This is a convenience overload: all antennas, contactless and magnetic reading, and
            // a fresh context.
            ReadTicketSettings readSettings = new ReadTicketSettings();
            readSettings.ReadAntennaUsage = AntennaUsage.All;
            readSettings.Technology = DataCarrierTechnology.ReadContactless | DataCarrierTechnology.ReadMagnetic;
            readSettings.FeedPosition = feedPosition;
            readSettings.Eject = ejectAfterRead;

            return this.ReadTicket(new TicketMediaType[] { ticketMediaType }, readSettings, new TicketProcessingContext(), timeout);
        }
        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// <para>These cards will be read: "feedPosition" chip, "feedPosition" mag, "Default" mag.</para>
        /// </summary>
        /// <param name="ticketMediaTypes"></param>
        /// <param name="feedPosition">Position to feed the ticket before reading.</param>
        /// <param name="ejectAfterRead"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>The DataCarrier that was read. This parameter is passed uninitialized.</returns>
        public DataCarrier ReadTicket(TicketMediaType[] ticketMediaTypes, TicketPosition feedPosition,
            bool ejectAfterRead, int timeout)
        {
            // This is a convenience overload: all antennas, contactless and magnetic reading, and
            // a fresh context.
            ReadTicketSettings readSettings = new ReadTicketSettings();
            readSettings.ReadAntennaUsage = AntennaUsage.All;
            readSettings.Technology = DataCarrierTechnology.ReadContactless | DataCarrierTechnology.ReadMagnetic;
            readSettings.FeedPosition = feedPosition;
            readSettings.Eject = ejectAfterRead;

            return this.ReadTicket(ticketMediaTypes, readSettings, new TicketProcessingContext(), timeout);
        }
        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// <para>These cards will be read: "feedPosition" chip, "feedPosition" mag, "Default" mag.</para>
        /// </summary>
        /// <param name="ticketMediaType"></param>
        /// <param name="feedPosition">Position to feed the ticket before reading.</param>
        /// <param name="technology"></param>
        /// <param name="ejectAfterRead"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>The DataCarrier that was read. This parameter is passed uninitialized.</returns>
        public DataCarrier ReadTicket(TicketMediaType ticketMediaType, TicketPosition feedPosition, DataCarrierTechnology technology,
            bool ejectAfterRead, int timeout)
        {
            // This is a convenience overload: all antennas, the given technology, and a fresh
            // context.
            ReadTicketSettings readSettings = new ReadTicketSettings();
            readSettings.ReadAntennaUsage = AntennaUsage.All;
            readSettings.Technology = technology;
            readSettings.FeedPosition = feedPosition;
            readSettings.Eject = ejectAfterRead;

            return this.ReadTicket(new TicketMediaType[] { ticketMediaType }, readSettings, new TicketProcessingContext(), timeout);
        }
        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// <para>These cards will be read: "feedPosition" chip, "feedPosition" mag, "Default" mag.</para>
        /// </summary>
        /// <param name="ticketMediaTypes"></param>
        /// <param name="feedPosition">Position to feed the ticket before reading.</param>
        /// <param name="technology"></param>
        /// <param name="ejectAfterRead"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>The DataCarrier that was read. This parameter is passed uninitialized.</returns>
        public DataCarrier ReadTicket(TicketMediaType[] ticketMediaTypes, TicketPosition feedPosition, DataCarrierTechnology technology,
            bool ejectAfterRead, int timeout)
        {
            // This is a convenience overload: all antennas, the given technology, and a fresh
            // context.
            ReadTicketSettings readSettings = new ReadTicketSettings();
            readSettings.ReadAntennaUsage = AntennaUsage.All;
            readSettings.Technology = technology;
            readSettings.FeedPosition = feedPosition;
            readSettings.Eject = ejectAfterRead;

            return this.ReadTicket(ticketMediaTypes, readSettings, new TicketProcessingContext(), timeout);
        }
        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// </summary>
        /// <param name="ticketMediaTypes"></param>
        /// <param name="readSettings">The following TicketService.ReadTicketSettings will be passed to the ticket reader: ReadAntennaUsage, FeedPosition.</param>
        /// <param name="context"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns></returns>
        public DataCarrier ReadTicket(TicketMediaType[] ticketMediaTypes, ReadTicketSettings readSettings, TicketProcessingContext context, int timeout)
        {
            // Each media type is wrapped in its own TicketMedia, keeping the order of the array.
            List<TicketMedia> medias = new List<TicketMedia>();
            foreach (var mediaType in ticketMediaTypes)
            {
                medias.Add(new TicketMedia(mediaType));
            }
            return ReadTicket(medias.ToArray(), readSettings, context, timeout);
        }
        /// <summary>
        /// Starts a ticket read operation and sets the feed params properly.
        /// This method returns the the DataCarrier that was read and might block 
        /// until that ticket has been read as long as defined by the timeout.
        /// </summary>
        /// <param name="ticketMedias"></param>
        /// <param name="readSettings">The following TicketService.ReadTicketSettings will be passed to the ticket reader: ReadAntennaUsage, FeedPosition.</param>
        /// <param name="context"></param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns></returns>
        public DataCarrier ReadTicket(TicketMedia[] ticketMedias, ReadTicketSettings readSettings, TicketProcessingContext context, int timeout)
        {
            // These checks run before the trace entry and before the device is claimed. Unlike
            // BeginReadTicket, context is not checked here.
            if (ticketMedias == null)
            {
                throw new ArgumentNullException("ticketMedias");
            }

            if (readSettings == null)
            {
                throw new ArgumentNullException("readSettings");
            }

            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketHandler.ReadTicket: TicketProducer must be defined.");
            }

            Trace.Write("TicketHandler.ReadTicket() entered",
                TraceLevel.Verbose, "TH", "OSS");
            DataCarrier? dataCarrier = null;
            // The start time is taken before the device is claimed and read, so the elapsed time
            // traced below includes any wait for the ticket.
            DateTime start = System.DateTime.Now;
            try
            {
                // -1 is the only value replaced by the configured default feed timeout. Every
                // other value, including 0, is passed to the device as given, in milliseconds.
                if (timeout == -1)
                {
                    timeout = _config.DefaultFeedTimeout;
                }

                TicketFeedParams ticketFeed = new TicketFeedParams();
                ticketFeed.FeedPosition = readSettings.FeedPosition;

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.Eject = readSettings.Eject;
                readParams.RetriesOnError = readSettings.RetriesOnError;
                readParams.Technology = readSettings.Technology;
                readParams.SecureReadOptions = readSettings.SecureReadOptions;
                readParams.ReadPositions = _ticketProducer.DetermineAllReadPositions(ticketMedias);

                // With default antenna usage and exactly one media, the list of all read positions
                // built above is replaced by the single position for that media type. With zero or
                // two or more medias, or any other antenna usage, the full list stays. This must
                // come after the all-positions assignment, or it would be overwritten.
                if (readSettings.ReadAntennaUsage == AntennaUsage.Single &&
                    ticketMedias.Length == 1)
                {
                    // backward compatibility
                    readParams.ReadPositions =
                        _ticketProducer.DetermineSingleReadPosition(ticketMedias[0].TicketMediaType);
                }

                if (readSettings.SerialNumberOnly)
                {
                    readParams.ReadOption = DataCarrierReadOption.SerialnumberOnly;
                }

                if (readSettings.OnCardCompatibility)
                {
                    // ReadMagneticIfChip is ORed onto the requested technology, so the
                    // technologies asked for are kept. This must come after the plain Technology
                    // assignment above, or that line would drop the extra flag.
                    readParams.Technology = readSettings.Technology | DataCarrierTechnology.ReadMagneticIfChip;
                }

                readParams.Iso14443AUidStandard = readSettings.Iso14443AUidStandard;
                readParams.AllowedRfidTicketManufacturersCheckAlgorithm = readSettings.AllowedManufacturersCheckAlgorithm;

                // Each allowed manufacturer is copied into a new RfidManufacturer, so the read
                // parameters do not share the settings' entries.
                foreach (var manufacturer in readSettings.AllowedRfidManufacturers)
                {
                    readParams.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(manufacturer.Name, manufacturer.Code));
                }

                // Read from device simulator?
                CoderSimulatorDevice? deviceSimulator = TicketProducer.Device as SerialNumberInputDevice;
                if (deviceSimulator != null)
                {
                    dataCarrier = deviceSimulator.ReadDataCarrier(ticketFeed, readParams, timeout).DataCarrier;
                }
                else 
                {
                    TicketProducer.Claim();

                    TicketProcessingResult ticketProcessingResult = _ticketProducer.ReadDataCarrier(
                        ticketMedias, timeout, ticketFeed, readParams, context);

                    // A device exception only counts as a failure while no dialog result is set.
                    // Once the dialog returned something other than None, the exception is ignored
                    // and whatever data carrier the result holds, possibly null, is returned.
                    if ((ticketProcessingResult.DialogResult == DialogResult.None) &&
                        (ticketProcessingResult.Exception != null))
                    {
                        throw ticketProcessingResult.Exception;
                    }

                    dataCarrier = ticketProcessingResult.DataCarrier;
                }
            }
            catch (Exception ex)
            {
                // A read that found no data carrier is traced at Info level instead of as a
                // failure. It is still wrapped and rethrown below, so callers see it as an
                // exception either way.
                if (ex as DeviceException is DeviceException deviceException &&
                    deviceException.Error == DeviceErrorCode.NoDataCarrierRead)
                {
                    Trace.Write("TicketHandler.ReadTicket(): No data carrier read",
                        TraceLevel.Info, "TH", "OSS");
                }
                else
                {
                    SalesServiceManager.TraceExceptionHelper(ex, "TicketHandler.ReadTicket() failed");
                }

                const string message = "TicketHandler.ReadTicket() failed";
                // WrapException may return null. In that case the bare throw rethrows the original
                // exception and keeps its stack trace.
                Exception? handledCommException = SalesServiceManager.WrapException(ex, SalesServiceManager.AnalyzeException(ex), message);
                if (handledCommException != null)
                {
                    throw handledCommException;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                TicketProducer.Release();
            }

            if (dataCarrier != null)
            {
                Trace.Write("TicketHandler.ReadTicket(): DataCarrier=" + dataCarrier.Xml,
                    TraceLevel.Verbose, "TH", "OSS");
            }
            else
            {
                Trace.Write("TicketHandler.ReadTicket(): No DataCarrier read",
                    TraceLevel.Verbose, "TH", "OSS");
            }
            TimeSpan elapsed = DateTime.Now - start;
            // The invariant culture keeps the decimal separator in the trace the same on every
            // machine.
            Trace.Write("TicketHandler.ReadTicket() finished - elapsed time is " + elapsed.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "TH", "OSS");
            return dataCarrier;
        }

        #endregion

        #region (RecycleTicket)

        /// <summary>
        /// This overload reads without secure read options and otherwise forwards its arguments
        /// unchanged.
        /// </summary>
        public TicketHandlerResult RecycleTicket(TicketPosition feedPosition, 
            List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketProcessingContext context, int eraseIntensity, int printHeadPressure, Boolean eject)
        {
            return RecycleTicket(feedPosition, applNrToDelete, compNrToDelete, occCompNrToDelete,
                context, eraseIntensity, printHeadPressure, SecureReadOptions.None, eject);
        }

        /// <summary>
        /// Reads single turnstile ticket and compares applNr, compNr and occCompNr from locked fields to the delete lists. 
        /// If all fields match, the ticket will be erased.
        /// </summary>
        /// <param name="feedPosition"></param>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="context">Context used for creating printing. Will be returned by EncodeFinished event.</param>
        public TicketHandlerResult RecycleTicket(TicketPosition feedPosition,
            List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketProcessingContext context, int eraseIntensity, int printHeadPressure,
            SecureReadOptions securityFlags, Boolean eject)
        {
            // All four inputs and the producer are checked before the device is claimed, so a
            // rejected call never reaches the finally block's Release.
            if (applNrToDelete == null)
            {
                throw new ArgumentNullException("applNrToDelete");
            }

            if (compNrToDelete == null)
            {
                throw new ArgumentNullException("compNrToDelete");
            }

            if (occCompNrToDelete == null)
            {
                throw new ArgumentNullException("occCompNrToDelete");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }


            // Every number is followed by ", ", so the list 3, 7 is traced as "{3, 7, }" and an
            // empty list as "{}". The lists are only read here, never changed.
            StringBuilder tracestr = new StringBuilder();

            tracestr.Append("ApplicationNr to Delete: {");
            foreach (var nr in applNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, CompanyNr to Delete: {");
            foreach (var nr in compNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, OccCompanyNr to Delete: {");
            foreach (var nr in occCompNrToDelete)
            {
                tracestr.Append(nr).ToString(); ;
                tracestr.Append(", ");
            }
            tracestr.Append("}, Feed position: ");
            tracestr.Append(feedPosition.ToString());
            tracestr.Append("}, SecurityFlags: ");
            tracestr.Append(securityFlags.ToString());
            tracestr.Append("}, Eject: ");
            tracestr.Append(eject.ToString());
            Trace.Write("TicketHandler.RecycleTicket() entered - " + tracestr.ToString(),
                TraceLevel.Verbose, "TH", "OSS");
            // The result keeps its default dialog result until the device call completes without
            // an exception.
            TicketHandlerResult result = new TicketHandlerResult();
            try
            {
                // The claim sits inside the try block, so the Release in the finally block runs on
                // every exit path, including when Claim itself throws.
                TicketProducer.Claim();

                TicketFeedParams ticketFeed = new TicketFeedParams();
                ticketFeed.FeedPosition = feedPosition;

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.ReadOption = DataCarrierReadOption.Default;
                readParams.SecureReadOptions = securityFlags;
                readParams.Technology = DataCarrierTechnology.ReadMagnetic | DataCarrierTechnology.ReadContactless;
                // Recycling always reads at the single Turnstile position, whatever antenna usage
                // other reads would use.
                readParams.ReadPositions = _ticketProducer.DetermineSingleReadPosition(TicketMediaType.Turnstile);

                // Only this single recycle passes print head pressure and erase intensity. The
                // asynchronous variants set only Eject and leave the other erase settings at the
                // TicketEraseParams defaults.
                TicketEraseParams eraseParams = new TicketEraseParams();
                eraseParams.PrintHeadPressure = printHeadPressure;
                eraseParams.EraseIntensity = eraseIntensity;
                eraseParams.Eject = eject;

                // The timeout is fixed at 7000 here. It does not use the configured default feed
                // timeout that ReadTicket falls back to.
                TicketProcessingResult ticketProcessingResult = _ticketProducer.RecycleTicket(
                    TicketMediaType.Turnstile, applNrToDelete, compNrToDelete, occCompNrToDelete,
                    7000, ticketFeed, readParams, eraseParams, context);

                // A device exception only counts as a failure while the dialog result is None. In
                // every other case the dialog result is handed back to the caller and the
                // exception is not thrown.
                if ((ticketProcessingResult.DialogResult == DialogResult.None) &&
                    (ticketProcessingResult.Exception != null))
                {
                    throw ticketProcessingResult.Exception;
                }
                result.DialogResult = ticketProcessingResult.DialogResult;
            }
            catch (Exception ex)
            {
                const string message = "TicketHandler.RecycleTicket() failed.";
                // When no wrapped exception comes back, the bare throw rethrows the original
                // exception and keeps its stack trace.
                Exception? handledCommException = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), message);
                if (handledCommException != null)
                {
                    throw handledCommException;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // This runs on success, on failure and on rethrow, so the device is never left
                // claimed by this call.
                TicketProducer.Release();
            }
            Trace.Write("TicketHandler.RecycleTicket() finished",
                TraceLevel.Verbose, "TH", "OSS");
            return result;
        }


        /// <summary>
        /// Reads turnstile tickets and compares applNr, compNr and occCompNr from locked fields to the delete lists.
        /// If all fields match, the ticket will be erased. If ticket has wrong kind of locked fields, ticket will be ejected. 
        /// In this situation it should be treated as invalid ticket.
        /// After erasing was successfull, it will ask for a ticket to be inserted. This will continue until the recycling is 
        /// completed or recycling process is stopped manually.
        /// </summary>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="feedPosition"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public AsyncOperation BeginRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, Boolean eject, AsyncCallback finishedCallback, Object state)
        {
            // This overload uses no secure read options and a fresh processing context.
            return BeginRecycleTicket(applNrToDelete, compNrToDelete, occCompNrToDelete, feedPosition,
                SecureReadOptions.None, new TicketProcessingContext(), eject, finishedCallback, state);
        }

        /// <summary>
        /// This overload uses no secure read options.
        /// </summary>
        public AsyncOperation BeginRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, TicketProcessingContext context, Boolean eject, AsyncCallback finishedCallback, Object state)
        {
            return BeginRecycleTicket(applNrToDelete, compNrToDelete, occCompNrToDelete,
                feedPosition, SecureReadOptions.None, context, eject, finishedCallback, state);
        }

        /// <summary>
        /// Reads turnstile tickets and compares applNr, compNr and occCompNr from locked fields to the delete lists.
        /// If all fields match, the ticket will be erased. If ticket has wrong kind of locked fields, ticket will be ejected. 
        /// In this situation it should be treated as invalid ticket.
        /// After erasing was successfull, it will ask for a ticket to be inserted. This will continue until the recycling is 
        /// completed or recycling process is stopped manually.
        /// </summary>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="feedPosition"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public AsyncOperation BeginRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, SecureReadOptions securityFlags, TicketProcessingContext context,
            Boolean eject, AsyncCallback finishedCallback, Object state)
        {
            // These checks run before tracing and before the operation is built, so a rejected
            // call starts nothing on the device.
            if (applNrToDelete == null)
            {
                throw new ArgumentNullException("applNrToDelete");
            }

            if (compNrToDelete == null)
            {
                throw new ArgumentNullException("compNrToDelete");
            }

            if (occCompNrToDelete == null)
            {
                throw new ArgumentNullException("occCompNrToDelete");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }


            // Every number is followed by ", ", so the list 3, 7 is traced as "{3, 7, }" and an
            // empty list as "{}".
            StringBuilder tracestr = new StringBuilder();

            tracestr.Append("ApplicationNr to Delete: {");
            foreach (var nr in applNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, CompanyNr to Delete: {");
            foreach (var nr in compNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, OccCompanyNr to Delete: {");
            foreach (var nr in occCompNrToDelete)
            {
                tracestr.Append(nr).ToString(); ;
                tracestr.Append(", ");
            }
            tracestr.Append("}, Feed position: ");
            tracestr.Append(feedPosition.ToString());
            tracestr.Append("}, SecurityFlags: ");
            tracestr.Append(securityFlags.ToString());
            tracestr.Append("}, Eject: ");
            tracestr.Append(eject.ToString());

            Trace.Write("TicketHandler.BeginRecycleTicket() entered - " + tracestr.ToString(),
                TraceLevel.Verbose, "TH", "OSS");

            AsyncOperation? operation = null;
            try
            {
                TicketFeedParams ticketFeed = new TicketFeedParams();
                ticketFeed.FeedPosition = feedPosition;

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.ReadOption = DataCarrierReadOption.Default;
                readParams.SecureReadOptions = securityFlags;
                readParams.Technology = DataCarrierTechnology.ReadMagnetic | DataCarrierTechnology.ReadContactless;
                // Recycling always reads at the single Turnstile position.
                readParams.ReadPositions = _ticketProducer.DetermineSingleReadPosition(TicketMediaType.Turnstile);

                // Only Eject is set here. Print head pressure and erase intensity stay at the
                // TicketEraseParams defaults, unlike in the blocking RecycleTicket.
                TicketEraseParams eraseParams = new TicketEraseParams();
                eraseParams.Eject = eject;

                operation = new RecycleTicketAsyncOperation(
                    TicketProducer, TicketMediaType.Turnstile, applNrToDelete, compNrToDelete, occCompNrToDelete,
                    ticketFeed, readParams, eraseParams, context, finishedCallback, state);

                operation.BeginOperation();
            }
            catch (Exception ex)
            {
                // The operation is not null only when it was constructed and BeginOperation threw.
                // It is disposed here because the caller never receives it and so can never end
                // it.
                if (operation != null)
                {
                    operation.Dispose();
                }

                const string message = "TicketHandler.BeginRecycleTicket() failed.";
                // When no wrapped exception comes back, the bare throw rethrows the original
                // exception and keeps its stack trace.
                Exception? handledCommException = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), message);
                if (handledCommException != null)
                {
                    throw handledCommException;
                }
                else
                {
                    throw;
                }
            }

            Trace.Write("TicketHandler.BeginRecycleTicket() finished",
                TraceLevel.Verbose, "TH", "OSS");
            return operation;
        }

        /// <summary>
        /// Finds out whether the recycle operation was successful or not and returns OperationResult
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public TicketHandlerResult EndRecycleTicket(IAsyncResult ar)
        {
            Trace.Write("TicketHandler.EndRecycleTicket() entered",
                TraceLevel.Verbose, "TH", "OSS");
            // This default is replaced once EndOperation succeeds. If EndOperation throws, the
            // exception leaves the method and the default is never returned.
            TicketHandlerResult result = new TicketHandlerResult(DialogResult.None);

            try
            {
                RecycleTicketAsyncOperation? operation = ar as RecycleTicketAsyncOperation;
                // A null argument also fails this type test, so it is reported as "wrong type".
                if (!(ar is RecycleTicketAsyncOperation))
                {
                    throw new InvalidOperationException("wrong type");
                }

                TicketProcessingResult ticketProcessingResult = operation.EndOperation();
                // A device exception only counts as a failure while the dialog result is None. In
                // every other case the dialog result becomes the returned result.
                if ((ticketProcessingResult.DialogResult == DialogResult.None) &&
                    (ticketProcessingResult.Exception != null))
                {
                    throw ticketProcessingResult.Exception;
                }
                result = new TicketHandlerResult(ticketProcessingResult.DialogResult);
            }
            finally
            {
                // The async result is disposed even when EndOperation or the result check throws,
                // so an operation can be ended only once.
                if (ar is IDisposable)
                {
                    ((IDisposable)ar).Dispose();
                }
            }

            Trace.Write("TicketHandler.EndRecycleTicket() finished",
                TraceLevel.Verbose, "TH", "OSS");
            return result;
        }


        #endregion

        #region (MultipleRecycleTicket)

        /// <summary>
        /// Reads turnstile tickets and compares applNr, compNr and occCompNr from locked fields to the delete lists.
        /// If all fields match, the AsyncCallback is invoked. 
        /// If ticket has wrong kind of locked fields, ticket will be ejected. Invalid ticket.
        /// </summary>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public AsyncOperation BeginMultipleRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, Boolean eject, AsyncCallback finishedCallback, Object state)
        {
            // This overload uses a fresh processing context.
            return BeginMultipleRecycleTicket(applNrToDelete, compNrToDelete, occCompNrToDelete, feedPosition,
                eject, new TicketProcessingContext(), finishedCallback, state);
        }

        /// <summary>
        /// Reads turnstile tickets and compares applNr, compNr and occCompNr from locked fields to the delete lists.
        /// If all fields match, the AsyncCallback is invoked. 
        /// If ticket has wrong kind of locked fields, ticket will be ejected. Invalid ticket.
        /// </summary>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public AsyncOperation BeginMultipleRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, Boolean eject, TicketProcessingContext context, AsyncCallback finishedCallback, Object state)
        {
            // This overload uses no secure read options.
            return BeginMultipleRecycleTicket(applNrToDelete, compNrToDelete, occCompNrToDelete, feedPosition,
                 SecureReadOptions.None, eject, context, finishedCallback, state);
        }

        /// <summary>
        /// Reads turnstile tickets and compares applNr, compNr and occCompNr from locked fields to the delete lists.
        /// If all fields match, the AsyncCallback is invoked. 
        /// If ticket has wrong kind of locked fields, ticket will be ejected. Invalid ticket.
        /// </summary>
        /// <param name="applNrToDelete"></param>
        /// <param name="compNrToDelete"></param>
        /// <param name="occCompNrToDelete"></param>
        /// <param name="finishedCallback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public AsyncOperation BeginMultipleRecycleTicket(List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete,
            TicketPosition feedPosition, SecureReadOptions securityFlags, Boolean eject, TicketProcessingContext context,
            AsyncCallback finishedCallback, Object state)
        {
            // These checks run before tracing and before the operation is built, so a rejected
            // call starts nothing on the device.
            if (applNrToDelete == null)
            {
                throw new ArgumentNullException("applNrToDelete");
            }

            if (compNrToDelete == null)
            {
                throw new ArgumentNullException("compNrToDelete");
            }

            if (occCompNrToDelete == null)
            {
                throw new ArgumentNullException("occCompNrToDelete");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }


            // Every number is followed by ", ", so the list 3, 7 is traced as "{3, 7, }" and an
            // empty list as "{}".
            StringBuilder tracestr = new StringBuilder();

            tracestr.Append("ApplicationNr to Delete: {");
            foreach (var nr in applNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, CompanyNr to Delete: {");
            foreach (var nr in compNrToDelete)
            {
                tracestr.Append(nr).ToString();
                tracestr.Append(", ");
            }
            tracestr.Append("}, OccCompanyNr to Delete: {");
            foreach (var nr in occCompNrToDelete)
            {
                tracestr.Append(nr).ToString(); ;
                tracestr.Append(", ");
            }
            tracestr.Append("}, Feed position: ");
            tracestr.Append(feedPosition.ToString());
            tracestr.Append("}, SecurityFlags: ");
            tracestr.Append(securityFlags.ToString());
            tracestr.Append("}, Eject: ");
            tracestr.Append(eject.ToString());

            Trace.Write("TicketHandler.BeginMultipleRecycleTicket() entered - " + tracestr.ToString(),
                TraceLevel.Verbose, "TH", "OSS");

            AsyncOperation? operation = null;
            try
            {
                TicketFeedParams ticketFeed = new TicketFeedParams();
                ticketFeed.FeedPosition = feedPosition;

                DataCarrierReadParams readParams = new DataCarrierReadParams();
                readParams.ReadOption = DataCarrierReadOption.Default;
                readParams.SecureReadOptions = securityFlags;
                readParams.Technology = DataCarrierTechnology.ReadMagnetic | DataCarrierTechnology.ReadContactless;
                // Recycling always reads at the single Turnstile position.
                readParams.ReadPositions = _ticketProducer.DetermineSingleReadPosition(TicketMediaType.Turnstile);

                // Only Eject is set here. Print head pressure and erase intensity stay at the
                // TicketEraseParams defaults.
                TicketEraseParams eraseParams = new TicketEraseParams();
                eraseParams.Eject = eject;
                operation = new MultipleRecycleTicketAsyncOperation(
                    TicketProducer, TicketMediaType.Turnstile, applNrToDelete, compNrToDelete, occCompNrToDelete,
                    ticketFeed, readParams, eraseParams, context, finishedCallback, state);

                operation.BeginOperation();
            }
            catch (Exception ex)
            {
                // The operation is not null only when it was constructed and BeginOperation threw.
                // It is disposed here because the caller never receives it and so can never end
                // it.
                if (operation != null)
                {
                    operation.Dispose();
                }

                const string message = "TicketHandler.BeginMultipleRecycleTicket() failed";
                // When no wrapped exception comes back, the bare throw rethrows the original
                // exception and keeps its stack trace.
                Exception? handledCommException = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), message);
                if (handledCommException != null)
                {
                    throw handledCommException;
                }
                else
                {
                    throw;
                }
            }

            Trace.Write("TicketHandler.BeginMultipleRecycleTicket() finished",
                TraceLevel.Verbose, "TH", "OSS");
            return operation;
        }

        /// <summary>
        /// Ends a multiple recycle run and only reports failure by throwing. Nothing is returned on
        /// success.
        /// </summary>
        public void EndMultipleRecycleTicket(IAsyncResult ar)
        {
            try
            {
                MultipleRecycleTicketAsyncOperation? operation = ar as MultipleRecycleTicketAsyncOperation;

                // A null argument also fails this type test, so it is reported as "wrong type".
                if (!(ar is MultipleRecycleTicketAsyncOperation))
                {
                    throw new InvalidOperationException("wrong type");
                }

                TicketProcessingResult ticketProcessingResult = operation.EndOperation();
                // A device exception only counts as a failure while the dialog result is None. Any
                // other dialog result ends the run without an exception.
                if ((ticketProcessingResult.DialogResult == DialogResult.None) &&
                    (ticketProcessingResult.Exception != null))
                {
                    throw ticketProcessingResult.Exception;
                }
            }
            finally
            {
                // The async result is disposed even when EndOperation or the result check throws,
                // so an operation can be ended only once.
                if (ar is IDisposable)
                {
                    ((IDisposable)ar).Dispose();
                }
            }
        }
        #endregion
    }
}
