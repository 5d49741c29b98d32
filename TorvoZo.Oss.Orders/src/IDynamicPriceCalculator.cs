/*
 * Contract for pricing a whole order from a promotion code and an optional country, returning an
 * Order; it also exposes a settable PromotionCode.
 */
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Orders
{
    public interface IDynamicPriceCalculator
    {
        string PromotionCode { get; set; }

        Order CalculateOrderPrice(
            Order order, 
            string promotionCode,
            CountryCode? countryCode);
    }
}
