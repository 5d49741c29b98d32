/*
 * Builds payments and fills a shift transaction with its order, payment and cancelation infos, all
 * on the client without any service call. `SetOrderForShiftTransaction` copies the order's current
 * id and actual price, so it belongs after the order has its final id and items.
 */
using System;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentShifts;
using Contact = TorvoZo.Oss.Contacts.Contact;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Payments and what a shift transaction carries (order, payment, cancelation infos), put together
    /// on the client before the transaction is booked.
    /// </summary>
    public partial class SalesServiceManager
    {
        public Payment CreatePayment(DateTime paymentTimestamp, Contact contact, bool considerServerTimeCorrection)
        {
            // The timestamp is corrected like the order dates; the second argument is always null
            // here.
            var payment = new Payment(CorrectTimestamp(paymentTimestamp, considerServerTimeCorrection), null);
            // The id is set on the client at once, so a payment has one before it is booked.
            payment.Id = Guid.NewGuid();
            if (contact != null)
            {
                // Without a contact the payment's contact id is left as the `Payment` constructor
                // set it.
                payment.ContactId = contact.Id;
            }
            return payment;
        }

        public void SetOrderForShiftTransaction(ShiftTransaction shiftTransaction, Order order)
        {
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            if (order == null) { throw new ArgumentNullException("order"); }
            shiftTransaction.OrderId = order.Id;
            // A snapshot of the price at this moment: items added to the order later are not
            // reflected.
            shiftTransaction.OrderTotalPrice = order.Price.ActualPrice;
        }

        public void SetPaymentForShiftTransaction(ShiftTransaction shiftTransaction, Payment payment)
        {
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            shiftTransaction.Payment = payment;
        }

        public void AddCancelationInfoToShiftTransaction(ShiftTransaction shiftTransaction, CancelationInfo cancelationInfo)
        {
            if (shiftTransaction == null) { throw new ArgumentNullException("shiftTransaction"); }
            if (cancelationInfo == null) { throw new ArgumentNullException("cancelationInfo"); }
            // Appended without a duplicate check, so adding the same info twice stores it twice.
            shiftTransaction.CancelationInfos.Add(cancelationInfo);
        }
    }
}
