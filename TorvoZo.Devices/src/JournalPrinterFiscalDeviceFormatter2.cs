/*
 * Holds back the items of a sale and writes them as 40-character journal lines only when the
 * transaction closes, while logon, logoff and transaction-start events produce their lines at
 * once. FormatOpenTransaction empties the buffer and prints a timestamp header, each FormatItem
 * call only wraps the item in an ItemInfo and returns no lines, and FormatCloseTransaction runs
 * AdjustItemList to cancel out entries with opposite unit prices before rendering every wrapper
 * through FormatItemInfo. Ticket items (SkiItem instances) print two lines for each data carrier
 * that is left, and other items print one quantity, name and total line unless they were merged
 * into a partner. The cash desk and user names read in FormatOpen are kept in fields and reused by
 * FormatClose. Payments, discounts, voids and end of day produce no output.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using TorvoZo.FiscalDevices;

namespace TorvoZo.Devices
{
    /// <summary>
    /// Each public Format method returns the lines to print for one event; an empty list means
    /// nothing is written.
    /// </summary>
    public class JournalPrinterFiscalDeviceFormatter2: FiscalDeviceFormatter
    {
        /// <summary>
        /// Records the item with its currency and returns no lines, so that AdjustItemList can
        /// later compare each item with items added after it.
        /// </summary>
        public override List<string> FormatItem(Item item, string currency)
        {
            _itemInfoList.Add(new ItemInfo(item, currency));
            return new List<string>();
        }

        /// <summary>
        /// Finds items in the list to delete from the list
        /// </summary>
        private void AdjustItemList()
        {
            // Visits every ordered pair of distinct entries, so each pair is seen twice, once in
            // each role. Only the entries' state changes inside the loops, never the list itself.
            foreach (ItemInfo itemInfo0 in _itemInfoList)
            {
                foreach (ItemInfo itemInfo1 in _itemInfoList)
                {
                    // Reference comparison: an entry is not paired with itself, but two separate
                    // entries for equal items are still paired.
                    if (itemInfo0 == itemInfo1)
                    {
                        continue;
                    }

                    // Ticket pairs whose unit prices cancel, for example 45.00 and -45.00, lose
                    // every data carrier id they share from both entries. Deleted is neither
                    // checked nor set here, and RemoveDataCarrier ignores repeats, so the reverse
                    // visit of the same pair changes nothing.
                    if (itemInfo0.IsSkiItem && itemInfo1.IsSkiItem)
                    {
                        // Item0 and Item1 are Ticket Items now

                        // Inventory diff
                        if (itemInfo0.Item.UnitPrice + itemInfo1.Item.UnitPrice == 0)
                        {
                            foreach (string dataCarrier0 in itemInfo0.SkiItem.DataCarrierIds)
                            {
                                foreach (string dataCarrier1 in itemInfo1.SkiItem.DataCarrierIds)
                                {
                                    // Ids are compared by string value. The DataCarrierIds arrays
                                    // stay unchanged, and FormatItemInfo filters them through
                                    // DataCarrierWasRemoved.
                                    if (dataCarrier0 == dataCarrier1)
                                    {
                                        // -> REMOVE them
                                        itemInfo0.RemoveDataCarrier(dataCarrier0);
                                        itemInfo1.RemoveDataCarrier(dataCarrier1);
                                    }
                                }
                            }
                        }
                    }
                    else if (itemInfo0.IsSkiItem == itemInfo1.IsSkiItem &&
                             itemInfo0.Deleted == false &&
                             itemInfo1.Deleted == false &&
                             itemInfo0.Item.Name == itemInfo1.Item.Name)
                    {
                        // Item0 and Item1 are the same and not Ticket Items
                        if (itemInfo0.Item.UnitPrice + itemInfo1.Item.UnitPrice == 0)
                        {
                            // Inventory diff
                            if (itemInfo0.Item.TotalPrice < 0)
                            {
                                // Reached only for two non-ticket entries (two tickets took the
                                // branch above), both undeleted, with the same name and unit
                                // prices that sum to zero. The ?? falls back to Item.TotalPrice
                                // only before the first merge, so a surviving entry that matches
                                // further partners keeps adding to its merged total. Example:
                                // itemInfo0 total -15.00 and itemInfo1 total 45.00 give
                                // ChangedTotalPrice 30.00.
                                itemInfo0.ChangedTotalPrice = (itemInfo0.ChangedTotalPrice ?? itemInfo0.Item.TotalPrice) + itemInfo1.Item.TotalPrice;
                                // The quantity starts as the partner's quantity minus this one's,
                                // not a sum, and later partners add to it, so the result depends
                                // on the sign of the quantity stored with a return.
                                itemInfo0.ChangedQuantity = (itemInfo0.ChangedQuantity ?? -itemInfo0.Item.Quantity) + itemInfo1.Item.Quantity;

                                // A Deleted partner fails the Deleted test in every later pairing,
                                // and FormatItemInfo prints nothing for it.
                                itemInfo1.Deleted = true;
                            }
                            else
                            {
                                // itemInfo0's total is zero or positive here, so the roles flip:
                                // itemInfo1 takes in itemInfo0's values. Example: itemInfo0 total
                                // 20.00 quantity 2, itemInfo1 total -10.00 quantity 1 give
                                // ChangedTotalPrice -10.00 + 20.00 = 10.00 and ChangedQuantity -1
                                // + 2 = 1.
                                itemInfo1.ChangedTotalPrice = (itemInfo1.ChangedTotalPrice ?? itemInfo1.Item.TotalPrice) + itemInfo0.Item.TotalPrice;
                                itemInfo1.ChangedQuantity = (itemInfo1.ChangedQuantity ?? -itemInfo1.Item.Quantity) + itemInfo0.Item.Quantity;

                                // Once itemInfo0 is Deleted, the rest of its inner loop never
                                // enters this branch again, and it is not printed.
                                itemInfo0.Deleted = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns one buffered entry into journal lines. A ticket entry with at least one data
        /// carrier id yields two lines for each carrier not removed by AdjustItemList, or none if
        /// all were removed. Any other entry yields one line, or none when Deleted. Both layouts
        /// are 40 characters wide when every value fits its field, the same width as the
        /// separators.
        /// </summary>
        private List<string> FormatItemInfo(ItemInfo itemInfo)
        {
            List<string> result;

            result = new List<string>();

            // A ticket item whose DataCarrierIds is empty falls through to the plain-item layout
            // below.
            if (itemInfo.IsSkiItem && itemInfo.SkiItem.DataCarrierIds.Length > 0)
            {
                string shortName;
                string shortCustomerCategory;
                string customerCategory;
                bool isDepot;
                bool isCancellation;
                DateTime validFrom;
                Dictionary<string, string> permissionSerialNumbers;

                // Defaults used when the item's runtime type lacks a property or reading it fails;
                // validFrom set to now yields the blank status flag.
                shortName = "";
                shortCustomerCategory = "";
                customerCategory = "";
                isDepot = false;
                isCancellation = false;
                validFrom = DateTime.Now;
                permissionSerialNumbers = new Dictionary<string, string>();

                // Each optional property is read by name through reflection in its own try block.
                // A missing property (GetProperty returns null) or a value of another type (the
                // cast throws) leaves only that default in place, and the remaining properties are
                // still read.
                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"ShortName");

                    if (p != null)
                    {
                        shortName = (string) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"ShortConsumerCategoryName");

                    if (p != null)
                    {
                        shortCustomerCategory = (string) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"ConsumerCategoryName");

                    if (p != null)
                    {
                        customerCategory = (string) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p =
                    itemInfo
                    .Item
                    .GetType()
                    .GetProperty(@"PermissionSerialNumbers");

                    if (p != null)
                    {
                        permissionSerialNumbers =
                        (Dictionary<string, string>) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"IsDepot");

                    if (p != null)
                    {
                        isDepot = (bool) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"IsCancelation");

                    if (p != null)
                    {
                        isCancellation = (bool) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                try
                {
                    PropertyInfo p;

                    p = itemInfo.Item.GetType().GetProperty(@"ValidFrom");

                    if (p != null)
                    {
                        validFrom = (DateTime) p.GetValue(itemInfo.Item, null);
                    }
                }
                catch
                {
                }

                // LINE 1
                // LINE 2
                //      DATA CARRIERS

                foreach (string dataCarrierId in itemInfo.SkiItem.DataCarrierIds)
                {
                    // Carriers cancelled against an opposite-priced ticket are skipped, so an
                    // entry can print fewer line pairs than it has ids.
                    if (itemInfo.DataCarrierWasRemoved(dataCarrierId))
                    {
                        continue;
                    }

                    StringBuilder line1;
                    string shortNameString;
                    string itemName;
                    string shortCustomer;

                    // ShortName cut to 5 characters; when it is null or empty, the first 5
                    // characters of the item name are used instead, so a name such as "Adult Day
                    // Pass" gives "Adult".
                    shortNameString = ShortenString(shortName, 5);
                    if (string.IsNullOrEmpty(shortName))
                    {
                        shortNameString = ShortenString(itemInfo.Item.Name, 5);
                    }

                    // Cut to 21 so the 22-wide field below always leaves at least one blank before
                    // the status flag.
                    itemName = ShortenString(itemInfo.Item.Name, 21);

                    // The customer code is at most 2 characters, from ShortConsumerCategoryName
                    // or, when that gives nothing, from ConsumerCategoryName; if both are missing,
                    // blanks fill the column.
                    shortCustomer = ShortenString(shortCustomerCategory, 2);
                    if (string.IsNullOrEmpty(shortCustomer))
                    {
                        shortCustomer = ShortenString(customerCategory, 2);
                    }

                    string permissionSerial = "????";

                    if (permissionSerialNumbers.ContainsKey(dataCarrierId))
                    {
                        permissionSerial = permissionSerialNumbers[dataCarrierId];
                    }

                    string permissionSerialNumber = "????";

                    try
                    {
                        string[] split;

                        split = permissionSerial.Split('-');

                        permissionSerialNumber = ShortenString(split[split.Length-1], 6);
                    }
                    catch
                    {
                    }

                    string isDepotString;

                    isDepotString = " ";

                    // One-character status column. "D" marks a depot item whatever its date.
                    // Otherwise "+" means ValidFrom falls on tomorrow's calendar date, "P" means
                    // two or more days ahead, and a blank means today or earlier. With today as
                    // day N, ValidFrom on N+1 gives "+", N+4 gives "P" and N-1 gives " ". Only the
                    // Date parts are compared, so the time of day does not count.
                    if (isDepot == true)
                    {
                        isDepotString = "D";
                    }
                    else
                    {
                        DateTime tomorrow;

                        tomorrow = DateTime.Now;
                        tomorrow = tomorrow.AddDays(1);

                        if (tomorrow.Date == validFrom.Date)
                        {
                            isDepotString = "+";
                        }
                        else if (validFrom.Date > DateTime.Now.Date)
                        {
                            isDepotString = "P";
                        }
                    }

                    line1 = new StringBuilder();

                    // Widths 5 + 3 + 1 + 22 + 1 + 8 add up to 40. Negative alignments pad on the
                    // right, and the price is right-aligned with two decimals. Alignment pads but
                    // never truncates, so a price wider than 8 characters makes the line longer.
                    line1.Append(string.Format("{0,-5}", shortNameString));
                    line1.Append(string.Format("{0,-3}", shortCustomer));
                    line1.Append(string.Format(" {0,-22}", itemName));                    
                    line1.Append(isDepotString);
                    // The unit price is printed, not the total, because each carrier gets its own
                    // line.
                    line1.Append(string.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

                    result.Add(line1.ToString());

                    StringBuilder line2;

                    line2 = new StringBuilder();                    
                    // The second line indents the full data carrier id, not shortened, after the "
                    // * " marker, so a long id can run past 40 characters.
                    line2.Append("  * ");
                    line2.Append(dataCarrierId);

                    result.Add(line2.ToString());
                }
            }
            else
            {
                // Entries taken into a partner by AdjustItemList print nothing; the surviving
                // entry prints its merged quantity and total.
                if (itemInfo.Deleted == false)
                {
                    decimal quantity;
                    decimal totalPrice;
                    string shortName;
                    StringBuilder line1;

                    // The Changed values win whenever AdjustItemList set them, even if the merged
                    // result is zero.
                    quantity = itemInfo.Item.Quantity;
                    if (itemInfo.ChangedQuantity.HasValue)
                    {
                        quantity = itemInfo.ChangedQuantity.Value;
                    }

                    totalPrice = itemInfo.Item.TotalPrice;
                    if (itemInfo.ChangedTotalPrice.HasValue)
                    {
                        totalPrice = itemInfo.ChangedTotalPrice.Value;
                    }

                    shortName = itemInfo.Item.Name;

                    if (shortName.Length > 27)
                    {
                        shortName = shortName.Substring(0, 27);
                    }

                    // Normal Item
                    //
                    // Quantity Shortname TotalPrice
                    // 1x         Service 99,00
                    //
                    //

                    line1 = new StringBuilder();
                    // Widths 4 + 1 + 27 + 8 give 40. The quantity uses the decimal's own string
                    // form, so trailing zeros it carries are printed, and text longer than 4
                    // characters pushes the rest of the line right.
                    line1.Append(string.Format("{0,-4}", quantity + "x"));
                    line1.Append(" ");
                    line1.Append(string.Format("{0,-27}", shortName));
                    line1.Append(string.Format("{0,8:F2}", totalPrice));

                    result.Add(line1.ToString());
                }
            }

            return result;
        }


        /// <summary>
        /// Another layout for a buffered entry. Each remaining ticket carrier goes on a single line
        /// that shows the permission serial and a shortened carrier id in place of the item name.
        /// Plain items print exactly as in FormatItemInfo.
        /// </summary>
        private List<string> FormatItemInfo2(ItemInfo itemInfo)
        {
            List<string> result;

            result = new List<string>();

                if (itemInfo.IsSkiItem && itemInfo.SkiItem.DataCarrierIds.Length > 0)
                {
                    string shortName;
                    string shortCustomerCategory;
                    string customerCategory;
                    bool isDepot;
                    bool isCancellation;
                    DateTime validFrom;
                    Dictionary<string, string> permissionSerialNumbers;

                    shortName = "";
                    shortCustomerCategory = "";
                    customerCategory = "";
                    isDepot = false;
                    isCancellation = false;
                    validFrom = DateTime.Now;
                    permissionSerialNumbers = new Dictionary<string, string>();

                    // Same reflection reads and defaults as in FormatItemInfo, each kept apart in
                    // its own try block.
                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"ShortName");

                        if (p != null)
                        {
                            shortName = (string) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"ShortConsumerCategoryName");

                        if (p != null)
                        {
                            shortCustomerCategory = (string) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"ConsumerCategoryName");

                        if (p != null)
                        {
                            customerCategory = (string) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p =
                        itemInfo
                        .Item
                        .GetType()
                        .GetProperty(@"PermissionSerialNumbers");

                        if (p != null)
                        {
                            permissionSerialNumbers =
                            (Dictionary<string, string>) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"IsDepot");

                        if (p != null)
                        {
                            isDepot = (bool) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"IsCancelation");

                        if (p != null)
                        {
                            isCancellation = (bool) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        PropertyInfo p;

                        p = itemInfo.Item.GetType().GetProperty(@"ValidFrom");

                        if (p != null)
                        {
                            validFrom = (DateTime) p.GetValue(itemInfo.Item, null);
                        }
                    }
                    catch
                    {
                    }

                    foreach (string dataCarrierId in itemInfo.SkiItem.DataCarrierIds)
                    {
                        if (itemInfo.DataCarrierWasRemoved(dataCarrierId))
                        {
                            continue;
                        }

                        StringBuilder line1;
                        string shortNameString;
                        string shortCustomer;

                        shortNameString = ShortenString(shortName, 5);
                        if (string.IsNullOrEmpty(shortName))
                        {
                            shortNameString = ShortenString(itemInfo.Item.Name, 5);
                        }

                        shortCustomer = ShortenString(shortCustomerCategory, 2);
                        if (string.IsNullOrEmpty(shortCustomer))
                        {
                            shortCustomer = ShortenString(customerCategory, 2);
                        }

                        // Looks up this carrier's permission serial by carrier id; a carrier with
                        // no entry keeps "????".
                        string permissionSerial = "????";

                        if (permissionSerialNumbers.ContainsKey(dataCarrierId))
                        {
                            permissionSerial = permissionSerialNumbers[dataCarrierId];
                        }

                        string permissionSerialNumber = "????";

                        // Keeps only the text after the last '-', cut to 6 characters:
                        // "X-12345678" gives "123456", and a value without '-' is used whole. A
                        // null value makes Split throw, which the catch absorbs, leaving "????".
                        try
                        {
                            string[] split;

                            split = permissionSerial.Split('-');

                            permissionSerialNumber = ShortenString(split[split.Length-1], 6);
                        }
                        catch
                        {
                        }


                        string shortDataCarrierId;

                        // Carrier id cut to 15 to fit the column that takes the item name's place
                        // in this layout.
                        shortDataCarrierId = ShortenString(dataCarrierId, 15);

                        string isDepotString;

                        isDepotString = " ";

                        if (isDepot == true)
                        {
                            isDepotString = "D";
                        }
                        else
                        {
                            DateTime tomorrow;

                            tomorrow = DateTime.Now;
                            tomorrow = tomorrow.AddDays(1);

                            if (tomorrow.Date == validFrom.Date)
                            {
                                isDepotString = "+";
                            }
                            else if (validFrom.Date > DateTime.Now.Date)
                            {
                                isDepotString = "P";
                            }
                        }

                        line1 = new StringBuilder();

                        // Widths 5 + 3 + 7 + 1 + 15 + 1 + 8 give 40. The serial of at most 6
                        // characters, padded to 7, leaves a gap before the carrier id, and no
                        // second line follows.
                        line1.Append(string.Format("{0,-5}", shortNameString));
                        line1.Append(string.Format("{0,-3}", shortCustomer));
                        line1.Append(string.Format("{0,-7}", permissionSerialNumber));

                        line1.Append(string.Format(" {0,-15}", shortDataCarrierId));
                        line1.Append(isDepotString);
                        line1.Append(string.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

                        result.Add(line1.ToString());
                    }
                }
                else
                {
                    // Plain and deleted entries are handled exactly as in FormatItemInfo.
                    if (itemInfo.Deleted == false)
                    {
                        decimal quantity;
                        decimal totalPrice;
                        string shortName;
                        StringBuilder line1;

                        quantity = itemInfo.Item.Quantity;
                        if (itemInfo.ChangedQuantity.HasValue)
                        {
                            quantity = itemInfo.ChangedQuantity.Value;
                        }

                        totalPrice = itemInfo.Item.TotalPrice;
                        if (itemInfo.ChangedTotalPrice.HasValue)
                        {
                            totalPrice = itemInfo.ChangedTotalPrice.Value;
                        }

                        shortName = itemInfo.Item.Name;

                        if (shortName.Length > 27)
                        {
                            shortName = shortName.Substring(0, 27);
                        }

                        // Normal Item
                        //
                        // Quantity Shortname TotalPrice
                        // 1x         Service 99,00
                        //
                        //

                        line1 = new StringBuilder();
                        line1.Append(string.Format("{0,-4}", quantity + "x"));
                        line1.Append(" ");
                        line1.Append(string.Format("{0,-27}", shortName));
                        line1.Append(string.Format("{0,8:F2}", totalPrice));

                        result.Add(line1.ToString());
                    }
                }


            return result;
        }

        /// <summary>
        /// Returns "" for null and otherwise at most the first length characters, so ("Season", 5)
        /// gives "Seaso". Shorter strings come back unchanged, and the format alignment in the
        /// callers pads them.
        /// </summary>
        private string ShortenString(string shortName, int length)
        {
            string result;

            result = shortName;

            if (shortName == null)
            {
                return "";
            }

            if (result.Length > length)
            {
                result = result.Substring(0, length);
            }

            return result;
        }

        /// <summary>
        /// Payments produce no journal lines.
        /// </summary>
        public override List<string> FormatPayment(Payment payment, string currency)
        {
            return new List<string>();
        }

        /// <summary>
        /// Must follow FormatOpenTransaction and the FormatItem calls. Entries print in the order
        /// they were added. The buffer is not cleared here and stays filled until the next
        /// FormatOpenTransaction.
        /// </summary>
        public override List<string> FormatCloseTransaction()
        {
            List<string> result;

            result = new List<string>();

            // Must run before formatting, because FormatItemInfo reads the Deleted, Changed and
            // removed-carrier state set here; without it both halves of each cancelled pair would
            // print.
            AdjustItemList();

            foreach (ItemInfo itemInfo in _itemInfoList)
            {
                result.AddRange(FormatItemInfo(itemInfo));
            }

            // 40 dashes, the width of every item line.
            result.Add("----------------------------------------");
            result.Add("");

            return result;
        }

        /// <summary>
        /// Buffer for one transaction: FormatItem fills it, FormatCloseTransaction adjusts and
        /// prints it, FormatOpenTransaction empties it.
        /// </summary>
        private List<ItemInfo> _itemInfoList = new List<ItemInfo>();

        public override List<string> FormatOpenTransaction(TransactionData transactionData)
        {
            List<string> result;
            StringBuilder line;

            // Clearing here gives each transaction an empty buffer, so earlier items are never
            // merged or printed again.
            _itemInfoList.Clear();

            result = new List<string>();

            line = new StringBuilder();

            // Date and time come from the transaction timestamp in the current culture's short
            // formats, not from the clock.
            line.Append(transactionData.Timestamp.ToShortDateString());
            line.Append(" ");
            line.Append(transactionData.Timestamp.ToShortTimeString());

            result.Add(line.ToString());

            result.Add("----------------------------------------");

            return result;
        }

        /// <summary>
        /// End of day produces no lines.
        /// </summary>
        public override List<string> FormatEndOfDay()
        {
            return new List<string>();
        }

        /// <summary>
        /// A voided transaction prints nothing here; its buffered items stay until the next
        /// FormatOpenTransaction clears them.
        /// </summary>
        public override List<string> FormatVoidTransaction()
        {
            return new List<string>();
        }

        /// <summary>
        /// Filled by FormatOpen and reused by FormatClose; both stay empty if FormatOpen has not
        /// run or the configuration lacks the properties.
        /// </summary>
        private string _cashDeskName = "";
        private string _userName = "";

        public override List<string> FormatOpen(FiscalDeviceConfiguration configuration)
        {
            List<string> result;

            result = new List<string>();

            // The configuration's runtime type is probed by property name, so any configuration
            // class with a CashDeskName or UserName string supplies it. A missing property or a
            // value that is not a string keeps the field's previous value.
            try
            {
                PropertyInfo p;

                p = configuration.GetType().GetProperty(@"CashDeskName");

                if (p != null)
                {
                    _cashDeskName = (string) p.GetValue(configuration, null);
                }
            }
            catch
            {
            }

            try
            {
                PropertyInfo p;

                p = configuration.GetType().GetProperty(@"UserName");

                if (p != null)
                {
                    _userName = (string) p.GetValue(configuration, null);
                }
            }
            catch
            {
            }

            // Unlike transaction headers, the logon block uses the current clock time. A null name
            // joins as empty text.
            result.Add(
                DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +
                " -> Logon");
            result.Add(
                "========================================");
            result.Add(
                _cashDeskName + " " + _userName);
            result.Add(
                "========================================");
            result.Add(
            " ");

            return result;
        }

        public override List<string> FormatClose()
        {
            List<string> result;

            result = new List<string>();

            // Mirrors the FormatOpen block, with Logoff and the names stored at logon.
            result.Add(
            DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() +
            " -> Logoff");
            result.Add(
                "========================================");
            result.Add(
                _cashDeskName + " " + _userName);
            result.Add(
                "========================================");
            result.Add(
                " ");

            return result;
        }

        /// <summary>
        /// Discounts produce no journal lines.
        /// </summary>
        public override List<string> FormatDiscount(Discount discount, string currency)
        {
            return new List<string>();
        }

        /// <summary>
        /// Mutable wrapper around one buffered item. It carries the cancellation state that
        /// AdjustItemList computes and FormatItemInfo reads, and the Item itself is left untouched.
        /// </summary>
        private class ItemInfo
        {
            private Item _item;
            private SkiItem _skiItem;
            private string _currency;
            private bool _deleted;
            /// <summary>
            /// Null until the entry takes in a partner; once set, it replaces Item.TotalPrice when
            /// printing.
            /// </summary>
            private decimal? _changedTotalPrice;
            /// <summary>
            /// Null until the entry takes in a partner; once set, it replaces Item.Quantity when
            /// printing.
            /// </summary>
            private decimal? _changedQuantity;
            /// <summary>
            /// Carrier ids cancelled by AdjustItemList, kept without duplicates.
            /// </summary>
            private List<string> _removedDataCarrierIds = new List<string>();

            public ItemInfo(Item item, string currency)
            {
                _item = item;
                // The as cast yields null for any item that is not a SkiItem, which is what
                // IsSkiItem tests.
                _skiItem = item as SkiItem;
                _currency = currency;
            }

            public Item Item
            {
                get { return _item; }
            }

            public SkiItem SkiItem
            {
                get { return _skiItem; }
            }

            public string Currency
            {
                get { return _currency; }
            }

            public bool Deleted
            {
                get { return _deleted; }
                set { _deleted = value; }
            }

            public decimal? ChangedTotalPrice
            {
                get { return _changedTotalPrice; }
                set { _changedTotalPrice = value; }
            }

            public decimal? ChangedQuantity
            {
                get { return _changedQuantity; }
                set { _changedQuantity = value; }
            }

            public bool IsSkiItem
            {
                get { return _skiItem != null; }
            }

            /// <summary>
            /// Adding an id a second time is ignored, so the reverse visit of the same pair in
            /// AdjustItemList leaves a single entry.
            /// </summary>
            public void RemoveDataCarrier(string dataCarrier)
            {
                if (!_removedDataCarrierIds.Contains(dataCarrier))
                {
                    _removedDataCarrierIds.Add(dataCarrier);
                }
            }

            /// <summary>
            /// Linear search over the removed ids, compared by string value.
            /// </summary>
            public bool DataCarrierWasRemoved(string dataCarrier)
            {
                return _removedDataCarrierIds.Contains(dataCarrier);
            }
        }
    }
}
