/*
 * Converts currency codes between strings and CurrencyCodeEnum by member name; parsing is
 * case-sensitive and throws when the string matches no member.
 */
namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    internal class CurrencyCodeConverter
    {
        internal static CurrencyCodeEnum Convert(string code)
        {
            return (CurrencyCodeEnum)System.Enum.Parse(typeof(CurrencyCodeEnum), code);
        }
        internal static string Convert(CurrencyCodeEnum currencyCode)
        {
            return currencyCode.ToString();
        }
    }
}
