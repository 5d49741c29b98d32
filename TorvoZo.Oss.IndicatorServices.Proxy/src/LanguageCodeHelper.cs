namespace TorvoZo.Oss.IndicatorServices.Proxy {
    using System;
    using TorvoZo.Oss.Common;

    /// <summary>
    /// helper for language code conversion
    /// </summary>
    internal sealed class LanguageCodeHelper {
        /// <summary>
        /// converts from language code
        /// </summary>
        /// <param name="language">languages code</param>
        /// <returns>see <see cref="LanguageCode"/></returns>
        internal static LanguageCode Convert(string language) {
            // convert .net culture language codes e.g. de-DE
            if(language.Length > 2)
                language = language.Replace('-', '_');

            LanguageCode langCode = LanguageCode.Undefined;
            try {
                // first try to convert the complete given language code
                langCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), language, true);
            } catch {
                // When the full code does not parse, only the first two letters are tried, so
                // "de-DE" becomes "de_DE" and falls back to "de".
                try {
                    // if failed try to convert language only
                    langCode = (LanguageCode)Enum.Parse(typeof(LanguageCode), language.Substring(0, 2), true);
                } catch {
                    // Unknown codes and input shorter than two characters end here, since
                    // Substring throws there too.
                    langCode = LanguageCode.Undefined;
                }
            }
            return langCode;
        }
    }
}
