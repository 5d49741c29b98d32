/*
 * Prints ticket imprints and receipts by turning ticket items into resolved print masks and an
 * optional barcode data carrier, then handing both to the ticket producer. The two imprint methods
 * share one flow. Each resolves every item's product and print info, resolves one print mask per
 * item, and keeps at most one main barcode layer and one payment barcode layer. Both imprint
 * methods and the public ProduceDataCarrier end in the private ProduceDataCarrier, which claims
 * the producer around ProduceDataCarrier2 and then releases it. The callback receives the prepared
 * carrier and masks through a PrintOnlyUpdateData object. ProduceTicketReceipt claims the producer
 * for a retry loop where each attempt runs in its own transaction that is committed or rolled
 * back.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Encapsulates some ticket processing functionality. Works in conjunction with a <see cref="TicketProducer"/>.
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        #region methods

        /// <summary>
        /// Prints the specified ticket items (using the first ticket item to find a printmask.)
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="order"></param>
        /// <param name="ticketItems"></param>
        /// <param name="ticketMedia"></param>
        /// <param name="printMaskUsage"></param>
        /// <param name="productionSettings"></param>
        /// <param name="userText">used in printmask processing (can be null if not used)</param>
        /// <param name="processingContext"></param>
        /// <param name="indicators"></param>
        /// <returns></returns>
        private TicketProcessingResult PrintTicketImprintImpl(TicketProcessingTransaction transaction, Order order, TicketItem[] ticketItems,
            TicketMedia ticketMedia, PrintMaskUsage printMaskUsage, ProduceTicketSettings productionSettings, string userText,
            TicketProcessingContext processingContext, List<Indicator> indicators)
        {
            // Only the transaction is null-checked; a null ticketItems, ticketMedia or
            // productionSettings surfaces later as a NullReferenceException when first
            // dereferenced.
            if (transaction == null)
                throw new System.ArgumentNullException("transaction");

			Trace.Write("TicketHandler.PrintTicketImprintImpl() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();

            // The resolved masks are the keys and every value stays null. Add throws
            // ArgumentException if two items resolve to masks that compare equal, which aborts the
            // whole print.
            var printMasks = new Dictionary<PrintMask, object>();

            // The first item that yields a barcode identification wins, because the null check
            // below stops later items from replacing the layer.
            BarcodeLayer barcodeLayer = null; // this is used to update the data carrier; only used if we have just one ticket item
            BarcodeLayer paymentBarcodeLayer = null; // this is used to update the data carrier

            // An empty array skips the loop, so an empty mask dictionary and a generic data
            // carrier are still sent to production.
            foreach (TicketItem ticketItem in ticketItems)
            {
                TicketOrderItem ticketOrderItem = ticketItem.ParentTicketOrderItem;
                if (ticketOrderItem == null)
                    throw new System.InvalidOperationException("Ticket order item not found for ticket item.");

                // The product already attached to the order item is used when it is a
                // TicketProduct; otherwise it is fetched by ProductId, and a failed lookup aborts
                // the print.
                TicketProduct ticketProduct = ticketOrderItem.Product as TicketProduct;
                if (ticketProduct == null)
                {
                    ticketProduct = _salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId);
                }

                if (ticketProduct == null)
                    throw new System.InvalidOperationException("No ticket product found with ID: " + ticketOrderItem.ProductId.ToString());

				// Print info is chosen by media type, all attributes of the order item, the print
				// mask usage and the printer type returned by DetermineSki370PrinterType.
				var printInfo = ticketProduct.GetPrintInfo(ticketMedia.TicketMediaType, ticketOrderItem.GetAllAttributes(), printMaskUsage, DetermineSki370PrinterType());
				// A missing print info is not fatal: the item is logged as a warning and skipped,
				// and the remaining items still print.
				if (null == printInfo)
				{
					StringBuilder sb = new StringBuilder();
					sb.Append("TicketHandler.PrintTicketImprintImpl() - no print info found for:");
					sb.Append(" Product=");
					sb.Append(ticketProduct.Name);
					sb.Append(", TicketMediaType=");
					sb.Append(ticketMedia.TicketMediaType.ToString());
					sb.Append(", PrintMaskUsage=");
					sb.Append(printMaskUsage.ToString());
					sb.Append(", DeviceType=");
					// DetermineSki370PrinterType is called again here and a null result is written
					// as "(null)" so the warning always names a device type.
					if (DetermineSki370PrinterType() != null)
						sb.Append(DetermineSki370PrinterType());
					else
						sb.Append("(null)");
					Trace.Write(sb.ToString(), System.Diagnostics.TraceLevel.Warning, "TH", "OSS");
				}
				else
				{
					PrintMask printMask = printInfo.PrintMask;
					// Unlike missing print info, print info without a mask throws and stops the
					// whole batch.
					if (printMask == null)
						throw new System.InvalidOperationException("No print mask template defined for the specified ticket media '" + ticketMedia.Name + "' and print mask usage '" + printMaskUsage.ToString() + "'!");

					// The resolved mask is the one printed, while the template printMask is still
					// used below to look up barcode positions.
					PrintMask pmForUpdate = ResolvePrintMaskTemplate(printMask, order, ticketOrderItem, ticketItem, ticketProduct, userText, indicators);

					printMasks.Add(pmForUpdate, null);

					// A main barcode layer is built only for Barcode media with Receipt or
					// ReceiptRepeated usage, and only from a BarcodeTicketIdentification. For
					// example, with three receipt items where the first has another identification
					// type and the second and third carry ticket IDs "A" and "B", the layer
					// encodes "A".
					if (barcodeLayer == null && ticketMedia.TicketMediaType == TicketMediaType.Barcode)
					{
						if (printMaskUsage == PrintMaskUsage.Receipt || printMaskUsage == PrintMaskUsage.ReceiptRepeated)
						{
							BarcodeTicketIdentification barcodeTicketId = ticketItem.Identification as BarcodeTicketIdentification;
							if (barcodeTicketId != null)
							{
								// A template without a main barcode position falls back to the
								// default position. The ticket ID is ASCII-encoded, so non-ASCII
								// characters become '?', and it is written as Code 128.
								BarcodePosition barcodePosition = ExtractFirstMainBarcodePositionFromPrintMaskTemplate(printMask);
								if (barcodePosition == null)
									barcodePosition = BarcodePositionHelper.CreateMainBarcodeDefaultPosition();
								barcodeLayer = new BarcodeLayer(LayerAction.Write, BarcodeSymbology.Code_128,
									System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeTicketId.TicketId), barcodePosition);
							}
						}
					}

					// Usage is fixed for the whole call and this branch needs PaymentConfirmation
					// while the main barcode needs a receipt usage, so in one call at most one of
					// the two layers can be built.
					if (paymentBarcodeLayer == null
						&& ticketMedia.TicketMediaType == TicketMediaType.Barcode
						&& printMaskUsage == PrintMaskUsage.PaymentConfirmation)
					{
						string barcodeText = null;
						// With no PaymentBarcodeData the text stays null and no payment layer is
						// built; otherwise the offline or online value is picked by the sales
						// service manager's current mode.
						if (productionSettings.PaymentBarcodeData != null)
						{
							if (_salesServiceManager.InOfflineMode)
							{
								barcodeText = productionSettings.PaymentBarcodeData.OfflineValue;
							}
							else
							{
								barcodeText = productionSettings.PaymentBarcodeData.OnlineValue;
							}
						}
						// There is no default position here. If the template has no payment
						// barcode position, the layer stays null and the next item's template is
						// tried.
						BarcodePosition barcodePosition = ExtractFirstPaymentBarcodePositionFromPrintMaskTemplate(printMask);
						if (barcodeText != null && barcodePosition != null)
						{
							paymentBarcodeLayer = new BarcodeLayer(LayerAction.Write, BarcodeSymbology.Code_128,
								System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeText), barcodePosition);
						}
					}

                }
            }

            // Without layers the carrier has a generic identification. With any layer it is
            // replaced by one with an empty barcode ticket identification holding the layers. The
            // callback only uses this carrier when the producer's incoming carrier also has a
            // barcode identification.
            var dataCarrierToWrite = new DataCarrier(new GenericIdentification("generic"));

            if (barcodeLayer != null || paymentBarcodeLayer != null)
            {
                dataCarrierToWrite = new DataCarrier(IdentificationHelper.CreateEmptyBarcodeTicketIdentification());

                if (barcodeLayer != null)
                {
                    dataCarrierToWrite.Add(barcodeLayer);
                }
                if (paymentBarcodeLayer != null)
                {
                    dataCarrierToWrite.Add(paymentBarcodeLayer);
                }
            }

            // The production parameters enable all coding and printing options and flag the call
            // as both first and last item.
            ProductionParamsBase[] prodParamsList = CreateTicketProductionParams(ticketMedia, productionSettings, CodingPrintingOptions.All, FirstLastItemOptions.First | FirstLastItemOptions.Last, processingContext);

            // The producer's result is returned as is.
            TicketProcessingResult resultForDebug =  ProduceDataCarrier(ticketMedia, printMasks, dataCarrierToWrite, prodParamsList);

			Trace.Write("TicketHandler.PrintTicketImprintImpl() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return resultForDebug;
        }

        /// <summary>
        /// Prints the specified ticket items (using the first ticket item to find a printmask.)
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="ticketItemDetails"></param>
        /// <param name="ticketMedia"></param>
        /// <param name="printMaskUsage"></param>
        /// <param name="productionSettings"></param>
        /// <param name="userText">used in printmask processing (can be null if not used)</param>
        /// <param name="processingContext"></param>
        /// <returns></returns>
        private TicketProcessingResult PrintTicketImprintImpl2(TicketProcessingTransaction transaction, List<TicketItemDetails> ticketItemDetails, TicketMedia ticketMedia, PrintMaskUsage printMaskUsage,
            ProduceTicketSettings productionSettings, string userText, TicketProcessingContext processingContext)
        {
            // Same null-check contract as PrintTicketImprintImpl: only the transaction is checked.
            if (transaction == null)
                throw new System.ArgumentNullException("transaction");

            Trace.Write("TicketHandler.PrintTicketImprintImpl2() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();

            var printMasks = new Dictionary<PrintMask, object>();

            BarcodeLayer barcodeLayer = null; // this is used to update the data carrier; only used if we have just one ticket item
            BarcodeLayer paymentBarcodeLayer = null; // this is used to update the data carrier

            // This method works from TicketItemDetails instead of order ticket items. The product
            // is always looked up by ProductId, attributes come from the details, and masks are
            // resolved without order or indicators.
            foreach (TicketItemDetails ticketItem in ticketItemDetails)
            {
                TicketProduct ticketProduct = _salesServiceManager.GetTicketProduct(ticketItem.ProductId);

                if (ticketProduct == null)
                    throw new System.InvalidOperationException($"TicketHandler.PrintTicketImprintImpl2() - No ticket product found with ID '{ticketItem.ProductId.ToString()}'");


                // The attributes passed here come from the item details, not from an order item.
                var printInfo = ticketProduct.GetPrintInfo(ticketMedia.TicketMediaType, ticketItem.Attributes, printMaskUsage, DetermineSki370PrinterType());
                if (null == printInfo)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("TicketHandler.PrintTicketImprintImpl2() - No print info found for:");
                    sb.Append(" Product=");
                    sb.Append(ticketProduct.Name);
                    sb.Append(", TicketMediaType=");
                    sb.Append(ticketMedia.TicketMediaType.ToString());
                    sb.Append(", PrintMaskUsage=");
                    sb.Append(printMaskUsage.ToString());
                    sb.Append(", DeviceType=");
                    if (DetermineSki370PrinterType() != null)
                        sb.Append(DetermineSki370PrinterType());
                    else
                        sb.Append("(null)");
                    Trace.Write(sb.ToString(), System.Diagnostics.TraceLevel.Warning, "TH", "OSS");
                }
                else
                {
                    PrintMask printMask = printInfo.PrintMask;
                    if (printMask == null)
                        throw new System.InvalidOperationException($"TicketHandler.PrintTicketImprintImpl2() - No print mask template defined for the specified ticket media '{ticketMedia.Name}' and print mask usage '{printMaskUsage.ToString()}'!");

                    // This four-argument overload receives only the details, product and user
                    // text.
                    PrintMask pmForUpdate = ResolvePrintMaskTemplate(printMask, ticketItem, ticketProduct, userText);

                    // A duplicate mask key throws here, just as in PrintTicketImprintImpl.
                    printMasks.Add(pmForUpdate, null); 

                    if (barcodeLayer == null && ticketMedia.TicketMediaType == TicketMediaType.Barcode)
                    {
                        if (printMaskUsage == PrintMaskUsage.Receipt || printMaskUsage == PrintMaskUsage.ReceiptRepeated)
                        {

                            // Only the first identification is inspected. An empty list, or a
                            // first entry of another type, gives no main barcode for that item
                            // even if a later entry is a barcode identification.
                            BarcodeTicketIdentification barcodeTicketId = ticketItem.Identifications.Count > 0 ? ticketItem.Identifications[0] as BarcodeTicketIdentification : null;
                            if (barcodeTicketId != null)
                            {
                                BarcodePosition barcodePosition = ExtractFirstMainBarcodePositionFromPrintMaskTemplate(printMask);
                                if (barcodePosition == null)
                                    barcodePosition = BarcodePositionHelper.CreateMainBarcodeDefaultPosition();
                                barcodeLayer = new BarcodeLayer(LayerAction.Write, BarcodeSymbology.Code_128,
                                    System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeTicketId.TicketId), barcodePosition);
                            }
                        }
                    }


                    // The payment barcode rule is identical to PrintTicketImprintImpl, including
                    // the offline/online value choice and the lack of a default position.
                    if (paymentBarcodeLayer == null
                        && ticketMedia.TicketMediaType == TicketMediaType.Barcode
                        && printMaskUsage == PrintMaskUsage.PaymentConfirmation)
                    {
                        string barcodeText = null;
                        if (productionSettings.PaymentBarcodeData != null)
                        {
                            if (_salesServiceManager.InOfflineMode)
                            {
                                barcodeText = productionSettings.PaymentBarcodeData.OfflineValue;
                            }
                            else
                            {
                                barcodeText = productionSettings.PaymentBarcodeData.OnlineValue;
                            }
                        }
                        BarcodePosition barcodePosition = ExtractFirstPaymentBarcodePositionFromPrintMaskTemplate(printMask);
                        if (barcodeText != null && barcodePosition != null)
                        {
                            paymentBarcodeLayer = new BarcodeLayer(LayerAction.Write, BarcodeSymbology.Code_128,
                                System.Text.ASCIIEncoding.ASCII.GetBytes(barcodeText), barcodePosition);
                        }
                    }

                }
            }

            // The carrier is built as in PrintTicketImprintImpl: generic unless a barcode layer
            // exists.
            var dataCarrierToWrite = new DataCarrier(new GenericIdentification("generic"));

            if (barcodeLayer != null || paymentBarcodeLayer != null)
            {
                dataCarrierToWrite = new DataCarrier(IdentificationHelper.CreateEmptyBarcodeTicketIdentification());

                if (barcodeLayer != null)
                {
                    dataCarrierToWrite.Add(barcodeLayer);
                }
                if (paymentBarcodeLayer != null)
                {
                    dataCarrierToWrite.Add(paymentBarcodeLayer);
                }
            }

            // The production parameters use the same options as PrintTicketImprintImpl.
            ProductionParamsBase[] prodParamsList = CreateTicketProductionParams(ticketMedia, productionSettings, CodingPrintingOptions.All, FirstLastItemOptions.First | FirstLastItemOptions.Last, processingContext);

            TicketProcessingResult resultForDebug = ProduceDataCarrier(ticketMedia, printMasks, dataCarrierToWrite, prodParamsList);

            Trace.Write("TicketHandler.PrintTicketImprintImpl2() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return resultForDebug;
        }

        /// <summary>
        /// This method allows to produce a receipt or reception ticket without 
        /// relying on a pricing to have taken place. This allows more control 
        /// over the production process.
        /// </summary>
        /// <param name="ticketMedia"></param>
        /// <param name="pmToWrite"></param>
        /// <param name="dcToWrite"></param>
        /// <param name="printSettings"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">if any input parameter is null</exception>
        /// <exception cref="System.InvalidOperationException">if required properties have not been set</exception>
        public TicketProcessingResult ProduceDataCarrier(TicketMedia ticketMedia, Dictionary<PrintMask, object> pmToWrite, DataCarrier dcToWrite, ProduceTicketSettings printSettings, TicketProcessingContext processingContext)
        {
			// Callers supply their own masks and carrier here; processingContext is not checked
			// and is passed straight into CreateTicketProductionParams.
			if (ticketMedia == null) throw new System.ArgumentNullException("ticketMedia");
			if (pmToWrite == null) throw new System.ArgumentNullException("pmToWrite");
			if (dcToWrite == null) throw new System.ArgumentNullException("dcToWrite");
			if (printSettings == null) throw new System.ArgumentNullException("printSettings");

			// The parameters are built exactly as the imprint methods build them, so the three
			// entry points produce the same way.
			ProductionParamsBase[] prodParamsList = CreateTicketProductionParams(ticketMedia, printSettings, CodingPrintingOptions.All, FirstLastItemOptions.First | FirstLastItemOptions.Last, processingContext);

            return ProduceDataCarrier(ticketMedia, pmToWrite, dcToWrite, prodParamsList);
		}

        /// <summary>
        /// This method allows to produce a receipt or reception ticket without 
        /// relying on a pricing to have taken place. This allows more control 
        /// over the production process.
        /// </summary>
        /// <param name="ticketMedia"></param>
        /// <param name="pmToWrite"></param>
        /// <param name="dcToWrite"></param>
        /// <param name="prodParamsList"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">if any input parameter is null</exception>
        /// <exception cref="System.InvalidOperationException">if required properties have not been set</exception>
        private TicketProcessingResult ProduceDataCarrier(TicketMedia ticketMedia, Dictionary<PrintMask, object> pmToWrite, DataCarrier dcToWrite, ProductionParamsBase[] prodParamsList)
        {
            // All three producing paths end here, so the field checks below guard each of them.
            if (ticketMedia == null) throw new System.ArgumentNullException("ticketMedia");
            if (pmToWrite == null) throw new System.ArgumentNullException("pmToWrite");
            if (dcToWrite == null) throw new System.ArgumentNullException("dcToWrite");
            if (prodParamsList == null) throw new System.ArgumentNullException("prodParamsList");

            if (_ticketProducer == null)
                throw new System.InvalidOperationException("TicketProducer must be defined.");
            if (_salesServiceManager == null)
                throw new System.InvalidOperationException("SalesServiceManager must be defined.");

			Trace.Write("TicketHandler.ProduceDataCarrier() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

			TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                // Claim sits inside the try, so Release in the finally runs even when Claim or
                // ProduceDataCarrier2 throws.
                _ticketProducer.Claim();

                // The PrintOnlyUpdateData object reaches the callback as userData; the callback
                // takes its carrier and masks from there.
                result = _ticketProducer.ProduceDataCarrier2(ticketMedia, pmToWrite, new TicketProcessingUpdateCallback(TicketHandler_TicketPrintOnlyUpdateCallback), null,
                    new PrintOnlyUpdateData() { DataCarrier = dcToWrite, PrintMasks = pmToWrite }, prodParamsList);
            }
            finally
            {
                _ticketProducer.Release();
            }
            
			Trace.Write("TicketHandler.ProduceDataCarrier() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return result;
        }

        /// <summary>
        /// The callback ignores printMasksIn and prodParamsList. It returns the masks from userData
        /// and a carrier cloned from either the incoming or the prepared carrier. For example, when
        /// the incoming carrier has a generic identification, its clone is returned and prepared
        /// barcode layers are not used.
        /// </summary>
        private TicketProcessingResult TicketHandler_TicketPrintOnlyUpdateCallback(TicketProducer producer,
            DataCarrier dataCarrierIn, Dictionary<PrintMask, object> printMasksIn, object userData, ProductionParamsBase[] prodParamsList)
        {
			Trace.Write("TicketHandler.TicketHandler_RePrintTicketUpdateCallback() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                // Each validation failure throws InvalidOperationException, which the catch below
                // turns into a DeviceException.
                PrintOnlyUpdateData updateData = userData as PrintOnlyUpdateData;
                if (updateData == null)
                    throw new System.InvalidOperationException("no 'print only update data' specified");
                if (updateData.DataCarrier == null)
                    throw new System.InvalidOperationException("no 'data carrier' on the 'print only update data' specified");
                if (updateData.PrintMasks == null)
                    throw new System.InvalidOperationException("no 'print masks' on the 'print only update data' specified");

				DataCarrier dataCarrierResult = dataCarrierIn.Clone();
				// The prepared carrier replaces the incoming one only when both have barcode
				// identifications, so a prepared generic carrier is never used.
				if(updateData.DataCarrier.Identification is BarcodeTicketIdentification
					&& dataCarrierIn.Identification is BarcodeTicketIdentification)
				{
					dataCarrierResult = updateData.DataCarrier.Clone();
				}

				result.DataCarrier = dataCarrierResult;
                result.PrintMasks = updateData.PrintMasks;

                // OK reports that the update succeeded.
                result.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Every failure, including one from Clone, reaches the producer as a
                // DeviceException with InvalidOperation code and the original as inner exception.
                throw new DeviceException(DeviceErrorCode.InvalidOperation, "Error when updating the data carrier!", ex);
            }

			Trace.Write("TicketHandler.TicketHandler_RePrintTicketUpdateCallback() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return result;
        }

        /// <summary>
        /// Produces one receipt for one ticket item, retrying in a new transaction as long as the
        /// error dialog or the attempt's result asks for Retry.
        /// </summary>
        public TicketProcessingResult ProduceTicketReceipt(
            Order order, TicketItem ticketItem, DateTime ticketProductionTime,
            TicketMedia ticketMedia, PrintMaskUsage printMaskUsage,
            PrintMask defaultPrintMask,
            ProduceTicketSettings productionSettings, string userText, TicketProcessingContext processingContext,
            List<Indicator> indicators)
        {
            if (order == null)
                throw new System.ArgumentNullException("order");
            if (ticketItem == null)
                throw new System.ArgumentNullException("ticketItem");
            if (ticketMedia == null)
                throw new System.ArgumentNullException("ticketMedia");
            if (productionSettings == null)
                throw new System.ArgumentNullException("productionSettings");
            // An unknown feed position is rejected before the producer is claimed.
            if (productionSettings.TicketFeedPosition == TicketPosition.Unknown)
                throw new System.ArgumentException("ticket feed position must not be 'unknown'!", "productionSettings");

            if (_ticketProducer == null)
                throw new System.InvalidOperationException("TicketProducer must be defined.");

			StringBuilder sb = new StringBuilder();
			sb.Append("TicketHandler.ProduceTicketReceipt() entered - ");
			sb.Append(productionSettings.ToString());
			Trace.Write(sb.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            TicketProcessingResult result = new TicketProcessingResult();

            try
            {
                _ticketProducer.Claim();
               
                // retryCount starts at -1 and is incremented at the top of each pass, so the first
                // attempt records 0, the first retry 1, and so on on the transaction.
                int retryCount = -1;
                bool retry = false;
                do
                {
                    retryCount++;
                    // retry is cleared on every pass, so only this attempt's outcome decides
                    // whether the loop repeats.
                    retry = false;
                    // Reset clears the previous attempt's exception, so the finally below decides
                    // commit or rollback by this attempt alone.
                    result.Reset();

                    // Each attempt gets its own transaction, so a rolled-back attempt does not
                    // affect the next one.
                    TicketProcessingTransaction transaction = _ticketProducer.CreateTransaction();
                    transaction.RetryCount = retryCount;

                    try
                    {
                        result = ProduceTicketReceiptImpl(
                            transaction, order, ticketItem, ticketProductionTime,
                            ticketMedia, printMaskUsage, defaultPrintMask, productionSettings, processingContext, userText, indicators);
                    }
                    catch(DeviceException ex)
                    {
                        DialogResult dialogResultForDeviceExceptionCallback = DialogResult.None;

                        // DispatchError returns the user's dialog choice; None means no user
                        // handled it. The handled marker is stored on the exception and read again
                        // in the finally.
                        dialogResultForDeviceExceptionCallback = _ticketProducer.DispatchError(ex, productionSettings.ConfirmCancelation);
                        bool handledByUser = dialogResultForDeviceExceptionCallback != DialogResult.None;
                        TicketProducer.AttachHandledByUserMarkerToException(ex, handledByUser);
                        result.DialogResult = dialogResultForDeviceExceptionCallback; 
                        
                        //for debugging
                        result.Exception = ex;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);

                        // Only Retry repeats the loop. Any other choice rethrows after the finally
                        // has rolled back, and the outer catch then wraps the exception.
                        if (dialogResultForDeviceExceptionCallback == DialogResult.Retry)
                        {
                            // set this flag to true so we repeat this procedure
                            retry = true;
                        }
                        else
                        {
                            throw;
                        }
                    }
                    catch (Exception ex)
                    {
                        //for debugging
                        result.DialogResult = DialogResult.None;
                        result.Exception = ex;
                        result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);

                        throw;
                    }
                    finally
                    {
                        // if any exector was raised, rollback work already done
                        if (result.Exception != null)
                        {
                            transaction.Rollback(result.Exception);
                        }
                        else
                        {
                            transaction.Commit();
                        }

                        //if an exception was triggered by error dialog, we have to drop (=unprint or reject) the possible ticket, that is in the device output, i.e. inside the stacker
                        if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception)) 
                        {
                            TicketProcessingResult dropTicketResult = _ticketProducer.DiscardOrRemoveTicketSilent(result.DataCarrier, productionSettings.ManualRemoveTimeout);
                            result.Ejected = dropTicketResult.Ejected;
                        }
                    }

					Trace.Write("TicketHandler.ProduceTicketReceipt() finished - Result=" + result.DialogResult.ToString(), System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
                        
                    // Flag which is set by handling a device exception
                    if (result.DialogResult == DialogResult.Retry)
                    {
                        retry = true; 
                    }
                }
                while (retry);


            }
            catch (Exception ex)
            {
                // Exceptions rethrown from the attempt, and any from Claim or CreateTransaction,
                // arrive here. WrapAndTraceException's result is thrown when not null; otherwise
                // the original is rethrown with its stack trace.
                string desc = "TicketHandler.ProduceTicketReceipt() failed";

				Exception ex_wrapped = SalesServiceManager.WrapAndTraceException(ex, SalesServiceManager.AnalyzeException(ex), desc, null);
				if (null != ex_wrapped)
				{
					throw ex_wrapped;
				}
				else
				{
					throw;
				}
            }
            finally
            {
                // The producer claimed above is released in every outcome, including after
                // wrapping.
                _ticketProducer.Release();
            }

			Trace.Write("TicketHandler.ProduceTicketReceipt() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            // The result of the last attempt is returned, including its dialog result and any
            // ejection state.
            return result;
        }

        #endregion
    }
}
