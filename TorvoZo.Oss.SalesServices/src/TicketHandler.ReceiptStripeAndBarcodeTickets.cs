/*
 * Produces three kinds of ticket output on the ticket producer: single receipts, stripes of
 * prepared images, and barcode tickets for the items assigned to a ticket item. The public entry
 * points PrintTicketStripe and ProduceBarcodeTicketItem first claim the producer and release it in
 * a finally block. Between claim and release they run their Impl method in a retry loop. A
 * DeviceException is sent to the producer's error dispatch, and the attempt is repeated only when
 * the operator answers Retry. Any exception still open at the end is wrapped and traced by
 * SalesServiceManager. The Impl methods and ProduceTicketReceiptImpl call CheckClaimed before each
 * production, so the claim must already be held when they run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.UserRoleRights;
using PaymentIdentification = TorvoZo.Oss.Common.Identifications.PaymentIdentification;
using TicketIdentification = TorvoZo.Oss.Common.Identifications.TicketIdentification;
using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The TicketHandler class provides methods regarding ticket management.
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        /// <summary>
        /// Builds and prints one receipt for a ticket item. It resolves the product, print mask
        /// templates, contractor, contact, contact image and permission, then wraps them in a
        /// TicketIssueOrder and TicketProductionData. It renders the selected masks into a bitmap
        /// and produces one data carrier. If no order item, no product or no print mask can be
        /// found, it throws InvalidOperationException. The caller must already hold the producer
        /// claim, and the result returned is the one from ProduceDataCarrier4.
        /// </summary>
        private TicketProcessingResult ProduceTicketReceiptImpl(TicketProcessingTransaction transaction, Order order, TicketItem ticketItem, DateTime ticketProductionTime, TicketMedia ticketMedia, PrintMaskUsage printMaskUsage, PrintMask defaultPrintMask, ProduceTicketSettings productionSettings, TicketProcessingContext processingContext, string userText, List<Indicator> indicators)
        {
            // Only the transaction is null-checked here; a null ticketItem, ticketMedia or
            // ticketOrderItem.Product lookup fails on first use instead.
            if (transaction == null)
            { throw (new ArgumentNullException("transaction")); }

            // get ticket order item
            TicketOrderItem ticketOrderItem = ticketItem.ParentTicketOrderItem;
            if (ticketOrderItem == null)
            { throw (new InvalidOperationException("Ticket order item not found for ticket item.")); }
            // get product of ticket order item
            TicketProduct product = ticketOrderItem.Product as TicketProduct;
            // The order item's Product may be unset or not a TicketProduct, so the product is then
            // loaded by ProductId from the sales service manager.
            if (product == null)
            { product = this._salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId); }
            if (product == null)
            { throw (new InvalidOperationException("No ticket product found with ID: " + ticketOrderItem.ProductId.ToString())); }
					
            // The entry trace is written only after the argument and product checks, so a method
            // that throws early leaves no entry line.
            Trace.Write("TicketHandler.ProduceTicketReceiptImpl() entered", TraceLevel.Verbose, "TH", "OSS");

            // initialize result
            TicketProcessingResult result = new TicketProcessingResult();

            // Extract print mask templates
            Dictionary<PrintMask, object> printMaskTemplates = ExtractPrintMaskTemplates(ticketOrderItem, product, ticketMedia.TicketMediaType, ticketOrderItem.GetAllAttributes(), printMaskUsage, this.DetermineSki370PrinterType());

            // check for print mask templates
            if ((printMaskTemplates.Count == 0) && (defaultPrintMask != null))
            {
                // add template
                printMaskTemplates.Add(defaultPrintMask, null);
            }

            // check for print mask templates
            if (printMaskTemplates.Count == 0)
            { throw (new InvalidOperationException("No print mask template found for the specified ticket media '" + ticketMedia.Name + "' and print mask usage '" + printMaskUsage.ToString() + "'!")); }

            // The contractor type is always CMS here, while the contractor id comes from the
            // product of the order item.
            ContractorType contractorType = ContractorType.CMS;
            Guid contractorId = this._salesServiceManager.GetContractorIdForProduct(ticketOrderItem.ProductId);

            // retrieve contact and contact image
            Contact contact = ticketItem.Contact;
            // A contact already attached to the ticket item wins; otherwise it is retrieved using
            // both the ticket item's and the order item's contact id.
            if (contact == null)
            { contact = this._salesServiceManager.RetrieveContact(ticketItem.ContactId, ticketOrderItem.ContactId); }
            Photo contactImage = ticketItem.ContactImage;
            // The contact image is resolved independently of the contact, so one can come from the
            // item and the other from retrieval.
            if (contactImage == null)
            { contactImage = this._salesServiceManager.RetrieveContactImage(ticketItem.ContactId, ticketOrderItem.ContactId); }

            // retrieve permission
            PermissionData permission = ticketItem.Permission;
            // Retrieval is attempted only when a serial number exists; without one, permission
            // stays null and is passed as null to print mask resolution.
            if ((permission == null) && (!String.IsNullOrEmpty(ticketItem.PermissionSerialNumber)))
            { permission = this._salesServiceManager.RetrievePermission(ticketItem.PermissionSerialNumber); }

            // When a serial number exists but nothing was attached or retrieved, a local
            // PermissionData is built from the ticket item's id, serial number and attributes and
            // the order item's ValidFrom and validity category, so the masks still get permission
            // data.
            if (permission == null && !string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
            {
                permission = new PermissionData(
                    ticketItem.PermissionId,
                    ticketItem.PermissionSerialNumber,
                    null,
                    null,
                    ticketOrderItem.ValidFrom,
                    null,
                    null,
                    ticketOrderItem.ValidityCategoryId,
                    null,
                    null,
                    ticketItem.Attributes
                );
            }

            // create ticket issue
            TicketIssueOrder ticketIssue = new TicketIssueOrder(ticketProductionTime, contractorId, contractorType, product, order, ticketOrderItem, ticketItem, ticketMedia, ticketOrderItem.ValidFrom, null);
            // The print mask usage is carried on the issue order so production sees the same usage
            // that selected the templates.
            ticketIssue.PrintMaskUsage = printMaskUsage;

            // add attributes
            ticketIssue.Attributes.AddRange(ticketOrderItem.Attributes);
            // Price and currency attributes are added after the order item's own attributes are
            // copied into the issue's attribute list.
            AddPriceAndCurrencyAttributes(ticketIssue.Attributes, ticketOrderItem);

            // add consumer category and price category attributes
            ticketIssue.ConsumerCategory    = ticketOrderItem.ConsumerCategory;
            ticketIssue.PriceCategory       = ticketOrderItem.PriceCategory;
			// Consumer category, price category and the depot flag are copied straight from the
			// order item onto the issue.
			ticketIssue.IsDepotTicket		= ticketOrderItem.IsDepotTicket;
            // add contact related attributes
            ticketIssue.Contact         = contact;
            ticketIssue.ContactImage    = contactImage;
            ticketIssue.PrintUserText   = userText;
            // Point-of-sale configuration, current user and key logon user name are read from the
            // manager's state at the moment of the call.
            ticketIssue.PointOfSaleSalesConfig = this._salesServiceManager.CurrentPointOfSaleSalesConfig;
            ticketIssue.User = this._salesServiceManager.CurrentUser;
            ticketIssue.KeyLogonUserName = this._salesServiceManager.CurrentKeyLogonUserName;

            // create production data
            TicketProductionData production = new TicketProductionData(ticketIssue, transaction);
                
            #region diagnostics
            // Builds a one-line verbose trace of the order item's production inputs before the
            // masks are resolved.
            StringBuilder sbdiag = new StringBuilder();
            sbdiag.Append("ProductionInput: {ProductName=\"");
            sbdiag.Append(ticketOrderItem.ProductName);
            sbdiag.Append("\", TicketMediaType=\"");
            sbdiag.Append(ticketOrderItem.TicketMediaType.ToString());
            sbdiag.Append("\", ValidFrom=\"");
            sbdiag.Append(ticketOrderItem.ValidFrom.ToString());
            sbdiag.Append("\", Depot=\"");
            sbdiag.Append(ticketOrderItem.IsDepotTicket.ToString());
            sbdiag.Append("\", SalesStatus=\"");
			sbdiag.Append(ticketOrderItem.SalesStatus.ToString());
            sbdiag.Append("\"}");
            Trace.Write("TicketHandler.ProduceTicketReceiptImpl: receipt - " + sbdiag.ToString(), TraceLevel.Verbose, "TH", "OSS");
	        #endregion diagnostics

            // resolve print mask templates
            Contractor contractor = this._salesServiceManager.GetContractor(ticketIssue.ContractorId);
            // A missing contractor means gross prices (NetPrices false); country code,
            // right-to-left flag and indicators are also passed into template resolution.
            Dictionary<PrintMask, object> printMaskSelection = ResolvePrintMaskTemplates(printMaskUsage, printMaskTemplates, production.ProductionInputData, permission, ticketItem.Identification, contractor != null ? contractor.NetPrices : false, GetCountryCodeForPointOfSale(), this.DetermineIsRightToLeft(), indicators);

            // create ticket image
            using (Bitmap printImage = this._ticketProducer.CreatePrintImage(printMaskSelection))
            {
                // create production parameters
                ProductionParamsBase[] productionParams = CreateTicketProductionParams(ticketMedia, productionSettings, CodingPrintingOptions.Printing, FirstLastItemOptions.First | FirstLastItemOptions.Last, processingContext);

                // Params are built with both First and Last set because a receipt is a single
                // item. The producer claim is checked, then device readiness, before
                // ProduceDataCarrier4; the bitmap is disposed when the using block ends.
                this._ticketProducer.CheckClaimed();

                // check device readiness
                this._ticketProducer.CheckDeviceReady();
                    
                // create ticket
                result = this._ticketProducer.ProduceDataCarrier4(ticketMedia, printImage, null, productionParams);
            }

            #region diagnostics

            // trace result of ticket handled
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.ProduceSingleTicketOrderItem() result: ");
            sb.Append("DialogResult=");
            sb.Append(result.DialogResult.ToString());
            // Exception type name and message are appended back to back with no separator between
            // them.
            if (result.Exception != null)
            {
                sb.Append(", Exception=");
                sb.Append(result.Exception.GetType().ToString());
                sb.Append(result.Exception.Message);
            }
            sb.Append(", TicketItem={");
            // Identifications are listed only when the ticket item has any; the permission id is
            // always appended.
            if (ticketItem.Identifications.Count > 0)
            {
                sb.Append("Identifications=");
                foreach (var item in ticketItem.Identifications)
                {
                    sb.Append("'");
                    sb.Append(item);
                    sb.Append("' ");
                }
            }
            sb.Append(", PermissionID=");
            sb.Append(ticketItem.PermissionId.ToString());
            sb.Append("}");
            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH", "OSS");
            Trace.Write("TicketHandler.ProduceTicketReceiptImpl() finished", TraceLevel.Verbose, "TH", "OSS");
            #endregion

            // The result created at the start is replaced by the producer's result, so its
            // DialogResult and Exception come from ProduceDataCarrier4.
            return result;
        }

        #region PrintTicketStripe

        /// <summary>
        /// Prints a list of prepared images as one ticket stripe. It validates the arguments,
        /// claims the producer and calls PrintTicketStripeImpl in a loop that repeats only when a
        /// device error is answered with Retry. On failure it wraps and rethrows, and it always
        /// releases the producer.
        /// </summary>
        public TicketProcessingResult PrintTicketStripe(TicketMedia ticketMedia, List<Bitmap> imprints, PrintTicketSettings printSettings)
        {
            if (ticketMedia == null)
            { throw (new ArgumentNullException("ticketMedia")); }
            if (imprints == null)
            { throw (new ArgumentNullException("imprints")); }
            if (printSettings == null)
            { throw (new ArgumentNullException("printSettings")); }
            // Checked before Claim, so a missing producer fails before any claim or release is
            // attempted.
            if (this._ticketProducer == null)
            { throw (new InvalidOperationException("TicketProducer must be defined.")); }

            #region diagnostics
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.PrintTicketStripe() entered - ");
            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH", "OSS");
            #endregion
            
            TicketProcessingResult result = new TicketProcessingResult();

            // Claim sits inside the try, so Release in the finally block runs even when Claim
            // itself throws.
            try
            {
                // Claims the ticket producer for the current thread
                this._ticketProducer.Claim();

                // retry after handling a ticketing exception
                bool repeat = false;

                // Each pass clears the repeat flag, so only a Retry answer in this pass causes
                // another pass.
                do
                {
	                repeat = false;
                    // The result object left by the previous pass is reset before the next attempt
                    // starts.
                    result.Reset();

                    try
                    {
	                    result = PrintTicketStripeImpl(ticketMedia, imprints, printSettings);
                    }
                    catch (DeviceException de)
                    {
                        // Operator feedback starts as None and is replaced by the producer's
                        // dispatch of the device error.
                        DialogResult operatorFeedback = DialogResult.None;

                        // dispatch error - do not pass 'confirmCancellation' to 'DispatchError' method, because in case of 'DialogResult.Cancel' the 'ProduceTicket' method should always be canceled (and NOT repeated!)
                        operatorFeedback = this._ticketProducer.DispatchError(de);

						// mark exception as handled by operator; rethrow unless retry is requested (see do while loop)
						bool hbu = operatorFeedback != DialogResult.None;
						// Any answer other than None marks the exception as handled by the user;
						// the finally block reads that marker to decide whether to discard the
						// ticket.
						TicketProducer.AttachHandledByUserMarkerToException(de, hbu);

                        result.DialogResult = operatorFeedback;
                        result.Exception = de;
                        // Every answer except Retry rethrows the device exception to the outer
                        // catch; Retry falls through to the loop test.
                        if (result.DialogResult != DialogResult.Retry)
                        { throw; }
                    }
                    catch (Exception ex)
                    {
                        // A non-device failure records None as its dialog result and extracts any
                        // data carrier from the exception before rethrowing.
                        result.DialogResult = DialogResult.None;
                        result.Exception = ex;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);
                        throw;
                    }
                    finally
                    {
                        // if handled by user, discard ticket
                        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
                        {
                            // Runs after success, retry and rethrow alike, but discards only when
                            // the recorded exception carries the handled-by-user marker. It waits
                            // up to ManualRemoveTimeout and copies the Ejected flag from the
                            // removal.
                            TicketProcessingResult removeResult = this._ticketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, printSettings.ManualRemoveTimeout);
                            result.Ejected = removeResult.Ejected;
                        }
                    }

	                // On success the result comes from PrintTicketStripeImpl with OK, so only a
	                // Retry recorded by the device catch repeats the loop.
	                if (result.DialogResult == DialogResult.Retry)
	                {
		                repeat = true;
	                }

                } while (repeat);


            }
            catch (Exception exception)
            {
                string message = "TicketHandler.PrintTicketStripe() failed";
                // AnalyzeException classifies the failure for WrapAndTraceException; a non-null
                // return is thrown in place of the original, otherwise the original is rethrown
                // with its stack trace.
                Exception handledException = SalesServiceManager.WrapAndTraceException(exception, SalesServiceManager.AnalyzeException(exception), message, null);
                if (handledException != null)
                { throw handledException; }
                else
                { throw; }
            }
            finally
            {
                // Release pairs with Claim and runs on success and on every exception path.
                this._ticketProducer.Release();
            }

            #region diagnostics
            // trace result of ticket handled
            Trace.Write("TicketHandler.PrintTicketStripe() finished - Result=" + result.DialogResult.ToString(), TraceLevel.Verbose, "TH", "OSS");
            #endregion

            // Reached only when no exception escaped, so this is the result of the last successful
            // attempt.
            return result;
        }

        /// <summary>
        /// Produces one data carrier per imprint in reverse list order, advancing a shared
        /// TicketStripe for each. It returns OK only after every imprint is produced; any exception
        /// ends the stripe. An empty list throws ArgumentException.
        /// </summary>
        private TicketProcessingResult PrintTicketStripeImpl(TicketMedia ticketMedia, List<Bitmap> imprints, PrintTicketSettings printSettings)
        {
            if (ticketMedia == null)
            { throw (new ArgumentNullException("ticketMedia")); }
            if (imprints == null)
            { throw (new ArgumentNullException("imprints")); }
            if (imprints.Count == 0)
            { throw (new ArgumentException("list of imprints must not be empty", "imprints")); }
            if (_ticketProducer == null)
            { throw (new InvalidOperationException("TicketProducer must be defined.")); }

            TicketProcessingResult result = new TicketProcessingResult();

            // print
            TicketStripe ticketStripe = new TicketStripe();
            // The stripe length equals the number of imprints, and MoveNext is called once per
            // imprint before that imprint's params are built.
            ticketStripe.Length = imprints.Count;
            for (int i = 0; i < imprints.Count; i++)
            {
                // get current image - note: tickets are printed from last to first
                Bitmap imprint = imprints[imprints.Count - i - 1];
                ticketStripe.MoveNext();

                // check for first and last ticket
                bool first = (i == 0);
                bool last = (i == imprints.Count - 1);

                using (Bitmap imprintClone = (Bitmap)imprint.Clone())
                {
                    // prepare params           
                    FirstLastItemOptions firstLastItem = FirstLastItemOptions.None;
                    if (first) { firstLastItem |= FirstLastItemOptions.First; }
                    if (last) { firstLastItem |= FirstLastItemOptions.Last; }
                    // Params are rebuilt for every imprint, so only the pass flagged Last can
                    // carry the eject setting.
                    ProductionParamsBase[] productionParams = this.CreatePrintTicketStripeParams(ticketMedia, ticketStripe, printSettings, firstLastItem, null);

                    // Each imprint checks the claim and device readiness again before it is
                    // produced.
                    this._ticketProducer.CheckClaimed();

                    // check device readiness
                    this._ticketProducer.CheckDeviceReady();
                    
                    // create ticket
                    this._ticketProducer.ProduceDataCarrier4(ticketMedia, imprint, null, productionParams);
                }
            }

            // FeedPosition and Ejected are taken from the settings, not from the producer's
            // per-item results.
            result.DialogResult = DialogResult.OK;
            result.FeedPosition = printSettings.TicketFeedPosition;
            result.Ejected = printSettings.Eject;
            return result;
        }

        /// <summary>
        /// Builds the ordered parameter list for one stripe item: common params, then a feed step,
        /// then a print step without eject, and the processing context last when given.
        /// </summary>
        private ProductionParamsBase[] CreatePrintTicketStripeParams(TicketMedia ticketMedia, TicketStripe ticketStripe, PrintTicketSettings printSettings, FirstLastItemOptions firstLastItem, TicketProcessingContext processingContext)
        {
            if (ticketMedia == null)
            { throw (new ArgumentNullException("ticketMedia")); }
            if (ticketStripe == null)
            { throw (new ArgumentNullException("ticketStripe")); }
            if (printSettings == null)
            { throw (new ArgumentNullException("printSettings")); }

            List<ProductionParamsBase> productionParams = new List<ProductionParamsBase>();

            // prepare common production params
            ProductionParams commonParams = new ProductionParams();
            commonParams.ConfirmCancelation = printSettings.ConfirmCancelation;
            commonParams.ManualFeedTimeout = printSettings.ManualFeedTimeout;
            commonParams.ManualRemoveTimeout = printSettings.ManualRemoveTimeout;
            // A stripe is attached only when it has more than one item; a clone is stored, not the
            // instance the caller keeps advancing.
            if (ticketStripe != null && ticketStripe.Length > 1)
            { commonParams.TicketStripe = (TicketStripe)ticketStripe.Clone(); }

            // prepare eject flag
            commonParams.Eject = false;
            // Eject stays false except on the last item, which takes printSettings.Eject; in a
            // three-item stripe, only the third item may eject.
            if ((firstLastItem & FirstLastItemOptions.Last) != 0)
            { commonParams.Eject = printSettings.Eject; }

            // prepare eject position
            if (commonParams.Eject)
            {
                // The eject position is set only when ejecting and the setting has a value;
                // otherwise ProductionParams keeps its own default.
                if (printSettings.TicketEjectPosition.HasValue)
                {
                    // use dedicated settings for physical ticket ejection
                    commonParams.TicketEjectPosition = printSettings.TicketEjectPosition.Value;
                }
            }
            productionParams.Add(commonParams);

            // feed up - to be able to see printed ticket
            TicketFeedParams feedParams;
            // Feeds the ticket to the configured position so the printed ticket can be seen.
            feedParams = new TicketFeedParams();
            feedParams.FeedPosition = printSettings.TicketFeedPosition;
            productionParams.Add(feedParams);

            // print - no eject here
            TicketPrintParams printParams = new TicketPrintParams();
            printParams.PrintIntensity = printSettings.PrintIntensityPercent;
            printParams.PrintHeadPressure = printSettings.PrintHeadPressure;
            // The print step never ejects; ejection is controlled only by the common params.
            printParams.Eject = false;
            productionParams.Add(printParams);

            // The stripe path passes null here, so no context entry is added for stripes.
            if (processingContext != null)
            {
                productionParams.Add(processingContext);
            }

            return productionParams.ToArray();
        }

        #endregion

        #region ProduceBarcodeTicketItem

        /// <summary>
        /// Produces barcode tickets for the items assigned to a ticket item, on a given data
        /// carrier with a given permission. It follows the same claim, retry, discard and wrap
        /// pattern as PrintTicketStripe. Unlike that method, it passes ConfirmCancelation to the
        /// error dispatch, extracts the data carrier from device errors, times each attempt and
        /// passes a retry count to the Impl.
        /// </summary>
        public TicketProcessingResult ProduceBarcodeTicketItem(Order order, TicketItem ticketItem, PermissionData permission, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, PrintInfo printInfo, ProduceTicketSettings productionSettings, DateTime productionTime, string userText, TicketProcessingContext processingContext)
        {
            if (order == null)
            { throw (new ArgumentNullException("order")); }
            if (ticketItem == null)
            { throw (new ArgumentNullException("ticketItem")); }
            if (permission == null)
            { throw (new ArgumentNullException("permission")); }
            if (dataCarrier == null)
            { throw (new ArgumentNullException("dataCarrier")); }
            if (productionSettings == null)
            { throw (new ArgumentNullException("productionSettings")); }
            // The feed position is cast to TicketPosition and must be a known position; Unknown is
            // rejected before any device work.
            if (((TicketPosition)productionSettings.TicketFeedPosition) == TicketPosition.Unknown)
            { throw (new ArgumentException("The specified ticket feed position must not be 'TicketPosition.Unknown'!", "productionSettings")); }
            if (this._ticketProducer == null)
            { throw (new InvalidOperationException("TicketProducer must be defined.")); }

            #region diagnostics
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketHandler.ProduceBarcodeTicketItem() entered - ");
            sb.Append(" TicketItem='");
            sb.Append(ticketItem.ToString());
            sb.Append(" Permission='");
            sb.Append(permission.ToString());
            sb.Append(" DataCarrier=");
            // The data carrier is traced as its XML form.
            sb.Append(dataCarrier.Xml);
            sb.Append(" ");
            sb.Append(productionSettings.ToString());
            Trace.Write(sb.ToString(), TraceLevel.Verbose, "TH", "OSS");
            #endregion

            TicketProcessingResult result = new TicketProcessingResult();

	        try
	        {
		        if (this._ticketProducer.Device is  SerialNumberInputDevice)
		        { 
			        throw new NotImplementedException();
		        }

		        // Claims the ticket producer for the current thread
		        this._ticketProducer.Claim();

		        // retry after handling a ticketing exception
		        int retryCount = -1; // initial attempt has no retry count number
		        bool repeat = false;
		        do
		        {
			        // retryCount starts at -1 and is incremented at the top of each pass, so the
			        // first attempt gets 0 and the first retry gets 1.
			        retryCount++;
			        repeat = false;
			        result.Reset();
			        try
			        {
				        // Begin and End bracket only a successful Impl call; when Impl throws, End
				        // is not reached.
				        StopClockTrace.Begin("TicketHandler.ProduceBarcodeTicketItem()");
				        result = this.ProduceBarcodeTicketItemImpl(order, ticketItem, permission, dataCarrier, printMaskUsage, printInfo, productionTime, productionSettings, userText, processingContext, retryCount);
				        StopClockTrace.End("TicketHandler.ProduceBarcodeTicketItem()");
			        }
			        catch (DeviceException de)
			        {
				        DialogResult operatorFeedback = DialogResult.None;

				        // dispatch error
				        operatorFeedback = this._ticketProducer.DispatchError(de, productionSettings.ConfirmCancelation);
				        // mark exception as handled by operator; rethrow unless retry is requested (see do while loop)
				        bool hbu = operatorFeedback != DialogResult.None;
				        // A None answer leaves the exception unmarked, so the finally block does
				        // not discard the ticket.
				        TicketProducer.AttachHandledByUserMarkerToException(de, hbu);

				        result.DialogResult = operatorFeedback;
				        result.Exception = de;
				        // The data carrier is taken from the device exception so the finally block
				        // can discard or remove that carrier.
				        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(de);
				        if (result.DialogResult != DialogResult.Retry)
				        { throw; }
			        }
			        catch (Exception ex)
			        {
				        result.DialogResult = DialogResult.None;
				        result.Exception = ex;
				        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);
				        throw;
			        }
			        finally
			        {
				        // if handled by user, discard ticket
				        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception))
				        {
					        // Discard uses the production settings' ManualRemoveTimeout, and only
					        // the Ejected flag of the removal result is kept.
					        TicketProcessingResult removeResult = this._ticketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, productionSettings.ManualRemoveTimeout);
					        result.Ejected = removeResult.Ejected;
				        }
			        }

			        #region diagnostics
			        // trace result of ticket handled
			        Trace.Write("TicketHandler.ProduceBarcodeTicketItem() finished - Result=" + result.DialogResult.ToString(), TraceLevel.Verbose, "TH", "OSS");
			        #endregion

			        // Only a device error answered with Retry reaches here with Retry; a
			        // successful Impl result is OK and ends the loop.
			        if (result.DialogResult == DialogResult.Retry)
			        {
				        repeat = true;
			        }

		        } while (repeat);

	        }
	        catch (Exception exception)
	        {
		        string message = "TicketHandler.ProduceBarcodeTicketItem() failed.";
		        // Same wrap-or-rethrow rule as the stripe path: a non-null wrapped exception
		        // replaces the original.
		        Exception handledException = SalesServiceManager.WrapAndTraceException(exception, SalesServiceManager.AnalyzeException(exception), message, null);
		        if (handledException != null)
		        { throw handledException; }
		        else
		        { throw; }
	        }
	        finally
            {
                // Release runs after every outcome, including a failed Claim or the early
                // NotImplementedException.
                this._ticketProducer.Release();
            }

            #region diagnostics
            // trace result of ticket handled
            Trace.Write("TicketHandler.ProduceBarcodeTicketItem() finished", TraceLevel.Verbose, "TH", "OSS");
            #endregion

            // Returns the last attempt's result once no exception escaped.
            return result;
        }

        /// <summary>
        /// Produces every assigned ticket item of the given ticket item inside one handling
        /// transaction created from the order and production time. All items share the same
        /// permission and data carrier. It commits only after all items succeed, and it rolls back
        /// and rethrows on the first failure.
        /// </summary>
        private TicketProcessingResult ProduceBarcodeTicketItemImpl(Order order, TicketItem ticketItem, PermissionData permission, DataCarrier dataCarrier, PrintMaskUsage printMaskUsage, PrintInfo printInfo, DateTime productionTime, ProduceTicketSettings productionSettings, string userText, TicketProcessingContext processingContext, int retryCount)
        {
            if (_ticketProducer == null)
            { throw (new InvalidOperationException("TicketProducer must be defined.")); }

            TicketProcessingResult result = new TicketProcessingResult();
            TicketPosition feedPosition = TicketPosition.Unknown;
            bool ejected = false;
            DataCarrier usedDataCarrier = null;

            // create transaction
            TicketHandlingTransaction transaction = this.CreateTicketHandlingTransaction(order, productionTime);
            // The retry count is recorded on the transaction so each attempt's transaction knows
            // which retry it belongs to.
            transaction.RetryCount = retryCount;
            try
            {
                #region produce assigned ticket items
                // produce assigend ticket items
                TicketItemCollection ticketItems = ticketItem.AssignedTicketItems;
                // With no assigned items the loop does nothing; the transaction still commits and
                // the result is OK with no data carrier, an Unknown feed position and no ejection.
                for (int i = 0; i < ticketItems.Count; i++)
                {
                    // check for first and last ticket item
                    bool first = (i == 0);
                    // First and Last flags let ProduceSingleBarcodeTicketItem treat the first and
                    // last items of the series differently.
                    bool last = (i == ticketItems.Count - 1);

                    // get current item 
                    TicketItem currentTicketItem = (TicketItem)ticketItems[i];

                    // produce ticket item
                    TicketProcessingResult currentResult = this.ProduceSingleBarcodeTicketItem(transaction, order, currentTicketItem, permission, dataCarrier, printMaskUsage, printInfo, productionTime, productionSettings, first, last, userText, processingContext, null);

                    // evaluate result
                    if (currentResult.DialogResult == DialogResult.OK)
                    { ejected |= currentResult.Ejected; }
                    // The first non-null data carrier and the first known feed position win.
                    // Ejected is ORed over OK results, so items returning false then true give
                    // true.
                    if (usedDataCarrier == null)
                    { usedDataCarrier = currentResult.DataCarrier; }
                    if (feedPosition == TicketPosition.Unknown)
                    { feedPosition = currentResult.FeedPosition; }
                }
                #endregion
                // Commit happens only after the whole loop, so one failing item prevents any
                // commit for this attempt.
                transaction.Commit();
            }
            catch (Exception exception)
            {
                // The transaction is rolled back with the causing exception, and the exception is
                // rethrown to the retry loop in ProduceBarcodeTicketItem.
                transaction.Rollback(exception);
                throw;
            }

            // The returned result is assembled from the aggregated values, not copied from any
            // single item's result.
            result.DialogResult = DialogResult.OK;
            result.DataCarrier = usedDataCarrier;
            result.FeedPosition = feedPosition;
            result.Ejected = ejected;
            return result;
        }
        #endregion
    }
}
