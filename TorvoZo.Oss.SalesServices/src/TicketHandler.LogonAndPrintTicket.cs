using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Indicators;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// encapsulates the device-object and handles ticket-i/o
    /// common use case allows PrintTicket operation to be carried-out asynchronous by using BeginPrintTicket/EndPrintTicket
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        #region PUBLIC METHODS

        /// <summary>
        /// log on user
        /// <para>
        /// result is an Identification object. This could be a user-data carrier, a pin-code, or any other object 
        /// that identifies the requesting client (POS-User or ClearingUnit). If the PIN was entered, it must be a string,
        /// if a ticket has been presented, the identification must be a DataCarrierDescriptor
        /// </para>
        /// </summary>
        private Identification RetrieveIdentificationForLogin(AuthenticationContext authentication)
        {
            if (authentication == null)
                throw new ArgumentNullException("authentication");

            // extract desired identification from login info
            // case 1: no authentication provided - use user data carrier
            // case 3: user name provided - try converting to DataCarrierDescriptor

            DataCarrier dataCarrier = null;
            DataCarrierDescriptor dataCarrierDescriptor = null;

            // A user name that parses as a data carrier descriptor skips the card read entirely.
            // Anything else falls through to reading a presented card.
            if (!string.IsNullOrEmpty(authentication.UserName))
            {
                // always try convert to DataCarrierDescriptor first
                dataCarrierDescriptor = DataCarrierDescriptor.FromString(authentication.UserName);

                // use as is, if converted successfully
                if (dataCarrierDescriptor != null)
                    return dataCarrierDescriptor;
            }


            // determine ReadTicket() parameters
            const int readTimeout = 17500;   // read timeout in [ms]
            // Reads from the rear without a cancel option. Only 125 kHz chip and Mifare media are
            // accepted, and the wait ends after 17500 ms.
            ReadTicketSettings settings = new ReadTicketSettings();
            settings.FeedPosition = TicketPosition.Rear;
            settings.ReadAntennaUsage = AntennaUsage.All;
            settings.Technology = DataCarrierTechnology.Mifare;
            settings.Cancelable = false;

            TicketProcessingContext context = new TicketProcessingContext();
            context.Activity = TicketProcessingActivity.ReadTicket;

            // read ticket (with timeout)
            // BeginReadTicket()/EndReadTicket() are used to avoid stuck GUI, though there is not really much to do.
            IAsyncResult ar = BeginReadTicket(
                new TicketMediaType[]
                    {
                        TicketMediaType.Chip125kHz,
                        TicketMediaType.Mifare,
                    },
                settings,
                context,
                readTimeout,
                null, // internal implementation
                null // internal implementation
            );

            // Polls every 125 ms while pumping Windows messages, so the form keeps repainting
            // until the read completes or times out.
            while (!ar.IsCompleted)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(125);
            }
            dataCarrier = EndReadTicket(ar);
            Application.DoEvents();

            // Workaround to get the test enviroment running fine
            if (CodingDevice is CoderSimulatorDevice && dataCarrier != null)
            {
                // With the simulator device a fixed descriptor is forced onto the card read. This
                // assumes the simulator's identification is a DataCarrierDescriptor, because the
                // cast result is used without a null check.
                DataCarrierDescriptor desc = dataCarrier.Identification as DataCarrierDescriptor;
                desc.ChipId = 8;
                desc.SerialNumber = 12345678;
                desc.LuhnNumber = 5;
            }

            //
            // to be sure that the ticket is removed, ask it explicitly
            //
            ar = BeginEjectOrRemoveTicket(dataCarrier, new TicketProcessingContext(), null, null);
            // The eject or remove request runs even when no card was read (dataCarrier is null).
            // Any card left in the device is cleared before login continues.
            while (!ar.IsCompleted)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(125);
            }
            EndEjectOrRemoveTicket(ar);
            Application.DoEvents();

            // No card within the timeout gives a null identification rather than an exception.
            if (dataCarrier == null) return null;
            return dataCarrier.Identification;
        }

        /// <summary>
        /// retrieve PIN code from authentication data
        /// </summary>
        private static string RetrievePinCodeForLogin(AuthenticationContext authentication)
        {
            if (authentication == null)
                throw new ArgumentNullException("authentication");

            // extract PIN-code, if available
            // in all other cases return default pin code

            string pinCode = "000000";
            // An empty or null password falls back to "000000"; any non-empty value is used
            // unchanged.
            if (!string.IsNullOrEmpty(authentication.Password))
            {
                pinCode = authentication.Password;
            }
            return pinCode;
        }

        /// <summary>
        /// create a bitmap with the contents as indicated by the print-mask
        /// </summary>
        public System.Drawing.Bitmap CreatePrintImage(PrintMask printMask)
        {
            // The image is sized to the device's printable area and resolution, so a mask is
            // rendered differently on different coding devices.
            DeviceCapabilities deviceCaps = CodingDevice.Capabilities;
            return PrintMaskHelper.CreatePrintImage(
                printMask,
                deviceCaps.PrintingCaps.Width,
                deviceCaps.PrintingCaps.Height,
                deviceCaps.PrintingCaps.HorizontalResolution,
                deviceCaps.PrintingCaps.VerticalResolution,
                deviceCaps.PrintingCaps.HorizontalOffset,
                deviceCaps.PrintingCaps.VerticalOffset);
        }

        /// <summary>
        /// Simple Ticket Print, no GUI elements!
        /// If user interaction is misled (p.e. user is required to clear the ticket deposit)
        /// the result might be unpredictable...
        /// </summary>
        public TicketProcessingResult PrintTicketNoGuiHandling(
            TicketMedia ticketMedia,
            Bitmap imprint,
            PrintTicketSettings printSettings)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (imprint == null)
                throw new ArgumentNullException("imprints");
            if (printSettings == null)
                throw new ArgumentNullException("printSettings");
            if (this.TicketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            StringBuilder
            logMsg = new StringBuilder();
            logMsg.Append("TicketHandler.PrintTicketNoGuiHandling() entered - ");
#region RELEASE_BUILD
            Trace.Write(logMsg.ToString(), TraceLevel.Verbose, "TH", "OSS");
#endregion

            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                // Release in finally runs even if Claim throws.
                this.TicketProducer.Claim();
                // Unlike PrintTicket, a DeviceException here is not dispatched to the user and the
                // ticket is not ejected. It is only wrapped and rethrown after the producer is
                // released.
                result = PrintTicketImpl(ticketMedia, imprint, printSettings, null);
                // if through...
            }
            catch (Exception e)
            {
                string msg = "TicketHandler.PrintTicket() failed";
                Exception newEx = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), msg, null);
                if (newEx != null)
                    throw newEx;
                throw;
            }
            finally
            {
                this.TicketProducer.Release();
            }

