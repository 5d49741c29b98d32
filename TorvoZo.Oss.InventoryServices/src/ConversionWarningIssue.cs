/*
 * Records one localization warning for a ConversionItem: a text was missing in one language, and a
 * text in another language was used in its place. ConversionReport writes it as a Warning issue,
 * with the substituted language and text as the message.
 */
namespace TorvoZo.Oss.InventoryServices
{
    public class ConversionWarningIssue
    {
        private string _missingLanguageCode;
        private string _substitutionLanguageCode;
        private string _substitutionText;
        private ConversionItem _item;

        /// <summary>
        /// The item is kept as a back-link, so a warning taken on its own still leads to the item
        /// it belongs to.
        /// </summary>
        public ConversionWarningIssue(
            string missingLanguageCode,
            string substitutionLanguageCode,
            string substitutionText,
            ConversionItem item)
        {
            _missingLanguageCode = missingLanguageCode;
            _substitutionLanguageCode = substitutionLanguageCode;
            _substitutionText = substitutionText;
            _item = item;

        }

        /// <summary>
        /// The three text properties have setters, so they can be changed after the warning is
        /// created; the item cannot.
        /// </summary>
        public string MissingLanguageCode
        {
            get
            {
                return _missingLanguageCode;
            }
            set
            {
                _missingLanguageCode = value;
            }
        }

        public string SubstitutionLanguageCode
        {
            get
            {
                return _substitutionLanguageCode;
            }
            set
            {
                _substitutionLanguageCode = value;
            }
        }

        public string SubstitutionText
        {
            get
            {
                return _substitutionText;
            }
            set
            {
                _substitutionText = value;
            }
        }

        public ConversionItem Item
        {
            get
            {
                return _item;
            }
        }
    }
}
