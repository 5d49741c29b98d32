/*
 * Checks that CashExchange converts mixed cash into the reference currency CHF. It uses a money
 * exchange with one EUR rate and a token exchange with one token valued at 2.50.
 */
using TorvoZo.Common.Financial;
using Xunit;

namespace TorvoZo.Tests.CommonFinancial
{
    public class CashExchangeTests
    {
        [Fact]
        public void ConvertsMoneyAndTokensIntoTheReferenceCurrency()
        {
            var chf = new Currency("CHF");
            var token = new Denomination("CHF", 1m, Denomination.DenominationTypes.Token);
            var moneyExchange = new MoneyExchange(chf);
            moneyExchange.AddExchangeRate(new ExchangeRateItem(new Currency("EUR"), 0.95m, 1.05m));
            var exchange = new CashExchange(moneyExchange, new TokenExchange(chf));
            int changes = 0;
            exchange.ValueChanged += (sender, e) => changes++;
            exchange.TokenExchange.AddTokenValue(token, 2.50m);

            var cash = new Cash(Denomination.Parse("B-EUR-10.00"), 2)
                + new Cash(Denomination.Parse("C-CHF-2.00"), 3)
                + new Cash(token, 4)
                + new Cash(Denomination.Parse("B-USD-5.00"), 1);

            // Only AddTokenValue ran after the handler was attached, so ValueChanged was raised
            // once.
            Assert.Equal(1, changes);
            // 20 EUR at 0.95 gives 19; adding 6 in CHF and 4 tokens at 2.50 makes 35. The USD note
            // has no rate and adds nothing.
            Assert.Equal(new Money(35m, chf), exchange.Convert(cash));
            // With true the 10 from tokens is left out, which gives 25.
            Assert.Equal(new Money(25m, chf), exchange.Convert(cash, true));
            Assert.False(exchange.CanConvert(Denomination.Parse("B-USD-5.00")));
        }
    }
}