#region RELEASE_BUILD
            Trace.Write(
            "TicketHandler.PrintTicketNoGuiHandling() finished - Result=" + result.DialogResult.ToString(),
            TraceLevel.Verbose, "TH", "OSS");
#endregion

            return result;
        }
        /// <summary>
        /// Simple Ticket Print
        /// If user interaction is misled (p.e. user is required to clear the ticket deposit)
        /// the result might be unpredictable...
        /// </summary>
        public TicketProcessingResult PrintTicket(TicketMedia ticketMedia,
                                                  Bitmap imprint,
                                                  PrintTicketSettings printSettings,
                                                  TicketProcessingContext processingContext)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (imprint == null)
                throw new ArgumentNullException("imprints");
            if (printSettings == null)
                throw new ArgumentNullException("printSettings");
            if (this.TicketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            StringBuilder
            logMsg = new StringBuilder();
            logMsg.Append("TicketHandler.PrintTicket() entered - ");
#region RELEASE_BUILD
            Trace.Write(logMsg.ToString(), TraceLevel.Verbose, "TH", "OSS");
#endregion

            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                // Claim sits inside the outer try so Release in finally always pairs with it, even
                // when the retry loop ends by throwing.
                this.TicketProducer.Claim();

                bool retry = false;
                do
                {
                    retry = false;      // give caller a chance for illegal recursion...
                    // Resets the previous failed result so a stale Retry answer or exception
                    // cannot carry into this pass.
                    result.Reset();     // cancel in case of re-try...
                    try
                    {
                        result = PrintTicketImpl(ticketMedia, imprint, printSettings, processingContext);
                    }
                    catch (DeviceException e)
                    {
                        // now inform printer to release the ticket, and wait...
                        DialogResult dialogResult = DialogResult.None;
                        // Lets the producer show the device error to the user. The answer decides
                        // whether the print is retried; None means nobody handled it.
                        dialogResult = this.TicketProducer.DispatchError(e);

                        bool handled = dialogResult != DialogResult.None;
                        // The marker travels with the exception and is read back in finally to
                        // decide whether the card must be discarded or removed.
                        TicketProducer.AttachHandledByUserMarkerToException(e, handled);
                        // prepare for release and exit loop
                        result.DialogResult = dialogResult;
                        result.Exception = e;

                        // retry is the only case where we continue processing; 
                        // all other cases where do not need any further device handling...
                        if (result.DialogResult != DialogResult.Retry)
                            throw;
                    }
                    catch (Exception e)
                    {
                        // Non-device failures skip the user dialog and are passed straight on.
                        // Because no handled marker is set, the finally below does not eject.
                        result.DialogResult = DialogResult.None;
                        result.Exception = e;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(e);
                        throw;
                    }
                    finally
                    {
                        // Runs on both the retry path and the rethrow path, so a ticket the user
                        // has dealt with is always discarded or removed before the loop repeats or
                        // the exception leaves the method. Only a DeviceException can carry the
                        // handled marker, because it is attached solely in that catch.
                        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
                        {
                                TicketProcessingResult neccessaryEjet = 
                                    this.TicketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, printSettings.ManualRemoveTimeout);
                                // Only the Ejected flag is taken from the silent discard.
                                // DialogResult and Exception keep the values from the failed
                                // attempt.
                                result.Ejected = neccessaryEjet.Ejected;
                        }
                    }

                    // A retried attempt that later succeeds returns OK from PrintTicketImpl, so
                    // the loop stops. The retry has no count limit.
                    if (result.DialogResult == DialogResult.Retry)
                        retry = true;

                }
                while (retry);
                // if through...
            }
            catch (Exception e)
            {
                string msg = "TicketHandler.PrintTicket() failed";
                Exception newEx = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), msg, null);
                if (newEx != null)
                    throw newEx;
                throw;
            }
            finally
            {
                this.TicketProducer.Release();
            }

