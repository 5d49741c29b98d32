using System;

using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Represents the cash payment related device configuration.
    /// </summary>
    [Serializable]
    public class CashPaymentProfile : SalesDeviceProfile
    {
        #region Properties

        /// <summary>
        /// Gets the maximal number of coins paid out as change.
        /// </summary>
        public int MaxCoinCountForChange { get { return _maxCoinCountForChange; } }

        /// <summary>
        /// Gets the maximal number of banknotes paid out as change.
        /// </summary>
        public int MaxBanknoteCountCountForChange { get { return _maxBanknoteCountCountForChange; } }

        /// <summary>
        /// Gets the maximal amount paid out as change.
        /// </summary>
        public Money MaxAmountForChange { get { return _maxAmountForChange; } }

        /// <summary>
        /// Gets the maximal amount that may be missing when paying out change.
        /// </summary>
        public Money MaxMissingAmountForChange { get { return _maxMissingAmountForChange; } }

        /// <summary>
        /// Gets the maximal coin amount returned on cancel.
        /// </summary>
        public Money MaxCoinAmountForCancel { get { return _maxCoinAmountForCancel; } }

        /// <summary>
        /// Gets the maximal banknote amount returned on cancel.
        /// </summary>
        public Money MaxBanknoteAmountForCancel { get { return _maxBanknoteAmountForCancel; } }

        /// <summary>
        /// Gets the rounding applied to foreign currency amounts.
        /// </summary>
        public decimal ForeignCurrencyRounding { get { return _foreignCurrencyRounding; } }

        #endregion Properties


        #region Constructors

        /// <summary>
        /// Initialises a profile describing configurations for payment deivces denominated by cash.
        /// </summary>
        public CashPaymentProfile
          (string name,
          int maxCointCountForChange,
          int maxBanknoteCountCountForChange,
          Money maxAmountForChange,
          Money maxMissingAmountForChange,
          Money maxCoinAmountForCancel,
          Money maxBanknoteAmountForCancel,
          decimal foreignCurrencyRounding
          )
          : base(name)
        {
            // All limits are stored as given; no range or sign check happens here, so zero or
            // negative values pass through.
            _maxCoinCountForChange = maxCointCountForChange;
            _maxBanknoteCountCountForChange = maxBanknoteCountCountForChange;
            _maxAmountForChange = maxAmountForChange;
            _maxMissingAmountForChange = maxMissingAmountForChange;
            _maxCoinAmountForCancel = maxCoinAmountForCancel;
            _maxBanknoteAmountForCancel = maxBanknoteAmountForCancel;
            // Stored as a plain decimal step, with no check that it is positive.
            _foreignCurrencyRounding = foreignCurrencyRounding;
        }

        #endregion Constructors

        #region Private members

        /// <summary>
        /// Every field is set only in the constructor, so the profile is read-only once built.
        /// </summary>
        private int _maxCoinCountForChange;
        private int _maxBanknoteCountCountForChange;
        private Money _maxAmountForChange;
        private Money _maxMissingAmountForChange;
        private Money _maxCoinAmountForCancel;
        private Money _maxBanknoteAmountForCancel;
        private decimal _foreignCurrencyRounding;

        #endregion Private members
    }
}
