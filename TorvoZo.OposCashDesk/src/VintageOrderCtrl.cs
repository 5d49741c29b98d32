/*
 * Shows an order's items as rows of a grid inside a scrollable panel, and offers cell-filling
 * helpers that a derived control calls from FillTable to build product, quantity, price, data
 * carrier, consumer category, status symbol and add-on cells. Every refresh goes through
 * UpdateView with a hint: Reset throws the grid away and builds a new one, while the other hints
 * refill the existing grid, and most setters return early on QuantityChanged and
 * AdditionalProductChanged so their interactive controls survive. Each cell is found or created by
 * column and row through GetLabel and GetPanel, and each control's Tag holds its order item so
 * event handlers can reach it. Plus and minus clicks collect target quantities in a dictionary
 * that a 250 ms timer applies through ChangeQuantity. Typed quantities, add-on checkboxes, data
 * carrier choices and the remove icon write to the order items directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.ApplicationBase;
using TorvoZo.OposCashDesk.Properties;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss;

namespace TorvoZo.OposCashDesk
{
    class VintageOrderCtrl : Panel
    {
        #region Fields
        /// <summary>
        /// Replaced by a new table on every Reset. Row 0 holds the header labels written by
        /// SetHeader, and GetLabel and GetPanel look up or create the other cells by column and
        /// row.
        /// </summary>
        protected TableLayoutPanel _table;
        Order _order;
        protected SalesServiceManager _salesServiceManager;
        bool _productionMode = false;
        /// <summary>
        /// Hint of the refresh in progress. UpdateView sets it before FillTable runs, and the cell
        /// setters read it to decide whether to leave their cells as they are.
        /// </summary>
        protected UpdateHint _currentHint;

        /// <summary>
        /// Cycled by SetProductNameForLockerAssignment: number 1 maps to index 0, number 10 to
        /// index 9, and number 11 wraps back to index 0 because (11 - 1) % 10 is 0.
        /// </summary>
        protected Color[] lockerAssigmentColors = new Color[] { Color.LightSkyBlue , Color.LimeGreen , Color.LightSalmon , Color.Gold, Color.Silver, Color.Snow, Color.Cyan, Color.Chocolate, Color.Orchid, Color.NavajoWhite };

        /// <summary>
        /// Background given to newly created label and panel cells in even rows (0, 2, 4, and so
        /// on), which produces alternating row shading. Reused cells keep whatever colour they
        /// already had.
        /// </summary>
        private Color EvenRowColor = Color.FromArgb(242, 242, 242);

        /// <summary>
        /// One tooltip per symbol picture box. A reused picture box has its old tooltip removed and
        /// its entry dropped before a new one is attached, so adding the key again does not
        /// collide.
        /// </summary>
        private Dictionary<PictureBox, ToolTip> toolTips = new Dictionary<PictureBox, ToolTip>();
        /// <summary>
        /// Pending target quantities from the plus and minus buttons, keyed by order item.
        /// ApplyPendingQuantityChanges writes them to the items and then empties the dictionary.
        /// </summary>
        private Dictionary<OrderItem, decimal> orderItemQuantity = new Dictionary<OrderItem, decimal>();
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread. Each plus or minus click stops and
        /// restarts it, so pending quantities are applied only after 250 ms without a further
        /// click.
        /// </summary>
        Timer _timer;
        /// <summary>
        /// Cleared while the buttons write a pending value into the quantity text box. This stops
        /// textBoxQuantity_TextChanged from applying that value to the order item at once, which
        /// would bypass the timer.
        /// </summary>
        private bool _handleQuantityTextChangedEvent = true;
        #endregion

        #region Public Methods
        /// <summary>
        /// AutoScroll lets the auto-sized grid scroll inside the panel when it grows larger than
        /// the panel. The timer is created here but is started only by the plus and minus buttons.
        /// </summary>
        public VintageOrderCtrl()
        {
            AutoScroll = true;

            // Initialize the timer
            this.InitTimer();
        }
        #endregion

        #region Public Properties
        public Order Order
        {
            get
            {
                return _order;
            }
            set
            {
                // Assigning the same non-null order refills the existing cells in place. A
                // different order, or null, replaces the reference and rebuilds the grid; with
                // null, or an order without items, the new table is attached with nothing filled.
                if (_order == value && value != null)
                {
                    UpdateView(UpdateHint.Update);
                    return;
                }

                _order = value;
                UpdateView(UpdateHint.Reset);
            }
        }
        public SalesServiceManager SalesServiceManager
        {
            get
            {
                return _salesServiceManager;
            }
            set
            {
                _salesServiceManager = value;
            }
        }
        /// <summary>
        /// When true, SetSymbol shows a print-status image in place of the clickable remove icon.
        /// </summary>
        public bool ProductionMode
        {
            get { return _productionMode; }
            set { _productionMode = value; }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised after a quantity has been written to an order item and the view refreshed. This
        /// happens for typed values and for values applied by the timer, once per changed item.
        /// </summary>
        public event QuantityChanged OnQuantityChanged;
        public delegate void QuantityChanged(object sender, EventArgs e);

        /// <summary>
        /// Raised after an add-on checkbox has added or removed a child item, the root item's price
        /// has been recalculated and the view refreshed.
        /// </summary>
        public event AdditionalItemsChanged OnAdditionalItemsChanged;
        public delegate void AdditionalItemsChanged(object sender, EventArgs e);

        /// <summary>
        /// Raised after the remove icon has taken an item out of the order, and before the grid is
        /// rebuilt with a Reset.
        /// </summary>
        public event OrderItemRemoved OnOrderItemRemoved;
        public delegate void OrderItemRemoved(object sender, EventArgs e);
        #endregion

        #region Public Classes
        /// <summary>
        /// An entry of the data carrier combo box. It pairs a media type with the e-ticket flag,
        /// and its ToString gives the text the combo box displays.
        /// </summary>
        public class DataCarrierType
        {
            public TicketMediaType TicketMediaType { get; }
            public bool ETicket { get; }

            public DataCarrierType(TicketMediaType ticketMediaType, bool eTicket)
            {
                this.TicketMediaType = ticketMediaType;
                this.ETicket = eTicket;
            }

            /// <summary>
            /// E-ticket entries show the e-ticket resource text whatever their media type is; every
            /// other entry shows the media type's enum name.
            /// </summary>
            public override string ToString()
            {
                if (ETicket)
                {
                    return Resources.eTicket;
                }
                return TicketMediaType.ToString();
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Empty here. UpdateView calls it only when Order is non-null and has at least one item,
        /// so overrides can rely on both.
        /// </summary>
        protected virtual void FillTable()
        {
        }
        protected virtual void UpdateView(UpdateHint hint)
        {
            // The hint is stored before FillTable runs because the cell setters read _currentHint
            // to choose which cells to skip during this pass.
            _currentHint = hint;

            if (hint == UpdateHint.Reset)
            {

                // Reset removes the old table from the panel and builds a fresh one, so no
                // control, handler or tooltip from the previous table is reused in the new cells.
                Controls.Clear();

                InitTable();

                if ((Order != null) && (Order.OrderItemsCount > 0))
                {
                    FillTable();
                }
                
                Controls.Add(_table);
            }
            else
            {
                // Other hints refill the existing table in place. Suspending layout around
                // FillTable holds back relayout until all cells have been updated.
                _table.SuspendLayout();

                if ((Order != null) && (Order.OrderItemsCount > 0))
                {
                    FillTable();
                }

                _table.ResumeLayout();
            }
        }
        /// <summary>
        /// Only creates and configures the table; UpdateView adds it to the panel. The table starts
        /// at the panel's current size and, with GrowAndShrink auto sizing, then resizes to its
        /// content.
        /// </summary>
        protected virtual void InitTable()
        {
            _table = new TableLayoutPanelWithoutFlicker();
            _table.AutoSize = true;
            _table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _table.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            _table.Width = Width;
            _table.Height = Height;
            _table.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
        }
        #endregion

        #region Cell filling methods

        #region ETicketSymbol
        /// <summary>
        /// Reuses a picture box already in the cell, dropping its old tooltip, and then picks the
        /// icon from the catalog's e-ticket type for the item's product, consumer category and
        /// price category. Unlike SetSymbol it runs on every hint. For any other e-ticket type the
        /// image stays empty and no tooltip is added.
        /// </summary>
        protected void SetETicketSymbol(int column, int row, OrderItem orderItem)
        {
            Panel panel = GetPanel(column, row);

            PictureBox pictureBox = null;
            if (panel.Controls.Count > 0)
            {
                pictureBox = panel.Controls[0] as PictureBox;
            }
            if (pictureBox == null)
            {
                pictureBox = new PictureBox();
                pictureBox.Location = new Point(5, 2);
                pictureBox.Margin = new Padding(5, 2, 5, 2);
                pictureBox.Padding = new Padding(0);
                pictureBox.Image = null;
                pictureBox.Size = new Size(16, 16);
                pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBox.Name = "symbolPictureBox";
            }
            else
            {
                if (this.toolTips.ContainsKey(pictureBox))
                {
                    this.toolTips[pictureBox].RemoveAll();
                    this.toolTips.Remove(pictureBox);
                }
            }

            // Both tags point to the item of the current fill, so a reused cell always belongs to
            // the row it was last filled for.
            panel.Tag = orderItem;
            pictureBox.Tag = orderItem;

            string toolTipText = null;

            pictureBox.Image = null;

            // The catalog lookup uses the sales service manager, so SalesServiceManager is
            // expected to be set before the grid is filled with this column.
            var eTicketType = CashDeskEngine.Instance.CatalogDictionary.GetETicketType(_salesServiceManager, orderItem.ProductId, orderItem.ConsumerCategoryId, orderItem.PriceCategoryId);

            if (eTicketType == CatalogDictionary.ETicketType.MobileFlow)
            {
                pictureBox.Image = Resources.ble_dark;
                toolTipText = Resources.VintageOpos_Tooltip_CanBeIssuedAsMobileFlowTicket;
            }
            else if (eTicketType == CatalogDictionary.ETicketType.ETicket)
            {
                pictureBox.Image = Resources.eticket_dark;
                toolTipText = Resources.VintageOpos_Tooltip_CanBeIssuedAsETicket;
            }

            // A tooltip is attached only when one of the two e-ticket types matched. Otherwise the
            // picture box has no image and no tooltip.
            if (!string.IsNullOrEmpty(toolTipText))
            {
                ToolTip toolTip = new ToolTip();
                toolTip.AutoPopDelay = 5000;
                toolTip.InitialDelay = 500;
                toolTip.ReshowDelay = 500;
                toolTip.ShowAlways = true;
                toolTip.SetToolTip(pictureBox, toolTipText);
                this.toolTips.Add(pictureBox, toolTip);
            }

            panel.Controls.Add(pictureBox);

            panel.SizeChanged += SymbolPanel_SizeChanged;
        }
        #endregion

        #region Symbol
        protected void SetSymbol(int column, int row, OrderItem orderItem)
        {
            // Skipped on QuantityChanged and AdditionalProductChanged refreshes, so the symbol
            // keeps its image, tooltip and click handler while quantities or add-ons are being
            // edited.
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            Panel panel = GetPanel(column, row);

            PictureBox pictureBox = null;
            if (panel.Controls.Count > 0)
            {
                pictureBox = panel.Controls[0] as PictureBox;
            }
            if (pictureBox == null)
            {
                pictureBox = new PictureBox();
                pictureBox.Location = new Point(5, 2);
                pictureBox.Margin = new Padding(5, 2, 5, 2);
                pictureBox.Padding = new Padding(0);
                pictureBox.Image = Resources.garbage1;
                pictureBox.Size = new Size(16, 16);
                pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBox.Name = "symbolPictureBox";
            }
            else
            {
                // Detaching the click handler and restoring the default cursor first means a
                // reused picture box becomes clickable again only if the remove branch below
                // attaches the handler once more.
                pictureBox.Click -= new EventHandler(pictureBox_Click);
                pictureBox.Cursor = this.Cursor;
                if (this.toolTips.ContainsKey(pictureBox))
                {
                    this.toolTips[pictureBox].RemoveAll();
                    this.toolTips.Remove(pictureBox);
                }
            }

            panel.Tag = orderItem;
            pictureBox.Tag = orderItem;

            // In production mode, or for an order created as a reservation, the cell shows status
            // only. Otherwise it shows a remove icon that deletes the line when clicked.
            if ((this._productionMode == true) || (Order.IsCreatedAsReservation))
            {
                if (orderItem.TotalTicketItems.Count > 0)
                {
                    // Counts every ticket item assigned under the item's total ticket items,
                    // counts how many of them carry an identification, and notes whether a
                    // reservation still has one that is not printed.
                    int orderItemCount = 0;

                    bool notprinted = false;
                    int ticketItems = 0;
                    foreach (TicketItemBase sub in orderItem.TotalTicketItems)
                    {
                        foreach (TicketItem ticketItem in sub.AssignedTicketItems)
                        {
                            if (ticketItem.Identification != null)
                            {
                                orderItemCount++;
                            }
                            if (ticketItem.PermissionStatus == PermissionStatus.NotPrinted && Order.IsCreatedAsReservation)
                            {
                                notprinted = true;
                            }

                            ticketItems++;
                        }
                    }

                    // Worked cases: any unprinted ticket in a reservation gives the warning image;
                    // 3 identified out of 3 gives printer_ok1; 0 out of 3 gives data_ok1; 1 out of
                    // 3 gives printer_new1. If no ticket items are assigned at all, both counts
                    // are 0, so printer_ok1 is chosen.
                    if (notprinted)
                    {
                        pictureBox.Image = Resources.printer_warning1;
                    }
                    else if (orderItemCount == ticketItems)
                    {

                        pictureBox.Image = Resources.printer_ok1;
                    }
                    else if (orderItemCount == 0)
                    {
                        pictureBox.Image = Resources.data_ok1; 
                    }
                    else
                    {
                        pictureBox.Image = Resources.printer_new1; 
                    }
                }
                else
                {
                    // An item with no total ticket items shows the plain check image.
                    pictureBox.Image = Resources.check1;
                }
            }
            else
            {
                // The remove icon gets a fresh tooltip on each full fill. Any older tooltip for
                // this picture box was removed above, so toolTips holds at most one entry per
                // picture box.
                pictureBox.Image = Resources.garbage1;
                pictureBox.Cursor = Cursors.Hand;
                ToolTip toolTip = new ToolTip();
                toolTip.AutoPopDelay = 5000;
                toolTip.InitialDelay = 500;
                toolTip.ReshowDelay = 500;
                toolTip.ShowAlways = true;
                toolTip.SetToolTip(pictureBox, Resources.VintgeOpos_RemoveOrderLine);
                this.toolTips.Add(pictureBox, toolTip);
                pictureBox.Click += new EventHandler(pictureBox_Click);
            }

            panel.Controls.Add(pictureBox);

            panel.SizeChanged += SymbolPanel_SizeChanged;

        }
        /// <summary>
        /// Keeps the picture box vertically centred and leaves its X position unchanged. For
        /// example, a 30-pixel-high panel and the 16-pixel icon give Y = (30 - 16) / 2 = 7.
        /// </summary>
        void SymbolPanel_SizeChanged(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;

            Control[] pictureBoxControls = panel.Controls.Find("symbolPictureBox", false);
            PictureBox pictureBox = null;
            if (pictureBoxControls.Length > 0)
            {
                pictureBox = pictureBoxControls[0] as PictureBox;
            }

            if (pictureBox != null)
            {
                pictureBox.Location = new Point(pictureBox.Location.X, (panel.Height - pictureBox.Height) / 2);
            }
        }
        void pictureBox_Click(object sender, EventArgs e)
        {
            // The Tag set in SetSymbol identifies the line to remove. Listeners are told before
            // the rebuild, and the rebuild is a Reset because the rows no longer match the order.
            _order.RemoveOrderItem((OrderItem)((PictureBox)sender).Tag);
            if (OnOrderItemRemoved != null)
            {
                OnOrderItemRemoved(this, new EventArgs());
            }
            UpdateView(UpdateHint.Reset);
        }
        #endregion

        #region Current DataCarrier
        /// <summary>
        /// Read-only text for the data carrier, used when there is no choice to offer. E-ticket
        /// items show the e-ticket text, other ticket items show their media type, and non-ticket
        /// items get an empty label.
        /// </summary>
        protected void SetCurrentDataCarrier(int column, int row, OrderItem orderItem)
        {

            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            Label label = GetLabel(column, row);

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                if (ticketOrderItem.ETicket)
                {
                    label.Text = Resources.eTicket;
                }
                else
                {
                    label.Text = ticketOrderItem.TicketMediaType.ToString();
                }

            }
            else
            {
                label.Text = "";
            }

            label.Font = this.Font;

            label.Tag = orderItem;
        }
        #endregion

        #region DataCarrier
        protected void SetDataCarrier(int column, int row, OrderItem orderItem)
        {

            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            // Only ticket items get a data carrier cell; for any other item the cell is left
            // untouched.
            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                List<TicketMediaType> typeList = VintageOposDoc.GetValidMediaTypes((orderItem.Product as TicketProduct), _salesServiceManager);
                bool eTicketAllowed = VintageOposDoc.GetETicketAllowed(_salesServiceManager, orderItem);

                if (typeList.Count == 1) // if only one media type valid, use the only one available media type
                {
                    // The label shows the item's current media type and e-ticket flag; the item
                    // itself is not changed on this path.
                    SetCurrentDataCarrier(column, row, orderItem);
                    return;
                }

                // GetPanel removes a label left in this cell by an earlier fill, so the cell can
                // switch between the plain label and the combo box.
                Panel panel = GetPanel(column, row);

                ComboBox comboBoxDC = null;
                if (panel.Controls.Count > 0)
                {
                    comboBoxDC = panel.Controls[0] as ComboBox;
                }
                if (comboBoxDC == null)
                {
                    comboBoxDC = new ComboBox();
                    comboBoxDC.Size = new Size(100, 21);
                    comboBoxDC.Location = new Point(5, 3);
                    comboBoxDC.Margin = new Padding(5, 3, 5, 3);
                    // The combo box Tag is set here and again before every refill, so a reused
                    // combo box always points to the current row's order item.
                    comboBoxDC.Tag = orderItem;
                    comboBoxDC.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxDC.FormattingEnabled = true;
                    comboBoxDC.Name = "dcComboBox";
                    // The handler is attached only when the combo box is created, so a reused
                    // combo box does not receive it twice.
                    comboBoxDC.SelectedIndexChanged += new EventHandler(comboBoxDC_SelectedIndexChanged);
                }

                // Tag must be current before the refill: setting SelectedIndex in UpdateDCCombo
                // raises SelectedIndexChanged, and that handler writes the selection to the item
                // found in Tag.
                comboBoxDC.Tag = orderItem;
                UpdateDCCombo(comboBoxDC, ticketOrderItem, typeList, eTicketAllowed);

                panel.Controls.Add(comboBoxDC);

                panel.Tag = orderItem;

                panel.SizeChanged += DcPanel_SizeChanged;
            }
        }

        /// <summary>
        /// Vertically centres the combo box. A 21-pixel-high box in a 35-pixel-high panel moves to
        /// Y = (35 - 21) / 2 = 7.
        /// </summary>
        void DcPanel_SizeChanged(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;

            Control[] comboBoxControls = panel.Controls.Find("dcComboBox", false);
            ComboBox comboBox = null;
            if (comboBoxControls.Length > 0)
            {
                comboBox = comboBoxControls[0] as ComboBox;
            }

            if (comboBox != null)
            {
                comboBox.Location = new Point(comboBox.Location.X, (panel.Height - comboBox.Height) / 2);
            }
        }

        /// <summary>
        /// Fills the list with one non-e-ticket entry per valid media type and then, when e-tickets
        /// are allowed and the order was not created as a reservation, one e-ticket entry on the
        /// contactless type. It then selects the entry that matches the item.
        /// </summary>
        private void UpdateDCCombo(ComboBox comboBoxDC, TicketOrderItem ticketOrderItem, List<TicketMediaType> ticketMediaTypes, bool eTicketAllowed)
        {
            comboBoxDC.Items.Clear();

            // Without a sales service manager the list stays empty, and the method returns before
            // the enabled state is touched.
            if (_salesServiceManager == null)
            {
                return;
            }

            comboBoxDC.Enabled = true;

            int selectedIndex = -1;
            foreach (TicketMediaType ticketMediaType in ticketMediaTypes)
            {
                int itemIndex = comboBoxDC.Items.Add(new DataCarrierType(ticketMediaType, false));
                // Example: with two valid types where the item's type is the second, index 1 is
                // selected. If the item also has the e-ticket flag and the e-ticket entry is added
                // at index 2, that entry is selected instead, because it is checked last.
                if (ticketMediaType == ticketOrderItem.TicketMediaType)
                {
                    selectedIndex = itemIndex;
                }
            }

            if (eTicketAllowed && (!Order.IsCreatedAsReservation))
            {
                int itemIndex = comboBoxDC.Items.Add(new DataCarrierType(TicketMediaType.Contactless, true));
                if (ticketOrderItem.ETicket)
                {
                    selectedIndex = itemIndex;
                }
            }

            if (selectedIndex >= 0)
            {
                comboBoxDC.SelectedIndex = selectedIndex;
            }

            // When nothing matched the item, a fallback entry is selected, and through
            // SelectedIndexChanged that choice is also written to the item. An empty list leaves
            // the combo box disabled.
            if (comboBoxDC.Items.Count > 0)
            {
                comboBoxDC.Enabled = true;
                if (comboBoxDC.SelectedIndex < 0)
                {
                    int contactlessIndex = comboBoxDC.Items.IndexOf(TicketMediaType.Contactless);
                    if (contactlessIndex < 0)
                    {
                        comboBoxDC.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBoxDC.SelectedIndex = contactlessIndex;
                    }
                }
            }
            else
            {
                comboBoxDC.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the chosen carrier recursively to the item, its child items and, for packages,
        /// the package elements. A non-ticket item is not changed itself, but its children are
        /// still visited.
        /// </summary>
        private void SetTicketMediaType(OrderItem orderItem, TicketMediaType ticketMediaType, bool eTicket)
        {
            if (orderItem == null)
            {
                return;
            }

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                ticketOrderItem.TicketMediaType = ticketMediaType;
                // The e-ticket flag is reset first and kept only together with the contactless
                // type, so any other media type always clears it.
                ticketOrderItem.ETicket = false;
                if (ticketOrderItem.TicketMediaType == TicketMediaType.Contactless && eTicket)
                {
                    ticketOrderItem.ETicket = true;
                }
            }

            foreach (OrderItem child in orderItem.OrderItems)
            {
                SetTicketMediaType(child, ticketMediaType, eTicket);
            }

            PackageOrderItem pack = orderItem as PackageOrderItem;
            if (pack != null)
            {
                foreach (OrderItem child in pack.PackageOrderItems)
                {
                    SetTicketMediaType(child, ticketMediaType, eTicket);
                }
            }
        }

        /// <summary>
        /// Ignores a cleared selection, where SelectedItem is null (for example while Items.Clear
        /// runs), and anything that is not a DataCarrierType. Tag supplies the row's order item.
        /// </summary>
        private void comboBoxDC_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                TicketMediaType ticketMediaType = 0;
                bool eTicket = false;
                try
                {
                    var dataCarrierType = comboBox.SelectedItem as DataCarrierType;
                    if (dataCarrierType != null)
                    {
                        ticketMediaType = dataCarrierType.TicketMediaType;
                        eTicket = dataCarrierType.ETicket;
                    }
                    else
                    {
                        return;
                    }
                }
                catch
                {
                    return;
                }
                
                SetTicketMediaType(comboBox.Tag as OrderItem, ticketMediaType, eTicket);
            }
        }
        #endregion

        #region Quantity
        /// <summary>
        /// Read-only quantity label for views without the plus and minus editor. Unlike SetQuantity
        /// it is rewritten on every hint.
        /// </summary>
        protected void SetQuantityInfo(int column, int row, OrderItem orderItem)
        {
            Control control = GetLabel(column, row);
            control.Text = orderItem.Quantity.Number.ToString();
            control.Tag = orderItem;
            control.Font = this.Font;
        }
        /// <summary>
        /// Shows the quantity followed by produced and assigned ticket counts. For example,
        /// quantity 3 with three assigned ticket items, two of them identified, gives text such as
        /// 3 (2/3). Without total ticket items only the quantity is shown.
        /// </summary>
        protected void SetQuantityProgress(int column, int row, OrderItem orderItem)
        {
            Label label = GetLabel(column, row);
            label.Tag = orderItem;
            label.Font = this.Font;

            StringBuilder sb = new StringBuilder();
            sb.Append(orderItem.Quantity.Number);
            if (orderItem.TotalTicketItems.Count > 0)
            {
                int orderItemCount = 0;
                foreach (TicketItemBase sub in orderItem.TotalTicketItems)
                {
                    foreach (TicketItem ticketItem in sub.AssignedTicketItems)
                    {
                        orderItemCount++;
                    }
                }
                sb.Append(" (");
                sb.Append(GetProducedTickets(orderItem).ToString());
                sb.Append("/");
                sb.Append(orderItemCount.ToString());
                sb.Append(")");
            }
            label.Text = sb.ToString();
        }

        /// <summary>
        /// Counts assigned ticket items that carry an identification, the same rule SetSymbol uses
        /// for its identified count.
        /// </summary>
        private int GetProducedTickets(OrderItem orderItem)
        {
            int result = 0;
            foreach (TicketItemBase sub in orderItem.TotalTicketItems)
            {
                foreach (TicketItem ticketItem in sub.AssignedTicketItems)
                {
                    if (ticketItem.Identification != null)
                    {
                        result++;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Text
        protected void SetText(int column, int row, string text, bool bold)
        {
            SetText(column, row, text, bold, false);
        }
        /// <summary>
        /// The large variant is 1.5 times the control's font size, for example 9 pt becomes 13.5
        /// pt. Bold is applied on top of the chosen size, and a new Font is created on each call
        /// that asks for either.
        /// </summary>
        protected void SetText(int column, int row, string text, bool bold, bool bigFont)
        {
            Label label = GetLabel(column, row);
            label.Text = text;

            Font font = this.Font;
            if (bigFont)
            {
                font = new Font(this.Font.FontFamily, (float)(this.Font.Size * 1.5));
            }

            if (bold)
            {
                label.Font = new Font(font, FontStyle.Bold);
            }
            else
            {
                label.Font = font;
            }
        }
        #endregion

        #region Product name
        protected void SetProductName(int column, int row, OrderItem orderItem)
        {
            // Skipped on QuantityChanged and AdditionalProductChanged refreshes, so the name text,
            // including any valid-from line, keeps the value from the last full fill.
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            Control control = GetLabel(column, row);
            control.Text = GetProductName(orderItem);
            control.Font = this.Font;
            control.Tag = orderItem;
        }

        /// <summary>
        /// Adds a coloured number badge and a name label to the cell panel. Number is expected to
        /// be 1 or more: 0 would give (0 - 1) % 10 = -1 in C#, which is not a valid array index.
        /// </summary>
        protected void SetProductNameForLockerAssignment(int column, int row, OrderItem orderItem, int number)
        {
            Control control = GetPanel(column, row);

            Label lNumber = new Label();
            lNumber.Text = number.ToString();
            lNumber.AutoSize = true;
            lNumber.Size = new System.Drawing.Size(20, 20);
            lNumber.Location = new System.Drawing.Point(0, 0);
            lNumber.BackColor = lockerAssigmentColors[(number - 1) % lockerAssigmentColors.Length];
            lNumber.TextAlign = ContentAlignment.MiddleCenter;

            Label label = new Label();
            label.Text = GetProductName(orderItem);
            label.AutoSize = true;
            // The name label starts at X = 20, the badge's width, so the two sit side by side.
            label.Location = new System.Drawing.Point(20, 0);

            control.Controls.Add(lNumber);
            control.Controls.Add(label);

            control.Tag = orderItem;
        }

        /// <summary>
        /// Builds the multi-line product text. It starts with the product name, or the stored name
        /// when Product is null, and the consumer category. Ticket items then get a depot line or a
        /// valid-from line and an optional value line, and packages get one line per element.
        /// </summary>
        private static string GetProductName(OrderItem orderItem)
        {
            StringBuilder sb = new StringBuilder();
            if (orderItem.Product != null)
            {
                sb.Append(orderItem.Product.Name);
            }
            else
            {
                sb.Append(orderItem.ProductName);
            }
            if (orderItem.ConsumerCategory != null)
            {
                sb.Append(" - ");
                sb.Append(orderItem.ConsumerCategory.DisplayName);
            }

            TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
            if (ticketOrderItem != null)
            {
                if (ticketOrderItem.IsDepotTicket)
                {
                    sb.Append("\r\n");
                    sb.Append(Resources.VintageOpos_DepotTicket);
                }
                else
                {
                    // Valid-from is shown only when it lies more than 15 minutes from now in
                    // either direction. A ticket valid from 10 minutes ago shows no date; one
                    // valid from tomorrow does.
                    if (Math.Abs((ticketOrderItem.ValidFrom - DateTime.Now).TotalMinutes) > 15)
                    {
                        sb.Append("\r\n");
                        sb.Append(Resources.VintageOpos_ValidFrom);
                        sb.Append(" ");
                        sb.Append(ticketOrderItem.ValidFrom.ToString("g"));
                    }
                }
                if (ticketOrderItem.ValueQuantity != Quantity.Zero)
                {
                    sb.Append("\r\n");
                    // Point quantities are labelled with the point value text and other units with
                    // the general value text, followed by the amount in N format.
                    if (ticketOrderItem.ValueQuantity.QuantityUnit == Oss.Common.QuantityUnit.PointQuantityUnit)
                    {
                        sb.Append(Resources.VintageOpos_PointValue);
                    }
                    else
                    {
                        sb.Append(Resources.VintageOpos_Value);
                    }
                    sb.Append(":");
                    sb.Append(ticketOrderItem.ValueQuantity.ToString("N"));
                }
            }

            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem packageElement in packageOrderItem.PackageOrderItems)
                {
                    sb.Append("\r\n");
                    sb.Append("  - ");
                    sb.Append(packageElement.Quantity.Number.ToString());
                    sb.Append("x ");
                    sb.Append(packageElement.ProductName);
                    if (packageElement.ConsumerCategory != null)
                    {
                        sb.Append(" - ");
                        sb.Append(packageElement.ConsumerCategory.DisplayName);
                    }
                }
                // Only the first ticket element of a package is checked for a valid-from line; the
                // loop stops at that element whether or not a line was added.
                foreach (OrderItem packageElement in packageOrderItem.PackageOrderItems)
                {
                    TicketOrderItem packTicketOrderItem = packageElement as TicketOrderItem;
                    if (packTicketOrderItem != null)
                    {
                        if (Math.Abs((packTicketOrderItem.ValidFrom - DateTime.Now).TotalMinutes) > 15)
                        {
                            sb.Append("\r\n");
                            sb.Append(Resources.VintageOpos_ValidFrom);
                            sb.Append(" ");
                            sb.Append(packTicketOrderItem.ValidFrom.ToString("g"));
                        }
                        break;
                    }
                }
            }

            return sb.ToString();
        }
        #endregion

        #region Label
        /// <summary>
        /// Returns the label at the cell, replacing any other control there with a new label. New
        /// labels fill the cell and get the even-row shading; reused labels keep their earlier
        /// font, colour and alignment until the caller sets them again.
        /// </summary>
        private Label GetLabel(int column, int row)
        {
            Control control = _table.GetControlFromPosition(column, row);
            Label result = control as Label;
            if (result == null)
            {
                if (control != null)
                {
                    _table.Controls.Remove(control);
                }
            }
            if (result == null)
            {
                result = new Label();
                result.Margin = new Padding(0);
                result.Padding = new Padding(5, 6, 5, 6);
                result.AutoSize = true;
                result.Dock = DockStyle.Fill;
                result.TextAlign = ContentAlignment.MiddleLeft;
                if (row % 2 == 0)
                {
                    result.BackColor = EvenRowColor;
                }
                _table.Controls.Add(result, column, row);
            }
            return result;
        }
        #endregion

        #region Panel
        /// <summary>
        /// Panel counterpart of GetLabel: a non-panel control in the cell, such as a label from an
        /// earlier fill, is removed and replaced by a new auto-sizing panel. A reused panel keeps
        /// its child controls, which the callers then reuse or add to.
        /// </summary>
        private Panel GetPanel(int column, int row)
        {
            Control control = _table.GetControlFromPosition(column, row);
            Panel result = control as Panel;
            if (result == null)
            {
                if (control != null)
                {
                    _table.Controls.Remove(control);
                }
            }
            if (result == null)
            {
                result = new Panel();
                result.Margin = new Padding(0);
                result.AutoSize = true;
                result.Dock = DockStyle.Fill;
                result.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                if (row % 2 == 0)
                {
                    result.BackColor = EvenRowColor;
                }

                _table.Controls.Add(result, column, row);
            }
            return result;
        }
        #endregion

        #region Additional Products
        /// <summary>
        /// Editable add-on cell with one checkbox per additional product offered for the item and
        /// for its package elements.
        /// </summary>
        protected void SetAdditionalProducts(int column, int row, OrderItem orderItem)
        {
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            Panel panel = GetPanel(column, row);
            panel.Tag = orderItem;
            AddAdditionalItems(orderItem, panel);
        }

        /// <summary>
        /// Read-only add-on cell listing the child items of the item and of its package elements,
        /// each with its unit price.
        /// </summary>
        protected void SetAdditionalProductsInfo(int column, int row, OrderItem orderItem)
        {
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            Panel panel = GetPanel(column, row);
            panel.Tag = orderItem;
            AddAdditionalItemsInfo(orderItem, panel);
        }

        /// <summary>
        /// Pairs an offered additional product with the order item that receives the resulting
        /// child item: either the row's item or one of its package elements. An instance is stored
        /// in each checkbox Tag.
        /// </summary>
        private class AdditionalItemForOrderItem
        {
            private AdditionalProductItem _addItem;
            public AdditionalProductItem AddItem
            {
                get
                {
                    return _addItem;
                }
            }

            private OrderItem _orderItem;
            public OrderItem OrderItem
            {
                get
                {
                    return _orderItem;
                }
            }

            public AdditionalItemForOrderItem(AdditionalProductItem addItem, OrderItem orderItem)
            {
                _addItem = addItem;
                _orderItem = orderItem;
            }
        }

        /// <summary>
        /// Entries whose usage type is greater come first. Ties are ordered by product name
        /// ascending using string.CompareTo, which compares according to the current culture.
        /// </summary>
        private int AddItemSort(AdditionalItemForOrderItem add1, AdditionalItemForOrderItem add2)
        {
            if (add1.AddItem.Type < add2.AddItem.Type)
            {
                return 1;
            }
            else if (add1.AddItem.Type > add2.AddItem.Type)
            {
                return -1;
            }

            return add1.AddItem.Product.Name.CompareTo(add2.AddItem.Product.Name);
        }

        private void AddAdditionalItemsInfo(OrderItem orderItem, Panel addPanel)
        {
            List<OrderItem> orderItems = new List<OrderItem>();
            foreach (OrderItem item in orderItem.OrderItems)
            {
                orderItems.Add(item);
            }
            PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem package in packageOrderItem.PackageOrderItems)
                {
                    foreach (OrderItem item in package.OrderItems)
                    {
                        orderItems.Add(item);
                    }
                }
            }

            // The existing labels are reused only when their number matches the item list and all
            // of them are labels. A different count clears the panel, and new labels are created.
            bool update = true;
            if (addPanel.Controls.Count == orderItems.Count)
            {
                foreach (Control ctrl in addPanel.Controls)
                {
                    update = update && ctrl is Label;
                }
            }
            else
            {
                update = false;
                addPanel.Controls.Clear();
            }

            int i = 0;
            int yOffset = 1;
            foreach (OrderItem item in orderItems)
            {
                Label itemLabel = new Label();
                if (update)
                {
                    itemLabel = addPanel.Controls[i] as Label;
                }
                else
                {
                    itemLabel = new Label();
                    itemLabel.AutoSize = true;
                    // Labels are stacked by index, each placed one label height plus 1 pixel below
                    // the previous one.
                    itemLabel.Location = new System.Drawing.Point(0, i * (itemLabel.Height + yOffset));

                    addPanel.Controls.Add(itemLabel);
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(item.Product.Name);

                TicketOrderItem ticketOrderItem = item as TicketOrderItem;
                if (ticketOrderItem != null)
                {
                    sb.Append(" - ");
                    sb.Append(ticketOrderItem.ConsumerCategory.DisplayName);
                }

                sb.Append(" - ");
                // The unit price is the line price divided by the quantity number; for example, a
                // line price of 12.00 for quantity 3 shows 4.00.
                sb.Append((item.Price / item.Quantity.Number).ActualPrice.ToString());

                itemLabel.Text = sb.ToString();
                itemLabel.Font = this.Font;

                i++;
            }
        }

        private void AddAdditionalItems(OrderItem orderItem, Panel addPanel)
        {
            // Only merchandize products offer additional products. For any other product the list
            // stays empty and the cell is left as it was.
            MerchandizeProduct product = orderItem.Product as MerchandizeProduct;
            List<AdditionalItemForOrderItem> addItems = new List<AdditionalItemForOrderItem>();
            if (product != null)
            {
                foreach (AdditionalProductItem addItem in product.GetAdditionalProductItems(orderItem.ConsumerCategory, null))
                {
                    addItems.Add(new AdditionalItemForOrderItem(addItem, orderItem));
                }

                // The package elements' own add-ons are collected too and tied to the element, so
                // checking one attaches the child item under that element rather than under the
                // package.
                if (orderItem is PackageOrderItem)
                {
                    foreach (OrderItem package in ((PackageOrderItem)orderItem).PackageOrderItems)
                    {
                        MerchandizeProduct packageProduct = package.Product as MerchandizeProduct;
                        if (packageProduct != null)
                        {
                            foreach (AdditionalProductItem addItem in packageProduct.GetAdditionalProductItems(package.ConsumerCategory, null))
                            {
                                addItems.Add(new AdditionalItemForOrderItem(addItem, package));
                            }
                        }
                    }
                }

                // Sorting before the reuse check keeps the checkbox order stable between fills, so
                // index i maps to the same add-on while the offered list is unchanged.
                addItems.Sort(this.AddItemSort);
            }

            if (addItems.Count > 0)
            {
                bool update = true;
                // Existing checkboxes are reused only when their count equals the offered add-ons
                // and all of them are checkboxes; a different count clears the panel and new ones
                // are built.
                if (addPanel.Controls.Count == addItems.Count)
                {
                    foreach (Control ctrl in addPanel.Controls)
                    {
                        update = update && ctrl is CheckBox;
                    }
                }
                else
                {
                    update = false;
                    addPanel.Controls.Clear();
                }

                int i = 0;
                int yOffset = 0;
                foreach (AdditionalItemForOrderItem addItem in addItems)
                {
                    CheckBox checkBox = null;
                    if (update)
                    {
                        checkBox = addPanel.Controls[i] as CheckBox;
                    }
                    else
                    {
                        checkBox = new CheckBox();
                        checkBox.Margin = new Padding(0);
                        checkBox.Padding = new Padding(5, 2, 5, 2);
                        checkBox.AutoSize = true;
                        // Checkboxes stack by index at multiples of their own height, since
                        // yOffset is 0.
                        checkBox.Location = new System.Drawing.Point(0, i * (checkBox.Height + yOffset));
                        // The handler is attached only to newly created checkboxes; reused ones
                        // already carry it.
                        checkBox.CheckedChanged += checkBoxAdd_CheckedChanged;

                        addPanel.Controls.Add(checkBox);
                    }

                    checkBox.Text = addItem.AddItem.Product.Name;
                    if (addItem.AddItem.Product is TicketProduct)
                    {
                        if (addItem.AddItem.ConsumerCategory != null)
                        {
                            // If reading the category display name throws, the text stays as the
                            // plain product name.
                            try
                            {
                                checkBox.Text = checkBox.Text + " - " + addItem.AddItem.ConsumerCategory.DisplayName;
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Mandatory add-ons are disabled and have AutoCheck off, so the user cannot
                    // untick them. The box then shows whether the item already contains the
                    // add-on.
                    if (addItem.AddItem.Type == AdditionalProductItem.UsageType.Mandatory)
                    {
                        checkBox.Checked = true;
                        checkBox.Enabled = false;

                        checkBox.Click += (o, e) => ((CheckBox)o).Checked = true;

                        checkBox.Checked = OrderItemContainsAdditionalProductItem(addItem.OrderItem, addItem.AddItem);
                        checkBox.AutoCheck = false;
                    }
                    else
                    {
                        checkBox.Checked = OrderItemContainsAdditionalProductItem(addItem.OrderItem, addItem.AddItem);
                    }

                    // Tag is assigned only after Checked has been set, so CheckedChanged events
                    // raised by those assignments on a new checkbox find no Tag and leave the
                    // order untouched. A reused checkbox still carries the Tag from its previous
                    // fill at that point.
                    checkBox.Tag = addItem;

                    i++;
                }
            }
        }

        /// <summary>
        /// Looks only at direct children and compares them with the offered additional product item
        /// by reference.
        /// </summary>
        private bool OrderItemContainsAdditionalProductItem(OrderItem orderItem, AdditionalProductItem addItem)
        {
            foreach (OrderItem key in orderItem.OrderItems)
            {
                if (key != null && key.AdditionalProductItem == addItem)
                {
                    return true;
                }
            }
            return false;
        }

        private void checkBoxAdd_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }
            AdditionalItemForOrderItem addItems = checkBox.Tag as AdditionalItemForOrderItem;
            if (addItems == null)
            {
                return;
            }
            if (addItems.OrderItem == null || addItems.AddItem == null)
            {
                return;
            }
            
            DateTime date = DateTime.Now;
            bool meanValidFrom = false;
            if (checkBox.Checked)
            {
                // Checking creates a child item for the add-on. It uses the add-on's quantity and
                // attributes, the parent's quantity number cast to int (a cast that drops any
                // fraction), the current time, and the catalog and net prices the sales service
                // manager holds for the add-on product. The child is then attached to the item in
                // Tag.
                OrderItem order = Order.CreateOrderItem(addItems.AddItem.Product, addItems.AddItem.Quantity, (int)addItems.OrderItem.Quantity.Number, addItems.AddItem.ConsumerCategory, addItems.AddItem.Attributes, date, meanValidFrom, addItems.AddItem.IssueOnSameTicket, addItems.AddItem, _salesServiceManager.GetCatalogForProduct(addItems.AddItem.Product.Id), false, _salesServiceManager.OrderItemDataProvider, _salesServiceManager.GetNetPricesForProduct(addItems.AddItem.Product.Id));
                addItems.OrderItem.AddOrderItem(order);
            }
            else
            {
                // Unchecking removes only the first direct child created from this add-on.
                OrderItem removeOrder = null;
                foreach (OrderItem key in addItems.OrderItem.OrderItems)
                {
                    if (key != null && key.AdditionalProductItem == addItems.AddItem)
                    {
                        removeOrder = key;
                        break;
                    }
                }
                if (removeOrder != null)
                {
                    addItems.OrderItem.RemoveOrderItem(removeOrder);
                }
            }

            try
            {
                OrderItem rootOrderItem = addItems.OrderItem;
                // The price is recalculated from the top of the tree: the walk climbs parent items
                // first and package owners otherwise, until neither is set. For an add-on on a
                // package element, this climbs from the element to its package.
                while ((rootOrderItem.ParentOrderItem != null) || (rootOrderItem.PackageOrderItem != null))
                {
                    if (rootOrderItem.ParentOrderItem != null)
                    {
                        rootOrderItem = rootOrderItem.ParentOrderItem;
                    }
                    else
                    {
                        rootOrderItem = rootOrderItem.PackageOrderItem;
                    }
                }
                _order.CalculatePrice(rootOrderItem, _order.Date, _order.Country);
            }
            catch
            {
                // A failed calculation only shows an error box; the add-on change above is kept
                // and the view is still refreshed.
                StandardMessageBox.Show(Resources.VintageOpos_PriceCalculationError, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_PriceCalculationErrorHeader);
            }

            // The AdditionalProductChanged hint refills prices and quantities while the checkbox,
            // symbol and name cells keep their controls.
            UpdateView(UpdateHint.AdditionalProductChanged);
            if (OnAdditionalItemsChanged != null)
            {
                OnAdditionalItemsChanged(this, new EventArgs());
            }
        }
        #endregion

        #region Price

        protected void SetPrice(int column, int row, OrderItem orderItem)
        {
            Label label = GetLabel(column, row);

            // A zero price is shown as a dash placeholder in place of a number, and price cells
            // are right aligned.
            if (orderItem.Price == Price.Zero)
            {
                label.Text = "-,--";
            }
            else
            {
                label.Text = orderItem.Price.ActualPrice.ToString();
            }

            label.Tag = orderItem;
            label.Font = this.Font;
            label.TextAlign = ContentAlignment.MiddleRight;
        }

        protected void SetUnitPrice(int column, int row, OrderItem orderItem)
        {
            Label label = GetLabel(column, row);

            if (orderItem.UnitPrice == Price.Zero)
            {
                label.Text = "-,--";
            }
            else
            {
                label.Text = orderItem.UnitPrice.ActualPrice.ToString();
            }

            label.Tag = orderItem;
            label.Font = this.Font;
            label.TextAlign = ContentAlignment.MiddleRight;
        }
        #endregion

        #region Consumer Category
        protected void SetConsumerCategory(int column, int row, OrderItem orderItem)
        {
            // Skipped on QuantityChanged and AdditionalProductChanged refreshes. It shows the
            // consumer category with the price category in brackets, and for package products it
            // also lists the package contents.
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged))
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            Label label = GetLabel(column, row);

            if (orderItem.ConsumerCategory != null)
            {
                sb.Append(orderItem.ConsumerCategory.DisplayName);
                if (orderItem.PriceCategory != null)
                {
                    sb.Append(" (");
                    sb.Append(orderItem.PriceCategory.DisplayName);
                    sb.Append(")");
                }
            }
            Package package = orderItem.Product as Package;
            if (package != null)
            {
                string displayText = "";
                if (orderItem.ConsumerCategory != null)
                {
                    displayText = Resources.VintageConsumerCategory + " / " + Resources.VintageOposPackageItems;
                }
                else
                {
                    displayText = Resources.VintageOposPackageItems;
                }

                // The header in row 0 of this column is rewritten on every package row, so once
                // any package row is filled, the header names package items too.
                this.UpdateHeaderText(displayText, column);

                foreach (PackageItem packageType in package.PackageItems)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("\r\n");
                    }
                    sb.Append(packageType.Quantity.Number.ToString());
                    sb.Append("x ");
                    sb.Append(packageType.Product.Name);
                    if (packageType.ConsumerCategory != null)
                    {
                        sb.Append(" - ");
                        sb.Append(packageType.ConsumerCategory.DisplayName);
                    }

                    if (package.IsVariablePackage)
                    {
                        // For variable packages the allowed range is appended, and a zero bound
                        // means no limit on that side. For example, a minimum of 1 with a maximum
                        // of 0 uses only the from format.
                        if ((packageType.MinQuantity != Quantity.Zero) && (packageType.MaxQuantity != Quantity.Zero))
                        {
                            sb.Append(string.Format(Resources.VintageOposPackageQuantityFromTo, packageType.MinQuantity.Number, packageType.MaxQuantity.Number));
                        }
                        else if (packageType.MinQuantity != Quantity.Zero)
                        {
                            sb.Append(string.Format(Resources.VintageOposPackageQuantityFrom, packageType.MinQuantity.Number));
                        }
                        else if (packageType.MaxQuantity != Quantity.Zero)
                        {
                            sb.Append(string.Format(Resources.VintageOposPackageQuantityTo, packageType.MaxQuantity.Number));
                        }
                    }
                }
            }
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Text = sb.ToString();
        }

        private void UpdateHeaderText(string text, int column)
        {
            Label headerLabel = this.GetLabel(column, 0);
            if (headerLabel != null)
            {
                headerLabel.Text = text;
            }
        }
        #endregion

        #region Quantity
        /// <summary>
        /// Searches all descendants for controls named textBoxQuantity and returns the first whose
        /// Tag is the given item, compared by reference, or null.
        /// </summary>
        protected MaskedTextBox GetQuantityTextBoxFromOrderItem(OrderItem orderItem)
        {
            Control[] controls = this.Controls.Find("textBoxQuantity", true);
            foreach (Control control in controls)
            {
                if (control.Tag == orderItem)
                {
                    return control as MaskedTextBox;
                }
            }

            return null;
        }

        protected void SetQuantity(int column, int row, OrderItem orderItem)
        {
            // On any hint other than Reset, an existing cell panel only has its text box synced to
            // the item's quantity. A full editor is built on Reset, or when the cell holds no
            // panel yet.
            if ((_currentHint == UpdateHint.QuantityChanged) || (_currentHint == UpdateHint.AdditionalProductChanged) || (_currentHint == UpdateHint.Update))
            {
                Panel panel = _table.GetControlFromPosition(column, row) as Panel;
                if (panel != null)
                {
                    // found control by name - in case the panel is reused
                    Control[] quantityControl = panel.Controls.Find("textBoxQuantity", false);
                    MaskedTextBox textBox = null;
                    if (quantityControl.Length > 0)
                    {
                        textBox = quantityControl[0] as MaskedTextBox;
                    }

                    int n = 0;
                    // Text is written only when it parses and differs from the item. Writing it
                    // still raises TextChanged, but the handler then finds the quantity unchanged
                    // and does nothing.
                    if (textBox != null && int.TryParse(textBox.Text, out n))
                    {
                        if (n != orderItem.Quantity.Number)
                        {
                            textBox.Text = orderItem.Quantity.Number.ToString();
                        }
                    }
                    return;
                }
            }

            Control control = GetPanel(column, row);

            Button buttonMinus = new Button();
            buttonMinus.Location = new Point(0, 2);
            buttonMinus.Margin = Padding.Empty;
            buttonMinus.Padding = Padding.Empty;
            buttonMinus.Name = "buttonMinus";
            buttonMinus.Size = new Size(30, 20);
            buttonMinus.TabIndex = 0;
            buttonMinus.Text = "-";
            buttonMinus.UseVisualStyleBackColor = true;
            buttonMinus.Tag = orderItem;
            buttonMinus.TextAlign = ContentAlignment.MiddleCenter;
            buttonMinus.Click += new EventHandler(buttonMinus_Click);
            buttonMinus.FlatStyle = FlatStyle.Flat;
            buttonMinus.BackColor = Color.Transparent;
            buttonMinus.FlatAppearance.BorderSize = 0;
            buttonMinus.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            buttonMinus.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 214, 49);

            MaskedTextBox textBoxQuantity = new MaskedTextBox();
            textBoxQuantity.Name = "textBoxQuantity";
            textBoxQuantity.Size = new Size (25, 20);
            textBoxQuantity.TabIndex = 2;
            textBoxQuantity.Text = orderItem.Quantity.Number.ToString();
            textBoxQuantity.Tag = orderItem;
            // The "999" mask allows at most three digits, so quantities typed by hand stay between
            // 0 and 999.
            textBoxQuantity.Mask = "999";
            textBoxQuantity.TextAlign = HorizontalAlignment.Right;
            textBoxQuantity.HidePromptOnLeave = true;
            textBoxQuantity.PromptChar = ' ';
            textBoxQuantity.TextChanged += new EventHandler(textBoxQuantity_TextChanged);

            // The text box sits in its own docked panel between the two buttons, so it keeps its
            // place when the cell resizes.
            Panel quantityPanel = new Panel();
            quantityPanel.Margin = new Padding(0);
            quantityPanel.AutoSize = true;
            quantityPanel.Dock = DockStyle.Fill;
            quantityPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            quantityPanel.Controls.Add(textBoxQuantity);

            Button buttonPlus = new Button();
            buttonPlus.Location = new Point(55, 2);
            buttonPlus.Margin = Padding.Empty;
            buttonPlus.Padding = Padding.Empty;
            buttonPlus.Name = "buttonPlus";
            buttonPlus.Size = new Size(30, 20);
            buttonPlus.TabIndex = 1;
            buttonPlus.Text = "+";
            buttonPlus.UseVisualStyleBackColor = true;
            buttonPlus.Tag = orderItem;
            buttonPlus.TextAlign = ContentAlignment.MiddleCenter;
            buttonPlus.Click += new EventHandler(buttonPlus_Click);
            buttonPlus.FlatStyle = FlatStyle.Flat;
            buttonPlus.BackColor = Color.Transparent;
            buttonPlus.FlatAppearance.BorderSize = 0;
            buttonPlus.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
            buttonPlus.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 214, 49);

            // Docking lays out the collection starting from the control added last, so
            // buttonMinus, added last, sits at the left edge, followed by the text box panel and
            // then buttonPlus.
            buttonMinus.Dock = DockStyle.Left;
            buttonPlus.Dock = DockStyle.Left;
            quantityPanel.Dock = DockStyle.Left;
            control.Controls.Add(buttonPlus);
            control.Controls.Add(quantityPanel);
            control.Controls.Add(buttonMinus);

            control.SizeChanged += QuantityPanel_SizeChanged;
        }

        /// <summary>
        /// Centres the text box and both buttons vertically using the cell panel's height. The text
        /// box is found recursively because it sits inside the nested panel.
        /// </summary>
        private void QuantityPanel_SizeChanged(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;

            Control[] controls = panel.Controls.Find("textBoxQuantity", true);

            MaskedTextBox textBox = null;
            if (controls.Length > 0)
            {
                textBox = controls[0] as MaskedTextBox;
            }

            if (textBox != null)
            {
                textBox.Location = new Point(textBox.Location.X, (panel.Height - textBox.Height) / 2);
            }

            controls = panel.Controls.Find("buttonMinus", false);
            Button buttonMinus = null;
            if (controls.Length > 0)
            {
                buttonMinus = controls[0] as Button;
            }

            if (buttonMinus != null)
            {
                buttonMinus.Location = new Point(buttonMinus.Location.X, (panel.Height - buttonMinus.Height) / 2);
            }

            controls = panel.Controls.Find("buttonPlus", false);
            Button buttonPlus = null;
            if (controls.Length > 0)
            {
                buttonPlus = controls[0] as Button;
            }

            if (buttonPlus != null)
            {
                buttonPlus.Location = new Point(buttonPlus.Location.X, (panel.Height - buttonPlus.Height) / 2);
            }
        }

        /// <summary>
        /// Typed quantities are applied immediately, without the timer. A parsable value that
        /// differs from the item's quantity is written, the view is refreshed with QuantityChanged,
        /// and listeners are notified; text that does not parse is ignored.
        /// </summary>
        private void textBoxQuantity_TextChanged(object sender, EventArgs e)
        {
            if (!_handleQuantityTextChangedEvent) 
                return;

            MaskedTextBox textBox = sender as MaskedTextBox;
            if (textBox != null)
            {
                OrderItem orderItem = textBox.Tag as OrderItem;
                if (orderItem != null)
                {
                    decimal n = 0;
                    if (decimal.TryParse(textBox.Text, out n))
                    {
                        if (n != orderItem.Quantity.Number)
                        {
                            orderItem.Quantity = new Quantity(n, orderItem.Quantity.QuantityUnit);
                            UpdateView(UpdateHint.QuantityChanged);
                            if (OnQuantityChanged != null)
                            {
                                OnQuantityChanged(this, new EventArgs());
                            }
                        }
                    }
                }
            }
        }

        private void buttonPlus_Click(object sender, EventArgs e)
        {
            // Stopping here and restarting at the end moves the pending apply to 250 ms after the
            // last click. Example: an item at 2 clicked three times quickly goes to 3, 4 and 5 in
            // the dictionary and the text box, and the timer writes 5 once.
            _timer.Stop();

            Button button = sender as Button;
            if (button != null)
            {
                OrderItem orderItem = button.Tag as OrderItem;
                if (orderItem != null)
                {
                    // Changing the quantity lead sometimes to a very long waiting.
                    // That's why quantity is changed after 250ms of idle after the last quantity change
                    if (orderItemQuantity.ContainsKey(orderItem))
                    {
                        orderItemQuantity[orderItem]++;
                    }
                    else
                    {
                        orderItemQuantity.Add(orderItem, orderItem.Quantity.Number + 1);
                    }
                }

                // due to data binding the update mechanism does not work properly
                _handleQuantityTextChangedEvent = false;
                // The text box shows the pending value while the order item keeps its old quantity
                // until the timer fires.
                MaskedTextBox textBoxQuantity = GetQuantityTextBoxFromOrderItem(orderItem);
                if (textBoxQuantity != null && orderItemQuantity.ContainsKey(orderItem))
                {
                    textBoxQuantity.Text = orderItemQuantity[orderItem].ToString();
                }
                _handleQuantityTextChangedEvent = true;
            }
            _timer.Start();
        }

        private void buttonMinus_Click(object sender, EventArgs e)
        {
            _timer.Stop();

            Button button = sender as Button;
            if (button != null)
            {
                OrderItem orderItem = button.Tag as OrderItem;
                if (orderItem != null)
                {
                    // Changing the quantity lead sometimes to a very long waiting.
                    // That's why quantity is changed after 250ms of idle after the last quantity change
                    if (orderItemQuantity.ContainsKey(orderItem))
                    {
                        // The pending value never drops below 0. An item at 1 clicked twice goes
                        // to 0 and stays there; an item already at 0 gets no dictionary entry, so
                        // nothing is applied for it.
                        if (orderItemQuantity[orderItem] > 0)
                        {
                            orderItemQuantity[orderItem]--;
                        }
                    }
                    else
                    {
                        if (orderItem.Quantity.Number > 0)
                        {
                            orderItemQuantity.Add(orderItem, orderItem.Quantity.Number - 1);
                        }
                    }

                    // due to data binding the update mechanism does not work properly
                    _handleQuantityTextChangedEvent = false;
                    MaskedTextBox textBoxQuantity = GetQuantityTextBoxFromOrderItem(orderItem);
                    if (textBoxQuantity != null && orderItemQuantity.ContainsKey(orderItem))
                    {
                        textBoxQuantity.Text = orderItemQuantity[orderItem].ToString();
                    }
                    _handleQuantityTextChangedEvent = true;
                }
            }

            _timer.Start();
        }

        /// <summary>
        /// Writes the new quantity. If that throws, an error box is shown and the item's price is
        /// recalculated with the order date and no country, and a second failure is ignored. In
        /// both cases the view is refreshed and listeners are notified.
        /// </summary>
        private void ChangeQuantity(OrderItem orderItem, decimal number)
        {
            if (orderItem != null)
            {
                try
                {
                    orderItem.Quantity = new Quantity(number, orderItem.Quantity.QuantityUnit);
                }
                catch
                {
                    StandardMessageBox.Show(Resources.VintageOpos_PriceCalculationError, Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Error, Resources.VintageOpos_PriceCalculationErrorHeader);
                    try
                    {
                        orderItem.CalculatePrice(_order.Date, default(CountryCode?), _order.OrderItemPriceCalculator);
                    }
                    catch
                    {
                    }
                }
                UpdateView(UpdateHint.QuantityChanged);
                if (OnQuantityChanged != null)
                {
                    OnQuantityChanged(this, new EventArgs());
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Reset rebuilds the table and Update refills it in place. QuantityChanged and
        /// AdditionalProductChanged also refill in place, but the setters that own interactive
        /// controls return early for them.
        /// </summary>
        protected enum UpdateHint
        {
            Reset,
            Update,
            QuantityChanged,
            AdditionalProductChanged
        }

        #region Table Header Cells
        protected void SetQuantityHeader(int column)
        {
            SetHeader(Resources.VintageOposQuantity, column, true);
        }
        protected void SetConsumerCategoryHeader(int column)
        {
            SetHeader(Resources.VintageConsumerCategory, column);
        }
        protected void SetAdditionalProductHeader(int column)
        {
            SetHeader(Resources.VintageOposAdditionalProduct, column);
        }
        protected void SetPriceHeader(int column)
        {
            SetHeader(Resources.VintageOposPrice, column, true);
        }
        protected void SetETicketSymbolHeader(int column)
        {
            SetHeader("", column);
        }
        protected void SetSymbolHeader(int column)
        {
            SetHeader("", column);
        }
        protected void SetTicketHeader(int column)
        {
            SetHeader(Resources.VintageOposProduct, column);
        }
        protected void SetUnitPriceHeader(int column)
        {
            SetHeader(Resources.VintageOposUnitPrice, column, true);
        }
        protected void SetDataCarrierHeader(int column)
        {
            SetHeader(Resources.VintageOposDataCarrier, column);
        }

        private void SetHeader(string text, int column)
        {
            SetHeader(text, column, false);
        }
        /// <summary>
        /// Always adds a new label at row 0 of the given column without looking for an existing
        /// one. Centred text is used for the quantity, price and unit price headers.
        /// </summary>
        private void SetHeader(string text, int column, bool centerText)
        {
            Label headerLabel = new Label();
            headerLabel.Padding = new Padding(3);
            headerLabel.AutoSize = true;
            headerLabel.MinimumSize = new Size(20, 30);
            headerLabel.Text = text;
            if (centerText)
            {
                headerLabel.TextAlign = ContentAlignment.MiddleCenter;
            }
            else
            {
                headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            }
            headerLabel.BackColor = Color.LightGray;
            headerLabel.Dock = DockStyle.Fill;
            headerLabel.Margin = Padding.Empty;
            _table.Controls.Add(headerLabel, column, 0);
        }
        #endregion

        #region timer1
        /// <summary>
        /// The tick handler applies all pending quantities. The timer is not started here; only the
        /// plus and minus buttons start it.
        /// </summary>
        private void InitTimer()
        {
            _timer = new Timer();
            _timer.Interval = 250;
            _timer.Tick += new EventHandler(timer_Tick);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            this.ApplyPendingQuantityChanges();
        }
        #endregion
        /// <summary>
        /// Stops the timer and writes every pending quantity through ChangeQuantity, so each item
        /// refreshes the view and raises OnQuantityChanged once. Called by the timer tick, and
        /// callable directly to apply clicks without waiting for the idle period.
        /// </summary>
        public void ApplyPendingQuantityChanges()
        {
            _timer.Stop();

            if (this.orderItemQuantity != null)
            {
                foreach (OrderItem orderItem in orderItemQuantity.Keys)
                {
                    this.ChangeQuantity(orderItem, this.orderItemQuantity[orderItem]);
                }
            }

            // Cleared after the loop because a dictionary cannot be changed while its keys are
            // being enumerated.
            orderItemQuantity.Clear();
        }
    }
}
