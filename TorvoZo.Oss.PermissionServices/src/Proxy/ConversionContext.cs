using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    /// <summary>
    /// Holds what the conversions of the permission service's data share: the language in which
    /// localized texts are picked.
    /// </summary>
    public class ConversionContext
    {
        private readonly string _languageCode;

        public ConversionContext(string languageCode)
        {
            _languageCode = languageCode;
        }

        public string LanguageCode
        {
            get { return _languageCode; }
        }

        /// <summary>
        /// Picks the text in the context's language, else in its two-letter base language, else in
        /// English, else the first text; "" when there is none.
        /// </summary>
        public string Text(IList<LocalizedText> localizedTextList)
        {
            if (localizedTextList == null || localizedTextList.Count == 0)
                return "";
            if (string.IsNullOrEmpty(_languageCode))
                return localizedTextList[0].Text;

            foreach (LocalizedText localizedText in localizedTextList)
            {
                if (string.Compare(localizedText.Language, _languageCode, StringComparison.Ordinal) == 0)
                    return localizedText.Text;
            }

            string baseLanguageCode = _languageCode.Length > 2 ? _languageCode.Substring(0, 2) : _languageCode;
            foreach (LocalizedText localizedText in localizedTextList)
            {
                if (string.Compare(localizedText.Language, baseLanguageCode, StringComparison.Ordinal) == 0)
                    return localizedText.Text;
            }

            foreach (LocalizedText localizedText in localizedTextList)
            {
                if (localizedText.Language.StartsWith("en", StringComparison.Ordinal))
                    return localizedText.Text;
            }

            return localizedTextList[0].Text;
        }

        /// <summary>
        /// A list holding the text in the context's language, or null if the text is empty.
        /// </summary>
        public IList<LocalizedText> LocalizedText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            LocalizedText localized = new LocalizedText();
            localized.SetLanguage(string.IsNullOrEmpty(_languageCode) ? "en" : _languageCode);
            localized.Text = text;
            return new List<LocalizedText> { localized };
        }

        /// <summary>
        /// This context holds no attribute types of a catalog: none is found, and the attribute
        /// takes the generic type its value calls for.
        /// </summary>
        public Common.Attributes.AttributeType GetAttributeType(string attributeTypeId)
        {
            return null;
        }
    }
}
