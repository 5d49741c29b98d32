/*
 * Builds payment-shift domain objects in memory, without any service, and checks their values and
 * the MoneyDetail arithmetic. One test opens a point-of-sale shift, pays 57.50 EUR in two cash
 * items and records that amount as a money level. Another adds and subtracts MoneyDetail values to
 * pin which combinations throw. The last test clears the shift numbers.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using Xunit;

namespace TorvoZo.Tests.PaymentShifts
{
    public class ShiftTests
    {
        [Fact]
        public void OpensAShiftAddsAPaymentAndReadsTheMoneyLevels()
        {
            var pointOfSale = Guid.NewGuid();
            var shift = new PointOfSaleShift(pointOfSale, new DateTime(2026, 12, 14, 8, 0, 0), ShiftStatusEnum.Open);
            var cash = new PaymentType(PaymentTypeEnum.Cash, "CASH", "Cash", false, true, true) { Id = Guid.NewGuid() };

            // 45.00 + 12.50 = 57.50 EUR, the amount the money level is later asserted to hold.
            var payment = new Payment(new DateTime(2026, 12, 14, 9, 30, 0), new List<PaymentItem>
            {
                new PaymentItem(cash, new Money(45.00m, "EUR"), PaymentItemUsage.Payment),
                new PaymentItem(cash, new Money(12.50m, "EUR"), PaymentItemUsage.Payment),
            });
            var transaction = new ShiftTransaction(payment.PaymentTimestamp, pointOfSale, null, Guid.NewGuid(),
                new Money(57.50m, "EUR"), payment, Guid.NewGuid(), null);

            // The money detail takes the payment's amount, so the level holds 57.50 EUR as well.
            var cashDetail = new MoneyDetail(cash.Id, transaction.Payment.Amount, new List<CashDetail> { new CashDetail("EUR50", 1) });
            var level = new MoneyLevel(pointOfSale, null, payment.PaymentTimestamp, transaction.Payment.Amount,
                MoneyLevelSource.PointOfSale, new List<MoneyDetail> { cashDetail }) { ShiftId = shift.Id };
            var levels = new GetMoneyLevelsResultData(new List<MoneyLevel> { level }, null);

            Assert.Equal(ShiftStatusEnum.Open, shift.Status);
            Assert.Equal(new Money(57.50m, "EUR"), levels.MoneyLevels[0].Amount);
            Assert.Equal(cash.Id, levels.MoneyLevels[0].MoneyDetails[0].PaymentTypeId);
            // A new transaction starts with no cancellation infos.
            Assert.Empty(transaction.CancelationInfos);
            // Only the currency is compared: EUR against EUR matches whatever the amounts are, and
            // CHF does not.
            Assert.True(cashDetail.ContainsSameCurrency(new MoneyDetail(cash.Id, new Money(1m, "EUR"), null)));
            Assert.False(cashDetail.ContainsSameCurrency(new MoneyDetail(cash.Id, new Money(1m, "CHF"), null)));
        }

        [Fact]
        public void AddsMoneyDetailsOnlyOfOnePaymentTypeAndWithoutCashDetails()
        {
            Guid cash = Guid.NewGuid();
            // Adding two details of one payment type sums both amounts: 20 + 5 = 25 EUR and 21 + 6
            // = 27 CHF.
            var sum = new MoneyDetail(cash, new Money(20m, "EUR"), null) { AmountForeignCurrency = new Money(21m, "CHF") }
                + new MoneyDetail(cash, new Money(5m, "EUR"), null) { AmountForeignCurrency = new Money(6m, "CHF") };

            Assert.Equal(new Money(25m, "EUR"), sum.Amount);
            Assert.Equal(new Money(27m, "CHF"), sum.AmountForeignCurrency);
            // Details of different payment types can't be combined.
            Assert.Throws<InvalidOperationException>(() => new MoneyDetail(cash, new Money(1m, "EUR"), null) - new MoneyDetail(Guid.NewGuid(), new Money(1m, "EUR"), null));
            // A detail with a foreign amount can't be added to one without.
            Assert.Throws<ArgumentException>(() => new MoneyDetail(cash, new Money(1m, "EUR"), null) + new MoneyDetail(cash, new Money(1m, "EUR"), null) { AmountForeignCurrency = new Money(1m, "CHF") });
            // Details carrying cash details can't be added.
            Assert.Throws<InvalidOperationException>(() => new MoneyDetail(cash, new Money(1m, "EUR"), new List<CashDetail> { new CashDetail("EUR1", 1) }) + new MoneyDetail(cash, new Money(1m, "EUR"), null));
        }

        [Fact]
        public void ClearsTheShiftNumberOfAShiftAndOfItsHeader()
        {
            var shift = new PointOfSaleShift(Guid.NewGuid(), new DateTime(2026, 12, 14, 8, 0, 0), ShiftStatusEnum.Open) { ShiftNumber = "CASH1-00001" };
            var header = new ShiftHeader(shift.Id, ShiftStatusEnum.Open, shift.OpenTimestamp) { ShiftNumber = "CASH1-00001" };

            // Setting null must be allowed on both the shift and its header.
            shift.ShiftNumber = null;
            header.ShiftNumber = null;

            Assert.Null(shift.ShiftNumber);
            Assert.Null(header.ShiftNumber);
        }
    }
}
