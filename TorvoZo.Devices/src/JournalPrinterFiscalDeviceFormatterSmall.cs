/*
 * Narrows the row layout of JournalPrinterFiscalDeviceFormatter to a 56-character journal by
 * overriding its line-building hooks. Ticket rows, item rows and both rule lines are all built to
 * that width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TorvoZo.Devices
{
    public class JournalPrinterFiscalDeviceFormatterSmall : JournalPrinterFiscalDeviceFormatter
    {
        /// <summary>
        /// One row per ticket: 7 (product), 7 (category), 7 (number, right-aligned), a space plus
        /// 25 (carrier id), the time flag, and an 8-wide unit price, which is 56 characters in all.
        /// </summary>
        protected override void AddTicketItemLines(JournalPrinterFiscalDeviceFormatter.ItemInfo itemInfo, List<string> lines,
                                                   string productName, string consumerCategoryName, string fiscalTransactionNumber, string dataCarrierId, string timeFunction)
        {
            string productNameText = ShortenString(productName, 7);
            string consumerCategoryText = ShortenString(consumerCategoryName, 6);
            string fiscalTransactionNumberText = ShortenString(fiscalTransactionNumber, 6);
            string dataCarrierIdText = ShortenString(dataCarrierId, 25);

            StringBuilder line = new StringBuilder();
            line.Append(string.Format("{0,-7}", productNameText));
            line.Append(string.Format("{0,-7}", consumerCategoryText));
            line.Append(string.Format("{0,7}", fiscalTransactionNumberText));
            line.Append(string.Format(" {0,-25}", dataCarrierIdText));
            line.Append(timeFunction);
            line.Append(string.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

            lines.Add(line.ToString());
        }

        /// <summary>
        /// Prints " + ", then the quantity with "x" padded to 7, the name padded to 38 and the
        /// total in 8, which is 56 characters. The number argument is not printed.
        /// </summary>
        protected override void AddItemLines(List<string> lines, decimal quantity, decimal totalPrice, string productName, string number)
        {
            string productNameText = ShortenString(productName, 38);

            StringBuilder line = new StringBuilder();
            line.Append(" + ");
            line.Append(string.Format("{0,-7}", quantity.ToString() + "x"));
            line.Append(string.Format("{0,-38}", productNameText));
            line.Append(string.Format("{0,8:F2}", totalPrice));

            lines.Add(line.ToString());
        }

        /// <summary>
        /// These 56-character rules match the row width above.
        /// </summary>
        protected override void AddSingleLine(List<string> lines)
        {
            lines.Add("--------------------------------------------------------");
        }

        protected override void AddDoubleLine(List<string> lines)
        {
            lines.Add("========================================================");
        }

    }
}
