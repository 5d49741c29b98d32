// Stand-in for the back office's payment and shift service (part 055's client): opens, pauses, closes and
// validates the shifts of the users and points of sale listed in Data/PaymentShift.xml, books their shift
// transactions, money levels, money movements, identification replacements and receipts, and numbers them;
// changes a shift's accounting date, tells a point of sale the last numbers it gave offline and reads back
// a shift, its header and a booked payment by its transaction number; searches its shifts, shift headers, shift
// items and transactions, payments, money levels (the last one too), money movements, identification
// replacements (one by ID too), receipts and the credit
// notes issued in booked payments (with what their redemptions left open); lists a currency's denominations
// from Data/PaymentConfiguration.xml and tells a point of sale between which dates its next closure may fall.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.PaymentShiftServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort", typeof(TorvozoPaymentShiftServiceInterface))]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public partial class PaymentShiftService : TorvozoPaymentShiftServiceInterface
    {
        private const string HeaderNamespace = "http://www.torvozo.com/dta/payment/v2/soapheader";

        private readonly XDocument _data = BackOfficeHost.LoadData("PaymentShift.xml");
        private readonly Dictionary<string, Shift> _shifts = new Dictionary<string, Shift>();
        private readonly Dictionary<string, StartedTransaction> _startedTransactions = new Dictionary<string, StartedTransaction>();
        private readonly Dictionary<string, ShiftItem> _shiftItems = new Dictionary<string, ShiftItem>();
        private readonly Dictionary<string, Receipt> _receipts = new Dictionary<string, Receipt>();
        private readonly Dictionary<string, MoneyLevel> _moneyLevels = new Dictionary<string, MoneyLevel>();
        // The shift each booked item belongs to.
        private readonly Dictionary<string, string> _itemShifts = new Dictionary<string, string>();
        // The currencies and their denominations, as the payment configuration stand-in knows them.
        private readonly XDocument _currencies = BackOfficeHost.LoadData("PaymentConfiguration.xml");
        private int _shiftNumber;
        private int _transactionNumber;
        // Per point of sale: the last shift transaction, money movement and identification replacement numbers given offline.
        private readonly Dictionary<string, string[]> _lastOfflineNumbers = new Dictionary<string, string[]>();

        private sealed class StartedTransaction
        {
            public string ShiftId;
            public string PointOfSaleId;
            public string TransactionNumber;
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "PaymentShiftService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now
            });
        }

        public CreateUserShiftResponse1 CreateUserShift(CreateUserShiftRequest1 request)
        {
            Authenticate();
            Shift shift = request.CreateUserShiftRequest.Shift;
            Known("User", shift.UserId);
            if (_shifts.Values.Any(s => s.UserId == shift.UserId && s.Status != ShiftStatusEnum.Closed && s.Status != ShiftStatusEnum.Validated))
                throw Business("ShiftAlreadyOpen", "User " + shift.UserId + " already has an open shift");
            return new CreateUserShiftResponse1(new CreateUserShiftResponse { ShiftId = Open(shift, "U") });
        }

        public CreatePointOfSaleShiftResponse1 CreatePointOfSaleShift(CreatePointOfSaleShiftRequest1 request)
        {
            Authenticate();
            Shift shift = request.CreatePointOfSaleShiftRequest.Shift;
            Known("PointOfSale", shift.PointOfSaleId);
            if (_shifts.Values.Any(s => s.PointOfSaleId == shift.PointOfSaleId && s.Status != ShiftStatusEnum.Closed && s.Status != ShiftStatusEnum.Validated))
                throw Business("ShiftAlreadyOpen", "Point of sale " + shift.PointOfSaleId + " already has an open shift");
            return new CreatePointOfSaleShiftResponse1(new CreatePointOfSaleShiftResponse { ShiftId = Open(shift, "P") });
        }

        public CloseShiftResponse1 CloseShift(CloseShiftRequest1 request)
        {
            Authenticate();
            CloseShiftRequest close = request.CloseShiftRequest;
            Shift shift = ShiftIn(close.ShiftId, ShiftStatusEnum.Open, ShiftStatusEnum.Paused);
            shift.Status = ShiftStatusEnum.Closed;
            shift.CloseDateTime = close.CloseDateTime;
            shift.CloseDateTimeSpecified = true;
            shift.AccountingDate = close.AccountingDateSpecified ? close.AccountingDate : shift.AccountingDateSpecified ? shift.AccountingDate : close.CloseDateTime.Date;
            shift.AccountingDateSpecified = true;
            return new CloseShiftResponse1(new CloseShiftResponse());
        }

        public PauseShiftResponse1 PauseShift(PauseShiftRequest1 request)
        {
            Authenticate();
            ShiftIn(request.PauseShiftRequest.ShiftId, ShiftStatusEnum.Open).Status = ShiftStatusEnum.Paused;
            return new PauseShiftResponse1(new PauseShiftResponse());
        }

        public ContinueShiftResponse1 ContinueShift(ContinueShiftRequest1 request)
        {
            Authenticate();
            ShiftIn(request.ContinueShiftRequest.ShiftId, ShiftStatusEnum.Paused).Status = ShiftStatusEnum.Open;
            return new ContinueShiftResponse1(new ContinueShiftResponse());
        }

        public ValidateShiftResponse1 ValidateShift(ValidateShiftRequest1 request)
        {
            Authenticate();
            Shift shift = ShiftIn(request.ValidateShiftRequest.ShiftId, ShiftStatusEnum.Closed);
            shift.Status = ShiftStatusEnum.Validated;
            shift.ValidatedDateTime = request.ValidateShiftRequest.ValidationDateTime;
            shift.ValidatedDateTimeSpecified = true;
            return new ValidateShiftResponse1(new ValidateShiftResponse());
        }

        public GetShiftStatusResponse1 GetShiftStatus(GetShiftStatusRequest1 request)
        {
            Authenticate();
            Shift shift = ShiftIn(request.GetShiftStatusRequest.ShiftId, ShiftStatusEnum.Open, ShiftStatusEnum.Paused, ShiftStatusEnum.Closed, ShiftStatusEnum.Validated);
            return new GetShiftStatusResponse1(new GetShiftStatusResponse { ShiftStatus = shift.Status });
        }

        public BeginShiftTransactionResponse1 BeginShiftTransaction(BeginShiftTransactionRequest1 request)
        {
            // Mono takes an operation named Begin... for a wrapped call and sends the header inside the body:
            // there it fills the typed member.
            Authenticate(request.AuthenticationHeader);
            BeginShiftTransactionRequest begin = request.BeginShiftTransactionRequest;
            ShiftIn(begin.ShiftId, ShiftStatusEnum.Open);
            Known("PointOfSale", begin.PointOfSaleId);
            Known("SalesChannel", begin.SalesChannelId);
            var started = new StartedTransaction
            {
                ShiftId = begin.ShiftId,
                PointOfSaleId = begin.PointOfSaleId,
                // A transaction begun offline keeps the number the point of sale gave it.
                TransactionNumber = String.IsNullOrEmpty(begin.OfflineTransactionNumber) ? NextTransactionNumber(begin.PointOfSaleId) : begin.OfflineTransactionNumber
            };
            if (!String.IsNullOrEmpty(begin.OfflineTransactionNumber))
                RecordOfflineNumber(begin.PointOfSaleId, 0, begin.OfflineTransactionNumber);
            string id = Guid.NewGuid().ToString();
            _startedTransactions.Add(id, started);
            return new BeginShiftTransactionResponse1(new BeginShiftTransactionResponse { ShiftTransactionId = id, TransactionNumber = started.TransactionNumber });
        }

        public CommitShiftTransactionResponse1 CommitShiftTransaction(CommitShiftTransactionRequest1 request)
        {
            Authenticate();
            CommitShiftTransactionRequest commit = request.CommitShiftTransactionRequest;
            StartedTransaction started;
            if (commit.ShiftTransactionId == null || !_startedTransactions.TryGetValue(commit.ShiftTransactionId, out started) || started.ShiftId != commit.ShiftId)
                throw Business("UnknownShiftTransaction", "No shift transaction " + commit.ShiftTransactionId + " was begun in shift " + commit.ShiftId);
            ShiftIn(commit.ShiftId, ShiftStatusEnum.Open);
            ShiftTransaction transaction = commit.ShiftTransaction;
            if (transaction.PointOfSaleId != started.PointOfSaleId)
                throw Business("PointOfSaleMismatch", "The transaction was begun at point of sale " + started.PointOfSaleId);
            _startedTransactions.Remove(commit.ShiftTransactionId);
            transaction.TransactionNumber = started.TransactionNumber;
            Book(transaction, commit.ShiftTransactionId, commit.ShiftId);
            return new CommitShiftTransactionResponse1(new CommitShiftTransactionResponse { ShiftTransaction = transaction });
        }

        public SaveShiftTransactionResponse1 SaveShiftTransaction(SaveShiftTransactionRequest1 request)
        {
            Authenticate();
            SaveShiftTransactionRequest save = request.SaveShiftTransactionRequest;
            ShiftIn(save.ShiftId, ShiftStatusEnum.Open);
            ShiftTransaction transaction = save.ShiftTransaction;
            Known("PointOfSale", transaction.PointOfSaleId);
            if (String.IsNullOrEmpty(transaction.TransactionNumber))
                transaction.TransactionNumber = NextTransactionNumber(transaction.PointOfSaleId);
            Book(transaction, Guid.NewGuid().ToString(), save.ShiftId);
            return new SaveShiftTransactionResponse1(new SaveShiftTransactionResponse { ShiftTransaction = transaction });
        }

        public SaveMoneyLevelResponse1 SaveMoneyLevel(SaveMoneyLevelRequest1 request)
        {
            Authenticate();
            return new SaveMoneyLevelResponse1(new SaveMoneyLevelResponse { MoneyLevelId = Store(request.SaveMoneyLevelRequest.MoneyLevel) });
        }

        public SaveMoneyMovementResponse1 SaveMoneyMovement(SaveMoneyMovementRequest1 request)
        {
            Authenticate();
            SaveMoneyMovementRequest save = request.SaveMoneyMovementRequest;
            return new SaveMoneyMovementResponse1(new SaveMoneyMovementResponse { MoneyMovementId = Store(save.ShiftId, save.MoneyMovement) });
        }

        public SaveMoneyLevelAndMovementResponse1 SaveMoneyLevelAndMovement(SaveMoneyLevelAndMovementRequest1 request)
        {
            Authenticate();
            SaveMoneyLevelAndMovementRequest save = request.SaveMoneyLevelAndMovementRequest;
            string movementId = Store(save.ShiftId, save.MoneyMovement);
            return new SaveMoneyLevelAndMovementResponse1(new SaveMoneyLevelAndMovementResponse
            {
                MoneyLevelId = Store(save.MoneyLevel),
                MoneyMovementId = movementId,
                TransactionNumber = save.MoneyMovement.TransactionNumber
            });
        }

        public SaveIdentificationReplacementResponse1 SaveIdentificationReplacement(SaveIdentificationReplacementRequest1 request)
        {
            Authenticate();
            SaveIdentificationReplacementRequest save = request.SaveIdentificationReplacementRequest;
            ShiftIn(save.ShiftId, ShiftStatusEnum.Open);
            IdentificationReplacement replacement = save.IdentificationReplacement;
            if (replacement.OldIdentification == null || replacement.NewIdentification == null)
                throw Business("IdentificationMissing", "A replacement needs the old and the new identification");
            if (!String.IsNullOrEmpty(replacement.TransactionNumber))
                RecordOfflineNumber(replacement.PointOfSaleId, 2, replacement.TransactionNumber);
            return new SaveIdentificationReplacementResponse1(new SaveIdentificationReplacementResponse { IdentificationReplacementId = StoreItem(replacement, save.ShiftId) });
        }

        public SaveReceiptResponse1 SaveReceipt(SaveReceiptRequest1 request)
        {
            Authenticate();
            Receipt receipt = request.SaveReceiptRequest.Receipt;
            if (receipt.ShiftItemId == null || !_shiftItems.ContainsKey(receipt.ShiftItemId))
                throw Business("UnknownShiftItem", "No shift item " + receipt.ShiftItemId + " was booked");
            if (_receipts.Values.Any(r => r.ShiftItemId == receipt.ShiftItemId))
                throw Business("ReceiptExists", "Shift item " + receipt.ShiftItemId + " already has a receipt; save a duplicate");
            receipt.Id = Guid.NewGuid().ToString();
            receipt.NumberOfReceiptsPrinted = 1;
            _receipts.Add(receipt.Id, receipt);
            return new SaveReceiptResponse1(new SaveReceiptResponse { ReceiptId = receipt.Id });
        }

        public SaveDuplicateReceiptResponse1 SaveDuplicateReceipt(SaveDuplicateReceiptRequest1 request)
        {
            Authenticate();
            SaveDuplicateReceiptRequest duplicate = request.SaveDuplicateReceiptRequest;
            Receipt receipt = _receipts.Values.FirstOrDefault(r => r.ShiftItemId == duplicate.ShiftItemId);
            if (receipt == null)
                throw Business("UnknownReceipt", "Shift item " + duplicate.ShiftItemId + " has no receipt to duplicate");
            receipt.NumberOfReceiptsPrinted++;
            receipt.DateTimePrinted = duplicate.DateTimePrinted;
            return new SaveDuplicateReceiptResponse1(new SaveDuplicateReceiptResponse { ReceiptId = Guid.NewGuid().ToString() });
        }

        public GetReceiptResponse1 GetReceipt(GetReceiptRequest1 request)
        {
            Authenticate();
            Receipt receipt;
            if (!_receipts.TryGetValue(request.GetReceiptRequest.ReceiptId ?? "", out receipt))
                throw Business("UnknownReceipt", "No receipt " + request.GetReceiptRequest.ReceiptId);
            return new GetReceiptResponse1(new GetReceiptResponse { Receipt = receipt });
        }

        private string Open(Shift shift, string prefix)
        {
            shift.Id = Guid.NewGuid().ToString();
            shift.ShiftNumber = prefix + (++_shiftNumber).ToString("D5");
            shift.Status = ShiftStatusEnum.Open;
            _shifts.Add(shift.Id, shift);
            return shift.Id;
        }

        private Shift ShiftIn(string shiftId, params ShiftStatusEnum[] states)
        {
            Shift shift;
            if (shiftId == null || !_shifts.TryGetValue(shiftId, out shift))
                throw Business("UnknownShift", "No shift " + shiftId);
            if (!states.Contains(shift.Status))
                throw Business("ShiftStatus", "Shift " + shift.ShiftNumber + " is " + shift.Status);
            return shift;
        }

        private string NextTransactionNumber(string pointOfSaleId)
        {
            XElement pointOfSale = Known("PointOfSale", pointOfSaleId);
            return (string)pointOfSale.Attribute("code") + "-" + (++_transactionNumber).ToString("D6");
        }

        /// <summary>Books a transaction: it, its payment and its payment items get server IDs.</summary>
        private void Book(ShiftTransaction transaction, string id, string shiftId)
        {
            Known("SalesChannel", transaction.SalesChannelId);
            if (transaction.Payment != null)
            {
                foreach (PaymentItem item in transaction.Payment.PaymentItems ?? new PaymentItem[0])
                {
                    Known("PaymentType", item.PaymentTypeId);
                    item.Id = Guid.NewGuid().ToString();
                }
                transaction.Payment.Id = Guid.NewGuid().ToString();
            }
            transaction.Id = id;
            _shiftItems[id] = transaction;
            _itemShifts[id] = shiftId;
        }

        private string Store(string shiftId, MoneyMovement movement)
        {
            Shift shift = ShiftIn(shiftId, ShiftStatusEnum.Open);
            if (String.IsNullOrEmpty(movement.TransactionNumber))
                movement.TransactionNumber = NextTransactionNumber(movement.PointOfSaleId ?? shift.PointOfSaleId);
            else
                RecordOfflineNumber(movement.PointOfSaleId ?? shift.PointOfSaleId, 1, movement.TransactionNumber);
            return StoreItem(movement, shiftId);
        }

        private void RecordOfflineNumber(string pointOfSaleId, int kind, string number)
        {
            if (pointOfSaleId == null)
                return;
            string[] numbers;
            if (!_lastOfflineNumbers.TryGetValue(pointOfSaleId.ToLowerInvariant(), out numbers))
                _lastOfflineNumbers.Add(pointOfSaleId.ToLowerInvariant(), numbers = new string[3]);
            numbers[kind] = number;
        }

        private string StoreItem(ShiftItem item, string shiftId)
        {
            item.Id = Guid.NewGuid().ToString();
            _shiftItems.Add(item.Id, item);
            _itemShifts.Add(item.Id, shiftId);
            return item.Id;
        }

        private string Store(MoneyLevel level)
        {
            if (level.PointOfSaleId == null && level.UserId == null)
                throw Business("MoneyLevelOwner", "A money level belongs to a point of sale or a user");
            if (level.PointOfSaleId != null)
                Known("PointOfSale", level.PointOfSaleId);
            if (level.UserId != null)
                Known("User", level.UserId);
            level.Id = Guid.NewGuid().ToString();
            _moneyLevels.Add(level.Id, level);
            return level.Id;
        }

        private XElement Known(string kind, string id)
        {
            XElement element = _data.Root.Elements(kind).FirstOrDefault(e => String.Equals((string)e.Attribute("id"), id, StringComparison.OrdinalIgnoreCase));
            if (element == null)
                throw Business("Unknown" + kind, "Unknown " + kind + " " + id);
            return element;
        }

        /// <summary>Every call must come from a user the back office knows.</summary>
        private void Authenticate(AuthenticationHeader typedHeader = null)
        {
            AuthenticationHeader header = BackOfficeHost.Header<AuthenticationHeader>("AuthenticationHeader", HeaderNamespace) ?? typedHeader;
            if (header == null || !_data.Root.Elements("User").Any(u => (string)u.Attribute("name") == BackOfficeHost.UserNameOf(header.UserName)))
                throw Business("401", "Unknown user " + header?.UserName);
        }

        /// <summary>An identification compared by its serialized form: the same type with the same numbers.</summary>
        private static string Key(Identification identification)
        {
            var writer = new System.IO.StringWriter();
            new System.Xml.Serialization.XmlSerializer(identification.GetType()).Serialize(writer, identification);
            return writer.ToString();
        }

        private static bool Same(string a, string b)
        {
            return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private bool Matches(Shift shift, ShiftSearchCriteria criteria)
        {
            criteria = criteria ?? new ShiftSearchCriteria();
            return (criteria.ShiftNumber == null || shift.ShiftNumber == criteria.ShiftNumber)
                && (!criteria.ShiftStatusSpecified || shift.Status == criteria.ShiftStatus)
                && (criteria.UserId == null || Same(shift.UserId, criteria.UserId))
                && (criteria.PointOfSaleId == null || Same(shift.PointOfSaleId, criteria.PointOfSaleId))
                && (criteria.ShiftItemId == null || (_itemShifts.ContainsKey(criteria.ShiftItemId) && _itemShifts[criteria.ShiftItemId] == shift.Id))
                && (criteria.TransactionNumber == null || _shiftItems.Values.Any(i => i.TransactionNumber == criteria.TransactionNumber && _itemShifts[i.Id] == shift.Id))
                && (!criteria.FromOpenDateTimeSpecified || shift.OpenDateTime >= criteria.FromOpenDateTime)
                && (!criteria.ToOpenDateTimeSpecified || shift.OpenDateTime <= criteria.ToOpenDateTime)
                && (!criteria.FromCloseDateTimeSpecified || (shift.CloseDateTimeSpecified && shift.CloseDateTime >= criteria.FromCloseDateTime))
                && (!criteria.ToCloseDateTimeSpecified || (shift.CloseDateTimeSpecified && shift.CloseDateTime <= criteria.ToCloseDateTime))
                && (!criteria.FromAccountDateSpecified || (shift.AccountingDateSpecified && shift.AccountingDate >= criteria.FromAccountDate))
                && (!criteria.ToAccountDateSpecified || (shift.AccountingDateSpecified && shift.AccountingDate <= criteria.ToAccountDate));
        }

        private static ShiftHeader Header(Shift shift)
        {
            return new ShiftHeader
            {
                Id = shift.Id, ShiftNumber = shift.ShiftNumber, UserId = shift.UserId, PointOfSaleId = shift.PointOfSaleId, Status = shift.Status,
                OpenDateTime = shift.OpenDateTime, CloseDateTime = shift.CloseDateTime, CloseDateTimeSpecified = shift.CloseDateTimeSpecified,
                AccountingDate = shift.AccountingDate, AccountingDateSpecified = shift.AccountingDateSpecified,
                ValidatedDateTime = shift.ValidatedDateTime, ValidatedDateTimeSpecified = shift.ValidatedDateTimeSpecified
            };
        }

        /// <summary>The booked items of a kind in the order they were booked, filtered by the shift item criteria.</summary>
        private IEnumerable<T> ItemsMatching<T>(ShiftItemSearchCriteria criteria) where T : ShiftItem
        {
            return _shiftItems.Values.OfType<T>()
                .Where(i => criteria.ShiftId == null || Same(_itemShifts[i.Id], criteria.ShiftId))
                .Where(i => criteria.ShiftNumber == null || _shifts[_itemShifts[i.Id]].ShiftNumber == criteria.ShiftNumber)
                .Where(i => criteria.UserId == null || Same(i.UserId, criteria.UserId))
                .Where(i => criteria.ShiftUserId == null || Same(_shifts[_itemShifts[i.Id]].UserId, criteria.ShiftUserId))
                .Where(i => criteria.PointOfSaleId == null || Same(i.PointOfSaleId, criteria.PointOfSaleId))
                .Where(i => !criteria.FromDateTimeSpecified || i.TransactionDateTime >= criteria.FromDateTime)
                .Where(i => !criteria.ToDateTimeSpecified || i.TransactionDateTime <= criteria.ToDateTime)
                .OrderBy(i => i.TransactionDateTime);
        }

        private static IEnumerable<string> OfKind(ShiftTransactionSearchCriteria criteria, ItemsChoiceType kind)
        {
            return criteria.Items == null ? Enumerable.Empty<string>() : criteria.Items.Where((item, i) => criteria.ItemsElementName[i] == kind);
        }

        private ExtendedShiftTransaction Extended(ShiftTransaction transaction)
        {
            Shift shift = _shifts[_itemShifts[transaction.Id]];
            return new ExtendedShiftTransaction
            {
                Id = transaction.Id, TransactionDateTime = transaction.TransactionDateTime, TransactionNumber = transaction.TransactionNumber,
                OfflineTransaction = transaction.OfflineTransaction, PointOfSaleId = transaction.PointOfSaleId, UserId = transaction.UserId,
                SortOrder = transaction.SortOrder, LastReceiptId = LastReceiptId(transaction.Id), SalesChannelId = transaction.SalesChannelId,
                Payment = transaction.Payment, OrderId = transaction.OrderId, OrderTotalPrice = transaction.OrderTotalPrice,
                Cancelations = transaction.Cancelations, FiscalTransactionId = transaction.FiscalTransactionId,
                ShiftId = shift.Id, ShiftNumber = shift.ShiftNumber
            };
        }

        private string LastReceiptId(string shiftItemId)
        {
            return _receipts.Values.Where(r => r.ShiftItemId == shiftItemId).Select(r => r.Id).LastOrDefault();
        }

        /// <summary>A block of the found entries after the paging request, and where it stands in the whole result.</summary>
        private static T[] Page<T>(IEnumerable<T> found, PagingRequest pagingRequest, out PagingResponse paging)
        {
            List<T> all = found.ToList();
            if (pagingRequest != null && pagingRequest.AscendingSpecified && !pagingRequest.Ascending)
                all.Reverse();
            int first = pagingRequest != null && !String.IsNullOrEmpty(pagingRequest.FirstRow) ? Int32.Parse(pagingRequest.FirstRow) : 0;
            int size = pagingRequest != null && !String.IsNullOrEmpty(pagingRequest.BlockSize) ? Int32.Parse(pagingRequest.BlockSize) : all.Count;
            paging = new PagingResponse { TotalNumberOfEntries = all.Count.ToString(), BlockSize = size.ToString(), FirstRow = first.ToString() };
            return all.Skip(first).Take(size).ToArray();
        }

        private IEnumerable<MoneyLevel> MoneyLevelsOf(string shiftId, string pointOfSaleId, string userId, MoneyLevelSourceEnum? source)
        {
            return _moneyLevels.Values
                .Where(l => shiftId == null || Same(l.ShiftId, shiftId))
                .Where(l => pointOfSaleId == null || Same(l.PointOfSaleId, pointOfSaleId))
                .Where(l => userId == null || Same(l.UserId, userId))
                .Where(l => source == null || l.Source == source.Value)
                .OrderBy(l => l.DateTime);
        }

        /// <summary>
        /// The credit notes issued in booked payments, each with what is still open after the payments that
        /// redeemed it.
        /// </summary>
        private IEnumerable<CreditNote> CreditNotes()
        {
            List<Tuple<ShiftTransaction, CreditNotePaymentItem>> items = _shiftItems.Values.OfType<ShiftTransaction>().Where(t => t.Payment != null)
                .SelectMany(t => (t.Payment.PaymentItems ?? new PaymentItem[0]).OfType<CreditNotePaymentItem>().Select(i => Tuple.Create(t, i))).ToList();
            foreach (Tuple<ShiftTransaction, CreditNotePaymentItem> issued in items.Where(i => i.Item2.CreditNoteType == CreditNoteTypeEnum.CreditIssued))
            {
                decimal amount = Math.Abs(issued.Item2.Amount.Amount);
                decimal redeemed = items.Where(i => i.Item2.CreditNoteType == CreditNoteTypeEnum.CreditRedeemed && i.Item2.RedeemedCreditNoteId == issued.Item2.Id)
                    .Sum(i => Math.Abs(i.Item2.Amount.Amount));
                yield return new CreditNote
                {
                    Id = issued.Item2.Id, TicketId = issued.Item2.TicketId, PaymentId = issued.Item1.Payment.Id, PointOfSaleId = issued.Item1.PointOfSaleId,
                    IssuedDateTime = issued.Item1.Payment.PaymentDateTime,
                    IssuedAmount = new Money { Amount = amount, CurrencyCode = issued.Item2.Amount.CurrencyCode },
                    OpenAmount = new Money { Amount = amount - redeemed, CurrencyCode = issued.Item2.Amount.CurrencyCode }
                };
            }
        }

        private static FaultException<BusinessExceptionInfo> Business(string number, string message)
        {
            return new FaultException<BusinessExceptionInfo>(new BusinessExceptionInfo { errorNumber = number, errorMessage = message }, new FaultReason(message));
        }

        private static Exception NotOffered()
        {
            return new FaultException<TechnicalExceptionInfo>(new TechnicalExceptionInfo(), new FaultReason("The back-office stand-in does not offer this operation"));
        }
    }

    public partial class PaymentShiftService
    {
        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request)
        {
            return Task.FromResult(GetVersion(request));
        }

        public GetPaymentResponse1 GetPayment(GetPaymentRequest1 request)
        {
            Authenticate();
            GetPaymentRequest get = request.GetPaymentRequest;
            ShiftTransaction transaction = _shiftItems.Values.OfType<ShiftTransaction>().FirstOrDefault(t => t.Payment != null
                && (get.PaymentId != null ? t.Payment.Id == get.PaymentId : t.TransactionNumber == get.TransactionNumber));
            if (transaction == null)
                throw Business("UnknownPayment", "No payment " + (get.PaymentId ?? get.TransactionNumber));
            return new GetPaymentResponse1(new GetPaymentResponse { Payment = transaction.Payment });
        }

        public Task<GetPaymentResponse1> GetPaymentAsync(GetPaymentRequest1 request)
        {
            return Task.FromResult(GetPayment(request));
        }

        public GetPaymentsPagingResponse1 GetPaymentsPaging(GetPaymentsPagingRequest1 request)
        {
            Authenticate();
            GetPaymentsPagingRequest get = request.GetPaymentsPagingRequest;
            PaymentSearchCriteria criteria = get.PaymentSearchCriteria ?? new PaymentSearchCriteria();
            IEnumerable<ShiftTransaction> found = _shiftItems.Values.OfType<ShiftTransaction>().Where(t => t.Payment != null)
                .Where(t => criteria.TransactionNumber == null || t.TransactionNumber == criteria.TransactionNumber)
                .Where(t => criteria.OrderId == null || Same(t.OrderId, criteria.OrderId))
                .Where(t => criteria.ContactId == null || Same(t.Payment.ContactId, criteria.ContactId))
                .Where(t => criteria.UserId == null || Same(t.UserId, criteria.UserId))
                .Where(t => criteria.PointOfSaleId == null || Same(t.PointOfSaleId, criteria.PointOfSaleId))
                .Where(t => criteria.ShiftNumber == null || _shifts[_itemShifts[t.Id]].ShiftNumber == criteria.ShiftNumber)
                .Where(t => !criteria.FromDateTimeSpecified || t.Payment.PaymentDateTime >= criteria.FromDateTime)
                .Where(t => !criteria.ToDateTimeSpecified || t.Payment.PaymentDateTime <= criteria.ToDateTime)
                .OrderBy(t => t.Payment.PaymentDateTime);
            PagingResponse paging;
            ShiftTransaction[] block = Page(found, get.PagingRequest, out paging);
            return new GetPaymentsPagingResponse1(new GetPaymentsPagingResponse { Payments = block.Select(t => t.Payment).ToArray(), PagingResponse = paging });
        }

        public Task<GetPaymentsPagingResponse1> GetPaymentsPagingAsync(GetPaymentsPagingRequest1 request)
        {
            return Task.FromResult(GetPaymentsPaging(request));
        }

        public GetPaymentItemResponse1 GetPaymentItem(GetPaymentItemRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPaymentItemResponse1> GetPaymentItemAsync(GetPaymentItemRequest1 request)
        {
            return Task.FromResult(GetPaymentItem(request));
        }

        public GetPaymentItemsPagingResponse1 GetPaymentItemsPaging(GetPaymentItemsPagingRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPaymentItemsPagingResponse1> GetPaymentItemsPagingAsync(GetPaymentItemsPagingRequest1 request)
        {
            return Task.FromResult(GetPaymentItemsPaging(request));
        }

        public Task<CreateUserShiftResponse1> CreateUserShiftAsync(CreateUserShiftRequest1 request)
        {
            return Task.FromResult(CreateUserShift(request));
        }

        public Task<CreatePointOfSaleShiftResponse1> CreatePointOfSaleShiftAsync(CreatePointOfSaleShiftRequest1 request)
        {
            return Task.FromResult(CreatePointOfSaleShift(request));
        }

        public Task<CloseShiftResponse1> CloseShiftAsync(CloseShiftRequest1 request)
        {
            return Task.FromResult(CloseShift(request));
        }

        public Task<PauseShiftResponse1> PauseShiftAsync(PauseShiftRequest1 request)
        {
            return Task.FromResult(PauseShift(request));
        }

        public Task<ContinueShiftResponse1> ContinueShiftAsync(ContinueShiftRequest1 request)
        {
            return Task.FromResult(ContinueShift(request));
        }

        public Task<ValidateShiftResponse1> ValidateShiftAsync(ValidateShiftRequest1 request)
        {
            return Task.FromResult(ValidateShift(request));
        }

        public Task<GetShiftStatusResponse1> GetShiftStatusAsync(GetShiftStatusRequest1 request)
        {
            return Task.FromResult(GetShiftStatus(request));
        }

        public Task<SaveReceiptResponse1> SaveReceiptAsync(SaveReceiptRequest1 request)
        {
            return Task.FromResult(SaveReceipt(request));
        }

        public Task<SaveDuplicateReceiptResponse1> SaveDuplicateReceiptAsync(SaveDuplicateReceiptRequest1 request)
        {
            return Task.FromResult(SaveDuplicateReceipt(request));
        }

        public Task<GetReceiptResponse1> GetReceiptAsync(GetReceiptRequest1 request)
        {
            return Task.FromResult(GetReceipt(request));
        }

        public GetReceiptsResponse GetReceipts(GetReceiptsRequest1 request)
        {
            Authenticate();
            ReceiptSearchCriteria criteria = request.GetReceiptsRequest.ReceiptSearchCriteria ?? new ReceiptSearchCriteria();
            return new GetReceiptsResponse(_receipts.Values
                .Where(r => criteria.receiptIds == null || criteria.receiptIds.Any(id => Same(id, r.Id)))
                .Where(r => criteria.shiftItemIds == null || criteria.shiftItemIds.Any(id => Same(id, r.ShiftItemId)))
                .Where(r => criteria.transactionNumbers == null || criteria.transactionNumbers.Contains(_shiftItems[r.ShiftItemId].TransactionNumber))
                .ToArray());
        }

        public Task<GetReceiptsResponse> GetReceiptsAsync(GetReceiptsRequest1 request)
        {
            return Task.FromResult(GetReceipts(request));
        }

        public Task<SaveShiftTransactionResponse1> SaveShiftTransactionAsync(SaveShiftTransactionRequest1 request)
        {
            return Task.FromResult(SaveShiftTransaction(request));
        }

        public GetShiftTransactionResponse1 GetShiftTransaction(GetShiftTransactionRequest1 request)
        {
            Authenticate();
            ShiftItem item;
            string id = request.GetShiftTransactionRequest.ShiftTransactionId;
            if (id == null || !_shiftItems.TryGetValue(id, out item) || !(item is ShiftTransaction))
                throw Business("UnknownShiftTransaction", "No shift transaction " + id);
            return new GetShiftTransactionResponse1(new GetShiftTransactionResponse { ShiftTransaction = Extended((ShiftTransaction)item) });
        }

        public Task<GetShiftTransactionResponse1> GetShiftTransactionAsync(GetShiftTransactionRequest1 request)
        {
            return Task.FromResult(GetShiftTransaction(request));
        }

        public GetShiftItemsPagingResponse1 GetShiftItemsPaging(GetShiftItemsPagingRequest1 request)
        {
            Authenticate();
            GetShiftItemsPagingRequest get = request.GetShiftItemsPagingRequest;
            PagingResponse paging;
            ShiftItem[] block = Page(ItemsMatching<ShiftItem>(get.ShiftItemSearchCriteria ?? new ShiftItemSearchCriteria()), get.PagingRequest, out paging);
            return new GetShiftItemsPagingResponse1(new GetShiftItemsPagingResponse
            {
                ShiftItems = block.Select(i => new ExtendedShiftItem
                {
                    Id = i.Id, TransactionDateTime = i.TransactionDateTime, TransactionNumber = i.TransactionNumber, OfflineTransaction = i.OfflineTransaction,
                    PointOfSaleId = i.PointOfSaleId, UserId = i.UserId, SortOrder = i.SortOrder, LastReceiptId = LastReceiptId(i.Id),
                    ShiftId = _itemShifts[i.Id], ShiftNumber = _shifts[_itemShifts[i.Id]].ShiftNumber
                }).ToArray(),
                PagingResponse = paging
            });
        }

        public Task<GetShiftItemsPagingResponse1> GetShiftItemsPagingAsync(GetShiftItemsPagingRequest1 request)
        {
            return Task.FromResult(GetShiftItemsPaging(request));
        }

        public GetShiftResponse1 GetShift(GetShiftRequest1 request)
        {
            Authenticate();
            Shift shift = ShiftIn(request.GetShiftRequest.ShiftId, ShiftStatusEnum.Open, ShiftStatusEnum.Paused, ShiftStatusEnum.Closed, ShiftStatusEnum.Validated);
            return new GetShiftResponse1(new GetShiftResponse { Shift = shift });
        }

        public Task<GetShiftResponse1> GetShiftAsync(GetShiftRequest1 request)
        {
            return Task.FromResult(GetShift(request));
        }

        public GetShiftsResponse GetShifts(GetShiftsRequest1 request)
        {
            Authenticate();
            return new GetShiftsResponse(_shifts.Values.Where(s => Matches(s, request.GetShiftsRequest.ShiftSearchCriteria)).OrderBy(s => s.OpenDateTime).ToArray());
        }

        public Task<GetShiftsResponse> GetShiftsAsync(GetShiftsRequest1 request)
        {
            return Task.FromResult(GetShifts(request));
        }

        public GetShiftHeaderResponse1 GetShiftHeader(GetShiftHeaderRequest1 request)
        {
            Authenticate();
            Shift shift = ShiftIn(request.GetShiftHeaderRequest.ShiftId, ShiftStatusEnum.Open, ShiftStatusEnum.Paused, ShiftStatusEnum.Closed, ShiftStatusEnum.Validated);
            var header = new ShiftHeader
            {
                Id = shift.Id, ShiftNumber = shift.ShiftNumber, UserId = shift.UserId, PointOfSaleId = shift.PointOfSaleId, Status = shift.Status,
                OpenDateTime = shift.OpenDateTime, CloseDateTime = shift.CloseDateTime, CloseDateTimeSpecified = shift.CloseDateTimeSpecified,
                AccountingDate = shift.AccountingDate, AccountingDateSpecified = shift.AccountingDateSpecified,
                ValidatedDateTime = shift.ValidatedDateTime, ValidatedDateTimeSpecified = shift.ValidatedDateTimeSpecified
            };
            return new GetShiftHeaderResponse1(new GetShiftHeaderResponse { ShiftHeader = header });
        }

        public Task<GetShiftHeaderResponse1> GetShiftHeaderAsync(GetShiftHeaderRequest1 request)
        {
            return Task.FromResult(GetShiftHeader(request));
        }

        public GetShiftHeadersResponse GetShiftHeaders(GetShiftHeadersRequest1 request)
        {
            Authenticate();
            return new GetShiftHeadersResponse(_shifts.Values.Where(s => Matches(s, request.GetShiftHeadersRequest.ShiftSearchCriteria)).OrderBy(s => s.OpenDateTime).Select(Header).ToArray());
        }

        public Task<GetShiftHeadersResponse> GetShiftHeadersAsync(GetShiftHeadersRequest1 request)
        {
            return Task.FromResult(GetShiftHeaders(request));
        }

        public GetShiftTransactionsPagingResponse1 GetShiftTransactionsPaging(GetShiftTransactionsPagingRequest1 request)
        {
            Authenticate();
            GetShiftTransactionsPagingRequest get = request.GetShiftTransactionsPagingRequest;
            ShiftTransactionSearchCriteria criteria = get.ShiftTransactionSearchCriteria ?? new ShiftTransactionSearchCriteria();
            IEnumerable<ShiftTransaction> found = ItemsMatching<ShiftTransaction>(criteria)
                .Where(t => criteria.TransactionNumber == null || t.TransactionNumber == criteria.TransactionNumber)
                .Where(t => criteria.SalesChannelId == null || Same(t.SalesChannelId, criteria.SalesChannelId))
                .Where(t => !OfKind(criteria, ItemsChoiceType.OrderIds).Any() || OfKind(criteria, ItemsChoiceType.OrderIds).Any(o => Same(o, t.OrderId)));
            PagingResponse paging;
            ShiftTransaction[] block = Page(found, get.PagingRequest, out paging);
            return new GetShiftTransactionsPagingResponse1(new GetShiftTransactionsPagingResponse { ShiftTransactions = block.Select(Extended).ToArray(), PagingResponse = paging });
        }

        public Task<GetShiftTransactionsPagingResponse1> GetShiftTransactionsPagingAsync(GetShiftTransactionsPagingRequest1 request)
        {
            return Task.FromResult(GetShiftTransactionsPaging(request));
        }

        public GetDenominationsResponse GetDenominations(GetDenominationsRequest1 request)
        {
            Authenticate();
            string currencyCode = request.GetDenominationsRequest.CurrencyCode;
            XElement currency = _currencies.Root.Elements("Currency").FirstOrDefault(c => (string)c.Attribute("code") == currencyCode);
            if (currency == null)
                throw Business("UnknownCurrency", "Unknown currency " + currencyCode);
            return new GetDenominationsResponse(currency.Elements("Denomination").Select(d =>
            {
                // A code reads type-currency-value: "B-EUR-50" is the 50 EUR banknote, "C-EUR-2" the 2 EUR coin.
                string[] parts = ((string)d.Attribute("code")).Split('-');
                var denomination = new Denomination
                {
                    CurrencyCode = (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), parts[1]),
                    NominalValue = Decimal.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture),
                    Type = parts[0] == "B" ? DenominationTypeEnum.Banknote : parts[0] == "C" ? DenominationTypeEnum.Coin : DenominationTypeEnum.Token
                };
                if (d.Attribute("pictureModified") != null)
                {
                    denomination.LastModified = (DateTime)d.Attribute("pictureModified");
                    denomination.LastModifiedSpecified = true;
                }
                return denomination;
            }).ToArray());
        }

        public Task<GetDenominationsResponse> GetDenominationsAsync(GetDenominationsRequest1 request)
        {
            return Task.FromResult(GetDenominations(request));
        }

        public Task<SaveMoneyLevelResponse1> SaveMoneyLevelAsync(SaveMoneyLevelRequest1 request)
        {
            return Task.FromResult(SaveMoneyLevel(request));
        }

        public GetMoneyLevelResponse1 GetMoneyLevel(GetMoneyLevelRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetMoneyLevelResponse1> GetMoneyLevelAsync(GetMoneyLevelRequest1 request)
        {
            return Task.FromResult(GetMoneyLevel(request));
        }

        public GetMoneyLevelsPagingResponse1 GetMoneyLevelsPaging(GetMoneyLevelsPagingRequest1 request)
        {
            Authenticate();
            GetMoneyLevelsPagingRequest get = request.GetMoneyLevelsPagingRequest;
            MoneyLevelSearchCriteria criteria = get.MoneyLevelSearchCriteria ?? new MoneyLevelSearchCriteria();
            IEnumerable<MoneyLevel> found = MoneyLevelsOf(criteria.ShiftId, criteria.PointOfSaleId, criteria.UserId, criteria.SourceSpecified ? criteria.Source : (MoneyLevelSourceEnum?)null)
                .Where(l => !criteria.FromDateTimeSpecified || l.DateTime >= criteria.FromDateTime)
                .Where(l => !criteria.ToDateTimeSpecified || l.DateTime <= criteria.ToDateTime);
            PagingResponse paging;
            MoneyLevel[] block = Page(found, get.PagingRequest, out paging);
            return new GetMoneyLevelsPagingResponse1(new GetMoneyLevelsPagingResponse { MoneyLevels = block, PagingResponse = paging });
        }

        public Task<GetMoneyLevelsPagingResponse1> GetMoneyLevelsPagingAsync(GetMoneyLevelsPagingRequest1 request)
        {
            return Task.FromResult(GetMoneyLevelsPaging(request));
        }

        public GetLastMoneyLevelResponse1 GetLastMoneyLevel(GetLastMoneyLevelRequest1 request)
        {
            Authenticate();
            LastMoneyLevelSearchCriteria criteria = request.GetLastMoneyLevelRequest.LastMoneyLevelSearchCriteria ?? new LastMoneyLevelSearchCriteria();
            MoneyLevel last = MoneyLevelsOf(criteria.ShiftId, criteria.PointOfSaleId, criteria.UserId, criteria.SourceSpecified ? criteria.Source : (MoneyLevelSourceEnum?)null).LastOrDefault();
            return new GetLastMoneyLevelResponse1(new GetLastMoneyLevelResponse { MoneyLevel = last });
        }

        public Task<GetLastMoneyLevelResponse1> GetLastMoneyLevelAsync(GetLastMoneyLevelRequest1 request)
        {
            return Task.FromResult(GetLastMoneyLevel(request));
        }

        public Task<SaveMoneyMovementResponse1> SaveMoneyMovementAsync(SaveMoneyMovementRequest1 request)
        {
            return Task.FromResult(SaveMoneyMovement(request));
        }

        public GetMoneyMovementResponse1 GetMoneyMovement(GetMoneyMovementRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetMoneyMovementResponse1> GetMoneyMovementAsync(GetMoneyMovementRequest1 request)
        {
            return Task.FromResult(GetMoneyMovement(request));
        }

        public GetMoneyMovementsPagingResponse1 GetMoneyMovementsPaging(GetMoneyMovementsPagingRequest1 request)
        {
            Authenticate();
            GetMoneyMovementsPagingRequest get = request.GetMoneyMovementsPagingRequest;
            MoneyMovementSearchCriteria criteria = get.MoneyMovementSearchCriteria ?? new MoneyMovementSearchCriteria();
            IEnumerable<MoneyMovement> found = ItemsMatching<MoneyMovement>(criteria)
                .Where(m => !criteria.MoneyMovementTypeSpecified || m.MoneyMovementType == criteria.MoneyMovementType);
            PagingResponse paging;
            MoneyMovement[] block = Page(found, get.PagingRequest, out paging);
            foreach (MoneyMovement movement in block)
                movement.LastReceiptId = LastReceiptId(movement.Id);
            return new GetMoneyMovementsPagingResponse1(new GetMoneyMovementsPagingResponse { MoneyMovements = block, PagingResponse = paging });
        }

        public Task<GetMoneyMovementsPagingResponse1> GetMoneyMovementsPagingAsync(GetMoneyMovementsPagingRequest1 request)
        {
            return Task.FromResult(GetMoneyMovementsPaging(request));
        }

        public Task<SaveMoneyLevelAndMovementResponse1> SaveMoneyLevelAndMovementAsync(SaveMoneyLevelAndMovementRequest1 request)
        {
            return Task.FromResult(SaveMoneyLevelAndMovement(request));
        }

        public GetCreditNotesResponse GetCreditNotes(GetCreditNotesRequest1 request)
        {
            Authenticate();
            CreditNoteSearchCriteria criteria = request.GetCreditNotesRequest.CreditNoteSearchCriteria ?? new CreditNoteSearchCriteria();
            return new GetCreditNotesResponse(CreditNotes()
                .Where(c => criteria.TicketId == null || c.TicketId == criteria.TicketId)
                .Where(c => criteria.PointOfSaleId == null || Same(c.PointOfSaleId, criteria.PointOfSaleId))
                .Where(c => !criteria.OnlyWithOpenAmountSpecified || !criteria.OnlyWithOpenAmount || c.OpenAmount.Amount > 0m)
                .Where(c => !criteria.FromDateTimeSpecified || c.IssuedDateTime >= criteria.FromDateTime)
                .Where(c => !criteria.ToDateTimeSpecified || c.IssuedDateTime <= criteria.ToDateTime)
                .ToArray());
        }

        public Task<GetCreditNotesResponse> GetCreditNotesAsync(GetCreditNotesRequest1 request)
        {
            return Task.FromResult(GetCreditNotes(request));
        }

        public GetCreditNotesPagingResponse1 GetCreditNotesPaging(GetCreditNotesPagingRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetCreditNotesPagingResponse1> GetCreditNotesPagingAsync(GetCreditNotesPagingRequest1 request)
        {
            return Task.FromResult(GetCreditNotesPaging(request));
        }

        public GetLastOfflineTransactionNumberResponse1 GetLastOfflineTransactionNumber(GetLastOfflineTransactionNumberRequest1 request)
        {
            Authenticate();
            string pointOfSaleId = request.GetLastOfflineTransactionNumberRequest.PointOfSaleId;
            Known("PointOfSale", pointOfSaleId);
            string[] numbers;
            _lastOfflineNumbers.TryGetValue(pointOfSaleId.ToLowerInvariant(), out numbers);
            numbers = numbers ?? new string[3];
            return new GetLastOfflineTransactionNumberResponse1(new GetLastOfflineTransactionNumberResponse
            {
                ShiftTransactionNumber = numbers[0],
                MoneyMovementTransactionNumber = numbers[1],
                IdentificationReplacementTransactionNumber = numbers[2]
            });
        }

        public Task<GetLastOfflineTransactionNumberResponse1> GetLastOfflineTransactionNumberAsync(GetLastOfflineTransactionNumberRequest1 request)
        {
            return Task.FromResult(GetLastOfflineTransactionNumber(request));
        }

        public GetIdentificationReplacementResponse1 GetIdentificationReplacement(GetIdentificationReplacementRequest1 request)
        {
            Authenticate();
            ShiftItem item;
            string id = request.GetIdentificationReplacementRequest.IdentificationReplacementId;
            if (id == null || !_shiftItems.TryGetValue(id, out item) || !(item is IdentificationReplacement))
                throw Business("UnknownIdentificationReplacement", "No identification replacement " + id);
            item.LastReceiptId = LastReceiptId(item.Id);
            return new GetIdentificationReplacementResponse1(new GetIdentificationReplacementResponse { IdentificationReplacement = (IdentificationReplacement)item });
        }

        public Task<GetIdentificationReplacementResponse1> GetIdentificationReplacementAsync(GetIdentificationReplacementRequest1 request)
        {
            return Task.FromResult(GetIdentificationReplacement(request));
        }

        public Task<SaveIdentificationReplacementResponse1> SaveIdentificationReplacementAsync(SaveIdentificationReplacementRequest1 request)
        {
            return Task.FromResult(SaveIdentificationReplacement(request));
        }

        public GetIdentificationReplacementsResponse GetIdentificationReplacements(GetIdentificationReplacementsRequest1 request)
        {
            Authenticate();
            IdentificationReplacementSearchCriteria criteria = request.GetIdentificationReplacementsRequest.IdentificationReplacementSearchCriteria ?? new IdentificationReplacementSearchCriteria();
            string identification = criteria.Identification != null ? Key(criteria.Identification) : null;
            IdentificationReplacement[] found = ItemsMatching<IdentificationReplacement>(criteria)
                .Where(r => criteria.TransactionNumber == null || r.TransactionNumber == criteria.TransactionNumber)
                .Where(r => !criteria.IdentificationReplacementTypeSpecified || r.IdentificationReplacementType == criteria.IdentificationReplacementType)
                .Where(r => identification == null || Key(r.OldIdentification) == identification || Key(r.NewIdentification) == identification)
                .Where(r => criteria.PermissionSerialNumber == null || (r.PermissionReplacements ?? new PermissionReplacement[0])
                    .Any(p => p.OldPermissionSerialNumber == criteria.PermissionSerialNumber || p.NewPermissionSerialNumber == criteria.PermissionSerialNumber))
                .ToArray();
            foreach (IdentificationReplacement replacement in found)
                replacement.LastReceiptId = LastReceiptId(replacement.Id);
            return new GetIdentificationReplacementsResponse(found);
        }

        public Task<GetIdentificationReplacementsResponse> GetIdentificationReplacementsAsync(GetIdentificationReplacementsRequest1 request)
        {
            return Task.FromResult(GetIdentificationReplacements(request));
        }

        public ChangeAccountingDateResponse1 ChangeAccountingDate(ChangeAccountingDateRequest1 request)
        {
            Authenticate();
            ChangeAccountingDateRequest change = request.ChangeAccountingDateRequest;
            Shift shift = ShiftIn(change.ShiftId, ShiftStatusEnum.Open, ShiftStatusEnum.Paused);
            shift.AccountingDate = change.AccountingDate.Date;
            shift.AccountingDateSpecified = true;
            return new ChangeAccountingDateResponse1(new ChangeAccountingDateResponse());
        }

        public Task<ChangeAccountingDateResponse1> ChangeAccountingDateAsync(ChangeAccountingDateRequest1 request)
        {
            return Task.FromResult(ChangeAccountingDate(request));
        }

        public CreateDayClosureResponse1 CreateDayClosure(CreateDayClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CreateDayClosureResponse1> CreateDayClosureAsync(CreateDayClosureRequest1 request)
        {
            return Task.FromResult(CreateDayClosure(request));
        }

        public GetDayClosureResponse1 GetDayClosure(GetDayClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetDayClosureResponse1> GetDayClosureAsync(GetDayClosureRequest1 request)
        {
            return Task.FromResult(GetDayClosure(request));
        }

        public SearchDayClosureResponse SearchDayClosure(SearchDayClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<SearchDayClosureResponse> SearchDayClosureAsync(SearchDayClosureRequest1 request)
        {
            return Task.FromResult(SearchDayClosure(request));
        }

        public GetMonthClosureResponse1 GetMonthClosure(GetMonthClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetMonthClosureResponse1> GetMonthClosureAsync(GetMonthClosureRequest1 request)
        {
            return Task.FromResult(GetMonthClosure(request));
        }

        public SearchMonthClosureResponse SearchMonthClosure(SearchMonthClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<SearchMonthClosureResponse> SearchMonthClosureAsync(SearchMonthClosureRequest1 request)
        {
            return Task.FromResult(SearchMonthClosure(request));
        }

        public GetYearClosureResponse1 GetYearClosure(GetYearClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetYearClosureResponse1> GetYearClosureAsync(GetYearClosureRequest1 request)
        {
            return Task.FromResult(GetYearClosure(request));
        }

        public SearchYearClosureResponse SearchYearClosure(SearchYearClosureRequest1 request)
        {
            throw NotOffered();
        }

        public Task<SearchYearClosureResponse> SearchYearClosureAsync(SearchYearClosureRequest1 request)
        {
            return Task.FromResult(SearchYearClosure(request));
        }

        public GetNextPossibleClosureRangeResponse1 GetNextPossibleClosureRange(GetNextPossibleClosureRangeRequest1 request)
        {
            Authenticate();
            string pointOfSaleId = request.GetNextPossibleClosureRangeRequest.PointOfSaleId;
            Known("PointOfSale", pointOfSaleId);
            // The next closure falls between the day after the last closed accounting date (or the day the
            // open shift began) and today.
            List<Shift> shifts = _shifts.Values.Where(s => Same(s.PointOfSaleId, pointOfSaleId)).ToList();
            DateTime today = DateTime.Today;
            DateTime from = today;
            Shift open = shifts.FirstOrDefault(s => s.Status == ShiftStatusEnum.Open || s.Status == ShiftStatusEnum.Paused);
            if (open != null && open.OpenDateTime.Date < from)
                from = open.OpenDateTime.Date;
            DateTime[] closed = shifts.Where(s => s.AccountingDateSpecified && (s.Status == ShiftStatusEnum.Closed || s.Status == ShiftStatusEnum.Validated)).Select(s => s.AccountingDate.Date).ToArray();
            if (closed.Length > 0 && closed.Max().AddDays(1) > from)
                from = closed.Max().AddDays(1);
            return new GetNextPossibleClosureRangeResponse1(new GetNextPossibleClosureRangeResponse { FromDate = from, ToDate = from > today ? from : today });
        }

        public Task<GetNextPossibleClosureRangeResponse1> GetNextPossibleClosureRangeAsync(GetNextPossibleClosureRangeRequest1 request)
        {
            return Task.FromResult(GetNextPossibleClosureRange(request));
        }

        public FixMissingPaymentItemsForSaleschannelResponse FixMissingPaymentItemsForSaleschannel(FixMissingPaymentItemsForSaleschannelRequest1 request)
        {
            throw NotOffered();
        }

        public Task<FixMissingPaymentItemsForSaleschannelResponse> FixMissingPaymentItemsForSaleschannelAsync(FixMissingPaymentItemsForSaleschannelRequest1 request)
        {
            return Task.FromResult(FixMissingPaymentItemsForSaleschannel(request));
        }

        public GetBeginShiftTransactionResponse GetBeginShiftTransaction(GetBeginShiftTransactionRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetBeginShiftTransactionResponse> GetBeginShiftTransactionAsync(GetBeginShiftTransactionRequest1 request)
        {
            return Task.FromResult(GetBeginShiftTransaction(request));
        }

        public Task<BeginShiftTransactionResponse1> BeginShiftTransactionAsync(BeginShiftTransactionRequest1 request)
        {
            return Task.FromResult(BeginShiftTransaction(request));
        }

        public Task<CommitShiftTransactionResponse1> CommitShiftTransactionAsync(CommitShiftTransactionRequest1 request)
        {
            return Task.FromResult(CommitShiftTransaction(request));
        }
    }
}
