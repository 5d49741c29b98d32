using System;
using System.Text;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents credit note payment.
    /// </summary>
    [Serializable]
    public class CreditNotePaymentItem : PaymentItem
    {
        #region fields

        /// <summary>
        /// Set only by the constructor; no setter exists.
        /// </summary>
        private CreditNoteType _creditNoteType;
        private string _ticketId;
        private string _redeemedCreditNoteId;

        #endregion


        #region properties

        /// <summary>
        /// Gets credit note type.
        /// </summary>
        public CreditNoteType CreditNoteType
        {
            get { return _creditNoteType; }
        }

        /// <summary>
        /// Gets or sets unique identification for this branch.
        /// </summary>
        public string TicketId
        {
            get { return _ticketId; }
            set
            {
                // Null and empty are both rejected, so once assigned, TicketId is never empty,
                // although it is null until first set.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");

                _ticketId = value;
            }
        }

        /// <summary>
        /// Gets or sets the disposed credit note ID, if there exists.
        /// </summary>
        public string RedeemedCreditNoteId
        {
            get { return _redeemedCreditNoteId; }
            set
            {
                // Once set, RedeemedCreditNoteId cannot be cleared again; it stays null only if
                // never assigned.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");

                _redeemedCreditNoteId = value;
            }
        }

        #endregion


        #region constructors

        /// <summary>
        /// Constructs a CreditNotePaymentItem object.
        /// </summary>
        /// <param name="paymentType">A payment type that should be used to handle the payment item.</param>
        /// <param name="amount">The amount of the payment item.</param>
        /// <param name="usage">The usage of the payment item.</param>
        /// <param name="creditNoteType">The type of the credit note that is handled by the payment item.</param>
        public CreditNotePaymentItem(PaymentType paymentType, Money amount, PaymentItemUsage usage, CreditNoteType creditNoteType)
            : base(paymentType, amount, usage)
        {
            _creditNoteType = creditNoteType;
        }
        #endregion

        /// <summary>
        /// Gets an extended string to show all properties.
        /// </summary>
        /// <returns></returns>
        public string ToExtendedString()
        {
            var stringBuilder = new StringBuilder("{");

            stringBuilder.Append("TicketId='");
            stringBuilder.Append(TicketId);

            stringBuilder.Append("', Amount='");
            stringBuilder.Append(Amount.AmountString);

            stringBuilder.Append("', CreditNoteType='");
            stringBuilder.Append(CreditNoteType.ToString());

            // Each optional section starts with "'," so that it closes the quote of the previous
            // value.
            if (!string.IsNullOrEmpty(RedeemedCreditNoteId))
            {
                stringBuilder.Append("', RedeemedCreditNoteId='");
                stringBuilder.Append(RedeemedCreditNoteId);
            }
 
            // The payment type name prefers ShortName and falls back to LongName when the short
            // name is empty.
            if (PaymentType != null)
            {
                stringBuilder.Append("', PaymentTypeName='");

                if (!string.IsNullOrEmpty(PaymentType.ShortName))
                {
                    stringBuilder.Append(PaymentType.ShortName);
                }
                else
                {
                    stringBuilder.Append(PaymentType.LongName);
                }
            }
            
            // Closes the quote of whichever value was appended last, then the brace.
            stringBuilder.Append("'}");

            return stringBuilder.ToString();
        }

    }
}
