/*
 * Converts language codes both ways between the common LanguageCode enum and the generated
 * LanguageCodeEnum by parsing member names case-insensitively.
 */
namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy
{
	using TorvoZo.Oss.Common;

	internal sealed class LanguageCodeHelper
	{
		internal static LanguageCodeEnum Convert(LanguageCode languageCode)
		{
			string code = languageCode.ToString();
			if (code.Length > 2)
			{
				code = code.Replace('-', '_');
			}
			code = code.Substring(0, 1).ToLowerInvariant() + code.Substring(1);
			// Unlike the reverse conversion, a name with no matching member throws.
			return (LanguageCodeEnum)System.Enum.Parse(typeof(LanguageCodeEnum), code, true);
		}

		internal static LanguageCode Convert(LanguageCodeEnum languageCode)
		{
			string code = languageCode.ToString();
			if (code.Length > 2)
			{
				code = code.Replace('-', '_');
			}
			LanguageCode result = LanguageCode.Undefined;
			try
			{
				result = (LanguageCode)System.Enum.Parse(typeof(LanguageCode), code, true);
			}
			catch
			{
				try
				{
					// If the full name fails, only the first two characters are tried, so zh_HK
					// can resolve to zh; failing that, the result is Undefined.
					result = (LanguageCode)System.Enum.Parse(typeof(LanguageCode), code.Substring(0, 2), true);
				}
				catch
				{
					result = LanguageCode.Undefined;
				}
			}
			return result;
		}
	}
}
