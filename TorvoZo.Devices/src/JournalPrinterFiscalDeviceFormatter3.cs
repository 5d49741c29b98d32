/*
 * Builds the plain-text lines for a journal printer from the transaction callbacks of
 * FiscalDeviceFormatter. FormatOpen and FormatClose print logon and logoff banners with the cash
 * desk and user names. FormatOpenTransaction clears the item buffer and prints a timestamp header,
 * and FormatItem only buffers each item. FormatCloseTransaction nets matching sales against
 * reversals in that buffer and then prints every buffered item. A ski item prints one row per data
 * carrier, and each of those rows takes a running number kept in the local machine registry,
 * wrapping from 999999 back to 1.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using TorvoZo.FiscalDevices;

namespace TorvoZo.Devices
{
    /// <summary>
    /// Print item info to journal printer
    /// </summary>
    public class JournalPrinterFiscalDeviceFormatter3 : FiscalDeviceFormatter
    {
        #region Operations

        /// <summary>
        /// Prints nothing here: the item goes into _itemInfoList and its lines come out only in
        /// FormatCloseTransaction, after AdjustItemList has compared it with the rest of the
        /// transaction. The currency argument is passed to ItemInfo, but the ItemInfo constructor
        /// does not store it.
        /// </summary>
        public override List<string> FormatItem(Item item, string currency)
        {
            _itemInfoList.Add(new ItemInfo(item, currency));
            return new List<string>();
        }

        #endregion

        /// <summary>
        /// Compares every ordered pair of buffered items, so each pair is visited twice, once in
        /// each order. Ski items whose unit prices cancel lose the data carrier ids they share.
        /// Non-ski items with the same name and opposite unit prices are merged into the entry with
        /// the negative total. Only the ItemInfo flags and overrides change, and the list itself
        /// keeps the same entries, which is why the nested foreach loops can run over it.
        /// </summary>
        private void AdjustItemList()
        {
            foreach (ItemInfo itemInfo1 in _itemInfoList)
            {
                foreach (ItemInfo itemInfo2 in _itemInfoList)
                {
                    if (itemInfo1 == itemInfo2)
                    {
                        continue;
                    }

                    // Ski pairs are not filtered by Deleted, so carrier removal still applies to
                    // an entry that an earlier pair has already merged.
                    if (itemInfo1.IsSkiItem && itemInfo2.IsSkiItem)
                    {
                        // Example: a sale at 35.00 and a reversal at -35.00 add up to 0, so any
                        // carrier id present on both is later skipped when printing, and neither
                        // row appears.
                        if (itemInfo1.Item.UnitPrice + itemInfo2.Item.UnitPrice == 0m)
                        {
                            int index1 = 0;
                            foreach (string ritem1 in itemInfo1.SkiItem.DataCarrierIds)
                            {
                                int index2 = 0;
                                foreach (string ritem2 in itemInfo2.SkiItem.DataCarrierIds)
                                {
                                    if (ritem1 == ritem2)
                                    {
                                        // RemoveDataCarrier ignores duplicates, so meeting the
                                        // same pair again in reverse order changes nothing.
                                        itemInfo1.RemoveDataCarrier(ritem1);
                                        itemInfo2.RemoveDataCarrier(ritem2);
                                    }

                                    ++index2;
                                }

                                ++index1;
                            }
                        }
                    }
                    else if (   (itemInfo1.IsSkiItem == itemInfo2.IsSkiItem)
                             && (itemInfo1.Deleted == false && itemInfo2.Deleted == false)
                             && (itemInfo1.Item.Name == itemInfo2.Item.Name)
                             && (itemInfo1.Item.UnitPrice + itemInfo2.Item.UnitPrice == 0m))
                    {
                        // Once the pair is merged, the absorbed entry is marked Deleted, and the
                        // Deleted test above stops the reverse visit from merging it a second
                        // time. The surviving entry can still absorb further matches, because its
                        // overrides build on their own previous values.
                        if (itemInfo1.Item.TotalPrice < 0m)
                        {
                            // Example: the negative entry has quantity 1 and total -5, and the
                            // other has quantity 2 and total 10. The negative entry ends with
                            // total -5 + 10 = 5 and quantity 2 + (-1) = 1, and the other entry is
                            // no longer printed.
                            itemInfo1.ChangedTotalPrice = (itemInfo1.ChangedTotalPrice ?? itemInfo1.Item.TotalPrice) + itemInfo2.Item.TotalPrice;
                            itemInfo1.ChangedQuantity = itemInfo2.Item.Quantity + (itemInfo1.ChangedQuantity ?? -itemInfo1.Item.Quantity);
                            itemInfo2.Deleted = true;
                        }
                        else
                        {
                            itemInfo2.ChangedTotalPrice = (itemInfo2.ChangedTotalPrice ?? itemInfo2.Item.TotalPrice) + itemInfo1.Item.TotalPrice;
                            itemInfo2.ChangedQuantity = itemInfo1.Item.Quantity + (itemInfo2.ChangedQuantity ?? -itemInfo2.Item.Quantity);
                            itemInfo1.Deleted = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces the printed rows for one buffered item and is called by FormatCloseTransaction
        /// after AdjustItemList. A ski item with carriers gives two lines per carrier that has not
        /// been removed. Any other entry that is not Deleted gives one 40-character line using the
        /// netted quantity and total when they are set.
        /// </summary>
        private List<string> FormatItemInfo(ItemInfo itemInfo)
        {
            List<string> lines = new List<string>();

            string shortName = "";
            string shortConsumerCategoryName = "";
            string consumerCategoryName = "";
            Dictionary<string, string> permissionSerialNumbers = new Dictionary<string, string>();
            bool isDepot = false;
            bool isCancellation = false;
            DateTime validFrom = DateTime.Now;
            // Optional ski fields are read by reflection from the item's runtime type, one
            // property at a time. A missing property or a value of the wrong type leaves that
            // field at its default: empty names, an empty serial map, false flags, and validFrom
            // equal to now.
            if (itemInfo.IsSkiItem)
            {
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ShortName");
                    if (prop != null)
                    {
                        shortName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ShortConsumerCategoryName");
                    if (prop != null)
                    {
                        shortConsumerCategoryName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ConsumerCategoryName");
                    if (prop != null)
                    {
                        consumerCategoryName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("PermissionSerialNumbers");
                    if (prop != null)
                    {
                        permissionSerialNumbers = (Dictionary<string, string>)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("IsDepot");
                    if (prop != null)
                    {
                        isDepot = (bool)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("IsCancelation");
                    if (prop != null)
                    {
                        isCancellation = (bool)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ValidFrom");
                    if (prop != null)
                    {
                        validFrom = (DateTime)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
            }

            // A ski item with no carrier ids fails this test and falls through to the plain item
            // row below.
            if ((itemInfo.IsSkiItem) && (itemInfo.SkiItem.DataCarrierIds.Length > 0))
            {
                foreach (string dataCarrierId in itemInfo.SkiItem.DataCarrierIds)
                {
                    // These are carriers cancelled against a reversal in AdjustItemList.
                    if (itemInfo.DataCarrierWasRemoved(dataCarrierId))
                    {
                        continue;
                    }

                    // Takes at most 5 characters of the short name, and falls back to the item
                    // Name when the short name is null or empty.
                    string productName = ShortenString(shortName, 5);
                    if (string.IsNullOrEmpty(shortName))
                    {
                        productName = ShortenString(itemInfo.Item.Name, 5);
                    }

                    string consumerCategoryName2 = ShortenString(itemInfo.Item.Name, 14);

                    string consumerCategory = ShortenString(shortConsumerCategoryName, 2);
                    if (string.IsNullOrEmpty(consumerCategory))
                    {
                        consumerCategory = ShortenString(consumerCategoryName , 2);
                    }

                    string permissionSerial = "????";
                    if (permissionSerialNumbers.ContainsKey(dataCarrierId))
                    {
                        permissionSerial = permissionSerialNumbers[dataCarrierId];
                    }

                    string ticketNumberLastPart = "????";
                    try
                    {
                        // Each printed carrier takes the next registry number, so the count moves
                        // forward once per row. Any failure while reading or writing the registry
                        // leaves "????" in the row.
                        long number = GetNextConsecutiveNumber();
                        ticketNumberLastPart = ShortenString(number.ToString(), 6);
                    }
                    catch { }

                    string dataCarrierIdText = ShortenString(dataCarrierId, 15);

                    // D marks a depot item. "+" means validFrom falls on tomorrow, and "P" means a
                    // day after tomorrow, because equality with tomorrow is checked first. Today
                    // or an earlier day leaves a blank. Example: if today is day N, day N+1 gives
                    // "+", N+3 gives "P", and N-1 gives " ".
                    string timeFunction = " ";
                    if (isDepot)
                    {
                        timeFunction = "D";
                    }
                    else
                    {
                        DateTime now = DateTime.Now;
                        now = now.AddDays(1.0);
                        DateTime dateFrom = validFrom.Date;

                        if (dateFrom == now.Date)
                        {
                            timeFunction = "+";
                        }
                        else
                        {
                            if (dateFrom > DateTime.Now.Date)
                            {
                                timeFunction = "P";
                            }
                        }
                    }

                    // Columns are 5 (product), 3 (category), 7 (number, right-aligned), a space
                    // plus 15 (item Name cut to 14), 1 (time flag) and 8 (unit price), 40
                    // characters in all. This matches the separator width; padding never
                    // truncates, so a wider price makes the line longer.
                    StringBuilder line = new StringBuilder();
                    line.Append(string.Format("{0,-5}", productName));
                    line.Append(string.Format("{0,-3}", consumerCategory));
                    line.Append(string.Format("{0,7}", ticketNumberLastPart));
                    line.Append(string.Format(" {0,-15}", consumerCategoryName2));
                    line.Append(timeFunction);
                    line.Append(string.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

                    lines.Add(line.ToString());

                    // The full carrier id goes on its own line, uncut, below the row.
                    StringBuilder line2 = new StringBuilder();
                    line2.Append("  * ");
                    line2.Append(dataCarrierId);

                    lines.Add(line2.ToString());
                }
            }
            else if (itemInfo.Deleted == false)
            {
                // When AdjustItemList has merged this entry, the netted values replace the
                // original quantity and total.
                decimal quantity = itemInfo.Item.Quantity;
                if (itemInfo.ChangedQuantity != null)
                {
                    quantity = itemInfo.ChangedQuantity.Value;
                }

                decimal totalPrice = itemInfo.Item.TotalPrice;
                if (itemInfo.ChangedTotalPrice != null)
                {
                    totalPrice = itemInfo.ChangedTotalPrice.Value;
                }

                // The name is cut to 27 characters so the row stays at 4 + 1 + 27 + 8 = 40
                // characters.
                string itemName = itemInfo.Item.Name;
                if (itemName.Length > 27)
                {
                    itemName = itemName.Substring(0, 27);
                }

                StringBuilder line = new StringBuilder();
                // The quantity text plus "x" is padded to 4 but not cut, so a long decimal such as
                // one with several fraction digits pushes the rest of the row to the right.
                line.Append(string.Format("{0,-4}", quantity.ToString() + "x"));
                line.Append(" ");
                line.Append(string.Format("{0,-27}", itemName));
                line.Append(string.Format("{0,8:F2}", totalPrice));

                lines.Add(line.ToString());
            }
            return lines;
        }

        /// <summary>
        /// Works like FormatItemInfo, but prints one line per carrier: the ticket number is taken
        /// from the permission serial rather than the registry, and the carrier id replaces the
        /// item name column.
        /// </summary>
        private List<string> FormatItemInfo2(ItemInfo itemInfo)
        {
            List<string> lines = new List<string>();

            string shortName = "";
            string shortConsumerCategoryName = "";
            string consumerCategoryName = "";
            Dictionary<string, string> permissionSerialNumbers = new Dictionary<string, string>();
            bool isDepot = false;
            bool isCancellation = false;
            DateTime validFrom = DateTime.Now;
            if (itemInfo.IsSkiItem)
            {
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ShortName");
                    if (prop != null)
                    {
                        shortName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ShortConsumerCategoryName");
                    if (prop != null)
                    {
                        shortConsumerCategoryName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ConsumerCategoryName");
                    if (prop != null)
                    {
                        consumerCategoryName = (string)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("PermissionSerialNumbers");
                    if (prop != null)
                    {
                        permissionSerialNumbers = (Dictionary<string, string>)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("IsDepot");
                    if (prop != null)
                    {
                        isDepot = (bool)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("IsCancelation");
                    if (prop != null)
                    {
                        isCancellation = (bool)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
                try
                {
                    PropertyInfo prop = itemInfo.Item.GetType().GetProperty("ValidFrom");
                    if (prop != null)
                    {
                        validFrom = (DateTime)prop.GetValue(itemInfo.Item, null);
                    }
                }
                catch { }
            }

            if ((itemInfo.IsSkiItem) && (itemInfo.SkiItem.DataCarrierIds.Length > 0))
            {
                foreach (string dataCarrierId in itemInfo.SkiItem.DataCarrierIds)
                {
                    if (itemInfo.DataCarrierWasRemoved(dataCarrierId))
                    {
                        continue;
                    }

                    string productName = ShortenString(shortName, 5);
                    if (string.IsNullOrEmpty(shortName))
                    {
                        productName = ShortenString(itemInfo.Item.Name, 5);
                    }

                    string consumerCategory = ShortenString(shortConsumerCategoryName, 2);
                    if (string.IsNullOrEmpty(consumerCategory))
                    {
                        consumerCategory = ShortenString(consumerCategoryName , 2);
                    }

                    string permissionSerial = "????";
                    if (permissionSerialNumbers.ContainsKey(dataCarrierId))
                    {
                        permissionSerial = permissionSerialNumbers[dataCarrierId];
                    }

                    string ticketNumberLastPart = "????";
                    try
                    {
                        // The last '-' separated part of the serial is used, cut to 6 characters.
                        // Example: "12-345" gives "345". A serial without '-' is used whole, and
                        // an unknown carrier keeps "????".
                        string[] permissionSerialParts = permissionSerial.Split(new char[] { '-' });
                        ticketNumberLastPart = ShortenString(permissionSerialParts[permissionSerialParts.Length - 1], 6);
                    }
                    catch { }

                    string dataCarrierIdText = ShortenString(dataCarrierId, 15);

                    string timeFunction = " ";
                    if (isDepot)
                    {
                        timeFunction = "D";
                    }
                    else
                    {
                        DateTime now = DateTime.Now;
                        now = now.AddDays(1.0);
                        DateTime dateFrom = validFrom.Date;

                        if (dateFrom == now.Date)
                        {
                            timeFunction = "+";
                        }
                        else
                        {
                            if (dateFrom > DateTime.Now.Date)
                            {
                                timeFunction = "P";
                            }
                        }
                    }

                    // Uses the same 40-character widths as FormatItemInfo, but the number is
                    // left-aligned and the carrier id, cut to 15, fills the name column.
                    StringBuilder line = new StringBuilder();
                    line.Append(string.Format("{0,-5}", productName));
                    line.Append(string.Format("{0,-3}", consumerCategory));
                    line.Append(string.Format("{0,-7}", ticketNumberLastPart));
                    line.Append(string.Format(" {0,-15}", dataCarrierIdText));
                    line.Append(timeFunction);
                    line.Append(string.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

                    lines.Add(line.ToString());
                }
            }
            else if (itemInfo.Deleted == false)
            {
                // The same plain item row as in FormatItemInfo.
                decimal quantity = itemInfo.Item.Quantity;
                if (itemInfo.ChangedQuantity != null)
                {
                    quantity = itemInfo.ChangedQuantity.Value;
                }

                decimal totalPrice = itemInfo.Item.TotalPrice;
                if (itemInfo.ChangedTotalPrice != null)
                {
                    totalPrice = itemInfo.ChangedTotalPrice.Value;
                }

                string itemName = itemInfo.Item.Name;
                if (itemName.Length > 27)
                {
                    itemName = itemName.Substring(0, 27);
                }

                StringBuilder line = new StringBuilder();
                line.Append(string.Format("{0,-4}", quantity.ToString() + "x"));
                line.Append(" ");
                line.Append(string.Format("{0,-27}", itemName));
                line.Append(string.Format("{0,8:F2}", totalPrice));

                lines.Add(line.ToString());
            }
            return lines;
        }

        /// <summary>
        /// Returns "" for null, so callers can pad the result without a null check; otherwise it
        /// returns the first length characters at most.
        /// </summary>
        private string ShortenString(string shortName, int length)
        {
            string str = shortName;
            if (shortName == null)
            {
                return "";
            }

            if (str.Length > length)
            {
                str = str.Substring(0, length);
            }

            return str;
        }
        

        #region Operations

        /// <summary>
        /// Payments do not appear in this journal.
        /// </summary>
        public override List<string> FormatPayment(Payment payment, string currency)
        {
            return new List<string>();
        }

        /// <summary>
        /// Must run after FormatOpenTransaction and the FormatItem calls of the same transaction,
        /// since it works on the shared buffer they filled.
        /// </summary>
        public override List<string> FormatCloseTransaction()
        {
            List<string> lines = new List<string>();

            // Netting has to happen before formatting, because FormatItemInfo reads the Deleted
            // flags, the overrides and the removed carriers that this step sets.
            AdjustItemList();

            foreach (ItemInfo itemInfo in _itemInfoList)
            {
                lines.AddRange(FormatItemInfo(itemInfo));
            }

            // The item block closes with a 40-dash rule and a blank line.
            lines.Add("----------------------------------------");
            lines.Add("");

            return lines;
        }

        /// <summary>
        /// Starts a new transaction, printing its timestamp as a short date and a short time,
        /// followed by a rule.
        /// </summary>
        public override List<string> FormatOpenTransaction(TransactionData transactionData)
        {
            // Clearing here keeps items from an earlier transaction out of this one's netting and
            // output.
            _itemInfoList.Clear();

            List<string> lines = new List<string>();

            StringBuilder line = new StringBuilder();
            line.Append(transactionData.Timestamp.ToShortDateString());
            line.Append(" ");
            line.Append(transactionData.Timestamp.ToShortTimeString());
            lines.Add(line.ToString());
            lines.Add("----------------------------------------");

            return lines;
        }

        public override List<string> FormatEndOfDay()
        {
            return new List<string>();
        }

        public override List<string> FormatVoidTransaction()
        {
            return new List<string>();
        }

        /// <summary>
        /// Prints the logon banner with the current time and remembers the cash desk and user names
        /// for FormatClose.
        /// </summary>
        public override List<string> FormatOpen(FiscalDeviceConfiguration configuration)
        {
            List<string> lines = new List<string>();

            // Both names are read by reflection, so a configuration type without these properties
            // keeps the previous values, which start out empty.
            try
            {
                PropertyInfo prop = configuration.GetType().GetProperty("CashDeskName");
                if (prop != null)
                {
                    _cashDeskName = (string)prop.GetValue(configuration, null);
                }
            }
            catch { }

            try
            {
                PropertyInfo prop = configuration.GetType().GetProperty("UserName");
                if (prop != null)
                {
                    _userName = (string)prop.GetValue(configuration, null);
                }
            }
            catch { }

            lines.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " -> Logon");
            lines.Add("========================================");
            
            // With empty names this line is a single space.
            lines.Add(_cashDeskName + " " + _userName);
            lines.Add("========================================");

            lines.Add(" ");

            return lines;
        }

        /// <summary>
        /// Repeats the banner using the names stored by the last FormatOpen; if FormatOpen was
        /// never called, both names are empty.
        /// </summary>
        public override List<string> FormatClose()
        {
            List<string> lines = new List<string>();

            lines.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " -> Logoff");
            lines.Add("========================================");

            lines.Add(_cashDeskName + " " + _userName);
            lines.Add("========================================");

            lines.Add(" ");

            return lines;
        }

        #endregion
        
        /// <summary>
        /// Discounts do not appear in this journal.
        /// </summary>
        public override List<string> FormatDiscount(Discount discount, string currency)
        {
            return new List<string>();
        }


        /// <summary>
        /// Per-item state used for one transaction: the original item, its SkiItem view, and the
        /// results of AdjustItemList (the Deleted flag, the netted totals and the removed carrier
        /// ids) that FormatItemInfo reads.
        /// </summary>
        private class ItemInfo
        {

            #region Properties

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
                get { return changedQuantity; }
                set { changedQuantity = value; }
            }

            #endregion

            #region Operations

            /// <summary>
            /// Keeps a SkiItem reference only when the item is one; otherwise it is null and
            /// IsSkiItem is false.
            /// </summary>
            public ItemInfo(Item item, string currency)
            {
                _item = item;
                _skiItem = item as SkiItem;
            }

            #endregion

            public bool IsSkiItem
            {
                get { return _skiItem != null; }
            }

            /// <summary>
            /// Adds each id at most once.
            /// </summary>
            public void RemoveDataCarrier(string dataCarrier)
            {
                if (!_removedDataCarrierIds.Contains(dataCarrier))
                {
                    _removedDataCarrierIds.Add(dataCarrier);
                }
            }

            public bool DataCarrierWasRemoved(string dataCarrier)
            {
                return _removedDataCarrierIds.Contains(dataCarrier);
            }

            #region Data

            private Item _item;
            private SkiItem _skiItem;
            private string _currency;
            private bool _deleted = false;
            private decimal? _changedTotalPrice = null;
            private decimal? changedQuantity = null;
            /// <summary>
            /// Carrier ids suppressed from printing, because they were cancelled against a matching
            /// reversal.
            /// </summary>
            private List<string> _removedDataCarrierIds = new List<string>();

            #endregion

        }

        #region Data

        /// <summary>
        /// Items of the transaction now open; filled by FormatItem and emptied by
        /// FormatOpenTransaction.
        /// </summary>
        private List<ItemInfo> _itemInfoList = new List<ItemInfo>();

        /// <summary>
        /// Set in FormatOpen and read in FormatClose.
        /// </summary>
        private string _cashDeskName = "";
        private string _userName = "";

        #endregion


           /// <summary>
           /// Reads the last stored number, adds one and stores it back before returning it, so
           /// each call uses up a number even if the row is never printed. Example: 999999 wraps to
           /// 1, and a missing or unreadable value counts as 0, so the first number is 1.
           /// </summary>
           private long GetNextConsecutiveNumber()
           {
                 int consecutiveNumber = ReadCurrentConsecutiveNumberFromRegistry();
                 consecutiveNumber++;
                 if (consecutiveNumber > 999999)
                 {
                      consecutiveNumber = 1;
                 }
                 WriteNextConsecutiveNumberToRegistry(consecutiveNumber);
                 return consecutiveNumber;
           }

           private int ReadCurrentConsecutiveNumberFromRegistry()
           {
                 Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                 Microsoft.Win32.RegistryKey registryKey = localMachine.OpenSubKey("Software\\TorvoZo\\OposCashDesk\\");
                 try
                 {

                       // If the subkey does not exist, registryKey is null and the call throws,
                       // which the catch turns into 0. A value that is not an int also gives 0.
                       return (int)registryKey.GetValue("FDRecentNumber");
                 }
                 catch
                 {
                       return 0;
                 }
                 finally
                 {
                       if (registryKey != null)
                       {
                             registryKey.Close();
                       }
                       // Closes the base key handle obtained above as well as the subkey.
                       localMachine.Close();
                 }
           }

           /// <summary>
           /// Creates the key with read and write access for the well known "Everyone" SID
           /// (full control for administrators and the system account)
           /// and stores the recent number in it.
           /// </summary>
           private void WriteNextConsecutiveNumberToRegistry(int recentNumber)
           {
                 Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                 Microsoft.Win32.RegistryKey createSubKey = null;
                 try
                 {
                       System.Security.Principal.SecurityIdentifier localSystemSid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                       System.Security.AccessControl.RegistrySecurity registrySecurity = new System.Security.AccessControl.RegistrySecurity();
                       registrySecurity.AddAccessRule(new System.Security.AccessControl.RegistryAccessRule(localSystemSid, System.Security.AccessControl.RegistryRights.ReadKey | System.Security.AccessControl.RegistryRights.WriteKey, System.Security.AccessControl.AccessControlType.Allow));
                       System.Security.Principal.SecurityIdentifier administratorsSid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid, null);
                       registrySecurity.AddAccessRule(new System.Security.AccessControl.RegistryAccessRule(administratorsSid, System.Security.AccessControl.RegistryRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                       System.Security.Principal.SecurityIdentifier systemSid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null);
                       registrySecurity.AddAccessRule(new System.Security.AccessControl.RegistryAccessRule(systemSid, System.Security.AccessControl.RegistryRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));

                       Microsoft.Win32.RegistryKeyPermissionCheck check = Microsoft.Win32.RegistryKeyPermissionCheck.Default;
                       // CreateSubKey opens the subkey if it already exists, so each write
                       // overwrites the same value. Storing an int keeps it readable by the (int)
                       // cast in the read method.
                       createSubKey = localMachine.CreateSubKey("Software\\TorvoZo\\OposCashDesk\\", check, registrySecurity);
                       createSubKey.SetValue("FDRecentNumber", recentNumber);
                 }
                 finally
                 {
                       if (createSubKey != null)
                       {
                             createSubKey.Close();
                       }
                       // Any exception from creating the key or setting the value is not caught
                       // here; it goes to the caller, where FormatItemInfo catches it.
                       localMachine.Close();
                 }
           }
    }
}
