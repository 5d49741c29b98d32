/*
 * Drops trailing decimal zeros by formatting with G29 and parsing back, so 1.500m becomes 1.5m.
 */
namespace TorvoZo.Oss.ServiceCommon
{
    public static class ServiceHelper
    {
        public static decimal DecimalTrimTrailingZeros(decimal value)
        {
            string valueString = value.ToString("G29");
            return decimal.Parse(valueString);
        }
    }
}
