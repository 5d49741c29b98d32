/*
 * Modal WPF window that searches reserved orders, lets the cashier narrow and sort them, and
 * returns the ticked ones through SelectedOrders after the window closes with OK. The window is
 * its own DataContext, so its bound properties raise PropertyChanged themselves. A search reads
 * the confirmation number text, the chosen contact and the own-cash-desk flag. It asks
 * SalesServiceManager for reserved orders, keeps those whose reservation products are available,
 * and caches them in _orders along with a snapshot of the criteria. FillPickupOrderList then
 * rebuilds the displayed PickupOrderVM rows from that cache, applying the valid-from limit and the
 * current column sort, so changing the limit does not re-run the reservation search. The search
 * button stays enabled only while the criteria differ from that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using TorvoZo.ApplicationBase;
using System.ComponentModel;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using System.Windows.Input;
using TorvoZo.OposWpfCustomControls.ViewModels;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.OposWpfCustomControls
{
    /// <summary>
    /// Interaction logic for PickupDialog.xaml
    /// </summary>
    public partial class PickupDialog : Window, INotifyPropertyChanged
    {
        private SalesServiceManager _salesServiceManager;
        /// <summary>
        /// Backing field for ReservationsForOwnCashDesk; when true, GetReservations adds one
        /// PICKUP_DEVICE order attribute per catalog context to the search criteria.
        /// </summary>
        bool _reservationsForOwnCashDesk;
        /// <summary>
        /// Index of the valid-from combo box; the setter compares it with the ValidFrom values cast
        /// to int, and only 3 (Date) enables the date picker.
        /// </summary>
        int _comboBoxValidFromSelectedIndex;
        Contact _b2cContact;
        bool _buttonStartProductionEnabled;
        /// <summary>
        /// Rows currently bound to pickupListView. Each fill replaces the list, so the header
        /// checkbox, SelectedCount and SelectedOrders only see the rows of the latest fill.
        /// </summary>
        List<PickupOrderVM> _pickupOrders = new List<PickupOrderVM>();
        /// <summary>
        /// Arrow appended to the header of the column the list is currently sorted by, ascending or
        /// descending.
        /// </summary>
        const string SortOrderAscendingSymbol = "\u2191";
        const string SortOrderDescendingSymbol = "\u2193";
        /// <summary>
        /// One ascending and one descending value per sortable column. None (99) means no sort has
        /// been applied yet; the first fill turns it into ValidFromAscending.
        /// </summary>
        private enum SortOrder
        {
            ValidFromAscending,
            OrderNumberAscending,
            OrderDateAscending,
            OrderContactNameAscending,
            OrderPriceAscending,
            ValidFromDescending,
            OrderNumberDescending,
            OrderDateDescending,
            OrderContactNameDescending,
            OrderPriceDescending,
            None = 99
        }
        private enum ValidFrom
        {
            All,
            UntilTomorrowIncl,
            NextWeek,
            Date
        }
        /// <summary>
        /// Shared by the header properties, the header click handlers and the comparer; a click on
        /// the same column flips between its ascending and descending value.
        /// </summary>
        SortOrder _currentSortOrder = SortOrder.None;
        /// <summary>
        /// Snapshot of the last executed search, written by SaveSearchCriteria. These stay null
        /// until the first search, and a null bool? never equals a bool, so
        /// RecentSearchCriteriaHasChanged reports a change before any search.
        /// </summary>
        Guid? _recentSearchOrderContactId;
        string _recentSearchConfirmationNumber;
        bool? _recentReservationsForOwnCashDesk;
        /// <summary>
        /// Upper limit on the date part of each order's earliest valid-from date; the constructor
        /// replaces this initial value through ComboBoxValidFromSelectedIndex = 0.
        /// </summary>
        DateTime _validFromDate = DateTime.Now;
        /// <summary>
        /// Result of the last search, null until one succeeds; kept so that valid-from changes can
        /// refilter without a new query.
        /// </summary>
        OrderCollection _orders;
        bool _buttonSearchEnabled = true;
        /// <summary>
        /// False while the code itself changes the header checkbox or row selections, so
        /// SelectCheckBox_Indeterminate leaves a programmatic indeterminate state alone.
        /// </summary>
        bool _byUser = true;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Localized texts exposed as properties so the XAML can bind to them through the window's
        /// DataContext.
        /// </summary>
        public string ResStr_PickupDialogTitle { get { return Properties.Resources.PickupDlg_Title; } }
        public string ResStr_Order { get { return Properties.Resources.PickupDlg_OrderLabel; } }
        public string ResStr_SortOrderLabel { get { return Properties.Resources.PickupDlg_SortOrderLabel; } }
        public string ResStr_ValidFromLabel { get { return Properties.Resources.PickupDlg_ValidFromLabel; } }
        public string ResStr_ReservationNumber { get { return Properties.Resources.PickupDlg_ReservationNumber; } }
        public string ResStr_OrderDate { get { return Properties.Resources.PickupDlg_OrderDate; } }
        public string ResStr_ContactName { get { return Properties.Resources.PickupDlg_ContactName; } }
        public string ResStr_ButtonSearchTitle { get { return Properties.Resources.Common_ButtonSearch; } }
        public string ResStr_ContactLabel { get { return Properties.Resources.PickupDlg_ContactLabel; } }
        public string ResStr_ReservationsForOwnCashDeskLabel { get { return Properties.Resources.PickupDlg_ReservationsForOwnCashDeskLabel; } }
        public string ResStr_ValidFromAll { get { return Properties.Resources.PickupDlg_ValidFromAll; } }
        public string ResStr_ValidFromTomorrow { get { return Properties.Resources.PickupDlg_ValidFromTomorrow; } }
        public string ResStr_ValidFromNextWeek { get { return Properties.Resources.PickupDlg_ValidFromNextWeek; } }
        public string ResStr_ValidFromDate { get { return Properties.Resources.PickupDlg_ValidFromDate; } }
        public string ResStr_ConfirmationNumberLabel { get { return Properties.Resources.PickupDlg_ConfirmationNumberLabel; } }
        public string ResStr_ValidFromItem { get { return Properties.Resources.PickupDlg_ValidFromItem; } }
        public string ResStr_ButtonOk { get { return Properties.Resources.Common_ButtonOk; } }
        public string ResStr_ButtonCancel { get { return Properties.Resources.Common_ButtonCancel; } }
        public string ResStr_ButtonClose { get { return Properties.Resources.Common_ButtonClose; } }
        /// <summary>
        /// Set once in the constructor before InitializeComponent, so bindings read the final
        /// value; the private setter raises no change notification.
        /// </summary>
        public Visibility ExtendedVisibility { get; private set; }
        /// <summary>
        /// Row index for the search button: 3 when the extended section is visible, 0 when it is
        /// collapsed.
        /// </summary>
        public int SearchButtonGridRow
        {
            get
            {
                if (ExtendedVisibility != Visibility.Visible) 
                {
                    return 0;
                }
                return 3;
            }
        }

        /// <summary>
        /// Gets the selected valid orders
        /// </summary>
        /// <value>Selected orders</value>
        public List<Order> SelectedOrders
        {
            get
            {
                // Builds a new list on each call from the rows whose Selected flag is set; it is
                // empty if no search has run or nothing is ticked.
                List<Order> orders = new List<Order>();
                foreach (PickupOrderVM pickupOrder in _pickupOrders)
                {
                    if(pickupOrder.Selected)
                    {
                        orders.Add(pickupOrder.Order);
                    }
                }
                return orders;
            }
        }

        /// <summary>
        /// Gets or sets whether or not only reservations for own cash desk are to be shown
        /// </summary>
        /// <value><c>true</c> if to show reservations for own cashdesk only; otherwise <c>false</c></value>
        public bool ReservationsForOwnCashDesk
        {
            get { return _reservationsForOwnCashDesk; }
            set
            {
                _reservationsForOwnCashDesk = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ReservationsForOwnCashDesk"));
                // Re-evaluated on every change, so ticking and then unticking back to the last
                // searched value disables the search button again.
                ButtonSearchEnabled = RecentSearchCriteriaHasChanged;
            }
        }

        /// <summary>
        /// Setting the limit refilters the cached _orders immediately; no new reservation search is
        /// made.
        /// </summary>
        public DateTime ValidFromDate
        {
            get { return _validFromDate; }
            set
            {
                _validFromDate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ValidFromDate"));
                FillPickupOrderList(_orders);
            }
        }

        public int ComboBoxValidFromSelectedIndex
        {
            get
            { return _comboBoxValidFromSelectedIndex; }
            set
            {
                _comboBoxValidFromSelectedIndex = value;
                // The constructor sets the index before InitializeComponent has created the
                // picker, so the picker can still be null here.
                if (validFromDatePicker != null)
                {
                    validFromDatePicker.IsEnabled = _comboBoxValidFromSelectedIndex == 3;
                }
                // Converts the chosen option into a date limit. For example, choosing
                // UntilTomorrowIncl on day D sets the limit to D+1, so orders valid from D+1 stay
                // and orders valid from D+2 are hidden.
                switch(_comboBoxValidFromSelectedIndex)
                {
                    case ((int)ValidFrom.Date):
                        // The Date option starts the enabled picker one week ahead; the user can
                        // then change ValidFromDate through the picker.
                        ValidFromDate = DateTime.Now.AddDays(7);
                        break;
                    case ((int)ValidFrom.All):
                        // MaxValue makes the date comparison in FillPickupOrderList never exclude
                        // an order.
                        ValidFromDate = DateTime.MaxValue;
                        break;
                    case ((int)ValidFrom.UntilTomorrowIncl):
                        ValidFromDate = DateTime.Now.AddDays(1);
                        break;
                    case ((int)ValidFrom.NextWeek):
                        ValidFromDate = DateTime.Now.AddDays(7);
                        break;
                }
                
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ComboBoxValidFromSelectedIndex"));
                // The ValidFromDate setter has already refilled the list; this fill runs again
                // with the same limit.
                FillPickupOrderList(_orders);
            }
        }

        public Contact B2CContact
        { 
            get { return _b2cContact; }
            set
            {
                _b2cContact = value;
                // The ContactName notification makes the displayed name follow the newly chosen or
                // cleared contact.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Contact"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ContactName"));
            }
        }

        public string ContactName
        {
            get 
            {
                // No contact gives an empty string; otherwise the result is first and last name
                // joined by one space, even if one of them is empty.
                if(_b2cContact == null)
                {
                    return "";
                }
                return _b2cContact.FirstName + " " + _b2cContact.LastName;
            }
        }

        public string ButtonStartProductionText
        {
            get { return Properties.Resources.PickupDlg_ToShoppingBasket; }
        }

        /// <summary>
        /// Enabled only while at least one row is ticked; FillPickupOrderList, the row selection
        /// handler and the header checkbox handlers keep it in step.
        /// </summary>
        public bool ButtonStartProductionEnabled
        {
            get { return _buttonStartProductionEnabled; }
            set
            {
                _buttonStartProductionEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ButtonStartProductionEnabled"));
                // The text never changes, but it is re-announced together with the enabled state.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ButtonStartProductionText"));
            }
        }        

        /// <summary>
        /// True only while the current filter differs from the last search, so an identical search
        /// cannot be started again.
        /// </summary>
        public bool ButtonSearchEnabled
        {
            get { return _buttonSearchEnabled; }
            set
            {
                _buttonSearchEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ButtonSearchEnabled"));
            }
        }

        /// <summary>
        /// Column header text with the arrow of the current direction when this column is the sort
        /// column; the plain text otherwise.
        /// </summary>
        public string ValidFromHeader
        {
            get
            {
                if(_currentSortOrder == SortOrder.ValidFromAscending)
                {
                    return Properties.Resources.PickupDlg_ValidFromHeader + " " + SortOrderAscendingSymbol;
                }
                else if(_currentSortOrder == SortOrder.ValidFromDescending)
                {
                    return Properties.Resources.PickupDlg_ValidFromHeader + " " + SortOrderDescendingSymbol;
                }
                return Properties.Resources.PickupDlg_ValidFromHeader;
            }
        }    

        public string OrderNumberHeader
        {
            get
            {
                if (_currentSortOrder == SortOrder.OrderNumberAscending)
                {
                    return Properties.Resources.PickupDlg_OrderNumberHeader + " " + SortOrderAscendingSymbol;
                }
                else if (_currentSortOrder == SortOrder.OrderNumberDescending)
                {
                    return Properties.Resources.PickupDlg_OrderNumberHeader + " " + SortOrderDescendingSymbol;
                }
                return Properties.Resources.PickupDlg_OrderNumberHeader;
            }
        }

        public string OrderDateHeader
        {
            get
            {
                if (_currentSortOrder == SortOrder.OrderDateAscending)
                {
                    return Properties.Resources.PickupDlg_OrderDateHeader + " " + SortOrderAscendingSymbol;
                }
                else if (_currentSortOrder == SortOrder.OrderDateDescending)
                {
                    return Properties.Resources.PickupDlg_OrderDateHeader + " " + SortOrderDescendingSymbol;
                }
                return Properties.Resources.PickupDlg_OrderDateHeader;
            }
        }

        public string OrderPriceHeader
        {
            get
            {
                if (_currentSortOrder == SortOrder.OrderPriceAscending)
                {
                    return Properties.Resources.PickupDlg_OrderPriceHeader + " " + SortOrderAscendingSymbol;
                }
                else if (_currentSortOrder == SortOrder.OrderPriceDescending)
                {
                    return Properties.Resources.PickupDlg_OrderPriceHeader + " " + SortOrderDescendingSymbol;
                }
                return Properties.Resources.PickupDlg_OrderPriceHeader;
            }
        }

        public string OrderContactNameHeader
        {
            get
            {
                if (_currentSortOrder == SortOrder.OrderContactNameAscending)
                {
                    return Properties.Resources.PickupDlg_OrderContactHeader + " " + SortOrderAscendingSymbol;
                }
                else if (_currentSortOrder == SortOrder.OrderContactNameDescending)
                {
                    return Properties.Resources.PickupDlg_OrderContactHeader + " " + SortOrderDescendingSymbol;
                }
                return Properties.Resources.PickupDlg_OrderContactHeader;
            }
        }


        /// <summary>
        /// The order of steps matters: ExtendedVisibility and the valid-from index are set before
        /// InitializeComponent, so their null-guarded UI code is skipped. The picker is then
        /// disabled explicitly once it exists, because index 0 (All) does not use it.
        /// </summary>
        public PickupDialog(SalesServiceManager salesServiceManager, bool bulkReservationProduction)
        {
            _salesServiceManager = salesServiceManager;
            ExtendedVisibility = bulkReservationProduction ? Visibility.Visible : Visibility.Collapsed;
            ComboBoxValidFromSelectedIndex = 0;
            B2CContact = null;
            
            this.DataContext = this;
            InitializeComponent();
            ButtonStartProductionEnabled = false;
            validFromDatePicker.IsEnabled = false;
        }

        /// <summary>
        /// get all reservations for given filter values
        /// </summary>
        OrderCollection GetReservations(SalesServiceManager salesServiceManager)
        {
            // The point of sale's sales channel short name is used as the value of each
            // pickup-device attribute.
            string assembledContext = salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelShortName;

            AllReservedOrdersSearchCriteria searchCriteria = new AllReservedOrdersSearchCriteria();
            searchCriteria.RestrictToOwnSalesChannel = false;
            // Only orders in Reserved status are requested; the contact filter is added only when
            // a contact has been chosen.
            searchCriteria.SalesStatus.AddRange(new List<SalesStatus> { SalesStatus.Reserved });
            searchCriteria.ConfirmationNumber = txtConfirmationNumber.Text;
            if(_b2cContact != null)
            {
                searchCriteria.ContactId = _b2cContact.Id;
            }

            // One attribute is added per catalog context, each created from that catalog's default
            // string attribute type, with key PICKUP_DEVICE and the sales channel name as its
            // value.
            if (_reservationsForOwnCashDesk)
            {
                searchCriteria.OrderAttributes = new List<AttributeInstance>();
                foreach (CatalogContext catalogContext in _salesServiceManager.GetCatalogContexts)
                {
                    var orderAttribute = catalogContext.Catalog.DefaultStringAttributeType.CreateAttribute(assembledContext);
                    orderAttribute.Key = "PICKUP_DEVICE";
                    searchCriteria.OrderAttributes.Add(orderAttribute);
                }
            }

            // When nothing has changed since the last search, the cached result is returned and
            // the service is not called.
            if (!RecentSearchCriteriaHasChanged)
            {
                return _orders;
            }

            OrderCollection orders = _salesServiceManager.GetAllReservedOrders(searchCriteria, true);
            OrderCollection validOrders = new OrderCollection();
            foreach (Order order in orders)
            {
                // Orders whose reserved products are not available are dropped; only the remaining
                // orders count as found.
                if(AppOrderHelper.ReservationProductsAvailable(order))
                {
                    validOrders.Add(order);
                }
            }

            // An empty result still saves the criteria and disables the search button, so the same
            // empty search is not repeated.
            if (validOrders.Count < 1)
            {
                MessageBox.Show(Properties.Resources.PickUp_NoReservationFound, Properties.Resources.PickUp_NoReservationFoundHeader, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            SaveSearchCriteria(searchCriteria);
            ButtonSearchEnabled = false;
            return validOrders;
        }

        /// <summary>
        /// Records what the last search used, for comparison in RecentSearchCriteriaHasChanged; the
        /// own-cash-desk value comes from the field, not from the criteria.
        /// </summary>
        private void SaveSearchCriteria(AllReservedOrdersSearchCriteria searchCriteria)
        {
            _recentSearchOrderContactId = searchCriteria.OrderContactId;
            _recentSearchConfirmationNumber = searchCriteria.ConfirmationNumber;
            _recentReservationsForOwnCashDesk = _reservationsForOwnCashDesk;
        }

        /// <summary>
        /// True when the contact, the own-cash-desk flag or the confirmation number text differs
        /// from the saved snapshot. No chosen contact counts as Guid.Empty.
        /// </summary>
        private bool RecentSearchCriteriaHasChanged
        {
            get
            {
                Guid? id = null;
                if (_b2cContact != null)
                {
                    id = _b2cContact.Id;
                }
                else
                {
                    id = Guid.Empty;
                }

                if (_recentSearchOrderContactId == id
                    &&  _recentReservationsForOwnCashDesk == _reservationsForOwnCashDesk
                    &&  _recentSearchConfirmationNumber == txtConfirmationNumber.Text)
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Rebuilds the bound rows from the cached orders. It filters by the valid-from limit,
        /// resolves a display name per contact, sorts the rows, ticks them all and enables the
        /// start-production button when any rows remain.
        /// </summary>
        private void FillPickupOrderList(OrderCollection orders)
        {
            // The constructor's property setters call this before InitializeComponent, when the
            // list view does not exist yet.
            if (pickupListView == null)
            {
                // dialog not yet initialized
                return;
            }
            pickupListView.ItemsSource = null;
            _pickupOrders = new List<PickupOrderVM>();
            // Before any successful search, an empty list is bound so the view shows no stale
            // rows.
            if (_orders == null)
            {
                pickupListView.ItemsSource = _pickupOrders;
                return;
            }
            foreach (Order order in orders)
            {
                // get contact
                string orderContact = string.Empty;
                // Orders without a contact keep an empty name. Otherwise the contact is fetched
                // from the service once per order, using first and last name if either is set,
                // else the Name field.
                if (order.ContactId != Guid.Empty)
                {
                    Contact c = _salesServiceManager.GetContact(order.ContactId);
                    if(!String.IsNullOrEmpty(c.FirstName) || !String.IsNullOrEmpty(c.LastName))
                    {
                        orderContact = c.FirstName + " " + c.LastName;
                    }
                    else if (!String.IsNullOrEmpty(c.Name))
                    {
                        orderContact = c.Name;
                    }
                }
                bool addOrderToList = true;
                DateTime validFrom = PickupOrderVM.GetEarliestValidFromDate(order);
                // Only the date parts are compared. With a limit of D+1, an order whose earliest
                // valid-from is D+1 at 23:00 is kept, and one at D+2 00:30 is dropped.
                if (validFrom.Date > _validFromDate.Date)
                {
                    addOrderToList = false;
                }
                
                if (addOrderToList)
                {
                    PickupOrderVM pickupOrder = new PickupOrderVM(order, orderContact, true);
                    // Each row reports selection changes, so the header checkbox and the
                    // start-production button follow single-row clicks.
                    pickupOrder.PropertyChanged += PickupOrderVM_PropertyChanged;
                    _pickupOrders.Add(pickupOrder);
                }
            }

            // The first fill sorts by valid-from ascending; later fills keep whatever column the
            // user chose.
            if (_currentSortOrder == SortOrder.None)
            {
                _currentSortOrder = SortOrder.ValidFromAscending;
            }
            _pickupOrders.Sort(new PickupOrderVMComparer(_currentSortOrder));
            UpdateHeaders();
            // Every refill starts with the header checkbox ticked.
            this.selectCheckBox.IsChecked = true;
            pickupListView.ItemsSource = _pickupOrders;
            ButtonStartProductionEnabled = _pickupOrders.Count > 0;
        }
        
        /// <summary>
        /// After a row's Selected flag changes, the header checkbox shows that common value when
        /// all rows agree and becomes indeterminate when they differ. For example, three rows with
        /// one unticked give null.
        /// </summary>
        private void PickupOrderVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool? isSelected = null;
            bool first = true;
            bool allSelected = true;

            if(e.PropertyName == "Selected")
            {
                foreach (PickupOrderVM pickupOrder in _pickupOrders)
                {
                    if (first)
                    {
                        isSelected = pickupOrder.Selected;
                        first = false;
                    }
                    else if(isSelected != pickupOrder.Selected)
                    {
                        allSelected = false;
                        break;
                    }
                }

                // The flag is cleared so that the indeterminate state set below is not turned into
                // unchecked by SelectCheckBox_Indeterminate.
                _byUser = false;
                if (allSelected)
                {
                    selectCheckBox.IsChecked = isSelected;
                }
                else
                {
                    selectCheckBox.IsChecked = null;
                }
                ButtonStartProductionEnabled = SelectedCount > 0;
                _byUser = true;
            }

        }

        /// <summary>
        /// Counts the ticked rows of the current list; gives 0 when the list is null or empty.
        /// </summary>
        private int SelectedCount
        {
            get
            {
                if (_pickupOrders == null || _pickupOrders.Count == 0)
                {
                    return 0;
                }
                int selected = 0;
                foreach (PickupOrderVM pickupOrder in _pickupOrders)
                {
                    if (pickupOrder.Selected)
                    {
                        selected++;
                    }
                }
                return selected;
            }
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult tells the caller to read SelectedOrders; Close follows.
            DialogResult = true;
            Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void ButtonSearch_Click(object sender, RoutedEventArgs e)
        {
            bool bulkReservationProduction = false;

            // A search needs at least one filter: a confirmation number, the own-cash-desk flag or
            // a contact.
            if (string.IsNullOrEmpty(txtConfirmationNumber.Text) && !_reservationsForOwnCashDesk && _b2cContact == null && bulkReservationProduction == false)
            {
                MessageBox.Show(Properties.Resources.PickupDlg_NoFilterCriteriaSelected, Properties.Resources.Common_Error, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The wait cursor covers both the service call and the list rebuild, and the finally
            // block restores it.
            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.Wait;
								_orders = GetReservations(_salesServiceManager);
                FillPickupOrderList(_orders);
            }
            catch (Exception ex)
            {
                // The cursor is restored before the error box opens, so the box is not shown with
                // the wait cursor.
                Cursor = old;
                MessageBox.Show(ex.Message, Properties.Resources.Common_Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Cursor = old;
            }
        }

        private void ButtonContactSelect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The current contact is passed so the selection dialog can preselect it;
                // Guid.Empty means none.
                Guid selectedContactId = _b2cContact != null ? _b2cContact.Id : Guid.Empty;
                ContactSelectionDlg contactSelectionDlg = new ContactSelectionDlg(_salesServiceManager, selectedContactId);
                contactSelectionDlg.Owner = this;
                contactSelectionDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Only a confirmed selection replaces the contact; cancelling leaves the filter
                // and the button state unchanged.
                if (contactSelectionDlg.ShowDialog() == true)
                {
                    B2CContact = contactSelectionDlg.GetContactContract();
                    ButtonSearchEnabled = RecentSearchCriteriaHasChanged;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ButtonContactDelete_Click(object sender, RoutedEventArgs e)
        {
            B2CContact = null;
            ButtonSearchEnabled = RecentSearchCriteriaHasChanged;
        }

        private void ButtonNumberDelete_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the text raises TextChanged, which re-evaluates the search button.
            txtConfirmationNumber.Text = "";
            txtConfirmationNumber.Focus();
        }


        /// <summary>
        /// Ticks every row and rebinds the list view, because the plain List raises no change
        /// notification for the rows.
        /// </summary>
        private void SelectCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _byUser = false;
            foreach (PickupOrderVM pickupOrder in _pickupOrders)
            {
                pickupOrder.Selected = true;
            }
            pickupListView.ItemsSource = null;
            pickupListView.ItemsSource = _pickupOrders;
            ButtonStartProductionEnabled = _pickupOrders.Count > 0;
            _byUser = true;
        }

        /// <summary>
        /// Unticks every row, rebinds the list view to show it and disables the start-production
        /// button.
        /// </summary>
        private void SelectCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            _byUser = false;
            foreach (PickupOrderVM pickupOrder in _pickupOrders)
            {
                pickupOrder.Selected = false;
            }
            pickupListView.ItemsSource = null;
            pickupListView.ItemsSource = _pickupOrders;
            ButtonStartProductionEnabled = false;
            _byUser = true;
        }

        /// <summary>
        /// A user click that cycles the three-state checkbox to indeterminate is turned into
        /// unchecked, which unticks all rows. Indeterminate set by the code itself, with _byUser
        /// false, is left as it is.
        /// </summary>
        private void SelectCheckBox_Indeterminate(object sender, RoutedEventArgs e)
        {
            if (_byUser)
            {
                this.selectCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// The first click on this header sorts ascending; a second click flips to descending; and
        /// a later click flips back. Clicking another column first resets to that column's
        /// ascending order.
        /// </summary>
        private void ValidFromHeader_Clicked(object sender, RoutedEventArgs e)
        {
            if (_currentSortOrder == SortOrder.ValidFromAscending)
            {
                _currentSortOrder = SortOrder.ValidFromDescending;
                
            }
            else
            {
                _currentSortOrder = SortOrder.ValidFromAscending;
            }
            SortAndUpdateList();
            UpdateHeaders();

        }

        /// <summary>
        /// All five headers are re-announced, so the arrow leaves the old column and appears on the
        /// new one.
        /// </summary>
        private void UpdateHeaders()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ValidFromHeader"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OrderNumberHeader"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OrderDateHeader"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OrderContactNameHeader"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("OrderPriceHeader"));
        }

        /// <summary>
        /// List.Sort does not notify the view, so ItemsSource is reset to make the new order
        /// visible.
        /// </summary>
        private void SortAndUpdateList()
        {
            _pickupOrders.Sort(new PickupOrderVMComparer(_currentSortOrder));
            pickupListView.ItemsSource = null;
            pickupListView.ItemsSource = _pickupOrders;
        }

        private class PickupOrderVMComparer : IComparer<PickupOrderVM>
        {
            SortOrder _sortOrder;
            public PickupOrderVMComparer(SortOrder sortOrder)
            {
                _sortOrder = sortOrder;
            }

            /// <summary>
            /// The descending cases swap the arguments of the ascending comparison; None and any
            /// other value return 0.
            /// </summary>
            public int Compare(PickupOrderVM x, PickupOrderVM y)
            {
                switch (_sortOrder)
                {
                    case SortOrder.ValidFromAscending:
                        return x.ValidFrom.CompareTo(y.ValidFrom);
                    case SortOrder.ValidFromDescending:
                        return y.ValidFrom.CompareTo(x.ValidFrom);
                    case SortOrder.OrderNumberAscending:
                        return x.ConfirmationNumber.CompareTo(y.ConfirmationNumber);
                    case SortOrder.OrderNumberDescending:
                        return y.ConfirmationNumber.CompareTo(x.ConfirmationNumber);
                    case SortOrder.OrderDateAscending:
                        return x.Order.Date.CompareTo(y.Order.Date);
                    case SortOrder.OrderDateDescending:
                        return y.Order.Date.CompareTo(x.Order.Date);
                    case SortOrder.OrderContactNameAscending:
                        return x.OrderContact.CompareTo(y.OrderContact);
                    case SortOrder.OrderContactNameDescending:
                        return y.OrderContact.CompareTo(x.OrderContact);
                    case SortOrder.OrderPriceAscending:
                        return x.Order.Price.CompareTo(y.Order.Price);
                    case SortOrder.OrderPriceDescending:
                        return y.Order.Price.CompareTo(x.Order.Price);
                }
                return 0;
            }
        }

        /// <summary>
        /// Same toggle as ValidFromHeader_Clicked, for the contact name column.
        /// </summary>
        private void OrderCustomerHeader_Clicked(object sender, RoutedEventArgs e)
        {
            if (_currentSortOrder == SortOrder.OrderContactNameAscending)
            {
                _currentSortOrder = SortOrder.OrderContactNameDescending;

            }
            else
            {
                _currentSortOrder = SortOrder.OrderContactNameAscending;
            }
            SortAndUpdateList();
            UpdateHeaders();
        }

        /// <summary>
        /// Same toggle, for the order price column.
        /// </summary>
        private void OrderPriceHeader_Clicked(object sender, RoutedEventArgs e)
        {
            if (_currentSortOrder == SortOrder.OrderPriceAscending)
            {
                _currentSortOrder = SortOrder.OrderPriceDescending;

            }
            else
            {
                _currentSortOrder = SortOrder.OrderPriceAscending;
            }
            SortAndUpdateList();
            UpdateHeaders();
        }

        /// <summary>
        /// Same toggle, for the order date column.
        /// </summary>
        private void OrderDateHeader_Clicked(object sender, RoutedEventArgs e)
        {
            if (_currentSortOrder == SortOrder.OrderDateAscending)
            {
                _currentSortOrder = SortOrder.OrderDateDescending;

            }
            else
            {
                _currentSortOrder = SortOrder.OrderDateAscending;
            }
            SortAndUpdateList();
            UpdateHeaders();
        }

        /// <summary>
        /// Same toggle, for the confirmation number column.
        /// </summary>
        private void OrderNumberHeader_Clicked(object sender, RoutedEventArgs e)
        {
            if (_currentSortOrder == SortOrder.OrderNumberAscending)
            {
                _currentSortOrder = SortOrder.OrderNumberDescending;

            }
            else
            {
                _currentSortOrder = SortOrder.OrderNumberAscending;
            }
            SortAndUpdateList();
            UpdateHeaders();
        }

        /// <summary>
        /// Each edit re-compares the text with the last search, so retyping the previous number
        /// disables the search button again.
        /// </summary>
        private void txtConfirmationNumber_TextChanged(object sender, TextChangedEventArgs e)
        {
            ButtonSearchEnabled = RecentSearchCriteriaHasChanged;
        }
    }
}
