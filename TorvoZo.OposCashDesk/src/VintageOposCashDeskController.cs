/*
 * Lets callers on other threads drive the cash desk form: clear or fill its shopping basket, start
 * local or remote production, activate the basket, signal price-list fetches, and answer
 * cancelation and availability requests. Each public entry point first moves itself onto the UI
 * thread through Control.Invoke, using a matching delegate and a private Controller_ wrapper, then
 * works under a static lock shared by all instances. Bringing the window forward creates a
 * WindowsStateManager, which ProductionCompleted or CancelationCompleted later use to restore or
 * minimize the window before dropping it. ShoppingBasketState turns document update hints into
 * basket display states.
 */
using System;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using System.Runtime.InteropServices;
using System.Linq;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Orders;
using TorvoZo.ShoppingBasketControl;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.TicketingInterface;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.ServiceModel;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// CashDesk controller for vintage UI
    /// </summary>
    public class VintageOposCashDeskController : UserControl, ICashDeskController
    {
        /// <summary>
        /// Locker object for synchronize cashDesk operations.
        /// </summary>
        private static Object _locker = new Object();

        /// <summary>
        /// The form whose document, client settings and window handle this controller drives; set
        /// once in the constructor.
        /// </summary>
        private VintageOposForm _vintageOposForm;
        /// <summary>
        /// Non-null only between a call that brought the window forward and the ProductionCompleted
        /// or CancelationCompleted that restores it; each new cancelation, produce or activate call
        /// replaces it.
        /// </summary>
        private WindowsStateManager _windowStateManager;

        /// <summary>
        /// Delegate types used only to pass the matching Controller_ wrapper to Control.Invoke; the
        /// two fill delegates receive the order and pickup flag as Invoke arguments.
        /// </summary>
        private delegate void StartCancelationDelegate();
        private delegate void CancelationCompletedDelegate();
        private delegate TorvoZo.TicketingInterface.ApplicationState CheckAvailabilityDelegate();

        private delegate void ClearShoppingBasketDelegate();
        private delegate void FillShoppingBasketDelegate(TorvoZo.Oss.Orders.Order order, bool isPickup);
        private delegate void FillShoppingBasketDelegateRemote(TorvoZo.Oss.Orders.Order order, bool isPickup);
        private delegate void ProduceShoppingBasketDelegateRemote();
        private delegate void ProduceShoppingBasketDelegate();
        private delegate void ActivateShoppingBasketDelegate();
        private delegate void BeginFetchPriceListDelegate();
        private delegate void EndFetchPriceListDelegate();

        /// <summary>
        /// Raised from OnProductionCompleted after remote production mode has been switched off.
        /// </summary>
        public event ProductionCompletedNotify OnProductionCompletedNotify;
        public event ApplicationShutdownNotify OnApplicationShutdownNotify;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public VintageOposCashDeskController(VintageOposForm vintageOposForm)
        {
            _vintageOposForm = vintageOposForm;
            // Subscribed here so that closing the form reaches OnApplicationShutdown.
            _vintageOposForm.FormClosing += new FormClosingEventHandler(_ui_FormClosing);
        }

        protected void OnProductionCompleted(CashDeskControllerEventArgs e)
        {
            // Remote production mode is reset before subscribers run, so handlers already see the
            // document out of that mode; ActivateShoppingBasket is what sets it.
            _vintageOposForm.Doc.RemoteProductionMode = false;
            _vintageOposForm.Doc.UpdateAllViews(UpdateHint.RemoteProductionMode);

            if (OnProductionCompletedNotify != null)
            {
                OnProductionCompletedNotify(this, e);
            }
        }

        private void _ui_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close that another FormClosing handler has canceled does not report shutdown.
            if (!e.Cancel)
            {
                OnApplicationShutdown(new EventArgs());
            }
        }

        protected void OnApplicationShutdown(EventArgs e)
        {
            var args = new ApplicationShutdownNotifyEventArgs();
            // Subscribers learn whether the form was set to continue remotely, read at the moment
            // of closing.
            args.IsRemoteContinue = _vintageOposForm.IsRemoteContinue;
            if (OnApplicationShutdownNotify != null)
            {
                OnApplicationShutdownNotify(this, args);
            }
        }

        /// <summary>
        /// Unlike the other entry points, this does not marshal to the UI thread; it only takes the
        /// lock. The window is touched only if an earlier call left a WindowsStateManager, while
        /// the completion event is raised in every case.
        /// </summary>
        public void ProductionCompleted(Oss.Orders.Order order, CashDeskControllerEventArgs.Status status)
        {
            lock (_locker)
            {
                if (_windowStateManager != null)
                {
                    // For a ProductionCompleted was requested from remote we minimize the cash desk
                    if (_vintageOposForm.IsRemoteMode)
                    {
                        _vintageOposForm.IsRemoteMode = false;
                        // Remote requests end with the cash desk minimized instead of restored to
                        // its earlier window state.
                        _windowStateManager.Minimize();
                    }
                    // No remote mode could be the normal payment after produce
                    else
                    {
                        _windowStateManager.SetToPrevious();
                    }
                    // Remote mode is cleared on both branches and the manager is dropped, so a
                    // second completion leaves the window alone.
                    _vintageOposForm.IsRemoteMode = false;
                    _windowStateManager = null;
                }
                CashDeskControllerEventArgs e = new CashDeskControllerEventArgs(order, status);
                OnProductionCompleted(e);
            }
        }

        #region OverallSystemStateListener
        public void StartCancelation()
        {
            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                // Control.Invoke blocks until the wrapper has run on the UI thread, where it
                // re-enters this method with InvokeRequired false.
                Invoke(new StartCancelationDelegate(Controller_StartCancelation));
                return;
            }

            lock (_locker)
            {
                // A fresh manager is made for each cancelation, replacing any earlier one, and
                // CancelationCompleted later uses it to restore the window.
                _windowStateManager = new WindowsStateManager(_vintageOposForm);

                if (!_windowStateManager.IsVisible())
                {
                    _windowStateManager.Normal();
                }

                SetMainWindowToForeground();
            }
        }

        private void Controller_StartCancelation()
        {
            StartCancelation();
        }

        public void CancelationCompleted()
        {
            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                Invoke(new CancelationCompletedDelegate(Controller_CancelationCompleted));
                return;
            }

            lock (_locker)
            {
                // Without a preceding cancelation or production start there is nothing to restore,
                // so the call does nothing.
                if (_windowStateManager != null)
                {
                    _windowStateManager.SetToPrevious();
                    _windowStateManager = null;
                }
            }
        }

        private void Controller_CancelationCompleted()
        {
            CancelationCompleted();
        }

        public ApplicationState CheckAvailability()
        {
            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                // The state computed on the UI thread comes back from Invoke as object and is cast
                // back.
                return (ApplicationState)Invoke(new CheckAvailabilityDelegate(Controller_CheckAvailability));
            }

            lock (_locker)
            {
                // Busy while configuration is in progress or while the produce order state is at
                // the PRODUCTION step; any other step, or no state at all, counts as Available.
                if (_vintageOposForm.IsConfigInProgress)
                {
                    return ApplicationState.Busy;
                }
                else if ((CashDeskEngine.Instance.ProduceOrderStateX != null &&
                          CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION) ||
                         _vintageOposForm.IsConfigInProgress)
                {
                    return ApplicationState.Busy;
                }
                else
                {
                    return ApplicationState.Available;
                }
            }
        }

        private ApplicationState Controller_CheckAvailability()
        {
            return CheckAvailability();
        }
        #endregion

        #region ShoppingBasketListener
        public void ClearShoppingBasket()
        {
            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                // On this path the Controller_ wrapper swallows every exception, so a busy cash
                // desk is not reported to a caller on another thread, while a caller on the UI
                // thread gets the exception.
                Invoke(new ClearShoppingBasketDelegate(Controller_ClearShoppingBasket));
                return;
            }

            lock (_locker)
            {
                if (CashDeskEngine.Instance.IsProduceOrderStateAvailable() &&
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION)
                {
                    // Clearing is refused only during production; at any other step the basket and
                    // the engine order are reset.
                    throw new CashDeskControllerException("CashDesk is busy", CashDeskControllerException.Error.CashDeskBusy);
                }

                _vintageOposForm.Doc.ShoppingBasket = null;
                // The document's basket is cleared first, then the engine's order is reset.
                CashDeskEngine.Instance.ResetOrder();

            }
        }

        private void Controller_ClearShoppingBasket()
        {
            try
            {
                ClearShoppingBasket();
            }
            catch
            { /* nada */ }
        }

        public void FillShoppingBasketRemote(Oss.Orders.Order order, bool isPickup)
        {
            if (order == null)
            {
                // Checked before marshalling, so the exception is thrown on the caller's own
                // thread.
                throw new CashDeskControllerException("Order is empty", CashDeskControllerException.Error.IncompleteOrder);
            }

            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                // Invokes this same method on the UI thread, which repeats the null check and
                // continues below.
                Invoke(new FillShoppingBasketDelegateRemote(FillShoppingBasketRemote), new Object[] { order, isPickup });
                return;
            }

            FillShoppingBasket(order, isPickup);

            // Resets the produce order state that FillShoppingBasket has just marked ALLDONE,
            // which is the only difference from a local fill.
            CashDeskEngine.Instance.ResetProduceOrderStateX();
        }

        public void FillShoppingBasket(Oss.Orders.Order order, bool isPickup)
        {
            if (order == null)
            {
                throw new CashDeskControllerException("Order is empty", CashDeskControllerException.Error.IncompleteOrder);
            }

            // If the calling thread is different from the ui thread, 
            // we need to invoke the thread
            if (InvokeRequired)
            {
                Invoke(new FillShoppingBasketDelegate(FillShoppingBasket), new Object[] { order, isPickup });
                return;
            }

            // Runs on the UI thread and outside this method's lock, so during production its
            // CashDeskBusy exception propagates from here and the basket is left untouched.
            ClearShoppingBasket();

            lock (_locker)
            {
                // The receipt calls below read CashDeskEngine.Instance.Order rather than the order
                // parameter.
                _vintageOposForm.Doc.ShoppingBasket = order;

                // Pickups skip both receipt creation and printing.
                if (!isPickup)
                {
                    // The point-of-sale sales configuration is passed only with PrintReceiptHeader
                    // set; otherwise null goes in its place.
                    if (_vintageOposForm.ClientSettings.PrintReceiptHeader)
                    {
                        CashDeskEngine.Instance.CreateReceipt(CashDeskEngine.Instance.Order,
                            SalesServiceManagerController.SalesServiceManager.CurrentPointOfSaleSalesConfig,
                            CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order), null);
                    }
                    else
                    {
                        CashDeskEngine.Instance.CreateReceipt(CashDeskEngine.Instance.Order, null,
                            CashDeskEngine.GetContractorsInUse(CashDeskEngine.Instance.Order), null);
                    }
                    // Automatic printing happens only for non-pickup fills, after the receipt has
                    // been created.
                    if (_vintageOposForm.ClientSettings.AutoReceipt)
                    {
                        _vintageOposForm.PrintReceipt();
                    }
                }

                // An existing produce state keeps its other data and only receives the new order;
                // otherwise a new one is built from the engine's item containers, production
                // settings and ticket user text.
                if (CashDeskEngine.Instance.IsProduceOrderStateAvailable())
                {
                    CashDeskEngine.Instance.ProduceOrderStateX.Order = order;
                }
                else
                {
                    CashDeskEngine.Instance.ProduceOrderStateX =
                        new CashDeskEngine.ProduceOrderState(order, CashDeskEngine.Instance.OrderItemContainerList,
                        CashDeskEngine.Instance.ProductionSettings, CashDeskEngine.Instance.TicketUserText);
                }

                // Marking the state ALLDONE keeps CheckAvailability and the busy checks from
                // treating the filled basket as being in production.
                CashDeskEngine.Instance.ProduceOrderStateX.StepInfo = CashDeskEngine.ProduceOrderState.Step.ALLDONE;
            }
        }
        #endregion

        #region private Validation methods
        /// <summary>
        /// False for a missing order or for one with zero items; both produce methods need true
        /// before starting production.
        /// </summary>
        private bool IsOrderAvailable(CashDeskEngine cashDeskEngine)
        {
            if (cashDeskEngine.Order == null)
            {
                return false;
            }
            if (cashDeskEngine.Order.OrderItemsCount == 0)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region private Common methods
        /// <summary>
        /// Walks every assigned ticket item of every ticket item of every order item, returning
        /// false at the first one whose PermissionId is Guid.Empty; an order with no items gives
        /// true. Each assigned item is cast to TicketItem, so any other subtype throws
        /// InvalidCastException.
        /// </summary>
        private bool ContainsOrderAllPermissions(TorvoZo.Oss.Orders.Order order)
        {
            foreach (OrderItem oi in order.OrderItems)
            {
                foreach (TicketItemBase tib in oi.TotalTicketItems)
                {
                    foreach (TicketItemBase tiba in tib.AssignedTicketItems)
                    {
                        TicketItem ti = (TicketItem)tiba;
                        if (ti.PermissionId == Guid.Empty)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #region Public Methods
        public void ProduceShoppingBasketRemote()
        {
            if (InvokeRequired)
            {
                Invoke(new ProduceShoppingBasketDelegateRemote(Controller_ProduceShoppingBasketRemote));
                return;
            }

            lock (_locker)
            {
                // The window is shown and brought forward before the busy and order checks, so it
                // is raised and the manager replaced even when one of those checks throws.
                _windowStateManager = new WindowsStateManager(_vintageOposForm);

                if (!_windowStateManager.IsVisible())
                {
                    _windowStateManager.Normal();
                }

                SetMainWindowToForeground();

                if (CashDeskEngine.Instance.IsProduceOrderStateAvailable() &&
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION)
                {
                    // For a caller on another thread this exception is raised inside Invoke, which
                    // rethrows it on the calling thread.
                    throw new CashDeskControllerException("CashDesk is busy", CashDeskControllerException.Error.CashDeskBusy);
                }

                if (!IsOrderAvailable(CashDeskEngine.Instance))
                {
                    throw new CashDeskControllerException("Order not available", CashDeskControllerException.Error.IncompleteOrder);
                }

                // The first argument, true here and false in ProduceShoppingBasket, is the only
                // difference between the two produce paths.
                _vintageOposForm.Doc.StartProduction(true, false);
            }
        }

        private void Controller_ProduceShoppingBasketRemote()
        {
            ProduceShoppingBasketRemote();
        }

        public void ProduceShoppingBasket()
        {
            if (InvokeRequired)
            {
                Invoke(new ProduceShoppingBasketDelegate(Controller_ProduceShoppingBasket));
                return;
            }

            lock (_locker)
            {
                _windowStateManager = new WindowsStateManager(_vintageOposForm);

                if (!_windowStateManager.IsVisible())
                {
                    _windowStateManager.Normal();
                }

                SetMainWindowToForeground();

                if (CashDeskEngine.Instance.IsProduceOrderStateAvailable() &&
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION)
                {
                    throw new CashDeskControllerException("CashDesk is busy", CashDeskControllerException.Error.CashDeskBusy);
                }

                if (!IsOrderAvailable(CashDeskEngine.Instance))
                {
                    throw new CashDeskControllerException("Order not available", CashDeskControllerException.Error.IncompleteOrder);
                }

                _vintageOposForm.Doc.StartProduction(false, false);
            }
        }

        private void Controller_ProduceShoppingBasket()
        {
            ProduceShoppingBasket();
        }

        /// <summary>
        /// Returns true on every path that does not throw, including after marshalling, so failures
        /// show up only as exceptions.
        /// </summary>
        public bool ActivateShoppingBasket()
        {
            if (InvokeRequired)
            {
                // Reuses ProduceShoppingBasketDelegate because its signature matches; the target
                // is the activate wrapper.
                Invoke(new ProduceShoppingBasketDelegate(Controller_ActivateShoppingBasket));
                return true;
            }

            lock (_locker)
            {
                _windowStateManager = new WindowsStateManager(_vintageOposForm);

                if (!_windowStateManager.IsVisible())
                {
                    _windowStateManager.Normal();
                }

                SetMainWindowToForeground();

                if (CashDeskEngine.Instance.IsProduceOrderStateAvailable() &&
                    CashDeskEngine.Instance.ProduceOrderStateX.StepInfo == CashDeskEngine.ProduceOrderState.Step.PRODUCTION)
                {
                    throw new CashDeskControllerException("CashDesk is busy", CashDeskControllerException.Error.CashDeskBusy);
                }

                //Mimic behavior from starting production completionMode. The completion mode will be reset in the end of the cycle.
                _vintageOposForm.Doc.RemoteProductionMode = true;
                _vintageOposForm.Doc.SetWasRemoteModeActiveInThePast();

                // Views are refreshed after both flags are set, so they show remote production
                // mode at once; OnProductionCompleted later switches it off.
                _vintageOposForm.Doc.UpdateAllViews(UpdateHint.RemoteProductionMode);
            }
            return true;
        }

        private void Controller_ActivateShoppingBasket()
        {
            ActivateShoppingBasket();
        }

        /// <summary>
        /// Unlike the produce methods, the price-list notifications take no lock and do not move
        /// the window; they only record remote activity and refresh the views.
        /// </summary>
        public void BeginFetchPriceList()
        {
            if (InvokeRequired)
            {
                Invoke(new BeginFetchPriceListDelegate(Controller_BeginFetchPriceList));
                return;
            }

            _vintageOposForm.Doc.SetWasRemoteModeActiveInThePast();
            _vintageOposForm.Doc.UpdateAllViews(UpdateHint.BeginRemotePriceListFetch);
        }

        private void Controller_BeginFetchPriceList()
        {
            BeginFetchPriceList();
        }

        public void EndFetchPriceList()
        {
            if (InvokeRequired)
            {
                Invoke(new EndFetchPriceListDelegate(Controller_EndFetchPriceList));
                return;
            }

            // Only the end hint is sent; the remote-mode history flag set by BeginFetchPriceList
            // is not touched here.
            _vintageOposForm.Doc.UpdateAllViews(UpdateHint.EndRemotePriceListFetch);
        }

        private void Controller_EndFetchPriceList()
        {
            EndFetchPriceList();
        }

        /// <summary>
        /// The Boolean result of the Win32 call is ignored, so a refused foreground switch goes
        /// unnoticed by callers.
        /// </summary>
        public void SetMainWindowToForeground()
        {
            SetForegroundWindow(_vintageOposForm.Handle);
        }
        #endregion
    }

    /// <summary>
    /// Tracks the basket's display state as a small state machine: SetState applies one UpdateHint,
    /// given the current order, and returns the resulting state. Hints not listed in SetState leave
    /// the state unchanged.
    /// </summary>
    public class ShoppingBasketState
    {
        /// <summary>
        /// Holds the default value of States until the first hint sets it.
        /// </summary>
        private States _currentState;

        public States CurrentState
        {
            get
            {
                return _currentState;
            }
        }

        public States SetState(UpdateHint hint, TorvoZo.Oss.Orders.Order order)
        {
            // Reset and new-production hints always empty the state, whatever it was before.
            if (hint == UpdateHint.ResetShoppingBasket ||
                hint == UpdateHint.ProductionNew)
            {
                _currentState = States.Empty;
            }
            else if (hint == UpdateHint.StartProduction)
            {
                // StartProduction expects a non-null order, because IsCreatedAsReservation is read
                // without a check.
                if (order.IsCreatedAsReservation)
                {
                    _currentState = States.ReservationProduction;
                }
                else
                {
                    _currentState = States.Production;
                }
            }
            else if (hint == UpdateHint.StartReservation)
            {
                _currentState = States.Reservation;
            }
            else if (hint == UpdateHint.ProductionError)
            {
                _currentState = States.ProductionError;
            }
            else if (hint == UpdateHint.ShoppingBasketCorrected)
            {
                // A corrected basket is treated the same as a successful production.
                _currentState = States.ProductionCompletedSuccessfully;
            }
            else if (hint == UpdateHint.ShowShoppingBasketChanged)
            {
                // Only an Empty state can move to a filled state here; any other state ignores
                // this hint.
                if (_currentState == States.Empty && order != null && order.OrderItemsCount > 0)
                {
                    if (order.IsCreatedAsReservation)
                    {
                        _currentState = States.FilledWithReservation;
                    }
                    else
                    {
                        _currentState = States.Filled;
                    }
                }
            }
            else if (hint == UpdateHint.ShoppingBasketUpdate)
            {
                // A null order always empties the state, even during production.
                if (order == null)
                {
                    _currentState = States.Empty;
                }
                else if (_currentState == States.Production || 
                    _currentState == States.ReservationProduction ||
                    _currentState == States.Reservation ||
                    _currentState == States.ProductionCompletedSuccessfully ||
                    _currentState == States.ProductionOfReservationCompletedSuccessfully)
                {
                    // Production, reservation and successful-completion states are kept while the
                    // basket changes. For example, Production with a three-item order stays
                    // Production, while Filled with a zero-item order becomes Empty.
                    return _currentState;
                }

                if (order != null && order.OrderItemsCount > 0)
                {
                    if (order.IsCreatedAsReservation)
                    {
                        _currentState = States.FilledWithReservation;
                    }
                    else
                    {
                        _currentState = States.Filled;
                    }
                }
                else
                {
                    _currentState = States.Empty;
                }
            }
            else if (hint == UpdateHint.ProductionCompleted)
            {
                // An earlier ProductionError turns completion into ProductionCompletedWithError
                // whatever the order is; otherwise a non-null reservation order selects the
                // reservation success state.
                if (_currentState == States.ProductionError)
                {
                    _currentState = States.ProductionCompletedWithError;
                }
                else if (order != null && order.IsCreatedAsReservation)
                {
                    _currentState = States.ProductionOfReservationCompletedSuccessfully;
                }
                else
                {
                    _currentState = States.ProductionCompletedSuccessfully;
                }
            }

            return _currentState;
        }
    }
}
