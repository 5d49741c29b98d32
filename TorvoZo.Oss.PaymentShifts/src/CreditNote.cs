using System;
using System.Text;
using System.Threading;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents a note for outstanding payments of a defined point of sale.
    /// </summary>
    [Serializable]
    public class CreditNote
    {
        /// <summary>
        /// Id and TicketId have public setters and are not set by the constructor, so they stay
        /// empty or null until assigned.
        /// </summary>
        private Guid _id;
        /// <summary>
        /// Gets or sets ID to uniquely identify this CreditNote record.
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _ticketId;
        /// <summary>
        /// Gets or sets ticket ID.
        /// It is P4B unique for each branch.
        /// </summary>
        public string TicketId
        {
            get { return _ticketId; }
            set { _ticketId = value; }
        }

        private Guid _paymentId;
        /// <summary>
        /// Gets the Payment transaction ID.
        /// </summary>
        public Guid PaymentId
        {
            get { return _paymentId; }
        }

        private Guid _pointOfSaleId;
        /// <summary>
        /// Gets the point of sale ID.
        /// </summary>
        public Guid PointOfSaleId
        {
            get { return _pointOfSaleId; }
        }

        private DateTime _issuedDateTime;
        /// <summary>
        /// Gets the date and time when this credit note was issued.
        /// </summary>
        public DateTime IssuedDateTime
        {
            get { return _issuedDateTime; }
        }

        private Money _issuedAmount;
        /// <summary>
        /// Gets the original amount (at time of issue) for the credit note.
        /// </summary>
        public Money IssuedAmount
        {
            get { return _issuedAmount; }
        }

        private Money _openAmount;
        /// <summary>
        /// Gets the outstanding amount for the credit note.
        /// </summary>
        public Money OpenAmount
        {
            get { return _openAmount; }
        }


        /// <summary>
        /// Constructs an CreditNote object.
        /// </summary>
        /// <param name="pointOfSaleId">The ID of the point of sale where the credit note was issued.</param>
        /// <param name="paymentId">The ID of the payment transaction with which the credit note was issued.</param>
        /// <param name="issuedDateTime">The date and time when the credit note was issued.</param>
        /// <param name="issuedAmount">The issued amount for the credit note.</param>
        /// <param name="openAmount">The outstanding amount for the credit note.</param>
        public CreditNote(Guid pointOfSaleId, Guid paymentId, DateTime issuedDateTime, Money issuedAmount, Money openAmount)
        {
            _pointOfSaleId      = pointOfSaleId;
            _paymentId          = paymentId;
            _issuedDateTime     = issuedDateTime;

            _issuedAmount       = issuedAmount;
            // Amounts are stored as given, so nothing here enforces that OpenAmount is not larger
            // than IssuedAmount.
            _openAmount         = openAmount;
        }

        /// <summary>
        /// Gets an extended string to show all properties.
        /// </summary>
        /// <returns></returns>
        public string ToExtendedString()
        {
            var stringBuilder = new StringBuilder("{");

            stringBuilder.Append("POSId='");
            stringBuilder.Append(PointOfSaleId);

            stringBuilder.Append("', TicketId='");
            // TicketId may be null because the constructor does not set it; StringBuilder then
            // appends nothing and the quotes stay empty.
            stringBuilder.Append(TicketId);

            stringBuilder.Append("', PaymentId='");
            stringBuilder.Append(PaymentId.ToString());

            stringBuilder.Append("', Issued='");
            // The timestamp is formatted with the UI culture, so the output differs between
            // machines with different language settings.
            stringBuilder.Append(IssuedDateTime.ToString(Thread.CurrentThread.CurrentUICulture));

            stringBuilder.Append("', IssuedAmount='");
            stringBuilder.Append(IssuedAmount.AmountString);

            stringBuilder.Append("', OpenAmount='");
            stringBuilder.Append(OpenAmount.AmountString);
            
            stringBuilder.Append("'}");

            return stringBuilder.ToString();
        }
    }
}
