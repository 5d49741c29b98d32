/*
 * Runs a cash-desk sale and its cancelation against the shared back office. A shift is opened, and
 * a keycard day pass is booked and paid in cash as a first shift transaction. The ticket item is
 * then cancelled and the money paid back as a second transaction in the same shift. The refund
 * amount comes from CalculateCancelationPrice and the cancelation ids from CancelTicketItem's
 * result, so both calls must come before the refund transaction. The Transaction helper builds
 * both transactions the same way.
 */
using System;
using System.Linq;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// Shares one BackOfficeFixture with the other classes of the collection; xUnit runs the
    /// members of a collection one after another, so their back-office changes don't interleave.
    /// </summary>
    [Collection("BackOffice")]
    public class CancelationTests
    {
        private static readonly Guid KeycardDayPass = new Guid("55555555-6666-4777-8888-999999999903");

        private readonly BackOfficeFixture _backOffice;

        public CancelationTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void CancelTicketItem_OfABookedSale_BooksTheCancelationAndPaysTheMoneyBack()
        {
            using (var ssm = new SalesServiceManagerFixture(_backOffice))
            {
                Guid pointOfSale = ssm.Manager.GetPointOfSaleConfiguration(SalesServiceManagerFixture.SalesChannel, SalesServiceManagerFixture.PointOfSale).PointOfSaleId;
                DateTime now = DateTime.Now;
                // Both shift transactions go into this shift, and the refund is later found by its
                // id.
                PointOfSaleShift shift = ssm.Manager.CreatePointOfSaleShift(now, pointOfSale, false);
                // First throws if the back office offers no payment type with the short name CASH.
                PaymentType cash = ssm.Manager.GetPaymentTypes(new PaymentTypeSearchCriteria()).First(type => type.ShortName == "CASH");

                // The sale: a keycard day pass for an adult at the standard price, booked and paid cash.
                ssm.Manager.OrderItemDataProvider = new AdultStandardOrderItemDataProvider(ssm.Catalog.Catalog);
                Order order = ssm.Manager.CreateOrder(now, false);
                var dayPass = Assert.IsType<TicketOrderItem>(ssm.Manager.AddOrderItem(order, ssm.Catalog.Catalog.GetProduct(KeycardDayPass),
                    new Quantity(1, QuantityUnit.ItemQuantityUnit), now, false, false, false));
                // The order is booked before its price is read; that price is both the amount paid
                // and the amount expected back.
                ssm.Manager.BookOrderAndUpdateIds(order);
                Money price = order.Price.ActualPrice;
                ssm.Manager.BookShiftTransaction(shift, Transaction(ssm, now, pointOfSale, order, cash, price, null));

                // The cancelation: the money back the cash desk shows, the ticket item cancelled, the money paid back.
                CancelationPriceCalculation calculation = ssm.Manager.CalculateCancelationPrice(order, dayPass);
                TicketItem ticketItem = dayPass.GetTicketItems().First();
                CancelOrderItemResultData result = ssm.Manager.CancelTicketItem(order, dayPass, ticketItem, Price.Zero, Price.Zero, null, false);
                // MoneyBack is positive and equal to what was paid, as asserted below; negating it
                // makes the refund a negative payment, e.g. 10.00 paid gives -10.00 back.
                Money back = -calculation.MoneyBack.ActualPrice;
                var cancelationInfo = new CancelationInfo(result.OriginalOrderId, result.CancelationOrderId, result.CorrectionOrderId, back);
                ssm.Manager.BookShiftTransaction(shift, Transaction(ssm, now.AddMinutes(10), pointOfSale, null, cash, back, cancelationInfo));

                Assert.Equal(order.Id, result.OriginalOrderId);
                Assert.NotEqual(Guid.Empty, result.CancelationOrderId);
                Assert.Equal(price, calculation.MoneyBack.ActualPrice);
                // Cancelled once, the ticket item can't be cancelled again.
                Assert.ThrowsAny<Exception>(() => ssm.Manager.CancelTicketItem(order, dayPass, ticketItem, Price.Zero, Price.Zero, null, false));
                // Last works because the shift is new to this test and the refund was booked after
                // the sale.
                ExtendedShiftTransaction refund = ssm.Manager.GetShiftTransactions(new ShiftTransactionSearchCriteria { ShiftId = shift.Id }, null, false).ShiftTransactions.Last();
                Assert.Equal(result.CancelationOrderId, refund.CancelationInfos.Single().CancelationOrderId);
                Assert.Equal(back, refund.Payment.PaymentItems.Single().Amount);
            }
        }

        /// <summary>
        /// Builds one shift transaction for the current user at timestamp. It attaches the order
        /// when one is given, as for the sale, and the cancelation info when one is given, as for
        /// the refund. It then pays the whole amount with a single cash payment item. The refund
        /// passes a negative amount.
        /// </summary>
        private static ShiftTransaction Transaction(SalesServiceManagerFixture ssm, DateTime timestamp, Guid pointOfSale, Order order, PaymentType cash, Money amount,
            CancelationInfo cancelationInfo)
        {
            ShiftTransaction transaction = ssm.Manager.CreateShiftTransaction(timestamp, pointOfSale, ssm.Manager.CurrentUser.Id, null, amount, null, false);
            if (order != null)
                ssm.Manager.SetOrderForShiftTransaction(transaction, order);
            if (cancelationInfo != null)
                ssm.Manager.AddCancelationInfoToShiftTransaction(transaction, cancelationInfo);
            Payment payment = ssm.Manager.CreatePayment(timestamp, null, false);
            ssm.Manager.AddPaymentItem(payment, new PaymentItem(cash, amount, PaymentItemUsage.Payment), false);
            ssm.Manager.SetPaymentForShiftTransaction(transaction, payment);
            return transaction;
        }
    }
}
