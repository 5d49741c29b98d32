/*
 * Turns cash-desk device events into text lines for a 40-column journal printer. The abstract
 * formatter declares one method per event, and each returns the lines to print, possibly none. The
 * journal variant prints nothing while items arrive: FormatItem wraps each item in an ItemInfo and
 * buffers it, and FormatCloseTransaction pairs cancellations with their sales and prints the whole
 * ticket at once. FormatOpenTransaction must therefore run first, since it stores the transaction
 * data and empties the buffer. Optional properties on items and on the configuration are read by
 * reflection, and any lookup or cast failure leaves a default value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;

using TorvoZo.FiscalDevices;

namespace TorvoZo.Devices {

	public abstract class FiscalDeviceFormatter {
		public abstract List<string> FormatItem(Item item,string currency);
		public abstract List<string> FormatPayment(Payment payment,string currency);
		public abstract List<string> FormatCloseTransaction();
		public abstract List<string> FormatOpenTransaction(TransactionData transactionData);
		public abstract List<string> FormatEndOfDay();
		public abstract List<string> FormatVoidTransaction();
		public abstract List<string> FormatOpen(FiscalDeviceConfiguration configuration);
		public abstract List<string> FormatClose();
		public abstract List<string> FormatDiscount(Discount discount,string currency);
	}

	public class JournalPrinterFiscalDeviceFormatter : FiscalDeviceFormatter {
		/// <summary>
		/// Set by FormatOpenTransaction; FormatCloseTransaction throws while it is null.
		/// </summary>
		private TransactionData _currentTranscationData;
		/// <summary>
		/// Items buffered since the last FormatOpenTransaction; it is cleared only there, not at
		/// close.
		/// </summary>
		private List<ItemInfo> _itemInfoList = new List<ItemInfo>();

		/// <summary>
		/// Builds one 40-character line: " + " (3), quantity with "x" left-aligned in 7, the name
		/// cut to 22, and the total right-aligned in 8 with two decimals. For example, quantity 2
		/// and total 30 give " + 2x     " followed by the name and "   30.00".
		/// </summary>
		protected virtual void AddItemLines(List<string> lines, decimal quantity, decimal totalPrice, string productName, string number) {
			string n = ShortenString(productName, 22);

			StringBuilder sb = new StringBuilder();
			sb.Append(" + ");
			sb.Append(String.Format("{0,-7}", quantity.ToString() + "x"));
			sb.Append(String.Format("{0,-22}", n));
			sb.Append(String.Format("{0,8:F2}", totalPrice));

			lines.Add(sb.ToString());
		}

		/// <summary>
		/// Emits two lines per data carrier. The first is 40 characters: name 7, category 6 padded
		/// to 7, transaction number right-aligned in 7, ten spaces, the one-character time flag,
		/// and the unit price in 8. The second is " # " plus the carrier id padded to 30.
		/// </summary>
		protected virtual void AddTicketItemLines(ItemInfo itemInfo, List<string> lines, string productName, string consumerCategoryName, string fiscalTransactionNumber, string dataCarrierId, string timeFunction) {
			// 0123456789012345678901234567890123456789
			// xxxxxxxyyyyyyyzzzzzzaaaaaaaaa1234567.89
			// #qqqqqqqqqqqqqrrrrrrr
			string pn = ShortenString(productName, 7);
			string ccn = ShortenString(consumerCategoryName, 6);
			string ftn = ShortenString(fiscalTransactionNumber, 6);
			string dci = ShortenString(dataCarrierId, 30);

			StringBuilder sb = new StringBuilder();
			sb.Append(String.Format("{0,-7}", pn));
			sb.Append(String.Format("{0,-7}", ccn));
			sb.Append(String.Format("{0,7}", ftn));
			sb.Append("          ");
			sb.Append(timeFunction);
			sb.Append(String.Format("{0,8:F2}", itemInfo.Item.UnitPrice));

			lines.Add(sb.ToString());

			sb = new StringBuilder();
			sb.Append(" # ");
			sb.Append(String.Format("{0,-30}", dci));
			lines.Add(sb.ToString());
		}

		protected virtual void AddSingleLine(List<string> lines) {
			lines.Add("----------------------------------------");
		}

		protected virtual void AddDoubleLine(List<string> lines) {
			lines.Add("========================================");
		}

		/// <summary>
		/// Only records the item and returns no lines; the ticket is printed at close.
		/// IsCancelation defaults to false when the item's type has no such property or it is not a
		/// bool.
		/// </summary>
		public override List<string> FormatItem(Item item,string currency) {
			bool isCancelation = false;
			try {
				PropertyInfo pi = item.GetType().GetProperty("IsCancelation");
				if (pi!=null) {
					isCancelation = (Boolean)pi.GetValue(item,null);
				}
			}
			catch {
			}
			ItemInfo ii = new ItemInfo(item,currency);
			ii.IsCancelationItem = isCancelation;
			_itemInfoList.Add(ii);
			return new List<string>();
		}

		/// <summary>
		/// Every ordered pair is visited, so each match is seen twice. For ski items,
		/// RemoveDataCarrier ignores duplicates. For plain items, the Deleted checks make the
		/// second visit a no-op.
		/// </summary>
		private void AdjustItemList() {
			// combine cancellation items and according transaction items and set, depending
			// on quantity and price from the ski item, either the changedTotalPrice and changedQuantity values or the "Deleted" propoerty
			foreach(ItemInfo x in _itemInfoList) {
				foreach(ItemInfo y in _itemInfoList) {
					if (x != y) {
						// Ski items whose unit prices cancel out, for example 45 and -45, lose
						// every data carrier id they share, so neither prints those tickets.
						if (x.IsSkiItem && y.IsSkiItem) {
							if (x.Item.UnitPrice + y.Item.UnitPrice==0) {
								int xIndex=0;
								foreach(string dciX in x.SkiItem.DataCarrierIds) {
									int yIndex=0;
									foreach(string dciY in y.SkiItem.DataCarrierIds) {
										if (dciX==dciY) {
											x.RemoveDataCarrier(dciX);
											y.RemoveDataCarrier(dciY);
										}
										yIndex++;
									}
									xIndex++;
								}
							}
						}
						else if (x.IsSkiItem==y.IsSkiItem && !x.Deleted && !y.Deleted) {
							if (x.Item.Name==y.Item.Name && x.Item.UnitPrice+y.Item.UnitPrice==0) {
								// The negative-total item keeps the net values and the other is
								// hidden. Example: sale y has quantity 3 and total 30, and
								// cancellation x has quantity 1 and total -10. Then x shows total
								// 20 and quantity 3-1=2, and y is deleted.
								if (x.Item.TotalPrice<0) {
									x.ChangedTotalPrice=x.Item.TotalPrice+y.Item.TotalPrice;
									x.ChangedQuantity=y.Item.Quantity - x.Item.Quantity;
									y.Deleted=true;
								}
								else {
									y.ChangedTotalPrice=y.Item.TotalPrice+x.Item.TotalPrice;
									y.ChangedQuantity=x.Item.Quantity-y.Item.Quantity;
									x.Deleted=true;
								}
							}
						}
					}	
				}
			}
		}

		/// <summary>
		/// Returns the print lines for one buffered item. Ski items with data carriers yield a
		/// ticket pair per carrier that was not removed. Every other item that is not deleted,
		/// including a ski item with no carriers, yields one item line using the adjusted quantity
		/// and total when they are set.
		/// </summary>
		private List<string> FormatItemInfo(ItemInfo itemInfo) {
			List<string> lines = new List<string>();

			string shortName="";
			string shortCCategoryName="";
			string longCCategoryName="";
			bool isDepot=false;
			// Defaults to now when ValidFrom cannot be read, which leaves the time flag as a
			// space.
			DateTime validFrom = DateTime.Now;
			Dictionary<string,int> fiscalTransactionNumbers = new Dictionary<string, int>();

			if (itemInfo.IsSkiItem) {
				// item-namen aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("ShortName");
					if (pi!=null) {
						shortName = (String)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
				// consumer category short aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("ShortConsumerCategoryName");
					if (pi!=null) {
						shortCCategoryName = (String)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
				// consumer category long aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("ConsumerCategoryName");
					if (pi!=null) {
						longCCategoryName = (String)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
				// IsDepot aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("IsDepot");
					if (pi!=null) {
						isDepot = (bool)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
				// validFrom aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("ValidFrom");
					if (pi!=null) {
						validFrom = (DateTime)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
				// fiscalTransactionNumber aufladen
				try {
					PropertyInfo pi = itemInfo.Item.GetType().GetProperty("FiscalTransactionNumbers");
					if (pi!=null) {
						fiscalTransactionNumbers = (Dictionary<string,int>)pi.GetValue(itemInfo.Item,null);
					}
				}
				catch {
				}
			}

			if (itemInfo.IsSkiItem && itemInfo.SkiItem.DataCarrierIds.Length>0) {
				foreach(string dataCarrierId in itemInfo.SkiItem.DataCarrierIds) {
					// Carriers removed by AdjustItemList belong to a cancelled pair and print
					// nothing.
					if (!itemInfo.DataCarrierWasRemoved(dataCarrierId)) {
						string pid = shortName;
						if (String.IsNullOrEmpty(pid)) {
							pid = itemInfo.Item.Name;
						}

						string ccn = shortCCategoryName;
						if (String.IsNullOrEmpty(ccn)) {
							ccn = longCCategoryName;
						}
						// Stays "????" when the item has no transaction number for this carrier.
						string ftn = "????";

						try {
							if (fiscalTransactionNumbers.ContainsKey(dataCarrierId)) {
								ftn = fiscalTransactionNumbers[dataCarrierId].ToString();
							}
						}
						catch {
						}

						string dci = dataCarrierId;
						string timeFunction = " "; // space by default, "+" if valid from tomorrow, "P" if valid later, "D" if depot

						// set the time character
						if (isDepot) {
							timeFunction = "D";
						}
						else {
							DateTime t = DateTime.Now;
							t = t + new TimeSpan(1,0,0,0); // add one day to compare against tomorrow
							// Compares calendar dates only. Validity from today or earlier keeps
							// the default space.
							if (t.Date == validFrom.Date) {
								// card that will be used tomorrow
								timeFunction = "+";
							}
							else if (validFrom.Date > DateTime.Now.Date) {
								//card that will be used in the future
								timeFunction = "P"; // Planperiode
							}
						}
						AddTicketItemLines(itemInfo,lines, pid, ccn, ftn, dci, timeFunction);
					}
				}
			}
			else if (!itemInfo.Deleted) {
				decimal quantity = itemInfo.Item.Quantity;
				if (itemInfo.ChangedQuantity!=null) {
					quantity = (decimal)itemInfo.ChangedQuantity;
				}

				decimal totalPrice = itemInfo.Item.TotalPrice;
				if (itemInfo.ChangedTotalPrice!=null) {
					totalPrice = (decimal)itemInfo.ChangedTotalPrice;
				}

				// Passed as the number argument; the base AddItemLines does not print it.
				string n = "      ";

				AddItemLines(lines, quantity, totalPrice, itemInfo.Item.Name, n);
			}

			return lines;
		}

		/// <summary>
		/// Numbers wrap from 999999 back to 1. A missing key or value reads as 0, so the first
		/// number returned is 1.
		/// </summary>
		private long GetNextConsecutiveNumber() {
			// 
			// there will be only ONE set of receipt-numbers, local to a machine, but valid over all cash-desks on this machine. 
			// so the receipt-numbers will be unique on a machine

			//	1. open registrykey
			//	2. get actual consecutive-number value
			//	3. increase it by one
			//	4. if the new value is above 999999, set it to 1
			//	5. store it
			//	6. return it

			// 1. read the recent number
			int consecutiveNumber = ReadCurrentConsecutiveNumberFromRegistry();
			// 2. increase it
			consecutiveNumber++;
			if (consecutiveNumber > 999999) {
				consecutiveNumber=1;
			}
			// 3. safe it
			WriteNextConsecutiveNumberToRegistry(consecutiveNumber);
			// 4. return it
			return consecutiveNumber;
		}

		/// <summary>
		/// A missing key makes localKey null, and the resulting exception is caught, as is a value
		/// that is not an int; both return 0.
		/// </summary>
		private int ReadCurrentConsecutiveNumberFromRegistry() {
			RegistryKey machine = Registry.LocalMachine;
			RegistryKey localKey = machine.OpenSubKey(@"Software\TorvoZo\OposCashDesk\");
			try {
				return (int)localKey.GetValue("FDRecentNumber");
			}
			catch {
				return 0;
			}
			finally {
				if (localKey!=null) {
					localKey.Close();
				}
				machine.Close();
			}
		}

		/// <summary>
		/// Creates or opens the key with an ACL granting the world SID read and set-value rights.
		/// Unlike the read, failures here are not caught and reach the caller.
		/// </summary>
		private void WriteNextConsecutiveNumberToRegistry(int i) {
			RegistryKey machine = Registry.LocalMachine;
			RegistryKey localKey = null;
			try {
				SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
				RegistrySecurity rs = new RegistrySecurity();
				rs.AddAccessRule(new RegistryAccessRule(sid, RegistryRights.ReadKey | RegistryRights.SetValue, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));
				RegistryKeyPermissionCheck permissionCheck = RegistryKeyPermissionCheck.Default;

				localKey = machine.CreateSubKey(@"Software\TorvoZo\OposCashDesk\", permissionCheck, rs); 

				localKey.SetValue("FDRecentNumber", i);
			}
			finally {
				if (localKey!=null) {
					localKey.Close();
				}
				machine.Close();
			}
		}

		/// <summary>
		/// Returns "" for null and otherwise at most length characters; for example, "Adult day
		/// pass" with length 7 gives "Adult d".
		/// </summary>
		protected string ShortenString(string shortName, int length) {
			string s = shortName;
			if (shortName==null) {
				return "";
			}
			if (s.Length>length) {
				s=s.Substring(0,length);
			}
			return s;
		}

		public override List<string> FormatPayment(Payment payment,string currency) {
			return new List<string>();
		}

		/// <summary>
		/// Header is the transaction timestamp as a short date and time. "STORNO" is appended when
		/// any ski item is a cancellation; the items follow between single rules, and a blank line
		/// ends the ticket.
		/// </summary>
		public override List<string> FormatCloseTransaction() {
			if (_currentTranscationData==null) {
				throw new ApplicationException("_currentTransactionData not set!");
			}
			List<string> lines = new List<string>();

			// Must run before formatting so that the removed carriers and the changed or deleted
			// flags are set.
			AdjustItemList();

			bool storno = false;
			foreach(ItemInfo ii in _itemInfoList) {
				if (ii.IsSkiItem && ii.IsCancelationItem) {
					storno = true;
					break;
				}
			}

			// time and date first
			StringBuilder sb2 = new StringBuilder();
			sb2.Append(_currentTranscationData.Timestamp.ToShortDateString());
			sb2.Append(" ");
			sb2.Append(_currentTranscationData.Timestamp.ToShortTimeString());
			if (storno) {
				sb2.Append(" STORNO");
			}
			lines.Add(sb2.ToString());
			AddSingleLine(lines);
			foreach(ItemInfo ii in _itemInfoList) {
				lines.AddRange(FormatItemInfo(ii));
			}
			AddSingleLine(lines);
			lines.Add("");

			return lines;
		}

		/// <summary>
		/// Starts a new ticket by storing the transaction data and dropping items from any earlier
		/// one.
		/// </summary>
		public override List<string> FormatOpenTransaction(TransactionData transactionData) {
			_currentTranscationData=transactionData;
			_itemInfoList.Clear();
			return new List<string>();
		}

		public override List<string> FormatEndOfDay() {
			return new List<string>();
		}

		public override List<string> FormatVoidTransaction() {
			// for the review journal, there are sales tickets, not fiscal printer tickets :-)
			return new List<string>();
		}

		private string _cashDeskName="";
		private string _userName="";
 
		/// <summary>
		/// Prints a logon block and keeps the desk and user names for FormatClose. Either name
		/// stays at its previous value when it cannot be read from the configuration.
		/// </summary>
		public override List<string> FormatOpen(FiscalDeviceConfiguration configuration) {
			List<string> lines = new List<string>();
			
			try {
				PropertyInfo pi = configuration.GetType().GetProperty("CashDeskName");
				if (pi!=null) {
					_cashDeskName = (String)pi.GetValue(configuration,null);
				}
			}
			catch {
			}

			try {
				PropertyInfo pi = configuration.GetType().GetProperty("UserName");
				if (pi!=null) {
					_userName = (String)pi.GetValue(configuration,null);
				}
			}
			catch {
			}

			lines.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " -> Logon");
			AddDoubleLine(lines);
			lines.Add( _cashDeskName + " " + _userName);
			AddDoubleLine(lines);
			lines.Add(" ");

			return lines;
		}

		/// <summary>
		/// Uses the names from the last FormatOpen, or empty strings if it never ran.
		/// </summary>
		public override List<string> FormatClose() {
			List<string> lines = new List<string>();
			lines.Add(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " -> Logoff");
			AddDoubleLine(lines);
			lines.Add( _cashDeskName + " " + _userName);
			AddDoubleLine(lines);
			lines.Add(" ");

			return lines;
		}

		public override List<string> FormatDiscount(Discount discount,string currency) {
			return new List<string>();

		}

		/// <summary>
		/// Per-item state for one ticket. SkiItem is non-null only when the item is a SkiItem, and
		/// a null ChangedTotalPrice or ChangedQuantity means the item's own value is printed.
		/// </summary>
		protected class ItemInfo {
			private Item _item;
			private SkiItem _skiItem;
			private bool _isCancelationItem;
			private string _currency;
			private List<string> _removedDataCarrierIds = new List<string>();
			private bool _deleted;
			private decimal? _changedTotalPrice;
			private decimal? changedQuantity;

			public Item Item {
				get {return _item;}
			}
			public SkiItem SkiItem {
				get {return _skiItem;}
			}
			public bool IsCancelationItem {
				get {return _isCancelationItem;}
				set {_isCancelationItem = value;}
			}
			public string Currency {
				get {return _currency;}
			}
			public bool Deleted {
				get {return _deleted;}
				set {_deleted = value;}
			}

			public decimal? ChangedTotalPrice {
				get {return _changedTotalPrice;}
				set {_changedTotalPrice = value;}
			}

			public decimal? ChangedQuantity {
				get {return changedQuantity;}
				set {changedQuantity = value;}
			}
			

			public ItemInfo(Item item,string currency) {
				_item=item;
				_skiItem=item as SkiItem;
				_currency=currency;
			}

			public bool IsSkiItem {
				get {return _skiItem!=null;}
			}

			/// <summary>
			/// Records the id once, so repeated removal from the pairwise scan has no further
			/// effect.
			/// </summary>
			public void RemoveDataCarrier(string dataCarrier) {
				if (!_removedDataCarrierIds.Contains(dataCarrier)){
					_removedDataCarrierIds.Add(dataCarrier);
				}
			}

			public bool DataCarrierWasRemoved(string dataCarrier) {
				return _removedDataCarrierIds.Contains(dataCarrier);
			}
		}
	}
}
