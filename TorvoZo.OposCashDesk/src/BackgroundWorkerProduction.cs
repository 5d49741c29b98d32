/*
 * Produces the tickets of a cash desk order on a BackgroundWorker thread and then settles the
 * order once the worker ends. DoWork checks that the fiscal device is ready, then takes one of two
 * paths. One path produces the whole order in a single handler call. The other walks the order
 * items, producing each ticket item, reporting progress and saving the current order to a
 * production state file, and then assigns lockers. ProgressChanged forwards each progress record
 * to the CashDeskEngine observers. RunWorkerCompleted either reports and recovers a cancelled or
 * failed run, or commits or books the order through one of the two Finalize methods, which also
 * create the receipt. All of these share the CashDeskEngine.Instance singleton and the state file
 * path, which the completion and finalize code delete.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Wms = TorvoZo.Oss.SalesServices;
using Hw = TorvoZo.Oss.Devices;
using Sa = TorvoZo.ApplicationBase.StandardMessageBox;
using Ticketing = TorvoZo.Oss.Common.Ticketing;
using CID = TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Identifications;
using Trc = TorvoZo.Common.Trace.Trace;
using TorvoZo.Oss.Orders;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.DataCarriers.CardFlags;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Holds the settings, culture, state file path and main form that the worker handlers need. An
    /// instance is built once and its three public handlers are then attached to a
    /// BackgroundWorker's DoWork, ProgressChanged and RunWorkerCompleted events.
    /// </summary>
    internal class BackgroundWorkerProduction
    {
        //********************************************************************
        #region private fields
        //********************************************************************
        readonly CultureInfo _cultureInfo;
        /// <summary>
        /// Supplies the fiscal readiness check, the receipt header and auto print flags, and the
        /// payment value passed to the shift transaction.
        /// </summary>
        readonly OposClientSettings _clientSettings;
        /// <summary>
        /// File that receives a binary snapshot of CashDeskEngine.Instance.Order during production.
        /// It is deleted by the completion handler on failure and by both Finalize methods on
        /// success.
        /// </summary>
        readonly string _productionStateFilePath;
        /// <summary>
        /// Used for locker assignment, error dialogs, web and server busy checks, order correction,
        /// fiscal booking, receipt printing and shutdown.
        /// </summary>
        readonly OposCashDeskBaseForm _mainForm;

        #endregion

        //********************************************************************
        #region private methods
        //********************************************************************

        private void ProduceETicket(DateTime productionTime, Order order, TicketItem ticketItem, TicketHandler ticketHandler)
        {
            // Only order and ticketItem are checked here; the handler is used as given.
            if (order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            if (ticketItem == null)
            {
                throw new ArgumentNullException(nameof(ticketItem));
            }

            Trc.Write("TicketHandlingEngine.ProduceETicket() entered", TraceLevel.Verbose, "Cashdesk", "*");

            PermissionData permission = null;
            DataCarrier dataCarrierUsed = null;
            try
            {
                // The data carrier starts from an empty barcode identification whose e-ticket data
                // has no delivery type. The delivery type may be replaced later, after production
                // succeeds, based on the catalog's e-ticket type.
                BarcodeTicketIdentification identification = IdentificationHelper.CreateEmptyBarcodeTicketIdentification();
                identification.ETicketData = new ETicketData(ETicketDeliveryType.None);
                DataCarrier dataCarrier = new DataCarrier(identification);
                CommitRollbackStrategy commitRollbackStrategy;
                // CreatePermission may return a different data carrier than the one passed in, so
                // the identification is read from the result rather than from the local
                // dataCarrier.
                CreatePermissionResult createPermissionResult = ticketHandler.CreatePermission(order, ticketItem, productionTime, dataCarrier, CreatePermissionAlgorithm.Normal, out commitRollbackStrategy);
                permission = createPermissionResult.Permission;
                dataCarrierUsed = createPermissionResult.DataCarrier;
            }
            catch (Exception exc)
            {
                Trc.Write("TicketHandlingEngine.ProduceETicket() error - " + exc.Message, TraceLevel.Info, "Cashdesk", "*");
                // A bare throw keeps the original stack trace for the caller's catch.
                throw;
            }
            // These assignments run only when CreatePermission did not throw, so the ticket item
            // is left unchanged on failure.
            ticketItem.Permission = permission;
            ticketItem.Identification = dataCarrierUsed.Identification;
            Trc.Write("TicketHandlingEngine.ProduceETicket() finished", TraceLevel.Verbose, "Cashdesk", "*");
        }

        #endregion

        //********************************************************************
        #region public methods
        //********************************************************************

        public BackgroundWorkerProduction(CultureInfo cultureInfo, OposClientSettings oposClientSettings, string productionStateFilePath, OposCashDeskBaseForm mainForm)
        {
            _clientSettings = oposClientSettings;
            _cultureInfo = cultureInfo;
            _productionStateFilePath = productionStateFilePath;
            _mainForm = mainForm;
        }

        // This event handler does the production work in the background.
        public void BackgroundWorkerProduction_DoWork(object sender, DoWorkEventArgs args)
        {
            // set the background thread default CultureInfo
            Thread.CurrentThread.CurrentUICulture = _cultureInfo;

            // Trace.Assert only reports a failure and does not stop execution. A wrong sender or
            // argument type would therefore still fail later with a NullReferenceException, which
            // the BackgroundWorker passes to RunWorkerCompleted as args.Error.
            BackgroundWorker worker = sender as BackgroundWorker;
            Trace.Assert(worker != null);
            var produceOrderState = args.Argument as CashDeskEngine.ProduceOrderState;
            Trace.Assert(produceOrderState != null);

            // Taken once, so every ticket and permission produced in this run carries the same
            // production time.
            var productionTime = DateTime.Now;

            // If the fiscal device is not ready, the run is cancelled before any ticket is
            // produced and before any result fields are set.
            if (!SalesServiceManagerController.FiscalDeviceManager.IsFiscalDeviceReady(_clientSettings))
            {
                args.Cancel = true;
                return;
            }

            // An order without ticket items skips production entirely and only sends one progress
            // record with index -1 (the else branch at the end).
            if (produceOrderState.Order.TotalTicketItems.Count > 0)
            {
                TicketHandler ticketHandler;
                // A failure to prepare the fiscal order is only traced; ticket production still
                // goes ahead. The later fiscal booking in FinalizeSuccessfulOrderProduction
                // decides whether the order is cancelled fiscally.
                if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
                {
                    try
                    {
                        SalesServiceManagerController.FiscalDeviceManager.PrepareFiscalOrder(produceOrderState.Order);
                    }
                    catch (Exception ex)
                    {
                        Trc.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_DoWork: Could not prepare fiscal order" + ex.Message, TraceLevel.Error);
                    }
                }

                ticketHandler = SalesServiceManagerController.TicketHandler;
                if (ticketHandler == null)
                {
                    // An exception thrown from DoWork reaches RunWorkerCompleted as args.Error,
                    // which takes the failure branch there.
                    throw new ApplicationException("No printer defined - no production possible!");
                }
                // The single call path is taken only for same-ticket orders with no external
                // contingent product. Orders containing such products always use the per-item
                // loop, so that the locker handling after it runs.
                if (produceOrderState.Order.IssueOnSameTicket && (!produceOrderState.Order.ContainsExternalContingentSystemProduct))
                {
                    Order order = produceOrderState.Order;
                    // For the whole order, feed positions come from the media type of the first
                    // assigned ticket item of the order's ticket item bases, or Tray1 if none is
                    // found.
                    TicketPosition[] allFeedPositions = DetermineAllFeedPositions(ticketHandler, order);
                    // The shared production settings are cloned so that setting feed positions for
                    // this run does not change produceOrderState.ProductionSettings.
                    var productionSettings = (ProduceTicketSettings)produceOrderState.ProductionSettings.Clone();
                    productionSettings.TicketFeedPositions = allFeedPositions;

                    try
                    {
                        // notify the shoppingbasket about upcoming changes:
                        const bool productionStep = true;
                        const int childPosition = 0;
                        // The number of progress records comes from the assigned ticket items of
                        // the first total ticket item only. For example, with 3 assigned items,
                        // three records with child position 0 are sent before ProduceOrder and
                        // three with child position 1 after it.
                        int numberOfTicketItems = order.TotalTicketItems[0].AssignedTicketItems.Count;
                        for (int childIndex = 0; childIndex < numberOfTicketItems; childIndex++)
                        {
                            worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                                childIndex, productionStep, childPosition, order.TotalTicketItems.Count));
                        }
                    
                        // The whole order is printed in one call. A failure here cannot be tied to
                        // a single position, which is why the catch below only cancels and
                        // reports.
                        ticketHandler.ProduceOrder(produceOrderState.Order, productionSettings, productionTime, produceOrderState.TicketText);

                        const int childPosition1 = 1;
                        for (int childIndex1 = 0; childIndex1 < numberOfTicketItems; childIndex1++)
                        {
                            worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                                childIndex1, productionStep, childPosition1, order.TotalTicketItems.Count));
                        }

                        try
                        {
                            // The state file is written only after ProduceOrder returned, so it
                            // reflects an order whose tickets were all produced.
                            ApplicationBaseHelper.CreateFileWithFullControlForEverybody(_productionStateFilePath);
                            using (Stream stream = new FileStream(_productionStateFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                            {
                                // Writes CashDeskEngine.Instance.Order, not
                                // produceOrderState.Order, as the snapshot.
                                BinaryFormatting.Binary.Write(stream, CashDeskEngine.Instance.Order);
                                stream.Close();
                            }
                        }
                        catch
                        {
                            // A failed save only logs a warning; production is still treated as
                            // successful.
                            Trc.Write("Production state could not be saved!", TraceLevel.Warning, "Cashdesk", "OPOS");
                        }
                    }
                    catch (Exception ex)
                    {
                        // this is a special case, because we don't know if just one position failed or the whole order
                        // we just log and cancel it, plus we provide a meaningful error message - to avoid double booking
                        SalesServiceManagerException ssmException = ex as SalesServiceManagerException;
                        // Server errors whose message mentions ProduceTicketOrderItem are replaced
                        // by a clone carrying the localized resource text, so the user sees that
                        // message instead.
                        if (ssmException != null && ssmException.Message.Contains("ProduceTicketOrderItem"))
                        {
                            ex = (Exception)ssmException.Clone(Properties.Resources.ErrorProduceTicketOrderItemFailed);
                        }
                        Trc.Write("_BACKGROUNDWORKER ProduceTicketOrder failed", TraceLevel.Info, "Cashdesk", "OPOS");
                        Trc.Write("_BACKGROUNDWORKER Exception " + ex.Message, TraceLevel.Info, "Cashdesk", "OPOS");
                        // Silent activity logs the error without a dialog; the completion handler
                        // shows the message later. In this branch ProductionFinalResultException
                        // is not set, so the completion handler sees only the description.
                        CashDeskError.Err(CashDeskError.Error.ProduceTicketOrderItemFailed, CashDeskError.Activity.Silent, ex);
                        produceOrderState.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.Exception;
                        produceOrderState.ProductionFinalResultDescription = ex.Message;
                        // Appends each inner message on its own line. An exception "A" wrapping
                        // "B" wrapping "C" gives the description "A", newline, "B", newline, "C".
                        while (ex.InnerException != null)
                        {
                            produceOrderState.ProductionFinalResultDescription += Environment.NewLine;
                            produceOrderState.ProductionFinalResultDescription += ex.InnerException.Message;
                            ex = ex.InnerException;
                        }
                        // Setting Cancel makes RunWorkerCompleted report args.Cancelled and take
                        // its failure branch.
                        args.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Per-item path: each order item container is produced in list order. The loop
                    // index is reported as the basket position in every progress record.
                    for (var i = 0; i < produceOrderState.OrderItemContainerList.Count; i++)
                    {
                        // Cancellation is checked before each order item, so items not yet started
                        // are left unproduced.
                        if (worker.CancellationPending)
                        {
                            Trc.Write("_BACKGROUNDWORKER worker.CancellationPending is true area_1", TraceLevel.Info, "Cashdesk", "OPOS");
                            args.Cancel = true;
                            return;
                        }

                        // Items with no ticket items, such as reservations or merchandise, go to
                        // the else branch and only get a progress record.
                        OrderItem orderItem = produceOrderState.OrderItemContainerList[i].OrderItem;
                        // AP - fixed Exception if product is not of value (reservation)
                        if (orderItem.TotalTicketItems.Count > 0)
                        {
                            // this order is fictitious until AssignedTicketItems are <> 0
                            int childPositionCount = 0;

                            // For reservation orders this drops ticket item bases that already
                            // hold a reserved permission, so they are not printed again.
                            List<TicketItemBase> ticketItemsToProduce = DetermineItemsToProduce(produceOrderState.Order, orderItem);

                            // Pending orders have their state saved before their tickets are
                            // produced, in addition to the save after each produced ticket.
                            if (produceOrderState.Order.IsPendingOrder==true)
                            {
                                try
                                {
                                    ApplicationBaseHelper.CreateFileWithFullControlForEverybody(_productionStateFilePath);
                                    using (Stream stream = new FileStream(_productionStateFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                                    {
                                        BinaryFormatting.Binary.Write(stream, CashDeskEngine.Instance.Order);
                                        stream.Close();
                                    }
                                }
                                catch
                                {
                                    Trc.Write("Production state could not be saved!", TraceLevel.Warning, "Cashdesk", "OPOS");
                                }
                            }
                            

                            // childPositionCount counts the ticket items of this order item that
                            // were produced successfully. It drives both the progress records and
                            // the choice of feed option.
                            foreach (var ticketItemBase in ticketItemsToProduce)
                            {
                                TicketHandler productionTicketHandler;
                                ProduceTicketSettings productionSettings;
                                TicketProcessingContext produceTicketContext;
                                TicketOrderItem ticketOrderItem = ticketItemBase.ParentTicketOrderItem;
                                // Items with an external contingent system product are not printed
                                // here. Their lockers are handled after the loop.
                                if (ticketOrderItem.HasExternalContingentSystemProduct)
                                {
                                    // nothing to do
                                    continue;
                                }

                                // production

                                if (worker.CancellationPending)
                                {
                                    // we already had business with this order item, we want to notify the cashdesk to resume with the other
                                    Trc.Write("_BACKGROUNDWORKER worker.CancellationPending is true area_2", TraceLevel.Info, "Cashdesk", "OPOS");
                                    args.Cancel = true;
                                    produceOrderState.StepInfo = CashDeskEngine.ProduceOrderState.Step.CANCEL;
                                    return;
                                }

                                try
                                {
                                    // notify the shoppingbasket about upcoming changes:
                                    worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                                        i, true, childPositionCount, ticketItemsToProduce.Count));
                                    List<Structure> flexspaceStructureReusableValues = null;
                                    // Only ticket products carry reusable flexspace structure
                                    // values; other product types leave the list null.
                                    if (ticketOrderItem.Product is TicketProduct ticketProduct)
                                    {
                                        flexspaceStructureReusableValues = ticketProduct.FlexspaceStructureReusable;
                                    }

                                    // Feed positions for one order item are either Tray1 when
                                    // manual feed is forced, or every tray holding the item's
                                    // media type. The handler then rearranges their order.
                                    TicketPosition[] allFeedPositions = DetermineAllFeedPositions(ticketHandler, ticketOrderItem);
                                    allFeedPositions = ticketHandler.RearrangeFeedPositions(allFeedPositions);
                                    // Settings are cloned fresh for every ticket item, so feed
                                    // options set for one item never carry over to the next.
                                    productionSettings = (ProduceTicketSettings)produceOrderState.ProductionSettings.Clone();
                                    productionSettings.TicketFeedPositions = allFeedPositions;
                                    productionSettings.TicketFeedOptions = TicketFeedOptions.None;

                                    // WaitPrintFinished is set only with a single tray and more
                                    // items still to come. With 3 items on one tray, items at
                                    // counts 0 and 1 wait (1<3, 2<3) and the last at count 2 does
                                    // not (3<3 is false).
                                    if (allFeedPositions.Length == 1 && childPositionCount + 1 < ticketItemsToProduce.Count)
                                    {
                                        productionSettings.TicketFeedOptions = TicketFeedOptions.WaitPrintFinished;
                                    }

                                    // When reusable structure values are present, the structure
                                    // check replaces the thermal type check for this ticket.
                                    if (flexspaceStructureReusableValues != null)
                                    {
                                        productionSettings.CheckFlexspaceThermalTypeReusable = false;
                                        productionSettings.CheckFlexspaceStructureReusable = true;
                                        productionSettings.FlexspaceStructureReusableValues = flexspaceStructureReusableValues;
                                    }

                                    // The processing context is built per ticket order item and
                                    // marked as a ticket production activity before being passed
                                    // to ProduceTicketItem.
                                    produceTicketContext = SalesServiceManagerController.CreateTicketProcessingContext(ticketOrderItem);
                                    produceTicketContext.Activity = TicketProcessingActivity.ProduceTicket;
                                    productionTicketHandler = ticketHandler;

                                    // The result defaults to OK with the last tray position. The
                                    // e-ticket path leaves it that way unless ProduceETicket
                                    // throws, so the tray position stays the same for e-tickets.
                                    TicketProcessingResult result = new TicketProcessingResult();
                                    result.DialogResult = DialogResult.OK;
                                    result.FeedPosition = ticketHandler.LastDeviceTrayPosition;

                                    // E-tickets are produced one assigned ticket item at a time
                                    // with no printing. The first failure records its exception,
                                    // marks the result as No and skips the remaining items, which
                                    // leads to the TicketProductionFailed branch below.
                                    if (ticketOrderItem.ETicket)
                                    {
                                        foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                                        {
                                            try
                                            {
                                                ProduceETicket(productionTime, produceOrderState.Order, ticketItem, productionTicketHandler);
                                            }
                                            catch (Exception exc)
                                            {
                                                result.Exception = exc;
                                                result.DialogResult = DialogResult.No;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The worker thread blocks until the task finishes.
                                        // GetAwaiter().GetResult() rethrows a task failure as the
                                        // original exception rather than an AggregateException, so
                                        // it reaches the catch of this item.
                                        result = TaskHelper.RunSTATask(() =>
                                        {
                                            return productionTicketHandler.ProduceTicketItem(
                                                produceOrderState.Order,
                                                ticketItemBase,
                                                productionSettings,
                                                productionTime,
                                                produceOrderState.TicketText,
                                                produceTicketContext
                                                );
                                        }).GetAwaiter().GetResult();
                                    }
                                    //Normal processing requires DialogResult.OK
                                    if (result.DialogResult == DialogResult.OK)
                                    {
                                        //Due to we have Contractorpaymentmethods on ProductNodes we can check
                                        //if the payment method is MobileFlow
                                        if (ticketOrderItem.ETicket)
                                        {
                                            foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
                                            {
                                                
                                                // The lookup uses the same product, consumer and
                                                // price category for every assigned item of this
                                                // order item. Types other than MobileFlow and
                                                // NetPayment keep the e-ticket data set during
                                                // production.
                                                var paymentmethodID = CashDeskEngine.Instance.CatalogDictionary.GetETicketType(SalesServiceManagerController.SalesServiceManager, ticketOrderItem.ProductId, ticketOrderItem.ConsumerCategoryId, ticketOrderItem.PriceCategoryId);
                                                if (paymentmethodID == CatalogDictionary.ETicketType.MobileFlow)
                                                {
                                                    ticketItem.Identification.ETicketData = new ETicketData
                                                    {
                                                        DeliveryType = ETicketDeliveryType.None,
                                                        RecipientEmail = null,
                                                    };
                                                }
                                                else if (paymentmethodID == CatalogDictionary.ETicketType.NetPayment)
                                                {
                                                    // NetPayment tickets are switched to email delivery
                                                    // to the assigned contact's address, so each such
                                                    // ticket item needs a contact.
                                                    ticketItem.Identification.ETicketData = new ETicketData
                                                    {
                                                        DeliveryType = ETicketDeliveryType.Email,
                                                        RecipientEmail = ticketItem.Contact.Email
                                                    };
                                                }
                                            }
                                        }
                                        // save the position of the latest printed ticket for positions like trayC
                                        ticketHandler.LastDeviceTrayPosition = result.FeedPosition;
                                        {
                                            // The pre-increment makes the reported position the
                                            // number of items produced so far, for example 1 after
                                            // the first success. The total sent here is
                                            // orderItem.TotalTicketItems.Count rather than the
                                            // count of items to produce.
                                            const bool productionStep = true;
                                            // notify the shoppingbasket about upcoming changes:
                                            worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                                                i, productionStep, ++childPositionCount, orderItem.TotalTicketItems.Count));
                                            // The order snapshot is rewritten after every
                                            // successfully produced ticket item. A write failure
                                            // only logs a warning.
                                            try
                                            {
                                                ApplicationBaseHelper.CreateFileWithFullControlForEverybody(_productionStateFilePath);
                                                using (Stream stream = new FileStream(_productionStateFilePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None))
                                                {
                                                    BinaryFormatting.Binary.Write(stream, CashDeskEngine.Instance.Order);
                                                    stream.Close();
                                                }
                                            }
                                            catch
                                            {
                                                Trc.Write("Production state could not be saved!", TraceLevel.Warning, "Cashdesk", "OPOS");
                                            }
                                        }
                                    }
                                    else if (result.DialogResult == DialogResult.Cancel || result.DialogResult == DialogResult.Abort)
                                    {
                                        // A user stop ends the whole run, leaving the remaining
                                        // items and order items unproduced.
                                        Trc.Write("_BACKGROUNDWORKER ProduceTicketOrderItem canceled by user!", TraceLevel.Info, "Cashdesk", "OPOS");
                                        produceOrderState.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser;
                                        args.Cancel = true;
                                        return;
                                    }
                                    else
                                    {
                                        Trc.Write("_BACKGROUNDWORKER ProduceTicketOrderItem failed!", TraceLevel.Info, "Cashdesk", "OPOS");
                                        produceOrderState.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.TicketProductionFailed;
                                        if (result.Exception != null)
                                        {
                                            produceOrderState.ProductionFinalResultDescription = result.Exception.Message;
                                        }
                                        else
                                        {
                                            // Without an exception, the description names the
                                            // dialog result, for example "DialogResult No".
                                            produceOrderState.ProductionFinalResultDescription = "DialogResult " + result.DialogResult.ToString();
                                        }
                                        args.Cancel = true;
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // this is a special case, because we don't know if just one position failed or the whole order
                                    // we just log and cancel it, plus we provide a meaningful error message - to avoid double booking
                                    SalesServiceManagerException ssmException = ex as SalesServiceManagerException;
                                    if (ssmException != null && ssmException.Message.Contains("ProduceTicketOrderItem"))
                                    {
                                        ex = (Exception)ssmException.Clone(Properties.Resources.ErrorProduceTicketOrderItemFailed);
                                    }
                                    Trc.Write("_BACKGROUNDWORKER ProduceTicketOrderItem failed", TraceLevel.Info, "Cashdesk", "OPOS");
                                    Trc.Write("_BACKGROUNDWORKER Exception " + ex.Message, TraceLevel.Info, "Cashdesk", "OPOS");
                                    CashDeskError.Err(CashDeskError.Error.ProduceTicketOrderItemFailed, CashDeskError.Activity.Silent, ex);
                                    produceOrderState.ProductionFinalResultX = CashDeskEngine.ProduceOrderState.ProductionFinalResult.Exception;
                                    produceOrderState.ProductionFinalResultException = ex;
                                    produceOrderState.ProductionFinalResultDescription = ex.Message;
                                    while (ex.InnerException != null)
                                    {
                                        produceOrderState.ProductionFinalResultDescription += Environment.NewLine;
                                        produceOrderState.ProductionFinalResultDescription += ex.InnerException.Message;
                                        ex = ex.InnerException;
                                    }
                                    args.Cancel = true;
                                    return;
                                }
                            }
                        }
                        else // merchandise ... 
                        {
                            // notify the shoppingbasket about upcoming changes:
                            const bool productionStep = false;
                            // Merchandise is reported with productionStep false and zero
                            // positions, so the basket can mark the item without a ticket count.
                            worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                                i, productionStep, 0, 0));
                        }
                    }

                    #region Locker Auto Assignment

                    // Locker handling: external contingent (locker) ticket items are matched with
                    // ticket items that carry a data carrier descriptor identification. If the
                    // counts line up, the user is offered to copy those identifications across
                    // instead of assigning each locker separately.
                    bool autoAssignmentWasDone = false;

                    var hasSeveralLockerProducts = false;
                    var orderTicketItems = produceOrderState.Order.TotalTicketItems;
                    var allManuallyAssignedLockerProducts = new List<TicketItem>();
                    var allAssignedLockerTicketItems = new List<TicketItem>();
                    // Guid.Empty marks that no locker product has been seen yet; the first one
                    // found becomes the reference product.
                    var lockerProcProductId = Guid.Empty;
                    foreach (var tItemBase in orderTicketItems)
                    {
                        foreach (TicketItem tItem in tItemBase.AssignedTicketItems)
                        {
                            TicketOrderItem oItem = tItem.ParentTicketOrderItem;
                            if (oItem.HasExternalContingentSystemProduct)
                            {
                                if (lockerProcProductId == Guid.Empty)
                                {
                                    lockerProcProductId = oItem.Product.Id;
                                }
                                else if (lockerProcProductId != oItem.ProductId)
                                {
                                    // unsupported order with several procproducts
                                    hasSeveralLockerProducts = true;
                                    // Stops scanning this base's assigned items. The flag is what
                                    // later rules out auto assignment.
                                    break;
                                }
                                allAssignedLockerTicketItems.Add(tItem);
                                // Locker items are collected and skipped here, so only non-locker
                                // items are tested for a descriptor identification below.
                                continue;
                            }
                            
                            if (tItem.Identification is CID::DataCarrierDescriptor)
                            {
                                allManuallyAssignedLockerProducts.Add(tItem);
                            }
                        }
                    }

                    // Auto assignment is offered only for a single locker product with at least
                    // one locker item, and with exactly as many manually identified items as
                    // locker items. For example, 2 locker items and 2 descriptor items qualify; 2
                    // and 1 do not.
                    if (!hasSeveralLockerProducts && 
                        allAssignedLockerTicketItems.Count > 0 && 
                        allAssignedLockerTicketItems.Count == allManuallyAssignedLockerProducts.Count)
                    {
                        var askResult = Sa.Show(
                            Properties.Resources.LockerAutoAssignment_Message,
                            Properties.Resources.OposCashDesk,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            Properties.Resources.LockerAutoAssignment_Header
                            );
                        if (askResult == DialogResult.Yes)
                        {
                            // Items are paired by index in collection order: every identification
                            // of the i-th manually identified item is added to the i-th locker
                            // item. The count check above keeps both lists the same length.
                            for (int i=0; i < allManuallyAssignedLockerProducts.Count; i++)
                            {
                                foreach (var identification in allManuallyAssignedLockerProducts[i].Identifications)
                                {
                                    allAssignedLockerTicketItems[i].Identifications.Add(identification);
                                }
                            }
                            autoAssignmentWasDone = true;
                        }
                    }

                    // Without auto assignment, every locker ticket order item goes through the
                    // main form's assignment, order item by order item, with a cancellation check
                    // before each one.
                    if (!autoAssignmentWasDone) 
                    {
                        for (var i = 0; i < produceOrderState.OrderItemContainerList.Count; i++)
                        {
                            if (worker.CancellationPending)
                            {
                                Trc.Write("_BACKGROUNDWORKER worker.CancellationPending is true area_1", TraceLevel.Info, "Cashdesk", "OPOS");
                                args.Cancel = true;
                                return;
                            }

                            OrderItem orderItem = produceOrderState.OrderItemContainerList[i].OrderItem;
                            if (orderItem.TotalTicketItems.Count > 0)
                            {
                                foreach (TicketOrderItem tItem in OrderItem.GetLockerTicketOrderItems(orderItem))
                                {
                                    // A failed assignment releases that locker reservation and
                                    // cancels the run. Lockers assigned earlier in this loop are
                                    // not released here.
                                    if (!_mainForm.DoLockerAssigment(produceOrderState.Order, tItem, SalesServiceManagerController.SalesServiceManager))
                                    {
                                        try
                                        {
                                            LockerManager.UnreserveLockerItem(tItem, SalesServiceManagerController.SalesServiceManager);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed release is only logged; the run is
                                            // cancelled either way.
                                            Trc.Write("Unserve locker item was not possible: " + ex.Message, TraceLevel.Warning, "Cashdesk", "OPOS");
                                        }
                                        args.Cancel = true;
                                        return; 
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            else
            {
                {
                    // Index -1 with no production step tells observers that the order had no
                    // ticket items at all.
                    const bool productionStep = false;
                    // notify the shoppingbasket about upcoming changes:
                    worker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(
                        -1, productionStep, 0, 0));
                }
            }
            Trc.Write("_BACKGROUNDWORKER CashDeskEngine.ProduceOrderState.Step.ALLDONE", TraceLevel.Info, "Cashdesk", "OPOS");
            // ALLDONE is reached only when no branch returned early.
            produceOrderState.StepInfo = CashDeskEngine.ProduceOrderState.Step.ALLDONE;
        }

        /// <summary>
        /// Returns the order item's ticket item bases to print, in their original order. Bases are
        /// skipped only for orders created as reservations, and only when at least one assigned
        /// ticket item already has the Reserved permission status.
        /// </summary>
        private static List<TicketItemBase> DetermineItemsToProduce(Order order, OrderItem orderItem)
        {
            var result = new List<TicketItemBase>();
            // if Order IsCreatedAsReservation=true, then AssignPositionOptions=AssignPositionOptions.DestroyOrderContext | AssignPositionOptions.DestroyProductPriceDetermination
            // and we assign allready a AddPermissionResult.Status=PermissionStatus.Reserved...
            // -> we have to check, if we should print...
            // also TicketItemBase doesn't have OrderItem, so we have to connect from .AssignedTicketItems to the OrderItem
            foreach (var ticketItemBase in orderItem.TotalTicketItems)
            {
                // check if we have at least one AddPermissionResult-Status which is Reserved with the same
                if (order.IsCreatedAsReservation)
                {
                    bool isThereAnyPermissionReserved = false;
                    // The loop does not stop at the first match, so every assigned item is
                    // checked. The cast assumes each assigned item is a TicketItem; any other type
                    // throws InvalidCastException.
                    foreach (TicketItemBase ticketItemBaseFromAssigned in ticketItemBase.AssignedTicketItems)
                    {
                        if (((TicketItem)ticketItemBaseFromAssigned).PermissionStatus == PermissionStatus.Reserved)
                        {
                            isThereAnyPermissionReserved = true;
                        }
                    }
                    if (isThereAnyPermissionReserved)
                        continue;
                }
                result.Add(ticketItemBase);
            }
            return result;
        }

        /// <summary>
        /// Feed positions for one ticket order item: a forced manual feed gives only Tray1,
        /// otherwise the trays configured for its media type are used. The result is never empty,
        /// because the helper falls back to Tray1.
        /// </summary>
        private static TicketPosition[] DetermineAllFeedPositions(TicketHandler ticketHandler, TicketOrderItem ticketOrderItem)
        {
            if (ticketHandler == null)
            {
                throw new ArgumentNullException(nameof(ticketHandler));
            }

            if (ticketOrderItem == null)
            {
                throw new ArgumentNullException(nameof(ticketOrderItem));
            }

            List<TicketPosition> allFeedPositions = new List<TicketPosition>();
            if (ticketOrderItem.ForceManualFeed)
            {
                allFeedPositions.Add(TicketPosition.Tray1);
            }
            else
            {
                allFeedPositions = DetermineAllFeedPositions2(ticketHandler, ticketOrderItem.TicketMediaType);
            }
            return allFeedPositions.ToArray();
        }

        /// <summary>
        /// Collects, in configuration order, every tray of the coding device whose configured media
        /// matches the requested type. Trays without media are ignored. For example, two trays
        /// holding the requested type give both, and none gives the single fallback Tray1.
        /// </summary>
        private static List<TicketPosition> DetermineAllFeedPositions2(TicketHandler ticketHandler, Ticketing::TicketMediaType requestedTicketMediaType)
        {
            List<TicketPosition> allFeedPositions = new List<TicketPosition>();
            foreach (TrayConfig trayConfig in ticketHandler.CodingDevice.Configuration.TrayConfigs)
            {
                if (trayConfig.TicketMedia != null && trayConfig.TicketMedia.TicketMediaType == requestedTicketMediaType)
                {
                    allFeedPositions.Add(trayConfig.Tray);
                }
            }
            if (allFeedPositions.Count == 0)
            {
                // This might be the technical tray, so we assume that usually tray a is used (if exists...)
                allFeedPositions.Add(TicketPosition.Tray1);
            }
            return allFeedPositions;
        }

        /// <summary>
        /// Feed positions for a whole order, taken from one ticket item per base. Throws when the
        /// order has no ticket items, or when an assigned ticket item has no parent ticket order
        /// item.
        /// </summary>
        private static TicketPosition[] DetermineAllFeedPositions(TicketHandler ticketHandler, Order order)
        {
            if (order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            if (ticketHandler == null)
            {
                throw new ArgumentNullException(nameof(ticketHandler));
            }

            // Collect all feed positions for one positions with all childpositions
            if (order.TotalTicketItems.Count == 0)
            {
                throw new InvalidOperationException("Ticket feed position could not be determined.");
            }
            List<TicketPosition> allFeedPositions = new List<TicketPosition>();
            
            // OK, we collect / search all TicketOrderItems
            foreach (TicketItemBase ticketItemBase in order.TotalTicketItems)
            {
                // and for every TicketOrderItem, search the childobjects, which are often duplicated childobjects...
                foreach (TicketItemBase ticketItemBase2 in ticketItemBase.AssignedTicketItems)
                {
                    // The cast assumes every assigned item is a TicketItem, as in
                    // DetermineItemsToProduce.
                    TicketOrderItem ticketOrderItem = ((TicketItem)ticketItemBase2).ParentTicketOrderItem;
                    if (ticketOrderItem == null)
                    {
                        throw new InvalidOperationException("No ticket order item found!");
                    }
                    // The break leaves only the inner loop. Each base with assigned items
                    // therefore replaces the list, so the result comes from the last such base in
                    // the order.
                    allFeedPositions = DetermineAllFeedPositions2(ticketHandler, ticketOrderItem.TicketMediaType);
                    // ok, we need just one yet... because we check only one ticket item
                    break;
                }
            }
            // Reached empty only when no base had any assigned ticket item.
            if (allFeedPositions.Count == 0)
            {
                allFeedPositions.Add(TicketPosition.Tray1);
            }
            return allFeedPositions.ToArray();
        }

        // This event handler updates the notification area
        public void BackgroundWorkerProduction_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Trc.Write("_BACKGROUNDWORKER ProgressChanged", TraceLevel.Info, "Cashdesk", "OPOS");
            // A direct cast: any user state other than a TicketItemProduced record throws here,
            // and the assert only covers a null state.
            var state = (CashDeskEngine.ProduceOrderState.TicketItemProduced)e.UserState;
            Trace.Assert(state != null);
            // notify the shoppingbasket about upcoming changes: (navigate in the ShoppingbasketList by parameter state.OrderItemPosition)
            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketUpdate, state);
        }

        // This event handler deals with the results of the background operation.
        public void BackgroundWorkerProduction_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            bool isOrderCompleteProcessed = false;
            // An exception thrown from DoWork arrives as args.Error with Cancelled false, so both
            // cases are checked.
            if (args.Cancelled == true || args.Error != null)
            {
                Trc.Write("_BACKGROUNDWORKER RunWorkerCompleted e.Cancelled is true", TraceLevel.Info, "Cashdesk", "OPOS");
                if (args.Error != null)
                {
                    // Thrown errors are copied into the shared production state, so the error
                    // display below treats them like recorded exceptions.
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException = args.Error;
                    CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription = args.Error.Message;
                }
                // The previous step is read before it is overwritten with CANCEL, so isCancel is
                // true only when DoWork itself marked the cancellation.
                bool isCancel = CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.CANCEL;
                CashDeskEngine.Instance.ProduceOrderStateX.StepInfo = CashDeskEngine.ProduceOrderState.Step.CANCEL;
                // A web exception ends handling at once, skipping the correction, error dialogs,
                // state file deletion and all notifications.
                if (_mainForm.CheckWebException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException))
                    return;

                // Only non-reservation orders are offered correction. A successful correction
                // returns immediately, so the state file is not deleted there and ProductionDone
                // is not sent.
                if (!CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                {
                    try
                    {
                        Trc.Write("BackgroundWorkerProduction_RunWorkerCompleted: Production cancelled, try to correct and book order!", TraceLevel.Error);
                        if (_mainForm.TryCorrectAndBookIncompleteOrder(CashDeskEngine.Instance.Order))
                        {
                            isOrderCompleteProcessed = true;
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        Trc.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_RunWorkerCompleted: Couldn't correct order", TraceLevel.Warning);
                        // If correction throws, pending permissions of the order are blocked as
                        // the fallback, and the normal error display continues.
                        SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(CashDeskEngine.Instance.Order);
                    }
                }

                var developmentTextList = new List<string>();
                // The error shown depends on the result recorded in DoWork. A result that matches
                // none of the named values falls to the ProductionIncomplete message.
                if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.Exception)
                {
                    var tpException = CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException as TicketProductionException;
                    if (tpException != null)
                    {
                        // A false return from HandleProductionException ends handling here, again
                        // without deleting the state file or notifying anyone.
                        if (!_mainForm.HandleProductionException(developmentTextList, tpException))
                            return;
                    }
                    else
                    {
                        if (isCancel)
                        {
                            _mainForm.ShowProductionError(CashDeskError.Error.ProductionCanceledByUser, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, developmentTextList);
                            TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);   
                        }
                        else
                        {
                            bool showProductionFatalMessageAlso = true;
                            if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException != null)
                            {
                                Exception finalEx = CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException;
                                // Only the innermost exception is examined. A printer that is not
                                // connected suppresses the fatal error dialog, while the rest of
                                // the failure handling still runs.
                                while (finalEx.InnerException != null)
                                    finalEx = finalEx.InnerException;
                                DeviceException deviceEx = finalEx as DeviceException;
                                if (deviceEx != null)
                                {
                                    // Printer is not connected
                                    if (deviceEx.Error == DeviceErrorCode.ClientPortNotConnected || 
                                        deviceEx.Error == DeviceErrorCode.NotConnected)
                                    {
                                        showProductionFatalMessageAlso = false;
                                    }
                                }
                            }

                            if (showProductionFatalMessageAlso)
                            {
                                _mainForm.ShowProductionError(CashDeskError.Error.ProductionFatalError, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, developmentTextList);
                                TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                            }
                        }
                    }
                }
                else if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.TicketProductionFailed)
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionError, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, developmentTextList);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser)
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionCanceledByUser, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, developmentTextList);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.ProductionTerminatedBeforeStart)
                {
                    Trc.Write("BackgroundWorkerProduction_RunWorkerCompleted Production terminated before start!", TraceLevel.Error);
                    // This case notifies ProductionDone itself. The final notification at the end
                    // of the method is skipped for it, so observers receive it only once.
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionDone);
                }
                else
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionIncomplete, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, developmentTextList);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                
                try
                {
                    // Deletion failures are only traced, so a stale state file may remain.
                    File.Delete(_productionStateFilePath);
                }
                catch
                {
                    Trc.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_RunWorkerCompleted: Couldn't delete production state file '" + _productionStateFilePath + "'", TraceLevel.Error);
                }
                
                if (!isOrderCompleteProcessed)
                {
                    // The controller receives a new Order built from the current one together with
                    // the error status. Setting the flag prevents the success notification below.
                    CashDeskEngine.Instance.Controller.ProductionCompleted(new Order(CashDeskEngine.Instance.Order), CashDeskControllerEventArgs.Status.ProductionError);
                    isOrderCompleteProcessed = true;
                }
            }
            else
            {
                Trace.Assert(CashDeskEngine.Instance.Order != null);
                // Finalize the order bookings
                bool finalizeResult = false;
                if (CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                {
                    // Reservations are committed and regular orders are booked. Either method
                    // returns false only after a web error or a server busy shutdown.
                    finalizeResult = FinalizeSuccessfulReservationProduction();
                }
                else
                {
                    finalizeResult = FinalizeSuccessfulOrderProduction();
                }
                // if false then the server is refusing contact and so everything is off: return!
                if (!finalizeResult)
                {
                    // Returning here skips the controller notification and ProductionDone, because
                    // the main form is already handling the exit or web error.
                    return;
                }
            }

            if (!isOrderCompleteProcessed)
            {
                try
                {
                    // A failure while building the order copy or notifying the controller is only
                    // traced, and ProductionDone is still sent.
                    CashDeskEngine.Instance.Controller.ProductionCompleted(new Order(CashDeskEngine.Instance.Order), CashDeskControllerEventArgs.Status.ProductionDone);
                }
                catch (Exception exception)
                {
                    Trc.WriteException("ProductionCompleted / order clone failed!", exception, "Cashdesk", "OPOS");
                }
                isOrderCompleteProcessed = true;
            }

            // Sent after both failure and success, except for runs terminated before start, which
            // were notified above.
            if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX != CashDeskEngine.ProduceOrderState.ProductionFinalResult.ProductionTerminatedBeforeStart)
            {
                // Notify cashdeskform that we should continue with the process stack
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionDone);
            }
        }

        /// <summary>
        /// Writes the exception with its details to the trace only when one was recorded. A null is
        /// ignored, which happens when a failure had only a description.
        /// </summary>
        private void TraceProductionException(Exception exception)
        {
            if (exception != null)
            {
                Trc.WriteException("Production exception occured", exception, "Cashdesk", "OPOS");
            }
        }

        //*********************************************************************

        internal bool FinalizeSuccessfulReservationProduction()
        {
            // Do the reporting call: CompleteOrderForReporting
            string serviceLogonContext;
            try
            {
                serviceLogonContext = SalesServiceManagerController.SalesServiceManager.ServiceLogonContext;
                // Pending orders skip the reporting call; every other order is completed for
                // reporting before the commit.
                if (CashDeskEngine.Instance.Order.IsPendingOrder != true)
                {
                    SalesServiceManagerController.SalesServiceManager.CompleteOrderForReporting(CashDeskEngine.Instance.Order, serviceLogonContext);
                }
                SalesServiceManagerController.SalesServiceManager.CommitReservedOrder(CashDeskEngine.Instance.Order);
                // notify the shoppingbasket about upcoming changes: (navigate in the ShoppingbasketList by parameter state.OrderItemPosition)
                // if no ticket (voucher), notify consumer category changed
                for (var i = 0; i < CashDeskEngine.Instance.OrderItemContainerList.Count; i++)
                {
                    // Only order items without ticket items get the merchandise-only notification,
                    // identified by their position in the container list.
                    if (CashDeskEngine.Instance.OrderItemContainerList[i].OrderItem.TotalTicketItems.Count == 0)
                        CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketUpdateMerchandiseOnly, new CashDeskEngine.ProduceOrderState.MerchandiseOnlyProduced(i));
                }
            }
            catch (Exception exCommitted)
            {
                // A web exception or server busy error returns false without deleting the state
                // file. The busy case also flags a quick shutdown and exits the main form.
                if (_mainForm.CheckWebException(exCommitted))
                    return false;
                if (_mainForm.HandleServerBusyError(exCommitted, null))
                {
                    // notify the mediator, that we now will terminate the main window, after return of the rollback
                    _mainForm.QuickShutdown = true;
                    _mainForm.Exit();
                    return false;
                }
                else
                {
                    CashDeskError.Err(CashDeskError.Error.CommitReservationFailed, CashDeskError.Activity.MessageBox, exCommitted);
                }
            }

            try
            {
                // Deletion failures are only traced.
                File.Delete(_productionStateFilePath);
            }
            catch
            {
                Trc.Write("OposCashDeskBaseForm.FinalizesuccessfulReservationProduction: Couldn't delete production state file '" + _productionStateFilePath + "'", TraceLevel.Error);
            }

            return true; // everything was ok
        }

        /// <summary>
        /// Books a successfully produced order. A failed fiscal booking skips all server booking,
        /// receipt creation and printing. Otherwise the order is booked, followed by shift
        /// handling, receipt creation and optional receipt printing. The state file is deleted, and
        /// the method returns false only on a web exception or a server busy shutdown.
        /// </summary>
        internal bool FinalizeSuccessfulOrderProduction()
        {
            var requestFiscalCancellation = false;
            FiscalResultData fiscalResultData = null;
            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
            {
                // A null result from the fiscal booking means it failed, and the order is then not
                // booked on the server.
                fiscalResultData = _mainForm.TryBookFiscalOrder(CashDeskEngine.Instance.Order);
                if (fiscalResultData == null)
                {
                    requestFiscalCancellation = true;
                }
            }

            if (!requestFiscalCancellation)
            {
                try
                {
                    if (CashDeskEngine.Instance.Order.IsPendingOrder == true)
                    {
                        // Pending orders are only committed. The reporting, contingent and
                        // contract steps and BookOrder apply only to orders that are not pending.
                        SalesServiceManagerController.SalesServiceManager.CommitPendingOrder(CashDeskEngine.Instance.Order);
                    }
                    else
                    {
                        string serviceLogonContext = SalesServiceManagerController.SalesServiceManager.ServiceLogonContext;
                        SalesServiceManagerController.SalesServiceManager.CompleteOrderForReporting(CashDeskEngine.Instance.Order, serviceLogonContext);

                        foreach (var oi in CashDeskEngine.Instance.Order.OrderItems)
                        {
                            try
                            {
                                // Each order item's contingent is booked separately; a failure is
                                // traced and the remaining items and the booking still go ahead.
                                ContingentManager.BookContingentItem(oi, SalesServiceManagerController.SalesServiceManager);
                            }
                            catch (Exception exc)
                            {
                                Trc.WriteException("BackgroundWorkerProduction:FinalizeSuccessfulOrderProduction: Could not book contingent", exc, "Cashdesk", "OPOS");
                            }
                        }

                        var doc = _mainForm.Doc;
                        bool setContract = false;
                        try
                        {
                            // A failing or false attempt to add the contract attribute is only
                            // traced; the order is booked regardless.
                            setContract = doc.ContractDataManager.AddSoldForContractIdAttribute(CashDeskEngine.Instance.Order);
                        }
                        catch
                        {
                            setContract = false;
                        }

                        if (!setContract)
                        {
                            Trc.Write("FinalizeSuccessfulOrderProduction: Could not set contract id!", TraceLevel.Error, "Cashdesk", "*");
                        }

                        SalesServiceManagerController.SalesServiceManager.BookOrder(CashDeskEngine.Instance.Order);
                    }

                    // A shift transaction is created only when payment and shift handling is
                    // enabled and a shift is open.
                    if (Properties.Settings.Default.UsePaymentAndShift && SalesServiceManagerController.Shift != null)
                    {
                        OposCashDeskBaseForm.CreateAndBookShiftTransaction(CashDeskEngine.Instance.Order, _clientSettings.PaymentRandom);
                    }

                    // notify the shoppingbasket about upcoming changes: (navigate in the ShoppingbasketList by parameter state.OrderItemPosition)
                    // if no ticket (voucher), notify consumer category changed
                    for (var i = 0; i < CashDeskEngine.Instance.OrderItemContainerList.Count; i++)
                    {
                        if (CashDeskEngine.Instance.OrderItemContainerList[i].OrderItem.TotalTicketItems.Count == 0)
                            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketUpdateMerchandiseOnly, new CashDeskEngine.ProduceOrderState.MerchandiseOnlyProduced(i));
                    }
                }
                catch (Exception ex)
                {
                    // The last fiscal order is undone first in every failure path, before deciding
                    // whether to exit or to show an error.
                    OposCashDeskBaseForm.UndoLastFiscalOrder();

                    if (_mainForm.CheckWebException(ex))
                        return false;

                    if (_mainForm.HandleServerBusyError(ex, null))
                    {
                        // notify the mediator, that we now will terminate the main window, after return of the rollback
                        _mainForm.QuickShutdown = true;
                        _mainForm.Exit();
                        return false;
                    }
                    else
                    {
                        if (CashDeskEngine.Instance.Order.IsPendingOrder == true)
                        {
                            CashDeskError.Err(CashDeskError.Error.CommitPendingOrderFailed, CashDeskError.Activity.MessageBox, ex);
                        }
                        else
                        {
                            CashDeskError.Err(CashDeskError.Error.BookOrderFailed, CashDeskError.Activity.MessageBox, ex);
                            // For a booking failure on an order that was not created as a
                            // reservation, pending permissions are blocked after the error
                            // message.
                            if (CashDeskEngine.Instance.Order.IsCreatedAsReservation == false)
                            {
                                SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(CashDeskEngine.Instance.Order);
                            }
                        }
                    }
                }

                // Create Receipt
                if (_clientSettings.PrintReceiptHeader)
                {
                    CashDeskEngine.Instance.CreateReceipt(
                        CashDeskEngine.Instance.Order,
                        SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig,
                        CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order),
                        fiscalResultData
                        );
                }
                else
                {
                    CashDeskEngine.Instance.CreateReceipt(
                        CashDeskEngine.Instance.Order, 
                        null,
                        CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order),
                        fiscalResultData
                        );
                }

                // Print Receipt
                if (_clientSettings.AutoReceipt)
                {
                    // Printing uses the receipt just created on CashDeskEngine.Instance and runs
                    // only when AutoReceipt is set.
                    _mainForm.PrintReceipt();
                }
            }

            try
            {
                // Reached after a failed fiscal booking too, so the state file is removed even
                // when the order was not booked.
                File.Delete(_productionStateFilePath);
            }
            catch
            {
                Trc.Write("OposCashDeskBaseForm.FinalizesuccessfulOrderProduction: Couldn't delete production state file '" + _productionStateFilePath + "'", TraceLevel.Error);
            }

            return true; // everything was ok
        }
        #endregion
    }
}
