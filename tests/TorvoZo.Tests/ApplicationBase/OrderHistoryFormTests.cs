using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.OrderGui;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

namespace TorvoZo.Tests.ApplicationBase
{
    [Collection("BackOffice")]
    public class OrderHistoryFormTests
    {
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");
        private static readonly Guid Anna = new Guid("8d1e2f3a-4b5c-4d6e-9f70-8a9b0c1d2e3f");

        private readonly BackOfficeFixture _backOffice;

        public OrderHistoryFormTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        private static T Field<T>(object form, string name)
        {
            return (T)typeof(OrderHistoryForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// The main window opens the order history with its own handlers: the cashier finds a contact's order by its number,
        /// cancels its item (the window books the money back and makes the cancelation receipt), prints the receipt, and in
        /// the history opened again searches the orders since the sale: the order with its item cancelled and the cancelation order.
        /// </summary>
        [Fact]
        public void CancelsAContactsItemAtTheMainWindowAndFindsTheOrdersAgain()
        {
            Order order;
            DateTime now = DateTime.Now;
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                // Two day passes (an article, not a ticket) booked for the contact.
                ssm.Manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(ssm.Catalog.Catalog);
                order = ssm.Manager.CreateOrder(now, false);
                order.ContactId = Anna;
                ssm.Manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(DayPass), new Quantity(2, QuantityUnit.ItemQuantityUnit), now, false, false, false);
                ssm.Manager.BookOrderAndUpdateIds(order);
            }

            OposCashDeskJobs.CashDesk.InstallReceiptTemplate("Receipt.xsl");
            SynchronizationContext testContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new Program.WindowThreadContext());
            VintageOposForm window = OposCashDeskJobs.CashDesk.ShowMainWindow(_backOffice);
            try
            {
                var dialogs = new List<string>();
                var canceled = new List<CancelOrderItemResultData>();
                Price moneyBack = Price.Zero;
                Order listed = null;
                bool printable = false;
                // The form's dialogs are modal: the cancelation dialog is answered with OK, the others closed and written down.
                using (OposCashDeskJobs.CashDesk.CloseDialogsOf(window, dialogs, dialog => Answer(dialog, form =>
                {
                    form.OnOrderItemCanceled += (o, item, quantity, back, result) => { canceled.Add(result); moneyBack = back; };
                    // The cashier searches the order by its confirmation number.
                    ((TextBox)form.Controls.Find("textBoxOrderConfirmationNumber", true)[0]).Text = order.ConfirmationNumber;
                    ((Button)form.Controls.Find("buttonSearch", true)[0]).PerformClick();
                    TreeView tree = Field<TreeView>(form, "orderTreeView");
                    TreeNode orderNode = Assert.Single(tree.Nodes.Cast<TreeNode>());
                    listed = (Order)orderNode.Tag;
                    // Selecting the day pass enables the cancel button; its cancelation dialog, answered with OK,
                    // cancels the whole open quantity.
                    tree.SelectedNode = orderNode.Nodes.Cast<TreeNode>().Single(n => n.Tag is OrderItem);
                    Field<Button>(form, "buttonCancelProduct").PerformClick();
                    printable = Field<Button>(form, "buttonPrintCancelationReceipt").Enabled;
                    Field<Button>(form, "buttonPrintCancelationReceipt").PerformClick();
                })))
                    window.ShowOrderHistory(null);

                // The window's handler ended without an error, and the receipt was printed (shown, as no printer is installed).
                Assert.StartsWith("ReceiptView2:", Assert.Single(dialogs));
                Assert.True(printable);
                Assert.Equal(order.Id, listed.Id);
                Assert.Equal(Anna, listed.ContactId);
                CancelOrderItemResultData cancelation = Assert.Single(canceled);
                Assert.Equal(order.Id, cancelation.OriginalOrderId);
                Assert.Equal(order.Price.ActualPrice, moneyBack.ActualPrice);

                // Opened again, the history finds the orders since the sale, the cancelation order among them.
                List<Order> found = null;
                using (OposCashDeskJobs.CashDesk.CloseDialogsOf(window, dialogs, dialog => Answer(dialog, form =>
                {
                    Field<DateTimePicker>(form, "dateTimePickerFrom").Value = now;
                    ((Button)form.Controls.Find("buttonSearch", true)[0]).PerformClick();
                    found = Field<TreeView>(form, "orderTreeView").Nodes.Cast<TreeNode>().Select(n => (Order)n.Tag).ToList();
                })))
                    window.ShowOrderHistory(null);

                Assert.Single(dialogs);
                Assert.Equal(2m, found.Single(o => o.Id == order.Id).OrderItems.Single().CancelationQuantity.Number);
                Order cancelationOrder = found.Single(o => o.Id == cancelation.CancelationOrderId);
                Assert.Equal(DayPass, cancelationOrder.OrderItems.Single().ProductId);
                Assert.Equal(-order.Price.GrossPrice.Amount, cancelationOrder.Price.GrossPrice.Amount);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(testContext);
                OposCashDeskJobs.CashDesk.CloseMainWindow(window);
            }
        }

        /// <summary>Does the cashier's steps in the order history once it shows, then closes it; accepts its cancelation dialog.</summary>
        private static bool Answer(Form dialog, Action<OrderHistoryForm> steps)
        {
            var history = dialog as OrderHistoryForm;
            if (history != null)
                history.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        steps(history);
                    }
                    finally
                    {
                        history.Close();
                    }
                }));
            else if (dialog is ProductCancelationForm)
                dialog.BeginInvoke(new Action(((Button)dialog.AcceptButton).PerformClick));
            else
                return false;
            return true;
        }

        [Fact]
        public void OpensThePermissionHistoryOfAKeycardSold()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                var coder = new CoderSimulatorConfig("Coder", "simulated coder");
                TicketHandler ticketHandler = ssm.Manager.AddTicketHandler(new TicketHandlerConfig("Coder", "Coder Ticket Handler", coder), new TicketProductionTests.SilentUIProvider());
                Order order;
                try
                {
                    TicketProductionTests.SellAndProduce(ssm.Manager, ssm.Catalog, ticketHandler, CreatePermissionAlgorithm.ServerOnly, out order, out TicketItem sold);
                    ssm.Manager.BookOrderAndUpdateIds(order);
                }
                finally
                {
                    ssm.Manager.RemoveTicketHandler(ticketHandler);
                }

                // The desk's window opens it with the permission history timeout of its settings.
                using (var form = new OrderHistoryForm("Transaction history", ssm.Manager, null, new TorvoZo.OposCashDesk.OposClientSettings().PermissionHistoryResponseTimeout,
                    new Dictionary<ReadTicketItem.NotCancelableReasons, string>(), false))
                {
                    form.Show();
                    var shown = new List<string>();
                    using (OposCashDeskJobs.CashDesk.CloseDialogsOf(form, shown))
                    {
                        // The cashier finds the order, selects its keycard and asks for its permission history (by its serial number alone).
                        ((TextBox)form.Controls.Find("textBoxOrderConfirmationNumber", true)[0]).Text = order.ConfirmationNumber;
                        ((Button)form.Controls.Find("buttonSearch", true)[0]).PerformClick();
                        TreeView tree = Field<TreeView>(form, "orderTreeView");
                        tree.SelectedNode = Nodes(tree.Nodes).Single(n => n.Tag is TicketItem);
                        Field<Button>(form, "buttonPermissionHistory").PerformClick();
                    }

                    Assert.StartsWith("PermissionHistoryForm:", Assert.Single(shown));
                }
            }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }
}
