/*
 * Holds a sales agent's configuration: a PIN-code identification flag and nine lists of localized
 * texts for cashier, receipt, total, VAT and duration labels. All values arrive through the
 * constructor, which rejects any null list before storing anything, and are read back through
 * getter-only properties. The lists are kept and exposed as the caller's own instances, so a
 * change made through the caller's reference or through an IList property is seen by every holder
 * of this profile.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class SalesAgentProfile : SalesDeviceProfile
    {
        /// <summary>
        /// Assigned only in the constructor; the property exposes no setter.
        /// </summary>
        private bool _createPinCodeIdentification;
        private List<LocalizedText> _durationTexts;
        private List<LocalizedText> _cashierTexts;
        private List<LocalizedText> _receiptTexts;
        private List<LocalizedText> _vatTexts;
        private List<LocalizedText> _durationPatternTexts;
        private List<LocalizedText> _totalCardTexts;
        private List<LocalizedText> _totalGrossTexts;
        private List<LocalizedText> _totalNetTexts;
        private List<LocalizedText> _totalVatTexts;

        public bool CreatePinCodeIdentification
        {
            get { return _createPinCodeIdentification; }
        }

        /// <summary>
        /// Returns the stored List as an IList, so callers can add or remove entries in place, but
        /// cannot swap in a different list.
        /// </summary>
        public IList<LocalizedText> DurationTexts => _durationTexts;

        public IList<LocalizedText> CashierTexts => _cashierTexts;

        public IList<LocalizedText> ReceiptTexts => _receiptTexts;

        public IList<LocalizedText> VatTexts => _vatTexts;

        public IList<LocalizedText> DurationPatternTexts => _durationPatternTexts;

        public IList<LocalizedText> TotalCardTexts => _totalCardTexts;

        public IList<LocalizedText> TotalGrossTexts => _totalGrossTexts;

        public IList<LocalizedText> TotalNetTexts => _totalNetTexts;

        public IList<LocalizedText> TotalVatTexts => _totalVatTexts;

        /// <summary>
        /// Parameter order differs from the property order, so positional callers must follow this
        /// signature. The name is handed to the base constructor before any of the checks below
        /// run.
        /// </summary>
        public SalesAgentProfile(
            string name,
            bool createPinCodeIdentification,
            List<LocalizedText> cashierTexts,
            List<LocalizedText> receiptTexts,
            List<LocalizedText> totalCardTexts,
            List<LocalizedText> totalGrossTexts,
            List<LocalizedText> totalNetTexts,
            List<LocalizedText> totalVatTexts,
            List<LocalizedText> vatTexts,
            List<LocalizedText> durationTexts,
            List<LocalizedText> durationPatternTexts)
            : base(name)
        {
            // Checks run in parameter order, so when several lists are null the exception names
            // the first, e.g. null receipt and VAT lists report receiptTexts. Empty lists pass.
            if (cashierTexts == null)
            {
                throw new ArgumentNullException("cashierTexts");
            }
            if (receiptTexts == null)
            {
                throw new ArgumentNullException("receiptTexts");
            }
            if (totalCardTexts == null)
            {
                throw new ArgumentNullException("totalCardTexts");
            }
            if (totalGrossTexts == null)
            {
                throw new ArgumentNullException("totalGrossTexts");
            }
            if (totalNetTexts == null)
            {
                throw new ArgumentNullException("totalNetTexts");
            }
            if (totalVatTexts == null)
            {
                throw new ArgumentNullException("totalVatTexts");
            }
            if (vatTexts == null)
            {
                throw new ArgumentNullException("vatTexts");
            }
            if (durationTexts == null)
            {
                throw new ArgumentNullException("durationTexts");
            }
            if (durationPatternTexts == null)
            {
                throw new ArgumentNullException("durationPatternTexts");
            }
            // Reached only when all nine lists are non-null; each is stored by reference, not
            // copied.
            _createPinCodeIdentification = createPinCodeIdentification;
            _cashierTexts = cashierTexts;
            _receiptTexts = receiptTexts;
            _totalCardTexts = totalCardTexts;
            _totalGrossTexts = totalGrossTexts;
            _totalNetTexts = totalNetTexts;
            _totalVatTexts = totalVatTexts;
            _vatTexts = vatTexts;
            _durationTexts = durationTexts;
            _durationPatternTexts = durationPatternTexts;
        }
    }
}
