using TorvoZo.Oss.Common;


namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System;


    /// <summary>
    /// Helper class for converting between common language code and service language code
    /// </summary>
    internal sealed class LanguageCodeHelper
    {
        #region Proxy wrap Methods
        /// <summary>
        /// Common names use '_' (for example en_US), as do the contract member names checked here;
        /// they are matched ignoring case.
        /// </summary>
        internal static LanguageCodeEnum Convert(Common.LanguageCode languageCode)
        {
            String resultLanguage = languageCode.ToString();

            // Two-letter codes have no separator, so only longer names are rewritten.
            if (resultLanguage.Length > 2)
            {
                resultLanguage = resultLanguage.Replace('-', '_');
            }
            // Lowercases only the first letter, so "En_US" becomes "en_US"; an empty name would
            // throw here.
            resultLanguage = resultLanguage[..1].ToLowerInvariant() + resultLanguage[1..];

            LanguageCodeEnum langraugeEnumcodeResult = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), resultLanguage, true);
            return langraugeEnumcodeResult;
        }

        internal static Common.LanguageCode Convert(LanguageCodeEnum languageCode)
        {
            String resultLanguage = languageCode.ToString();

            if (resultLanguage.Length > 2)
            {
                resultLanguage = resultLanguage.Replace('-', '_');
            }

            Common.LanguageCode ret = Common.LanguageCode.Undefined;
            try
            {
                // Contract names such as az_AZ_Cyrl are tried whole first.
                ret = (Common.LanguageCode)Enum.Parse(typeof(Common.LanguageCode), resultLanguage, true);
            }
            catch
            {
                // Falls back to the first two letters, so a region the common enum lacks still
                // yields its base language, e.g. fr_MC to fr if fr_MC is absent.
                try
                {
                    ret = (Common.LanguageCode)Enum.Parse(typeof(Common.LanguageCode), resultLanguage[0..2], true);
                }
                catch
                {
                    // Anything still unmatched becomes undefined instead of throwing.
                    ret = Common.LanguageCode.Undefined;
                }
            }
            return ret;
        }
        #endregion
    }
}
