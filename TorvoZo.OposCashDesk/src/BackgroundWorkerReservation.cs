/*
 * Runs the reservation path of order production on a BackgroundWorker. The three public handlers
 * match the DoWork, ProgressChanged and RunWorkerCompleted event signatures, and the worker is
 * started with a CashDeskEngine.ProduceOrderState as its argument. DoWork checks that the fiscal
 * device is ready, sends a single progress report and marks the state ALLDONE, or cancels the run
 * when the device is not ready. The completion handler reads the shared CashDeskEngine singleton,
 * its Order and ProduceOrderStateX, and either reports and cleans up a cancelled production or
 * finalizes the reservation by booking it, creating receipts and printing. Both paths delete the
 * production state file and tell the controller and observers the outcome, except on their early
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;

using TorvoZo.OposCashDesk.Properties;

using TorvoZo.Opos.ContingentService;

using TorvoZo.Common.Trace;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using TorvoZo.ApplicationBase.ErrorDialog2;

using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// For commentary see  BackgroundWorkerProduction.cs
    /// </summary>
    
    internal class BackgroundWorkerReservation
    {
        /// <summary>
        /// Applied as CurrentUICulture of the worker thread at the start of DoWork.
        /// </summary>
        readonly CultureInfo _cultureInfo;
        OposClientSettings _clientSettings;
        /// <summary>
        /// Deleted once a production has been reported as cancelled or finalized; a failed delete
        /// is only traced.
        /// </summary>
        string _productionStateFilePath;
        /// <summary>
        /// Supplies the error dialogs, web-exception checks, order correction, fiscal booking and
        /// receipt printing that the completion path relies on.
        /// </summary>
        OposCashDeskBaseForm _mainForm;

        /// <summary>
        /// Stores the references as given; nothing is checked for null here, so a null form or
        /// settings object only fails when a handler uses it.
        /// </summary>
        public BackgroundWorkerReservation(CultureInfo cultureInfo, OposClientSettings oposClientSettings, string productionStateFilePath, OposCashDeskBaseForm mainForm)
        {
            _clientSettings = oposClientSettings;
            _cultureInfo = cultureInfo;
            _productionStateFilePath = productionStateFilePath;
            _mainForm = mainForm;
        }


        /// Question: Can we add oder positions or tickets within this task?
        /// Answer: No, we can only produce specific ticket positions.
        public void BackgroundWorkerReservation_DoWork(object sender, DoWorkEventArgs args)
        {
            Thread.CurrentThread.CurrentUICulture = _cultureInfo;

            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            System.Diagnostics.Trace.Assert(backgroundWorker != null);

            // The worker must be started with a ProduceOrderState argument; the as-cast yields
            // null for any other type, which the assertion reports.
            CashDeskEngine.ProduceOrderState passedInState = args.Argument as CashDeskEngine.ProduceOrderState;
            System.Diagnostics.Trace.Assert(passedInState != null);

            bool isFiscalDeviceReady = SalesServiceManagerController.FiscalDeviceManager.IsFiscalDeviceReady(_clientSettings);
            // Setting Cancel makes the worker finish with Cancelled set, so RunWorkerCompleted
            // takes its error and cleanup branch instead of finalizing.
            if (!isFiscalDeviceReady)
            {
                args.Cancel = true;
                return;
            }

            // This single report raises ProgressChanged, which forwards the TicketItemProduced
            // value to the observers as a basket update; ReportProgress throws
            // InvalidOperationException unless the worker has WorkerReportsProgress enabled.
            backgroundWorker.ReportProgress(0, new CashDeskEngine.ProduceOrderState.TicketItemProduced(-1, false, 0, 0));

            Trace.Write("_BACKGROUNDWORKER CashDeskEngine.ProduceOrderState.Step.ALLDONE", TraceLevel.Info, TraceContext.Cashdesk, TraceSubContext.Opos);

            passedInState.StepInfo = CashDeskEngine.ProduceOrderState.Step.ALLDONE;
        }

        /// <summary>
        /// Runs on the thread that started the worker when that thread has a synchronization
        /// context, such as a WinForms UI thread, so observers may touch controls.
        /// </summary>
        public void BackgroundWorkerReservation_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Trace.Write("_BACKGROUNDWORKER ProgressChanged", TraceLevel.Info, TraceContext.Cashdesk, TraceSubContext.Opos);

            // A direct cast: a UserState of another type throws InvalidCastException, while null
            // passes the cast and is caught only by the assertion.
            CashDeskEngine.ProduceOrderState.TicketItemProduced ticketItemProduced = (CashDeskEngine.ProduceOrderState.TicketItemProduced)e.UserState;
            System.Diagnostics.Trace.Assert(ticketItemProduced != null);

            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketUpdate, ticketItemProduced);
        }

         /// <summary>
         /// The orderSucceeded flag makes sure the controller gets at most one ProductionCompleted
         /// call per run, whichever branch is taken.
         /// </summary>
         public void BackgroundWorkerReservation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            bool orderSucceeded = false;
           
            if (args.Cancelled)
            {
                Trace.Write("_BACKGROUNDWORKER RunWorkerCompleted e.Cancelled is true", TraceLevel.Info, TraceContext.Cashdesk, TraceSubContext.Opos);
               
                // Read before StepInfo is overwritten with CANCEL on the next line; swapping the
                // two lines would make userCanceled always true.
                bool userCanceled = CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.CANCEL;
                CashDeskEngine.Instance.ProduceOrderStateX.StepInfo = CashDeskEngine.ProduceOrderState.Step.CANCEL;
              
                // A web exception stored as the final result ends handling here, before any
                // dialog, state file delete or controller notification.
                if( _mainForm.CheckWebException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException) == true)
                {
                    return;
                }

                // Only an order not created as a reservation is corrected; a successful correction
                // returns at once, skipping this handler's state file delete and notifications.
                if (!CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                {
                    try
                    {
                        /// Production Exception occured or user klicked -> try correct order
                        Trace.Write("BackgroundWorkerProduction_RunWorkerCompleted: Production cancelled, try to correct and book order!", TraceLevel.Error);

                        if (_mainForm.TryCorrectAndBookIncompleteOrder(CashDeskEngine.Instance.Order))
                        {
                            orderSucceeded = true;
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        Trace.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_RunWorkerCompleted: Couldn't correct order", TraceLevel.Warning);
                        SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(CashDeskEngine.Instance.Order);
                    }
                }

                /// Proceed with error handling
                List<string> associatedPrintouts = new List<string>();

                MessageDlgAdvancedForm2 sendTraceFileDialog = new MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), Resources.OposCashDesk);

                // Picks the message from the final result: Exception, TicketProductionFailed and
                // CanceledByUser each have their own, ProductionTerminatedBeforeStart shows none,
                // and any other result counts as incomplete.
                if ( CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.Exception)
                {

                    TicketProductionException prodEx = CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException as TicketProductionException;

                    if (prodEx != null)
                    {
                        // When HandleProductionException returns false the handler stops, skipping
                        // the state file delete and the ProductionCompleted call.
                        if (_mainForm.HandleProductionException(associatedPrintouts, prodEx) == false)
                        {
                            return;
                        }
                    }
                    else if (userCanceled == true)
                    {
                        _mainForm.ShowProductionError(CashDeskError.Error.ProductionCanceledByUser, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, associatedPrintouts);
                        TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                    }
                    else if (userCanceled == false)
                    {
                        bool showError = true;
                        
                        if (CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException != null)
                        {
                            Exception exception = CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException;
                            // Unwraps to the innermost exception: a wrapper around a
                            // DeviceException with PICOPY_CRITICAL_ERROR or PITIMER_CRITICAL_ERROR
                            // suppresses both dialog and trace, while any other innermost type
                            // keeps showError true.
                            while (exception.InnerException != null)
                            {
                                exception = exception.InnerException;
                            }

                            DeviceException deviceException = exception as DeviceException;
                            if (deviceException != null)
                            {
                                if ((deviceException.Error == DeviceErrorCode.PICOPY_CRITICAL_ERROR) || (deviceException.Error == DeviceErrorCode.PITIMER_CRITICAL_ERROR))
                                {
                                    showError = false;
                                }
                            }
                        }

                        if (showError)
                        {
                            _mainForm.ShowProductionError(CashDeskError.Error.ProductionFatalError, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, associatedPrintouts);
                            TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                        }
                    }
                }
                else if ( CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.TicketProductionFailed)
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionError, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, associatedPrintouts);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else if ( CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX == CashDeskEngine.ProduceOrderState.ProductionFinalResult.CanceledByUser)
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionCanceledByUser, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, associatedPrintouts);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else if( CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX != CashDeskEngine.ProduceOrderState.ProductionFinalResult.ProductionTerminatedBeforeStart)
                {
                    _mainForm.ShowProductionError(CashDeskError.Error.ProductionIncomplete, CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultDescription, associatedPrintouts);
                    TraceProductionException(CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultException);
                }
                else
                {
                    // For this result the closing ProductionDone notification at the end of the
                    // handler is skipped, so observers are notified here instead; the
                    // ProductionError report below still follows.
                    Trace.Write("BackgroundWorkerProduction_RunWorkerCompleted Production terminated before start!", TraceLevel.Error);
                    CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionDone);
                }

                try
                {                    
                    // File.Delete does not throw when the file is absent; other failures, such as
                    // denied access, are only traced so the controller is still informed.
                    File.Delete(_productionStateFilePath);
                }
                catch
                {
                    Trace.Write("OposCashDeskBaseForm.BackgroundWorkerProduction_RunWorkerCompleted: Couldn't delete production state file '" + _productionStateFilePath + "'", TraceLevel.Error);
                }

                // orderSucceeded is always false here, since its only earlier assignment is
                // followed by a return; setting it true keeps the ProductionDone report below from
                // following this error report.
                if (!orderSucceeded)
                {
                    CashDeskEngine.Instance.Controller.ProductionCompleted(new Order(CashDeskEngine.Instance.Order), CashDeskControllerEventArgs.Status.ProductionError);
                    orderSucceeded = true;
                }
            }
            else
            {
                System.Diagnostics.Trace.Assert(CashDeskEngine.Instance.Order != null);

                // When finalizing fails, the method returns before the controller and the
                // observers are notified here.
                bool success = FinalizeReservationProduction();
                if (!success)
                {
                    return;
                }
            }

            // notify CashDeskController that ProductionDone to trigger next order action (i.e. printing tickets)
            if (!orderSucceeded)
            {
                // Reached on the success path only after FinalizeReservationProduction returned
                // true, which includes a failed fiscal booking where nothing was booked.
                CashDeskEngine.Instance.Controller.ProductionCompleted(new Order(CashDeskEngine.Instance.Order), CashDeskControllerEventArgs.Status.ProductionDone);
                orderSucceeded = true;
            }


            // ProductionTerminatedBeforeStart is excluded because the cancelled branch already
            // notified observers for it; every other outcome reaching this line notifies once.
            if( CashDeskEngine.Instance.ProduceOrderStateX.ProductionFinalResultX != CashDeskEngine.ProduceOrderState.ProductionFinalResult.ProductionTerminatedBeforeStart)
            {
                CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionDone);
            }
            
        }
        
        /// <summary>
        /// The final result may carry no exception, in which case nothing is traced.
        /// </summary>
        private void TraceProductionException(Exception exception)
        {
            if (exception != null)
            {
                Trace.WriteException("Production exception occured", exception, TraceContext.Cashdesk, TraceSubContext.Opos);
            }
        }


        /// <summary>
        /// Books the fiscal order, the reporting data, the reserved order and the shift payment,
        /// then creates and prints receipts. It returns false on a web exception, a shutdown or a
        /// failed booking, which it reports to the controller itself. A failed fiscal booking skips
        /// all booking and printing but still deletes the state file and returns true.
        /// </summary>
        internal bool FinalizeReservationProduction()
        {
            // Stays true unless fiscal booking returns null; it gates booking, receipts and
            // printing, but not the state file delete or the return value.
            bool result = true;

            // book fiscal order
            FiscalResultData fiscalResultData = null;
            // Without a fiscal device no fiscal booking is tried and fiscalResultData stays null
            // when passed to CreateReceipt.
            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
            {
                fiscalResultData = _mainForm.TryBookFiscalOrder(CashDeskEngine.Instance.Order);
                if (fiscalResultData == null)
                {
                    result = false;
                }
            }
            
            if (result)
            {
                // book invoicing order
                try
                {
                    string logonContextKey = SalesServiceManagerController.SalesServiceManager.ServiceLogonContext;
                    // Reporting completion is skipped only when IsPendingOrder is true.
                    if (CashDeskEngine.Instance.Order.IsPendingOrder != true)
                    {
                        SalesServiceManagerController.SalesServiceManager.CompleteOrderForReporting(CashDeskEngine.Instance.Order, logonContextKey);
                    }

                    // Exact, case-sensitive comparison: only "Mail" gives COUPON; any other value,
                    // including a different casing, gives INTERNET.
                    if (Settings.Default.ReservationDeliveryMode == "Mail")
                    {
                        CashDeskEngine.Instance.Order.DeliveryMode = DeliveryModeEnum.COUPON;
                    }
                    else
                    {
                        CashDeskEngine.Instance.Order.DeliveryMode = DeliveryModeEnum.INTERNET;
                    }

                    VintageOposDoc Doc = this._mainForm.Doc;
                    bool ok = false;

                    // A failure to set the contract id attribute, by a false result or an
                    // exception, is only traced and does not stop the reserved order from being
                    // booked.
                    try
                    {
                        ok = Doc.ContractDataManager.AddSoldForContractIdAttribute(CashDeskEngine.Instance.Order);
                    }
                    catch
                    {
                        ok = false;
                    }

                    if (!ok)
                    {
                        Trace.Write("FinalizeSuccessfulOrderProduction: Could not set contract id!", TraceLevel.Error, TraceContext.Cashdesk);
                    }

                    SalesServiceManagerController.SalesServiceManager.BookReservedOrder(CashDeskEngine.Instance.Order);

                    // A shift transaction is booked only when the setting is on and a shift
                    // exists.
                    if (Settings.Default.UsePaymentAndShift && SalesServiceManagerController.Shift != null)
                    {
                        OposCashDeskBaseForm.CreateAndBookShiftTransaction(CashDeskEngine.Instance.Order, _clientSettings.PaymentRandom);
                    }

                    // remove merchandise items when there is no ticket for them any more
                    for (int index = 0; index < CashDeskEngine.Instance.OrderItemContainerList.Count; index++)
                    {
                        if (CashDeskEngine.Instance.OrderItemContainerList[index].OrderItem.TotalTicketItems.Count == 0)
                        {
                            CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ShoppingBasketUpdateMerchandiseOnly, new CashDeskEngine.ProduceOrderState.MerchandiseOnlyProduced(index));
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Called first for any exception in the booking block, before the kind of
                    // failure is examined.
                    OposCashDeskBaseForm.UndoLastFiscalOrder();

                    // Every outcome returns false, so RunWorkerCompleted returns without a second
                    // ProductionCompleted call: a web exception returns at once, a false
                    // HandleServerBusyError result shows BookOrderFailed and reports
                    // ProductionError, and a true result exits the form with QuickShutdown set.
                    if (_mainForm.CheckWebException(exception) == true)
                    {
                        return false;
                    }
                    else if (_mainForm.HandleServerBusyError(exception, null) == false)
                    {
                        CashDeskError.Err(CashDeskError.Error.BookOrderFailed, CashDeskError.Activity.MessageBox, exception);

                        if (!CashDeskEngine.Instance.Order.IsCreatedAsReservation)
                        {
                            SalesServiceManagerController.SalesServiceManager.TryBlockPendingPermissions(CashDeskEngine.Instance.Order);
                        }

                        // Nothing is booked, so no receipt is made: the controller hears of an
                        // error and the desk is unlocked, as after a failed production.
                        CashDeskEngine.Instance.Controller.ProductionCompleted(new Order(CashDeskEngine.Instance.Order), CashDeskControllerEventArgs.Status.ProductionError);
                        CashDeskEngine.Instance.NotifyObservers(CashDeskContext.ProductionDone);
                        return false;
                    }
                    else
                    {
                        _mainForm.QuickShutdown = true;
                        _mainForm.Exit();
                        return false;
                    }
                    
                }

                // create receipt
                if (_clientSettings.PrintReceiptHeader)
                {
                    TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration config = SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig;
                    CashDeskEngine.Instance.CreateReceipt(CashDeskEngine.Instance.Order, config, CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order), fiscalResultData);
                }
                else
                {
                    CashDeskEngine.Instance.CreateReceipt(CashDeskEngine.Instance.Order, null, CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order), fiscalResultData);
                }

                // print (receipt manually or automatically according to configuration)
                if (_clientSettings.AutoReceipt)
                {
                    _mainForm.PrintReceipt();
                }

                _mainForm.PrintPickupReceipt();
            }

            // Reached after a full finalization and after a failed fiscal booking alike; a failed
            // delete is only traced.
            try
            {
                // remove state file
                File.Delete(_productionStateFilePath);
            }
            catch
            {
                Trace.Write("OposCashDeskBaseForm.FinalizesuccessfulOrderProduction: Couldn't delete production state file '" + _productionStateFilePath + "'", TraceLevel.Error);
            }


            return true;
        }

    }
}
