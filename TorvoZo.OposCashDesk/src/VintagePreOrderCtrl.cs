/*
 * Order table for pre-orders that adds an e-ticket column when any order item allows e-tickets.
 * InitTable and FillTable each pick a layout through ContainsETickets, so both must see the same
 * order for the header columns and row cells to line up. Data rows are filled starting at row 1,
 * and row 0 is not filled by the fill methods.
 */
using System.Windows.Forms;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// derived from VintageOrderCtrl 
    /// customized for OrderPositions of type PreOrderPosition
    /// </summary>
    class VintagePreOrderCtrl : VintageOrderCtrl
    {
        /// <summary>
        /// Returns true at the first item for which GetETicketAllowed is true; returns false for a
        /// null order or an order with no items.
        /// </summary>
        private bool ContainsETickets()
        {
            if (this.Order != null)
            {
                var iter = this.Order.OrderItems.GetEnumerator();
                while (iter.MoveNext())
                {
                    if (VintageOposDoc.GetETicketAllowed(_salesServiceManager, iter.Current))
                        return true;
                }
            }
            return false;
        }

        protected override void FillTable()
        {
            if (ContainsETickets())
                FillTableForETicket();
            else
                FillTableStandard();
        }

        /// <summary>
        /// Column indexes match InitTableStandard: quantity 0, consumer category 1, additional
        /// products 2, price 3.
        /// </summary>
        private void FillTableStandard()
        {
            int row = 1;
            var iter = this.Order.OrderItems.GetEnumerator();
            while (iter.MoveNext())
            {
                SetQuantity(0, row, iter.Current);
                SetConsumerCategory(1, row, iter.Current);
                SetAdditionalProducts(2, row, iter.Current);
                SetPrice(3, row, iter.Current);
                row++;
            }
        }

        /// <summary>
        /// Puts the e-ticket symbol at column 2 and moves additional products and price one column
        /// right, matching InitTableForETicket.
        /// </summary>
        private void FillTableForETicket()
        {
            int row = 1;
            var iter = this.Order.OrderItems.GetEnumerator();
            while (iter.MoveNext())
            {
                SetQuantity(0, row, iter.Current);
                SetConsumerCategory(1, row, iter.Current);
                SetETicketSymbol(2, row, iter.Current);
                SetAdditionalProducts(3, row, iter.Current);
                SetPrice(4, row, iter.Current);
                row++;
            }
        }

        protected override void InitTable()
        {
            if (ContainsETickets())
                InitTableForETicket();
            else
                InitTableStandard();
        }

        private void InitTableStandard()
        {
            // After the base setup come four columns; only the consumer category column stretches
            // to the remaining width, and the others auto-size.
            base.InitTable();
            _table.ColumnCount = 4;
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            SetQuantityHeader(0);
            SetConsumerCategoryHeader(1);
            SetAdditionalProductHeader(2);
            SetPriceHeader(3);
        }

        protected void InitTableForETicket()
        {
            base.InitTable();
            // Five columns, with the consumer category column still the only one that stretches.
            _table.ColumnCount = 5;
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            SetQuantityHeader(0);
            SetConsumerCategoryHeader(1);
            SetETicketSymbolHeader(2);
            SetAdditionalProductHeader(3);
            SetPriceHeader(4);
        }
    }
}
