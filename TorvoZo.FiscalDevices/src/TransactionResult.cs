/*
 * Extends Result with what a closed transaction yields: a transaction id, an electronic receipt
 * text and an array of receipt elements, as returned by IFiscalDevice2.CloseTransaction. The
 * shorter constructors chain to the four-argument one, filling electronicReceipt with an empty
 * string and receiptElements with null. ToExtendedString combines the base dump, these fields and
 * each element's own dump.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class TransactionResult : Result
    {
        #region private fields ....................................................................

        private string _transactionId;
        private ReceiptElement[] _receiptElements;
        private string _electronicReceipt;

        #endregion

        #region public properties .................................................................

        public string TransactionId
        {
            get { return _transactionId ?? string.Empty; }
        }

        /// <summary>
        /// The stored array is returned as is, and it is null when none was given. Unlike the
        /// string getters there is no fallback, so callers must check for null.
        /// </summary>
        public ReceiptElement[] ReceiptElements
        {
            get { return _receiptElements; }
        }

        public string ElectronicReceipt
        {
            get { return _electronicReceipt ?? string.Empty; }
        }

        #endregion

        #region Constructors .....................................................................

        public TransactionResult(
            bool methodSuccessful, 
            string transactionId) : 
            this(methodSuccessful, transactionId, string.Empty, null)
        {
        }

        public TransactionResult(
            bool methodSuccessful, 
            string transactionId, 
            ReceiptElement[] receiptElements) : 
            this(methodSuccessful, transactionId, string.Empty, receiptElements)
        { 
        }

        /// <summary>
        /// Here electronicReceipt comes before receiptElements. The two- and three-argument forms
        /// fill in whichever of them they omit.
        /// </summary>
        public TransactionResult(
            bool methodSuccessful, 
            string transactionId, 
            string electronicReceipt, 
            ReceiptElement[] receiptElements)
            : base(methodSuccessful)
        {
            _transactionId = transactionId;
            _electronicReceipt = electronicReceipt;
            _receiptElements = receiptElements;
        }
        #endregion

        /// <summary>
        /// This has the same signature as Result.ToExtendedString but is not marked override, so it
        /// hides the base method. A TransactionResult held as a Result prints only the base fields.
        /// </summary>
        public virtual string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            // AppendLine adds the line break that the base dump does not end with.
            sb.AppendLine(base.ToExtendedString());
            sb.AppendFormat("TransactionId='{0}'", TransactionId.ToString()); sb.AppendLine();
            sb.AppendFormat("ElectronicReceipt='{0}'", ElectronicReceipt.ToString()); sb.AppendLine();

            if (ReceiptElements != null)
            {
                // Element dumps are appended back to back, each ending with its own line break. A
                // null entry in the array throws here.
                foreach (ReceiptElement receiptElement in ReceiptElements)
                {
                    sb.Append(receiptElement.ToExtendedString());
                }
            }
            return sb.ToString();
        }
    }
}
