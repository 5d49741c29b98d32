/*
 * Turns a rounding rule name into the RoundingRule enum by comparing it, ignoring case, against
 * five fixed names in turn; the first match wins and any other text yields NONE.
 */
using System;

namespace TorvoZo.Oss.SalesConfigurationServices.Proxy
{
    internal static class RoundingRuleConverter
    {
        internal static TorvoZo.Common.Financial.RoundingRule Convert( string roundingRule )
        {
            // Starting at NONE makes unmatched input such as "ROUND_UP" return NONE instead of
            // throwing.
            TorvoZo.Common.Financial.RoundingRule result = TorvoZo.Common.Financial.RoundingRule.NONE;
            // Equals is called on the argument itself, so a null string throws
            // NullReferenceException; "none" or "None" also match here.
            if( roundingRule.Equals( "NONE", StringComparison.OrdinalIgnoreCase ) )
            {
                result = TorvoZo.Common.Financial.RoundingRule.NONE;
            }
            else if( roundingRule.Equals( "ROUND_LOWER_PRECISION", StringComparison.OrdinalIgnoreCase ) )
            {
                result = TorvoZo.Common.Financial.RoundingRule.ROUND_LOWER_PRECISION;
            }
            else if( roundingRule.Equals( "ROUND_HIGHER_PRECISION", StringComparison.OrdinalIgnoreCase ) )
            {
                result = TorvoZo.Common.Financial.RoundingRule.ROUND_HIGHER_PRECISION;
            }
            else if( roundingRule.Equals( "ROUND_NEAREST_PRECISION_UP", StringComparison.OrdinalIgnoreCase ) )
            {
                result = TorvoZo.Common.Financial.RoundingRule.ROUND_NEAREST_PRECISION_UP;
            }
            else if( roundingRule.Equals( "ROUND_NEAREST_PRECISION_DOWN", StringComparison.OrdinalIgnoreCase ) )
            {
                result = TorvoZo.Common.Financial.RoundingRule.ROUND_NEAREST_PRECISION_DOWN;
            }
            return result;
        }
    }
}
