/*
 * Builds shift transactions and payment items locally and books a transaction, falling back to an
 * offline queue with a freshly made id when the service cannot be reached. Every other member
 * reads from or writes to the payment shift service through
 * PerformServiceCallWithOnlineHandlingOnly, with UpdateCorrelationIdForServiceAuthentication
 * passed to each call. Searches with time bounds go through WithServerTimes, which rewrites the
 * caller's criteria to corrected times just for the call and restores them afterwards. Reads that
 * return payments first load every payment type and bank card issuer into Id-keyed dictionaries
 * for the service to use. Members that rely on _currentPointOfSaleSalesConfig throw until it is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Shift transactions and payment items put together on the client, a transaction booked with its
    /// temporary ids resolved, and what the payment shift service reads back: a shift, its header and status, a receipt, a
    /// payment, the last numbers given offline; a shift's accounting date changed. The searches (shifts, shift
    /// items and transactions, payments, money levels and movements, receipts, credit notes) take client times
    /// that, with considerServerTimeCorrection, are moved to server time for the call.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Only builds the object and calls no service. The timestamp goes through CorrectTimestamp
        /// according to the flag, and the sales channel comes from the loaded point of sale
        /// configuration, not from a parameter.
        /// </summary>
        public ShiftTransaction CreateShiftTransaction(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId, string transactionNumber,
            Money orderTotalPrice, string sortOrder, bool considerServerTimeCorrection)
        {
            // The check comes first because the constructor call below reads SalesChannelId from
            // this configuration.
            if (_currentPointOfSaleSalesConfig == null)
            {
                throw new InvalidOperationException("SalesServiceManager.CreateShiftTransaction() - the point of sale configuration is not loaded");
            }
            var shiftTransaction = new ShiftTransaction(CorrectTimestamp(transactionTimestamp, considerServerTimeCorrection), pointOfSaleId, userId,
                _currentPointOfSaleSalesConfig.SalesChannelId, orderTotalPrice, null, null, null);
            shiftTransaction.TransactionNumber = transactionNumber;
            shiftTransaction.SortOrder = sortOrder;
            return shiftTransaction;
        }

        /// <summary>
        /// Changes the caller's item in place: it fills in a missing id and sort order, then
        /// appends the item to the payment's list. Nothing here calls the service.
        /// </summary>
        public void AddPaymentItem(Payment payment, PaymentItem paymentItem, bool considerServerTimeCorrection)
        {
            if (payment == null) { throw new ArgumentNullException("payment"); }
            if (paymentItem == null) { throw new ArgumentNullException("paymentItem"); }
            // An item that already has an id keeps it, and no check is made for an id that is
            // already in the list.
            if (paymentItem.Id == Guid.Empty)
            {
                paymentItem.Id = Guid.NewGuid();
            }
            // The default sort order is the item count before the append. Items added one after
            // another without a sort order to an empty payment get 0, 1, 2. An explicit sort order
            // is kept even if another item already has it.
            if (!paymentItem.SortOrder.HasValue)
            {
                paymentItem.SortOrder = (short)payment.PaymentItems.Count;
            }
            payment.PaymentItems.Add(paymentItem);
        }

        /// <summary>
        /// The change (paid less price, negative where the price exceeds what was paid), rounded by the
        /// tenant's payment rounding; without one it stays as it is.
        /// </summary>
        public MoneyRounded CalculateChangeRounded(Money price, Money paid)
        {
            // The settings check and the read of _paymentSettings run under one lock, so they see
            // the same settings.
            lock (_synchronizer)
            {
                VerifyCreatePaymentSettings();
                // The fallback is a rounding of zero with the default rule. Example: price 17.35
                // and paid 20 give 2.65 before rounding; price 20 and paid 17.35 give -2.65.
                var paymentRounding = _paymentSettings.PaymentRounding ?? new Rounding(decimal.Zero, default(RoundingRule));
                return MoneyRounding.Round(paid - price, paymentRounding);
            }
        }

        /// <summary>
        /// When the service is reachable, the transaction is saved under shift.Id with Guid.Empty,
        /// the default language and true as the remaining arguments. Otherwise the lambda below
        /// books it offline and returns the local id instead.
        /// </summary>
        public BookShiftTransactionResultData BookShiftTransactionAndUpdateIds(Shift shift, ShiftTransaction shiftTransaction)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.BookShiftTransactionAndUpdateIds() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveShiftTransaction(_paymentShiftWebService, shiftTransaction, shift.Id, Guid.Empty, _defaultLanguage, true),
                reason =>
                {
                    // Replaces any id the transaction already had. This happens before the mapping
                    // and the offline entry are made, so both carry the same new id, and that id
                    // is also the one returned.
                    shiftTransaction.Id = Guid.NewGuid();
                    // Records the local id so it can be matched to the id the server gives when
                    // the offline data is sent.
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(shiftTransaction.Id));
                    // The queued entry holds the same transaction object. Its shift id and the
                    // true flag match the online call, and the failure reason is stored with it.
                    AddOfflineDataEntry(new BookShiftTransactionOfflineDataEntry(shiftTransaction, shift.Id, true, null), reason);
                    return new BookShiftTransactionResultData(shiftTransaction.Id);
                });
        }

        /// <summary>
        /// This read, like the other reads below, passes no offline fallback, only the online path.
        /// </summary>
        public ShiftStatusEnum GetShiftStatus(Guid shiftId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftStatus() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetShiftStatus(_paymentShiftWebService, shiftId));
        }

        public Shift GetShift(Guid shiftId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShift() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetShift(_paymentShiftWebService, shiftId));
        }

        public ShiftHeader GetShiftHeader(Guid shiftId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftHeader() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetShiftHeader(_paymentShiftWebService, shiftId));
        }

        /// <summary>
        /// Shifts can be bounded by both open and close times. All four bounds are shifted for the
        /// call, and any bound left null stays null.
        /// </summary>
        public List<Shift> GetShifts(ShiftSearchCriteria searchCriteria, bool considerServerTimeCorrection)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // The criteria object itself is changed while the call runs and is restored when it
            // returns or throws.
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromOpenTimestamp, value => searchCriteria.FromOpenTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToOpenTimestamp, value => searchCriteria.ToOpenTimestamp = value),
                new TimeCriterion(() => searchCriteria.FromCloseTimestamp, value => searchCriteria.FromCloseTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToCloseTimestamp, value => searchCriteria.ToCloseTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShifts() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetShifts(_paymentShiftWebService, searchCriteria)));
        }

        public List<ShiftHeader> GetShiftHeaders(ShiftSearchCriteria searchCriteria, bool considerServerTimeCorrection)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromOpenTimestamp, value => searchCriteria.FromOpenTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToOpenTimestamp, value => searchCriteria.ToOpenTimestamp = value),
                new TimeCriterion(() => searchCriteria.FromCloseTimestamp, value => searchCriteria.FromCloseTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToCloseTimestamp, value => searchCriteria.ToCloseTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftHeaders() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetShiftHeaders(_paymentShiftWebService, searchCriteria)));
        }

        /// <summary>
        /// Both lookups are fetched again, unfiltered, on every call. They run before the service
        /// call and outside its failure handling. ToDictionary throws if two entries share an Id.
        /// </summary>
        public ExtendedShiftTransaction GetShiftTransaction(Guid shiftTransactionId)
        {
            var paymentTypes = GetPaymentTypes(new PaymentTypeSearchCriteria()).ToDictionary(paymentType => paymentType.Id);
            var bankCardIssuers = GetBankCardIssuers(new BankCardIssuerSearchCriteria()).ToDictionary(issuer => issuer.Id);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftTransaction() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetShiftTransaction(_paymentShiftWebService, shiftTransactionId, paymentTypes, bankCardIssuers));
        }

        /// <summary>
        /// skipReceiptHandling is passed through unchanged. Paging data is not checked for null
        /// here.
        /// </summary>
        public GetShiftTransactionsResultData GetShiftTransactions(ShiftTransactionSearchCriteria searchCriteria, ShiftTransactionPagingRequestData pagingRequestData,
            bool considerServerTimeCorrection, bool skipReceiptHandling = false)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // The lookups are built before the times are shifted, so a failure here leaves the
            // criteria untouched.
            var paymentTypes = GetPaymentTypes(new PaymentTypeSearchCriteria()).ToDictionary(paymentType => paymentType.Id);
            var bankCardIssuers = GetBankCardIssuers(new BankCardIssuerSearchCriteria()).ToDictionary(issuer => issuer.Id);
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftTransactions() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetShiftTransactions(_paymentShiftWebService, searchCriteria, pagingRequestData, paymentTypes, bankCardIssuers, skipReceiptHandling)));
        }

        /// <summary>
        /// The same time handling as the transaction search, but without payment type or issuer
        /// lookups.
        /// </summary>
        public GetShiftItemsResultData GetShiftItems(ShiftItemSearchCriteria searchCriteria, ShiftItemPagingRequestData pagingRequestData,
            bool considerServerTimeCorrection, bool skipReceiptHandling = false)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetShiftItems() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetShiftItems(_paymentShiftWebService, searchCriteria, pagingRequestData, skipReceiptHandling)));
        }

        /// <summary>
        /// Payments need the payment type and bank card issuer lookups, like the transaction reads.
        /// </summary>
        public GetPaymentsResultData GetPayments(PaymentSearchCriteria searchCriteria, PaymentPagingRequestData pagingRequestData, bool considerServerTimeCorrection)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            var paymentTypes = GetPaymentTypes(new PaymentTypeSearchCriteria()).ToDictionary(paymentType => paymentType.Id);
            var bankCardIssuers = GetBankCardIssuers(new BankCardIssuerSearchCriteria()).ToDictionary(issuer => issuer.Id);
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPayments() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetPayments(_paymentShiftWebService, searchCriteria, pagingRequestData, paymentTypes, bankCardIssuers)));
        }

        /// <summary>
        /// Money levels filter on From and To timestamps only, and paging is passed as given.
        /// </summary>
        public GetMoneyLevelsResultData GetMoneyLevels(MoneyLevelSearchCriteria searchCriteria, MoneyLevelPagingRequestData pagingRequestData, bool considerServerTimeCorrection)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetMoneyLevels() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetMoneyLevels(_paymentShiftWebService, searchCriteria, pagingRequestData)));
        }

        /// <summary>
        /// No time bounds are taken here, so the criteria go to the service unchanged.
        /// </summary>
        public MoneyLevel GetLastMoneyLevel(LastMoneyLevelSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetLastMoneyLevel() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetLastMoneyLevel(_paymentShiftWebService, searchCriteria));
        }

        /// <summary>
        /// The same pattern as the shift item search, including the skipReceiptHandling
        /// pass-through.
        /// </summary>
        public GetMoneyMovementsResultData GetMoneyMovements(MoneyMovementSearchCriteria searchCriteria, MoneyMovementPagingRequestData pagingRequestData,
            bool considerServerTimeCorrection, bool skipReceiptHandling = false)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return WithServerTimes(considerServerTimeCorrection,
                new TimeCriterion(() => searchCriteria.FromTimestamp, value => searchCriteria.FromTimestamp = value),
                new TimeCriterion(() => searchCriteria.ToTimestamp, value => searchCriteria.ToTimestamp = value),
                () => PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetMoneyMovements() failed", UpdateCorrelationIdForServiceAuthentication,
                    () => PaymentShiftService.GetMoneyMovements(_paymentShiftWebService, searchCriteria, pagingRequestData, skipReceiptHandling)));
        }

        /// <summary>
        /// The receipt criteria are sent without time correction, even when they contain times.
        /// </summary>
        public List<ReceiptData> GetReceipts(ReceiptDataSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetReceipts() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetReceipts(_paymentShiftWebService, searchCriteria));
        }

        /// <summary>
        /// The credit note criteria are likewise sent as given, with no time correction.
        /// </summary>
        public List<CreditNote> GetCreditNotes(CreditNoteSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetCreditNotes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetCreditNotes(_paymentShiftWebService, searchCriteria));
        }

        /// <summary>
        /// The denominations of a currency as the payment shift service lists them, each with the time its
        /// picture was last changed (the pictures themselves: <see cref="GetDenominationPicture"/>).
        /// </summary>
        public List<DenominationInfo> GetDenominationInfos(string currencyCode)
        {
            // An empty currency code is rejected in the same way as a null one, with an
            // ArgumentNullException.
            if (string.IsNullOrEmpty(currencyCode)) { throw new ArgumentNullException("currencyCode"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDenominationInfos() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetDenominations(_paymentShiftWebService, currencyCode));
        }

        /// <summary>
        /// The dates between which the next closure of the current point of sale's shift may fall.
        /// </summary>
        public DateRange GetNextPossibleShiftClosureDateRange()
        {
            // The point of sale id sent to the service comes from the loaded configuration, so the
            // call cannot be made without it.
            if (_currentPointOfSaleSalesConfig == null)
            {
                throw new InvalidOperationException("SalesServiceManager.GetNextPossibleShiftClosureDateRange() - the point of sale configuration is not loaded");
            }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetNextPossibleShiftClosureDateRange() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetNextPossibleClosureRange(_paymentShiftWebService, _currentPointOfSaleSalesConfig.PointOfSaleId));
        }

        /// <summary>
        /// The prefix of the transaction numbers the point of sale gives offline: the cash desk ID its
        /// sales channel configuration maps to the default contractor.
        /// </summary>
        public string OfflineTransactionPrefix
        {
            get
            {
                // The prefix comes from the loaded configuration on every read and is not cached
                // here.
                if (_currentPointOfSaleSalesConfig == null)
                {
                    throw new InvalidOperationException("SalesServiceManager.OfflineTransactionPrefix - the point of sale configuration is not loaded");
                }
                return _currentPointOfSaleSalesConfig.GetOfflinePrefix();
            }
        }

        /// <summary>
        /// The currencies the tenant accepts, after its configuration.
        /// </summary>
        public List<Currency> SupportedCurrencies
        {
            // Each read fetches the tenant configuration and builds a new list, so changing the
            // returned list does not change the configuration.
            get { return GetTenantConfiguration().SupportedCurrencies.Select(code => new Currency(code)).ToList(); }
        }

        /// <summary>A nullable time of a search criteria object, read and written.</summary>
        private sealed class TimeCriterion
        {
            /// <summary>
            /// Both delegates close over the caller's criteria object, so Set writes straight into
            /// that object.
            /// </summary>
            public readonly Func<DateTime?> Get;
            public readonly Action<DateTime?> Set;

            public TimeCriterion(Func<DateTime?> get, Action<DateTime?> set)
            {
                Get = get;
                Set = set;
            }
        }

        /// <summary>
        /// Packs two bounds into an array for the general overload.
        /// </summary>
        private T WithServerTimes<T>(bool considerServerTimeCorrection, TimeCriterion first, TimeCriterion second, Func<T> call)
        {
            return WithServerTimes(considerServerTimeCorrection, new[] { first, second }, call);
        }

        /// <summary>
        /// Packs the four bounds that shift searches use.
        /// </summary>
        private T WithServerTimes<T>(bool considerServerTimeCorrection, TimeCriterion first, TimeCriterion second, TimeCriterion third, TimeCriterion fourth, Func<T> call)
        {
            return WithServerTimes(considerServerTimeCorrection, new[] { first, second, third, fourth }, call);
        }

        /// <summary>
        /// Calls with the criteria's client times moved to server time; the caller's criteria get their times back after.
        /// </summary>
        private T WithServerTimes<T>(bool considerServerTimeCorrection, TimeCriterion[] criteria, Func<T> call)
        {
            // All the original values are taken before any value is written, so the restore step
            // uses the caller's own times and not corrected ones.
            var clientTimes = criteria.Select(criterion => criterion.Get()).ToArray();
            for (int i = 0; i < criteria.Length; i++)
            {
                // A null bound is skipped here and on restore, so an open-ended search stays
                // open-ended.
                if (clientTimes[i].HasValue)
                {
                    // While the call runs, the criteria object holds the corrected times, and
                    // anything else reading it meanwhile sees them. Example: if CorrectTimestamp
                    // turns 10:00 into 09:58, the service receives 09:58.
                    criteria[i].Set(CorrectTimestamp(clientTimes[i].Value, considerServerTimeCorrection));
                }
            }
            // The finally block restores the times whether the call returns or throws.
            try
            {
                return call();
            }
            finally
            {
                for (int i = 0; i < criteria.Length; i++)
                {
                    if (clientTimes[i].HasValue)
                    {
                        // Writes back the snapshot value, so in the example above the caller sees
                        // 10:00 again.
                        criteria[i].Set(clientTimes[i]);
                    }
                }
            }
        }

        public ReceiptData GetReceipt(Guid receiptId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetReceipt() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetReceipt(_paymentShiftWebService, receiptId));
        }

        /// <summary>
        /// Looks a payment up by its transaction number, using the same payment type and issuer
        /// lookups as the searches. The number is not checked here.
        /// </summary>
        public Payment GetPayment(string paymentTransactionNumber)
        {
            var paymentTypes = GetPaymentTypes(new PaymentTypeSearchCriteria()).ToDictionary(paymentType => paymentType.Id);
            var bankCardIssuers = GetBankCardIssuers(new BankCardIssuerSearchCriteria()).ToDictionary(issuer => issuer.Id);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPayment() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetPayment(_paymentShiftWebService, paymentTransactionNumber, paymentTypes, bankCardIssuers));
        }

        /// <summary>
        /// The point of sale id is given by the caller, not read from the loaded configuration.
        /// </summary>
        public LastOfflineTransactionNumbers GetLastOfflineTransactionNumber(Guid pointOfSaleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetLastOfflineTransactionNumber() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetLastOfflineTransactionNumber(_paymentShiftWebService, pointOfSaleId));
        }

        /// <summary>
        /// An empty shift id returns quietly without calling the service and without throwing.
        /// </summary>
        public void ChangeAccountingDate(Date newAccountingDate, Guid shiftId)
        {
            if (shiftId == Guid.Empty)
            {
                return;
            }
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.ChangeAccountingDate() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    PaymentShiftService.ChangeAccountingDate(_paymentShiftWebService, newAccountingDate, shiftId);
                    // The helper needs a result value, so the call returns true. That value is
                    // thrown away.
                    return true;
                });
        }
    }
}
