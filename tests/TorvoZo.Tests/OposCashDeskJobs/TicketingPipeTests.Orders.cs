/*
 * Feeds an order file of each interface to the ticketing application's entry point and checks its
 * return code and the files it writes. The tests are part of TicketingPipeTests and use its
 * AtTheDesk wrapper, its working folder _dir and RunMain. Each test first writes the product or
 * price list, so that the order can name the number or Uid returned. The fiscal printer test also
 * wires a receipt printer over a pseudo-terminal pair and installs the fiscal device before
 * ordering. It finalizes the device in finally, while the line is still open.
 */
using System;
using System.Globalization;
using System.IO;
using ReceiptPrinter;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.TicketingApplication;
using TorvoZo.Tests.KC350Display;
using TorvoZo.Tests.SalesServicesJobs;
using Xunit;
using FiscalDeviceConfig = TorvoZo.Oss.SalesServices.FiscalDeviceConfig;
using OperationUnitType = TorvoZo.Oss.SalesServices.FiscalDevices.OperationUnitType;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>An order file of each interface produced through the pipe.</summary>
    public partial class TicketingPipeTests
    {
        [Fact]
        public void TextInterface_OrderFile_ProducesTicketsAndWritesResult()
        {
            AtTheDesk(() =>
            {
                // The number returned is the product the order line names.
                string number = WriteProductList();

                string input = Path.Combine(_dir, "order.txt");
                string renamed = Path.Combine(_dir, "order.done");
                string result = Path.Combine(_dir, "result.txt");
                // A single tab-separated order line whose transaction number, T-17, the result
                // file must echo. Its time is the current time written to the minute.
                File.WriteAllText(input, "1\tT-17\t1\t" + number + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t1\t\t\t1\n");
                // The paths passed are the ones checked below: the input, the result file, and the
                // name the input is moved to.
                Assert.Equal((int)TextInterfaceReturnCode.OK, RunMain(new[] { "-i", input, "-o", result, "-r", renamed, "-pb", "0" }));

                Assert.Contains("T-17", File.ReadAllText(result));
                // Once processed, the input has been moved to the rename path.
                Assert.True(File.Exists(renamed));
            });
        }

        [Fact]
        public void XmlInterface_OrderFile_ProducesTicketsAndWritesResultAndHistory()
        {
            AtTheDesk(() =>
            {
                // The entry below names the product by the Uid the price list returns.
                string uid = WritePriceList();

                string input = Path.Combine(_dir, "order.xml");
                string output = Path.Combine(_dir, "result.xml");
                string history = Path.Combine(_dir, "history.xml");
                // The transaction number X-17 must be echoed in both the output and the history
                // file.
                File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"X-17\"/></ProductionOrder>");
                Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-input", input, "-output", output, "-history", history }));

                Assert.Contains("X-17", File.ReadAllText(output));
                Assert.Contains("X-17", File.ReadAllText(history));
            });
        }

        /// <summary>A product sold twice at a desk with a fiscal printer: the first receipt's tax look-up leaves the product under its
        /// name, so the second order finds it and the price list still lists it.</summary>
        [SerialLineFact]
        public void XmlInterface_ProductSoldTwiceWithAFiscalPrinter_IsFoundAgainUnderItsName()
        {
            AtTheDesk(() =>
            {
                // The desk side uses end A of the line and the receipt printer sits on end B. Both
                // are disposed only after the device is finalized.
                using (var line = new PtyPair())
                using (new ReceiptPrinterStandIn(line.B))
                {
                    // As the configurator installs the fiscal printer: 024's plug-in from its folder.
                    string implementationPath = Path.GetDirectoryName(new Uri(typeof(FiscalDeviceFactory).Assembly.CodeBase).LocalPath);
                    SalesServiceManagerController.FiscalDeviceManager.InitializeFiscalDevice(SalesServiceManagerController.SalesServiceManager,
                        new FiscalDeviceConfig(implementationPath, line.A, CultureInfo.CurrentCulture.Name, "EUR", OperationUnitType.PayStation, "FD-1",
                            "TorvoZo.Devices", "TorvoZo.Devices.FdEpsonTmPrinter"));
                    try
                    {
                        // Without a fiscal device, the orders below would not pass through the
                        // fiscal receipt path.
                        Assert.True(SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice);
                        // The price list is written with the product's name, and the Uid returned
                        // is what both orders name.
                        string uid = WritePriceList("Keycard day pass");

                        string input = Path.Combine(_dir, "order.xml");
                        string output = Path.Combine(_dir, "result.xml");
                        // Two orders for the same Uid: the second fails if the first receipt left
                        // the product findable under another name.
                        foreach (string number in new[] { "X-18", "X-19" })
                        {
                            File.WriteAllText(input, "<ProductionOrder><ProductionOrderEntry Uid=\"" + uid + "\" Quantity=\"1\" TransactionNumber=\"" + number + "\"/></ProductionOrder>");
                            Assert.Equal((int)XmlInterfaceReturnCode.OK, RunMain(new[] { "-input", input, "-output", output }));
                        }

                        // Writing the list again under the same name must return the same Uid, so
                        // the product is still listed.
                        Assert.Equal(uid, WritePriceList("Keycard day pass"));
                    }
                    finally
                    {
                        // Before its line closes (the printer writes its last lines then).
                        SalesServiceManagerController.FiscalDeviceManager.FinalizeFiscalDevice();
                    }
                }
            });
        }
    }
}
