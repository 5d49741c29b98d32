/*
 * Builds the cash desk basket view entirely in code: three header texts, the line list, a total
 * row, a row of four buttons and the recent-orders list, all stacked vertically. The host pushes
 * state in through Fill, AddOrderToHistory and the text and enablement properties, and the control
 * holds no basket logic. User actions go back out as events. Edit and delete carry the selected
 * line's OrderItem, the four buttons carry nothing, and the recent-orders menu carries the
 * selected order's Guid. The only state the control keeps of its own is the buy button's two
 * texts, its cancel mode and the post-receipt permission.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace TorvoZo.ShoppingBasketControl
{
    /// <summary>
    /// The shopping basket of the cash desk (WPF, hosted by the main window in an ElementHost): the
    /// basket's lines with edit and delete, the total, the buy/reserve/receipt/reset buttons and the
    /// list of recent transactions with post-receipt printing. The window owns the logic; the
    /// control only shows what it is given and reports the user's actions as events.
    /// </summary>
    public class ShoppingBasket : UserControl
    {
        /// <summary>
        /// The item delegates pass ShoppingBasketVM.OrderItem, typed object, not the view-model
        /// itself. The transaction delegates pass only the order's Guid.
        /// </summary>
        public delegate void DeleteItem(object orderItem);
        public delegate void EditItem(object orderItem);
        public delegate void BuyAndProduceOrder();
        public delegate void ClearShoppingBasket();
        public delegate void PrintReceipt();
        public delegate void ReserveOrder();
        public delegate void ShowTransaction(Guid orderId);
        public delegate void PrintPostReceiptFromTransactionList(Guid orderId);

        /// <summary>
        /// Any of these events may have no subscriber, so every raise below checks for null first,
        /// and an unwired action does nothing.
        /// </summary>
        public event DeleteItem OnDeleteItem;
        public event EditItem OnEditItem;
        public event BuyAndProduceOrder OnBuyAndProduceOrder;
        public event ClearShoppingBasket OnClearShoppingBasket;
        public event PrintReceipt OnPrintReceipt;
        public event ReserveOrder OnReserverOrder;
        public event ShowTransaction OnShowTransaction;
        public event PrintPostReceiptFromTransactionList OnPrintPostReceiptFromTransactionList;

        /// <summary>
        /// These controls are created once and never replaced. The public properties read and write
        /// them directly and are thin views over them.
        /// </summary>
        private readonly TextBlock _dateText = new TextBlock();
        private readonly TextBlock _reservationText = new TextBlock();
        private readonly TextBlock _bulkReservationText = new TextBlock();
        private readonly ListBox _items = new ListBox();
        private readonly TextBlock _labelTotal = new TextBlock();
        private readonly TextBlock _total = new TextBlock();
        private readonly Button _buyButton = new Button();
        private readonly Button _reserveButton = new Button();
        private readonly Button _receiptButton = new Button();
        private readonly Button _resetButton = new Button();
        private readonly TextBlock _labelRecentTransactions = new TextBlock();
        private readonly ListBox _recentOrders = new ListBox();
        private readonly MenuItem _menuItemOpenInTransactionsView = new MenuItem();
        private readonly MenuItem _menuItemPrintPostReceipt = new MenuItem();

        /// <summary>
        /// Both texts are stored apart from the button's Content, so switching cancel mode can put
        /// back whichever one is not showing.
        /// </summary>
        private string _buyButtonText = "";
        private string _cancelButtonText = "";
        private bool _buyButtonCancelMode;
        /// <summary>
        /// Mirrors the print menu item's IsEnabled. The constructor disables that item, which
        /// matches this field's default of false.
        /// </summary>
        private bool _allowReceiptPrintingFromTransactionView;

        public ShoppingBasket()
        {
            ContextMenu itemMenu = new ContextMenu();
            MenuItem edit = new MenuItem { Header = "Edit" };
            // Edit and Delete act on whatever line is selected when the menu is clicked. With
            // nothing selected, no event is raised.
            edit.Click += (s, e) => RaiseForSelectedItem(o => { if (OnEditItem != null) OnEditItem(o); });
            MenuItem delete = new MenuItem { Header = "Delete" };
            delete.Click += (s, e) => RaiseForSelectedItem(o => { if (OnDeleteItem != null) OnDeleteItem(o); });
            itemMenu.Items.Add(edit);
            itemMenu.Items.Add(delete);
            _items.ContextMenu = itemMenu;
            // Double-click is a shortcut for Edit and goes through the same selection check.
            _items.MouseDoubleClick += (s, e) => RaiseForSelectedItem(o => { if (OnEditItem != null) OnEditItem(o); });

            // In cancel mode the buy button still raises OnBuyAndProduceOrder, so the handler must
            // read BuyButtonCancelMode to tell a cancel from a buy.
            _buyButton.Click += (s, e) => { if (OnBuyAndProduceOrder != null) OnBuyAndProduceOrder(); };
            _reserveButton.Click += (s, e) => { if (OnReserverOrder != null) OnReserverOrder(); };
            _receiptButton.Click += (s, e) => { if (OnPrintReceipt != null) OnPrintReceipt(); };
            _resetButton.Click += (s, e) => { if (OnClearShoppingBasket != null) OnClearShoppingBasket(); };

            ContextMenu orderMenu = new ContextMenu();
            // The two order menu items are fields rather than locals, so their headers and the
            // print item's enabled state can be changed later through properties.
            _menuItemOpenInTransactionsView.Click += (s, e) => RaiseForSelectedOrder(id => { if (OnShowTransaction != null) OnShowTransaction(id); });
            _menuItemPrintPostReceipt.Click += (s, e) => RaiseForSelectedOrder(id => { if (OnPrintPostReceiptFromTransactionList != null) OnPrintPostReceiptFromTransactionList(id); });
            orderMenu.Items.Add(_menuItemOpenInTransactionsView);
            orderMenu.Items.Add(_menuItemPrintPostReceipt);
            _recentOrders.ContextMenu = orderMenu;
            // Post-receipt printing starts disabled. Only
            // AllowReceiptPrintingFromShoppingBasketTransactionView turns it on.
            _menuItemPrintPostReceipt.IsEnabled = false;

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(_buyButton);
            buttons.Children.Add(_reserveButton);
            buttons.Children.Add(_receiptButton);
            buttons.Children.Add(_resetButton);

            StackPanel total = new StackPanel { Orientation = Orientation.Horizontal };
            total.Children.Add(_labelTotal);
            total.Children.Add(_total);

            // Top-to-bottom order: date, reservation, bulk reservation, lines, total row, buttons,
            // recent-transactions label, recent orders.
            StackPanel root = new StackPanel();
            root.Children.Add(_dateText);
            root.Children.Add(_reservationText);
            root.Children.Add(_bulkReservationText);
            root.Children.Add(_items);
            root.Children.Add(total);
            root.Children.Add(buttons);
            root.Children.Add(_labelRecentTransactions);
            root.Children.Add(_recentOrders);
            Content = root;
        }

        public bool ProductionMode { get; set; }

        public bool AllowReceiptPrintingFromShoppingBasketTransactionView
        {
            get { return _allowReceiptPrintingFromTransactionView; }
            set
            {
                // Sets the stored flag and the menu item's enabled state together, so the two stay
                // in step. The getter returns the stored flag.
                _allowReceiptPrintingFromTransactionView = value;
                _menuItemPrintPostReceipt.IsEnabled = value;
            }
        }

        public bool BuyButtonEnabled
        {
            get { return _buyButton.IsEnabled; }
            set { _buyButton.IsEnabled = value; }
        }

        public bool ReserveButtonEnabled
        {
            get { return _reserveButton.IsEnabled; }
            set { _reserveButton.IsEnabled = value; }
        }

        public bool ReserveButtonVisible
        {
            get { return _reserveButton.Visibility == Visibility.Visible; }
            // False means Collapsed, so the button gives up its slot in the row and the remaining
            // buttons close up. Both Hidden and Collapsed read back as false.
            set { _reserveButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool ReceiptButtonEnabled
        {
            get { return _receiptButton.IsEnabled; }
            set { _receiptButton.IsEnabled = value; }
        }

        public bool ResetButtonEnabled
        {
            get { return _resetButton.IsEnabled; }
            set { _resetButton.IsEnabled = value; }
        }

        /// <summary>
        /// In cancel mode the buy button shows the cancel text (production can be stopped).
        /// </summary>
        public bool BuyButtonCancelMode
        {
            get { return _buyButtonCancelMode; }
            set
            {
                // Switching mode swaps Content between the two stored texts. With CancelButtonText
                // "Cancel", setting true shows "Cancel", and setting false brings back
                // BuyButtonText.
                _buyButtonCancelMode = value;
                _buyButton.Content = value ? _cancelButtonText : _buyButtonText;
            }
        }

        /// <summary>
        /// The buy button's text outside cancel mode.
        /// </summary>
        public string BuyButtonText
        {
            get { return _buyButtonText; }
            set
            {
                _buyButtonText = value;
                // Outside cancel mode the new text shows at once. In cancel mode it is only stored
                // and appears when the mode is switched off.
                if (!_buyButtonCancelMode)
                    _buyButton.Content = value;
            }
        }

        /// <summary>
        /// The text the buy button shows now.
        /// </summary>
        public string BuyButtonCurrentText
        {
            // Reads Content as string, so it returns null if Content holds anything else. Setting
            // it bypasses both stored texts, and the next mode switch or matching text change
            // overwrites it.
            get { return _buyButton.Content as string; }
            set { _buyButton.Content = value; }
        }

        public string CancelButtonText
        {
            get { return _cancelButtonText; }
            set
            {
                _cancelButtonText = value;
                // Mirrors BuyButtonText: the new text shows at once only while cancel mode is on.
                if (_buyButtonCancelMode)
                    _buyButton.Content = value;
            }
        }

        public string ReserveButtonText
        {
            get { return _reserveButton.Content as string; }
            set { _reserveButton.Content = value; }
        }

        public string ReceiptButtonText
        {
            get { return _receiptButton.Content as string; }
            set { _receiptButton.Content = value; }
        }

        public string ResetButtonText
        {
            get { return _resetButton.Content as string; }
            set { _resetButton.Content = value; }
        }

        public string LabelTotalText
        {
            get { return _labelTotal.Text; }
            set { _labelTotal.Text = value; }
        }

        public string LabelRecentTransactionsText
        {
            get { return _labelRecentTransactions.Text; }
            set { _labelRecentTransactions.Text = value; }
        }

        public string MenuItemOpenInTransactionsViewText
        {
            get { return _menuItemOpenInTransactionsView.Header as string; }
            set { _menuItemOpenInTransactionsView.Header = value; }
        }

        public string MenuItemPrintPostReceiptText
        {
            get { return _menuItemPrintPostReceipt.Header as string; }
            set { _menuItemPrintPostReceipt.Header = value; }
        }

        public string ShoppingBasketDateText
        {
            get { return _dateText.Text; }
            set { _dateText.Text = value; }
        }

        public string ShoppingBasketReservationText
        {
            get { return _reservationText.Text; }
            set { _reservationText.Text = value; }
        }

        public string ShoppingBasketBulkReservationText
        {
            get { return _bulkReservationText.Text; }
            set { _bulkReservationText.Text = value; }
        }

        /// <summary>
        /// Shows the basket's lines and its total.
        /// </summary>
        public void Fill(List<ShoppingBasketVM> items, string priceText)
        {
            // Replaces all lines on every call instead of merging, so the caller must pass the
            // complete current basket. Clearing also drops the selection, and a null list throws
            // at the foreach.
            _items.Items.Clear();
            foreach (ShoppingBasketVM item in items)
            {
                _items.Items.Add(item);
            }
            _total.Text = priceText;
        }

        /// <summary>
        /// Puts a finished order on top of the recent transactions.
        /// </summary>
        public void AddOrderToHistory(OrderVM order)
        {
            // Inserting at index 0 keeps the newest order on top. The list grows until
            // ClearRecentOrders is called.
            _recentOrders.Items.Insert(0, order);
        }

        public void ClearRecentOrders()
        {
            _recentOrders.Items.Clear();
        }

        public void FocusBuyButton()
        {
            // Focus returns false when the button cannot take focus, for example when it is
            // disabled. That result is ignored here.
            _buyButton.Focus();
        }

        public void FocusReceiptButton()
        {
            _receiptButton.Focus();
        }

        public void FocusResetButton()
        {
            _resetButton.Focus();
        }

        private void RaiseForSelectedItem(Action<object> handler)
        {
            // The as-cast yields null both when nothing is selected and when the selection is not
            // a ShoppingBasketVM, and in either case the handler is not called.
            ShoppingBasketVM item = _items.SelectedItem as ShoppingBasketVM;
            if (item != null)
                handler(item.OrderItem);
        }

        private void RaiseForSelectedOrder(Action<Guid> handler)
        {
            // Same pattern for the history list: only an OrderVM selection passes, and only its
            // Guid reaches the handler, so the host must look the order up itself.
            OrderVM order = _recentOrders.SelectedItem as OrderVM;
            if (order != null)
                handler(order.OrderId);
        }
    }
}
