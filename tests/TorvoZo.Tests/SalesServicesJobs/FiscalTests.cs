using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using ReceiptPrinter;
using TorvoZo.FiscalDevices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.Tests.BackOffice;
using TorvoZo.Tests.KC350Display;
using Xunit;
using FiscalDeviceConfig = TorvoZo.Oss.SalesServices.FiscalDeviceConfig;
using OperationUnitType = TorvoZo.Oss.SalesServices.FiscalDevices.OperationUnitType;
using Payment = TorvoZo.Oss.PaymentShifts.Payment;
using PaymentType = TorvoZo.Oss.PaymentConfiguration.PaymentType;

namespace TorvoZo.Tests.SalesServicesJobs
{
    [Collection("BackOffice")]
    public class FiscalTests
    {
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");

        private readonly BackOfficeFixture _backOffice;

        public FiscalTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [SerialLineFact]
        public void BookedOrderPaidCash_ReachesTheFiscalPlugInAsAReceipt()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            using (var line = new PtyPair())
            using (var printer = new ReceiptPrinterStandIn(line.B))
            {
                SalesServiceManager manager = ssm.Manager;
                manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(ssm.Catalog.Catalog);
                Order order = manager.CreateOrder(DateTime.Now, false);
                manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(DayPass), new Quantity(1, QuantityUnit.ItemQuantityUnit), DateTime.Now, false, false, false);
                manager.BookOrderAndUpdateIds(order);
                Payment payment = manager.CreatePayment(DateTime.Now, null, false);
                PaymentType cash = manager.GetPaymentTypes(new PaymentTypeSearchCriteria()).Single(t => t.ShortName == "CASH");
                manager.AddPaymentItem(payment, new PaymentItem(cash, order.Price.ActualPrice, PaymentItemUsage.Payment), false);

                // The plug-in loaded as the cash desk's fiscal device manager loads it: 024's assembly and class
                // from the implementation folder, behind the facade, installed through the adapter.
                string implementationPath = Path.GetDirectoryName(new Uri(typeof(FiscalDeviceFactory).Assembly.CodeBase).LocalPath);
                var config = new FiscalDeviceConfig(implementationPath, line.A, CultureInfo.CurrentCulture.Name, "CHF",
                    OperationUnitType.PayStation, "FD-1", "TorvoZo.Devices", "TorvoZo.Devices.FdEpsonTmPrinter");
                var factory = new FiscalDeviceFactory(config.FiscalImplementationDllName, config.FiscalImplementationClassName, config.ImplementationPath);
                var adapter = new FiscalDeviceAdapter(manager);
                adapter.InitializeFiscalDevice(new FiscalDeviceFacade(factory.FiscalDevice, factory.ShiftDevice), config);
                DateTime booked = DateTime.Now;
                adapter.BookFiscalOrder(new List<Order> { order }, payment, Guid.Empty, order.Id.ToString(), "INV-1", booked, FiscalTransactionType.Standard);
                adapter.Destroy();

                // The plug-in formats on a pool thread: under the culture it was told, the one new threads start under,
                // or the invariant one a test left there.
                List<string> receiptHeaders = new[] { CultureInfo.CurrentCulture, CultureInfo.DefaultThreadCurrentCulture ?? CultureInfo.InvariantCulture, CultureInfo.InvariantCulture }
                    .Select(c => booked.ToString("d", c) + " " + booked.ToString("t", c)).ToList();
                List<string> lines = printer.Lines;
                for (int i = 0; i < 200 && !lines.Any(receiptHeaders.Contains); i++)
                {
                    Thread.Sleep(50);
                    lines = printer.Lines;
                }
                Assert.Equal("TorvoZo.Devices.FdEpsonTmPrinter", factory.FiscalDevice.Name);
                // installed for the manager's user, then the receipt: its time, the day pass with its price
                Assert.Contains(lines, l => l.EndsWith(" cashier"));
                int receipt = lines.FindIndex(receiptHeaders.Contains);
                Assert.True(receipt >= 0, "no receipt printed: " + string.Join(" / ", lines));
                string price = order.Price.ActualPrice.Amount.ToString("F2");
                Assert.Contains(lines.Skip(receipt), l => l.Contains(" 1x ") && l.Contains("Day pass") && l.EndsWith(" " + price));
            }
        }
    }

    /// <summary>
    /// A test that needs a serial line the plug-in can open: skipped where Mono's <see cref="SerialPort"/> can't open a
    /// pseudo-terminal (it sets the DTR line, which a pty lacks: "Inappropriate ioctl for device").
    /// </summary>
    public sealed class SerialLineFactAttribute : FactAttribute
    {
        public SerialLineFactAttribute()
        {
            try
            {
                using (var line = new PtyPair())
                using (var port = new SerialPort(line.A) { DtrEnable = true })
                {
                    port.Open();
                }
            }
            catch (Exception e)
            {
                Skip = "Mono's SerialPort can't open a pseudo-terminal here (" + e.Message + "); the fiscal plug-in needs a serial line with modem lines";
            }
        }
    }
}
