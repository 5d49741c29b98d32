/*
 * Drives the cash desk's shift lifecycle against the shared back-office fixture. Each test reads a
 * point of sale id from the manager's configuration, opens a shift there and closes it again. The
 * second test also books a cash-paid sale into the shift before closing it. It then reads the
 * shift and the sale back the way the shift report does, through GetShifts and
 * GetShiftTransactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// Classes in the "BackOffice" collection share one BackOfficeFixture instance, and xUnit runs
    /// them one after another, never in parallel.
    /// </summary>
    [Collection("BackOffice")]
    public class ShiftTests
    {
        private readonly BackOfficeFixture _backOffice;

        public ShiftTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void CreatePointOfSaleShift_AtTheCashDesksPointOfSale_IsOpenOnTheBackOffice()
        {
            // Each test builds its own manager fixture, which is disposed when the using block
            // ends.
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                Guid pointOfSale = ssm.Manager.GetPointOfSaleConfiguration(SalesServiceManagerFixture.SalesChannel, SalesServiceManagerFixture.PointOfSale).PointOfSaleId;

                PointOfSaleShift shift = ssm.Manager.CreatePointOfSaleShift(DateTime.Now, pointOfSale, false);

                Assert.NotEqual(Guid.Empty, shift.Id);
                Assert.Equal(ShiftStatusEnum.Open, ssm.Manager.GetShiftStatus(shift.Id));
                // Closes the shift this test opened, so it is not left open on the back office the
                // whole collection shares.
                ssm.Manager.CloseShift(shift, DateTime.Now, null, false, true);
            }
        }

        [Fact]
        public void CloseShift_ThenTheShiftReport_ListsItClosedWithItsSale()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                Guid pointOfSale = ssm.Manager.GetPointOfSaleConfiguration(SalesServiceManagerFixture.SalesChannel, SalesServiceManagerFixture.PointOfSale).PointOfSaleId;
                // A day shift of today, 08:00 to 16:00: its close falls on the day it was opened whenever the test runs.
                DateTime opened = DateTime.Today.AddHours(8);
                PointOfSaleShift shift = ssm.Manager.CreatePointOfSaleShift(opened, pointOfSale, false);
                // First throws if the back office offers no payment type with the short name CASH.
                PaymentType cash = ssm.Manager.GetPaymentTypes(new PaymentTypeSearchCriteria()).First(type => type.ShortName == "CASH");
                // A 31 CHF sale five minutes after opening; below it is paid by one cash item of
                // the same amount, and the payment is attached before the sale is booked.
                ShiftTransaction sale = ssm.Manager.CreateShiftTransaction(opened.AddMinutes(5), pointOfSale, ssm.Manager.CurrentUser.Id, null, new Money(31m, "CHF"), null, false);
                Payment payment = ssm.Manager.CreatePayment(opened.AddMinutes(5), null, false);
                ssm.Manager.AddPaymentItem(payment, new PaymentItem(cash, new Money(31m, "CHF"), PaymentItemUsage.Payment), false);
                ssm.Manager.SetPaymentForShiftTransaction(sale, payment);
                // Booking returns the id that the transaction read back later must carry.
                Guid saleId = ssm.Manager.BookShiftTransaction(shift, sale);

                ssm.Manager.CloseShift(shift, opened.AddHours(8), null, false, true);

                // What the cash desk's shift report reads: the shifts opened that day, then what was booked in them.
                var criteria = new ShiftSearchCriteria { FromOpenTimestamp = opened.Date, ToOpenTimestamp = opened.Date.AddDays(1).AddSeconds(-1), PointOfSaleId = pointOfSale };
                // Assert.Single with a predicate allows other shifts in the day's range (midnight
                // to 23:59:59). It requires exactly one shift with this id.
                Shift reported = Assert.Single(ssm.Manager.GetShifts(criteria, true), s => s.Id == shift.Id);
                Assert.Equal(ShiftStatusEnum.Closed, reported.Status);
                Assert.NotNull(reported.CloseTimestamp);
                // The shift is opened at 08:00 and closed at 16:00 on the same day, so its
                // accounting date is that day's midnight.
                Assert.Equal(opened.Date, reported.AccountingDate.Value.DateTime);
                List<ExtendedShiftTransaction> booked = ssm.Manager.GetShiftTransactions(new ShiftTransactionSearchCriteria { ShiftId = shift.Id }, null, true).ShiftTransactions;
                ExtendedShiftTransaction read = Assert.Single(booked);
                Assert.Equal(saleId, read.Id);
                // The transaction reports the shift number of the shift it was booked into.
                Assert.Equal(reported.ShiftNumber, read.ShiftNumber);
                Assert.Equal(new Money(31m, "CHF"), read.Payment.PaymentItems.Single().Amount);
            }
        }
    }
}
