/*
 * Holds one tenant's settings: a short name, default language and main currency fixed by the
 * constructor, plus optional RFID tag rules and lists of supported languages, currencies and RFID
 * manufacturers. The lists are created empty with the object and returned by reference, so callers
 * fill them by adding to the returned IList; no setter replaces them. Only ShortName and
 * TaxIdentificationNumber have a length check, 64 characters each.
 */
using TorvoZo.Oss.Common;
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public class TenantConfiguration
    {
        private string _name;
        private string _shortName;
        private Guid? _tenantId;
        private LanguageCode _defaultLanguage;
        /// <summary>
        /// The returned IList is this List itself, so adds and removes change the configuration
        /// directly; duplicates are not filtered.
        /// </summary>
        List<LanguageCode> _supportedLanguages = new List<LanguageCode>();
        private string _mainCurrencyCode;
        List<string> _supportedCurrencies = new List<string>();
        private string _taxIdentificationNumber;
        /// <summary>
        /// Null until assigned, which keeps an unset flag apart from an explicit false.
        /// </summary>
        private bool? _allowOnlySecureRFIDTags;
        private bool? _allowOnlyFormattedRFIDTags;
        private bool? _readSerialNumberOnly;
        private bool? _skipCreatePermission;
        /// <summary>
        /// Declared as IList but built as a List, and exposed the same way as the other two lists.
        /// </summary>
        IList<RfidManufacturer> _supportedRFIDManufacturers = new List<RfidManufacturer>();
        /// <summary>
        /// Unlike the nullable flags, this one starts true, not null or false.
        /// </summary>
        private bool _iso14443AUidStandard = true;

        public string Name
        {
            get { return _name; }
            set
            {
                // Name takes any value, including null or any length.
                _name = value;
            }
        }

        public string ShortName
        {
            get { return _shortName; }
        }

        public Guid? TenantId
        {
            get { return _tenantId; }
            set
            {
                _tenantId = value;
            }
        }

        public LanguageCode DefaultLanguage
        {
            get { return _defaultLanguage; }
        }

        public IList<LanguageCode> SupportedLanguages
        {
            get { return _supportedLanguages; }
        }

        public string MainCurrencyCode
        {
            get { return _mainCurrencyCode; }
        }

        public IList<string> SupportedCurrencies
        {
            get { return _supportedCurrencies; }
        }

        public string TaxIdentificationNumber
        {
            get { return _taxIdentificationNumber; }
            set
            {
                // A 65-character number throws and keeps the old value; null throws
                // NullReferenceException.
                if (value.Length > 64)
                {
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 64 characters");
                }
                _taxIdentificationNumber = value;
            }
        }

        public bool? AllowOnlySecureRFIDTags
        {
            get { return _allowOnlySecureRFIDTags; }
            set
            {
                _allowOnlySecureRFIDTags = value;
            }
        }

        public bool? AllowOnlyFormattedRFIDTags
        {
            get { return _allowOnlyFormattedRFIDTags; }
            set
            {
                _allowOnlyFormattedRFIDTags = value;
            }
        }

        public bool? ReadSerialNumberOnly
        {
            get { return _readSerialNumberOnly; }
            set
            {
                _readSerialNumberOnly = value;
            }
        }

        public bool? SkipCreatePermission
        {
            get { return _skipCreatePermission; }
            set { _skipCreatePermission = value; }
        }

        public IList<RfidManufacturer> SupportedRFIDManufacturers
        {
            get { return _supportedRFIDManufacturers; }
        }

        public bool Iso14443AUidStandard
        {
            get { return _iso14443AUidStandard; }
            set { _iso14443AUidStandard = value; }
        }

        // constructors ----------------------------------------------------
        public TenantConfiguration(string shortName, LanguageCode defaultLanguage, string mainCurrencyCode)
        {
            // Only the short name is length-checked; the currency code and language are stored as
            // given.
            if (shortName.Length > 64)
            {
                throw new ArgumentOutOfRangeException("shortName", "Length must not exceed 64 characters");
            }
            _shortName = shortName;
            _defaultLanguage = defaultLanguage;
            _mainCurrencyCode = mainCurrencyCode;
        }
    }
}
