/*
 * Holds the header data passed to IFiscalDevice.OpenTransaction: timestamp, invoice number,
 * customer, duplicate flag, reference id and fiscal transaction type. Only IsDuplicate and
 * FiscalTransactionType can change after construction, and the rest stay fixed. Getters turn null
 * strings into empty ones and a null customer into Contact.None. ToExtendedString builds a
 * diagnostic dump that leaves out the customer when it is Contact.None.
 */
using System;
using System.Text;
using System.Globalization;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class TransactionData
    {
        #region private fields ....................................................................

        private string             _referenceId;
        private bool               _isDuplicate;
        private FiscalTransactionType
                                   _fiscalTransactionType;
        private DateTime           _timestamp;
        /// <summary>
        /// The constructor always overwrites this initializer. InvoiceNumber still returns empty
        /// for null because of the getter's fallback.
        /// </summary>
        private string             _invoiceNumber = string.Empty;
        private Contact            _customer;

        #endregion

        #region public properties .................................................................

        public string ReferenceId
        {
            get { return _referenceId ?? string.Empty; }
        }

        /// <summary>
        /// This is one of the two members that can change after construction, and any later reader
        /// of this instance sees the new value.
        /// </summary>
        public bool IsDuplicate
        {
            get { return _isDuplicate; }
            set { _isDuplicate = value; }
        }

        public FiscalTransactionType FiscalTransactionType
        {
            get { return _fiscalTransactionType; }
            set { _fiscalTransactionType = value; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        public string InvoiceNumber
        {
            get { return _invoiceNumber ?? string.Empty; }
        }

        public Contact Customer
        {
            get { return _customer ?? Contact.None; }
        }

        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// This five-argument form defaults the transaction type to FiscalTransactionType.Standard.
        /// </summary>
        public TransactionData(
            DateTime timestamp, 
            string invoiceNumber, 
            Contact customer, 
            bool isDuplicate,
            string referenceId) : this (timestamp, invoiceNumber, customer, isDuplicate, referenceId, FiscalTransactionType.Standard)
        {
        }


        public TransactionData(
            DateTime timestamp, 
            string invoiceNumber, 
            Contact customer, 
            bool isDuplicate,
            string referenceId,
            FiscalTransactionType fiscalTransactionType)
        {
            _timestamp      = timestamp;
            _invoiceNumber  = invoiceNumber;
            _customer       = customer;
            _isDuplicate    = isDuplicate;
            _referenceId    = referenceId;
            _fiscalTransactionType = fiscalTransactionType;
        }
        #endregion

        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("IsDuplicate='{0}'", IsDuplicate.ToString()); sb.AppendLine();
            // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss. It drops fractions of a second and
            // any offset, so 14:05:09.750 prints as 14:05:09.
            sb.AppendFormat("Timestamp='{0}'", Timestamp.ToString("s", CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("InvoiceNumber='{0}'", InvoiceNumber); sb.AppendLine();

            // The customer is printed only when it differs from Contact.None. A null customer maps
            // to Contact.None in the getter and is therefore left out.
            if (Customer != Contact.None)
            {
                // No AppendLine follows this call, so the ReferenceId entry is written right after
                // the customer dump.
                sb.AppendFormat("Customer='{0}'", Customer.ToExtendedString());
            }

            sb.AppendFormat("ReferenceId='{0}'", ReferenceId); sb.AppendLine();
            sb.AppendFormat("FiscalTransactionType='{0}'", FiscalTransactionType.ToString()); sb.AppendLine();
            return sb.ToString();
        }

    }
}
