using System;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Shift transactions and payment items put together on the client, a transaction booked with its
    /// temporary ids resolved, and what the payment shift service reads back: a shift, its header and status, a receipt, a
    /// payment, the last numbers given offline; a shift's accounting date changed.
    /// </summary>
    public partial class SalesServiceManager
    {
        public ShiftTransaction CreateShiftTransaction(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId, string transactionNumber,
            Money orderTotalPrice, string sortOrder, bool considerServerTimeCorrection)
        {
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

        public void AddPaymentItem(Payment payment, PaymentItem paymentItem, bool considerServerTimeCorrection)
        {
            if (payment == null) { throw new ArgumentNullException("payment"); }
            if (paymentItem == null) { throw new ArgumentNullException("paymentItem"); }
            if (paymentItem.Id == Guid.Empty)
            {
                paymentItem.Id = Guid.NewGuid();
            }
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
            lock (_synchronizer)
            {
                VerifyCreatePaymentSettings();
                var paymentRounding = _paymentSettings.PaymentRounding ?? new Rounding(decimal.Zero, default(RoundingRule));
                return MoneyRounding.Round(paid - price, paymentRounding);
            }
        }

        public BookShiftTransactionResultData BookShiftTransactionAndUpdateIds(Shift shift, ShiftTransaction shiftTransaction)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.BookShiftTransactionAndUpdateIds() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveShiftTransaction(_paymentShiftWebService, shiftTransaction, shift.Id, Guid.Empty, _defaultLanguage, true),
                reason =>
                {
                    shiftTransaction.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(shiftTransaction.Id));
                    AddOfflineDataEntry(new BookShiftTransactionOfflineDataEntry(shiftTransaction, shift.Id, true, null), reason);
                    return new BookShiftTransactionResultData(shiftTransaction.Id);
                });
        }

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

        public ReceiptData GetReceipt(Guid receiptId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetReceipt() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetReceipt(_paymentShiftWebService, receiptId));
        }

        public Payment GetPayment(string paymentTransactionNumber)
        {
            var paymentTypes = GetPaymentTypes(new PaymentTypeSearchCriteria()).ToDictionary(paymentType => paymentType.Id);
            var bankCardIssuers = GetBankCardIssuers(new BankCardIssuerSearchCriteria()).ToDictionary(issuer => issuer.Id);
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPayment() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetPayment(_paymentShiftWebService, paymentTransactionNumber, paymentTypes, bankCardIssuers));
        }

        public LastOfflineTransactionNumbers GetLastOfflineTransactionNumber(Guid pointOfSaleId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetLastOfflineTransactionNumber() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.GetLastOfflineTransactionNumber(_paymentShiftWebService, pointOfSaleId));
        }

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
                    return true;
                });
        }
    }
}
