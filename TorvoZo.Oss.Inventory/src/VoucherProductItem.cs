/*
 * Pairs a Product with a Quantity as one voucher entry; both can be replaced after construction,
 * and nothing checks them for null or range.
 */
using System;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public class VoucherProductItem
    {
        private Product product;
        private TorvoZo.Oss.Common.Quantity quantity;


        public VoucherProductItem(Product product, TorvoZo.Oss.Common.Quantity quantity)
        {
            this.product = product;
            this.quantity = quantity;
        }

        public Product Product
        {
            get { return product; }
            set { product = value; }
        }


        public TorvoZo.Oss.Common.Quantity Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
    }
}
