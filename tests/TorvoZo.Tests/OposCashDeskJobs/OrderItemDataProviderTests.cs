using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The cash desk's order item data providers (<see cref="VintageOposPreOrderItemDataProvider"/> when a line is
    /// added, <see cref="VintageOposOrderItemDataProvider"/> when the basket's lines are built again) and the
    /// configurator saving its settings, against the back-office stand-in's catalog.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class OrderItemDataProviderTests : IDisposable
    {
        private static readonly Guid DayPassId = new Guid("55555555-6666-4777-8888-999999999901");
        private static readonly Guid KeycardDayPassId = new Guid("55555555-6666-4777-8888-999999999903");
        private const string Child = "11111111-2222-4333-8444-555555555502";
        private const string Standard = "22222222-3333-4444-8555-666666666601";

        private readonly SalesServiceManagerFixture _ssm;

        public OrderItemDataProviderTests(BackOfficeFixture backOffice)
        {
            // Disposed in Dispose, which xUnit calls after each test.
            _ssm = new SalesServiceManagerFixture(backOffice);
        }

        public void Dispose()
        {
            _ssm.Dispose();
        }

        [Fact]
        public void AnOrderItemGetsTheChosenCategoriesAndIsBuiltAgainWithoutADialog()
        {
            var manager = _ssm.Manager;
            var settings = new OposClientSettings();
            Product dayPass = _ssm.Catalog.Catalog.GetProduct(DayPassId);
            Order order = manager.CreateOrder(DateTime.Now, true);

            // As VintageOposDoc.AddOrderItem: the row's category ids go through the pre-order provider.
            manager.OrderItemDataProvider = new VintageOposPreOrderItemDataProvider(manager, Child, Standard, settings);
            OrderItem orderItem = manager.AddOrderItem(order, dayPass, new Quantity(1m, QuantityUnit.ItemQuantityUnit), DateTime.Today, true, false, false, false);

            // The line takes the pre-order provider's categories, the ids a row of the desk would
            // pass.
            Assert.Equal(Child, orderItem.ConsumerCategory.Guid);
            Assert.Equal(Standard, orderItem.PriceCategory.Guid);

            // As VintageOposDoc rebuilds a line: the categories and attributes given, the rest asked of the provider.
            Catalog catalog = manager.GetCatalogForProduct(orderItem.Product.Id);
            // Given an existing line, the provider answers from that line, so the rebuild below
            // needs no user input.
            var provider = new VintageOposOrderItemDataProvider(orderItem, manager, settings, false, new Dictionary<Guid, Contact>());
            OrderItem rebuilt = Order.CreateOrderItem(orderItem.Product, orderItem.Quantity, 1, orderItem.ConsumerCategory, orderItem.PriceCategory,
                orderItem.Attributes, DateTime.Today, false, false, null, catalog, false, provider, manager.GetNetPricesForProduct(orderItem.Product.Id));

            // No form may be open: any dialog shown during the rebuild would still be in
            // Application.OpenForms.
            Assert.Empty(Application.OpenForms);
            Assert.Equal(Child, rebuilt.ConsumerCategory.Guid);
            Assert.Equal(Standard, rebuilt.PriceCategory.Guid);
            // Only the attribute keys are compared; the rebuilt line must keep the same attributes
            // in the same order.
            Assert.Equal(orderItem.Attributes.Select(a => a.Key), rebuilt.Attributes.Select(a => a.Key));
        }

        [Fact]
        public void ANewLineTakesTheRecommendedAddOnsAndARebuiltLineOnlyThoseItHolds()
        {
            var manager = _ssm.Manager;
            var settings = new OposClientSettings();
            Product dayPass = _ssm.Catalog.Catalog.GetProduct(DayPassId);
            Product keycard = _ssm.Catalog.Catalog.GetProduct(KeycardDayPassId);
            var one = new Quantity(1m, QuantityUnit.ItemQuantityUnit);
            // Two add-ons of the same keycard product that differ only in usage type, so the usage
            // type alone decides the result.
            var recommended = new AdditionalProductItem(keycard, one, AdditionalProductItem.UsageType.Recommended);
            var optional = new AdditionalProductItem(keycard, one, AdditionalProductItem.UsageType.Optional);
            manager.OrderItemDataProvider = new VintageOposPreOrderItemDataProvider(manager, Child, Standard, settings);
            OrderItem withoutAddOns = manager.AddOrderItem(manager.CreateOrder(DateTime.Now, true), dayPass, one, DateTime.Today, true, false, false, false);

            // A null line stands for a line being added; the second provider rebuilds a line that
            // holds no add-ons.
            var newLine = new VintageOposOrderItemDataProvider(null, manager, settings, false, new Dictionary<Guid, Contact>());
            var rebuiltLine = new VintageOposOrderItemDataProvider(withoutAddOns, manager, settings, false, new Dictionary<Guid, Contact>());

            Assert.True(newLine.IsAdditionalProductIncluded(dayPass, recommended));
            Assert.False(newLine.IsAdditionalProductIncluded(dayPass, optional));
            // For a rebuilt line even a recommended add-on is left out, because the line it was
            // built from does not include it.
            Assert.False(rebuiltLine.IsAdditionalProductIncluded(dayPass, recommended));
        }

        /// <summary>A variable package's article count, 10 to 50, typed digit by digit in the desk's dialog and taken with OK.</summary>
        [Fact]
        public void AVariablePackagesCountIsTypedDigitByDigit()
        {
            var provider = new VintageOposOrderItemDataProvider(null, _ssm.Manager, new OposClientSettings(), false, new Dictionary<Guid, Contact>());
            Product dayPass = _ssm.Catalog.Catalog.GetProduct(DayPassId);
            // A Windows Forms timer ticks on this thread while the modal dialog's message loop
            // runs inside GetPackageItemQuantity, so it can fill in the dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<TorvoZo.ApplicationBase.VariableArticlesGui.VariableArticlesForm>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                        return;
                    // Stopped before acting, so a later tick cannot click OK a second time.
                    timer.Stop();
                    Control count = dialog.Controls.Find("variableArticlesCtrl1", true).Single();
                    // Walks down the dialog's controls, taking the first child that is the
                    // NumericUpDown or has children of its own, until the counter is reached.
                    while (!(count is NumericUpDown))
                        count = count.Controls.Cast<Control>().First(c => c is NumericUpDown || c.Controls.Count > 0);
                    TextBox box = count.Controls.OfType<TextBox>().Single();
                    box.Focus();
                    box.SelectAll();
                    // With all text selected, typing "2" replaces it and "5" is appended, giving
                    // 25, inside the 10 to 50 range passed below.
                    box.SelectedText = "2";
                    box.SelectedText = "5";
                    ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
                };
                timer.Start();
                Quantity quantity = provider.GetPackageItemQuantity(dayPass, null, new Package("Family package", ""), new Quantity(10m, QuantityUnit.ItemQuantityUnit),
                    new Quantity(10m, QuantityUnit.ItemQuantityUnit), new Quantity(50m, QuantityUnit.ItemQuantityUnit));

                Assert.Equal(25m, quantity.Number);
            }
        }

        /// <summary>The stand-in offers no e-ticket keys, so each lookup fails as in a brief outage of the service.</summary>
        [Fact]
        public void AFailedETicketKeyLookupAsksTheServiceAgain()
        {
            int thread = Environment.CurrentManagedThreadId, asked = 0;
            // Only lookups made on the test's own thread are counted, so requests from other
            // threads do not change the count.
            TorvoZo.Oss.InventoryServices.Inventory.WebserviceRequest count = name => asked += name == "GetRequiredETicketKeys" && Environment.CurrentManagedThreadId == thread ? 1 : 0;
            TorvoZo.Oss.InventoryServices.Inventory.OnWebServiceRequest += count;
            try
            {
                var dictionary = new CatalogDictionary();
                Assert.Null(dictionary.GetRequiredETicketKeys(_ssm.Manager, DayPassId, Guid.Empty, Guid.Empty));
                // The second lookup reaches the service again, which shows that the failed result
                // was not cached.
                Assert.Null(dictionary.GetRequiredETicketKeys(_ssm.Manager, DayPassId, Guid.Empty, Guid.Empty));
            }
            finally
            {
                TorvoZo.Oss.InventoryServices.Inventory.OnWebServiceRequest -= count;
            }

            // Two lookups, two requests: one each.
            Assert.Equal(2, asked);
        }

        [Fact]
        public void TheConfiguratorSavesAChangedHost()
        {
            var settings = new OposClientSettings();
            string previousHost = settings.WsHost;
            settings.ServiceAuthenticationPassword = OposDataProtection.Encrypt(SalesServiceManagerFixture.Password);
            // A random port from 20000 to 29999, so the new host almost surely differs from the
            // saved one and a change is detected.
            string host = "127.0.0.1:" + new Random().Next(20000, 30000);
            // The host is the configurator's only where the services take no custom URIs.
            bool useCustomUris = TorvoZo.OposCashDesk.Properties.Settings.Default.UseCustomUris;
            // Without custom URIs the configurator edits the host itself; the previous value is
            // restored in finally.
            TorvoZo.OposCashDesk.Properties.Settings.Default.UseCustomUris = false;
            try
            {
                using (var form = new ConfiguratorForm(settings, _ssm.Manager))
                {
                    form.Show();
                    ((TextBox)form.Controls.Find("tbxHost", true).Single()).Text = host;
                    // Closing with OK makes the configurator apply and save the settings and
                    // report what changed.
                    form.DialogResult = DialogResult.OK;
                    form.Close();

                    Assert.True(form.ChangesInfo.HasFlag(ConfiguratorCtrl.ChangesInfo.ConfigChangedRebootOfBusinessLogic));
                }

                Assert.Equal(host, settings.WsHost);
                // A freshly created settings object reads the saved value, which proves the host
                // was persisted and not only set in memory.
                Assert.Equal(host, new OposClientSettings().WsHost);
            }
            finally
            {
                TorvoZo.OposCashDesk.Properties.Settings.Default.UseCustomUris = useCustomUris;
                // Puts the previous host back and saves it, so later runs start from the old
                // setting.
                settings.WsHost = previousHost;
                settings.Save();
            }
        }
    }
}
