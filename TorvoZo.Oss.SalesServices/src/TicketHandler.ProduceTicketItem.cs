/*
 * Drives ticket production for the items of an order through a claimed ticket producer device and
 * returns a TicketProcessingResult. The public ProduceTicketItem overloads validate their input,
 * claim the device and run production inside a loop that repeats only when a device error dialog
 * answers Retry. The device is released in a finally block, and other failures are wrapped and
 * traced before they are rethrown. Barcode data carriers go through ProduceBarcodeTicketItemImpl,
 * which opens one handling transaction, produces each assigned ticket item via
 * ProduceSingleBarcodeTicketItem, and then commits or rolls back the whole set. Each single item
 * builds an issue order and production data; ProduceSingleBarcodeTicketItemImpl then creates an
 * offline permission, resolves print mask templates and produces the data carrier.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.UserRoleRights;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketHandler : IDisposable
    {
        // produce a barcode ticket
        // note: do NOT change parameter 'processingContext' to optional parameter with type null
        //       avoid ambiguous method call due to "TorvoZo.Oss.SalesIfClient.TicketHandler.ProduceTicketItem(TorvoZo.Oss.Orders.Order, TorvoZo.Oss.Orders.TicketItemBase, TorvoZo.Oss.DataCarriers.DataCarrier, TorvoZo.Oss.Common.Ticketing.PrintMaskUsage, TorvoZo.Oss.SalesIfClient.ProduceTicketSettings, System.DateTime, string, TicketProcessingContext)" 
        //       and "TorvoZo.Oss.SalesIfClient.TicketHandler.ProduceTicketItem(TorvoZo.Oss.Orders.Order, TorvoZo.Oss.Orders.TicketItemBase, TorvoZo.Oss.Common.Ticketing.PrintMaskUsage, TorvoZo.Oss.SalesIfClient.ProduceTicketSettings, System.DateTime, string, TicketProcessingContext)" 
        //       while resolving method call (CS0121)
        public TicketProcessingResult ProduceTicketItem(Order order, TicketItemBase ticketItemBase, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, 
                                                        ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext)
        {
            // Forwards to the full overload with no print info and no indicators, so print masks
            // are later selected from printMaskUsage and the detected printer type instead of from
            // a PrintInfo.
            return ProduceTicketItem(order, ticketItemBase, dataCarrier, printMaskUsage, null, productionSettings, productionTime, userText, processingContext, null);
        }
        
        // note: do NOT change parameter 'processingContext' to optional parameter with type null
        //       avoid ambiguous method call due to "TorvoZo.Oss.SalesIfClient.TicketHandler.ProduceTicketItem(TorvoZo.Oss.Orders.Order, TorvoZo.Oss.Orders.TicketItemBase, TorvoZo.Oss.DataCarriers.DataCarrier, TorvoZo.Oss.Common.Ticketing.PrintMaskUsage, TorvoZo.Oss.SalesIfClient.ProduceTicketSettings, System.DateTime, string, TicketProcessingContext)" 
        //       and "TorvoZo.Oss.SalesIfClient.TicketHandler.ProduceTicketItem(TorvoZo.Oss.Orders.Order, TorvoZo.Oss.Orders.TicketItemBase, TorvoZo.Oss.Common.Ticketing.PrintMaskUsage, TorvoZo.Oss.SalesIfClient.ProduceTicketSettings, System.DateTime, string, TicketProcessingContext)" 
        //       while resolving method call (CS0121)
        public TicketProcessingResult ProduceTicketItem(Order order, TicketItemBase ticketItemBase, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, PrintInfo printInfo, 
            ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext, List<Indicator> indicators)
        {
            // Argument checks run before anything is traced or claimed, so invalid input fails
            // before the device is touched.
            if (order == null)
                throw new ArgumentNullException("order");
            if (ticketItemBase == null)
                throw new ArgumentNullException("ticketItemBase");
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");
            // Only an empty barcode ticket identification is rejected here; the identification
            // type itself is dispatched on later, inside the retry loop.
            if (IdentificationHelper.IsEmptyBarcodeTicketIdentification(dataCarrier.Identification))
                throw new ArgumentException("The specified data carrier must not have an empty 'barcode ticket identification'!", "dataCarrier.Identification");
            if (productionSettings == null)
                throw new ArgumentNullException("productionSettings");
            if (productionSettings.TicketFeedPosition == TicketPosition.Unknown)
                throw new ArgumentException("The specified ticket feed position must not be 'TicketPosition.Unknown'!", "productionSettings");
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            // Verbose trace of the inputs; the data carrier is written in its Xml form, and print
            // info is added only when it is given.
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.ProduceTicketItem() 'Update' entered - ");
            sb.Append(" TicketItem='"); sb.Append(ticketItemBase.ToString()); sb.Append("' ");
            sb.Append("Datacarrier: "); sb.Append(dataCarrier.Xml);
            sb.Append(" PrintMaskUsage='"); sb.Append(printMaskUsage.ToString()); sb.Append("' ");
            if (printInfo != null)
            {
                sb.Append(printInfo.ToString());
                sb.Append(" ");
            }
            sb.Append(productionSettings.ToString());
            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH", "OSS");

			// Declared outside the loop so the catch blocks can fill in the dialog result,
			// exception and data carrier of a failed attempt; a successful attempt replaces it
			// with the result returned by the implementation method.
			TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                // Contact ids on the order are checked and corrected before the device is claimed,
                // so a failure here still passes through the outer catch and the finally that
                // releases the producer.
                _salesServiceManager.CheckAndCorrectOrderContactIdsBeforeProduction(order);

                if (_ticketProducer.Device is SerialNumberInputDevice)
                {
                    throw new NotImplementedException();
                }

				// Claiming must precede production, because ProduceSingleBarcodeTicketItem calls
				// CheckClaimed on the producer; the outer finally releases it again.
				_ticketProducer.Claim();

				// note: code used to work around print service hanging, when printing action was canceled 
                // variable to avoid endless loop, caused by commands all failing because the ticket printer is unreachable until restart of print service 
                int retryCount = -1;
                bool repeat;
                // retryCount starts at -1 and is incremented at the top of each pass. The first
                // attempt therefore runs with 0, and the attempt after one Retry runs with 1; the
                // value is passed down to the handling transaction.
                do
                {
                    retryCount++;
                    repeat = false;
                    // Clears the previous attempt's state so the finally block below only reacts
                    // to an exception raised in this pass.
                    result.Reset();

                    try
                    {
                        // Dispatch on the identification type: barcode identifications use the
                        // transaction-based barcode path, descriptors and RFID identifications use
                        // ProduceTicketItemImpl, and an unlisted type is rejected with
                        // InvalidOperationException.
                        if (dataCarrier.Identification is BarcodeTicketIdentification)
                        {
                            result = ProduceBarcodeTicketItemImpl(order, ticketItemBase, dataCarrier, printMaskUsage, printInfo, productionTime, productionSettings, userText, processingContext, retryCount, indicators);
                        }
                        else if (dataCarrier.Identification is MagnetTicketIdentification)
                        {
                            throw new NotImplementedException();
                        }
						else if (dataCarrier.Identification is DataCarrierDescriptor || dataCarrier.Identification is RfidTicketIdentification)
                        {
                            result = ProduceTicketItemImpl(order, ticketItemBase, printMaskUsage, printInfo, productionTime, productionSettings, userText, processingContext, retryCount, indicators);
                        }
                        else
                            throw new InvalidOperationException("target data carrier not supported with identification " + dataCarrier.Identification.ToString());
                    }
                    catch (DeviceException de)
                    {
                        // A device error is shown through the producer's DispatchError, which
                        // honours the ConfirmCancelation setting. Any answer other than
                        // DialogResult.None marks the exception as handled by the user, and the
                        // finally block uses that mark to decide whether to remove the ticket.
                        DialogResult confirmResult = DialogResult.None;
                        confirmResult = _ticketProducer.DispatchError(de, productionSettings.ConfirmCancelation);
                        bool cancelationConfirmedOrIgnored = confirmResult != DialogResult.None;
                        TicketProducer.AttachHandledByUserMarkerToException(de, cancelationConfirmedOrIgnored);
                        result.DialogResult = confirmResult;
                        result.Exception = de;
                        // The data carrier extracted from the exception is kept so the silent
                        // removal below knows which ticket to discard.
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(de);
                        // note: use of dialog 'RetryCancel' only supported by new device services (2.0 or greater)
                        if (confirmResult != DialogResult.Retry)
                            throw;
                    }
                    catch (Exception e)
                    {
                        // Non-device errors get no dialog: DialogResult stays None, the details
                        // are recorded for the finally block, and the rethrow ends the loop.
                        result.DialogResult = DialogResult.None;
                        result.Exception = e;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(e);
                        throw;
                    }
                    finally
                    {
                        /* Silent helper: immediately remove ticket for error cases (if there is no timeout, the ticket left in the printer will prevent next print attempt message) */
                        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
                        {
                            // Runs on every pass that ended in a user-handled exception, whether
                            // the loop will retry or the exception is propagating, so a ticket
                            // left in the printer does not block the next attempt. The settings'
                            // ManualRemoveTimeout is handed to the producer, and its Ejected flag
                            // is copied into the result.
                            TicketProcessingResult removeResult = _ticketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, productionSettings.ManualRemoveTimeout);
                            result.Ejected = removeResult.Ejected;
                        }
                    }

                    Trace.Write("TicketHandler.ProduceTicketItem() 'Update' finished - Result=" + result.DialogResult.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

                    // note: repeat print attempt, in case of cancelation without any explicit user feedback 
                    //       -> allows send commands, all failing because the ticket printer is unreachable until restart of print service

                    if (result.DialogResult == DialogResult.Retry)
                    {
                        // DialogResult.Retry can only come from the device catch, which swallows
                        // the exception in just that case; ProduceBarcodeTicketItemImpl returns
                        // OK, so a successful attempt ends the loop.
                        repeat = true;
                    }
                }
                while (repeat == true);
            }
            catch (Exception ex)
            {
                // WrapAndTraceException traces the failure together with the analysis from
                // AnalyzeException. When it returns a wrapper exception, that wrapper is thrown;
                // otherwise the original exception is rethrown.
                const string LogInfo = "TicketHandler.ProduceTicketItem() 'Update' failed.";
                Exception effe = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), LogInfo, null);
                if (effe != null) throw effe;
                throw;
            }
            finally
            {
                // Release pairs with Claim above and runs on success and on failure alike.
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.ProduceTicketItem() 'Update' finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return result;
        }


        #region Private Helper methods

        /// <summary>
        /// Produces every ticket item assigned to ticketItemBase onto one barcode data carrier
        /// within a single TicketHandlingTransaction. Either all items are committed, or the
        /// transaction is rolled back with the first exception and that exception goes back to the
        /// retry loop in the caller.
        /// </summary>
        private TicketProcessingResult ProduceBarcodeTicketItemImpl(Order order, TicketItemBase ticketItemBase, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, PrintInfo printInfo,
            DateTime productionTime, ProduceTicketSettings productionSettings, string userText, TicketProcessingContext processingContext, int retryCount, List<Indicator> indicators)
        {
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");
            if (_salesServiceManager == null)
                throw new InvalidOperationException("SalesServiceManager must be defined.");

            TicketProcessingResult result = new TicketProcessingResult();
            TicketPosition feedPosition = TicketPosition.Unknown;
            bool ticketEjected = false;
            // The retry count from the caller's loop is stored on the transaction: 0 on the first
            // attempt, 1 after one Retry.
            TicketHandlingTransaction transaction = CreateTicketHandlingTransaction(order, productionTime);
            transaction.RetryCount = retryCount;
            try
            {
                bool firstItem, lastItem;
                TicketItemCollection ticketItemCollection = ticketItemBase.AssignedTicketItems;
                for (int ticketItemIndex = 0; ticketItemIndex < ticketItemCollection.Count; ticketItemIndex++)
                {
                    // Items are flagged by position for the device. With three items, index 0 is
                    // first, index 2 is last and index 1 is neither; a single item is both first
                    // and last.
                    firstItem = ticketItemIndex == 0;
                    lastItem = ticketItemIndex == (ticketItemCollection.Count - 1);
                    // The cast requires each assigned item to be a TicketItem; any other
                    // TicketItemBase throws InvalidCastException, which rolls the transaction
                    // back.
                    TicketItem ticketItem = (TicketItem)ticketItemCollection[ticketItemIndex];
                    TicketProcessingResult itemResult = ProduceSingleBarcodeTicketItem(transaction, order, ticketItem, dataCarrier, printMaskUsage, printInfo, productionTime, productionSettings, 
                        firstItem, lastItem, userText, processingContext, indicators);
                    // Ejection is OR-ed over the items that finished with OK, so one ejected item
                    // makes the whole result report Ejected.
                    if (itemResult.DialogResult == DialogResult.OK)
                        ticketEjected |= itemResult.Ejected;
                    // The first item that reports a known feed position fixes it, and later items
                    // cannot overwrite it.
                    if (feedPosition == TicketPosition.Unknown)
                        feedPosition = itemResult.FeedPosition; // the first item determines the feed position
                }
                // Commit runs only after all items have succeeded. With an empty item collection
                // nothing is produced, the transaction is committed at once, and the result is OK
                // with an Unknown feed position and Ejected false.
                transaction.Commit();
            }
            catch (Exception exception)
            {
                transaction.Rollback(exception);
                throw;
            }

            // The returned result carries the caller's data carrier, not the carriers returned for
            // the single items.
            result.DialogResult = DialogResult.OK;
            result.DataCarrier = dataCarrier;
            result.FeedPosition = feedPosition;
            result.Ejected = ticketEjected;
            return result;
        }

        /// <summary>
        /// Produces one ticket item. It validates the order item, product and media, decides
        /// whether printing is needed, builds the issue order and production data, and runs the
        /// device production. It then writes the identification and the created permission back
        /// onto ticketItem.
        /// </summary>
        private TicketProcessingResult ProduceSingleBarcodeTicketItem(TicketHandlingTransaction transaction, Order order, TicketItem ticketItem, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, PrintInfo printInfo,
            DateTime productionTime, ProduceTicketSettings productionSettings, bool firstItem, bool lastItem, string userText, TicketProcessingContext processingContext, List<Indicator> indicators)
        {
            TicketOrderItem ticketOrderItem = ticketItem.ParentTicketOrderItem;
            if (ticketOrderItem == null)
                throw new InvalidOperationException("No 'ticket order item' defined.");
            if (ticketOrderItem.TicketMediaType == TicketMediaType.Undefined)
                throw new InvalidOperationException("No 'ticket media type' defined.");
            // DateTime.MinValue counts as "not set" for ValidFrom, which is later passed on to
            // create the offline permission.
            if (ticketOrderItem.ValidFrom == DateTime.MinValue)
                throw new InvalidOperationException("No 'valid from' defined.");
            TicketProduct ticketProduct = _salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId);
            if (ticketProduct == null)
                throw new InvalidOperationException("No 'ticket product' found for ID: " + ticketOrderItem.ProductId.ToString());
            // note: assume printInfo including only 1 ticket mask
            if (printInfo != null && printInfo.TicketMedia.TicketMediaType != ticketOrderItem.TicketMediaType)
                throw new ArgumentException("Mismatch of 'ticket media type' on 'ticket order item' and 'print info'.", "printInfo");

            Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();

            // Media comes from printInfo when it is given; its type has already been checked
            // against the order item's ticket media type.
            TicketMedia ticketMedia = null;
            if (printInfo != null)
                ticketMedia = printInfo.TicketMedia;
            else
            {
                // for simulation mode, create a simple ticket media
                ticketMedia = new TicketMedia("Barcode", "Barcode Media", TicketMediaType.Barcode);
            }
            if (ticketMedia == null)
                throw new InvalidOperationException("No 'ticket media' found for 'ticket media type' with id: " + ticketOrderItem.TicketMediaType.ToString());

            Dictionary<PrintMask, object> printingTemplateLists = new Dictionary<PrintMask, object>();

            // With printInfo, the masks are taken from it. Without it, they are selected by
            // printMaskUsage and the printer type returned by DetermineSki370PrinterType.
            if (printInfo != null)
                printingTemplateLists = ExtractPrintMasksForProduction(ticketOrderItem, ticketProduct, printInfo);
            else
                printingTemplateLists = ExtractPrintMasksForProduction(ticketOrderItem, ticketProduct, printMaskUsage, DetermineSki370PrinterType());

            // coding only appears in the trace below; printing decides whether the device is used
            // at all.
            bool coding = ExtractCodingRequiredForProduction(ticketOrderItem);
            bool printing = ExtractPrintingRequiredForProduction(ticketOrderItem);

            // An additional product item replaces the printing flag with its IssueOnSameTicket
            // value, so such an item is printed only when it is issued on the same ticket.
            if (ticketOrderItem.AdditionalProductItem != null)
                printing = ticketOrderItem.AdditionalProductItem.IssueOnSameTicket;
            // Early exit with OK. No permission is created, ticketItem's identification and
            // permission stay untouched, and only DialogResult is set on the result.
            if (printing == false)
            {
                result.DialogResult = DialogResult.OK;
                Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() finished", TraceLevel.Verbose, "TH", "OSS");
                return result;
            }

            // The contractor type is set to CMS here. The contractor id comes from the product,
            // and the season end date from the product together with the item's consumer and price
            // categories.
            ContractorType contractorType = ContractorType.CMS;
            Guid contractorId = _salesServiceManager.GetContractorIdForProduct(ticketOrderItem.ProductId);
            DateTime? seasonEndDate = _salesServiceManager.ExtractSeasonEndDate(ticketProduct, ticketOrderItem.ConsumerCategory, ticketOrderItem.PriceCategory);

            // Contact and image stored on the ticket item are used when present; otherwise they
            // are retrieved using the ticket item's contact id and the order item's contact id.
            Contact contact = ticketItem.Contact;
            if (contact == null)
            {
                // ---> access to CMS but without Transaction param <---
                // NOTE: this retrieval is only OK here because this is NOT called within a DB transaction ...
                contact = _salesServiceManager.RetrieveContact(ticketItem.ContactId, ticketOrderItem.ContactId);
                // <---
            }

            Photo contactImage = ticketItem.ContactImage;
            if (contactImage == null)
            {
                // ---> access to CMS but without Transaction param <---
                contactImage = _salesServiceManager.RetrieveContactImage(ticketItem.ContactId, ticketOrderItem.ContactId);
                // <---
            }

            // The issue order bundles the data that the permission and the print masks need.
            // Attributes are copied from the order item first and then extended with price and
            // currency attributes.
            TicketIssueOrder ticketIssueOrder = new TicketIssueOrder(productionTime, contractorId, contractorType, ticketProduct, order, ticketOrderItem, ticketItem, ticketMedia, ticketOrderItem.ValidFrom, seasonEndDate);
            ticketIssueOrder.PrintMaskUsage = printMaskUsage;
            ticketIssueOrder.Attributes.AddRange(ticketOrderItem.Attributes);
            AddPriceAndCurrencyAttributes(ticketIssueOrder.Attributes, ticketOrderItem);

            ticketIssueOrder.ConsumerCategory = ticketOrderItem.ConsumerCategory;
            ticketIssueOrder.PriceCategory = ticketOrderItem.PriceCategory;
            ticketIssueOrder.IsDepotTicket = ticketOrderItem.IsDepotTicket;
			ticketIssueOrder.Contact = contact;
            ticketIssueOrder.ContactImage = contactImage;
            ticketIssueOrder.PrintUserText = userText;
            // Point of sale config, user and key logon name are read from the sales service
            // manager's current state at the time of production.
            ticketIssueOrder.PointOfSaleSalesConfig = _salesServiceManager.CurrentPointOfSaleSalesConfig;
            ticketIssueOrder.User = _salesServiceManager.CurrentUser;
            ticketIssueOrder.KeyLogonUserName = _salesServiceManager.CurrentKeyLogonUserName;
            ticketIssueOrder.CreatePermissionAlgorithm = productionSettings.CreatePermissionAlgorithm;
            ticketIssueOrder.TicketCodingMode = productionSettings.TicketCodingMode;
            ticketIssueOrder.WriteEmergencyDataLayer = productionSettings.WriteEmergencyDataLayer;

			// Production data links the issue order to the handling transaction and carries
			// identification, barcode symbology and indicators into
			// ProduceSingleBarcodeTicketItemImpl.
			TicketProductionData productionData = new TicketProductionData(ticketIssueOrder, transaction);
            productionData.Identification = dataCarrier.Identification;
            productionData.BarcodeSymbology = productionSettings.BarcodeSymbology;
            productionData.Indicators = indicators;

            // debug: log arguments of 'Produce' method
            StringBuilder sbTrace = new StringBuilder();
            // Verbose trace of the production input; identification and print info are appended
            // only when present.
            sbTrace.Append("ProductionInput: {");
            sbTrace.Append("ProductionTime=\""); sbTrace.Append(productionTime.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("ProductName=\""); sbTrace.Append(ticketOrderItem.ProductName); sbTrace.Append("\", ");
            sbTrace.Append("TicketMediaType=\""); sbTrace.Append(ticketOrderItem.TicketMediaType.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("ValidFrom=\""); sbTrace.Append(ticketOrderItem.ValidFrom.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("Depot=\""); sbTrace.Append(ticketOrderItem.IsDepotTicket.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("IssueOnSameTicket=\""); sbTrace.Append(ticketOrderItem.IssueOnSameTicket.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("CodingRequested=\""); sbTrace.Append(coding.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("PrintingRequested=\""); sbTrace.Append(printing.ToString()); sbTrace.Append("\", ");
            sbTrace.Append("SalesStatus=\""); sbTrace.Append(ticketOrderItem.SalesStatus.ToString()); 
            if (dataCarrier.Identification != null)
            {
                sbTrace.Append("\", Identification=\"");
                sbTrace.Append(dataCarrier.Identification.ToString());
            }
            sbTrace.Append("\", PrintMaskUsage=\"");
            sbTrace.Append(printMaskUsage.ToString());
            if (printInfo != null)
            {
                sbTrace.Append("\", ");
                sbTrace.Append(printInfo.ToString());
            }
            sbTrace.Append("\", ");
            sbTrace.Append(productionSettings.ToString());
            sbTrace.Append("}");
            Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() produce ticket item - " + sbTrace.ToString(), TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult portalResult = new TicketProcessingResult();

            // Both checks need the producer to have been claimed by the caller and the device to
            // be ready; they come after all lookups and validations.
            _ticketProducer.CheckClaimed();
            _ticketProducer.CheckDeviceReady();

            // regular ticket production flow: let the device coding and/or print
            TicketHandler.CodingPrintingOptions codingPrintingOptions = TicketHandler.CodingPrintingOptions.Printing;
            // The coding/printing option is fixed to Printing. First and Last are combined as bit
            // flags with |=, so a single item gets First | Last and a middle item keeps None.
            TicketHandler.FirstLastItemOptions firstLastItemOption = TicketHandler.FirstLastItemOptions.None;
            if (firstItem)
                firstLastItemOption |= TicketHandler.FirstLastItemOptions.First;
            if (lastItem)
                firstLastItemOption |= TicketHandler.FirstLastItemOptions.Last;

            ProductionParamsBase[] productionParamsList = CreateTicketProductionParams(ticketMedia, productionSettings, codingPrintingOptions, firstLastItemOption, processingContext);

            // Besides returning the device result, this call stores a CreatePermissionResult on
            // productionData, which the check below depends on.
            portalResult = ProduceSingleBarcodeTicketItemImpl(transaction, null, productionParamsList, ticketMedia, printingTemplateLists, productionData);

            // Without a permission result the method throws SalesServiceManagerException before
            // the ticket item is updated, and the caller's transaction is rolled back.
            if( productionData.CreatePermissionResult == null)
                throw new SalesServiceManagerException("TicketHandler.ProduceSingleBarcodeTicketItem(): instance of 'CreatePermissionResult' is missing!");
            PermissionData permission = null;
            if (productionData.CreatePermissionResult != null)
                permission = productionData.CreatePermissionResult.Permission;

            // The order's ticket item is updated in place with the identification of the data
            // carrier passed in, not the carrier from the device result, and with the created
            // permission.
            ticketItem.Identification = dataCarrier.Identification;
            ticketItem.Permission = permission;

            result.DialogResult = DialogResult.OK;
            // Feed position, carrier and ejection come from the device result, and
            // ProduceBarcodeTicketItemImpl aggregates them across the items.
            result.FeedPosition = portalResult.FeedPosition;
            result.DataCarrier = portalResult.DataCarrier;
            result.Ejected = portalResult.Ejected;

            // Traces the outcome, adding identification, permission id and permission serial
            // number only when each is set.
            StringBuilder sbReturnValueTrace = new StringBuilder();
            sbReturnValueTrace.Append("TicketHandler.ProduceSingleBarcodeTicketItem() result: DialogResult="); sbReturnValueTrace.Append(result.DialogResult.ToString());
            if (result.Exception != null)
            {
                sbReturnValueTrace.Append(", Exception="); sbReturnValueTrace.Append(result.Exception.GetType().ToString()); sbReturnValueTrace.Append(result.Exception.Message);
            }
            sbReturnValueTrace.Append(", TicketItem={");
            if (ticketItem.Identification != null)
            {
                sbReturnValueTrace.Append("Identification="); sbReturnValueTrace.Append(ticketItem.Identification.ToString()); 
            }
            if (ticketItem.PermissionId != Guid.Empty)
            {
                sbReturnValueTrace.Append(", PermissionID="); sbReturnValueTrace.Append(ticketItem.PermissionId.ToString());
            }
            if (ticketItem.Permission != null)
            {
                sbReturnValueTrace.Append(", PermissionSerialNr="); sbReturnValueTrace.Append(ticketItem.Permission.SerialNumber.ToString());
            }
            sbReturnValueTrace.Append("}");
            Trace.Write(sbReturnValueTrace.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() finished", TraceLevel.Verbose, "TH", "OSS");

            return result;
        }

        /// <summary>
        /// Creates the offline permission for the item, resolves the print masks into contexts, and
        /// hands them to ProduceDataCarrier, which runs production for each ticket mask. The
        /// permission and the new data carrier are stored on itemProductionData for the caller.
        /// </summary>
        private TicketProcessingResult ProduceSingleBarcodeTicketItemImpl(TicketHandlingTransaction transaction, ProduceTicketSettings dummy, ProductionParamsBase[] itemProdParamsList, 
            TicketMedia itemTicketMedia, Dictionary<PrintMask, object> itemPrintMaskTemplates, TicketProductionData itemProductionData)
        {
            TicketProcessingResult portalResult = new TicketProcessingResult();
            TicketIssueOrder issueOrder = itemProductionData.ProductionInputData;
            Identification identification = itemProductionData.Identification;
            OrderItem orderItem = itemProductionData.ProductionInputData.OrderItem;

            #region Production (whilst 'ValidFrom' is checked against 'ConsumerCategory' if 'Attribute' has no value)

            // --->  create permission <---
            PermissionData permission = CreateOfflinePermissionImpl(issueOrder.ContractorId, identification, issueOrder.OrderItem.ValidFrom, issueOrder.Attributes, null);

            // --> create common context information before loop with print mask lists <---
            Contractor contractor = _salesServiceManager.GetContractor(issueOrder.ContractorId);
            // Net prices are taken from the contractor and default to false when GetContractor
            // returns null; country code, text direction and indicators complete the template
            // contexts.
            Dictionary<PrintMask, object> printMaskContexts = ResolvePrintMaskTemplates(issueOrder.PrintMaskUsage, itemPrintMaskTemplates, issueOrder, permission, identification, contractor != null ? contractor.NetPrices : false, 
                GetCountryCodeForPointOfSale(), DetermineIsRightToLeft(), itemProductionData.Indicators);

            // create object to dump device specific results
			DataCarrier dataCarrier = new DataCarrier(identification);
            
            // --> call production method for each ticket mask (realizes MultiTicket) <---
            TicketProcessingResult itemPortalResult = ProduceDataCarrier(itemTicketMedia, printMaskContexts, dataCarrier, itemProdParamsList);

            // transfer production results back to portals production data instance for compatibility reasons when calling CustomProductionData classes
            itemProductionData.CreatePermissionResult = new CreatePermissionResult(dataCarrier, permission);

            #endregion

            // The device result is returned unchanged; ProduceSingleBarcodeTicketItem copies its
            // feed position, carrier and ejection.
            return itemPortalResult;
        }

        #endregion

        #region ProduceTicketItem (old in/out only interface)

        public TicketProcessingResult ProduceTicketItem(Order order, TicketItemBase ticketItemBase, ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext)
        {
            // Without a mask usage, production runs with PrintMaskUsage.Undefined.
            return ProduceTicketItem(order, ticketItemBase, PrintMaskUsage.Undefined, productionSettings, productionTime, userText, processingContext);
        }

        /// <summary>
        /// Forwards without print info or indicators.
        /// </summary>
        public TicketProcessingResult ProduceTicketItem(Order order, TicketItemBase ticketItemBase, PrintMaskUsage printMaskUsage, ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext)
        {
            return ProduceTicketItem(order, ticketItemBase, printMaskUsage, null, productionSettings, productionTime, userText, processingContext, null);
        }
        /// <summary>
        /// Produces the items without a data carrier from the caller. It uses the same validation,
        /// claiming, retry loop and error wrapping as the data carrier overload. A serial number
        /// input device is served by ProduceTicketItemUsingInputDevice in a single call; any other
        /// device goes through ProduceTicketItemImpl.
        /// </summary>
        public TicketProcessingResult ProduceTicketItem(Order order, TicketItemBase ticketItemBase, PrintMaskUsage printMaskUsage, PrintInfo printInfo, ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext, List<Indicator> indicators)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            if (ticketItemBase == null)
                throw new ArgumentNullException("ticketItemBase");
            if (productionSettings == null)
                throw new ArgumentNullException("productionSettings");
            if (productionSettings.TicketFeedPosition == TicketPosition.Unknown)
                throw new ArgumentException("ticket feed position must not be 'Unknown'!", "productionSettings");
            if (_ticketProducer == null)
                throw new InvalidOperationException("TicketProducer must be defined.");

            // Unlike the data carrier overload, this trace includes the production time and the
            // order id.
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.ProduceTicketItem() entered - ");
            sb.Append("ProductionTime='"); sb.Append(productionTime.ToString()); sb.Append(", ");
            sb.Append("Order='"); sb.Append(order.Id.ToString()); sb.Append(", ");
            sb.Append("TicketItem='"); sb.Append(ticketItemBase.ToString()); sb.Append("', ");
            sb.Append("PrintMaskUsage="); sb.Append(printMaskUsage.ToString()); sb.Append(", ");
            if (printInfo != null)
            {
                sb.Append(printInfo.ToString());
                sb.Append(", ");
            }
            sb.Append(productionSettings.ToString());
            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();
            try
            {
                // As in the data carrier overload, contact ids are corrected before Claim, inside
                // the try, so Release still runs when this fails.
                _salesServiceManager.CheckAndCorrectOrderContactIdsBeforeProduction(order);
                // <--- relevant for both, duocom and vending ...
                _ticketProducer.Claim();

                // <--- use of input device implies coding and/or printing ... --->
                SerialNumberInputDevice inputDevice = _ticketProducer.Device as SerialNumberInputDevice;
                // The input device path has no retry loop, no error dialog and no silent ticket
                // removal; its exceptions go straight to the outer catch.
                if (inputDevice != null)
                {
                    result = ProduceTicketItemUsingInputDevice(inputDevice, ticketItemBase, productionSettings);
                }
                else
                {
                    // note: code used to work around print service hanging, when printing action was canceled 
                    // variable to avoid endless loop, caused by commands all failing because the ticket printer is unreachable until restart of print service 
                    int retryCount = -1;
                    bool repeat;
                    do
                    {
                        // Same counter scheme as above: 0 on the first attempt, one higher after
                        // each Retry.
                        retryCount++;
                        repeat = false;
                        result.Reset();

                        try
                        {
                            // Each attempt is timed; the matching End sits in the finally block,
                            // so the timing entry is closed on success, on retry and on rethrow.
                            StopClockTrace.Begin("TicketHandler.ProduceTicketItem()");

                            result = ProduceTicketItemImpl(order, ticketItemBase, printMaskUsage, printInfo, productionTime, productionSettings, userText, processingContext, retryCount, indicators);
                        }
                        catch (DeviceException de)
                        {
                            // Same device error handling as the data carrier overload: a Retry
                            // answer swallows the exception and repeats the loop, while any other
                            // answer rethrows.
                            DialogResult confirmResult = DialogResult.None;
                            confirmResult = _ticketProducer.DispatchError(de, productionSettings.ConfirmCancelation);
                            bool cancelationConfirmedOrIgnored = confirmResult != DialogResult.None;
                            TicketProducer.AttachHandledByUserMarkerToException(de, cancelationConfirmedOrIgnored);
                            result.DialogResult = confirmResult;
                            result.Exception = de;
                            result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(de);
                            // note: use of dialog 'RetryCancel' only supported by new device services (2.0 or greater)
                            if (confirmResult != DialogResult.Retry)
                                throw;
                        }
                        catch (Exception e)
                        {
                            result.DialogResult = DialogResult.None;
                            result.Exception = e;
                            result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(e);
                            throw;
                        }
                        finally
                        {
                            /* Silent helper: immediately remove ticket for error cases (if there is no timeout, the ticket left in the printer will prevent next print attempt message) */
                            if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
                            {
                                // Removes a ticket left in the printer after a user-handled error,
                                // before the next attempt or before the exception leaves the
                                // method.
                                TicketProcessingResult removeResult = _ticketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, productionSettings.ManualRemoveTimeout);
                                result.Ejected = removeResult.Ejected;
                            }

                            StopClockTrace.End("TicketHandler.ProduceTicketItem()");
                        }


                        Trace.Write("TicketHandler.ProduceTicketItem() finished - Result=" + result.DialogResult.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

                        // note: repeat print attempt, in case of cancelation without any explicit user feedback 
                        //       -> allows send commands, all failing because the ticket printer is unreachable until restart of print service
                        if (result.DialogResult == DialogResult.Retry)
                        {
                            // Repeats only on a Retry answer from the device error dialog.
                            repeat = true;
                        }
                    }
                    while (repeat == true);
                }
            }
            catch (Exception ex)
            {
                const string LogInfo = "TicketHandler.ProduceTicketItem() failed.";
                // Throws the wrapper when WrapAndTraceException returns one; otherwise rethrows
                // the original exception.
                Exception effe = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), LogInfo, null);
                if (effe != null) throw effe;
                throw;
            }
            finally
            {
                // Release runs on every path, the input device path included.
                _ticketProducer.Release();
            }

            Trace.Write("TicketHandler.ProduceTicketItem() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return result;
        }
        #endregion
    }
}