#region RELEASE_BUILD
            Trace.Write(
            "TicketHandler.PrintTicket() finished - Result=" + result.DialogResult.ToString(),
            TraceLevel.Verbose, "TH", "OSS"
            );
#endregion

            return result;
        }
        private TicketProcessingResult PrintTicketImpl(TicketMedia ticketMedia,
                                                       Bitmap imprint,
                                                       PrintTicketSettings printSettings,
                                                       TicketProcessingContext context)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (imprint == null)
                throw new ArgumentNullException("imprint");
            if (this.TicketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            TicketProcessingResult result = new TicketProcessingResult();

            // device configuration...
            ProductionParamsBase[] productionParams = CreatePrintTicketParams(
                ticketMedia,
                printSettings,
                FirstLastItemOptions.First | FirstLastItemOptions.Last,
                context);
            // Claim or Release to establish appropriate communication object...
            this.TicketProducer.CheckClaimed();
            // No output to device allowed if it is out of order
            this.TicketProducer.CheckDeviceReady();

            // The producer reports success by returning normally; device failures arrive as
            // exceptions, which the callers turn into dialogs and retries.
            result = this.TicketProducer.ProduceDataCarrier4(
                ticketMedia,
                imprint,
                null,
                productionParams);
            result.DialogResult = DialogResult.OK;
            result.FeedPosition = printSettings.TicketFeedPosition;
            // Ejected is copied from the requested setting, not read back from the device.
            result.Ejected = printSettings.Eject; // -- was result set by ejected device action?

            return result;
        }
        /// <summary>
        /// create the device production parameters for printing a ticket
        /// </summary>
        private ProductionParamsBase[] CreatePrintTicketParams(
                 TicketMedia ticketMedia,
                 PrintTicketSettings printSettings,
                 FirstLastItemOptions firstLastItem,
                 TicketProcessingContext processingContext)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (printSettings == null)
                throw new ArgumentNullException("printSettings");

            // device configuration...
            List<ProductionParamsBase> productionParams = new List<ProductionParamsBase>();

            // put global params first...
            {
                ProductionParams args = new ProductionParams();
                args.ConfirmCancelation = printSettings.ConfirmCancelation;
                args.ManualFeedTimeout = printSettings.ManualFeedTimeout;
                args.ManualRemoveTimeout = printSettings.ManualRemoveTimeout;
                // Only the last item of a sequence may eject. Earlier items keep the card in the
                // device for the following print.
                args.Eject = false;
                if ((firstLastItem & FirstLastItemOptions.Last) != 0)
                    args.Eject = printSettings.Eject;

                productionParams.Add(args);
            }

            // Feed parameters are added only for the first item; later items reuse the card that
            // is already fed.
            if ((firstLastItem & FirstLastItemOptions.First) != 0)
            {
                TicketFeedParams fpp = new TicketFeedParams();
                fpp.FeedPosition = printSettings.TicketFeedPosition;
                fpp.FeedOptions = TorvoZo.Oss.Devices.FeedOptions.None;
                if ((printSettings.TicketFeedOptions & TicketFeedOptions.PrepareNextCard) != 0)
                {
                    fpp.FeedOptions |= TorvoZo.Oss.Devices.FeedOptions.PrepareNextCard;
                }
                if ((printSettings.TicketFeedOptions & TicketFeedOptions.FastRetract) != 0)
                {
                    // Bit-Wise 'or'ed to stay compatible with devices that to not support fast retract...
                    fpp.FeedOptions |= TorvoZo.Oss.Devices.FeedOptions.Fast;
                }
                productionParams.Add(fpp);
            }

            TicketPrintParams ppl = new TicketPrintParams();
            ppl.PrintIntensity = (float?)printSettings.PrintIntensityPercent;
            ppl.PrintHeadPressure = printSettings.PrintHeadPressure;
            // Ejecting is left to the global ProductionParams entry, so the print step never
            // ejects on its own.
            ppl.Eject = false;
            productionParams.Add(ppl);

            // A null context is simply left out, so the array holds only device parameters.
            if (processingContext != null)
            {
                productionParams.Add(processingContext);
            }

            return productionParams.ToArray();
        }

        /// <summary>
        /// starts printing a ticket asynchronous
        /// use EndPrintTicket for resulting in commands directed to device
        /// </summary>
        public AsyncOperation BeginPrintTicket(TicketMedia ticketMedia,
                                               Bitmap imprint,
                                               PrintTicketSettings printSettings,
                                               TicketProcessingContext context,
                                               AsyncCallback finishedCallback,
                                               Object state)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (imprint == null)
                throw new ArgumentNullException("imprints");
            if (printSettings == null)
                throw new ArgumentNullException("printSettings");
            if (this.TicketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            StringBuilder
            logMsg = new StringBuilder();
            logMsg.Append("TicketHandler.BeginPrintTicket() entered - ");
#region RELEASE_BUILD
            Trace.Write(logMsg.ToString(), TraceLevel.Verbose, "TH", "OSS");
#endregion


            AsyncOperation operation = null;

            try
            {
                TicketFeedParams fpp = new TicketFeedParams();
                fpp.FeedPosition = printSettings.TicketFeedPosition;
                fpp.FeedOptions = TorvoZo.Oss.Devices.FeedOptions.None;
                if ((printSettings.TicketFeedOptions & TicketFeedOptions.PrepareNextCard) != 0)
                {
                    fpp.FeedOptions |= TorvoZo.Oss.Devices.FeedOptions.PrepareNextCard;
                }
                if ((printSettings.TicketFeedOptions & TicketFeedOptions.FastRetract) != 0)
                {
                    // bitwise or - allows devices that do not spport fast retract to work...
                    fpp.FeedOptions |= TorvoZo.Oss.Devices.FeedOptions.Fast;
                }
                TicketPrintParams ppl = new TicketPrintParams();
                ppl.PrintIntensity = (float?)printSettings.PrintIntensityPercent;
                ppl.PrintHeadPressure = printSettings.PrintHeadPressure;
                // In this asynchronous path the print step ejects by itself, because no global
                // ProductionParams entry is built.
                ppl.Eject = printSettings.Eject;

                operation = new PrintTicketAsyncOperation(
                                this.TicketProducer,
                                ticketMedia.TicketMediaType,
                                imprint,
                                fpp,
                                ppl,
                                finishedCallback,   // caller specified callback
                                state               // caller specified state-object
                            );
                operation.BeginOperation();
            }
            catch (Exception e)
            {
                // Disposes an operation that was created but failed to start, so it is not left
                // behind when the exception propagates.
                if (operation != null)
                    operation.Dispose();

                string msg = "TicketHandler.BeginPrintTicket() failed.";
                Exception newEx = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), msg, null);
                if (newEx != null)
                    throw newEx;
                throw;
            }

            Trace.Write("TicketHandler.BeginPrintTicket() finished", TraceLevel.Verbose, "TH", "OSS");

            return operation;
        }
        /// <summary>
        /// finish currently ongoing print-ticket action
        /// </summary>
        public void EndPrintTicket(IAsyncResult ar)
        {
            Trace.Write("TicketHandler.EndPrintTicket() entered", TraceLevel.Verbose, "TH", "OSS");

            try
            {
                PrintTicketAsyncOperation op = ar as PrintTicketAsyncOperation;
                // Any other IAsyncResult is rejected, and the finally still disposes it if it is
                // disposable.
                if (!(ar is PrintTicketAsyncOperation))
                    throw new InvalidOperationException("wrong type");
                TicketProcessingResult result = op.EndOperation();
                // An exception that was shown to the user, where DialogResult is not None, is
                // treated as handled and not rethrown; only unhandled failures reach the caller.
                if (result.DialogResult == DialogResult.None && result.Exception != null)
                    throw result.Exception;
                // if through...
            }
            finally
            {
                // The operation is disposed whether EndOperation succeeded or threw, so callers
                // must not use it after this call.
                if (ar is IDisposable)
                    ((IDisposable)ar).Dispose();
            }

            Trace.Write("TicketHandler.EndPrintTicket() finished", TraceLevel.Verbose, "TH", "OSS");
        }

        public TicketProcessingResult PrintTicketImprint(Order order,
                                                       TicketItem ticketItem,
                                                       TicketMedia ticketMedia,
                                                       PrintMaskUsage printMaskUsage,
                                                       ProduceTicketSettings productionSettings,
                                                       string userText,
                                                       TicketProcessingContext processingContext,
                                                       List<Indicator> indicators = null)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            if (ticketItem == null)
                throw new ArgumentNullException("ticketItem");

            //
            // convert (single) ticket item to array, and call same method for array of ticket items
            // all ticket items are of the same type (hopefully the type bound checks are correct...)...
            //

            TicketItem[] ticketItems = new TicketItem[] { ticketItem };
            // The single item is wrapped in a one-element array so it shares the multi-item path.
            return PrintTicketImprintWrapper(order, ticketItems, null, ticketMedia, printMaskUsage, 
                productionSettings, userText, processingContext, indicators);
        }

        public TicketProcessingResult PrintTicketImprint(Order order,
                                                         TicketItem[] ticketItems,
                                                         TicketMedia ticketMedia,
                                                         PrintMaskUsage printMaskUsage,
                                                         ProduceTicketSettings productionSettings,
                                                         string userText,
                                                         TicketProcessingContext processingContext,
                                                         List<Indicator> indicators = null)
        {
            // Format of Product (Full, Reduced, Reduced-Complement) and Cycle (Single, Ground, Connected) are determined
            // by the print-mask...
            //
            // References in print-masks...
            //
            //   "Order", "OR", -> object
            //           .ReceiptId, .Receipt.SerialNumber -> SerialNumber
            //           .Holder
            //           .UserText1, .UserText2
            //           .Total.Amount, .Total.Currency -> Total
            //           .Pricing.Total.Amount, .Pricing.Total.Currency -> Total
            //           .Pricing.Discount    .Pricing.FormOfPayment
            // "Ticket", "TM", "TicketMedia" -> ticketMedia
            //           .Identification.ChipId/Technology/... -> DataCarrierDescriptor
            //           .Description
            //           PhysicalId -> Identification
            // "Item", "IT", "TicketItem" -> Order.TicketItems
            //           .Description
            //           .Offer.Name
            //           .UserText1
            //           .Pricing.FinalPrice
            //           .ReducedPricing.FinalPrice
            //           .Inventory.ComponentIndex.InventoryName
            //           .FirstUsageStart.Check
            //           .LastUsageEnd.Check
            //           .FirstUsageValidity/LastUsageValidity/UsageValidity - depreciated

            if (order == null)
                throw new ArgumentNullException("order");
            if (ticketItems == null)
                throw new ArgumentNullException("ticketItems");

            // Passing null for the details makes the wrapper take the order path. A null ticket
            // media is rejected there, not here.
            return PrintTicketImprintWrapper(order, ticketItems, null, ticketMedia, printMaskUsage, productionSettings, userText, processingContext, indicators);
        }

        public TicketProcessingResult PrintTicketImprint(List<TicketItemDetails> ticketItemDetails,
                                                        TicketMedia ticketMedia,
                                                        PrintMaskUsage printMaskUsage,
                                                        ProduceTicketSettings productionSettings,
                                                        string userText,
                                                        TicketProcessingContext processingContext)
        {
            // Format of Product (Full, Reduced, Reduced-Complement) and Cycle (Single, Ground, Connected) are determined
            // by the print-mask...
            //
            // References in print-masks...
            //
            //   "Order", "OR", -> object
            //           .ReceiptId, .Receipt.SerialNumber -> SerialNumber
            //           .Holder
            //           .UserText1, .UserText2
            //           .Total.Amount, .Total.Currency -> Total
            //           .Pricing.Total.Amount, .Pricing.Total.Currency -> Total
            //           .Pricing.Discount    .Pricing.FormOfPayment
            // "Ticket", "TM", "TicketMedia" -> ticketMedia
            //           .Identification.ChipId/Technology/... -> DataCarrierDescriptor
            //           .Description
            //           PhysicalId -> Identification
            // "Item", "IT", "TicketItem" -> Order.TicketItems
            //           .Description
            //           .Offer.Name
            //           .UserText1
            //           .Pricing.FinalPrice
            //           .ReducedPricing.FinalPrice
            //           .Inventory.ComponentIndex.InventoryName
            //           .FirstUsageStart.Check
            //           .LastUsageEnd.Check
            //           .FirstUsageValidity/LastUsageValidity/UsageValidity - depreciated

            if (ticketItemDetails == null)
                throw new ArgumentNullException("ticketItemDetails");

            // Null order and items force the details path in the wrapper. No indicators are passed
            // on this path.
            return PrintTicketImprintWrapper(null, null, ticketItemDetails, ticketMedia, printMaskUsage, productionSettings, userText, processingContext);
        }

        /// <summary>
        /// Shared body of the three PrintTicketImprint overloads. Either an order with its ticket
        /// items or a list of ticket item details is expected, and the other source is passed as
        /// null.
        /// </summary>
        private TicketProcessingResult PrintTicketImprintWrapper(Order order,
                                                       TicketItem[] ticketItems,
                                                       List<TicketItemDetails> ticketItemDetails,
                                                       TicketMedia ticketMedia,
                                                       PrintMaskUsage printMaskUsage,
                                                       ProduceTicketSettings productionSettings,
                                                       string userText,
                                                       TicketProcessingContext processingContext,
                                                       List<Indicator> indicators = null)
        {
            if (ticketMedia == null)
                throw new ArgumentNullException("ticketMedia");
            if (productionSettings == null)
                throw new ArgumentNullException("productionSettings");
            // An undefined feed position is rejected before the device is claimed, so a bad
            // setting never occupies the producer.
            if (productionSettings.TicketFeedPosition == TicketPosition.Unknown)
                throw new ArgumentException("ticket feed position must not be 'unknown'!", "productionSettings");
            if (this.TicketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            StringBuilder
            logMsg = new StringBuilder();
            logMsg.Append("TicketHandler.PrintTicketImprint() entered - ");
            logMsg.Append(productionSettings.ToString());
#region RELEASE_BUILD
            Trace.Write(logMsg.ToString(), TraceLevel.Verbose, "TH", "OSS");
#endregion

            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                // Claim happens inside the try so the finally releases the producer on every exit
                // path. If Claim itself throws, Release is still called.
                this.TicketProducer.Claim();

                // Starts at -1 so the first pass increments it to 0, and the transaction records 0
                // for the first attempt, 1 for the first retry, and so on. The loop has no upper
                // bound; it repeats for as long as DispatchError returns Retry.
                int retryCount = -1;
                bool retry = false;
                do
                {
                    retryCount++;
                    retry = false;      // give caller a chance for illegal recursion...
                    // Clears state left by a failed attempt, so the Retry answer from the last
                    // pass cannot leak into the next result. The object is replaced anyway once
                    // the Impl call succeeds.
                    result.Reset();     // cancel in case of re-try...
                    TicketProcessingTransaction transaction = this.TicketProducer.CreateTransaction();
                    transaction.RetryCount = retryCount;
                    try
                    {
                        // Order with ticket items takes precedence. The details path is used only
                        // when either of those is null, and with neither source set the attempt
                        // fails inside the try, so it is still rolled back.
                        if (order != null && ticketItems != null)
                        {
                            result = PrintTicketImprintImpl(transaction, order, ticketItems, ticketMedia, printMaskUsage, productionSettings, userText, processingContext, indicators);
                        }
                        else if (ticketItemDetails != null)
                        {
                            result = PrintTicketImprintImpl2(transaction, ticketItemDetails, ticketMedia, printMaskUsage, productionSettings, userText, processingContext);
                        }
                        else
                        {
                            throw new InvalidOperationException("Either order and ticket items or ticket item details must be set!");
                        }
                    }
                    catch (DeviceException e)
                    {
                        // InvalidStateException is only passed, if printing is over the first Reading Antenna: The ticket is still valid.
                        // TicketJammedException still lets the device presenting an error status which is not removed by the eject command...
                        // now inform printer to release the ticket, and wait...
                        DialogResult dialogResult = DialogResult.None;
                        dialogResult = this.TicketProducer.DispatchError(e, productionSettings.ConfirmCancelation);

                        bool handled = dialogResult != DialogResult.None;
                        TicketProducer.AttachHandledByUserMarkerToException(e, handled);
                        // prepare for release and exit loop
                        result.DialogResult = dialogResult;
                        result.Exception = e;
                        // The data carrier is taken from the exception so that the eject in
                        // finally can address the card that was in the device when the error
                        // occurred.
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(e);

                        // retry is the only case where we continue processing; 
                        // all other cases where do not need any further device handling...
                        if (result.DialogResult != DialogResult.Retry)
                            throw;
                    }
                    catch (Exception e)
                    {
                        // Non-device errors are not offered to the user. DialogResult stays None
                        // and no handled marker is attached, so no eject happens for them, but the
                        // transaction is still rolled back.
                        result.DialogResult = DialogResult.None;
                        result.Exception = e;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(e);
                        throw;
                    }
                    finally
                    {
                        // Each attempt gets its own transaction, and every one is closed here
                        // exactly once: rolled back with the failure when an exception was
                        // recorded, committed otherwise. A retried attempt is therefore rolled
                        // back before the next transaction is created.
                        if (result.Exception != null)
                        {
                            transaction.Rollback(result.Exception);
                        }
                        else
                        {
                            transaction.Commit();
                        }
                        // Ejection comes after the rollback or commit, so the transaction is
                        // settled before the card is moved. This also covers a final non-retry
                        // failure, since finally runs before the rethrow.
                        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
                        {
                            TicketProcessingResult neccessaryEjet =
                                this.TicketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, productionSettings.ManualRemoveTimeout);
                            result.Ejected = neccessaryEjet.Ejected;
                        }
                    }

#region RELEASE_BUILD
                    Trace.Write("TicketHandler.PrintTicketImprint() finished - Result=" + result.DialogResult.ToString(), TraceLevel.Verbose, "TH", "OSS");
#endregion
                    if (result.DialogResult == DialogResult.Retry)
                        retry = true;

                } while (retry);
            }
            catch (Exception e)
            {
                string msg = "TicketHandler.PrintTicketImprint() failed";
                // AnalyzeException and WrapAndTraceException may return a replacement exception.
                // When they return null, the original is rethrown unchanged with its stack trace
                // kept.
                Exception newEx = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), msg, null);
                if (newEx != null)
                    throw newEx;
                throw;
            }
            finally
            {
                this.TicketProducer.Release();
            }

            Trace.Write("TicketHandler.PrintTicketImprint() finished", TraceLevel.Verbose, "TH", "OSS");

            return result;
        }

        #endregion
    }
}
