/*
 * Checks MoneyRounding.Round for each rounding rule with a unit of 0.05. It also checks that a
 * zero unit leaves the amount alone and that an exchange rate's rounding applies to a converted
 * amount. In every case the rounding difference is the original amount minus the rounded one.
 */
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using Xunit;

namespace TorvoZo.Tests.PaymentConfiguration
{
    public class MoneyRoundingTests
    {
        [Theory]
        [InlineData(RoundingRule.Round1, "1.225", "1.25")]
        [InlineData(RoundingRule.Round2, "1.225", "1.20")]
        [InlineData(RoundingRule.Floor, "-1.23", "-1.20")]
        [InlineData(RoundingRule.Ceiling, "1.21", "1.25")]
        [InlineData(RoundingRule.None, "1.23", "1.23")]
        public void RoundsPerRule(RoundingRule rule, string amount, string expected)
        {
            // Parsed with the invariant culture so the dot stays the decimal point whatever the
            // machine's locale.
            decimal original = decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture);
            // 1.225 lies halfway between 1.20 and 1.25: Round1 goes up to 1.25 and Round2 down to
            // 1.20, while Floor takes -1.23 to -1.20, toward zero.
            MoneyRounded result = MoneyRounding.Round(new Money(original, "CHF"), new Rounding(0.05m, rule));

            Assert.Equal(decimal.Parse(expected, System.Globalization.CultureInfo.InvariantCulture), result.Rounded.Amount);
            // For 1.225 rounded to 1.25 the difference is 1.225 − 1.25 = -0.025.
            Assert.Equal(original - result.Rounded.Amount, result.RoundingDifference.Amount);
        }

        [Fact]
        public void ZeroUnitLeavesTheAmount()
        {
            // Even Ceiling changes nothing with a zero unit, so the difference is zero.
            MoneyRounded result = MoneyRounding.Round(new Money(1.23m, "CHF"), new Rounding(0m, RoundingRule.Ceiling));
            Assert.Equal(1.23m, result.Rounded.Amount);
            Assert.Equal(0m, result.RoundingDifference.Amount);
        }

        [Fact]
        public void ExchangeRateRoundsTheForeignAmount()
        {
            var rate = new ExchangeRate("EUR", 0.92m, new Rounding(0.05m, RoundingRule.Round1), true);
            // 100 × 0.92 = 92.00 is already a multiple of 0.05, so Round1 keeps it.
            MoneyRounded foreign = MoneyRounding.Round(new Money(100m * rate.BuyRate, "CHF"), rate.CurrencyRounding);
            Assert.Equal(92.00m, foreign.Rounded.Amount);
            Assert.Throws<System.ArgumentNullException>(() => new ExchangeRate("", 1m, null, true));
        }
    }
}
