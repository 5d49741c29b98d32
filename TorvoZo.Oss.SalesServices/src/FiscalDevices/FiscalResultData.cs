namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;
    using System.Collections.Generic;
    using TorvoZo.Oss.PaymentShifts;

    /// <summary>
    /// Result data of a fiscal transaction.
    /// </summary>
    [Serializable]
    public class FiscalResultData
    {
        #region fields
        /// <summary>
        /// Stores the fiscal receipt elements.
        /// </summary>
        private List<FiscalReceiptElement> _fiscalReceiptElements = new List<FiscalReceiptElement>();

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalResultData"/> class.
        /// </summary>
        /// <param name="transactionId">Transaction id of the fiscal transaction.</param>
        public FiscalResultData(string transactionId)
        {
            // The transaction id can be set only here; the electronic receipt may be set later.
            this.TransactionId = transactionId;
        }

        /// <summary>
        /// A result without fiscal transaction (nothing was booked on the fiscal device).
        /// </summary>
        public FiscalResultData()
        {
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets the TransactionId.
        /// </summary>
        public string TransactionId { get; private set; }

        /// <summary>
        /// Gets or sets the ElectronicReceipt.
        /// </summary>
        public string ElectronicReceipt { get; set; }

        /// <summary>
        /// Gets the fiscal receipt elements.
        /// </summary>
        public IList<FiscalReceiptElement> FiscalReceiptElements
        {
            get { return _fiscalReceiptElements; }
        }
        #endregion
    }
}
