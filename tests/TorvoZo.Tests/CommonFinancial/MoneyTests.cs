/*
 * Checks Money and its Currency lookup through assertions only: arithmetic kept to one currency,
 * rounding to a unit or to the currency's digits, lookup by text or numeric code, and a
 * BinaryFormatter round trip of a Money whose currency is built by hand instead of taken from the
 * list. Each test builds its own values, so the tests share no state and need no order.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TorvoZo.Common.Financial;
using Xunit;

namespace TorvoZo.Tests.CommonFinancial
{
    public class MoneyTests
    {
        [Fact]
        public void AddsAndSubtractsInOneCurrencyOnly()
        {
            // 10.50 + 2.25 gives 12.75, and taking away 0.75 leaves 12.00.
            var sum = new Money(10.50m, "EUR") + new Money(2.25m, "EUR") - new Money(0.75m, "EUR");

            Assert.Equal(new Money(12.00m, "EUR"), sum);
            Assert.Equal(sum, sum + Money.Zero);
            // Two currencies are never combined or converted: mixing EUR and CHF throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new Money(1m, "EUR") + new Money(1m, "CHF"));
        }

        [Fact]
        public void RoundsToTheUnitOrToTheCurrencyDigits()
        {
            var amount = new Money(2.341m, "CHF");

            // With a 0.05 unit, 2.341 lies 0.041 above 2.30 and 0.009 below 2.35, so plain
            // rounding gives 2.35, RoundUp 2.35 and RoundDown 2.30.
            Assert.Equal(2.35m, amount.Round(0.05m).Amount);
            Assert.Equal(2.35m, amount.RoundUp(0.05m).Amount);
            Assert.Equal(2.30m, amount.RoundDown(0.05m).Amount);
            // Without a unit, Round falls back to the currency's decimal digits, and the result
            // 2.34 shows two digits for CHF.
            Assert.Equal(2.34m, amount.Round().Amount);
            // JPY has zero digits, so RoundUp lifts 1234.4 to the next whole 1235.
            Assert.Equal(1235m, new Money(1234.4m, "JPY").RoundUp().Amount);
            // The rule enum has two names for each of these values, and the asserts pin each pair
            // to the same value.
            Assert.Equal(RoundingRule.ROUND_HIGHER_PRECISION, RoundingRule.Up);
            Assert.Equal(RoundingRule.ROUND_LOWER_PRECISION, RoundingRule.Floor);
        }

        [Fact]
        public void FindsCurrenciesInTheEmbeddedList()
        {
            var euro = new Currency("EUR");

            Assert.Equal(978, euro.ISONumericCode);
            Assert.Equal(2, euro.DecimalDigits);
            Assert.Equal(euro, new Currency(978));
            Assert.Equal(0, new Currency("JPY").DecimalDigits);
            Assert.Equal("---", Currency.None.ISOTextCode);
            Assert.Throws<ArgumentException>(() => new Currency("ZZZ"));
        }

        [Fact]
        public void MoneyInACurrencyMissingFromTheListIsReadBack()
        {
            // As the inventory service's conversion builds a currency code that the list lacks.
            var francs = new Currency("SWF", 0, string.Empty, "Franken", "Rappen", 2, 100, "SWF", 0.05m);
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                // The read-back value must still carry the hand-built currency's digits and
                // minor-unit name, so the stream has to hold the currency's data and not only its
                // code.
                formatter.Serialize(stream, new Money(12.50m, francs));
                // Rewind so Deserialize starts at the first byte that Serialize wrote.
                stream.Position = 0;
                var read = (Money)formatter.Deserialize(stream);

                Assert.Equal(new Money(12.50m, francs), read);
                Assert.Equal(2, read.Currency.DecimalDigits);
                Assert.Equal("Rappen", read.Currency.MinorUnitName);
            }
        }
    }
}
