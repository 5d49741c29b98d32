/*
 * Tests for the shared value types: date ranges and time periods, quantities with units, and
 * prices built from tax details. Each test builds its values directly and checks one rule: range
 * ends, combining periods, unit conversion in arithmetic, equality and hashing, and sums of taxes.
 * No test shares state with another.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    [Collection("OssCommon serial")]
    public class TimeAndQuantityTests
    {
        [Fact]
        public void DateRangesAreHalfOpenAndReportTheirGap()
        {
            // Each month range ends on the first day of the next month, so the end date itself
            // lies outside the range.
            var january = new DateRange(new Date(2026, 1, 1), new Date(2026, 2, 1));
            var march = new DateRange(new Date(2026, 3, 1), new Date(2026, 4, 1));

            // 23:00 on 31 January is still inside, while midnight on 1 February is not, because
            // the end is excluded.
            Assert.True(january.IsIncluding(new DateTime(2026, 1, 31, 23, 0, 0)));
            Assert.False(january.IsIncluding(new DateTime(2026, 2, 1)));
            Assert.False(january.IsOverlapping(march));
            // The gap between January and March is exactly February, from 1 February up to 1
            // March.
            Assert.Equal(new DateRange(new Date(2026, 2, 1), new Date(2026, 3, 1)), january.Gap(march));
            // A range starting on 1 February abuts January because it starts on January's excluded
            // end, with no overlap and no gap.
            Assert.True(january.IsAbutting(new DateRange(new Date(2026, 2, 1), new Date(2026, 2, 5))));
            Assert.True(DateRange.Unlimited.IsIncluding(DateTime.Now));
            Assert.True(new Date(2026, 1, 1) < new Date(2026, 1, 2));
        }

        [Fact]
        public void TimePeriodsCombine()
        {
            // An AND of two periods that include every time still includes every time, even after
            // cloning and even at DateTime.MinValue.
            TimePeriod always = new AndTimePeriodNode(AnyTimePeriod.Instance, AnyTimePeriod.Instance);

            Assert.True(always.IsIncluding(new DateTime(2026, 12, 24, 18, 0, 0)));
            Assert.True(((TimePeriod)always.Clone()).IsIncluding(DateTime.MinValue));
        }

        [Fact]
        public void QuantitiesAddAcrossUnits()
        {
            var hour = new Quantity(1m, QuantityUnit.HourQuantityUnit);
            var halfHour = new Quantity(30m, QuantityUnit.MinuteQuantityUnit);

            // The 30 minutes are converted before adding, so 1 h + 0.5 h gives 1.5 in the hour
            // unit.
            Quantity sum = hour + halfHour;

            Assert.Equal(1.5m, sum.Number);
            Assert.Equal(QuantityUnit.HourQuantityUnit, sum.QuantityUnit);
            Assert.True(halfHour < hour);
            // Zero added to a quantity gives back an equal quantity.
            Assert.Equal(hour, Quantity.Zero + hour);
        }

        [Fact]
        public void EqualQuantitiesInOtherUnitsAreOneKey()
        {
            // One day and 24 hours must be equal and hash alike across units; otherwise the set
            // would miss the hour-based key.
            var durations = new HashSet<Quantity> { new Quantity(1m, QuantityUnit.DayQuantityUnit) };

            Assert.Contains(new Quantity(24m, QuantityUnit.HourQuantityUnit), durations);
        }

        [Fact]
        public void ANegativeQuantityIsBelowZero()
        {
            var back = new Quantity(-2m, QuantityUnit.DayQuantityUnit);

            // Zero compares in both directions against a negative day count.
            Assert.True(back < Quantity.Zero);
            Assert.True(Quantity.Zero > back);
        }

        [Fact]
        public void YearsConvertToTwelveMonthsEach()
        {
            Quantity months = QuantityUnit.Convert(new Quantity(2m, QuantityUnit.YearQuantityUnit), QuantityUnit.MonthQuantityUnit);

            // Two years convert at twelve months each to 24 months; the result is rounded to three
            // places, so a small remainder from the conversion does not fail the comparison.
            Assert.Equal(24m, decimal.Round(months.Number, 3));
        }

        [Fact]
        public void PriceSumsItsTaxesAndAveragesTheirRates()
        {
            var taxes = new List<TaxDetail>
            {
                new TaxDetail(new Money(1.00m, "EUR"), "VAT", 10m, 1),
                new TaxDetail(new Money(0.50m, "EUR"), "City", 5m, 2),
            };
            var price = new Price(new Money(10.00m, "EUR"), new Money(11.50m, "EUR"), taxes, false);

            // The tax amount is the sum of the details, 1.00 + 0.50 = 1.50, and the percentage is
            // the plain mean of the rates, (10 + 5) / 2 = 7.5.
            Assert.Equal(new Money(1.50m, "EUR"), price.TaxAmount);
            Assert.Equal(7.5m, price.TaxPercentage);

            taxes.Add(new TaxDetail(new Money(0.10m, "EUR"), 3));
            // The added detail has an amount but no rate, so no average can be formed and the
            // percentage becomes null.
            Assert.Null(new Price(new Money(10.00m, "EUR"), new Money(11.60m, "EUR"), taxes, false).TaxPercentage);
        }

        [Fact]
        public void SubtractingKeepsATaxOnlyTheSecondPriceHas()
        {
            var vat = new Price(new Money(10.00m, "EUR"), new Money(11.00m, "EUR"), new List<TaxDetail> { new TaxDetail(new Money(1.00m, "EUR"), "VAT", 10m, 1) }, false);
            var city = new Price(new Money(10.00m, "EUR"), new Money(10.50m, "EUR"), new List<TaxDetail> { new TaxDetail(new Money(0.50m, "EUR"), "City", 5m, 1) }, false);

            // VAT 1.00 minus City 0.50 leaves 0.50, which shows that the City tax is kept with a
            // negative amount; if it were dropped, the result would be 1.00.
            Price difference = vat - city;

            Assert.Equal(new Money(0.50m, "EUR"), difference.TaxAmount);
        }
    }
}
