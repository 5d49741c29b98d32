using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.OrderServices.Proxy
{
  /// <summary>
  /// Helper class to convert between OSS and Web Service LanguageCodeEnum values
  /// </summary>
  internal sealed class LanguageCodeHelper
  {
    /// <summary>
    /// Convert from TorvoZo.Oss.Common.LanguageCode to LanguageCodeEnum
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength",
      Justification="Convert enum to lower case")]
    internal static LanguageCodeEnum Convert(LanguageCode languageCode)
    {
      // Convert with underscore
      string enumstring = languageCode.ToString();
      // Only names longer than two characters carry a region part; the service enum uses the
      // underscore too, so two-letter and regional codes pass through unchanged.
      if (enumstring.Length > 2)
        enumstring = enumstring.Replace('-', '_');

      // Convert to lowercase
      enumstring = enumstring.Substring(0, 1).ToLowerInvariant() + enumstring.Substring(1);
      // Parsing ignores case, so a name absent from LanguageCodeEnum throws ArgumentException
      // rather than falling back.
      return (LanguageCodeEnum)System.Enum.Parse(typeof(LanguageCodeEnum), enumstring, true);
    }

    /// <summary>
    /// Convert from LanguageCodeEnum to LanguageCode
    /// </summary>
    /// <param name="languageCode"></param>
    /// <returns>The matching language code; otherwise the one matching the first two chars; otherwise cnNone</returns>
    [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", 
      Justification="Log writing fails because of string comparison.")]
    internal static LanguageCode Convert(LanguageCodeEnum languageCode)
    {
      // Convert with underscore
      string enumstring = languageCode.ToString();
      // Reverses the other overload: the hyphen in a regional name becomes the underscore
      // LanguageCode uses.
      if (enumstring.Length > 2)
        enumstring = enumstring.Replace('-', '_');

      LanguageCode sdLang = LanguageCode.Undefined;
      try
      {
        sdLang = (LanguageCode)System.Enum.Parse(typeof(LanguageCode), enumstring, true);
      }
      catch
      {
        try
        {
          // Fallback to the base language: a regional code unknown to LanguageCode retries with
          // its first two characters, so "de-CH" can become the "de" value if only that exists.
          sdLang = (LanguageCode)System.Enum.Parse(typeof(LanguageCode), enumstring.Substring(0, 2), true);
        }
        catch
        {
          // Any name that matches neither way becomes cnNone instead of throwing.
          sdLang = LanguageCode.Undefined;
        }
      }

      return sdLang;
    }
  }
}
