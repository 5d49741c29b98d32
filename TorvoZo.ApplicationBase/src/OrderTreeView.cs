/*
 * Shows a list of orders as a Windows Forms tree. Each order becomes a root node, its order items
 * become child nodes built recursively, and the ticket items of ticket order items become leaves
 * under their item. Each node's Tag holds the domain object it shows. Selection, right-click and
 * the selection properties all get that object back by casting the Tag. Icons come from an image
 * list filled through the Set...Image methods; their indices are stored when set and read only
 * while nodes are built, so the images should be set before SetOrders is called, which rebuilds
 * the whole tree each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// Callers supply data through SetOrders and listen to the three selection events; everything
    /// else is derived from node tags.
    /// </summary>
    internal class OrderTreeView : TreeView
    {
        /// <summary>
        /// Image list index for each node kind. Each stays -1 until its Set...Image method has
        /// added the image, so a node built before that gets -1 as its index.
        /// </summary>
        int _orderImageIndex = -1;
        int _reservationImageIndex = -1;
        int _reservationPartlyImageIndex = -1;

        int _packageImageIndex = -1;
        int _packageItemImageIndex = -1;
        int _productImageIndex = -1;
        int _productPartiallyCanceledImageIndex = -1;
        int _productCanceledImageIndex = -1;
        int _additionalProductImageIndex = -1;
        int _keycardTicketItemImageIndex = -1;
        int _barcodeTicketItemImageIndex = -1;
        int _ticketItemCanceledImageIndex = -1;
        int _ticketOrderItemImageIndex = -1;
        int _eTicketItemImageIndex = -1;
        int _mobileFlowTicketItemImageIndex = -1;

        /// <summary>
        /// Orders currently shown. This may be null, in which case FillTreeView leaves the tree
        /// empty.
        /// </summary>
        private List<Order> _orders = new List<Order>();

        /// <summary>
        /// Raised after every selection with the selected node's tag as an Order, or null when the
        /// node holds something else.
        /// </summary>
        public delegate void OrderSelected(Order order);
        public event OrderSelected OnOrderSelected;

        /// <summary>
        /// Raised after every selection with the tag as an OrderItem, or null for order and ticket
        /// nodes of other types.
        /// </summary>
        public delegate void OrderItemSelected(OrderItem orderItem);
        public event OrderItemSelected OnOrderItemSelected;

        /// <summary>
        /// Raised after every selection with the tag as a TicketItem, or null otherwise.
        /// </summary>
        public delegate void TicketItemSelected(TicketItem ticketItem);
        public event TicketItemSelected OnTicketItemSelected;

        /// <summary>
        /// Keeps the given list by reference and rebuilds every node from it. Earlier nodes,
        /// selection and expansion state are discarded.
        /// </summary>
        public void SetOrders(List<Order> orders)
        {
            _orders = orders;

            FillTreeView();
        }

        public OrderTreeView()
        {
            // Images are drawn at 24 by 24 pixels; images added later through the setters are
            // scaled to this size.
            ImageList = new System.Windows.Forms.ImageList();
            ImageList.ImageSize = new System.Drawing.Size(24, 24);
            // Without this, the ToolTipText set on order and item nodes would not be shown.
            ShowNodeToolTips = true;

            AfterSelect += OrderTreeView_AfterSelect;
            NodeMouseClick += OrderTreeView_NodeMouseClick;
        }

        /// <summary>
        /// Acts on right-clicks only. An order node copies its confirmation number to the
        /// clipboard. A ticket item node that carries a contingent reservation id opens a light
        /// yellow dialog listing its valid-from date, contingent product, reservation number and
        /// booking number. Any other node ignores the click.
        /// </summary>
        private void OrderTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Order order = e.Node.Tag as Order;
                TicketItem ticketItem = e.Node.Tag as TicketItem;

                if (order != null)
                {
                    Clipboard.SetText(order.ConfirmationNumber);
                }
                else if (ticketItem != null && !string.IsNullOrEmpty(ticketItem.GetContingentReservationIdAttributeValue()))
                {
                    string reservationNumber = ticketItem.GetContingentReservationIdAttributeValue();
                    string bookingNumber = ticketItem.GetContingentBookingIdAttributeValue();
                    string productName = ticketItem.GetContingentProductNameAttributeValue();
                    // The valid-from date comes from the ticket's parent ticket order item, not
                    // from the ticket item itself.
                    DateTime validFrom = ticketItem.ParentTicketOrderItem.ValidFrom;

                    StringBuilder sb = new StringBuilder();
                    
                    sb.Append(Resources.OrderTreeView_ValidFrom);
                    sb.Append(": ");
                    sb.Append(validFrom.ToString());
                    sb.Append("\r\n");
                    sb.Append(Resources.OrderTreeView_ContingentProduct);
                    sb.Append(": ");
                    sb.Append(productName);
                    sb.Append("\r\n");
                    sb.Append(Resources.OrderTreeView_ReservationNumber);
                    sb.Append(": ");
                    sb.Append(reservationNumber);
                    sb.Append("\r\n");
                    sb.Append(Resources.OrderTreeView_BookingNumber);
                    sb.Append(": ");
                    sb.Append(bookingNumber);
                    sb.Append("\r\n");

                    // Label and value pairs handed to the dialog in display order; each label
                    // already ends with ": ".
                    List<Tuple<string, string>> list = new List<Tuple<string, string>>()
                    {
                        Tuple.Create(Resources.OrderTreeView_ValidFrom + ": ", validFrom.ToString()),
                        Tuple.Create(Resources.OrderTreeView_ContingentProduct + ": ", productName),
                        Tuple.Create(Resources.OrderTreeView_ReservationNumber + ": ", reservationNumber),
                        Tuple.Create(Resources.OrderTreeView_BookingNumber + ": ", bookingNumber)
                    };
                    new HtmlMessageBoxForm(this, list, "Ticket Properties", Color.LightYellow).ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Fires all three events on every selection, each with the tag cast to its own type. A
        /// listener receives null whenever the selected node holds another kind of object.
        /// </summary>
        private void OrderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OrderItem orderItem = e.Node.Tag as OrderItem;
            TicketItem ticketItem = e.Node.Tag as TicketItem;
            Order order = e.Node.Tag as Order;

            if (OnOrderItemSelected != null)
            {
                OnOrderItemSelected(orderItem);
            }
            if (OnTicketItemSelected != null)
            {
                OnTicketItemSelected(ticketItem);
            }
            if (OnOrderSelected != null)
            {
                OnOrderSelected(order);
            }

        }

        /// <summary>
        /// Null when nothing is selected or the selected node is not an order node. Unlike
        /// OrderOfSelectedItem, this does not walk up to the parent order.
        /// </summary>
        public Order SelectedOrder
        {
            get
            {
                if (SelectedNode != null)
                {
                    return SelectedNode.Tag as Order;
                }
                return null;
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected node's tag is not an OrderItem.
        /// </summary>
        public OrderItem SelectedOrderItem
        {
            get
            {
                if (SelectedNode != null)
                {
                    return SelectedNode.Tag as OrderItem;
                }
                return null;
            }
        }

        /// <summary>
        /// Null when nothing is selected or the selected node's tag is not a TicketItem.
        /// </summary>
        public TicketItem SelectedTicketItem
        {
            get
            {
                if (SelectedNode != null)
                {
                    return SelectedNode.Tag as TicketItem;
                }
                return null;
            }
        }

        /// <summary>
        /// Walks from node up through its parents until it finds a node tagged with an Order, so a
        /// ticket item two levels deep still resolves to its root order. Returns null for a null
        /// node or when no ancestor holds an Order.
        /// </summary>
        public Order GetOrderOfSelectedItem(TreeNode node)
        {
            if (node == null)
                return null;
            Order ord = node.Tag as Order;
            if (ord != null)
            {
                return ord;
            }

            return GetOrderOfSelectedItem(node.Parent);
        }

        /// <summary>
        /// The order that owns the current selection, found by walking up from SelectedNode; null
        /// when nothing is selected.
        /// </summary>
        public Order OrderOfSelectedItem
        {
            get
            {
                return GetOrderOfSelectedItem(SelectedNode);
            }
        }

        /// <summary>
        /// Each setter adds the image under a fixed key and stores the index that key resolves to.
        /// These indices are read only when nodes are built, so a later call does not change nodes
        /// already in the tree.
        /// </summary>
        public void SetOrderImage(Image image)
        {
            ImageList.Images.Add("order", image);
            _orderImageIndex = ImageList.Images.IndexOfKey("order");
        }

        public void SetReservationImage(Image image)
        {
            ImageList.Images.Add("reservation", image);
            _reservationImageIndex = ImageList.Images.IndexOfKey("reservation");
        }

        public void SetReservationPartlyImage(Image image)
        {
            ImageList.Images.Add("reservation_partly", image);
            _reservationPartlyImageIndex = ImageList.Images.IndexOfKey("reservation_partly");
        }

        public void SetPackageImage(Image image)
        {
            ImageList.Images.Add("package", image);
            _packageImageIndex = ImageList.Images.IndexOfKey("package");
        }

        public void SetPackageItemImage(Image image)
        {
            ImageList.Images.Add("packageItem", image);
            _packageItemImageIndex = ImageList.Images.IndexOfKey("packageItem");
        }

        public void SetProductImage(Image image)
        {
            ImageList.Images.Add("product", image);
            _productImageIndex = ImageList.Images.IndexOfKey("product");
        }

        public void SetProductPartiallyCanceledImage(Image image)
        {
            ImageList.Images.Add("product_partially_cancelled", image);
            _productPartiallyCanceledImageIndex = ImageList.Images.IndexOfKey("product_partially_cancelled");
        }

        public void SetProductCanceledImage(Image image)
        {
            ImageList.Images.Add("product_canceled", image);
            _productCanceledImageIndex = ImageList.Images.IndexOfKey("product_canceled");
        }

        public void SetAdditionalProductImage(Image image)
        {
            ImageList.Images.Add("additionalProduct", image);
            _additionalProductImageIndex = ImageList.Images.IndexOfKey("additionalProduct");
        }

        public void SetKeycardTicketItemImage(Image image)
        {
            ImageList.Images.Add("keyCardTicketItem", image);
            _keycardTicketItemImageIndex = ImageList.Images.IndexOfKey("keyCardTicketItem");
        }

        public void SetBarcodeTicketItemImage(Image image)
        {
            ImageList.Images.Add("barcodeTicketItem", image);
            _barcodeTicketItemImageIndex = ImageList.Images.IndexOfKey("barcodeTicketItem");
        }

        public void SetTicketItemCanceledImage(Image image)
        {
            ImageList.Images.Add("ticketItem_canceled", image);
            _ticketItemCanceledImageIndex = ImageList.Images.IndexOfKey("ticketItem_canceled");
        }

        public void SetTicketOrderItemImage(Image image)
        {
            ImageList.Images.Add("ticketOrderItem", image);
            _ticketOrderItemImageIndex = ImageList.Images.IndexOfKey("ticketOrderItem");
        }
        public void SetETicketItemImage(Image image)
        {
            ImageList.Images.Add("eTicketItem", image);
            _eTicketItemImageIndex = ImageList.Images.IndexOfKey("eTicketItem");
        }

        public void SetMobileFlowTicketItemImage(Image image)
        {
            ImageList.Images.Add("mobileFlowTicketItem", image);
            _mobileFlowTicketItemImageIndex = ImageList.Images.IndexOfKey("mobileFlowTicketItem");
        }

        /// <summary>
        /// Builds the node for one order item with its whole subtree and appends it to parent last.
        /// Ticket order items get one child per assigned ticket item. Package items recurse into
        /// their package contents. Any other item shows its canceled quantity. Every kind then
        /// recurses into orderItem.OrderItems.
        /// </summary>
        private void AddOrderItemNode(TreeNode parent, OrderItem orderItem, int totalQuantity)
        {            
            TicketOrderItem tot = orderItem as TicketOrderItem;
            PackageOrderItem pot = orderItem as PackageOrderItem;

            TreeNode node = new TreeNode();
            node.Tag = orderItem;


            // The tooltip shows the actual price when it is not zero, then, for ticket order
            // items, the valid-from date on its own line. A free non-ticket item gets an empty
            // tooltip.
            StringBuilder tip = new StringBuilder();
            Price price = orderItem.Price;
            if (price.ActualPrice.Amount != 0.0m)
            {
                tip.Append(orderItem.Price.ActualPrice.ToString());

            }
            if (tot != null)
            {
                if (tip.Length > 0)
                {
                    tip.Append("\r\n");
                }
                tip.Append(Resources.ValidFrom);
                tip.Append(" ");
                tip.Append(tot.ValidFrom.ToString());
            }
            node.ToolTipText = tip.ToString();


            // Both quantities are cast to int for the label and for the canceled-state comparisons
            // below.
            int quantity = (int)orderItem.Quantity.Number;
            int canceledQuantity = (int)orderItem.CancelationQuantity.Number;

            if (tot != null)
            {
                // Builds a label such as "2x  Day pass - Adult [Spa]": quantity, product name, the
                // consumer category when present, and the contingent product name in brackets when
                // present.
                StringBuilder sb = new StringBuilder();
                sb.Append(quantity);
                sb.Append("x  ");
                sb.Append(orderItem.ProductName);
                if (tot.ConsumerCategory != null)
                {
                    sb.Append(" - ");
                    sb.Append(tot.ConsumerCategory.DisplayName);
                }

                string contingentProductName = orderItem.GetContingentProductName();
                if (!string.IsNullOrEmpty(contingentProductName))
                {
                    sb.Append(" [");
                    sb.Append(contingentProductName);
                    sb.Append("]");
                }
                node.Text = sb.ToString();
                node.ImageIndex = _ticketOrderItemImageIndex;
                node.SelectedImageIndex = _ticketOrderItemImageIndex;

                // Adds one leaf per assigned ticket item of every ticket item base; the ticket
                // item bases themselves get no node.
                foreach (TicketItemBase tib in tot.TicketItems)
                {
                    foreach (TicketItem ticketItem in tib.AssignedTicketItems)
                    {
                        TreeNode ticketItemNode = new TreeNode();

                        bool eTicket = false;
                        bool mobileFlowTicket = false;
                        bool barcodeTicket = false;
                        string contactName = "";

                        // Uses the name from the loaded contact. If none is loaded but a contact
                        // id is set, the reporting attribute holding the name is used instead; a
                        // missing or non-string value leaves the name empty.
                        Contact contact = ticketItem.Contact;
                        if (contact != null)
                        {
                            contactName = contact.FirstName + " " + contact.LastName;
                            
                        }
                        else if(ticketItem.ContactId != Guid.Empty)
                        {
                            TorvoZo.Oss.Common.Attributes.AttributeInstance instance = ticketItem.GetFirstAttribute("TorvoZo.Oss.SalesServices.Reporting.Contact.Name", null, null);
                            if(instance != null && instance.Value is string)
                            {
                                contactName = instance.Value as string;
                            }
                        }

                        sb = new StringBuilder();


                        // The first pass sets the kind flags, and the second joins all
                        // identifications with ", " using their ToString. With several
                        // identifications that carry e-ticket data, the last one decides eTicket
                        // and mobileFlowTicket, while barcodeTicket stays true once any barcode
                        // identification is seen.
                        if (ticketItem.Identifications != null)
                        {
                            bool first = true;
                            foreach (Identification ident in ticketItem.Identifications)
                            {
                                if(ident.ETicketData != null)
                                {
                                    eTicket = ident.ETicketData.DeliveryType == ETicketDeliveryType.Email;
                                    mobileFlowTicket = ident.ETicketData.DeliveryType == ETicketDeliveryType.Weblink;
                                }
                                else if (ident is BarcodeTicketIdentification)
                                {
                                    barcodeTicket = true;
                                }
                            }
                            foreach (Identification ident in ticketItem.Identifications)
                            {
                                if (first)
                                {
                                    first = false;
                                }
                                else
                                    sb.Append(", ");
                                sb.Append(ident);
                                
                            }
                        }

                        // Middle part of the label. Locker items append the locker number when it
                        // can be read; otherwise the permission serial number is appended, and an
                        // item without one is marked as not produced. For example, identification
                        // "ABC" and serial "123" give "ABC / 123".
                        if (Order.OrderItemContainsLockerProduct(orderItem))
                        {

                            string reservationId;
                            string lockerNumber;
                            if (ticketItem.GetReservationIdAndLockerNumber(out reservationId, out lockerNumber))
                            {
                                sb.Append(" / # ");
                                sb.Append(lockerNumber);
                            }
                        }
                        else if(!string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(" / ");
                            }
                            sb.Append(ticketItem.PermissionSerialNumber);
                        }
                        else
                        {
                            sb.Append(" (" + Resources.OrderTreeView_notproduced + ")");
                        }
                        // The contingent booking id, when present, follows with a " / # "
                        // separator.
                        string bookingId = ticketItem.GetContingentBookingIdAttributeValue();
                        if (!string.IsNullOrEmpty(bookingId))
                        {
                            sb.Append(" / # ");
                            sb.Append(bookingId);
                        }
                            
                        // The contact name goes last, and the separator is skipped while the label
                        // is still empty.
                        if (!string.IsNullOrEmpty(contactName))
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append(" / ");
                            }
                            sb.Append(contactName);
                        }
                        // Picks the icon by priority: canceled first, then e-mail e-ticket,
                        // web-link ticket, barcode, and keycard as the fallback. Only canceled
                        // tickets are drawn in gray and get the canceled suffix.
                        if (ticketItem.Canceled)
                        {
                            ticketItemNode.ImageIndex = _ticketItemCanceledImageIndex;
                            ticketItemNode.SelectedImageIndex = _ticketItemCanceledImageIndex;
                            ticketItemNode.ForeColor = System.Drawing.Color.DarkGray;
                            sb.Append(" (" + Resources.OrderTreeView_canceled + ")");
                        }
                        else if (eTicket)
                        {
                            ticketItemNode.ImageIndex = _eTicketItemImageIndex;
                            ticketItemNode.SelectedImageIndex = _eTicketItemImageIndex;
                            ticketItemNode.ForeColor = System.Drawing.Color.DarkBlue;
                        }
                        else if (mobileFlowTicket)
                        {
                            ticketItemNode.ImageIndex = _mobileFlowTicketItemImageIndex;
                            ticketItemNode.SelectedImageIndex = _mobileFlowTicketItemImageIndex;
                            ticketItemNode.ForeColor = System.Drawing.Color.DarkBlue;
                        }
                        else if (barcodeTicket)
                        {
                            ticketItemNode.ImageIndex = _barcodeTicketItemImageIndex;
                            ticketItemNode.SelectedImageIndex = _barcodeTicketItemImageIndex;
                            ticketItemNode.ForeColor = System.Drawing.Color.DarkBlue;
                        }
                        else
                        {
                            ticketItemNode.ImageIndex = _keycardTicketItemImageIndex;
                            ticketItemNode.SelectedImageIndex = _keycardTicketItemImageIndex;
                            ticketItemNode.ForeColor = System.Drawing.Color.DarkBlue;
                        }
                        ticketItemNode.Tag = ticketItem;
                        ticketItemNode.Text = sb.ToString();

                        node.Nodes.Add(ticketItemNode);

                    }
                }
            }

            else if (pot != null)
            {
                // A package node shows only its quantity and name. Its contents are added as
                // children, and each is passed this package's quantity.
                StringBuilder sb = new StringBuilder();
                sb.Append(quantity);
                sb.Append("x  ");
                sb.Append(orderItem.ProductName);

                node.Text = sb.ToString();
                node.ImageIndex = _packageImageIndex;
                node.SelectedImageIndex = _packageImageIndex;

                foreach (OrderItem item in pot.PackageOrderItems)
                {
                    AddOrderItemNode(node, item, quantity);
                }

            }
            else
            {


                // For a plain product the canceled quantity comes from the item. If its parent
                // item or its package is canceled, the whole quantity counts as canceled.
                StringBuilder sb = new StringBuilder();
                sb.Append(quantity);
                sb.Append("x  ");
                sb.Append(orderItem.ProductName);
                if (orderItem.ParentOrderItem != null && orderItem.ParentOrderItem.Canceled
                    || orderItem.PackageOrderItem != null && orderItem.PackageOrderItem.Canceled)
                {
                    canceledQuantity = quantity;
                }

                // Example: quantity 3 with 1 canceled gives "3x  Name (1x canceled)" and the
                // partially canceled icon. With 3 canceled it gets the canceled icon. With 0
                // canceled there is no suffix and the product icon is kept.
                if (canceledQuantity > 0)
                {


                    sb.Append(" (");
                    sb.Append(canceledQuantity.ToString());
                    sb.Append("x ");
                    sb.Append(Resources.OrderTreeView_canceled);
                    sb.Append(")");
                }
                node.Text = sb.ToString();
                if (canceledQuantity == 0)
                {
                    node.ImageIndex = _productImageIndex;
                    node.SelectedImageIndex = _productImageIndex;
                }
                else if (canceledQuantity < quantity)
                {
                    node.ImageIndex = _productPartiallyCanceledImageIndex;
                    node.SelectedImageIndex = _productPartiallyCanceledImageIndex;

                }
                else
                {
                    node.ImageIndex = _productCanceledImageIndex;
                    node.SelectedImageIndex = _productCanceledImageIndex;
                }
            }

            // Sub-items of any kind are nested under this node. Each call attaches its own node
            // here before this node is attached to parent.
            foreach (OrderItem item in orderItem.OrderItems)
            {
                AddOrderItemNode(node, item, quantity);
            }

            // An item with a parent item but no package always gets the additional-product icon,
            // replacing whichever icon was chosen above, even a canceled one.
            if (orderItem.PackageOrderItem == null && orderItem.ParentOrderItem != null)
            {
                node.ImageIndex = _additionalProductImageIndex;
                node.SelectedImageIndex = _additionalProductImageIndex;
            }

            parent.Nodes.Add(node);

        }

        /// <summary>
        /// Rebuilds the tree from _orders. It clears all nodes and adds one root per order,
        /// labelled "confirmation - date". Each root gets an icon chosen from reservation and
        /// production state, then its items are nested under it.
        /// </summary>
        private void FillTreeView()
        {
            Nodes.Clear();
            if (_orders != null)
            {
                foreach (Order order in _orders)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(order.ConfirmationNumber);
                    sb.Append(" - ");
                    sb.Append(order.Date.ToString());

                    TreeNode nodeOrder = new TreeNode(sb.ToString());
                    // An unproduced reservation gets the reservation icon and a partly produced
                    // one the partial icon. Every other combination gets the plain order icon.
                    if (order.IsCreatedAsReservation && order.IsNotProduced)
                    {
                        nodeOrder.ImageIndex = _reservationImageIndex;
                        nodeOrder.SelectedImageIndex = _reservationImageIndex;
                    }
                    else if (order.IsCreatedAsReservation && order.IsPartlyProduced)
                    {
                        nodeOrder.ImageIndex = _reservationPartlyImageIndex;
                        nodeOrder.SelectedImageIndex = _reservationPartlyImageIndex;
                    }
                    else
                    {
                        nodeOrder.ImageIndex = _orderImageIndex;
                        nodeOrder.SelectedImageIndex = _orderImageIndex;
                    }

                    // Root order nodes are drawn underlined, using a font derived from the
                    // control's current font.
                    nodeOrder.NodeFont = new System.Drawing.Font(Font, FontStyle.Underline);
                    nodeOrder.Tag = order;

                    // Expand and the tooltip run once per item, so an order with no items stays
                    // collapsed and has no tooltip. The tooltip lists confirmation number, date
                    // and actual price on separate lines.
                    foreach (OrderItem item in order.OrderItems)
                    {
                        AddOrderItemNode(nodeOrder, item, 1);
                        nodeOrder.Expand();
                        sb = new StringBuilder();
                        sb.Append(order.ConfirmationNumber);
                        sb.Append("\r\n");
                        sb.Append(order.Date.ToString());
                        sb.Append("\r\n");
                        sb.Append(order.Price.ActualPrice.ToString());
                        nodeOrder.ToolTipText = sb.ToString();
                    }

                    Nodes.Add(nodeOrder);
                }

                // With exactly one order every level is expanded; otherwise only orders with items
                // are opened one level.
                if (_orders.Count == 1)
                {
                    ExpandAll();
                }
            }
            // Scrolls the first order into view after the rebuild; skipped when the tree is empty.
            if (Nodes.Count > 0)
            {
                Nodes[0].EnsureVisible();
            }
        }



    }
}
