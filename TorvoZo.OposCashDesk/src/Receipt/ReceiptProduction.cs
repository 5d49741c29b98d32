/*
 * Writes one order, together with client settings, contractors and optional fiscal data, as an
 * indented UTF-8 XML document in memory, and builds the XSLT parameter list. CreateReceiptXML
 * returns the stream rewound to position 0, so a transform can read it straight away; the caller
 * owns the stream and must dispose it. Null values become empty elements rather than missing ones,
 * so the templates always find the same element paths. The only exception is Fiscal, which is left
 * out entirely. CreateArgumentList is independent and carries only the culture name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesServices.FiscalDevices;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Writes an order as the receipt XML the receipt templates (Receipt*.xsl) turn into the printed
    /// receipt: root "Order" with its header data, one "OrderItem" per line (product, consumer category,
    /// quantity and prices), the contractors, the fiscal data and an empty "ReceiptNote" that
    /// CashDeskEngine fills in before printing.
    /// </summary>
    internal static class ReceiptProduction
    {
        public static MemoryStream CreateReceiptXML(Order order, PointOfSaleSalesConfiguration posSalesConfig,
            List<Contractor> contractors, OposClientSettings settings, FiscalResultData fiscalResultData)
        {
            MemoryStream stream = new MemoryStream();
            // UTF8Encoding(false) writes no byte order mark, so the stream starts directly with
            // the XML declaration.
            XmlWriterSettings writerSettings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            // Disposing the writer flushes it into the stream; XmlWriterSettings leaves
            // CloseOutput false by default, so the MemoryStream stays open and can still be
            // returned.
            using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
            {
                writer.WriteStartElement("Order");
                writer.WriteElementString("Id", order.Id.ToString());
                // The "g" format is the short date plus the short time of the current UI culture,
                // so the text varies by culture. The same culture is passed to the templates by
                // CreateArgumentList.
                writer.WriteElementString("Date", order.Date.ToString("g", CultureInfo.CurrentUICulture));
                writer.WriteElementString("ConfirmationNumber", order.ConfirmationNumber ?? "");
                writer.WriteElementString("Price", order.Price == null ? "" : order.Price.ToString());
                // bool.ToString writes "True" or "False", which is the text the templates see.
                writer.WriteElementString("PrintHeader", settings.PrintReceiptHeader.ToString());
                writer.WriteElementString("PointOfSale", settings.ServiceAuthenticationPointOfSale ?? "");
                writer.WriteElementString("User", settings.ServiceAuthenticationUser ?? "");

                writer.WriteStartElement("OrderItems");
                foreach (OrderItem orderItem in order.OrderItems)
                {
                    writer.WriteStartElement("OrderItem");
                    writer.WriteElementString("Quantity", orderItem.Quantity == null ? "" : orderItem.Quantity.ToString());
                    // The name comes from the linked Product when there is one, otherwise from the
                    // item's own ProductName, and is "" when both are null.
                    writer.WriteElementString("ProductName", (orderItem.Product != null ? orderItem.Product.Name : orderItem.ProductName) ?? "");
                    writer.WriteElementString("ConsumerCategory", orderItem.ConsumerCategory == null ? "" : orderItem.ConsumerCategory.DisplayName);
                    writer.WriteElementString("UnitPrice", orderItem.UnitPrice == null ? "" : orderItem.UnitPrice.ToString());
                    writer.WriteElementString("Price", orderItem.Price == null ? "" : orderItem.Price.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("Contractors");
                // The Contractors element is always written and stays empty when the list is null
                // or has no entries.
                if (contractors != null)
                {
                    foreach (Contractor contractor in contractors)
                    {
                        writer.WriteElementString("Contractor", contractor.Name ?? "");
                    }
                }
                writer.WriteEndElement();

                // Unlike the other data, Fiscal is omitted entirely when there is no fiscal data,
                // so templates must test for its presence.
                if (fiscalResultData != null)
                {
                    writer.WriteStartElement("Fiscal");
                    writer.WriteElementString("TransactionId", fiscalResultData.TransactionId ?? "");
                    writer.WriteElementString("ElectronicReceipt", fiscalResultData.ElectronicReceipt ?? "");
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("ReceiptNote");
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
            // The stream is rewound so that a reader starts at the declaration; without this,
            // reading would begin at the end of the stream and find nothing.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// The parameters every receipt template gets: the culture the receipt is printed in.
        /// </summary>
        public static XsltArgumentList CreateArgumentList()
        {
            XsltArgumentList arguments = new XsltArgumentList();
            // The parameter has an empty namespace URI and holds the culture name, for example
            // "de-DE".
            arguments.AddParam("culture", "", CultureInfo.CurrentUICulture.Name);
            return arguments;
        }
    }
}
