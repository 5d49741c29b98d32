using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.OrderGui;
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

        [Fact]
        public void ListsAContactsOrderAndCancelsItsItem()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                // Two day passes (an article, not a ticket) booked for the contact.
                DateTime now = DateTime.Now;
                ssm.Manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(ssm.Catalog.Catalog);
                Order order = ssm.Manager.CreateOrder(now, false);
                order.ContactId = Anna;
                ssm.Manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(DayPass), new Quantity(2, QuantityUnit.ItemQuantityUnit), now, false, false, false);
                ssm.Manager.BookOrderAndUpdateIds(order);

                using (var form = new OrderHistoryForm("Transaction history", ssm.Manager, null, 5000,
                    new Dictionary<ReadTicketItem.NotCancelableReasons, string>(), false))
                {
                    var canceled = new List<CancelOrderItemResultData>();
                    Price moneyBack = Price.Zero;
                    form.OnOrderItemCanceled += (o, item, quantity, back, result) => { canceled.Add(result); moneyBack = back; };
                    form.Show();
                    // The form's dialogs are modal: whichever opens is answered with its default button.
                    var answer = new Timer { Interval = 50 };
                    answer.Tick += (sender, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                        if (dialog?.AcceptButton != null)
                            dialog.AcceptButton.PerformClick();
                        else
                            dialog?.Close();
                    };
                    answer.Start();

                    // The cashier searches the order by its confirmation number.
                    ((TextBox)form.Controls.Find("textBoxOrderConfirmationNumber", true)[0]).Text = order.ConfirmationNumber;
                    ((Button)form.Controls.Find("buttonSearch", true)[0]).PerformClick();
                    TreeView tree = Field<TreeView>(form, "orderTreeView");
                    TreeNode orderNode = Assert.Single(tree.Nodes.Cast<TreeNode>());
                    var listed = Assert.IsType<Order>(orderNode.Tag);
                    Assert.Equal(order.Id, listed.Id);
                    Assert.Equal(Anna, listed.ContactId);

                    // Selecting the day pass enables the cancel button; its cancelation dialog, answered with OK,
                    // cancels the whole open quantity.
                    tree.SelectedNode = orderNode.Nodes.Cast<TreeNode>().Single(n => n.Tag is OrderItem);
                    var cancelButton = Field<Button>(form, "buttonCancelProduct");
                    Assert.True(cancelButton.Enabled);
                    cancelButton.PerformClick();

                    CancelOrderItemResultData cancelation = Assert.Single(canceled);
                    Assert.Equal(order.Id, cancelation.OriginalOrderId);
                    Assert.NotEqual(Guid.Empty, cancelation.CancelationOrderId);
                    Assert.Equal(order.Price.ActualPrice, moneyBack.ActualPrice);
                    // The refreshed tree shows the item cancelled, and the cancelation receipt can be printed.
                    var refreshed = (Order)tree.Nodes.Cast<TreeNode>().Single(n => ((Order)n.Tag).Id == order.Id).Tag;
                    Assert.Equal(2m, refreshed.OrderItems.Single().CancelationQuantity.Number);
                    Assert.True(Field<Button>(form, "buttonPrintCancelationReceipt").Enabled);
                    answer.Stop();
                }
            }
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
