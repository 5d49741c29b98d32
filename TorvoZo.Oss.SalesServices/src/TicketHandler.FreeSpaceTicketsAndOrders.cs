/*
 * Turns order data into physical tickets by building a list of device steps and handing them to
 * the ticket producer. ProduceOrder walks every ticket item of an order, gives each item its own
 * copy of the settings, and can pick a feed position per ticket media type.
 * ProduceSingleBarcodeTicketItem checks the order item, gathers product, contractor, season,
 * contact and print mask data, and passes them to ProduceSingleBarcodeTicketItemImpl, which places
 * barcodes and writes the data carrier. ProduceFreeSpaceTicket makes a ticket without order data:
 * it claims the device, retries while the user chooses Retry, and always releases the device. The
 * barcode path expects the device to be claimed already and only checks that it is.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TorvoZo.Common.Trace;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.TicketProduction;

using Encoding = System.Text.Encoding;


namespace TorvoZo.Oss.SalesServices
{

  #region ---------- TicketHandler ---------- 

  public partial class TicketHandler :
    IDisposable
  {

    #region ---------- production methods (orders, ticket items) ----------

    /// <summary>
    /// Produces one barcode ticket for an order item: it validates the item, returns OK early when
    /// neither coding nor printing is needed, and otherwise runs the device steps through
    /// ProduceSingleBarcodeTicketItemImpl. The identification and permission that result are
    /// written back onto ticketItem.
    /// </summary>
    private TicketProcessingResult ProduceSingleBarcodeTicketItem(
      TicketHandlingTransaction transaction,
      Order order,
      TicketItem ticketItem,
      PermissionData permissionIn,
      DataCarrier dataCarrierIn,
      PrintMaskUsage printMaskUsage,
      PrintInfo printInfo,
      DateTime productionTime,
      ProduceTicketSettings productionSettings,
      bool firstItem,
      bool lastItem,
      string userText,
      TicketProcessingContext processingContext,
      Identification identificationIn)
    {
      // A ticket item needs a parent order item with a defined media type, a set ValidFrom and a
      // product the sales service manager can resolve; otherwise nothing is produced.
      TicketOrderItem orderItem = ticketItem.ParentTicketOrderItem;
      if (orderItem == null)
      {
        throw new InvalidOperationException(
          "No 'ticket order item' defined.");
      }
      if (orderItem.TicketMediaType == TicketMediaType.Undefined)
      {
        throw new InvalidOperationException(
          "No 'ticket media type' defined.");
      }
      if (orderItem.ValidFrom == DateTime.MinValue)
      {
        throw new InvalidOperationException(
          "No 'valid from' defined.");
      }
      TicketProduct product = _salesServiceManager.GetTicketProduct(orderItem.ProductId);
      if (product == null)
      {
        throw new InvalidOperationException(
          "No 'ticket product' found for ID: " + orderItem.ProductId.ToString());
      }

      // When print info is given, its media type must equal the order item's, because that media
      // is then used for the whole production.
      if ((printInfo != null) &&
        (printInfo.TicketMedia.TicketMediaType != orderItem.TicketMediaType))
      {
        throw new ArgumentException(
          "Mismatch of 'ticket media type' on 'ticket order item' and 'print info'.",
          "printInfo");
      }

      Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() entered", 
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      TicketProcessingResult productionResult = new TicketProcessingResult();

      // determine 'ticket media'
      TicketMedia ticketMedia = null;
      // With print info, its ticket media is used; without it, a new media of type Barcode is
      // built here, whatever type the order item carries.
      if (printInfo != null)
      {
        ticketMedia = printInfo.TicketMedia;
      }
      else
      {
        ticketMedia = new TicketMedia(
          "Barcode", "Barcode Media", TicketMediaType.Barcode);
      }
      if (ticketMedia == null)
      {
        throw new InvalidOperationException(
          "No 'ticket media' found for 'ticket media type' with id: " + orderItem.TicketMediaType.ToString());
      }

      // evaluate 'print mask template'
      Dictionary<PrintMask, object> printMaskTemplates = new Dictionary<PrintMask, object>();
      // Print masks come from the print info when there is one; otherwise they come from the print
      // mask usage and the printer type given by DetermineSki370PrinterType.
      if (printInfo != null)
      {
        printMaskTemplates = ExtractPrintMasksForProduction(orderItem, product, printInfo);
      }
      else
      {
        printMaskTemplates = ExtractPrintMasksForProduction(orderItem, product, printMaskUsage, DetermineSki370PrinterType());
      }

      // determine optional 'coding required' and 'printing required' settings
      bool codingRequired = ExtractCodingRequiredForProduction(orderItem);
      bool printingRequired = ExtractPrintingRequiredForProduction(orderItem);
      // An additional product item overrides the printing flag with its IssueOnSameTicket value,
      // so printing can be switched on or off apart from the order item's own setting.
      if (orderItem.AdditionalProductItem != null)
      {
        printingRequired = orderItem.AdditionalProductItem.IssueOnSameTicket;
      }

      // generate bare paper ticket (only preprint and postdate) - no need for dat
      if (!(codingRequired || printingRequired))
      {
        //category/colour is graphical -> No need to wite dat.

        //set result as success
        productionResult.DialogResult = DialogResult.OK;

        Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() finished",
          System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

        // This early return happens before any device check, trace of the input, or change to
        // ticketItem, so the item keeps its current identification and permission.
        return productionResult;
      }

      // evaluate contractor
      ContractorType contractorType = ContractorType.CMS;
      // The contractor type is always CMS on this path; only the contractor ID depends on the
      // product.
      Guid contractorId = _salesServiceManager.GetContractorIdForProduct(orderItem.ProductId);

      // evaluate season end date
      DateTime? seasonEndDate = _salesServiceManager.ExtractSeasonEndDate(
        product,
        orderItem.ConsumerCategory,
        orderItem.PriceCategory);

      // evaluate contact
      Contact contact = null;
      // Contact and photo are used as already loaded on the ticket item; when they are missing,
      // they are fetched using both the ticket item's and the order item's contact IDs.
      if (ticketItem.Contact != null)
      {
        contact = ticketItem.Contact;
      }

      // check lazy loaded contact data
      else
      {
        // load contact
        contact = _salesServiceManager.RetrieveContact(
          ticketItem.ContactId,
          orderItem.ContactId);
      }

      // evaluate contact image (replaces legacy 'CarrierSpecData')
      Photo contactImage = null;
      if (ticketItem.ContactImage != null)
      {
        contactImage = ticketItem.ContactImage;
      }

      // check lazy loaded contact photo
      else
      {
        // load contact pthoto
        contactImage = _salesServiceManager.RetrieveContactImage(
          ticketItem.ContactId,
          orderItem.ContactId);
      }

      // The issue order bundles all data the producer and the print mask resolution need,
      // including ValidFrom from the order item and a season end date that may be null.
      TicketIssueOrder ticketInputData = new TicketIssueOrder(
        productionTime,
        contractorId,
        contractorType,
        product,
        order,
        orderItem,
        ticketItem,
        ticketMedia,
        orderItem.ValidFrom,
        seasonEndDate);

      ticketInputData.PrintMaskUsage = printMaskUsage;
      // Price and currency attributes are added after the order item's attributes are copied, so
      // both sets end up in the list.
      ticketInputData.Attributes.AddRange(orderItem.Attributes);
      AddPriceAndCurrencyAttributes(ticketInputData.Attributes, orderItem);


      // add consumer category
      ticketInputData.ConsumerCategory = orderItem.ConsumerCategory;

      // add price category
      ticketInputData.PriceCategory = orderItem.PriceCategory;

      ticketInputData.IsDepotTicket = orderItem.IsDepotTicket;

      // named parameters for 'ticket production'
      ticketInputData.Contact = contact;
      ticketInputData.ContactImage = contactImage;
      ticketInputData.PrintUserText = userText;

      // Data (legacy 'DataCentral')
      ticketInputData.PointOfSaleSalesConfig = _salesServiceManager.CurrentPointOfSaleSalesConfig;
      ticketInputData.User = _salesServiceManager.CurrentUser;
      ticketInputData.KeyLogonUserName = _salesServiceManager.CurrentKeyLogonUserName;

      // optional data from 'ticket prodcution settings'
      ticketInputData.CreatePermissionAlgorithm = productionSettings.CreatePermissionAlgorithm;
      ticketInputData.TicketCodingMode = productionSettings.TicketCodingMode;
      ticketInputData.WriteEmergencyDataLayer = productionSettings.WriteEmergencyDataLayer;

      // The production data keeps the transaction and receives CreatePermissionResult later from
      // ProduceSingleBarcodeTicketItemImpl, which is how the caller gets back the permission and
      // carrier.
      TicketProductionData productionData = new TicketProductionData(
        ticketInputData, transaction);

      productionData.Identification = identificationIn;  // especially relevant for identification 'inserted on saletime'
      productionData.BarcodeSymbology = productionSettings.BarcodeSymbology;

      StringBuilder sb = new StringBuilder();
      sb.Append("ProductionInput: {ProductionTime=\"");
      sb.Append(productionTime.ToString());
      sb.Append("\", ProductName=\"");
      sb.Append(orderItem.ProductName);
      sb.Append("\", TicketMediaType=\"");
      sb.Append(orderItem.TicketMediaType.ToString());
      sb.Append("\", ValidFrom=\"");
      sb.Append(orderItem.ValidFrom.ToString());
      sb.Append("\", Depot=\"");
      sb.Append(orderItem.IsDepotTicket.ToString());
      sb.Append("\", IssueOnSameTicket=\"");
      sb.Append(orderItem.IssueOnSameTicket.ToString());
      sb.Append("\", CodingRequested=\"");
      sb.Append(codingRequired.ToString());
      sb.Append("\", PrintingRequested=\"");
      sb.Append(printingRequired.ToString());
      sb.Append("\", SalesStatus=\"");
      sb.Append(orderItem.SalesStatus.ToString());
      // From here on dataCarrierIn must not be null; only its Identification may be null, and then
      // it is left out of the trace.
      if (dataCarrierIn.Identification != null)
      {
        sb.Append("\", Identification=\"");
        sb.Append(dataCarrierIn.Identification.ToString());
      }
      sb.Append("\", PrintMaskUsage=\"");
      sb.Append(printMaskUsage.ToString());
      if (printInfo != null)
      {
        sb.Append(printInfo.ToString());
      }
      sb.Append("\", ");
      sb.Append(productionSettings.ToString());
      sb.Append("}");
      Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() produce ticket item - " + sb.ToString(),
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      TicketProcessingResult result = new TicketProcessingResult();

      {
        // check preconditions
        _ticketProducer.CheckClaimed();
        // These checks only verify state: the caller must already have claimed the device and made
        // it ready, because this method never calls Claim.
        _ticketProducer.CheckDeviceReady();

        // evaluate 'coding printing options'
        CodingPrintingOptions codingPrintingOptionen = CodingPrintingOptions.None;
        // Both flags are combined into one option set; for example coding required and printing
        // not required gives Coding only, and at least one is set because of the early return
        // above.
        if (codingRequired == true)
        {
          codingPrintingOptionen |= CodingPrintingOptions.Coding;
        }
        if (printingRequired == true)
        {
          codingPrintingOptionen |= CodingPrintingOptions.Printing;
        }

        // evaluate 'first last item options'
        FirstLastItemOptions firstLastItemOptions = FirstLastItemOptions.None;
        // A single-item batch sets both flags, giving First | Last; a middle item in a batch of
        // three gives None.
        if (firstItem == true)
        {
          firstLastItemOptions |= FirstLastItemOptions.First;
        }
        if (lastItem == true)
        {
          firstLastItemOptions |= FirstLastItemOptions.Last;
        }

        // create 'production params'
        ProductionParamsBase[] productionParamsList =
          CreateTicketProductionParams(ticketMedia,
            productionSettings, codingPrintingOptionen, firstLastItemOptions,
            processingContext);

        // produce 'data carrier'
        result = ProduceSingleBarcodeTicketItemImpl(
          transaction,
          null,
          productionParamsList,
          ticketMedia,
          printMaskTemplates,
          productionData,
          permissionIn,
          dataCarrierIn);

        // A missing CreatePermissionResult is treated as an internal error, because the
        // identification and permission for the ticket item come only from there.
        if (productionData.CreatePermissionResult == null)
        {
          throw new SalesServiceManagerException(
            "TicketHandler.ProduceSingleBarcodeTicketItem(): instance of 'CreatePermissionResult' is missing!");
        }

        PermissionData newPermission = null;
        DataCarrier newDataCarrier = null;
        if (productionData.CreatePermissionResult != null)
        {
          newPermission = productionData.CreatePermissionResult.Permission;
          newDataCarrier = productionData.CreatePermissionResult.DataCarrier;
        }

        // ProduceSingleBarcodeTicketItemImpl builds CreatePermissionResult from the carrier and
        // permission passed in, so the ticket item gets dataCarrierIn's identification and
        // permissionIn.
        ticketItem.Identification = newDataCarrier.Identification;
        ticketItem.Permission = newPermission;

        // The result is OK whenever the steps return; device failures arrive as exceptions rather
        // than through this result, so Exception is never set here and its trace branch below is
        // skipped.
        productionResult.DialogResult = DialogResult.OK;

        productionResult.FeedPosition = result.FeedPosition;
        productionResult.DataCarrier = result.DataCarrier;
        productionResult.Ejected = result.Ejected;

        StringBuilder msg = new StringBuilder();
        msg.Append("TicketHandler.ProduceSingleBarcodeTicketItem() result: ");
        msg.Append("DialogResult=");
        msg.Append(productionResult.DialogResult.ToString());
        if (productionResult.Exception != null)
        {
          msg.Append(", Exception=");
          msg.Append(productionResult.Exception.GetType().ToString());
          msg.Append(productionResult.Exception.Message);
        }
        msg.Append(", TicketItem={");
        // The trace lists each identification in quotes, followed by the permission ID when it is
        // not Guid.Empty and the serial number when a permission object is set.
        if (ticketItem.Identifications.Count > 0)
        {
          msg.Append("Identifications=");
          foreach (var id in ticketItem.Identifications)
          {
            msg.Append("'");
            msg.Append(id.ToString());
            msg.Append("' ");
          }
        }
        if (ticketItem.PermissionId != Guid.Empty)
        {
          msg.Append(", PermissionID=");
          msg.Append(ticketItem.PermissionId.ToString());
        }
        if (ticketItem.Permission != null)
        {
          msg.Append(", PermissionSerialNr=");
          msg.Append(ticketItem.Permission.SerialNumber.ToString());
        }
        msg.Append("}");
        Trace.Write(msg.ToString(),
          System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
      }

      Trace.Write("TicketHandler.ProduceSingleBarcodeTicketItem() finished",
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      return productionResult;
    }


    /// <summary>
    /// Places barcodes on the print masks, resolves the masks with order and permission data, runs
    /// the device steps, and records carrier and permission in the production data.
    /// </summary>
    private TicketProcessingResult ProduceSingleBarcodeTicketItemImpl(
      TicketHandlingTransaction transaction,
      ProduceTicketSettings dummy,
      ProductionParamsBase[] itemProdParamsList,
      TicketMedia itemTicketMedia,
      Dictionary<PrintMask, object> itemPrintMaskTemplates,
      TicketProductionData itemProductionData,
      PermissionData permission,
      DataCarrier dataCarrier)
    {
      // Both permission and data carrier are required, because the print masks are resolved from
      // them and they are stored as the production result.
      if (permission == null)
      {
        throw new ArgumentNullException(nameof(permission));
      }
      if (dataCarrier == null)
      {
        throw new ArgumentNullException(nameof(dataCarrier));
      }

      TicketProcessingResult result =  new TicketProcessingResult();

      // The input data must be a TicketIssueOrder; ProduceSingleBarcodeTicketItem always builds
      // one.
      TicketIssueOrder ticketIssueOrderInputData =
        (TicketIssueOrder)itemProductionData.ProductionInputData;

      // determine barcode postions for all print mask items with place-holder 'ISSUE_ORDER_BARCODE'
      if (dataCarrier.Identification is BarcodeTicketIdentification)
      {
        // Only carriers with a barcode identification get barcode positions; when no main barcode
        // layer is found for writing, the masks are left as they are.
        BarcodeLayer barcodeLayer = DataCarrierHelper.FindMainBarcodeLayerToWrite(
          dataCarrier);
        if (barcodeLayer != null)
        {
          List<BarcodePosition> barcodePositionList = new List<BarcodePosition>();
          // Every text item in every mask that uses the ISSUE_ORDER_BARCODE placeholder gives one
          // barcode position, built from its location, size, angle, rotation center and alignment.
          foreach (var printMask in itemPrintMaskTemplates.Keys)
          {
            foreach (PrintMaskItemText printMaskItemText in
              PrintMaskHelper.CollectPrintMaskItemTextForPlaceHolder(
                printMask, PrintItemTextPlaceHolders.ISSUE_ORDER_BARCODE))
            {
              // determine barcode position
              PointF location = printMaskItemText.Location;
              SizeF size = printMaskItemText.Size;
              float angle = printMaskItemText.Angle;
              RotationMode rotationCenter = printMaskItemText.RotationCenter;
              StringAlignment alignment = printMaskItemText.Alignment;

              barcodePositionList.Add(
                BarcodePositionHelper.CreateBarcodePosition(
                  location, size, angle, rotationCenter, alignment));
            }
          }

          // The first position moves the main layer and each further position adds a layer with
          // the same symbology and data; for example three placeholders give the main layer
          // position 0 and two new write layers for positions 1 and 2.
          if (barcodePositionList.Count > 0)
          {
            // use first barcode position for first barcode
            barcodeLayer.WritePosition = barcodePositionList[0];

            // add more barcode layers with more barcode positions
            if (barcodePositionList.Count > 1)
            {
              BarcodeSymbology barcodeSymbology = barcodeLayer.BarcodeSymbology;
              byte[] data = barcodeLayer.GetData();

              for (int ii = 1; ii < barcodePositionList.Count; ii++)
              {
                dataCarrier.AddNewBarcodeLayer(
                  LayerAction.Write, barcodeSymbology, data, barcodePositionList[ii]);
              }
            }
          }
        }
      }

      // determine 'NetPrices' from related 'Contractor'
      Contractor contractor = _salesServiceManager.GetContractor(ticketIssueOrderInputData.ContractorId);

      // determine 'print mask ...' configuration arguments
      Dictionary<PrintMask, object> printMaskTemplates = ResolvePrintMaskTemplates(
        ticketIssueOrderInputData.PrintMaskUsage,
        itemPrintMaskTemplates,
        ticketIssueOrderInputData,
        permission,
        dataCarrier.Identification,
        contractor != null ? contractor.NetPrices : false,
        GetCountryCodeForPointOfSale(),
        DetermineIsRightToLeft(),
        null);

      // produce ticket - write data carrier - coding started
      TicketProcessingResult productionResult =  ProduceDataCarrier(
        itemTicketMedia,
        printMaskTemplates,
        dataCarrier,
        itemProdParamsList);

      // The contractor's NetPrices flag goes into mask resolution and counts as false when no
      // contractor is found. The result record holds the same carrier and permission objects that
      // came in, now carrying the added barcode layers.
      itemProductionData.CreatePermissionResult = new CreatePermissionResult(dataCarrier, permission);

      return productionResult;
    }


    /// <summary>
    /// Builds the ordered step list for a free space ticket: cancel and eject, optional feed, read,
    /// optional erase, optional print, then write. For example, an Unknown feed position, no erase
    /// and a print mask give four steps: ProductionParams, DataCarrierReadParams, TicketPrintParams
    /// and DataCarrierWriteParams.
    /// </summary>
    private ProductionParamsBase[] CreateFreeSpaceTicketProductionParams(
      TicketMedia ticketMedia,
      ProduceTicketSettings productionSettings,
      TicketProcessingContext processingContext,
      bool printMaskDefined = true)
    {
      List<ProductionParamsBase> productionParamsList = new List<ProductionParamsBase>();

      // step 1: cancel all current actions processed by the device
      ProductionParams productionParams = new ProductionParams();
      // The first step ejects whatever the device holds without asking for confirmation, so every
      // run starts with no ticket in the device.
      productionParams.ConfirmCancelation = false;
      productionParams.Eject = true;
      productionParamsList.Add(productionParams);

      // step 2: feed ticket
      TicketFeedParams ticketFeedParams = null;
      // A feed step is added only when a feed position is set; with Unknown, the list has no feed
      // step.
      if (productionSettings.TicketFeedPosition != TicketPosition.Unknown)
      {
        ticketFeedParams = new TicketFeedParams();
        ticketFeedParams.FeedPosition = productionSettings.TicketFeedPosition;

        productionParamsList.Add(ticketFeedParams);
      }

      // step 3: read data on ticket
      DataCarrierReadParams dataCarrierReadParams = new DataCarrierReadParams();
      dataCarrierReadParams.Technology = DataCarrierTechnology.FreeSpace;

      // Reading uses the free space technology at every read position the producer reports for the
      // media type, so existing content is read before anything is erased or written.
      dataCarrierReadParams.ReadPositions =
        _ticketProducer.DetermineAllReadPositions(ticketMedia.TicketMediaType);
      productionParamsList.Add(dataCarrierReadParams);

      // step 4: erase current content on ticket
      TicketEraseParams ticketEraseParams;
      // Erasing needs both the setting and erasable media; either one false leaves the erase step
      // out, and printing then goes onto the current surface.
      if (productionSettings.EraseBeforePrint && ticketMedia.Erasable)
      {
        ticketEraseParams = new TicketEraseParams();
        ticketEraseParams.EraseIntensity = productionSettings.EraseIntensityPercent;
        productionParamsList.Add(ticketEraseParams);
      }

      // step 5: print print mask
      if (printMaskDefined)
      {
        // Print intensity and head pressure come from the settings; the step is left out only when
        // printMaskDefined is false.
        TicketPrintParams ticketPrintParams = new TicketPrintParams();
        ticketPrintParams.PrintIntensity = productionSettings.PrintIntensityPercent;
        ticketPrintParams.PrintHeadPressure = productionSettings.PrintHeadPressure;
        productionParamsList.Add(ticketPrintParams);
      }

      // step 6: write new data to ticket
      DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();

      // The write step is always last and uses default write parameters.
      productionParamsList.Add(dataCarrierWriteParams);

      return productionParamsList.ToArray();
    }


    // minimal ticket production method which allows to produce an empty ticket (press play)
    public TicketProcessingResult ProduceFreeSpaceTicket(
      TicketMediaType ticketMediaType,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      TicketProcessingUpdateCallback updateCallback,
      TicketProcessingErrorCallback errorCallback,
      [TorvoZoXmlSerialization]
      object userData)
    {
      // create dummy ticket media
      TicketMedia freeSpaceTicketMedia = new TicketMedia(
        "free space", "free space ticket media", ticketMediaType);

      // Wraps the media type in a new free space media object and uses the media-based overload
      // for claiming, retries and release.
      return ProduceFreeSpaceTicket(freeSpaceTicketMedia, productionSettings, updateCallback, errorCallback, userData);
    }


    // minimal ticket production method which allows to produce an empty ticket (press play)
    public TicketProcessingResult ProduceFreeSpaceTicket(
      TicketMedia ticketMedia,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      TicketProcessingUpdateCallback updateCallback,
      TicketProcessingErrorCallback errorCallback,
      [TorvoZoXmlSerialization]
      object userData)
    {
      // validate arguments
      if (ticketMedia == null)
      {
        // Media, settings and a ticket producer are required before the device is claimed, so a
        // failure here never leaves the device locked.
        throw new ArgumentNullException(nameof(ticketMedia));
      }
      if (productionSettings == null)
      {
        throw new ArgumentNullException(nameof(productionSettings));
      }

      // validate state
      if (_ticketProducer == null)
      {
        throw new InvalidOperationException("TicketProducer must be defined.");
      }

      Trace.Write("TicketHandler.ProduceFreeSpaceTicket() entered", 
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      TicketProcessingResult result = new TicketProcessingResult();

      // Claim sits inside the try, so the finally calls Release even when Claim itself throws or a
      // retry ends in an exception.
      try
      {
        // claim device (lock for other threads and other sessions/processes)
        _ticketProducer.Claim();

        // Starting at -1 makes the first attempt 0; after one Retry the second transaction gets
        // RetryCount 1.
        int retryCount = -1;

        bool retry;

        do
        {
          // increment by 1 initially and with each retry
          retryCount++;

          retry = false;

          // create error result
          result.Reset();

          // Each attempt gets a new transaction that is committed or rolled back in the finally
          // below, so a retry never reuses a rolled-back transaction.
          TicketProcessingTransaction transaction = _ticketProducer.CreateTransaction();
          transaction.RetryCount = retryCount;

          try
          {
            result = ProduceFreeSpaceTicket2(ticketMedia, productionSettings,
              updateCallback, errorCallback, userData);
          }
          catch (DeviceException de)
          {
            // retrieve result from user
            DialogResult userResult = DialogResult.None;

            // The producer shows the device error to the user; any answer other than None marks
            // the exception as handled by the user, and any answer other than Retry rethrows it
            // after the result is filled in.
            userResult = _ticketProducer.DispatchError(
              de, productionSettings.ConfirmCancelation);

            // mark exception as handled by user
            bool handledByUser = (userResult != DialogResult.None);
            TicketProducer.AttachHandledByUserMarkerToException(de, handledByUser);

            // update result in any case
            result.DialogResult = userResult;
            result.Exception = de;
            // The data carrier is taken from the exception so that the finally below can discard
            // or remove the ticket that failed.
            result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(de);

            // re-throw exception unless retry has been requested by user
            if (userResult != DialogResult.Retry)
            {
              // re-throw exception
              throw;
            }
          }
          catch (Exception ex)
          {
            // update result in any case
            result.DialogResult = DialogResult.None;
            // Other exceptions are never shown to the user; they are recorded with DialogResult
            // None and rethrown, so no retry happens.
            result.Exception = ex;
            result.DataCarrier = TicketProducer.ExtractDataCarrierFromException(ex);

            // re-throw exception
            throw;
          }
          finally
          {
            // commit or rollback transaction
            if (result.Exception != null)
            {
              // A set exception decides rollback, which also covers a device error where the user
              // chose Retry.
              transaction.Rollback(result.Exception);
            }
            else
            {
              transaction.Commit();
            }

            // Only exceptions the user answered lead to a silent discard or removal, limited by
            // ManualRemoveTimeout; the ejected flag comes from that step.
            if (result.Exception != null && TicketProducer.ExtractHandledByUserFromException(result.Exception) == true)
            {
              // discard ticket or remove ticket from silo
              TicketProcessingResult discardOrRemoveTicketSilentResult =
                _ticketProducer.DiscardOrRemoveTicketSilent(
                result.DataCarrier, productionSettings.ManualRemoveTimeout);
              result.Ejected = discardOrRemoveTicketSilentResult.Ejected;
            }
          }

          Trace.Write("TicketHandler.ProduceFreeSpaceTicket() finished - Result=" + result.DialogResult.ToString(),
            System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");


          // Only a device error answered with Retry gets here with Retry; success leaves OK and
          // ends the loop.
          if (result.DialogResult == DialogResult.Retry)
          {
            retry = true;
          }
        }
        while (retry == true);
      }

      catch (Exception ex)
      {
        string errorText = "TicketHandler.ProduceFreeSpaceTicket() failed";

        // The exception is wrapped and traced; when no wrapper is returned, the original exception
        // is rethrown unchanged.
        Exception execp = SalesServiceManager.WrapAndTraceException(
          ex, SalesServiceManager.AnalyzeException(ex), errorText);
        if (execp != null)
        {
          throw execp;
        }

        throw;
      }

      finally
      {
        // release device (unlock for other threads and other sessions/processes)
        _ticketProducer.Release();
      }

      Trace.Write("TicketHandler.ProduceFreeSpaceTicket() finished", 
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      return result;
    }

    /// <summary>
    /// Runs one free space production attempt without order data: it checks the claimed device,
    /// builds the steps with no processing context and passes an empty print mask dictionary to
    /// ProduceDataCarrier2.
    /// </summary>
    private TicketProcessingResult ProduceFreeSpaceTicket2(
      TicketMedia ticketMedia,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      TicketProcessingUpdateCallback updateCallback,
      TicketProcessingErrorCallback errorCallback,
      [TorvoZoXmlSerialization]
      object userData)
    {
      TicketProcessingResult result = new TicketProcessingResult();

      // check preconditions
      _ticketProducer.CheckClaimed();
      // The caller must have claimed the device; ProduceFreeSpaceTicket does this before its retry
      // loop.
      _ticketProducer.CheckDeviceReady();

      // test print input data
      StringBuilder sb = new StringBuilder();
      sb.Append("ProductionInput: {ProductionTime=\"");
      sb.Append("\"}");
      Trace.Write("TicketHandler.ProduceFreeSpaceTicket: " + sb.ToString(),
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      // determine 'ticket production params' for 'empty print mask'
      ProductionParamsBase[] productionParamsList =
        CreateFreeSpaceTicketProductionParams(ticketMedia, productionSettings, null);

      // produce 'data carrier'
      TicketProcessingResult productionResult =  _ticketProducer.ProduceDataCarrier2(
        ticketMedia,
        new Dictionary<PrintMask, object>(),
        updateCallback,
        errorCallback,
        userData,
        productionParamsList);

      // When ProduceDataCarrier2 returns, the result is OK with its carrier and ejected flag;
      // failures come as exceptions handled by ProduceFreeSpaceTicket.
      result.DialogResult = DialogResult.OK;
      result.DataCarrier = productionResult.DataCarrier;
      result.Ejected = productionResult.Ejected;

      // Exception is never set in this method, so the trace shows only the dialog result.
      StringBuilder msg = new StringBuilder();
      msg.Append("TicketHandler.ProduceFreeSpaceTicket() finished - ");
      msg.Append("DialogResult=");
      msg.Append(result.DialogResult.ToString());
      if (result.Exception != null)
      {
        msg.Append(", Exception=");
        msg.Append(result.Exception.GetType().ToString());
        msg.Append(result.Exception.Message);
      }
      msg.Append("}");
      Trace.Write(msg.ToString(),
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      return result;
    }



    /// <summary>
    /// Same as the overload with user text, passing null as the text.
    /// </summary>
    public void ProduceOrder(Order order,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      DateTime productionTime)
    {
      ProduceOrder(order, productionSettings, productionTime, null);
    }


    /// <summary>
    /// Produces every ticket item of the order in sequence without changing feed positions; an
    /// exception from one item ends the loop, and later items are not produced.
    /// </summary>
    public void ProduceOrder(
      Order order,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      DateTime productionTime,
      string userText)
    {
      // validate arguments
      if (order == null)
      {
        throw new ArgumentNullException(nameof(order));
      }
      if (productionSettings == null)
      {
        throw new ArgumentNullException(nameof(productionSettings));
      }

      // validate state
      if (_ticketProducer == null)
      {
        throw new InvalidOperationException("TicketProducer must be defined.");
      }

      Trace.Write("TicketHandler.ProduceOrder() entered", 
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      // TotalTicketItems is walked in order, and each item gets its own clone of the settings, so
      // the caller's settings object is only read.
      foreach (TicketItemBase ticketItem in order.TotalTicketItems)
      {
        // clone settings
        ProduceTicketSettings perItemProductionSettings = (ProduceTicketSettings)productionSettings.Clone();

        ProduceTicketItem(order, ticketItem, perItemProductionSettings, productionTime, userText, null);
      }

      Trace.Write("TicketHandler.ProduceOrder() finished", 
        System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
    }

    /// <summary>
    /// Produces every ticket item with a feed position chosen by the media type of its order item,
    /// and asks the device to prepare the next card when the next item uses the same cover.
    /// </summary>
    public void ProduceOrder(
      Order order,
      Dictionary<TicketMediaType, TicketPosition> feedPositions,
      [TorvoZoXmlSerialization]
      ProduceTicketSettings productionSettings,
      DateTime productionTime,
      string userText)
    {
      // validate arguments
      if (order == null)
      {
        throw new ArgumentNullException(nameof(order));
      }
      if (feedPositions == null)
      {
        throw new ArgumentNullException(nameof(feedPositions));
      }
      if (productionSettings == null)
      {
        throw new ArgumentNullException(nameof(productionSettings));
      }

      // validate state
      if (_ticketProducer == null)
      {
        throw new InvalidOperationException("TicketProducer must be defined.");
      }

      Trace.Write("TicketHandler.ProduceOrder() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

      TicketItemCollection ticketItems = order.TotalTicketItems;
      // Index access is used because each step also looks up the position of the next item.
      for (int ii = 0; ii < ticketItems.Count; ii++)
      {
        TicketItemBase ticketItem = ticketItems[ii];

        // determine feed position
        TicketPosition feedPosition = DetermineTicketFeedPosition(feedPositions, ticketItems[ii]);

        // determine feed position of next ticket (for support in finally using 'prepare next card')
        TicketPosition nextFeedPosition = TicketPosition.Unknown;
        // The last item has no next item and keeps Unknown. The next item's lookup also throws
        // when its media type has no mapping, so such an order stops before the current item is
        // produced.
        if (ii < (ticketItems.Count - 1))
        {
          nextFeedPosition = DetermineTicketFeedPosition(feedPositions, ticketItems[ii + 1]);
        }

        // clone settings - per ticket item
        ProduceTicketSettings perItemProductionSettings = (ProduceTicketSettings)productionSettings.Clone();
        // Feed options are reset per item, so PrepareNextCard is set only by the rule below.
        perItemProductionSettings.TicketFeedPosition = feedPosition;
        perItemProductionSettings.TicketFeedOptions = TicketFeedOptions.None;

        // evaluate if 'prepare next ticket feed' entry in 'task definition' should be suppressed
        if (feedPosition == TicketPosition.TopCover
          || feedPosition == TicketPosition.MiddleCover
          || feedPosition == TicketPosition.BottomCover)
        {
          // Only cover positions get PrepareNextCard, and only when the next item feeds from the
          // same cover; for items at TopCover, TopCover, BottomCover, only the first gets it.
          if (feedPosition == nextFeedPosition)
          {
            perItemProductionSettings.TicketFeedOptions |= TicketFeedOptions.PrepareNextCard;
          }
        }

        // Each item is produced with its own adjusted settings clone.
        ProduceTicketItem(order, ticketItem, perItemProductionSettings, productionTime, userText, null);
      }

      Trace.Write("TicketHandler.ProduceOrder() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
    }


    /// <summary>
    /// Looks up the feed position for the media type of a ticket item's order item and throws when
    /// there is no usable mapping.
    /// </summary>
    private TicketPosition DetermineTicketFeedPosition(
      Dictionary<TicketMediaType, TicketPosition> feedPositions,
      TicketItemBase ticketItemBase)
    {
      TicketPosition result = TicketPosition.Unknown;

      TicketOrderItem orderItem = null;
      // A single ticket uses its own parent order item; a multi ticket uses the order item of its
      // first assigned ticket, and any other item type ends with a null order item.
      if (ticketItemBase is TicketItem)
      {
        orderItem = ((TicketItem)ticketItemBase).ParentTicketOrderItem;
      }
      else if (ticketItemBase is MultiTicketItem)
      {
        // multi ticket: all child tickets must have the same 'ticket order item' as parent container
        orderItem = ((TicketItem)((MultiTicketItem)ticketItemBase).
          AssignedTicketItems[0]).ParentTicketOrderItem;
      }

      // sanity check
      if (orderItem == null)
      {
        // This exception covers item types other than the two above, and parents that are null.
        throw new SalesServiceManagerException(
          "Could not determine the parent 'ticket order item'!");
      }

      // evaluate 'ticket feed position' for 'ticket media type' of 'ticket order item'
      TicketMediaType ticketMediaType = ticketItemBase.ParentTicketOrderItem.TicketMediaType;
      // The media type is read from ticketItemBase's own parent order item; a missing key keeps
      // Unknown.
      if (feedPositions.ContainsKey(ticketMediaType))
      {
        result = feedPositions[ticketMediaType];
      }

      // sanity check
      if (result == TicketPosition.Unknown)
      {
        // A missing key and an explicit Unknown mapping both end here, so callers always get a
        // concrete position.
        throw new SalesServiceManagerException(
          "Ticket feed position is not defined for 'ticket media type' " + ticketMediaType.ToString());
      }

      return result;
    }

    #endregion

  }
  #endregion
}
