/*
 * Wraps each write to the payment shift service in one pattern: an online lambda that calls the
 * service, and a fallback lambda used when the call takes the offline path. The fallback gives the
 * object a local Guid, records an id mapping for shifts and transactions, and queues a replay
 * entry through AddOfflineDataEntry. Timestamps pass through CorrectTimestamp before either lambda
 * is built, so the online call, the queued entry and the local object all carry the same value.
 * Payment configuration reads are online only. The payment settings are fetched once and cached in
 * _paymentSettings until ReloadPaymentSettings clears them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Shifts, shift transactions, money levels and movements, receipts and the payment configuration,
    /// through the payment shift and payment configuration services; while offline, the writing calls
    /// are queued and the caller gets temporary ids.
    /// </summary>
    public partial class SalesServiceManager
    {
        // Difference between the back office's clock and this device's, learnt at logon.
        private TimeSpan _serverTimeOffset = TimeSpan.Zero;

        /// <summary>
        /// Adds the stored back-office offset only when the caller asks for it and the
        /// configuration enables time correction; otherwise the input comes back unchanged.
        /// Example: with an offset of +2 min 30 s, an input of 10:00:00 gives 10:02:30. While the
        /// offset is still TimeSpan.Zero the result equals the input either way.
        /// </summary>
        private DateTime CorrectTimestamp(DateTime timestamp, bool considerServerTimeCorrection)
        {
            return considerServerTimeCorrection && _config.UseTimeCorrection ? timestamp.Add(_serverTimeOffset) : timestamp;
        }

        /// <summary>
        /// Returns the same offset that CorrectTimestamp adds, or TimeSpan.Zero if none has been
        /// set.
        /// </summary>
        public TimeSpan GetServerTimeOffset()
        {
            return _serverTimeOffset;
        }

        #region Shifts

        /// <summary>
        /// Builds an open shift for CurrentUser and returns it with its id filled in. The id is the
        /// one the service returns when online, and a fresh local Guid when the fallback runs.
        /// </summary>
        public UserShift CreateUserShift(DateTime creationTimestamp, bool considerServerTimeCorrection)
        {
            var userShift = new UserShift(CurrentUser.Id, CorrectTimestamp(creationTimestamp, considerServerTimeCorrection), ShiftStatusEnum.Open);
            // The helper's return value is written to userShift.Id on both paths. On the offline
            // path the fallback has already set it, so the same Guid is written twice.
            userShift.Id = PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.CreateUserShift() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.CreateUserShift(_paymentShiftWebService, userShift, _defaultLanguage),
                reason =>
                {
                    // The id is set before the entry is built, so the queued
                    // CreateUserShiftOfflineDataEntry and the returned shift share the same
                    // temporary id, which is also recorded as an offline id mapping entry.
                    userShift.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(userShift.Id));
                    AddOfflineDataEntry(new CreateUserShiftOfflineDataEntry(userShift), reason);
                    return userShift.Id;
                });
            return userShift;
        }

        /// <summary>
        /// Same pattern as CreateUserShift for a point-of-sale shift: the returned object carries
        /// either the service's id or a temporary one recorded in the id mappings and in the queued
        /// entry.
        /// </summary>
        public PointOfSaleShift CreatePointOfSaleShift(DateTime creationTimestamp, Guid pointOfSaleId, bool considerServerTimeCorrection)
        {
            var pointOfSaleShift = new PointOfSaleShift(pointOfSaleId, CorrectTimestamp(creationTimestamp, considerServerTimeCorrection), ShiftStatusEnum.Open);
            pointOfSaleShift.Id = PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.CreatePointOfSaleShift() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.CreatePointOfSaleShift(_paymentShiftWebService, pointOfSaleShift, _defaultLanguage),
                reason =>
                {
                    pointOfSaleShift.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(pointOfSaleShift.Id));
                    AddOfflineDataEntry(new CreatePointOfSaleShiftOfflineDataEntry(pointOfSaleShift), reason);
                    return pointOfSaleShift.Id;
                });
            return pointOfSaleShift;
        }

        /// <summary>
        /// Closes the shift remotely and then mirrors the close on the local object. With
        /// performOnline the call goes through the online-only helper, which gets no offline
        /// lambda, so nothing is queued on that path. Otherwise the offline path queues a
        /// CloseShiftOfflineDataEntry instead.
        /// </summary>
        public void CloseShift(Shift shift, DateTime closeTimestamp, Date? accountingDate, bool considerServerTimeCorrection, bool performOnline = false)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            // Corrected once here, so the service call, the queued entry and shift.CloseTimestamp
            // all get the same value.
            var timestamp = CorrectTimestamp(closeTimestamp, considerServerTimeCorrection);
            Func<OfflineErrorReason?, bool> offline = reason =>
            {
                AddOfflineDataEntry(new CloseShiftOfflineDataEntry(shift.Id, timestamp, accountingDate), reason);
                return true;
            };
            Func<bool> online = () =>
            {
                PaymentShiftService.CloseShift(_paymentShiftWebService, shift.Id, timestamp, accountingDate);
                return true;
            };
            if (performOnline)
            {
                // Only the online lambda is passed, so this branch never adds an offline entry.
                PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CloseShift() failed", UpdateCorrelationIdForServiceAuthentication, online);
            }
            else
            {
                PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.CloseShift() failed", UpdateCorrelationIdForServiceAuthentication, online, offline);
            }
            // The local fields change only after the helper returns, so an exception from either
            // helper leaves the shift object untouched.
            shift.CloseTimestamp = timestamp;
            // Without one given, the back office sets the accounting date; the shift can't hold "none".
            if (accountingDate.HasValue)
            {
                shift.AccountingDate = accountingDate;
            }
            // The status is set to Closed whether the close went online or was queued.
            shift.Status = ShiftStatusEnum.Closed;
        }

        /// <summary>
        /// Same two branches as CloseShift, but the shift object itself is never changed. Only the
        /// remote state changes, or the queue grows by a PauseShiftOfflineDataEntry.
        /// </summary>
        public void PauseShift(Shift shift, DateTime pauseTimestamp, bool considerServerTimeCorrection, bool performOnline = false)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            var timestamp = CorrectTimestamp(pauseTimestamp, considerServerTimeCorrection);
            Func<bool> online = () =>
            {
                PaymentShiftService.PauseShift(_paymentShiftWebService, shift.Id, timestamp);
                return true;
            };
            if (performOnline)
            {
                PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.PauseShift() failed", UpdateCorrelationIdForServiceAuthentication, online);
            }
            else
            {
                PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.PauseShift() failed", UpdateCorrelationIdForServiceAuthentication, online,
                    reason =>
                    {
                        AddOfflineDataEntry(new PauseShiftOfflineDataEntry(shift.Id, timestamp), reason);
                        return true;
                    });
            }
        }

        /// <summary>
        /// Has no performOnline switch and always goes through offline handling. The shift object
        /// is not modified.
        /// </summary>
        public void ContinueShift(Shift shift, DateTime continueTimestamp, bool considerServerTimeCorrection)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            var timestamp = CorrectTimestamp(continueTimestamp, considerServerTimeCorrection);
            PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.ContinueShift() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    PaymentShiftService.ContinueShift(_paymentShiftWebService, shift.Id, timestamp);
                    return true;
                },
                reason =>
                {
                    // The entry gets the already corrected timestamp together with the
                    // considerServerTimeCorrection flag.
                    AddOfflineDataEntry(new ContinueShiftOfflineDataEntry(shift.Id, timestamp, considerServerTimeCorrection), reason);
                    return true;
                });
        }

        /// <summary>
        /// Validates online or queues the validation, then records the corrected time on the shift;
        /// the shift's status is left as it is.
        /// </summary>
        public void ValidateShift(Shift shift, DateTime validationTimestamp, bool considerServerTimeCorrection)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            var timestamp = CorrectTimestamp(validationTimestamp, considerServerTimeCorrection);
            PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.ValidateShift() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    PaymentShiftService.ValidateShift(_paymentShiftWebService, shift.Id, timestamp);
                    return true;
                },
                reason =>
                {
                    AddOfflineDataEntry(new ValidateShiftOfflineDataEntry(shift.Id, timestamp, considerServerTimeCorrection), reason);
                    return true;
                });
            // Set after the helper returns, on both the online and the offline path.
            shift.ValidatedTimestamp = timestamp;
        }

        #endregion

        #region Shift transactions

        /// <summary>
        /// Returns the transaction id and number. Online, both come from the service. Offline, the
        /// caller's externalId serves as the id and the number comes from
        /// RequestShiftTransactionNumber.
        /// </summary>
        public Tuple<Guid, string> BeginShiftTransaction(Guid shiftId, Guid externalId, Guid pointOfSaleId, Guid salesChannelId)
        {
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.BeginShiftTransaction() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.BeginShiftTransaction(_paymentShiftWebService, shiftId, externalId, null, pointOfSaleId, salesChannelId),
                reason =>
                {
                    // Requested first, so the queued entry and the returned tuple carry the same
                    // number.
                    var offlineTransactionNumber = RequestShiftTransactionNumber();
                    // externalId is recorded as an offline id mapping entry because on this path
                    // it stands in as the transaction id.
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(externalId));
                    AddOfflineDataEntry(new BeginShiftTransactionOfflineDataEntry(shiftId, externalId, pointOfSaleId, salesChannelId, offlineTransactionNumber), reason);
                    return Tuple.Create(externalId, offlineTransactionNumber);
                });
        }

        /// <summary>
        /// The caller supplies temporaryShiftTransactionId. Online it is sent to the service with
        /// the transaction and the optional commitId. Offline it becomes shiftTransaction.Id and
        /// the id in the result.
        /// </summary>
        public BookShiftTransactionResultData CommitShiftTransaction(Shift shift, ShiftTransaction shiftTransaction, Guid temporaryShiftTransactionId, Guid? commitId = null)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.CommitShiftTransaction() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.CommitShiftTransaction(_paymentShiftWebService, shiftTransaction, temporaryShiftTransactionId, shift.Id, commitId, _defaultLanguage),
                reason =>
                {
                    // The id comes from the caller here, not from a new Guid, so the caller
                    // already knows the id the queued entry uses.
                    shiftTransaction.Id = temporaryShiftTransactionId;
                    AddOfflineDataEntry(new CommitShiftTransactionOfflineDataEntry(shiftTransaction, shift.Id, temporaryShiftTransactionId, commitId), reason);
                    return new BookShiftTransactionResultData(temporaryShiftTransactionId);
                });
        }

        /// <summary>
        /// Returns the ShiftTransactionId from the service's result online. Offline, it returns a
        /// new local Guid that is also written to shiftTransaction.Id.
        /// </summary>
        public Guid BookShiftTransaction(Shift shift, ShiftTransaction shiftTransaction)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.BookShiftTransaction() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveShiftTransaction(_paymentShiftWebService, shiftTransaction, shift.Id, Guid.Empty, _defaultLanguage, false).ShiftTransactionId,
                reason =>
                {
                    // The new id is set on the transaction before the mapping and the entry are
                    // created, so all three refer to the same Guid.
                    shiftTransaction.Id = Guid.NewGuid();
                    _offlineData.AddOfflineIdMappingEntry(new OfflineIdMapping(shiftTransaction.Id));
                    AddOfflineDataEntry(new BookShiftTransactionOfflineDataEntry(shiftTransaction, shift.Id, false, null), reason);
                    return shiftTransaction.Id;
                });
        }

        /// <summary>
        /// Fires ShiftTransactionNumberRequested and returns whatever number a handler left in the
        /// args. The args are built with null, so if no handler sets a number, the value is
        /// whatever that construction leaves.
        /// </summary>
        private string RequestShiftTransactionNumber()
        {
            var args = new ShiftTransactionNumberRequestedEventArgs(null);
            EventsHelper.Fire(ShiftTransactionNumberRequested, this, args);
            return args.TransactionNumber;
        }

        #endregion

        #region Money levels, movements, receipts

        /// <summary>
        /// Online returns the id the service assigns. Offline sets moneyLevel.Id, a nullable Guid
        /// (hence .Value), to a new Guid and returns it. No offline id mapping entry is recorded
        /// for money levels, movements, replacements or receipts.
        /// </summary>
        public Guid SaveMoneyLevel(MoneyLevel moneyLevel, bool considerServerTimeCorrection)
        {
            if (moneyLevel == null) { throw new ArgumentNullException("moneyLevel"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveMoneyLevel() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveMoneyLevel(_paymentShiftWebService, moneyLevel),
                reason =>
                {
                    // The object gets its id before it is queued, so the entry holds the same id
                    // the caller receives.
                    moneyLevel.Id = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveMoneyLevelOfflineDataEntry(moneyLevel), reason);
                    return moneyLevel.Id.Value;
                });
        }

        /// <summary>
        /// Online returns the service's id for the movement saved under shift.Id. Offline, a new
        /// Guid goes onto moneyMovement.Id and into the entry with the shift id.
        /// </summary>
        public Guid SaveMoneyMovement(MoneyMovement moneyMovement, Shift shift, bool considerServerTimeCorrection)
        {
            if (moneyMovement == null) { throw new ArgumentNullException("moneyMovement"); }
            if (shift == null) { throw new ArgumentNullException("shift"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveMoneyMovement() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveMoneyMovement(_paymentShiftWebService, moneyMovement, shift.Id, _defaultLanguage),
                reason =>
                {
                    moneyMovement.Id = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveMoneyMovementOfflineDataEntry(moneyMovement, shift.Id), reason);
                    return moneyMovement.Id;
                });
        }

        /// <summary>
        /// Saves the level and the movement in one service call and returns the ids the service
        /// gives.
        /// </summary>
        public SaveMoneyLevelAndMovementResultData SaveMoneyLevelAndMovement(MoneyLevel moneyLevel, MoneyMovement moneyMovement, Shift shift, bool considerServerTimeCorrection)
        {
            if (shift == null) { throw new ArgumentNullException("shift"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveMoneyLevelAndMovement() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveMoneyLevelAndMovement(_paymentShiftWebService, moneyLevel, moneyMovement, shift.Id, _defaultLanguage),
                reason =>
                {
                    // Offline, both objects get new local ids. The result carries them together
                    // with moneyMovement.TransactionNumber as the object already holds it; this
                    // method never sets that number.
                    moneyLevel.Id = Guid.NewGuid();
                    moneyMovement.Id = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveMoneyLevelAndMovementOfflineDataEntry(moneyLevel, moneyMovement, shift.Id), reason);
                    return new SaveMoneyLevelAndMovementResultData(moneyLevel.Id.Value, moneyMovement.Id, moneyMovement.TransactionNumber);
                });
        }

        /// <summary>
        /// Follows the same online/offline split as SaveMoneyMovement, keyed to shift.Id.
        /// </summary>
        public Guid SaveIdentificationReplacement(IdentificationReplacement identificationReplacement, Shift shift, bool considerServerTimeCorrection)
        {
            if (identificationReplacement == null) { throw new ArgumentNullException("identificationReplacement"); }
            if (shift == null) { throw new ArgumentNullException("shift"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveIdentificationReplacement() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveIdentificationReplacement(_paymentShiftWebService, identificationReplacement, shift.Id),
                reason =>
                {
                    identificationReplacement.Id = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveIdentificationReplacementOfflineDataEntry(identificationReplacement, shift.Id), reason);
                    return identificationReplacement.Id;
                });
        }

        /// <summary>
        /// receipt.Id is nullable, so the offline path returns .Value of the Guid it has just
        /// assigned.
        /// </summary>
        public Guid SaveReceipt(ReceiptData receipt)
        {
            if (receipt == null) { throw new ArgumentNullException("receipt"); }
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveReceipt() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveReceipt(_paymentShiftWebService, receipt),
                reason =>
                {
                    receipt.Id = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveReceiptOfflineDataEntry(receipt), reason);
                    return receipt.Id.Value;
                });
        }

        /// <summary>
        /// Online returns the service's id for the duplicate.
        /// </summary>
        public Guid SaveDuplicateReceipt(Guid shiftItemId, DateTime printedTimestamp)
        {
            return PerformWebCallWithOfflineHandling(Services.Dta_PaymentShiftService, "SalesServiceManager.SaveDuplicateReceipt() failed",
                UpdateCorrelationIdForServiceAuthentication,
                () => PaymentShiftService.SaveDuplicateReceipt(_paymentShiftWebService, shiftItemId, printedTimestamp),
                reason =>
                {
                    // No object holds this id, so the generated Guid exists only in the queued
                    // entry and in the return value.
                    var duplicateReceiptId = Guid.NewGuid();
                    AddOfflineDataEntry(new SaveDuplicateReceiptOfflineDataEntry(shiftItemId, printedTimestamp, duplicateReceiptId), reason);
                    return duplicateReceiptId;
                });
        }

        #endregion

        #region Payment configuration

        /// <summary>
        /// The payment configuration reads have no offline fallback; they all go through the
        /// online-only helper.
        /// </summary>
        public List<PaymentType> GetPaymentTypes(PaymentTypeSearchCriteria searchCriteria)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetPaymentTypes() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentConfigurationService.GetPaymentTypes(_paymentConfigurationWebService, searchCriteria));
        }

        public List<BankCardIssuer> GetBankCardIssuers(BankCardIssuerSearchCriteria searchCriteria)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetBankCardIssuers() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentConfigurationService.GetBankCardIssuers(_paymentConfigurationWebService, searchCriteria));
        }

        public List<ExchangeRate> GetExchangeRates(ExchangeRateSearchCriteria searchCriteria)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetExchangeRates() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentConfigurationService.GetExchangeRates(_paymentConfigurationWebService, searchCriteria));
        }

        /// <summary>
        /// The payment settings of the tenant (main currency, exchange rates), read from the back office once.
        /// </summary>
        private void VerifyCreatePaymentSettings()
        {
            // Once settings exist, this returns at once without calling the back office.
            if (_paymentSettings != null)
            {
                return;
            }
            // Both back-office calls finish before the field is assigned, so if either throws,
            // _paymentSettings stays null and the next access tries again.
            var exchangeRates = GetExchangeRates(new ExchangeRateSearchCriteria());
            var settings = new PaymentSettings(GetTenantConfiguration().MainCurrencyCode);
            settings.ExchangeRates = exchangeRates;
            _paymentSettings = settings;
        }

        public void ReloadPaymentSettings()
        {
            // Cleared first, otherwise the guard in VerifyCreatePaymentSettings would keep the old
            // settings. If the reload then throws, the old settings are gone and the next property
            // read retries.
            _paymentSettings = null;
            VerifyCreatePaymentSettings();
        }

        /// <summary>
        /// The first read can cost two back-office calls; later reads use the cached settings.
        /// </summary>
        public string MainCurrencyCode
        {
            get
            {
                VerifyCreatePaymentSettings();
                return _paymentSettings.MainCurrencyCode;
            }
        }

        public List<string> SupportedForeignCurrencyCodes
        {
            get
            {
                VerifyCreatePaymentSettings();
                // Returns the list held by the cached settings; this getter makes no copy.
                return _paymentSettings.SupportedForeignCurrencyCodes;
            }
        }

        #endregion

        /// <summary>
        /// Queues an entry for the replay, tells listeners and saves the queue.
        /// </summary>
        private void AddOfflineDataEntry(OfflineDataEntry offlineDataEntry, OfflineErrorReason? offlineErrorReason)
        {
            // A null reason leaves the entry's reason as its constructor set it.
            if (offlineErrorReason != null)
            {
                offlineDataEntry.OfflineErrorReason = offlineErrorReason.Value;
            }
            // The result of the enqueue decides whether OfflineModeChanged fires, with true and
            // the queue length after this entry. OfflineDataAdded fires on every call.
            if (_offlineData.EnqueueOfflineDataEntry(offlineDataEntry))
            {
                OnOfflineModeChanged(new OfflineModeChangedEventArgs(true, _offlineData.OfflineDataQueueEntryCount));
            }
            OnOfflineDataAdded(new OfflineDataAddedEventArgs(new OfflineDataAddedEntry(_offlineData.OfflineDataQueueEntryCount, offlineDataEntry.GetType())));
            // Listeners are told before the queue is saved, so if SaveOfflineData throws they have
            // already seen the entry counted.
            SaveOfflineData(_offlineData);
            Trace.Write("SalesServiceManager.AddOfflineDataEntry() - EntryType='" + offlineDataEntry.GetType().Name + "'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
        }
    }
}
