using System;
using System.Text;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;

namespace TorvoZo.Oss.PaymentShifts
{
    /// <summary>
    /// Represents electronic payment.
    /// </summary>
    [Serializable]
    public class ElectronicPaymentItem : PaymentItem
    {
        #region fields

        /// <summary>
        /// The three number fields stay null until set, and their setters reject null and empty, so
        /// once set they cannot be cleared.
        /// </summary>
        private string _transactionNumber;
        private string _authorizationNumber;
        private string _terminalId;
        private DateTime _bookingTimestamp;
        private BankCardIssuer _bankCardIssuer;
        /// <summary>
        /// CustomerReceiptText is the only string here without a null or empty check; it may be
        /// cleared.
        /// </summary>
        private string _customerReceiptText;
        private bool _voidOperation;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets an Electronic Payment instance transaction number.
        /// </summary>        
        public string TransactionNumber
        {
            get
            {
                return _transactionNumber;
            }
            set
            {
                // The exception names the property rather than "value", unlike the setters in
                // other classes.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("TransactionNumber");
                _transactionNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the authorization number (in case of credit card transactions).
        /// </summary>        
        public string AuthorizationNumber
        {
            get
            {
                return _authorizationNumber;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("AuthorizationNumber");
                _authorizationNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets electronic terminal identification.
        /// </summary>        
        public string TerminalId
        {
            get
            {
                return _terminalId;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("TerminalId");
                _terminalId = value;
            }
        }

        /// <summary>
        /// Gets or sets the timestamp (point of sale local date time), when the payment was transacted.
        /// </summary>        
        public DateTime BookingTimestamp
        {
            get
            {
                return _bookingTimestamp;
            }
            set
            {
                _bookingTimestamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the card issuer for electronic payment, if the Payment was by bank card.
        /// </summary>        
        public BankCardIssuer BankCardIssuer
        {
            get
            {
                return _bankCardIssuer;
            }
            set
            {
                // A null issuer cannot be assigned, but the field starts as null, so readers must
                // still check for null.
                if (value == null)
                    throw new ArgumentNullException("BankCardIssuer");
                _bankCardIssuer = value;
            }
        }


        /// <summary>
        /// Gets or sets the electronic payment customer receipt text.
        /// The data holder for the receipt of a &quot;card terminal&quot; payment 
        /// type transaction. Not stored in the database.
        /// </summary>        
        public string CustomerReceiptText
        {
            get
            {
                return _customerReceiptText;
            }
            set
            {
                _customerReceiptText = value;
            }
        }

        /// <summary>
        /// Shows whether the payment item is a void operation
        /// </summary>
        public bool VoidOperation
        {
            get { return _voidOperation;}
            set {_voidOperation = value;}
        }

        #endregion

        #region constructors

        /// <summary>
        /// Constructs a ElectronicPaymentItem object.
        /// </summary>
        /// <param name="paymentType">A payment type that should be used to handle the payment item.</param>
        /// <param name="amount">The amount of the payment item.</param>
        /// <param name="usage">The usage of the payment item.</param>
        /// <param name="bookingTimestamp">The timestamp (point of sale local date time), when the payment was transacted.</param>
        /// <param name="voidOperation">Shows whether the payment item is a void operation</param>
        public ElectronicPaymentItem(PaymentType paymentType, Money amount, PaymentItemUsage usage,
            DateTime bookingTimestamp, bool voidOperation)
            : base(paymentType, amount, usage)
        {
            _bookingTimestamp = bookingTimestamp;
            // Only the booking time and the void flag are set here; terminal, authorization and
            // transaction numbers and the issuer are assigned later.
            _voidOperation = voidOperation;
        }

        /// <summary>
        /// The private constructor does not call the base with a payment type or amount, so an
        /// instance made this way has no amount.
        /// </summary>
        private ElectronicPaymentItem()
        {
        }

        #endregion

        /// <summary>
        /// Gets an extended string to show all properties.
        /// </summary>
        /// <returns></returns>
        public string ToExtendedString()
        {
            var stringBuilder = new StringBuilder("{");

            stringBuilder.Append("TerminalId='");
            // TerminalId may still be null; StringBuilder then appends nothing and the quotes stay
            // empty.
            stringBuilder.Append(TerminalId);

            stringBuilder.Append("', Amount='");
            // Amount is dereferenced without a check, so this throws if Amount is null.
            stringBuilder.Append(Amount.AmountString);

            stringBuilder.Append("', BookingTimestamp='");
            // BookingTimestamp uses the current culture here, while CreditNote uses the UI
            // culture.
            stringBuilder.Append(BookingTimestamp.ToString());

            stringBuilder.Append("', VoidOperation='");
            stringBuilder.Append(VoidOperation.ToString());
            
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

            if (BankCardIssuer != null)
            {
                // Opens a nested brace for the issuer that the append after the synonym list
                // closes.
                stringBuilder.Append("', BankCardIssuer={Name='");

                if (!string.IsNullOrEmpty(BankCardIssuer.ShortName))
                {
                    stringBuilder.Append(BankCardIssuer.ShortName);
                }
                else
                {
                    stringBuilder.Append(BankCardIssuer.LongName);
                }

                // Synonyms are each followed by a space, so the list ends with a trailing space
                // before the closing quote.
                if (BankCardIssuer.SynonymsForEpi != null && BankCardIssuer.SynonymsForEpi.Count > 0)
                {
                    stringBuilder.Append("', SynonymsForEpi='");
                    foreach (var synonym in BankCardIssuer.SynonymsForEpi)
                    {
                        stringBuilder.Append(synonym);
                        stringBuilder.Append(" ");
                    }
                }
                stringBuilder.Append("'}");
            }

            // Authorization and transaction numbers are written only when set, each opening with
            // "'," to close the previous quote.
            if (!string.IsNullOrEmpty(AuthorizationNumber))
            {
                stringBuilder.Append("', AuthorizationNumber='");
                stringBuilder.Append(AuthorizationNumber);
            }

            if (!string.IsNullOrEmpty(TransactionNumber))
            {
                stringBuilder.Append("', TransactionNumber='");
                stringBuilder.Append(TransactionNumber);
            }

            // Closes the last quoted value and the outer brace.
            stringBuilder.Append("'}");

            return stringBuilder.ToString();
        }
    }
}
