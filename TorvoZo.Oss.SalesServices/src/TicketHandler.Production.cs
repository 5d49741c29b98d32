/*
 * Produces tickets on the ticket producer device and reads tickets asynchronously.
 * ProduceTicketItemNoGuiHandling validates its input, claims the producer and calls
 * ProduceTicketItemImpl, and it releases the producer whether production succeeds or fails.
 * ProduceTicketItemImpl opens one TicketHandlingTransaction for all ticket items assigned to the
 * base item and produces each item with ProduceSingleTicketItem, which decides on coding and
 * printing, builds the issue order and runs a device workflow through ProduceSingleTicketItemImpl.
 * The transaction is committed after all items succeed and rolled back when one fails.
 * ProduceTicketItemUsingInputDevice only reads an identification for each item from a serial
 * number input device. The BeginReadTicket overloads fill in default read settings and pass the
 * request on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.Indicators;

using TraceLevel = System.Diagnostics.TraceLevel;


namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketHandler : IDisposable
    {
        #region ProduceTicketItem

        /// <summary>
        /// Produces one ticket item inside an already open transaction and writes the
        /// identification and permission back onto the ticket item. It checks the order item,
        /// resolves the media and print mask templates, applies the coding and printing overrides
        /// from the settings, and runs the device workflow. A missing data carrier on a
        /// non-additional item is returned in the result's Exception property instead of being
        /// thrown, so the caller must check it. ticketItemNumber is 1-based and, together with
        /// ticketItemCount, marks the first and last item of a batch.
        /// </summary>
        private TicketProcessingResult ProduceSingleTicketItem(
            TicketHandlingTransaction transaction,
            Order order,
            TicketItem ticketItem,
            PrintMaskUsage printMaskUsage,
            PrintInfo printInfo,
            DateTime productionTime,
            ProduceTicketSettings productionSettings,
            int ticketItemNumber,
            int ticketItemCount,
            string userText,
            TicketProcessingContext processingContext,
            Identification identificationIn,
            List<Indicator> indicators)
        {
            // The item needs a parent order item with a defined media type and a ValidFrom date.
            // Without them the issue order built further down would lack required input, so the
            // method fails before it touches the device.
            TicketOrderItem ticketOrderItem = ticketItem.ParentTicketOrderItem;
            if (ticketOrderItem == null)
            {
                throw new InvalidOperationException("No 'ticket order item' defined.");
            }

            if (ticketOrderItem.TicketMediaType == TicketMediaType.Undefined)
            {
                throw new InvalidOperationException("No 'ticket media type' defined on 'ticket order item'.");
            }
            if (ticketOrderItem.ValidFrom == DateTime.MinValue)
            {
                throw new InvalidOperationException("No 'valid from' defined on 'ticket order item'.");
            }

            // The product is looked up by the order item's ProductId. A null lookup is turned into
            // an exception that includes the ID.
            TicketProduct ticketProduct = this._salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId);
            if (ticketProduct == null)
            {
                throw new InvalidOperationException("No 'ticket product' found for ID: " + ticketOrderItem.ProductId.ToString());
            }

            // When the caller supplies print info, its media is used for production as it is. Its
            // media type must therefore equal the one the order item was sold with.
            if (printInfo != null)
            {
                if (printInfo.TicketMedia.TicketMediaType != ticketOrderItem.TicketMediaType)
                {
                    throw new ArgumentException("Mismatch of 'ticket media type' on 'ticket order item' and 'print info'.", "printInfo");
                }
            }

            Trace.Write("TicketHandler.ProduceSingleTicketItem() entered", TraceLevel.Verbose, "TH");

            TicketProcessingResult result = new TicketProcessingResult();

            // Determine Ticket Media for Production
            TicketMedia ticketMedia = null;
            // Explicit print info takes precedence. Otherwise the media is derived from the ticket
            // item and the print mask usage, and a null result there ends production with an
            // exception.
            if (printInfo != null)
            {
                ticketMedia = printInfo.TicketMedia;
            }
            else
            {
                ticketMedia = ExtractTicketMediaForProduction(ticketItem, printMaskUsage);
            }

            if (ticketMedia == null)
            {
                throw new InvalidOperationException("No 'ticket media' found for 'ticket media type' with id: " + ticketOrderItem.TicketMediaType.ToString());
            }

            // Determine Templates for Production
            Dictionary<PrintMask, object> printMaskTemplates = new Dictionary<PrintMask, object>();
            // The same overload split applies to the templates. Without print info the mask usage
            // and the printer type detected for the coding device select them.
            if (printInfo != null)
            {
                printMaskTemplates = ExtractPrintMasksForProduction(ticketOrderItem, ticketProduct, printInfo);
            }
            else
            {
                printMaskTemplates = ExtractPrintMasksForProduction(ticketOrderItem, ticketProduct, printMaskUsage, this.DetermineSki370PrinterType());
            }

            // Determine Coding
            bool codingRequired = ExtractCodingRequiredForProduction(ticketOrderItem);

            // Determine Printing
            bool printingRequired = ExtractPrintingRequiredForProduction(ticketOrderItem);

            // The overrides are applied in this order, so SuppressCoding beats EnforceCoding. With
            // EnforceCoding=true and SuppressCoding=true, codingRequired first becomes true and
            // then false. A null override leaves the value taken from the order item.
            if (productionSettings.SuppressPrinting.HasValue)
            {
                if (productionSettings.SuppressPrinting.Value == true)
                {
                    printingRequired = false;
                }
            }

            if (productionSettings.EnforceCoding.HasValue)
            {
                if (productionSettings.EnforceCoding.Value == true)
                {
                    codingRequired = true;
                }
            }

            if (productionSettings.SuppressCoding.HasValue)
            {
                if (productionSettings.SuppressCoding.Value == true)
                {
                    codingRequired = false;
                }
            }

            // When neither coding nor printing is needed, the method returns OK with no data
            // carrier, permission or feed position. The device checks and the workflow are
            // skipped, and the ticket item is left unchanged.
            if (codingRequired == false && printingRequired == false)
            {
                result.DialogResult = DialogResult.OK;
                Trace.Write("TicketHandler.ProduceSingleTicketItem() finished", TraceLevel.Verbose, "TH");
                return result;
            }

            // Determine 'Contractor Type'
            // Currently 'lift ticket', only
            ContractorType contractorType = ContractorType.CMS;

            // Determine 'Contractor ID'
            Guid contractorID = this._salesServiceManager.GetContractorIdForProduct(ticketOrderItem.ProductId);

            // Determine 'Season End Date'
            DateTime? seasonEndDate = this._salesServiceManager.ExtractSeasonEndDate(ticketProduct, ticketOrderItem.ConsumerCategory, ticketOrderItem.PriceCategory);

            // Contact from ticket or from ticket order item
            Contacts.Contact contact = ticketItem.Contact;
            // Contact and contact image set on the ticket item take precedence. Otherwise both are
            // fetched using the ticket item's and the order item's contact IDs.
            if (contact == null)
            {
                contact = this._salesServiceManager.RetrieveContact(ticketItem.ContactId, ticketOrderItem.ContactId);
            }

            // Contact Image from ticket or from ticket order item
            Photo contactImage = ticketItem.ContactImage;
            if (contactImage == null)
            {
                contactImage = this._salesServiceManager.RetrieveContactImage(ticketItem.ContactId, ticketOrderItem.ContactId);
            }


            // Prepare ticket production input
            TicketIssueOrder ticketIssueOrder =
                new TicketIssueOrder(productionTime,
                                     contractorID,
                                     contractorType,
                                     ticketProduct,
                                     order,
                                     ticketOrderItem,
                                     ticketItem,
                                     ticketItemNumber,
                                     ticketItemCount,
                                     ticketMedia,
                                     ticketOrderItem.ValidFrom,
                                     seasonEndDate);

            // Attributes are added to those the issue order already holds, and the price and
            // currency attributes are added after the order item's own attributes.
            ticketIssueOrder.PrintMaskUsage = printMaskUsage;
            ticketIssueOrder.Attributes.AddRange(ticketOrderItem.Attributes);
            AddPriceAndCurrencyAttributes(ticketIssueOrder.Attributes, ticketOrderItem);

            ticketIssueOrder.ConsumerCategory = ticketOrderItem.ConsumerCategory;
            ticketIssueOrder.PriceCategory = ticketOrderItem.PriceCategory;
            ticketIssueOrder.IsDepotTicket = ticketOrderItem.IsDepotTicket;
            ticketIssueOrder.Contact = contact;
            ticketIssueOrder.ContactImage = contactImage;
            ticketIssueOrder.PrintUserText = userText;

            ticketIssueOrder.PointOfSaleSalesConfig = this._salesServiceManager.CurrentPointOfSaleSalesConfig;
            ticketIssueOrder.User = this._salesServiceManager.CurrentUser;
            ticketIssueOrder.KeyLogonUserName = this._salesServiceManager.CurrentKeyLogonUserName;

            // The raw nullable settings go to the issue order as well, so the workflow can read
            // the overrides alongside the coding/printing flags computed above.
            ticketIssueOrder.EnforceCoding = productionSettings.EnforceCoding;
            ticketIssueOrder.SuppressCoding = productionSettings.SuppressCoding;
            ticketIssueOrder.CreatePermissionAlgorithm = productionSettings.CreatePermissionAlgorithm;
            ticketIssueOrder.TicketCodingMode = productionSettings.TicketCodingMode;
            ticketIssueOrder.WriteEmergencyDataLayer = productionSettings.WriteEmergencyDataLayer;

            // identificationIn is the identification of the carrier produced for an earlier item
            // in the same batch, or null for the first one. The workflow reads it through
            // productionData.
            TicketProductionData productionData = new TicketProductionData(ticketIssueOrder, transaction);
            productionData.Identification = identificationIn;
            productionData.BarcodeSymbology = productionSettings.BarcodeSymbology;
            productionData.Indicators = indicators;

            // Builds a single trace line that describes the production input. Identification
            // appears only when it is present, and PrintInfo is printed as '(none)' when it is
            // absent.
            StringBuilder sb = new StringBuilder();
            sb.Append("ProductionInput: {ProductionTime=\"");
            sb.Append(productionTime.ToString());
            sb.Append("\", ProductName=\"");
            sb.Append(ticketOrderItem.ProductName);
            sb.Append("\", TicketMediaType=\"");
            sb.Append(ticketOrderItem.TicketMediaType.ToString());
            sb.Append("\", ValidFrom=\"");
            sb.Append(ticketOrderItem.ValidFrom.ToString());
            sb.Append("\", IsDepotTicket=\"");
            sb.Append(ticketOrderItem.IsDepotTicket.ToString());
            sb.Append("\", IssueOnSameTicket=\"");
            sb.Append(ticketOrderItem.IssueOnSameTicket.ToString());
            sb.Append("\", CodingRequested=\"");
            sb.Append(codingRequired.ToString());
            sb.Append("\", PrintingRequested=\"");
            sb.Append(printingRequired.ToString());
            sb.Append("\", SalesStatus=\"");
            sb.Append(ticketOrderItem.SalesStatus.ToString());
            if (identificationIn != null)
            {
                sb.Append("\", Identification=\"");
                sb.Append(identificationIn.ToString());
            }
            sb.Append("\", PrintMaskUsage=\"");
            sb.Append(printMaskUsage.ToString());
            if (printInfo != null)
            {
                sb.Append("\", ");
                sb.Append(printInfo.ToString());
            }
            else
            {
                sb.Append("\", PrintInfo=\"(none)\"");
            }
            sb.Append("\", ");
            sb.Append(productionSettings.ToString());
            sb.Append("}");

            Trace.Write("TicketHandler.ProduceSingleTicketItem() produce ticket item - " + sb.ToString(), TraceLevel.Verbose, "TH");

            // This second result object is the one returned. The workflow result in 'result' only
            // contributes its measurements, feed position, data carrier and eject flag.
            TicketProcessingResult ticketProcessingResult = new TicketProcessingResult();

            // Both checks run before any parameters are built, so the method can only get here
            // after the producer has been claimed, as ProduceTicketItemNoGuiHandling does.
            this._ticketProducer.CheckClaimed();
            this._ticketProducer.CheckDeviceReady();

            // Determine print coding options
            CodingPrintingOptions codingPrintingOptions = CodingPrintingOptions.None;
            // Combines the two decisions into flags. For example, coding true and printing false
            // gives Coding only.
            if (codingRequired == true)
            {
                codingPrintingOptions |= CodingPrintingOptions.Coding;
            }
            if (printingRequired == true)
            {
                codingPrintingOptions |= CodingPrintingOptions.Printing;
            }

            // Determine FirstLast item options
            FirstLastItemOptions firstLastItemOptions = FirstLastItemOptions.None;
            // Both flags are set on a single-item batch: item 1 of 1 is First|Last. Item 2 of 3
            // gets None, and item 3 of 3 gets Last.
            if (ticketItemNumber == 1)
            {
                firstLastItemOptions |= FirstLastItemOptions.First;
            }
            if (ticketItemNumber == ticketItemCount)
            {
                firstLastItemOptions |= FirstLastItemOptions.Last;
            }

            ProductionParamsBase[] productionParamsList = this.CreateTicketProductionParams(
                                                                    ticketMedia,
                                                                    productionSettings,
                                                                    codingPrintingOptions,
                                                                    firstLastItemOptions,
                                                                    ticketOrderItem.SalesStatus,
                                                                    processingContext
                                                                    );
            // Runs the workflow, trying each configured feed position in turn. Device errors that
            // no position can get past are thrown from here.
            result = this.ProduceSingleTicketItemImpl(
                                transaction,
                                productionSettings,
                                productionParamsList,
                                ticketMedia,
                                printMaskTemplates,
                                productionData);


            // Server call timings from the workflow are copied into the returned result so that
            // ProduceTicketItemImpl can collect them.
            if (result?.ServerCallMeasurements.Count > 0)
            {
                foreach (ServerCallMeasurement sc in result.ServerCallMeasurements)
                {
                    ticketProcessingResult.ServerCallMeasurements.Add(sc);
                }
            }

            // The workflow is expected to fill CreatePermissionResult on productionData. If it
            // stays null, the item is treated as failed and an exception is thrown.
            if (productionData.CreatePermissionResult == null)
            {
                throw new SalesServiceManagerException("TicketHandler.ProduceSingleTicketItem(): instance of 'CreatePermissionResult' is missing!");
            }

            PermissionData permission = null;
            DataCarrier dataCarrier = null;
            if (productionData.CreatePermissionResult != null)
            {
                permission = productionData.CreatePermissionResult.Permission;
                dataCarrier = productionData.CreatePermissionResult.DataCarrier;
            }

            // additional product item may contain no data carrier
            if (ticketItem.AdditionalProductItem == null && dataCarrier == null)
            {
                // Only items without an additional product item must yield a data carrier. The
                // failure is handed back in the result, and ProduceTicketItemImpl throws it to
                // start its rollback.
                ticketProcessingResult.Exception = new SalesServiceManagerException("TicketHandler.ProduceSingleTicketItem(): 'data carrier' is not assigned to ticket item!");
                return ticketProcessingResult;
            }

            // The identification is copied only when a carrier exists. The permission is always
            // assigned, even when it is null.
            if (dataCarrier != null)
            {
                ticketItem.Identification = dataCarrier.Identification;
            }
            ticketItem.Permission = permission;

            ticketProcessingResult.DialogResult = DialogResult.OK;
            // FeedPosition tells the caller which feed position worked. ProduceTicketItemImpl
            // keeps the first known one for the whole batch.
            ticketProcessingResult.FeedPosition = result.FeedPosition;
            ticketProcessingResult.DataCarrier = result.DataCarrier;
            ticketProcessingResult.Ejected = result.Ejected;

            // Builds the trace line for the outcome. PermissionId and the permission's serial
            // number are included only when they are set.
            StringBuilder sb2 = new StringBuilder();
            sb2.Append("TicketHandler.ProduceSingleTicketItem() result: DialogResult=");
            sb2.Append(ticketProcessingResult.DialogResult.ToString());
            if (ticketProcessingResult.Exception != null)
            {
                sb2.Append(", Exception=");
                sb2.Append(ticketProcessingResult.Exception.GetType().ToString());
                sb2.Append(ticketProcessingResult.Exception.Message);
            }
            sb2.Append(", TicketItem={");
            if (ticketItem.Identification != null)
            {
                sb2.Append("Identification=");
                sb2.Append(ticketItem.Identification.ToString());
            }
            if (ticketItem.PermissionId != Guid.Empty)
            {
                sb2.Append(", PermissionID=");
                sb2.Append(ticketItem.PermissionId.ToString());
            }
            if (ticketItem.Permission != null)
            {
                sb2.Append(", PermissionSerialNr=");
                sb2.Append(ticketItem.Permission.SerialNumber.ToString());
            }
            sb2.Append("}");

            Trace.Write(sb2.ToString(), TraceLevel.Verbose, "TH");

            Trace.Write("TicketHandler.ProduceSingleTicketItem() finished", TraceLevel.Verbose, "TH");

            return ticketProcessingResult;
        }

        /// <summary>
        /// Tries the configured feed positions in array order until one workflow run succeeds, and
        /// records that position in the result. If TicketFeedPositions is empty, the loop does not
        /// run and a fresh, unset result is returned.
        /// </summary>
        private TicketProcessingResult ProduceSingleTicketItemImpl(
                                    TicketHandlingTransaction transaction,
                                    ProduceTicketSettings settings,
                                    ProductionParamsBase[] itemProdParamsList,
                                    TicketMedia itemTicketMedia,
                                    Dictionary<PrintMask, object> itemPrintMaskTemplates,
                                    TicketProductionData itemProductionData)
        {
            TicketProcessingResult ticketProcessingResult = new TicketProcessingResult();

            // if sensor not blocked, test remaining positions
            TicketPosition[] positions = settings.TicketFeedPositions;

            for (Int32 i = 0; i < positions.Length; i++)
            {
                TicketPosition feedPosition = positions[i];
                // The params array is shared across iterations, so it is updated with the current
                // position before each attempt.
                ApplyFeedPositionToProductionParams(itemProdParamsList, feedPosition);

                try
                {
                    TicketProcessingWorkflow ticketWorkflow = null;
                    // The workflow is chosen by the coding device's full runtime type name, so
                    // only these exact types, not subclasses, take the optimized path. All other
                    // devices use the Swatch workflow for Swatch media and the standard workflow
                    // for everything else.
                    if (this.CodingDevice.GetType().ToString() == "TorvoZo.Oss.Devices.Ski370Device"
                        || this.CodingDevice.GetType().ToString() == "TorvoZo.Oss.Devices.VKP80IIIReceiptPrinterDevice")
                    {
                        // Optimized workflow without object reloads
                        ticketWorkflow = new OptimizedTicketProductionWorkflow(_ticketProducer, transaction, itemTicketMedia, itemPrintMaskTemplates, TicketProducer_UpdateCallbackProduceTicket, itemProductionData, itemProdParamsList); 
                    }
                    else
                    {
                        // Legacy workflow with repeated object reloading
                        if (itemTicketMedia.TicketMediaType == TicketMediaType.Swatch)
                        {
                            ticketWorkflow = new SwatchTicketProductionWorkflow(_ticketProducer, transaction, itemTicketMedia, itemPrintMaskTemplates, TicketProducer_UpdateCallbackProduceTicket, itemProductionData, itemProdParamsList);
                        }
                        else
                        {
                            ticketWorkflow = new StandardTicketProductionWorkflow(_ticketProducer, transaction, itemTicketMedia, itemPrintMaskTemplates, TicketProducer_UpdateCallbackProduceTicket, itemProductionData, itemProdParamsList);
                        }
                    }
                    // The first successful ProduceNow ends the loop, so later positions are never
                    // used for this item.
                    ticketProcessingResult = ticketWorkflow.ProduceNow();
                    ticketProcessingResult.FeedPosition = feedPosition;
                    break;
                }
                catch (DeviceException de)
                {
                    // Retries only when another position remains and the device reported a blocked
                    // feed sensor or an empty track. With positions [A, B], a blocked sensor at A
                    // moves on to B, and the same error at B is rethrown.
                    if ((i < (positions.Length - 1)) && (de.Error == DeviceErrorCode.Ski370FeedSensorBlocked || de.Error == DeviceErrorCode.Ski370TrackEmpty))
                    {
                        // try other feed positions, if available
                        continue;
                    }
                    // Any other device error, or a retryable one at the last position, propagates.
                    // Exceptions other than DeviceException are not caught here at all.
                    throw;
                }

            }

            return ticketProcessingResult;
        }

        /// <summary>
        /// Public entry for producing all ticket items of a base item without a user interface. It
        /// validates its arguments, claims the producer for the duration of production and always
        /// releases it. The result reports OK, the data carrier, the feed position and whether the
        /// ticket was ejected.
        /// </summary>
        public TicketProcessingResult ProduceTicketItemNoGuiHandling(
            Order order,
            TicketItemBase ticketItemBase,
            PrintMaskUsage printMaskUsage,
            PrintInfo printInfo,
            DateTime productionTime,
            ProduceTicketSettings productionSettings,
            string userText,
            int retryCount)
        {
            if (order == null)
            {
                throw new ArgumentNullException("order");
            }

            if (ticketItemBase == null)
            {
                throw new ArgumentNullException("ticketItemBase");
            }

            if (productionSettings == null)
            {
                throw new ArgumentNullException("productionSettings");
            }

            // An Unknown feed position is rejected before the producer is claimed.
            if (productionSettings.TicketFeedPosition == TicketPosition.Unknown)
            {
                throw new ArgumentException("ticket feed position must not be 'Unknown'!", "productionSettings");
            }

            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.ProduceTicketItemNoGuiHandling() entered - ");
            sb.Append(" TicketItemBase='");
            sb.Append(ticketItemBase.ToString());
            sb.Append("', PrintMaskUsage=");
            sb.Append(printMaskUsage.ToString());
            sb.Append(", ProductionTime='");
            sb.Append(productionTime.ToString());
            sb.Append("', UserText='");
            sb.Append(userText);
            sb.Append("', Retry='");
            sb.Append(retryCount.ToString());
            sb.Append("', ");
            sb.Append(productionSettings.ToString());

            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH");

            TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                // Timing starts before Claim, so the measured span includes claiming, production
                // and the release in the finally block.
                StopClockTrace.Begin("TicketHandler.ProduceTicketItemNoGuiHandling()");

                // Claim for ticket production
                this._ticketProducer.Claim();

                // Produce ticket item/s
                result = ProduceTicketItemImpl(order,
                                          ticketItemBase,
                                          printMaskUsage,
                                          printInfo,
                                          productionTime,
                                          productionSettings,
                                          userText,
                                          null,
                                          retryCount,
                                          null);
            }
            catch (Exception exc)
            {
                string text = "TicketHandler.ProduceTicketItemNoGuiHandling() failed.";
                // Failures are analyzed and possibly wrapped. When no alternative exception is
                // returned, the original is rethrown with its stack trace.
                Exception alternativeException = SalesServiceManager.WrapAndTraceException(exc, SalesServiceManager.AnalyzeException(exc), text, null);
                if (alternativeException != null)
                {
                    throw alternativeException;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Release again!
                this._ticketProducer.Release();

                // Runs after Release in the same finally block, so the timing ends on both the
                // success path and the failure path.
                StopClockTrace.End("TicketHandler.ProduceTicketItemNoGuiHandling()");
            }

            Trace.Write("TicketHandler.ProduceTicketItemNoGuiHandling() finished - " + result.ToString(), TraceLevel.Verbose, "TH");

            return result;
        }

        /// <summary>
        /// Produces every ticket item assigned to the base item in one transaction. The transaction
        /// is committed only after all items succeed, and on reservation orders the ticket may be
        /// ejected afterwards. A failure rolls back and rethrows, unless the restore check below
        /// marks the case as not restorable.
        /// </summary>
        private TicketProcessingResult ProduceTicketItemImpl(
            Order order,
            TicketItemBase ticketItemBase,
            PrintMaskUsage printMaskUsage,
            PrintInfo printInfo,
            DateTime productionTime,
            ProduceTicketSettings productionSettings,
            string userText,
            TicketProcessingContext processingContext,
            int retryCount,
            List<Indicator> indicators
            )
        {
            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }
            Trace.Write("****************************", TraceLevel.Verbose, "TH");
            Trace.Write("* Ticket Production Start  *", TraceLevel.Verbose, "TH");
            Trace.Write("****************************", TraceLevel.Verbose, "TH");

            TicketProcessingResult result = new TicketProcessingResult();

            Boolean isTicketEjected = false;
            DataCarrier returnedDataCarrier = null;
            TicketPosition returnedFeedPosition = TicketPosition.Unknown;

            // The transaction is created before the try block, so the catch block can roll it back
            // and read its initial and written carriers.
            TicketHandlingTransaction transaction = CreateTicketHandlingTransaction(order, productionTime);
            transaction.RetryCount = retryCount;

            try
            {
                TicketItemCollection ticketItems = ticketItemBase.AssignedTicketItems;
                // ticketItemNumber is 1-based, as ProduceSingleTicketItem expects for its first
                // and last flags.
                for (Int32 ticketItemIndex = 0; ticketItemIndex < ticketItems.Count; ticketItemIndex++)
                {
                    int ticketItemNumber = ticketItemIndex + 1;
                    // Every assigned item must be a TicketItem. Any other subtype fails the cast,
                    // which leads to a rollback in the catch block.
                    TicketItem ticketItem = (TicketItem)ticketItems[ticketItemIndex];

                    Identification identificationUsed = null;
                    // Later items reuse the first carrier's identification. With three items, item
                    // 1 gets null, and if it returns carrier C, items 2 and 3 get
                    // C.Identification.
                    if (returnedDataCarrier != null)
                    {
                        identificationUsed = returnedDataCarrier.Identification;
                    }

                    // NOTE: it ticket item exists already, it can/must be replaced/repaired
                    // otherwise, the new ticket item will be added!
                    TicketProcessingResult producedResult = ProduceSingleTicketItem(
                                                        transaction,
                                                        order,
                                                        ticketItem,
                                                        printMaskUsage,
                                                        printInfo,
                                                        productionTime,
                                                        productionSettings,
                                                        ticketItemNumber,
                                                        ticketItems.Count,
                                                        userText,
                                                        processingContext,
                                                        identificationUsed,
                                                        indicators
                                                        );

                    // A failure reported in the result is thrown here so that it reaches the
                    // rollback logic below.
                    if (producedResult.Exception != null)
                    {
                        throw producedResult.Exception;
                    }

                    // Only the first non-null carrier and the first known feed position are kept
                    // for the whole batch.
                    if (returnedDataCarrier == null)
                    {
                        returnedDataCarrier = producedResult.DataCarrier;
                    }
                    if (returnedFeedPosition == TicketPosition.Unknown)
                    {
                        returnedFeedPosition = producedResult.FeedPosition;
                    }

                    // If any OK item reports an eject, the batch counts as ejected, which prevents
                    // the second eject below.
                    if (producedResult.DialogResult == DialogResult.OK)
                    {
                        isTicketEjected |= producedResult.Ejected;
                    }

                    if (producedResult?.ServerCallMeasurements.Count > 0)
                    {
                        foreach (ServerCallMeasurement sc in producedResult.ServerCallMeasurements)
                        {
                            result.ServerCallMeasurements.Add(sc);
                        }
                    }
                }

                List<ServerCallMeasurement> measureServices;
                // Commits after the last item, so a failure in any item leaves nothing committed.
                // The commit's own server call timings are added as well.
                measureServices = transaction.Commit();
                if (measureServices.Count > 0)
                {
                    foreach (ServerCallMeasurement sc in measureServices)
                    {
                        result.ServerCallMeasurements.Add(sc);
                    }
                }

                // reservation already booked (bookings order)
                if (order.IsCreatedAsReservation == true)
                {
                    // Ejects only on a reservation order when ejecting is requested and no item
                    // has already ejected. Among ticket stripes, only the last one triggers the
                    // eject; production without a stripe always does.
                    if (productionSettings.Eject == true && isTicketEjected == false)
                    {
                        if (productionSettings.TicketStripe == null ||
                            (productionSettings.TicketStripe != null && productionSettings.TicketStripe.IsLastTicket == true))
                        {
                            // eject ticket or container, cladding remains
                            _ticketProducer.EjectOrRemoveTicket3(returnedDataCarrier, productionSettings.TicketEjectPosition, productionSettings.ManualRemoveTimeout);
                            isTicketEjected = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Determine 'Restoreable'
                Boolean isRestoreable = true;
                // isRestoreable becomes false only for a pending order whose transaction has both
                // an initial and a written carrier and where DataCarrierIsRestoreable(initial)
                // returns true. In that case the exception is neither rolled back nor rethrown,
                // and the method goes on to return an OK result.
                if (order.IsPendingOrder.HasValue == true)
                {
                    if (order.IsPendingOrder.Value == true && transaction.InitialDataCarrier != null && transaction.WrittenDataCarrier != null)
                    {
                        if (TicketProducerBase.DataCarrierIsRestoreable(transaction.InitialDataCarrier))
                        {
                            isRestoreable = false;
                        }
                    }
                }

                if (isRestoreable == true)
                {
                    // The rollback receives the exception, and the bare throw keeps the original
                    // stack trace for ProduceTicketItemNoGuiHandling to wrap.
                    transaction.Rollback(exc);
                    throw;
                }
            }

            // The collected batch values are stored only here, so the result is set only when the
            // method does not throw.
            result.DialogResult = DialogResult.OK;
            result.DataCarrier = returnedDataCarrier;
            result.FeedPosition = returnedFeedPosition;
            result.Ejected = isTicketEjected;

            Trace.Write("****************************", TraceLevel.Verbose, "TH");
            Trace.Write("* Ticket Production Finish *", TraceLevel.Verbose, "TH");
            Trace.Write("****************************", TraceLevel.Verbose, "TH");

            return result;
        }

        /// <summary>
        /// Assigns identifications to each ticket item by reading carriers from an input device
        /// instead of coding or printing. The loop stops at the first item whose read does not
        /// report OK. If Eject is set, it ejects in every case.
        /// </summary>
        private TicketProcessingResult ProduceTicketItemUsingInputDevice(
                                        SerialNumberInputDevice device,
                                        TicketItemBase ticketItemBase,
                                        ProduceTicketSettings productionSettings)
        {
            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("TicketProducer must be defined.");
            }

            TicketProcessingResult result = new TicketProcessingResult();

            Boolean isTicketEjected = false;
            DataCarrier returnedDataCarrier = null;

            TicketItemCollection ticketItems = ticketItemBase.AssignedTicketItems;
            TicketProcessingResult rv = new TicketProcessingResult();

            for (int ticketItemIndex = 0; ticketItemIndex < ticketItems.Count; ticketItemIndex++)
            {
                TicketItem ticketItem = (TicketItem)ticketItems[ticketItemIndex];

                rv = ProduceSingleTicketOrderItemUsingInputDevice(device, ticketItem, productionSettings);

                // Unlike ProduceTicketItemImpl, this keeps the last non-null carrier that was
                // read.
                if (rv.DataCarrier != null)
                {
                    returnedDataCarrier = rv.DataCarrier;
                }

                // Items after the first failed read are skipped and keep their previous
                // identification.
                if (rv.DialogResult != DialogResult.OK)
                {
                    break;
                }
            }

            // The eject runs even after a failed read, and it uses EjectOrRemoveTicket with no
            // carrier argument.
            if (productionSettings.Eject == true)
            {
                isTicketEjected = true;
                EjectOrRemoveTicket(null);
            }

            // The dialog result is that of the last item processed. With no assigned items it is
            // whatever a new TicketProcessingResult holds.
            result.DialogResult = rv.DialogResult;
            result.DataCarrier = returnedDataCarrier;
            result.Ejected = isTicketEjected;

            return result;
        }

        /// <summary>
        /// Reads one carrier from the input device at the configured feed position and writes its
        /// identification onto the item. All arguments must be non-null.
        /// </summary>
        private TicketProcessingResult ProduceSingleTicketOrderItemUsingInputDevice(
                                                            SerialNumberInputDevice device,
                                                            TicketItem item,
                                                            ProduceTicketSettings productionSettings)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (productionSettings == null)
            {
                throw new ArgumentNullException("productionSettings");
            }

            TicketProcessingResult result = new TicketProcessingResult();

            // Prepare feed parameters
            TicketFeedParams feedParams = new TicketFeedParams();
            feedParams.FeedPosition = productionSettings.TicketFeedPosition;

            // Prepare read parameters
            DataCarrierReadParams readParams = new DataCarrierReadParams();

            // always scan id before writing data back to to device (at lift ticket)!
            readParams.ReadPositions = _ticketProducer.DetermineAllReadPositions(TicketMediaType.RFID);

            // SerialNumberOnly restricts what is read. OnCardCompatibility is added to the
            // technology flags rather than replacing them.
            if (productionSettings.SerialNumberOnly == true)
            {
                readParams.ReadOption = DataCarrierReadOption.SerialNumberOnly;
            }
            if (productionSettings.OnCardCompatibility == true)
            {
                readParams.Technology |= DataCarrierTechnology.OnCardCompatibility;
            }

            // UID standard, secure read options and the manufacturer check algorithm are copied
            // from the settings without change.
            readParams.Iso14443AUidStandard = productionSettings.Iso14443AUidStandard;
            readParams.SecureReadOptions = productionSettings.SecureReadOptions;
            readParams.AllowedRfidTicketManufacturersCheckAlgorithm = productionSettings.AllowedManufacturersCheckAlgorithm;
            // Each allowed manufacturer is added as a new instance built from its name and code,
            // so the read parameters hold their own copies.
            foreach (RfidManufacturer rm in productionSettings.AllowedRfidManufacturers)
            {
                readParams.AllowedRfidTicketManufacturers.Add(new RfidManufacturer(rm.Name, rm.Code));
            }

            // OK is set only when a carrier comes back. Otherwise the result keeps its initial
            // dialog result and no carrier, and the calling loop stops.
            DataCarrierReadResult readResult = device.ReadDataCarrier(feedParams, readParams, 1000);

            if (readResult.DataCarrier != null)
            {
                result.DataCarrier = readResult.DataCarrier;
                result.DialogResult = DialogResult.OK;

                // assign identification to ticket order item. if unknown, nothing is assigned.         
                item.Identification = readResult.DataCarrier.Identification;
            }
            return result;

        }
        #endregion

        #region ReadTicket

        /// <summary>
        /// Convenience overload that reads one media type with all antennas, RFID plus barcode
        /// technology, the given feed position, the default feed timeout and a new processing
        /// context.
        /// </summary>
        public AsyncOperation BeginReadTicket(TicketMediaType ticketMediaType, TicketPosition feedPosition, AsyncCallback readFinishedCallback, object state)
        {
            ReadTicketSettings readSettings = new ReadTicketSettings();
            readSettings.ReadAntennaUsage = AntennaUsage.All;
            readSettings.Technology = DataCarrierTechnology.Rfid | DataCarrierTechnology.Barcode;
            readSettings.FeedPosition = feedPosition;

            Int32 waitTimeMs = TicketHandlerConfig.DefaultFeedTimeout;

            return this.BeginReadTicket(new TicketMediaType[] { ticketMediaType }, readSettings, new TicketProcessingContext(), waitTimeMs, readFinishedCallback, state);
        }

        /// <summary>
        /// Wraps each requested media type in a new TicketMedia and passes the array, settings,
        /// timeout and callback to the TicketMedia-based overload.
        /// </summary>
        public AsyncOperation BeginReadTicket(TicketMediaType[] ticketMediaTypes, ReadTicketSettings readSettings, TicketProcessingContext context, Int32 timeout, AsyncCallback readFinishedCallback, object state)
        {
            List<TicketMedia> ticketMediaList = new List<TicketMedia>();
            foreach (TicketMediaType tmType in ticketMediaTypes)
            {
                ticketMediaList.Add(new TicketMedia(tmType));
            }

            return this.BeginReadTicket(ticketMediaList.ToArray(), readSettings, context, timeout, readFinishedCallback, state);
        }
        #endregion
    }
}
