/*
 * Maps the service contract's RoundingRuleEnum to the financial library's RoundingRule in one
 * direction only, matching four precision rules by name.
 */
using TorvoZo.Common.Financial;


namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    internal class RoundingRuleConverter
    {
        internal static RoundingRule Convert(RoundingRuleEnum roundingRule)
        {
            RoundingRule ret = RoundingRule.None;

            switch ( roundingRule )
            {
                case RoundingRuleEnum.HigherPrecision:
                    ret = RoundingRule.HigherPrecision;
                    break;

                case RoundingRuleEnum.LowerPrecision:
                    ret = RoundingRule.LowerPrecision;
                    break;

                case RoundingRuleEnum.NearestPrecisionDown:
                    ret = RoundingRule.NearestPrecisionDown;
                    break;

                case RoundingRuleEnum.NearestPrecisionUp:
                    ret = RoundingRule.NearestPrecisionUp;
                    break;
                // Contract None and any undefined value fall through to here and keep
                // RoundingRule.None, without throwing, unlike the payment type helper.
                default:
                    break;
            }
            return ret;
        }
    }
}
