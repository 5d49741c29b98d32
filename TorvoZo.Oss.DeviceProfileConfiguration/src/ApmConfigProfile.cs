/*
 * Sales device profile with general machine settings: additional languages, out-of-order message
 * lines, allowed denominations, the number of info cards and several optional switches. The three
 * lists start empty and are changed through their getters. The nullable values stay null until
 * they are set.
 */
using FinancialContract = TorvoZo.Common.Financial;

using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class ApmConfigProfile : SalesDeviceProfile
    {
        private List<LanguageCode> _additionalLanguages = new List<LanguageCode>();
        private List<string> _outOfOrderMessage = new List<string>();
        private List<FinancialContract.Denomination> _allowedDenominations = new List<FinancialContract.Denomination>();
        private ushort? _numberOfInfoCards;
        private bool? _automaticReceipt;

        public IList<LanguageCode> AdditionalLanguages
        {
            get
            {
                return this._additionalLanguages;
            }
        }

        public IList<string> OutOfOrderMessage
        {
            get
            {
                return this._outOfOrderMessage;
            }
        }

        public IList<FinancialContract.Denomination> AllowedDenominations
        {
            get
            {
                return this._allowedDenominations;
            }
        }

        /// <summary>
        /// Only values above 2 are rejected. Null passes because a lifted comparison with null is
        /// false, so the stored value is either null or 0 to 2, while 3 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ushort? NumberOfInfoCards
        {
            get
            {
                return this._numberOfInfoCards;
            }

            set
            {
                if (value > 2)
                {
                    throw new ArgumentOutOfRangeException("value", "Value range exceeded, valid range is 0..2");
                }
                this._numberOfInfoCards = value;

            }
        }

        public bool? AutomaticReceipt
        {
            get
            {
                return _automaticReceipt;
            }

            set
            {
                _automaticReceipt = value;
            }
        }

        public bool? ShowAdaButton { get; set; }

        public bool? ShowAttractionScreen { get; set; }

        public string AdditionalCurrencyForPrice { get; set; }

        public ApmConfigProfile(string name)
            : base(name)
        {
        }
    }
}
