/*
 * Lets the user search reserved orders by confirmation number and pick one, which the caller reads
 * back through Reservation after the dialog closes with OK. A search click builds criteria for
 * valid orders, asks the sales service manager for them and keeps the result in _reservations.
 * UpdateOrderList then rebuilds the four-column list, looking up each order's contact name,
 * tagging every row with its Order, selecting the first row and sorting. One ReservationComparer
 * instance, installed as the list's sorter, holds the sort column and direction. Column clicks
 * change that comparer and re-sort, and UpdateListViewHeader writes the matching sign into the
 * header from the saved original texts. Selection changes and double clicks keep _reservation and
 * the OK button in step with the selected row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using TorvoZo.ApplicationBase;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// This is a dialog that allows the user to find and select a reservation order.
    /// </summary>
    public class PickUpForm : Form
    {
        #region Member

        /// <summary>
        /// Backend proxy passed in by the constructor; used for the search and for one contact
        /// lookup per listed order.
        /// </summary>
        private SalesServiceManager _salesServiceManager;
        /// <summary>
        /// Result of the last successful search; null until one succeeds, and left unchanged when a
        /// search throws, so the list keeps the previous rows.
        /// </summary>
        private OrderCollection _reservations;
        /// <summary>
        /// When true, a search may run with an empty confirmation number; it is reset to false
        /// before each query, so the next empty search is refused again.
        /// </summary>
        private bool _searchAll;
        /// <summary>
        /// The order behind the selected row, set by UpdateOrderList, by selection changes and by
        /// double clicks; clearing the selection disables OK but leaves the last value here.
        /// </summary>
        private Order _reservation;

        #endregion

        #region Properties

        /// <summary>
        /// Read by the caller after ShowDialog returns OK.
        /// </summary>
        public Order Reservation
        {
            get { return _reservation; }
            set { _reservation = value; }
        }

        #endregion
      
        # region designer members
        private System.ComponentModel.IContainer components;
        private ListView listViewReservations;
        private Panel panelSearchCriteria;
        private Label labelOrderConfirmationNumber;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonSearch;
        private TextBox textBoxOrderConfirmationNumber;
        private ColumnHeader columnHeaderDate;
        private ColumnHeader columnHeaderConfirmationNumber;
        private ColumnHeader columnHeaderCustomer;
        private ColumnHeader columnHeaderPrice;
        private Panel panelUserControl;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;

        /// <exclude/>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and layout come from the form's resource file through ApplyResources. OK
        /// and Cancel carry DialogResult values, so clicking either closes the modal dialog with
        /// that result without a click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickUpForm));
            this.labelOrderConfirmationNumber = new System.Windows.Forms.Label();
            this.textBoxOrderConfirmationNumber = new System.Windows.Forms.TextBox();
            this.buttonSearch = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelSearchCriteria = new System.Windows.Forms.Panel();
            this.listViewReservations = new System.Windows.Forms.ListView();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConfirmationNumber = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCustomer = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonOK = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelSearchCriteria.SuspendLayout();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelOrderConfirmationNumber
            // 
            resources.ApplyResources(this.labelOrderConfirmationNumber, "labelOrderConfirmationNumber");
            this.labelOrderConfirmationNumber.Name = "labelOrderConfirmationNumber";
            // 
            // textBoxOrderConfirmationNumber
            // 
            resources.ApplyResources(this.textBoxOrderConfirmationNumber, "textBoxOrderConfirmationNumber");
            this.textBoxOrderConfirmationNumber.Name = "textBoxOrderConfirmationNumber";
            // 
            // buttonSearch
            // 
            this.buttonSearch.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonSearch.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(227, 228, 229);
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.ForeColor = System.Drawing.Color.White;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // panelSearchCriteria
            // 
            this.panelSearchCriteria.BackColor = System.Drawing.Color.FromArgb(227, 228, 229);
            this.panelSearchCriteria.Controls.Add(this.labelOrderConfirmationNumber);
            this.panelSearchCriteria.Controls.Add(this.buttonSearch);
            this.panelSearchCriteria.Controls.Add(this.textBoxOrderConfirmationNumber);
            resources.ApplyResources(this.panelSearchCriteria, "panelSearchCriteria");
            this.panelSearchCriteria.Name = "panelSearchCriteria";
            // 
            // listViewReservations
            // 
            resources.ApplyResources(this.listViewReservations, "listViewReservations");
            this.listViewReservations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderConfirmationNumber,
            this.columnHeaderCustomer,
            this.columnHeaderPrice});
            this.listViewReservations.FullRowSelect = true;
            this.listViewReservations.GridLines = true;
            this.listViewReservations.HideSelection = false;
            this.listViewReservations.MultiSelect = false;
            this.listViewReservations.Name = "listViewReservations";
            this.listViewReservations.UseCompatibleStateImageBehavior = false;
            this.listViewReservations.View = System.Windows.Forms.View.Details;
            this.listViewReservations.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewReservations_ColumnClick);
            this.listViewReservations.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listViewReservations_DrawColumnHeader);
            this.listViewReservations.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewReservations_DrawItem);
            this.listViewReservations.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewReservations_DrawSubItem);
            this.listViewReservations.SelectedIndexChanged += new System.EventHandler(this.listViewReservations_SelectedIndexChanged);
            this.listViewReservations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewReservations_MouseDoubleClick);
            // 
            // columnHeaderDate
            // 
            resources.ApplyResources(this.columnHeaderDate, "columnHeaderDate");
            // 
            // columnHeaderConfirmationNumber
            // 
            resources.ApplyResources(this.columnHeaderConfirmationNumber, "columnHeaderConfirmationNumber");
            // 
            // columnHeaderCustomer
            // 
            resources.ApplyResources(this.columnHeaderCustomer, "columnHeaderCustomer");
            // 
            // columnHeaderPrice
            // 
            resources.ApplyResources(this.columnHeaderPrice, "columnHeaderPrice");
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = System.Drawing.Color.White;
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.panelUserControl.Controls.Add(this.listViewReservations);
            this.panelUserControl.Controls.Add(this.panelSearchCriteria);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false; 
            // 
            // PickUpForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelUserControl);
            this.Name = "PickUpForm";
            this.panelSearchCriteria.ResumeLayout(false);
            this.panelSearchCriteria.PerformLayout();
            this.panelUserControl.ResumeLayout(false);
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #region Class ReservationComparer
        /// <summary>
        /// Orders ListView rows by the Order stored in each row's Tag, using the field and
        /// direction held in this instance.
        /// </summary>
        private class ReservationComparer : IComparer
        {
            #region Types
            public enum ReservationComparerFieldEnum
            {
                ConfirmationNumber,
                Date,
                Contact,
                Price,
                SalesChannel
            }
            #endregion

            #region Members
            /// <summary>
            /// Starts as ConfirmationNumber, the enum's zero value, so the first sort is by
            /// confirmation number ascending.
            /// </summary>
            private ReservationComparerFieldEnum _reservationComparerField;
            private bool _ascending = true;
            #endregion

            #region Properties
            public bool Ascending
            {
                get { return _ascending; }
            }

            public ReservationComparerFieldEnum ReservationComparerField
            {
                get { return _reservationComparerField; }
                // Any assignment resets the direction to ascending, even when the field is
                // unchanged; ColumnClick only assigns a different field and toggles otherwise.
                set
                {
                    _ascending = true;
                    _reservationComparerField = value;
                }
            }
            #endregion

            #region IComparer Members

            /// <summary>
            /// If either row's Tag is not an Order, the rows count as equal (0) and keep no defined
            /// order between them.
            /// </summary>
            public int Compare(object x, object y)
            {
                ListViewItem valuex = x as ListViewItem;
                ListViewItem valuey = y as ListViewItem;
                Order orderx = valuex.Tag as Order;
                Order ordery = valuey.Tag as Order;
                int result = 0;

                if (null == orderx || null == ordery)
                {
                    return 0;
                }

                switch (_reservationComparerField)
                {
                    case ReservationComparerFieldEnum.ConfirmationNumber:
                        result = orderx.ConfirmationNumber.CompareTo(ordery.ConfirmationNumber);
                        break;
                    case ReservationComparerFieldEnum.Date:
                        result = orderx.Date.CompareTo(ordery.Date);
                        break;
                    case ReservationComparerFieldEnum.Price:
                        result = orderx.Price.CompareTo(ordery.Price);
                        break;
                    case ReservationComparerFieldEnum.SalesChannel:
                        result = orderx.Seller.SalesChannelShortName.CompareTo(
                            ordery.Seller.SalesChannelShortName);
                        break;
                    // Contact compares the name text shown in sub-item 2, which UpdateOrderList
                    // built from the contact lookup, rather than a field of the Order.
                    case ReservationComparerFieldEnum.Contact:
                        result = valuex.SubItems[2].Text.CompareTo(valuey.SubItems[2].Text);
                        break;
                    default:
                        break;
                }

                // Descending order just negates the result, e.g. a Date comparison of 1 becomes
                // -1.
                return _ascending ? result : -result;
            }

            #endregion

            #region Methods

            internal void ToggleAscending()
            {
                _ascending = !_ascending;
            }

            #endregion
        }
        #endregion
     
        # endregion
        /// <summary>
        /// Header texts as set by the resources, kept by column index so UpdateListViewHeader can
        /// strip the sort sign before adding a new one.
        /// </summary>
        List<string> _originalListViewHeaderText = new List<string>();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesServiceManager">Sales service manager WCF proxy for contacting the backend.</param>
        public PickUpForm(SalesServiceManager salesServiceManager)
        {
            // Must run first: the columns and their resource texts exist only after it.
            InitializeComponent();

            _salesServiceManager = salesServiceManager;
            buttonOK.Enabled = false;  // no item selected yet
            // Every handler casts ListViewItemSorter back to ReservationComparer, so any other
            // sorter type here would make those casts throw InvalidCastException.
            listViewReservations.ListViewItemSorter = new ReservationComparer();

            // Store the original column header texts, so that sorting signs can be
            // added to and removed from them later on.
            foreach (ColumnHeader h in listViewReservations.Columns)
            {
                _originalListViewHeaderText.Add(h.Text);
            }

            buttonSearch.KeyDown += new KeyEventHandler(buttonSearch_KeyDown);
        }
   
        /// <summary>
        /// Resets every header to its saved text, then appends the sign for the current field and
        /// direction. With zero or one row no sign is shown, and a field without a case here gets
        /// none.
        /// </summary>
        void UpdateListViewHeader()
        {
            var sorter = (ReservationComparer)listViewReservations.ListViewItemSorter;
            // remove sorting-signs from all headers
            for (int i = 0; i < listViewReservations.Columns.Count; i++)
            {
                listViewReservations.Columns[i].Text = _originalListViewHeaderText[i];
            }

            // put a sorting-sign into the correct header
            if (listViewReservations.Items.Count > 1)
            {
                string sortSign = sorter.Ascending ? "  ꜛ" : "  ꜜ";


                // Column indexes here must match the sub-item order built in UpdateOrderList and
                // the mapping in ColumnClick.
                switch (sorter.ReservationComparerField)
                {
                    case ReservationComparer.ReservationComparerFieldEnum.Date:
                        listViewReservations.Columns[0].Text += sortSign;
                        break;
                    case ReservationComparer.ReservationComparerFieldEnum.ConfirmationNumber:
                        listViewReservations.Columns[1].Text += sortSign;
                        break;
                    case ReservationComparer.ReservationComparerFieldEnum.Contact:
                        listViewReservations.Columns[2].Text += sortSign;
                        break;
                    case ReservationComparer.ReservationComparerFieldEnum.Price:
                        listViewReservations.Columns[3].Text += sortSign;
                        break;
                }
            }
        }


        /// <summary>
        /// Refuses an empty confirmation number unless _searchAll is set, then queries the backend
        /// with a wait cursor. The finally block restores the saved cursor on every path.
        /// </summary>
        void buttonSearch_Click(object sender, EventArgs e)
        {         
            if (string.IsNullOrEmpty(textBoxOrderConfirmationNumber.Text) && !_searchAll)
            {
                StandardMessageBox.Show(Properties.Resources.PickUp_NoReservationNumberEntered,
                    Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    Properties.Resources.PickUp_NoReservationNumberEntered_Header);
                return;
            }

            _searchAll = false;

            Cursor wcursor = this.Cursor;
            Cursor = Cursors.WaitCursor;

            // Searches all sales channels, not just the own one, and only orders with sales status
            // Valid.
            var searchCriteria = new AllReservedOrdersSearchCriteria();
            searchCriteria.ConfirmationNumber = textBoxOrderConfirmationNumber.Text;
            searchCriteria.RestrictToOwnSalesChannel = false;
            searchCriteria.SalesStatus.AddRange(new List<SalesStatus>() { SalesStatus.Valid });

            try
            {
                // Retrieve reservations
                _reservations = _salesServiceManager.GetAllReservedOrders(searchCriteria, true);

                // show 'no reservations found'
                Cursor = wcursor;
                // An empty result still falls through to UpdateOrderList, so old rows are cleared
                // and OK is disabled after the message.
                if (_reservations.Count < 1)
                {
                    StandardMessageBox.Show(Properties.Resources.PickUp_NoReservationFound,
                        Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        Properties.Resources.PickUp_NoReservationFoundHeader);
                }
                UpdateOrderList();
            }

            catch (SalesServiceManagerException sex)
            {
                Cursor = wcursor;
                // Show error message appropriate for given error code and return if an error occured.
                if (SalesServiceErrorCode.DTA_ConfirmationNumberIllegal == sex.ErrorCode)
                {
                    StandardMessageBox.Show(
                        Properties.Resources.PickUp_ErrorReservationNumberIllegal,
                        Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        Properties.Resources.PickUp_ErrorRetrievingReservationsHeader);
                }
                else
                {
                    StandardMessageBox.Show(Properties.Resources.PickUp_ErrorRetrievingReservations,
                        Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information,
                        Properties.Resources.PickUp_ErrorRetrievingReservationsHeader);
                }
            }

            catch (Exception ex)
            {
                Cursor = wcursor;
                StandardMessageBox.Show(Properties.Resources.PickUp_ErrorRetrievingReservations,
                    Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    Properties.Resources.PickUp_ErrorRetrievingReservationsHeader);
                Trace.Write("PickUpForm: Error retrieving reservations: '" + ex.Message + "'",
                    System.Diagnostics.TraceLevel.Error);
            }
            finally
            {
                Cursor = wcursor;
            }
        }

        /// <summary>
        /// Update the order list view.
        /// </summary>
        private void UpdateOrderList()
        {
            // The list is rebuilt from scratch. A null _reservations just leaves it empty with OK
            // disabled.
            listViewReservations.Items.Clear();
            if (null != _reservations)
            {
                foreach (Order order in _reservations)
                {
                    string contactName = string.Empty;

                    // Get Contact
                    if (Guid.Empty != order.ContactId)
                    {
                        Oss.Contacts.Contact contact = _salesServiceManager.GetContact(order.ContactId);
                        // First and last name win if either is non-empty: a first name with an
                        // empty last name gives that name plus a trailing space. Otherwise the
                        // contact's Name is used, else the cell stays empty.
                        if (!string.IsNullOrEmpty(contact.FirstName)
                            || !string.IsNullOrEmpty(contact.LastName))
                        {
                            contactName = contact.FirstName + " " + contact.LastName;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(contact.Name))
                            {
                                contactName = contact.Name;
                            }
                        }
                    }

                    // Date and price use their default ToString formatting. Cell order (date,
                    // confirmation number, contact, price) is what the comparer's SubItems[2] and
                    // the header indexes rely on.
                    ListViewItem item = new ListViewItem(order.Date.ToString());
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, order.ConfirmationNumber));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, contactName));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, order.Price.ActualPrice.ToString()));
                    // The Tag is how the comparer and the selection handlers get back to the
                    // Order.
                    item.Tag = order;

                    listViewReservations.Items.Add(item);
                }
            }

            // Select first item
            if (listViewReservations.Items.Count > 0)
            {
                // The first row in service order is selected and stored before sorting, so after
                // Sort it may no longer be the top row.
                listViewReservations.Items[0].Selected = true;
                _reservation = listViewReservations.Items[0].Tag as Order;
                listViewReservations.Update();
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }

            // Re-applies the comparer's current field and direction, so new results keep the
            // column the user chose.
            listViewReservations.Sort();
            UpdateListViewHeader();
        }

        /// <summary>
        /// Keeps OK enabled only while a row is selected.
        /// </summary>
        void listViewReservations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 < listViewReservations.SelectedItems.Count)
            {
                // Set reservation
                _reservation = listViewReservations.SelectedItems[0].Tag as Order;
                
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        /// <summary>
        /// Maps column 0 to Date, 1 to ConfirmationNumber, 2 to Contact and 3 to Price, with Date
        /// for any other index. Clicking the current column flips the direction; another column
        /// sorts ascending by it. Starting from the default, a first click on column 1 gives
        /// descending and a second gives ascending.
        /// </summary>
        void listViewReservations_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ReservationComparer.ReservationComparerFieldEnum field =
                ReservationComparer.ReservationComparerFieldEnum.Date;

            ReservationComparer comparer = (ReservationComparer)listViewReservations.ListViewItemSorter;

            switch (e.Column)
            {
                case 0:
                    field = ReservationComparer.ReservationComparerFieldEnum.Date;
                    break;
                case 1:
                    field = ReservationComparer.ReservationComparerFieldEnum.ConfirmationNumber;
                    break;
                case 2:
                    field = ReservationComparer.ReservationComparerFieldEnum.Contact;
                    break;
                case 3:
                    field = ReservationComparer.ReservationComparerFieldEnum.Price;
                    break;
            }

            if (comparer.ReservationComparerField == field)
            {
                comparer.ToggleAscending();
            }
            else
            {
                comparer.ReservationComparerField = field;
            }
            listViewReservations.Sort();
            UpdateListViewHeader();        
        }

        /// <summary>
        /// Leaves header painting to the control.
        /// </summary>
        void listViewReservations_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        void DrawSortSign(System.Drawing.Rectangle rect, System.Drawing.Graphics graphics, int columnIndex)
        {
            int sort = 1;
            System.Drawing.Point[] arrowPic = new System.Drawing.Point[3];
            if (sort == 1)
            {
                arrowPic[0] = new System.Drawing.Point(5, 0);
                arrowPic[1] = new System.Drawing.Point(0, 5);
                arrowPic[2] = new System.Drawing.Point(10, 5);
            }
            else
            {
                arrowPic[0] = new System.Drawing.Point(0, 0);
                arrowPic[1] = new System.Drawing.Point(10, 0);
                arrowPic[2] = new System.Drawing.Point(5, 5);
            }

            var arrow = new Bitmap(10, 10);
            System.Drawing.Graphics.FromImage(arrow).FillPolygon(System.Drawing.Brushes.LightBlue, arrowPic);

            int width = 760;
            graphics.DrawImage(arrow, width, 10);
        }

        void listViewReservations_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        void listViewReservations_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }


        /// <summary>
        /// A double click on a selected row accepts it like OK: it stores the order, sets
        /// DialogResult to OK and closes the form.
        /// </summary>
        void listViewReservations_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (0 < listViewReservations.SelectedItems.Count)
            {
                // Set reservation
                _reservation = listViewReservations.SelectedItems[0].Tag as Order;

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        void buttonSearch_KeyDown(object sender, KeyEventArgs e)
        {
            var keyData = e.KeyData;
        }
    }
}
