/*
 * Checks the receipt lines that the formatter of FdEpsonTmPrinter builds for a transaction. Each
 * test opens a transaction at the Sold time and feeds it items. It then reads all lines from
 * FormatCloseTransaction, since the Format calls before it return nothing to print. The last test
 * shows that closing a formatter with no open transaction throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TorvoZo.Devices;
using TorvoZo.FiscalDevices;
using Xunit;

namespace TorvoZo.Tests.Devices
{
    public class FdEpsonTmPrinterTests
    {
        private static readonly DateTime Sold = new DateTime(2026, 12, 24, 8, 15, 0);

        /// <summary>
        /// The line total is unitPrice times the number of carriers; only carrier C-1 has a number,
        /// 101, in the last map.
        /// </summary>
        private static SkiItem Ticket(decimal unitPrice, bool isCancelation, params string[] carriers)
        {
            return new SkiItem("T1", "Day pass", "", "Adult", "DAY", "ADU", "pcs", unitPrice, unitPrice * carriers.Length, "A",
                ItemType.Sale, Discount.None, carriers, new Dictionary<string, string>(), DateTime.Now.Date, false, isCancelation,
                new List<Guid>(), new Dictionary<string, int> { { "C-1", 101 } });
        }

        private static Item Locker(decimal quantity, decimal unitPrice)
        {
            return new Item("L1", "Locker", "", quantity, "pcs", unitPrice, quantity * unitPrice, "A", ItemType.Sale, Discount.None);
        }

        /// <summary>
        /// The invariant culture fixes the header as month/day/year and amounts with a decimal
        /// point; the transaction must be opened before any item is formatted.
        /// </summary>
        private static FiscalDeviceFormatter OpenPrinterFormatter()
        {
            var printer = new FdEpsonTmPrinter();
            printer.SetDisplayLanguage(CultureInfo.InvariantCulture);
            FiscalDeviceFormatter formatter = printer.Formatter;
            formatter.FormatOpenTransaction(new TransactionData(Sold, "INV-1", null, false, "R-1"));
            return formatter;
        }

        [Fact]
        public void FormatsAReceiptWithItemsPaymentAndDiscount()
        {
            FiscalDeviceFormatter formatter = OpenPrinterFormatter();

            Assert.Empty(formatter.FormatItem(Ticket(45m, false, "C-1", "C-2"), "EUR"));
            Assert.Empty(formatter.FormatItem(Locker(2, 5m), "EUR"));
            // Lockers are netted: 2 at 5.00 and 1 at -5.00 leave one locker, shown as 1x at 5.00.
            Assert.Empty(formatter.FormatItem(Locker(1, -5m), "EUR"));
            Assert.Empty(formatter.FormatDiscount(new Discount(3m, "Family"), "EUR"));
            Assert.Empty(formatter.FormatPayment(new Payment(92m, PaymentType.Cash, "Cash", "", null, 0m), "EUR"));
            List<string> lines = formatter.FormatCloseTransaction();

            string dashes = new string('-', 56);
            // Each carrier of the ticket gets its own line at the unit price; C-2 has no number in
            // the map, so it shows ????. Discount and payment add no lines, and two 56-dash rules
            // frame the body before an empty last line.
            Assert.Equal(new[]
            {
                "12/24/2026 08:15",
                dashes,
                "DAY    ADU        101 C-1                          45.00",
                "DAY    ADU       ???? C-2                          45.00",
                " + 1x     Locker                                    5.00",
                dashes,
                "",
            }, lines);
        }

        [Fact]
        public void CancelledTicketsDropOutAndMarkTheReceiptStorno()
        {
            FiscalDeviceFormatter formatter = OpenPrinterFormatter();

            formatter.FormatItem(Ticket(45m, false, "C-1", "C-2"), "EUR");
            // The cancellation names carrier C-1, so its line drops out and the header gains
            // STORNO. The header, a rule, the C-2 line, a rule and the empty line make 5.
            formatter.FormatItem(Ticket(-45m, true, "C-1"), "EUR");
            List<string> lines = formatter.FormatCloseTransaction();

            Assert.Equal("12/24/2026 08:15 STORNO", lines[0]);
            Assert.Equal(5, lines.Count);
            Assert.StartsWith("DAY    ADU       ???? C-2", lines[2]);
        }

        [Fact]
        public void ClosingWithoutOpenTransactionFails()
        {
            Assert.Throws<ApplicationException>(() => new JournalPrinterFiscalDeviceFormatterSmall().FormatCloseTransaction());
        }
    }
}
