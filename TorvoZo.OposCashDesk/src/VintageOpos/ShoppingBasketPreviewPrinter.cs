/*
 * Prints a shopping basket order, or shows a print preview of it, through a WinForms
 * PrintDocument. Print offers three paths: a printer dialog then preview, a plain preview, or a
 * printer dialog then printing. On each path it runs GetPageCount first, so the footer can show
 * the page number out of the total. pd_PrintPage draws one page per call and keeps its place
 * across calls in _orderItemStartIndex and _page, so these and printDate must be reset before
 * every run. Item heights come from CalculateItemHeight and GetAdditionalProducts, and these must
 * match the drawing code step by step for page breaks to fit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TorvoZo.Oss.Orders;

namespace TorvoZo.OposCashDesk.VintageOpos
{
    internal class ShoppingBasketPreviewPrinter
    {
        private Order _order;
        private bool _printPreview;
        /// <summary>
        /// Matters only when _printPreview is true; a printer dialog then comes before the preview.
        /// </summary>
        private bool _printPrevieWithPrinterSelection;

        /// <summary>
        /// Page currently being drawn; it goes up each time pd_PrintPage breaks a page and returns
        /// to 1 after the last page.
        /// </summary>
        private int _page = 1;
        /// <summary>
        /// Total from GetPageCount, shown in the footer; it stays 1 until a count has run.
        /// </summary>
        private int _pageCount = 1;
        private Form _owner;
        /// <summary>
        /// Index of the first order item not yet drawn; it carries progress from one PrintPage call
        /// to the next.
        /// </summary>
        private int _orderItemStartIndex = 0;
        /// <summary>
        /// Time shown in every footer; it is reset together with the paging state, so all pages of
        /// one run show the same time.
        /// </summary>
        private DateTime printDate = DateTime.Now;

        public ShoppingBasketPreviewPrinter(Form owner, Order order, bool printPreview = false, bool printPrevieWithPrinterSelection = true)
        {
            _order = order;
            _owner = owner;
            _printPreview = printPreview;
            _printPrevieWithPrinterSelection = printPrevieWithPrinterSelection;
        }

        public void Print()
        {
            var pd = new PrintDocument();
            pd.DocumentName = "OPOS.Cash " + TorvoZo.OposCashDesk.Properties.Resources.VintageOpos_ShoppingBasketPreview;
            // Attached before GetPageCount runs, so the counting pass renders through the same
            // handler and sees the same page breaks.
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);

            if (_printPreview && _printPrevieWithPrinterSelection)
            {
                var printDialog = new PrintDialog { Document = pd };

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Counted after the dialog, so the page settings of the chosen printer are
                    // used.
                    _pageCount = GetPageCount(pd);

                    var ppd = new PrintPreviewDialog();
                    ppd.Width = 660;
                    ppd.Height = 1000;
                    ppd.Owner = _owner;
                    ppd.Icon = _owner.Icon;
                    // The preview renders pages only after ShowDialog starts, so the paging state
                    // must be fresh here.
                    _orderItemStartIndex = 0;
                    _page = 1;
                    printDate = DateTime.Now;
                    ppd.Document = pd;
                    ppd.ShowDialog();
                }
            }
            else if (_printPreview)
            {
                _pageCount = GetPageCount(pd);
                _orderItemStartIndex = 0;
                _page = 1;
                printDate = DateTime.Now;

                var ppd = new PrintPreviewDialog();
                ppd.Width = 660;
                ppd.Height = 1000;
                ppd.Owner = _owner;
                ppd.Icon = _owner.Icon;
                ppd.Document = pd;
                ppd.ShowDialog();
            }
            else
            {

                var printDialog = new PrintDialog { Document = pd };

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    _pageCount = GetPageCount(pd);
                    _orderItemStartIndex = 0;
                    _page = 1;
                    printDate = DateTime.Now;

                    pd.Print();
                }
            }

            pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
        }

        /// <summary>
        /// Counts pages by running a full print through PreviewPrintController, which renders into
        /// memory instead of a printer. Every PrintPage raised adds one to count, while the drawing
        /// handler decides the breaks. The paging state is reset before and after, so the real run
        /// starts at the first item, and the original controller is put back.
        /// </summary>
        public int GetPageCount(PrintDocument printDocument)
        {
            _orderItemStartIndex = 0;
            _page = 1;
            printDate = DateTime.Now;
            int count = 0;

            PrintController pc = printDocument.PrintController;
            printDocument.PrintController = new PreviewPrintController();
            printDocument.PrintPage += new PrintPageEventHandler(
                (sender, e) => count++);
            printDocument.Print();
            printDocument.PrintController = pc;

            printDocument.PrintPage -= new PrintPageEventHandler(
                (sender, e) => count++);

            _orderItemStartIndex = 0;
            _page = 1;
            printDate = DateTime.Now;

            return count;
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // With no order nothing is drawn and HasMorePages stays false, so the job is one blank
            // page.
            if (_order == null)
            {
                return;   
            }

            int pageWidth = (int)e.PageSettings.PrintableArea.Width;
            int pageHeight = (int)e.PageSettings.PrintableArea.Height;

            Font f1 = new Font("Arial", 16);
            Font f2 = new Font("Arial", 12);
            Font f3 = new Font("Arial", 9);
            Brush focusBrush = Brushes.Black;
            Brush addBrush = Brushes.DarkGray;
            Pen pen1 = new Pen(focusBrush, 2);

            int y = 50; // y-position of printing
            int xborder = 50;

            SizeF height = e.Graphics.MeasureString("A", f2);
            SizeF height2 = e.Graphics.MeasureString("A", f3);

            // Print title
            string s = "OPOS.Cash " + TorvoZo.OposCashDesk.Properties.Resources.VintageOpos_ShoppingBasketPreview;
            SizeF titleSize = e.Graphics.MeasureString(s, f1);
            // Centres the title between the 50-unit borders. With an 827-wide area and a 300-wide
            // title, x = 50 + (827 - 100 - 300) / 2 = 263.
            Point point = new Point(xborder + (pageWidth - 2 * xborder - (int)(titleSize.Width)) / 2, y);
            e.Graphics.DrawString(s, f1, focusBrush, point);

            y = y + (int)titleSize.Height * 3;

            // Right edge of the quantity column, sized for up to three digits; quantities are
            // right-aligned against it.
            int qtyPos = (int)(e.Graphics.MeasureString("999 x ", f2).Width + 1) + xborder;

            // Top of the footer: 50 units above the bottom, leaving room for one text line and the
            // 6-unit gap below the rule.
            int footerPos = pageHeight - 50 - ((int)height.Height + 6);

            int i = 0;
            foreach (OrderItem oi in _order.OrderItems)
            {
                // Items drawn on earlier pages are skipped; i counts every item so it can be
                // compared with the saved start index.
                if (i < _orderItemStartIndex)
                {
                    i++;
                    continue;
                }

                int itemHeight = CalculateItemHeight(oi, height, height2);
                // The item's first line and its extra lines must fit with 70 units to spare above
                // the footer. Otherwise the footer is drawn, another page is requested, and the
                // item is tried again at the top of the next call.
                if (y + 70 + itemHeight > footerPos)
                {
                    PrintFooter(e, pageWidth, f2, focusBrush, pen1, xborder, footerPos);
                    e.HasMorePages = true;
                    _page++;
                    return;
                }

                // Advanced before drawing, so the next page starts after this item.
                _orderItemStartIndex++;
                i++;

                // Print each article line
                string itemPriceString = oi.OrderItemPrice.Price.Currency.CurrencySymbol + " " + oi.OrderItemPrice.Price.GrossPrice.AmountString;
                string orderItemQuantity = oi.Quantity.Number.ToString() + " x ";

                string orderItemText = oi.ProductName;
                if (oi.ConsumerCategory != null)
                {
                    orderItemText += " - " + oi.ConsumerCategory.DisplayName;
                }

                // Right-aligns the quantity: with qtyPos 110 and "2 x " measuring 28, x is 82.
                int qtyIndent = qtyPos - (int)(e.Graphics.MeasureString(orderItemQuantity, f2).Width + 0.5);
                int priceIndent = pageWidth - xborder - (int)(e.Graphics.MeasureString(itemPriceString, f2).Width + 0.5);

                e.Graphics.DrawString(orderItemQuantity, f2, focusBrush, new Point(qtyIndent, y));
                e.Graphics.DrawString(orderItemText, f2, focusBrush, new Point(xborder + 10 + qtyPos, y));
                e.Graphics.DrawString(itemPriceString, f2, focusBrush, new Point(priceIndent, y));

                TicketOrderItem toi = oi as TicketOrderItem;
                if (toi != null)
                {
                    y = y + (int)height.Height + 4;
                    e.Graphics.DrawString(Properties.Resources.PrintShoppingBasket_ValidFrom + ":" + toi.ValidFrom.ToShortDateString(), f2, focusBrush, new Point(xborder + 10 + qtyPos, y));
                }

                var additionalProducts = GetAdditionalProducts(oi);
                // The first extra line sits one main line below the item, and later ones are
                // spaced by the smaller font, as in CalculateItemHeight.
                bool first = false;
                if (additionalProducts.Count > 0)
                {
                    y = y + (int)height.Height + 4;
                    first = true;
                }

                foreach (string product in additionalProducts)
                {
                    if (!first)
                    {
                        y = y + (int)height2.Height + 2;
                    }
                    else
                    {
                        first = false;
                    }
                    e.Graphics.DrawString(product, f3, addBrush, new Point(xborder + 10 + qtyPos, y));
                }

                // This step and the item's first line are outside the CalculateItemHeight total;
                // the 70-unit margin in the page-break test has to hold them.
                y = y + (int)height.Height + 10;
            }

            // Print sum
            string lineSumString = _order.Price.Currency.CurrencySymbol + " " + _order.Price.GrossPrice.AmountString;
            int priceIndent2 = pageWidth - xborder - (int)(e.Graphics.MeasureString(lineSumString, f2).Width + 0.5);

            e.Graphics.DrawLine(pen1, priceIndent2, y, pageWidth - xborder, y);
            y = y + 6;

            e.Graphics.DrawString(lineSumString, f2, focusBrush, new Point(priceIndent2, y));
            y = y + (int)height.Height + 6;
            e.Graphics.DrawLine(pen1, priceIndent2, y, pageWidth - xborder, y);
            y = y + 4;
            e.Graphics.DrawLine(pen1, priceIndent2, y, pageWidth - xborder, y);

            PrintFooter(e, pageWidth, f2, focusBrush, pen1, xborder, footerPos);

            // Last page: the paging state is reset, so the next render of the document starts from
            // the first item again.
            e.HasMorePages = false;
            _orderItemStartIndex = 0;
            _page = 1;
        }

        /// <summary>
        /// Draws a rule at footerPos, then, on the line below, the print time on the left and the
        /// page number out of the total right-aligned.
        /// </summary>
        private void PrintFooter(PrintPageEventArgs e, int pageWidth, Font textFont, Brush textBrush, Pen linePen, int xBorder, int footerPos)
        {
            int y = footerPos;

            e.Graphics.DrawLine(linePen, xBorder, y, pageWidth - xBorder, y);
            y = y + 6;
            e.Graphics.DrawString(Properties.Resources.PrintShoppingBasket_Printed + ": " + printDate.ToString("G"), textFont, textBrush, new Point(xBorder, y));

            string pageText = Properties.Resources.PrintShoppingBasket_Page + " " + _page.ToString() + "/" + _pageCount.ToString();

            var pageTextSize = e.Graphics.MeasureString(pageText, textFont);
            e.Graphics.DrawString(pageText, textFont, textBrush, new Point(pageWidth - (xBorder + (int)pageTextSize.Width), y));
        }

        /// <summary>
        /// Returns the height below an item's first line, using the same steps as pd_PrintPage: a
        /// line plus 4 for the valid-from line, a line plus 4 before the first extra product, and a
        /// small line plus 2 for each further one. For two extras with fonts 19 and 15 high: 19 + 4
        /// + 15 + 2 = 40.
        /// </summary>
        private int CalculateItemHeight(OrderItem orderItem, SizeF textSize, SizeF addTextSize)
        {
            int itemHeight = 0;

            if (orderItem is TicketOrderItem)
            {
                itemHeight += (int)textSize.Height + 4;
            }

            var additionalProducts = GetAdditionalProducts(orderItem);
            bool first = false;
            if (additionalProducts.Count > 0)
            {
                itemHeight += (int)textSize.Height + 4;
                first = true;
            }

            foreach (string product in additionalProducts)
            {
                if (!first)
                {
                    itemHeight += (int)addTextSize.Height + 2;
                }
                else
                {
                    first = false;
                }
            }

            return itemHeight;
        }

        /// <summary>
        /// Builds the grey sub-lines: for a package, each contained item as "- qty name" and its
        /// own sub-items as "  + qty name", then the item's direct sub-items as "+ qty name".
        /// Quantities are converted to uint before printing, so they appear as whole numbers.
        /// </summary>
        private List<string> GetAdditionalProducts(OrderItem orderItem)
        {
            List<string> ret = new List<string>();

            var packageOrderItem = orderItem as PackageOrderItem;
            if (packageOrderItem != null)
            {
                foreach (OrderItem oi in packageOrderItem.PackageOrderItems)
                {
                    var text = "- " + ((uint)oi.Quantity.Number).ToString() + " " + oi.ProductName;
                    if (oi.ConsumerCategory != null)
                    {
                        text += " -  " + oi.ConsumerCategory.DisplayName;
                    }
                    ret.Add(text);

                    foreach (OrderItem oii in oi.OrderItems)
                    {
                        text = "  + " + ((uint)oii.Quantity.Number).ToString() + " " + oii.ProductName;
                        if (oii.ConsumerCategory != null)
                        {
                            text += " -  " + oii.ConsumerCategory.DisplayName;
                        }
                        ret.Add(text);
                    }
                }
            }

            foreach (OrderItem oi in orderItem.OrderItems)
            {
                var text = "+ " + ((uint)oi.Quantity.Number).ToString() + " " + oi.ProductName;
                if (oi.ConsumerCategory != null)
                {
                    text += " -  " + oi.ConsumerCategory.DisplayName;
                }
                ret.Add(text);
            }

            return ret;
        }
    }       
}
