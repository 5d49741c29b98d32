// Written for the build: the ticket production controller that the workflows, the async operations
// and the factory of this part use; the file was missing. Only the members these callers use are
// here. The device work is done through 042's device interfaces, the rest (claiming, readiness,
// device events, configuration) is 042's TicketProducerBase.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.TicketProduction
{
    /// <summary>
    /// Produces, reads, prints, erases and recycles tickets on one coding device and reports
    /// each step to the user interface through the <see cref="TicketProcessing"/> event.
    /// </summary>
    public class TicketProducer : TicketProducerBase
    {
        // Keys of the values attached to an exception's Data on its way up.
        private const string ExceptionDataTicketMediaType = "TicketProducer.TicketMediaType";
        private const string ExceptionDataTicketFeedPosition = "TicketProducer.TicketFeedPosition";
        private const string ExceptionDataDataCarrier = "TicketProducer.DataCarrier";
        private const string ExceptionDataContext = "TicketProducer.TicketProcessingContext";
        private const string ExceptionDataHandledByUser = "TicketProducer.HandledByUser";

        /// <summary>The producer owns the device and disposes it.</summary>
        public TicketProducer(Device device, TicketProducerConfig config)
            : base(device, true, config)
        {
        }

        public TicketProducer(Device device, bool takeOwnership, TicketProducerConfig config)
            : base(device, takeOwnership, config)
        {
        }

        #region events

        /// <summary>Raised for every question, message and wait state of a ticket processing.</summary>
        public event EventHandler<TicketProcessingEventArgsBase> TicketProcessing;

        public void OnTicketProcessing(TicketProcessingEventArgsBase args)
        {
            EventHandler<TicketProcessingEventArgsBase> handler = TicketProcessing;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Shows the error to the user and returns the answer. Without a handler the answer is
        /// Cancel, so no caller retries forever.
        /// </summary>
        public DialogResult DispatchError(Exception exc, ProductionParamsBase[] paramsList)
        {
            if (exc == null)
            {
                throw new ArgumentNullException("exc");
            }

            TicketProcessingEventArgs args = new TicketProcessingEventArgs(
                TicketProcessingEventReason.Error, _device, ExtractDataCarrierFromException(exc), exc, MessageBoxButtons.RetryCancel);
            args.Context = ExtractContext(paramsList);
            args.DialogResult = DialogResult.Cancel;

            OnTicketProcessing(args);

            return args.DialogResult;
        }

        public DialogResult DispatchError(Exception exc)
        {
            return DispatchError(exc, MessageBoxButtons.RetryCancel, false);
        }

        /// <summary>As above; a cancel answer is to be confirmed by the user when asked for.</summary>
        public DialogResult DispatchError(Exception exc, bool confirmCancelation)
        {
            return DispatchError(exc, MessageBoxButtons.RetryCancel, confirmCancelation);
        }

        public DialogResult DispatchError(Exception exc, MessageBoxButtons buttons, bool confirmCancelation)
        {
            if (exc == null)
            {
                throw new ArgumentNullException("exc");
            }

            TicketProcessingEventArgs args = new TicketProcessingEventArgs(
                TicketProcessingEventReason.Error, _device, ExtractDataCarrierFromException(exc), exc, buttons);
            args.Context = ExtractFromException(exc, ExceptionDataContext) as TicketProcessingContext;
            args.ConfirmCancelation = confirmCancelation;
            args.DialogResult = DialogResult.Cancel;

            OnTicketProcessing(args);

            return args.DialogResult;
        }

        #endregion

        #region production

        public void InitializeTicketProduction(ProductionParamsBase[] prodParamsList)
        {
            Trace.Write("TicketProducer.InitializeTicketProduction() - " + ConvertProductionParamsArrayToString(prodParamsList),
                System.Diagnostics.TraceLevel.Verbose, "TP", "OSS");
            CheckClaimed();
            RequireDevice<ITicketProducer>().InitializeTicketProduction(prodParamsList);
        }

        public void FinalizeTicketProduction()
        {
            RequireDevice<ITicketProducer>().FinalizeTicketProduction();
        }

        /// <summary>Finishes the ticket prepared since InitializeTicketProduction.</summary>
        public void ProduceTicketNow2(ProductionParamsBase[] prodParamsList)
        {
            CheckClaimed();
            RequireDevice<ITicketProducer>().ProduceNow();
        }

        /// <summary>Feeds the ticket from the feed position of the list.</summary>
        public TicketProcessingResult FeedTicket2(TicketMedia ticketMedia, ProductionParamsBase[] prodParamsList)
        {
            TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList);
            if (feedParams == null)
            {
                throw new ArgumentException("The specified production params list does not contain any feed params!", "prodParamsList");
            }
            try
            {
                RequireDevice<ITicketPositioner>().Feed(feedParams);
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMedia.TicketMediaType);
                AttachTicketFeedPositionToException(exc, feedParams.FeedPosition);
                throw;
            }
            TicketProcessingResult result = new TicketProcessingResult();
            result.FeedPosition = feedParams.FeedPosition;
            result.DialogResult = DialogResult.OK;
            return result;
        }

        /// <summary>Puts the print masks into the device's print buffer; ProduceTicketNow2 prints them.</summary>
        public void PrintTicket2(TicketMedia ticketMedia, Dictionary<PrintMask, object> printMasks, ProductionParamsBase[] prodParamsList)
        {
            if (printMasks == null || printMasks.Count == 0)
            {
                return;
            }
            ITicketPrinter2 printer = RequireDevice<ITicketPrinter2>();
            using (Bitmap imprint = CreatePrintImage(_device.Capabilities.PrintingCaps, _config.ImprintOffset.X, _config.ImprintOffset.Y, printMasks))
            {
                printer.UpdatePrintBuffer(imprint);
            }
        }

        /// <summary>
        /// Writes the data carrier and puts its imprints into the print buffer. The carrier is
        /// attached to a failure so the transaction can restore it.
        /// </summary>
        public void WriteDataCarrier2(TicketProcessingTransaction transaction, DataCarrier dataCarrier, Dictionary<PrintMask, object> printMasks, ProductionParamsBase[] prodParamsList)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            CheckClaimed();
            try
            {
                RequireDevice<IDataCarrierWriter>().WriteDataCarrier(dataCarrier);
                if (printMasks != null && printMasks.Count > 0 && IsDataCarrierInPrintPosition(dataCarrier))
                {
                    PrintTicket2(null, printMasks, prodParamsList);
                }
            }
            catch (Exception exc)
            {
                AttachDataCarrierToException(exc, dataCarrier);
                AttachTicketProcessingContextToException(exc, ExtractContext(prodParamsList));
                throw;
            }
        }

        /// <summary>
        /// Lets the callback turn the data carrier read into the one to write. Without a callback
        /// the carrier and print masks are written as they are.
        /// </summary>
        public TicketProcessingResult RequestDataCarrierUpdate2(TicketProcessingUpdateCallback updateCallback, DataCarrier dataCarrier, Dictionary<PrintMask, object> printMasks, object userData, ProductionParamsBase[] prodParamsList)
        {
            if (updateCallback == null)
            {
                TicketProcessingResult result = new TicketProcessingResult();
                result.DataCarrier = dataCarrier;
                result.PrintMasks = printMasks;
                result.DialogResult = DialogResult.OK;
                return result;
            }
            return updateCallback(this, dataCarrier, printMasks, userData, prodParamsList);
        }

        /// <summary>Writes the carrier as it was read back onto the ticket.</summary>
        public TicketProcessingResult RestoreDataCarrier2(DataCarrier dataCarrier)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            TicketProcessingResult result = new TicketProcessingResult();
            RequireDevice<IDataCarrierWriter>().WriteDataCarrier(dataCarrier);
            result.DataCarrier = dataCarrier;
            result.DialogResult = DialogResult.OK;
            return result;
        }

        #endregion

        #region reading

        /// <summary>
        /// Feeds and reads one ticket. While the device waits for a ticket placed by hand, the
        /// user interface is told so.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier3(TicketMedia ticketMedia, int manualFeedTimeout, ProductionParamsBase[] prodParamsList)
        {
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            DataCarrierReadParams readParams = ProductionParamExtractor.ExtractParams<DataCarrierReadParams>(prodParamsList) ?? new DataCarrierReadParams();
            TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList) ?? new TicketFeedParams(TicketPosition.Internal);
            TicketProcessingContext context = ExtractContext(prodParamsList);
            bool manualFeed = feedParams.FeedPosition == TicketPosition.Manual;

            DataCarrierReadResult result;
            try
            {
                if (manualFeed)
                {
                    TicketProcessingEventArgs placedBegin = new TicketProcessingEventArgs(
                        TicketProcessingEventReason.WaitForTicketPlacedBegin, _device, ticketMedia, feedParams.FeedPosition, context);
                    OnTicketProcessing(placedBegin);
                }
                try
                {
                    result = RequireDevice<IDataCarrierReader>().ReadDataCarrier(feedParams, readParams, manualFeedTimeout);
                }
                finally
                {
                    if (manualFeed)
                    {
                        TicketProcessingEventArgs placedEnd = new TicketProcessingEventArgs(
                            TicketProcessingEventReason.WaitForTicketPlacedEnd, _device, ticketMedia, feedParams.FeedPosition, context);
                        OnTicketProcessing(placedEnd);
                    }
                }
                if (result.Error != null)
                {
                    throw result.Error;
                }
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMedia.TicketMediaType);
                AttachTicketFeedPositionToException(exc, feedParams.FeedPosition);
                AttachTicketProcessingContextToException(exc, context);
                TraceError("TicketProducer.ReadDataCarrier3()", exc);
                throw;
            }
            return result;
        }

        /// <summary>Reads one ticket; a device error is thrown to the caller.</summary>
        public TicketProcessingResult ReadDataCarrier2(TicketMedia ticketMedia, int timeout, params ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            DataCarrierReadResult readResult = ReadDataCarrier3(ticketMedia, timeout, prodParamsList);
            result.DataCarrier = readResult.DataCarrier;
            result.FeedPosition = FeedPositionOf(prodParamsList);
            result.DialogResult = DialogResult.OK;
            return result;
        }

        /// <summary>
        /// Reads one ticket of the first media that reads; a device error is shown to the user
        /// and the answer (retry or cancel) comes back in the result.
        /// </summary>
        public TicketProcessingResult ReadDataCarrier(TicketMedia[] ticketMedias, int timeout, params ProductionParamsBase[] prodParamsList)
        {
            if (ticketMedias == null || ticketMedias.Length == 0)
            {
                throw new ArgumentException("At least one ticket media must be specified!", "ticketMedias");
            }
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                CheckDeviceReady();
                result = ReadDataCarrier2(ticketMedias[0], timeout, prodParamsList);
            }
            catch (DeviceException exc)
            {
                result.Exception = exc;
                result.DialogResult = DispatchError(exc, prodParamsList);
            }
            return result;
        }

        #endregion

        #region printing, erasing, recycling, ejecting

        /// <summary>Feeds the ticket and prints the imprint; an error is shown to the user.</summary>
        public TicketProcessingResult PrintTicket(TicketMediaType ticketMediaType, Bitmap imprint, ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            TicketPrintParams printParams = ProductionParamExtractor.ExtractParams<TicketPrintParams>(prodParamsList) ?? new TicketPrintParams();
            try
            {
                CheckClaimed();
                FeedIfRequested(prodParamsList);
                RequireDevice<ITicketPrinter>().PrintTicket(imprint, printParams);
                result.Ejected = printParams.Eject;
                result.DialogResult = DialogResult.OK;
            }
            catch (DeviceException exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMediaType);
                result.Exception = exc;
                result.DialogResult = DispatchError(exc, prodParamsList);
            }
            return result;
        }

        /// <summary>Erases the ticket; an error is shown to the user.</summary>
        public TicketProcessingResult EraseTicket(TicketMediaType ticketMediaType, params ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                result = EraseTicket2(ticketMediaType, prodParamsList);
            }
            catch (DeviceException exc)
            {
                result.Exception = exc;
                result.DialogResult = DispatchError(exc, prodParamsList);
            }
            return result;
        }

        /// <summary>Feeds and erases the ticket; a device error is thrown to the caller.</summary>
        public TicketProcessingResult EraseTicket2(TicketMediaType ticketMediaType, ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            TicketEraseParams eraseParams = ExtractEraseParams(prodParamsList);
            try
            {
                CheckClaimed();
                result.FeedPosition = FeedIfRequested(prodParamsList);
                TicketEraseResult eraseResult = RequireDevice<ITicketEraser>().EraseTicket(eraseParams);
                result.Ejected = eraseResult.Ejected;
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMediaType);
                AttachTicketFeedPositionToException(exc, FeedPositionOf(prodParamsList));
                throw;
            }
            return result;
        }

        /// <summary>Recycles the ticket; an error is shown to the user.</summary>
        public TicketProcessingResult RecycleTicket(TicketMediaType ticketMediaType, List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete, int timeout, params ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                result = RecycleTicket2(ticketMediaType, applNrToDelete, compNrToDelete, occCompNrToDelete, timeout, prodParamsList);
            }
            catch (DeviceException exc)
            {
                result.Exception = exc;
                result.DialogResult = DispatchError(exc, prodParamsList);
            }
            return result;
        }

        /// <summary>
        /// Reads the ticket, deletes the layers of the given applications and companies (or
        /// occupying companies), writes it and erases its surface; a device error is thrown to
        /// the caller.
        /// </summary>
        public TicketProcessingResult RecycleTicket2(TicketMediaType ticketMediaType, List<int> applNrToDelete, List<int> compNrToDelete, List<int> occCompNrToDelete, int timeout, ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList) ?? new TicketFeedParams(TicketPosition.Internal);
            DataCarrierReadParams readParams = ProductionParamExtractor.ExtractParams<DataCarrierReadParams>(prodParamsList) ?? new DataCarrierReadParams();
            try
            {
                CheckClaimed();
                DataCarrierReadResult readResult = RequireDevice<IDataCarrierReader>().ReadDataCarrier(feedParams, readParams, timeout);
                if (readResult.Error != null)
                {
                    throw readResult.Error;
                }
                DataCarrier dataCarrier = readResult.DataCarrier;
                result.FeedPosition = feedParams.FeedPosition;
                if (dataCarrier != null)
                {
                    bool changed = false;
                    foreach (RFLayer layer in dataCarrier.RetrieveLayers<RFLayer>())
                    {
                        if (applNrToDelete.Contains(layer.ApplicationNumber)
                            && ((compNrToDelete != null && compNrToDelete.Contains(layer.CompanyNumber))
                                || (occCompNrToDelete != null && occCompNrToDelete.Contains(layer.CompanyNumber))))
                        {
                            layer.LayerAction = LayerAction.Delete;
                            changed = true;
                        }
                    }
                    if (changed)
                    {
                        RequireDevice<IDataCarrierWriter>().WriteDataCarrier(dataCarrier);
                    }
                    result.DataCarrier = dataCarrier;
                }
                ITicketEraser eraser = _device as ITicketEraser;
                if (eraser != null)
                {
                    result.Ejected = eraser.EraseTicket(ExtractEraseParams(prodParamsList)).Ejected;
                }
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMediaType);
                AttachTicketFeedPositionToException(exc, feedParams.FeedPosition);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Ejects the ticket; where the device can't, the user is asked to take it out.
        /// </summary>
        public TicketProcessingResult EjectOrRemoveTicket(DataCarrier dataCarrier, int timeout, params ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            result.DataCarrier = dataCarrier;
            try
            {
                if (_device is ITicketPositioner)
                {
                    EjectOrRemoveTicketDirect(prodParamsList);
                }
                else
                {
                    RequestManualTicketRemovalDirect(TicketMediaType.Undefined, dataCarrier, prodParamsList, timeout);
                }
                result.Ejected = true;
                result.DialogResult = DialogResult.OK;
            }
            catch (DeviceException exc)
            {
                AttachDataCarrierToException(exc, dataCarrier);
                result.Exception = exc;
                result.DialogResult = DispatchError(exc, prodParamsList);
            }
            return result;
        }

        /// <summary>Ejects the ticket without asking anybody.</summary>
        public void EjectOrRemoveTicketDirect(ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList);
            ITicketPositioner positioner = RequireDevice<ITicketPositioner>();
            if (prodParams != null && prodParams.TicketEjectPosition.HasValue)
            {
                positioner.Eject(prodParams.TicketEjectPosition.Value);
            }
            else
            {
                positioner.Eject();
            }
        }

        /// <summary>
        /// Hands the ticket out and tells the user interface to wait until it is taken.
        /// </summary>
        public void RequestManualTicketRemovalDirect(TicketMediaType ticketMediaType, DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList, int manualRemoveTimeout)
        {
            TicketProcessingContext context = ExtractContext(prodParamsList);
            TicketMedia ticketMedia = new TicketMedia(ticketMediaType);

            TicketProcessingEventArgs removedBegin = new TicketProcessingEventArgs(
                TicketProcessingEventReason.WaitForTicketRemovedBegin, _device, dataCarrier, ticketMedia);
            removedBegin.Context = context;
            OnTicketProcessing(removedBegin);
            try
            {
                ITicketPositioner positioner = _device as ITicketPositioner;
                if (positioner != null && positioner.IsTicketInPosition(TicketPosition.Internal, true))
                {
                    EjectOrRemoveTicketDirect(prodParamsList);
                }
            }
            finally
            {
                TicketProcessingEventArgs removedEnd = new TicketProcessingEventArgs(
                    TicketProcessingEventReason.WaitForTicketRemovedEnd, _device, dataCarrier, ticketMedia);
                removedEnd.Context = context;
                OnTicketProcessing(removedEnd);
            }
        }


        /// <summary>Whether a data carrier lies at the antenna.</summary>
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            return RequireDevice<IDataCarrierReader>().IsDataCarrierPresent(antenna);
        }

        /// <summary>Whether a data carrier lies at the antenna the given one was read at.</summary>
        public bool IsDataCarrierPresent(DataCarrier dataCarrier)
        {
            return IsDataCarrierPresent(dataCarrier.ReadPosition);
        }

        /// <summary>Whether the given data carrier (the same identification) is still there, read with the given parameters.</summary>
        public bool IsDataCarrierPresent(DataCarrier dataCarrier, DataCarrierReadParams readParams)
        {
            DataCarrierReadResult result = RequireDevice<IDataCarrierReader>().ReadDataCarrier(readParams, 0);
            return result.Error == null && result.DataCarrier != null &&
                Equals(result.DataCarrier.Identification, dataCarrier.Identification);
        }

        public TicketProcessingResult DiscardTicket()
        {
            return RunAndDispatch(() => RequireDevice<ICo460Device>().DiscardTicket());
        }

        public TicketProcessingResult DiscardTicket(TicketPosition destination, bool suppressExc)
        {
            return RunAndDispatch(() => RequireDevice<ICo460Device>().DiscardTicket(destination, suppressExc));
        }

        public TicketProcessingResult DiscardAllTickets()
        {
            return RunAndDispatch(() => RequireDevice<ICo460Device>().DiscardAllTickets());
        }

        public TicketProcessingResult DiscardAllTickets(TicketPosition destination, bool suppressExc)
        {
            return RunAndDispatch(() => RequireDevice<ICo460Device>().DiscardAllTickets(destination, suppressExc));
        }

        public TicketProcessingResult EjectTicket()
        {
            return RunAndDispatch(() => RequireDevice<ITicketPositioner>().Eject());
        }

        /// <summary>Takes the ticket in from the source and puts it out at the destination.</summary>
        public TicketProcessingResult TransportTicket(TicketPosition source, TicketPosition destination)
        {
            return RunAndDispatch(() =>
            {
                ITicketPositioner positioner = RequireDevice<ITicketPositioner>();
                positioner.Feed(source);
                positioner.Eject(destination);
            });
        }

        public bool IsTicketInPosition(TicketPosition position)
        {
            return RequireDevice<ITicketPositioner>().IsTicketInPosition(position);
        }

        public bool IsTicketInInternalPosition()
        {
            return IsTicketInPosition(TicketPosition.Internal);
        }

        /// <summary>A device that can't eject leaves the ticket to be taken out by hand.</summary>
        public bool TicketNeedsManualRemoval(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            return !(_device is ITicketPositioner);
        }

        /// <summary>A device error is shown to the user; the answer comes back in the result.</summary>
        private TicketProcessingResult RunAndDispatch(Action step)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                step();
                result.Ejected = true;
                result.DialogResult = DialogResult.OK;
            }
            catch (DeviceException exc)
            {
                result.Exception = exc;
                result.DialogResult = DispatchError(exc);
            }
            return result;
        }

        /// <summary>
        /// Discards the ticket (a coder throws it into its discard box) or, where the device
        /// can't, hands it out for the user to take; errors are traced, never shown.
        /// </summary>
        public TicketProcessingResult DiscardOrRemoveTicketSilent(DataCarrier dataCarrier, int manualRemoveTimeout)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            result.DataCarrier = dataCarrier;
            try
            {
                ICo460Device coder = _device as ICo460Device;
                if (coder != null)
                {
                    coder.DiscardTicket(true);
                }
                else
                {
                    RequestManualTicketRemovalDirect(TicketMediaType.Undefined, dataCarrier, null, manualRemoveTimeout);
                }
                result.Ejected = true;
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                TraceError("TicketProducer.DiscardOrRemoveTicketSilent()", exc);
                result.Exception = exc;
            }
            return result;
        }

        /// <summary>A transaction on this producer, to commit or roll back the encoding.</summary>
        public TicketProcessingTransaction CreateTransaction()
        {
            return new TicketProcessingTransaction(this);
        }

        /// <summary>
        /// The antennas the device reads a ticket of this media type at (the device's own
        /// answer where it gives one); otherwise None, the read parameters' default.
        /// </summary>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            System.Reflection.MethodInfo method = _device.GetType().GetMethod("DetermineSingleReadPosition", new Type[] { typeof(TicketMediaType) });
            if (method != null)
            {
                return (DataCarrierReadWritePosition[])method.Invoke(_device, new object[] { ticketMediaType });
            }
            return new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.None };
        }

        /// <summary>The read positions of all the given media, each once.</summary>
        public DataCarrierReadWritePosition[] DetermineAllReadPositions(TicketMedia[] ticketMedias)
        {
            List<DataCarrierReadWritePosition> positions = new List<DataCarrierReadWritePosition>();
            foreach (TicketMedia ticketMedia in ticketMedias)
            {
                foreach (DataCarrierReadWritePosition position in DetermineSingleReadPosition(ticketMedia.TicketMediaType))
                {
                    if (!positions.Contains(position))
                    {
                        positions.Add(position);
                    }
                }
            }
            return positions.ToArray();
        }

        public DataCarrierReadWritePosition[] DetermineAllReadPositions(TicketMediaType ticketMediaType)
        {
            return DetermineAllReadPositions(new TicketMedia[] { new TicketMedia(ticketMediaType) });
        }

        #endregion

        #region production in one call, checks of the data carrier read, key logon

        /// <summary>
        /// Reads a blank ticket, lets the callback make the data carrier and imprints of it,
        /// writes and produces it (the standard workflow) in a transaction of its own: a failure
        /// restores the carrier as read, is handed to the error callback and thrown.
        /// </summary>
        public TicketProcessingResult ProduceDataCarrier2(TicketMedia ticketMedia, Dictionary<PrintMask, object> initialImprints, TicketProcessingUpdateCallback updateCallback, TicketProcessingErrorCallback errorCallback, object userData, ProductionParamsBase[] prodParamsList)
        {
            TicketProcessingTransaction transaction = CreateTransaction();
            try
            {
                TicketProcessingResult result = new StandardTicketProductionWorkflow(this, transaction, ticketMedia, initialImprints, updateCallback, userData, prodParamsList).ProduceNow();
                foreach (ServerCallMeasurement measurement in transaction.Commit())
                {
                    result.ServerCallMeasurements.Add(measurement);
                }
                return result;
            }
            catch (Exception exc)
            {
                transaction.Rollback(exc);
                if (errorCallback != null)
                {
                    errorCallback(this, exc, userData);
                }
                throw;
            }
        }

        /// <summary>
        /// Writes the given data carrier onto the ticket in the device (fed first when the list
        /// holds feed params) and prints the masks onto it in the same production; a failure is
        /// handed to the error callback and thrown.
        /// </summary>
        public TicketProcessingResult ProduceDataCarrier3(TicketMedia ticketMedia, DataCarrier dataCarrier, Dictionary<PrintMask, object> printMasks, TicketProcessingErrorCallback errorCallback, params ProductionParamsBase[] prodParamsList)
        {
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList) ?? new ProductionParams();
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                CheckClaimed();
                InitializeTicketProduction(prodParamsList);
                try
                {
                    result.FeedPosition = FeedIfRequested(prodParamsList);
                    WriteDataCarrier2(null, dataCarrier, printMasks, prodParamsList);
                    ProduceTicketNow2(prodParamsList);
                }
                finally
                {
                    FinalizeTicketProduction();
                }
                if (prodParams.TicketStripe == null && prodParams.Eject)
                {
                    RequestManualTicketRemovalDirect(ticketMedia.TicketMediaType, dataCarrier, prodParamsList, prodParams.ManualRemoveTimeout);
                }
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMedia.TicketMediaType);
                AttachDataCarrierToException(exc, dataCarrier);
                TraceError("TicketProducer.ProduceDataCarrier3()", exc);
                if (errorCallback != null)
                {
                    errorCallback(this, exc, null);
                }
                throw;
            }
            result.DataCarrier = dataCarrier;
            if (printMasks != null)
            {
                result.PrintMasks = printMasks;
            }
            result.Ejected = prodParams.Eject;
            result.DialogResult = DialogResult.OK;
            return result;
        }

        /// <summary>
        /// Feeds the ticket (when the list holds feed params) and prints the imprint; where the
        /// print params do not eject and the production params ask for it, the ticket is ejected.
        /// A failure is handed to the error callback and thrown, not shown.
        /// </summary>
        public TicketProcessingResult ProduceDataCarrier4(TicketMedia ticketMedia, Bitmap imprint, TicketProcessingErrorCallback errorCallback, ProductionParamsBase[] prodParamsList)
        {
            if (ticketMedia == null)
            {
                throw new ArgumentNullException("ticketMedia");
            }
            if (imprint == null)
            {
                throw new ArgumentNullException("imprint");
            }
            TicketPrintParams printParams = ProductionParamExtractor.ExtractParams<TicketPrintParams>(prodParamsList) ?? new TicketPrintParams();
            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList);
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                CheckClaimed();
                result.FeedPosition = FeedIfRequested(prodParamsList);
                RequireDevice<ITicketPrinter>().PrintTicket(imprint, printParams);
                result.Ejected = printParams.Eject;
                if (!result.Ejected && prodParams != null && prodParams.Eject && _device is ITicketPositioner)
                {
                    EjectOrRemoveTicketDirect(prodParamsList);
                    result.Ejected = true;
                }
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                AttachTicketMediaTypeToException(exc, ticketMedia.TicketMediaType);
                AttachTicketFeedPositionToException(exc, result.FeedPosition);
                AttachTicketProcessingContextToException(exc, ExtractContext(prodParamsList));
                TraceError("TicketProducer.ProduceDataCarrier4()", exc);
                if (errorCallback != null)
                {
                    errorCallback(this, exc, null);
                }
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads one ticket already in the device or fed by the feed params of the list; the
        /// timeout is the feed params' one (none: 0). A device error is thrown to the caller.
        /// </summary>
        public TicketProcessingResult ReadDataCarrier2(TicketMedia ticketMedia, params ProductionParamsBase[] prodParamsList)
        {
            TicketFeedParams feedParams = prodParamsList == null ? null : ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList);
            int timeout = feedParams != null && feedParams.FeedTimeout.HasValue ? feedParams.FeedTimeout.Value : 0;
            return ReadDataCarrier2(ticketMedia, timeout, prodParamsList);
        }

        /// <summary>
        /// Ejects the ticket (at the given position, else the device's default) or, where the
        /// device can't, asks the user to take it; a device error is thrown to the caller.
        /// </summary>
        public TicketProcessingResult EjectOrRemoveTicket3(DataCarrier dataCarrier, TicketPosition? ejectPosition, int manualRemoveTimeout)
        {
            ProductionParams prodParams = new ProductionParams(true);
            prodParams.TicketEjectPosition = ejectPosition;
            prodParams.ManualRemoveTimeout = manualRemoveTimeout;
            ProductionParamsBase[] prodParamsList = new ProductionParamsBase[] { prodParams };
            try
            {
                if (_device is ITicketPositioner)
                {
                    EjectOrRemoveTicketDirect(prodParamsList);
                }
                else
                {
                    RequestManualTicketRemovalDirect(TicketMediaType.Undefined, dataCarrier, prodParamsList, manualRemoveTimeout);
                }
            }
            catch (Exception exc)
            {
                AttachDataCarrierToException(exc, dataCarrier);
                throw;
            }
            TicketProcessingResult result = new TicketProcessingResult();
            result.DataCarrier = dataCarrier;
            result.Ejected = true;
            result.DialogResult = DialogResult.OK;
            return result;
        }

        /// <summary>Marks every layer read for deletion and writes the data carrier.</summary>
        public TicketProcessingResult DeleteAllLayers(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            return WriteDeletion(dataCarrier, prodParamsList, () => DataCarrierModifier.DeleteAllLayers(dataCarrier));
        }

        /// <summary>Marks the RF layer of the given number (as read) for deletion and writes the data carrier.</summary>
        public TicketProcessingResult DeleteLayer(DataCarrier dataCarrier, int layerNr, ProductionParamsBase[] prodParamsList)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            return WriteDeletion(dataCarrier, prodParamsList, () =>
            {
                RFLayer layer = DataCarrierHelper.FindRFLayer(dataCarrier, layerNr, LayerAction.Read);
                if (layer == null)
                {
                    throw new DeviceException(DeviceErrorCode.InvalidDataCarrierState, "The data carrier holds no layer number " + layerNr + "!");
                }
                DataCarrierModifier.DeleteLayer(dataCarrier, layer);
            });
        }

        /// <summary>
        /// The error of a deletion comes back in the result (dialog result None), not thrown.
        /// The ticket is ejected afterwards when the write params ask for it.
        /// </summary>
        private TicketProcessingResult WriteDeletion(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList, Action markLayers)
        {
            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                CheckClaimed();
                markLayers();
                RequireDevice<IDataCarrierWriter>().WriteDataCarrier(dataCarrier);
                DataCarrierWriteParams writeParams = prodParamsList == null ? null : ProductionParamExtractor.ExtractParams<DataCarrierWriteParams>(prodParamsList);
                if (writeParams != null && writeParams.Eject && _device is ITicketPositioner)
                {
                    ((ITicketPositioner)_device).Eject();
                    result.Ejected = true;
                }
                result.DataCarrier = dataCarrier;
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception exc)
            {
                AttachDataCarrierToException(exc, dataCarrier);
                AttachTicketProcessingContextToException(exc, ExtractContext(prodParamsList));
                TraceError("TicketProducer.WriteDeletion()", exc);
                result.Exception = exc;
            }
            return result;
        }

        /// <summary>
        /// Where the production params ask for TorvoZo keytix cards only, a chip card whose card
        /// flags name TorvoZo neither as its manufacturer category nor as its manufacturer is
        /// refused.
        /// </summary>
        public void CheckDataCarrierForTorvozoKeytixOnly(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = ExtractProductionParams(dataCarrier, prodParamsList);
            if (prodParams == null || !prodParams.CheckTorvozoKeytixOnly || !IsChipCard(dataCarrier))
            {
                return;
            }
            CardFlags cardFlags = dataCarrier.CardFlags;
            if (cardFlags == null || (cardFlags.ManufacturerCategoryInfo != CardFlags.ManufacturerCategory.Torvozo
                && cardFlags.ManufacturerInfo != CardFlags.Manufacturer.Torvozo))
            {
                throw CheckFailed(DeviceErrorCode.DataCarrierNotAllowed, "only TorvoZo keytix data carriers are allowed", dataCarrier);
            }
        }

        /// <summary>
        /// Where the production params ask for it, a ticket whose printable surface was read
        /// facing the other way (inserted upside down) is refused.
        /// </summary>
        public void CheckDataCarrierPrintableSurfaceOrientation(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = ExtractProductionParams(dataCarrier, prodParamsList);
            if (prodParams != null && prodParams.CheckDataCarrierPrintableSurfaceOrientation
                && dataCarrier.PrintableSurfaceOrientation == PrintableSurfaceOrientation.Inverted)
            {
                throw CheckFailed(DeviceErrorCode.WrongTicketInserted, "the printable surface of the data carrier faces the wrong way", dataCarrier);
            }
        }

        /// <summary>
        /// Where the production params ask for it, a chip card whose chip id is not among the
        /// allowed ones is refused.
        /// </summary>
        public void CheckDataCarrierChipId(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = ExtractProductionParams(dataCarrier, prodParamsList);
            DataCarrierDescriptor descriptor = dataCarrier.Identification as DataCarrierDescriptor;
            if (prodParams == null || !prodParams.CheckAllowedRfidChipIds || descriptor == null)
            {
                return;
            }
            if (!prodParams.AllowedRfidChipIds.Contains((ChipId)descriptor.ChipId))
            {
                throw CheckFailed(DeviceErrorCode.RfidIdentificationNotAllowed, "chip id " + descriptor.ChipId + " is not allowed", dataCarrier);
            }
        }

        /// <summary>
        /// Checks the manufacturer in the card flags against the allowed manufacturers of the
        /// read params: lazy checking lets a card without manufacturer pass, strict checking
        /// does not; no allowed manufacturer given means no restriction.
        /// </summary>
        public void CheckDataCarrierManufacturer(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            DataCarrierReadParams readParams = prodParamsList == null ? null : ProductionParamExtractor.ExtractParams<DataCarrierReadParams>(prodParamsList);
            if (readParams == null || readParams.AllowedRfidTicketManufacturersCheckAlgorithm == AllowedManufacturersCheckAlgorithm.NoCheck
                || readParams.AllowedRfidTicketManufacturers.Count == 0 || !IsChipCard(dataCarrier))
            {
                return;
            }
            int? manufacturerCode = DataCarrierHelper.ExtractManufacturerCodeFromCardFlags(dataCarrier);
            if (manufacturerCode == null)
            {
                if (readParams.AllowedRfidTicketManufacturersCheckAlgorithm == AllowedManufacturersCheckAlgorithm.StrictChecking)
                {
                    throw CheckFailed(DeviceErrorCode.RfidManufacturerNotAllowed, "the manufacturer of the data carrier is unknown", dataCarrier);
                }
                return;
            }
            foreach (RfidManufacturer manufacturer in readParams.AllowedRfidTicketManufacturers)
            {
                if (manufacturer.Code == manufacturerCode.Value)
                {
                    return;
                }
            }
            throw CheckFailed(DeviceErrorCode.RfidManufacturerNotAllowed, "manufacturer " + DataCarrierHelper.ExtractManufacturerNameFromCardFlags(dataCarrier) + " is not allowed", dataCarrier);
        }

        /// <summary>
        /// Whether the card read can take this production: a card whose flags say it is not
        /// printable takes no imprint; a card already coded (it holds layers as read) is only
        /// used again when its thermal type can be printed again and, for Flexspace cards, when
        /// its structure is one of the reusable ones; each check as the production params ask.
        /// </summary>
        public void CheckDataCarrierCapabilitiesForProduction(DataCarrier dataCarrier, Dictionary<PrintMask, object> printMasks, ProductionParamsBase[] prodParamsList)
        {
            ProductionParams prodParams = ExtractProductionParams(dataCarrier, prodParamsList);
            CardFlags cardFlags = dataCarrier.CardFlags;
            if (prodParams == null || cardFlags == null)
            {
                return;
            }
            bool flexspace = dataCarrier.IsFlexspace();
            bool printing = printMasks != null && printMasks.Count > 0;
            bool notPrintable = (cardFlags.CardInformation & CardFlags.CardInfo.NotPrintable) != 0 || cardFlags.ThermalTypeInfo == CardFlags.ThermalType.NotPrintable;
            if (printing && notPrintable && (!flexspace || prodParams.CheckFlexspaceDataCarrierPrintable))
            {
                throw CheckFailed(DeviceErrorCode.TicketNotPrintable, "the data carrier is not printable", dataCarrier);
            }
            bool used = dataCarrier.RetrieveLayers(typeof(Layer), LayerAction.Read).Count > 0;
            if (!used || !prodParams.CheckDataCarrierReusable)
            {
                return;
            }
            bool oneTimePrintable = cardFlags.ThermalTypeInfo == CardFlags.ThermalType.OneTimePrintableFullSize || cardFlags.ThermalTypeInfo == CardFlags.ThermalType.OneTimePrintablePartialSize;
            if (printing && oneTimePrintable && (!flexspace || prodParams.CheckFlexspaceThermalTypeReusable))
            {
                throw CheckFailed(DeviceErrorCode.TicketNotReUsable, "the data carrier can be printed once only", dataCarrier);
            }
            if (flexspace && prodParams.CheckFlexspaceStructureReusable && !prodParams.FlexspaceStructureReusableValues.Contains(cardFlags.StructureInfo))
            {
                throw CheckFailed(DeviceErrorCode.TicketNotReUsable, "a data carrier of structure " + cardFlags.StructureInfo + " is not reusable", dataCarrier);
            }
        }

        /// <summary>
        /// Asks the user interface for the PIN of the logon key read; the answer (OK with the PIN,
        /// or cancel) comes back in the result with the client, working client and point of sale
        /// of the authentication.
        /// </summary>
        public LogonProcessingResult ProcessKeyLogon(AuthenticationContext authentication, Identification identification)
        {
            if (authentication == null)
            {
                throw new ArgumentNullException("authentication");
            }
            LogonProcessingEventArgs args = new LogonProcessingEventArgs(_device, identification);
            args.PINCode = authentication.Password;
            args.DialogResult = DialogResult.Cancel;
            OnTicketProcessing(args);

            LogonProcessingResult result = CreateLogonResult(authentication, identification, args.DialogResult);
            result.PINCode = args.PINCode;
            return result;
        }

        /// <summary>
        /// Asks the user interface for the client (and working client) the logon key belongs to;
        /// the names chosen come back in the result, the PIN and point of sale as authenticated.
        /// </summary>
        public LogonProcessingResult ProcessKeyLogonClient(AuthenticationContext authentication, Identification identification)
        {
            if (authentication == null)
            {
                throw new ArgumentNullException("authentication");
            }
            LogonClientProcessingEventArgs args = new LogonClientProcessingEventArgs(_device, identification);
            if (!string.IsNullOrEmpty(authentication.ClientName))
            {
                args.ClientName = authentication.ClientName;
            }
            if (!string.IsNullOrEmpty(authentication.WorkingClientName))
            {
                args.WorkingClientName = authentication.WorkingClientName;
            }
            args.DialogResult = DialogResult.Cancel;
            OnTicketProcessing(args);

            LogonProcessingResult result = CreateLogonResult(authentication, identification, args.DialogResult);
            if (args.DialogResult == DialogResult.OK)
            {
                result.Client = args.ClientName;
                result.WorkingClient = args.WorkingClientName;
            }
            return result;
        }

        private static LogonProcessingResult CreateLogonResult(AuthenticationContext authentication, Identification identification, DialogResult dialogResult)
        {
            LogonProcessingResult result = new LogonProcessingResult();
            result.DialogResult = dialogResult;
            result.Identification = identification;
            result.PINCode = authentication.Password;
            result.Client = authentication.ClientName;
            result.WorkingClient = authentication.WorkingClientName;
            result.PointOfSale = authentication.SalesContext != null ? authentication.SalesContext.PointOfSaleName : null;
            return result;
        }

        /// <summary>The print masks as one image of this producer's printer, shifted by its imprint offset.</summary>
        public Bitmap CreatePrintImage(Dictionary<PrintMask, object> printMasks)
        {
            return CreatePrintImage(_device.Capabilities.PrintingCaps, _config.ImprintOffset.X, _config.ImprintOffset.Y, printMasks);
        }

        private static ProductionParams ExtractProductionParams(DataCarrier dataCarrier, ProductionParamsBase[] prodParamsList)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            return prodParamsList == null ? null : ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList);
        }

        private static bool IsChipCard(DataCarrier dataCarrier)
        {
            return dataCarrier.Identification is DataCarrierDescriptor || dataCarrier.Identification is RfidTicketIdentification;
        }

        private static DeviceException CheckFailed(DeviceErrorCode error, string reason, DataCarrier dataCarrier)
        {
            DeviceException exc = new DeviceException(error, "The data carrier read can't be used for this production: " + reason + "!");
            AttachDataCarrierToException(exc, dataCarrier);
            return exc;
        }

        #endregion

        #region helpers for the workflows

        /// <summary>
        /// Renders all print masks into one bitmap of the printer's size and resolution, shifted
        /// by the imprint offset (millimetres). The caller disposes the bitmap.
        /// </summary>
        public static Bitmap CreatePrintImage(TicketPrinterCapabilities printingCaps, float xOffset, float yOffset, Dictionary<PrintMask, object> printMasks)
        {
            if (printingCaps == null)
            {
                throw new ArgumentNullException("printingCaps");
            }
            if (printMasks == null)
            {
                throw new ArgumentNullException("printMasks");
            }
            lock (_printImageSynchronizer)
            {
                return PrintMaskHelper.CreatePrintImage(printMasks.Keys, printingCaps.Width, printingCaps.Height,
                    printingCaps.HorizontalResolution, printingCaps.VerticalResolution, xOffset, yOffset);
            }
        }

        public static string ConvertProductionParamsArrayToString(ProductionParamsBase[] paramsList)
        {
            StringBuilder text = new StringBuilder("ProductionParams {");
            if (paramsList != null)
            {
                for (int i = 0; i < paramsList.Length; i++)
                {
                    if (i > 0)
                    {
                        text.Append(", ");
                    }
                    text.Append(paramsList[i] == null ? "(null)" : paramsList[i].ToString());
                }
            }
            text.Append("}");
            return text.ToString();
        }

        public static void TraceError(string method, Exception exc)
        {
            Trace.WriteException(method + " failed", exc, "TP", "OSS");
        }

        public static void AttachTicketMediaTypeToException(Exception exc, TicketMediaType ticketMediaType)
        {
            AttachToException(exc, ExceptionDataTicketMediaType, ticketMediaType);
        }

        public static void AttachTicketFeedPositionToException(Exception exc, TicketPosition feedPosition)
        {
            AttachToException(exc, ExceptionDataTicketFeedPosition, feedPosition);
        }

        public static void AttachDataCarrierToException(Exception exc, DataCarrier dataCarrier)
        {
            AttachToException(exc, ExceptionDataDataCarrier, dataCarrier);
        }

        public static void AttachTicketProcessingContextToException(Exception exc, TicketProcessingContext context)
        {
            AttachToException(exc, ExceptionDataContext, context);
        }

        /// <summary>Marks whether the user has already been shown (and answered) the error.</summary>
        public static void AttachHandledByUserMarkerToException(Exception exc, bool handledByUser)
        {
            AttachToException(exc, ExceptionDataHandledByUser, handledByUser);
        }

        /// <summary>False when nothing was attached.</summary>
        public static bool ExtractHandledByUserFromException(Exception exc)
        {
            object value = ExtractFromException(exc, ExceptionDataHandledByUser);
            return value is bool && (bool)value;
        }

        /// <summary>Unknown when nothing was attached.</summary>
        public static TicketPosition ExtractTicketFeedPositionFromException(Exception exc)
        {
            object value = ExtractFromException(exc, ExceptionDataTicketFeedPosition);
            return value is TicketPosition ? (TicketPosition)value : TicketPosition.Unknown;
        }

        /// <summary>Undefined when nothing was attached.</summary>
        public static TicketMediaType ExtractTicketMediaTypeFromException(Exception exc)
        {
            object value = ExtractFromException(exc, ExceptionDataTicketMediaType);
            return value is TicketMediaType ? (TicketMediaType)value : TicketMediaType.Undefined;
        }

        /// <summary>The data carrier attached on the way up, or null.</summary>
        public static DataCarrier ExtractDataCarrierFromException(Exception exc)
        {
            return ExtractFromException(exc, ExceptionDataDataCarrier) as DataCarrier;
        }

        #endregion

        #region private helpers

        /// <summary>
        /// A value attached first stays: it was attached nearest to the failing step.
        /// </summary>
        private static void AttachToException(Exception exc, string key, object value)
        {
            if (exc == null || value == null)
            {
                return;
            }
            if (!exc.Data.Contains(key))
            {
                exc.Data[key] = value;
            }
        }

        private static object ExtractFromException(Exception exc, string key)
        {
            // The value may have been attached to an exception that another one wraps.
            for (Exception current = exc; current != null; current = current.InnerException)
            {
                if (current.Data.Contains(key))
                {
                    return current.Data[key];
                }
            }
            return null;
        }

        private static TicketProcessingContext ExtractContext(ProductionParamsBase[] paramsList)
        {
            return paramsList == null ? null : ProductionParamExtractor.ExtractParams<TicketProcessingContext>(paramsList);
        }

        private static TicketPosition FeedPositionOf(ProductionParamsBase[] paramsList)
        {
            TicketFeedParams feedParams = paramsList == null ? null : ProductionParamExtractor.ExtractParams<TicketFeedParams>(paramsList);
            return feedParams == null ? TicketPosition.Unknown : feedParams.FeedPosition;
        }

        private static TicketEraseParams ExtractEraseParams(ProductionParamsBase[] paramsList)
        {
            if (paramsList != null)
            {
                foreach (object param in paramsList)
                {
                    if (param is TicketEraseParams)
                    {
                        return (TicketEraseParams)param;
                    }
                }
            }
            return new TicketEraseParams();
        }

        /// <summary>Feeds the ticket when the list holds feed params; returns the feed position.</summary>
        private TicketPosition FeedIfRequested(ProductionParamsBase[] paramsList)
        {
            TicketFeedParams feedParams = paramsList == null ? null : ProductionParamExtractor.ExtractParams<TicketFeedParams>(paramsList);
            if (feedParams == null)
            {
                return TicketPosition.Unknown;
            }
            ITicketPositioner positioner = _device as ITicketPositioner;
            if (positioner != null && !positioner.IsTicketInPosition(TicketPosition.Internal, true))
            {
                positioner.Feed(feedParams);
            }
            return feedParams.FeedPosition;
        }

        /// <summary>The device as the interface a step needs; a device without it can't do the step.</summary>
        private T RequireDevice<T>() where T : class
        {
            if (_device == null)
            {
                throw new InvalidOperationException("device must be defined!");
            }
            T device = _device as T;
            if (device == null)
            {
                throw new DeviceException(DeviceErrorCode.Unsupported,
                    "Device '" + _device.Name + "' does not support '" + typeof(T).Name + "'");
            }
            return device;
        }

        #endregion
    }
}
