/*
 * Checks that Price arithmetic keeps its tax lines consistent with the net and gross amounts when
 * prices are added, subtracted and divided.
 */
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Common.Financial.PricesAndTax;
using Xunit;

namespace TorvoZo.Tests.CommonFinancialPricesAndTax
{
    public class PriceTests
    {
        /// <summary>
        /// Builds one EUR price with a single VAT line of the given amount and rate.
        /// </summary>
        private static Price Gross(decimal net, decimal gross, decimal tax, decimal rate)
        {
            var taxes = new List<TaxDetail> { new TaxDetail(new Money(tax, "EUR"), "VAT", rate, 0) };
            return new Price(new Money(net, "EUR"), new Money(gross, "EUR"), taxes, false);
        }

        [Fact]
        public void AddsGrossPricesAndMergesTaxLinesOfOneRate()
        {
            Price sum = Gross(10.00m, 11.90m, 1.90m, 19m) + Gross(5.00m, 5.95m, 0.95m, 19m);

            // 11.90 + 5.95 = 17.85, and the two 19% lines merge into one line of 2.85.
            Assert.Equal(new Money(17.85m, "EUR"), sum.ActualPrice);
            Assert.Single(sum.TaxDetails);
            Assert.Equal(new Money(2.85m, "EUR"), sum.TaxAmount);
            Assert.Equal(19m, sum.TaxPercentage);
        }

        [Fact]
        public void SubtractingATaxLineOfAnotherRateKeepsTaxEqualToGrossMinusNet()
        {
            Price rest = Gross(10.00m, 11.90m, 1.90m, 19m) - Gross(5.00m, 5.50m, 0.50m, 10m);

            Assert.Equal(2, rest.TaxDetails.Count);
            // Gross 6.40 minus net 5.00 is 1.40, which is the 19% line of 1.90 less the subtracted
            // 10% line of 0.50.
            Assert.Equal(new Money(1.40m, "EUR"), rest.TaxAmount);
        }

        [Fact]
        public void DividingKeepsNetPlusTaxEqualToGross()
        {
            Price third = Gross(8.33m, 10.00m, 1.67m, 20m) / 3;

            Assert.Equal(new Money(3.33m, "EUR"), third.GrossPrice);
            Assert.Equal(new Money(0.56m, "EUR"), third.TaxAmount);
            // Gross 3.33 less tax 0.56 (1.67 / 3 = 0.5567) gives 2.77, not 8.33 / 3 rounded to
            // 2.78.
            Assert.Equal(new Money(2.77m, "EUR"), third.NetPrice);
        }
    }
}
