/*
 * Turns an input data carrier and its print masks into the carrier to be coded and the resolved
 * print masks, as a callback for a TicketProducer. The callback validates its inputs and, for the
 * first ticket item only, runs the carrier checks. It then prepares the identification, creates
 * the permission and records it on the transaction, and resolves the print mask templates. After
 * that it sets barcode, payment-barcode and RF layer actions, and maps known failures to
 * DeviceException codes. Two check methods help it: one for flexspace manufacturer and
 * unsecure-carrier limits, one for identical identifications of add-ons issued on the same ticket.
 * A cancel overload forwards with a fresh processing context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using Oss = TorvoZo.Oss;

namespace TorvoZo.Oss.SalesServices
{
    using Oss.Common.Ticketing;
    using Oss.Contracts;
    using Oss.DataCarriers;
    using Oss.Devices;
    using Oss.Indicators;
    using Oss.Inventory;
    using Oss.Orders;
    using Oss.Permissions;
    using Oss.TicketProduction;
    using Trace = TorvoZo.Common.Trace;
    using Oss.Common.Identifications;
    using Oss.Common;

    #region class TicketHandler ...

    public partial class TicketHandler : IDisposable
    {
        /// <summary>
        /// Supplies the contractor lookup for net-price printing and the offline flag that picks
        /// the payment barcode value.
        /// </summary>
        private SalesServiceManager _salesServiceManager;

        private PrintMaskDataProvider _printMaskDataProvider;
        private TicketHandlerConfig _config;

        /// <summary>
        /// Runs the data carrier checks in the produce callback, exposes the device, and raises the
        /// processing events used by the unsecure-carrier limitation paths.
        /// </summary>
        private TicketProducer _ticketProducer;
        private ITicketProcessingUIProvider _ticketProcessingUIProvider;

        private bool _disposed;
        private TicketPosition _lastSuccessfullFeedPosition;

        #region helper ...

        /// <summary>
        /// Returns 0 when the input or its point-of-sale config is null, or when the company id
        /// does not parse as UInt32. For example "123" gives 123, while "abc" or "-5" give 0,
        /// because TryParse writes 0 to the out value on failure.
        /// </summary>
        private static uint ExtractCompanyNumber(TicketIssueOrder productionInputData)
        {
            uint companyNumber = 0;
            if (productionInputData != null)
            {
                if (productionInputData.PointOfSaleSalesConfig != null)
                {
                    UInt32.TryParse(productionInputData.PointOfSaleSalesConfig.GetCompanyId(productionInputData.ContractorId), out companyNumber);
                }
            }
            return companyNumber;
        }

        #endregion

        #region (*) TicketProducer_UpdateCallbackProduceTicket ~ callback: Produces desired data carrier from input data carrier

        /// <summary>
        /// Runs once per ticket item on the producer's callback. It returns a result holding the
        /// resolved print masks and the carrier to code, with DialogResult.OK. Every argument
        /// except userData is null-checked up front, and userData must carry the full production
        /// input. Any failure leaves result unused and surfaces as an exception, either remapped to
        /// a DeviceException in the catch block or rethrown as is.
        /// </summary>
        private TicketProcessingResult TicketProducer_UpdateCallbackProduceTicket(TicketProducer producer, Oss.DataCarriers.DataCarrier dataCarrierIn, Dictionary<PrintMask, object> printMasksIn, object userData, Oss.Devices.ProductionParamsBase[] prodParamsList)
        {
            // Handle input parameter ...
            if (producer == null)
                throw new ArgumentNullException("producer");
            if (dataCarrierIn == null)
                throw new ArgumentNullException("dataCarrierIn");
            if (prodParamsList == null)
                throw new ArgumentNullException("prodParamsList");

            if (printMasksIn == null)
                throw new ArgumentNullException("printMasksIn");

            // A userData of any other type also ends up null here, so a wrong type is reported
            // with the same ArgumentNullException as a missing value.
            TicketProductionData productionData = userData as TicketProductionData;

            if (productionData == null)
                throw new ArgumentNullException("userData", "User data must be defined and be from type TorvoZo.Oss.SalesServices.TicketProductionData!");

            // These InvalidOperationExceptions are thrown before the try block, so they bypass the
            // DeviceException mapping below.
            if (productionData.Transaction == null)
                throw new InvalidOperationException("ProductionInputData.Transaction must be defined.");

            if (productionData.ProductionInputData == null)
                throw new InvalidOperationException("ProductionInputData must be defined.");

            if (productionData.ProductionInputData.TicketProduct == null)
                throw new InvalidOperationException("ProductionInputData.Product must be defined.");

            if (productionData.ProductionInputData.Order == null)
                throw new InvalidOperationException("ProductionInputData.Order must be defined.");

            if (productionData.ProductionInputData.OrderItem == null)
                throw new InvalidOperationException("ProductionInputData.OrderItem must be defined.");

            if (productionData.ProductionInputData.TicketItem == null)
                throw new InvalidOperationException("ProductionInputData.TicketItem must be defined.");

            if (productionData.ProductionInputData.TicketMedia == null)
                throw new InvalidOperationException("ProductionInputData.TicketMedia must be defined.");

            var result = new TicketProcessingResult();

            // Evaluate data carrier ...
            
            try
            {
                // The carrier checks run only when the input marks this as the first ticket item.
                // Later items on the same production skip them.
                if (productionData.ProductionInputData.IsFirstTicketItem)
                {
                    _ticketProducer.CheckDataCarrierForTorvozoKeytixOnly(dataCarrierIn, prodParamsList);
                    _ticketProducer.CheckDataCarrierPrintableSurfaceOrientation(dataCarrierIn, prodParamsList);
                    _ticketProducer.CheckDataCarrierChipId(dataCarrierIn, prodParamsList);
                    _ticketProducer.CheckDataCarrierManufacturer(dataCarrierIn, prodParamsList);
                    _ticketProducer.CheckDataCarrierCapabilitiesForProduction(dataCarrierIn, printMasksIn, prodParamsList);

                    // Both local checks throw DeviceException on failure. The catch block below
                    // only remaps specific messages and service codes, so these exceptions are
                    // rethrown unchanged.
                    CheckAddOnProductsOnSameTicketForIdenticalRfidDataCarrier(productionData, dataCarrierIn, prodParamsList);
                    CheckFlexspaceDataCarrierLimitationsForProduction(dataCarrierIn, productionData.ProductionInputData.OrderItem, productionData.ProductionInputData.TicketProduct, prodParamsList);
                }
                // The identification edits below are applied to the clone, not to dataCarrierIn.
                // The clone is what CreatePermission receives.
                var dataCarrierClone = dataCarrierIn.Clone();
                // The device is matched by interface or by its full runtime type name, so a
                // renamed or subclassed printer type would no longer take this branch.
                if (CodingDevice is Devices.ICo460Device ||
                    CodingDevice.GetType().ToString() == "TorvoZo.Oss.Devices.VKP80IIIReceiptPrinterDevice" || CodingDevice.GetType().ToString() == "TorvoZo.Oss.Devices.NP211ReceiptPrinterDevice")
                {
                    if (IdentificationHelper.IsEmptyBarcodeTicketIdentification(dataCarrierClone.Identification))
                    {
                        // Code_128 is the default. Only an explicit Code_39 request in
                        // productionData changes it, and any other symbology still yields
                        // Code_128.
                        var symbology = BarcodeSymbology.Code_128;
                        if (productionData.BarcodeSymbology == BarcodeSymbology.Code_39)
                        {
                            symbology = BarcodeSymbology.Code_39;
                        }

                        dataCarrierClone.Identification = IdentificationHelper.CreateEmptyBarcodeTicketIdentification(symbology);
                    }
                }

                // For an add-on issued on the same ticket, an empty barcode identification is
                // replaced by the barcode identification carried in productionData. This happens
                // only when that identification is a BarcodeTicketIdentification.
                if (productionData.ProductionInputData.OrderItem.AdditionalProductItem != null &&
                    productionData.ProductionInputData.OrderItem.AdditionalProductItem.IssueOnSameTicket &&
                    IdentificationHelper.IsEmptyBarcodeTicketIdentification(dataCarrierClone.Identification) &&
                    productionData.Identification != null && productionData.Identification is BarcodeTicketIdentification)
                {
                    dataCarrierClone.Identification = productionData.Identification;
                }

                // Check transaction state ...
                int transactionRetryCount      = productionData.Transaction.RetryCount;

                // Create Permission ...
                var createPermissionResult = CreatePermission(productionData.ProductionInputData, dataCarrierClone, transactionRetryCount, out CommitRollbackStrategy commitRollbackStrategy);

                // A commit/rollback strategy from CreatePermission takes priority. Emergency data
                // is applied only when there is no strategy and the transaction has no emergency
                // info yet, so the first emergency info stays and later items do not overwrite it.
                if (commitRollbackStrategy != null)
                {
                    productionData.Transaction.ApplyCommitRollbackActivity(commitRollbackStrategy);
                }
                else if (productionData.Transaction.EmergencyLayerInfoBase == null)
                {
                    // The emergency data is applied only if it is actually an
                    // EmergencyLayerInfoBase. Any other type or null is silently ignored.
                    EmergencyLayerInfoBase emergencyLayerInfoBase = createPermissionResult.EmergencyModeData as EmergencyLayerInfoBase;

                    if (emergencyLayerInfoBase != null)
                    {
                        productionData.Transaction.ApplyEmergencyLayerInfoBase(emergencyLayerInfoBase);
                    }
                }

                // Only a TicketHandlingTransaction collects ticket items, permission data and the
                // suppress flag. Other transaction types skip this whole block.
                var handlingTransaction = productionData.Transaction as TicketHandlingTransaction;

                if (handlingTransaction != null)
                {
                    handlingTransaction.AddTicketItem(productionData.ProductionInputData.TicketItem);

                    if (createPermissionResult != null)
                    {
                        if (createPermissionResult.Permission != null)
                        {
                            handlingTransaction.AddPermissionData(createPermissionResult.Permission);
                        }
                    }

                    bool toSuppressCodingErrorForEmergencyModeLayer = false;

                    // The trace records the flag value that is handed to the transaction just
                    // below.
                    Trace.Trace.Write($"TicketHandler.TicketProducer_UpdateCallbackProduceTicket() - flag 'suppress coding error for emergency mode layer data' is {toSuppressCodingErrorForEmergencyModeLayer}", TraceLevel.Info, "TH", "OSS");

                    // e.g. to suppress ticketError() when device is NP211 and emrgency layer data is written!
                    handlingTransaction.SuppressCodingErrorForEmergencyModeLayer = toSuppressCodingErrorForEmergencyModeLayer;
                }

                var printMaskUsage = productionData.ProductionInputData.PrintMaskUsage;

                // A null contractor (unknown id) makes the net-price flag below fall back to
                // false.
                var contractor = _salesServiceManager.GetContractor(productionData.ProductionInputData.ContractorId);

                var newPrintMasks = new Dictionary<PrintMask, object>();

                // Both branches make the same call. When no provider is set, a freshly created
                // default PrintMaskDataProvider resolves the templates instead.
                if (this.PrintMaskDataProvider != null)
                {
                    newPrintMasks = ResolvePrintMaskTemplates(this.PrintMaskDataProvider, printMaskUsage, printMasksIn,
                        productionData.ProductionInputData, createPermissionResult.Permission,
                        createPermissionResult.DataCarrier.Identification,
                        contractor?.NetPrices ?? false, GetCountryCodeForPointOfSale(), DetermineIsRightToLeft(),
                        productionData.Indicators);
                }
                else
                {
                    newPrintMasks = ResolvePrintMaskTemplates(new PrintMaskDataProvider(), printMaskUsage, printMasksIn, productionData.ProductionInputData, createPermissionResult.Permission,
                        createPermissionResult.DataCarrier.Identification, contractor?.NetPrices ?? false, GetCountryCodeForPointOfSale(), DetermineIsRightToLeft(), productionData.Indicators);
                }

                // From here on the carrier returned by CreatePermission is edited, not the clone
                // passed into it.
                var dataCarrierResult = createPermissionResult.DataCarrier;

                if (dataCarrierResult.Identification is BarcodeTicketIdentification)
                {
                    // Each Barcode placeholder in any input print mask yields one write position,
                    // collected in mask order. For example, three placeholders give three
                    // positions: the existing main layer takes the first, and two new Create
                    // layers with the same symbology and data take the other two.
                    var barcodeLayer = DataCarrierHelper.FindMainBarcodeLayerToWrite(dataCarrierResult);
                    if (barcodeLayer != null)
                    {
                        var barcodePositions = new List<BarcodePosition>();
                        foreach (var printMask in printMasksIn.Keys)
                        {
                            var printItemTextList = PrintMaskHelper.CollectPrintMaskItemTextForPlaceHolder(printMask, PrintItemTextPlaceHolders.Barcode);
                            foreach (var printMaskItemText in printItemTextList)
                            {
                                var barcodePosition = BarcodePositionHelper.CreateBarcodePosition(printMaskItemText.Location, printMaskItemText.Size, printMaskItemText.Angle, printMaskItemText.RotationCenter, printMaskItemText.Alignment);
                                barcodePositions.Add(barcodePosition);
                            }
                        }

                        // With no Barcode placeholder at all, the main layer keeps whatever write
                        // position it already had.
                        if (barcodePositions.Count > 0)
                        {
                            barcodeLayer.WritePosition = barcodePositions[0];
                            if (barcodePositions.Count > 1)
                            {
                                var barcodeSymbology = barcodeLayer.BarcodeSymbology;
                                var barcode = barcodeLayer.GetData();

                                for (int i = 1; i < barcodePositions.Count; i++)
                                {
                                    dataCarrierResult.AddNewBarcodeLayer(LayerAction.Create, barcodeSymbology, barcode, barcodePositions[i]);
                                }
                            }
                        }

                        // For an add-on on the same ticket, the main barcode layer is set to
                        // NoChange after its position is assigned. Any extra layers added above
                        // keep LayerAction.Create.
                        if (productionData.ProductionInputData.OrderItem.AdditionalProductItem != null &&
                            productionData.ProductionInputData.OrderItem.AdditionalProductItem.IssueOnSameTicket)
                        {
                            barcodeLayer.LayerAction = LayerAction.NoChange;
                        }
                    }
                }

                if (dataCarrierResult.Identification is BarcodeTicketIdentification)
                {
                    // The payment barcode value is the offline value while the manager is in
                    // offline mode and the online value otherwise. It stays empty when the
                    // production params hold no PaymentBarcodeData.
                    string onlinePaymentBarcode = string.Empty;
                    var barcodeData = ProductionParamExtractor.ExtractParams<PaymentBarcodeData>(prodParamsList);

                    if (barcodeData != null)
                    {
                        if (_salesServiceManager.InOfflineMode)
                            onlinePaymentBarcode = barcodeData.OfflineValue;
                        else
                            onlinePaymentBarcode = barcodeData.OnlineValue;
                    }

                    BarcodePosition onlinePaymentBarcodePosition = null;
                    // Only the first print mask item with a PaymentBarcode placeholder is used.
                    // The loop stops there, so further placeholders get no layer.
                    foreach (var printMask in printMasksIn.Keys)
                    {
                        var printMaskItemText = PrintMaskHelper.FindPrintMaskItemTextWithPlaceHolder(printMask, PrintItemTextPlaceHolders.PaymentBarcode);
                        if (printMaskItemText != null)
                        {
                            onlinePaymentBarcodePosition = BarcodePositionHelper.CreateBarcodePosition(printMaskItemText.Location, printMaskItemText.Size, printMaskItemText.Angle, printMaskItemText.RotationCenter, printMaskItemText.Alignment);
                            break;
                        }
                    }

                    // The layer is added only when both a value and a position exist. It is always
                    // Code_128, with the value encoded as ASCII bytes.
                    if (!string.IsNullOrEmpty(onlinePaymentBarcode) && onlinePaymentBarcodePosition != null)
                    {
                        dataCarrierResult.AddNewBarcodeLayer(LayerAction.Create, BarcodeSymbology.Code_128, System.Text.Encoding.ASCII.GetBytes(onlinePaymentBarcode), onlinePaymentBarcodePosition);
                    }
                }

                // Each ConditionalCreate RF layer is turned into a real Create. Every other RF
                // layer with the same application and company number is demoted: Update becomes
                // ConditionalUpdate, and anything else becomes NoChange. For example, with layers
                // (app 5, company 7) in ConditionalCreate and Update, the first ends as Create and
                // the second as ConditionalUpdate.
                var rfLayers = dataCarrierResult.RetrieveLayers<RFLayer>(LayerAction.ConditionalCreate);

                if (rfLayers.Count > 0)
                {
                    // The carrier XML is traced before and after the correction, but only when a
                    // ConditionalCreate layer exists.
                    Trace.Trace.Write("TicketHandler.TicketProducer_UpdateCallbackProduceTicket() handling 'LayerAction.ConditionalCreate'", TraceLevel.Info, "TH", "OSS");
                    Trace.Trace.Write("TicketHandler.TicketProducer_UpdateCallbackProduceTicket(): " + dataCarrierResult.Xml, TraceLevel.Info, "TH", "OSS");
                }

                foreach (var rfLayer in rfLayers)
                {
                    foreach (var rfLayerSource in DataCarrierHelper.FindLayers(dataCarrierResult.RetrieveLayers<RFLayer>(), rfLayer.ApplicationNumber, rfLayer.CompanyNumber))
                    {
                        // FindLayers also returns the ConditionalCreate layers themselves. This
                        // check keeps them from being demoted before they are switched to Create
                        // below.
                        if (rfLayerSource.LayerAction != LayerAction.ConditionalCreate)
                        {
                            if (rfLayerSource.LayerAction == LayerAction.Update)
                            {
                                rfLayerSource.LayerAction = LayerAction.ConditionalUpdate;
                            }
                            else
                            {
                                rfLayerSource.LayerAction = LayerAction.NoChange;
                            }
                        }
                    }

                    rfLayer.LayerAction = LayerAction.Create;
                }

                if (rfLayers.Count > 0)
                {
                    Trace.Trace.Write("TicketHandler.TicketProducer_UpdateCallbackProduceTicket() corrected data carrier:", TraceLevel.Info, "TH", "OSS");
                    Trace.Trace.Write("TicketHandler.TicketProducer_UpdateCallbackProduceTicket(): " + dataCarrierResult.Xml, TraceLevel.Info, "TH", "OSS");
                }

                // A thermal hard ticket whose order item needs no coding loses every barcode layer
                // marked Create. That includes the extra position layers and the payment barcode
                // layer added above.
                bool orderItemCodingRequired = SalesServiceManager.DetermineOrderItemCodingRequiredFlag(productionData.ProductionInputData.OrderItem);

                if (productionData.ProductionInputData.TicketMedia.TicketMediaType == TicketMediaType.ThermalHardTicket && !orderItemCodingRequired)
                {
                    if (dataCarrierResult.Identification is BarcodeTicketIdentification)
                    {
                            foreach (var barcodeLayer in dataCarrierResult.RetrieveLayers<Oss.DataCarriers.BarcodeLayer>(Oss.DataCarriers.LayerAction.Create))
                            {
                                dataCarrierResult.Remove(barcodeLayer);
                            }
                    }
                }

                // The permission result is stored on productionData so that code running after
                // this callback can reach the permission, carrier and measurement.
                productionData.CreatePermissionResult = createPermissionResult;

                result.PrintMasks = newPrintMasks;
                result.DataCarrier = dataCarrierResult;
                result.DialogResult = DialogResult.OK;

                // A server call measurement is passed on only when CreatePermission produced one.
                if(createPermissionResult.ServerCallMeasurement != null)
                {
                    result.ServerCallMeasurements.Add(createPermissionResult.ServerCallMeasurement);
                }
            }
            catch (Exception ex)
            {
                // Known failures are mapped to DeviceException codes, first by the error message
                // prefix and then by the service error code. The original exception is kept as the
                // inner exception in each case.
                SalesServicesExceptionSummary exceptionSummary = SalesServiceManager.AnalyzeException(ex);
                if (exceptionSummary.ErrorMessage != null)
                {
                    // The prefixes are compared ignoring case. Both the chip-type prefix and the
                    // missing-bitset-mapping prefix map to DataCarrierCodingProblem.
                    if (exceptionSummary.ErrorMessage.StartsWith("LayerOccupiedException", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DataCarrierOccupied, exceptionSummary.OriginalException);
                    }
                    else if (exceptionSummary.ErrorMessage.StartsWith("Chiptype with ID", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DataCarrierCodingProblem, exceptionSummary.OriginalException);
                    }
                    else if (exceptionSummary.ErrorMessage.StartsWith("BitsetDefNotFoundException: No chip mapping defined for (chip/application/version)", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DataCarrierCodingProblem, exceptionSummary.OriginalException);
                    }
                }

                // Messages that match no prefix still reach this check, so a service error code
                // can map an exception whose message was not recognised.
                if (exceptionSummary.ServiceErrorCode != null)
                {
                    if (exceptionSummary.ServiceErrorCode.Value == SalesServiceErrorCode.DTA_IdentificationValidationError)
                    {
                        throw new DeviceException(DeviceErrorCode.IdentificationValidationError, exceptionSummary.OriginalException);
                    }
                    else if (exceptionSummary.ServiceErrorCode.Value == SalesServiceErrorCode.DTA_IdentificationBlocked)
                    {
                        throw new DeviceException(DeviceErrorCode.IdentificationBlocked, exceptionSummary.OriginalException);
                    }
                }

                // Anything unmatched is rethrown with its original stack trace, including
                // DeviceExceptions raised by the checks above.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Applies only to flexspace carriers; any other carrier returns at once. The first check
        /// is the manufacturer code from the card flags against the product's allowed ids. The
        /// second covers carriers whose SecurityInfo reports Secure == false, where the product's
        /// UnsecureDataCarrierLimitation decides the outcome. That outcome is a DeviceException, a
        /// processing event shown with an OK button, or nothing. A null SecurityInfo skips the
        /// unsecure handling.
        /// </summary>
        public void CheckFlexspaceDataCarrierLimitationsForProduction(DataCarrier dataCarrier, Oss.Orders.TicketOrderItem ticketOrderItem, TicketProduct ticketProduct, Devices.ProductionParamsBase[] prodParamsList)
        {
            // Handle input parameter ...
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");
            if (ticketOrderItem == null)
                throw new ArgumentNullException("ticketOrderItem");
            if (ticketProduct == null)
                throw new ArgumentNullException("ticketProduct");
            if (prodParamsList == null)
                throw new ArgumentNullException("prodParamsList");

            // (*) Extract elements from prodParamsList ...
            var ticketProcessingContext = ProductionParamExtractor.ExtractParams<TicketProcessingContext>(prodParamsList);

            // Check ticket specific limitations ...
            if (dataCarrier.IsFlexspace())
            {
                // A null manufacturer code or a null allowed list skips this check. An empty
                // allowed list, however, always throws, because no id can match.
                int? manufacturerCodeX1 = DataCarrierHelper.ExtractManufacturerCodeFromCardFlags(dataCarrier);
                if (manufacturerCodeX1 != null)
                {
                    if (ticketProduct.AllowedTicketManufacturerIds != null)
                    {
                        bool ticketMatches = false;
                        foreach (var manufacturerCodeX2 in ticketProduct.AllowedTicketManufacturerIds)
                        {
                            if (manufacturerCodeX1.Value == manufacturerCodeX2)
                            {
                                ticketMatches = true;
                                break;
                            }
                        }

                        // For example, code 3 against allowed ids {1, 2} finds no match and throws
                        // WrongProductionMedium.
                        if (!ticketMatches)
                        {
                            throw new Oss.Devices.DeviceException(Oss.Devices.DeviceErrorCode.WrongProductionMedium);
                        }
                    }
                }

                if (dataCarrier.SecurityInfo != null && dataCarrier.SecurityInfo.Secure == false)
                {
                    #region issue an invitation ...

                    // The unsecure carrier is traced as a warning before any limitation is
                    // applied, so the trace appears even when nothing is thrown.
                    Trace.Trace.Write("TicketHandler.CheckDataCarrierLimitationsForProduction() - usage of unsecure ticket: " + dataCarrier.Identification.ToString(), TraceLevel.Warning, "TH", "OSS");

                    // Depot tickets apply the limitation regardless of permission characteristics.
                    // Range and pool tickets in the else branch react to everything except
                    // Invalidate only when the characteristics are Global.
                    if (ticketOrderItem.IsDepotTicket)
                    {
                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            // On a depot ticket, both Invalidate and InvalidateBeforeFirstUse
                            // reject the carrier with the same error code.
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == Oss.Inventory.UnsecureDataCarrierLimitation.Invalidate)
                            {
                                throw new Oss.Devices.DeviceException(Oss.Devices.DeviceErrorCode.UnsecureDataCarrierInvalidate);
                            }
                        }

                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == Oss.Inventory.UnsecureDataCarrierLimitation.InvalidateBeforeFirstUse)
                            {
                                throw new Oss.Devices.DeviceException(Oss.Devices.DeviceErrorCode.UnsecureDataCarrierInvalidate);
                            }
                        }

                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.OpenMajor)
                            {
                                // Raises a RequestNote event with an OK button, through the
                                // producer, carrying its device, the carrier, a TicketMedia of the
                                // order item's media type, and the extracted context. The check
                                // then returns normally, so production goes on after the note.
                                var ticketProcessingEventArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.RequestNote, _ticketProducer.Device, dataCarrier, new TicketMedia(ticketOrderItem.TicketMediaType));
                                ticketProcessingEventArgs.ReasonDetail = TicketProcessingEventReasonDetail.UnsecureDataCarrierOpenMajor;
                                ticketProcessingEventArgs.Context = ticketProcessingContext;
                                ticketProcessingEventArgs.Buttons = StandardMessageDlgButtons.Ok;
                                _ticketProducer.OnTicketProcessing(ticketProcessingEventArgs);

                                return;
                            }
                        }

                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.OpenRecordless)
                            {
                                // OpenRecordless raises a RequestShouldBeExtended event in place
                                // of a note and also lets production continue.
                                var ticketProcessingEventArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.RequestShouldBeExtended, _ticketProducer.Device, dataCarrier, new TicketMedia(ticketOrderItem.TicketMediaType));
                                ticketProcessingEventArgs.ReasonDetail = TicketProcessingEventReasonDetail.UnsecureDataCarrierOpenRecordless;
                                ticketProcessingEventArgs.Context = ticketProcessingContext;
                                ticketProcessingEventArgs.Buttons = StandardMessageDlgButtons.Ok;
                                _ticketProducer.OnTicketProcessing(ticketProcessingEventArgs);

                                return;
                            }
                        }

                    }
                    else // range or pool ...
                    {
                        // Invalidate rejects a range or pool carrier whatever the permission
                        // characteristics are.
                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.Invalidate)
                            {
                                throw new DeviceException(DeviceErrorCode.UnsecureDataCarrierInvalidate);
                            }
                        }

                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            // For example, InvalidateBeforeFirstUse with non-Global or null
                            // characteristics neither throws nor raises an event, and the method
                            // simply ends.
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.InvalidateBeforeFirstUse)
                            {
                                if (ticketProduct.PermissionCharacteristics != null)
                                {
                                    if (ticketProduct.PermissionCharacteristics.Value == PermissionCharacteristics.Global)
                                    {
                                        throw new Oss.Devices.DeviceException(Oss.Devices.DeviceErrorCode.UnsecureDataCarrierInvalidate);
                                    }
                                }
                            }
                        }

                        // OpenMajor raises the note only for Global characteristics. Otherwise it
                        // falls through to the OpenRecordless test, which cannot match the same
                        // value.
                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.OpenMajor)
                            {
                                if (ticketProduct.PermissionCharacteristics != null)
                                {
                                    if (ticketProduct.PermissionCharacteristics.Value == PermissionCharacteristics.Global)
                                    {
                                        var ticketProcessingEventArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.RequestNote, _ticketProducer.Device, dataCarrier, new TicketMedia(ticketOrderItem.TicketMediaType));
                                        ticketProcessingEventArgs.ReasonDetail = TicketProcessingEventReasonDetail.UnsecureDataCarrierOpenMajor;
                                        ticketProcessingEventArgs.Context = ticketProcessingContext;
                                        ticketProcessingEventArgs.Buttons = StandardMessageDlgButtons.Ok;
                                        _ticketProducer.OnTicketProcessing(ticketProcessingEventArgs);

                                        return;
                                    }
                                }
                            }
                        }

                        if (ticketProduct.UnsecureDataCarrierLimitation != null)
                        {
                            // The last case has no explicit return, because the method ends right
                            // after it in any case.
                            if (ticketProduct.UnsecureDataCarrierLimitation.Value == UnsecureDataCarrierLimitation.OpenRecordless)
                            {
                                if (ticketProduct.PermissionCharacteristics != null)
                                {
                                    if (ticketProduct.PermissionCharacteristics.Value == PermissionCharacteristics.Global)
                                    {
                                        var ticketProcessingEventArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.RequestShouldBeExtended, _ticketProducer.Device, dataCarrier, new TicketMedia(ticketOrderItem.TicketMediaType));
                                        ticketProcessingEventArgs.ReasonDetail = TicketProcessingEventReasonDetail.UnsecureDataCarrierOpenRecordless;
                                        ticketProcessingEventArgs.Context = ticketProcessingContext;
                                        ticketProcessingEventArgs.Buttons = StandardMessageDlgButtons.Ok;
                                        _ticketProducer.OnTicketProcessing(ticketProcessingEventArgs);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Runs only when the production params hold ProductionParams with the add-on identity
        /// check enabled. It then compares the identification in productionData with the carrier's,
        /// but only for an add-on issued on the same ticket, when both are non-null and
        /// productionData's is a data carrier descriptor or an RFID identification. Barcode
        /// identifications are never compared here.
        /// </summary>
        internal void CheckAddOnProductsOnSameTicketForIdenticalRfidDataCarrier(TicketProductionData productionData, Oss.DataCarriers.DataCarrier dataCarrierIn, Oss.Devices.ProductionParamsBase[] prodParamsList)
        {
            // Handle input parameter ...
            if (productionData == null)
                throw new ArgumentNullException("productionData");
            if (productionData.ProductionInputData == null)
                throw new ArgumentNullException("productionInputData");
            if (dataCarrierIn == null)
                throw new ArgumentNullException("dataCarrierIn");
            if (prodParamsList == null)
                throw new ArgumentNullException("prodParamsList");

            // (*) Extract elements from prodParamsList ...
            ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList);

            // (*) Check identification with additional check
            if (prodParams != null && prodParams.CheckAddOnProductsOnSameTicketForIdenticalDataCarrier)
            {
                Trace.Trace.Write("TicketProducer.CheckAddOnProductsOnSameTicketForIdenticalRfidDataCarrier() - check is enabled ...", TraceLevel.Verbose, "TH", "OSS");

                // A null order item skips the check quietly instead of throwing.
                if (productionData.ProductionInputData.OrderItem != null)
                {
                    if (productionData.ProductionInputData.OrderItem.AdditionalProductItem != null &&
                        productionData.ProductionInputData.OrderItem.AdditionalProductItem.IssueOnSameTicket &&
                        productionData.Identification != null && dataCarrierIn.Identification != null)
                    {
                        if (IdentificationHelper.IsDataCarrierDescriptor(productionData.Identification) ||
                            IdentificationHelper.IsRfidTicketIdentification(productionData.Identification))
                        {
                            // Equality is decided by the identification's own Equals. Any
                            // difference throws IdentificationDataDiffererent, so the add-on is
                            // not produced on a different carrier.
                            if (!productionData.Identification.Equals(dataCarrierIn.Identification))
                            {
                                throw new Oss.Devices.DeviceException(Oss.Devices.DeviceErrorCode.IdentificationDataDiffererent, "identification are different");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region (*) CancelTicketOrderItem ~ call service and process... (handle: x39110, x17110 or x38110)

        /// <summary>
        /// Forwards every argument unchanged to the full overload, which takes a
        /// TicketProcessingContext, and adds a new empty context. Callers without a context get
        /// default processing behaviour.
        /// </summary>
        public CancelOrderItemResultData CancelTicketOrderItem(Order order, OrderItem orderItem,
            TicketItemBase ticketItem, Common.Price correctedOrderItemUnitPrice,
            Common.Price moneyBack,
            DataCarriers.DataCarrier dcRead, ProduceTicketSettings cancelationSettings, DateTime cancelationTime,
            Common.Price correctedOrderItemBaseUnitPrice,
            Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection, string userText,
            List<Indicator> indicators)
        {
            // The new context is inserted just before indicators, matching the parameter order of
            // the overload that does the work.
            return CancelTicketOrderItem(order, orderItem, ticketItem,
                correctedOrderItemUnitPrice, moneyBack, dcRead,
                cancelationSettings, cancelationTime, correctedOrderItemBaseUnitPrice,
                correctedOrderItemRuleId, considerServerTimeCorrection, userText,
                new TicketProcessingContext(), indicators);
        }

        #endregion
    }

    #endregion
}
