using TorvoZo.Oss.Orders;

using System.IO;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Sets a printer xml document to an order as transient information
    /// Used to print order receipt
    /// </summary>
    public class OrderReceipt
    {
        /// <summary>
        /// Both values are kept as given, and the receipt stream is neither copied nor disposed by
        /// this class.
        /// </summary>
        private Order _order;
        private Stream _receiptXML;

        public Order Order
        {
            get { return _order; }
        }

        public Stream ReceiptXML
        {
            get { return _receiptXML; }
        }

        public OrderReceipt(Order order, Stream receiptXML)
        {
            _order = order;
            _receiptXML = receiptXML;
        }


    }
}
