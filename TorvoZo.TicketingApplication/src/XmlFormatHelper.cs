/*
 * Converts between the ticketing application's internal objects and its XML exchange formats.
 * Price lists are written as a PriceLists document and, in the same pass, turned into product
 * definitions with generated numeric Uids. Incoming XML is parsed into either a production order
 * or a cancelation order, and each entry finds its product through XmlInterface, either by Uid or
 * by contractor, product and category. Production and cancelation results are written back as
 * nested result entries: an entry element is opened on its first detail line and closed later by
 * EndTicketHandlingResultEntry, so every opening must be matched by one closing call. The
 * remaining methods keep an XML history file and write XML elements to the trace.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Common.Financial;
using TorvoZo.TicketingInterface;
using Currency=TorvoZo.Common.Financial.Currency;
using Trace=TorvoZo.Common.Trace.Trace;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// A class that contains methods and values to format and process xml documents
    /// for the ticketing application.
    /// </summary>
    public sealed class XmlFormatHelper
    {
        /// <summary>
        /// Written as the ErrorMessage of a ProductionDetailedResultEntry when no production result
        /// entry is available for an ordered item.
        /// </summary>
        private static string _productionErrorMessage = "Ticket production canceled by user";
        /// <summary>
        /// Written as the ErrorMessage of a CancelationDetailedResultEntry when no cancelation
        /// result entry is available.
        /// </summary>
        private static string _cancelationErrorMessage = "Ticket cancelation aborted by user";

        #region Handling of price lists

        #region Methods

        /// <summary>
        /// Builds product definitions for all price lists and, when writer is not null, also writes
        /// them inside a PriceLists element. A null writer yields only the definitions, with the
        /// same numbering. Each list gets its own block of product numbers: the first list starts
        /// at 10000000 and each later list starts 10000000 higher. For example, a first list whose
        /// two entries have two details and one detail gets 10000000, 10000001 and 10000002, and
        /// the second list starts at 20000000. The blocks stay apart only while a list holds fewer
        /// than 10000000 details.
        /// </summary>
        public static ICollection<ProductDefinition> CreateProductDefinitionAndPriceLists(XmlWriter writer, IList<PriceList> priceLists)
        {
            if (priceLists == null)
            {
                throw new ArgumentNullException("priceLists");
            }

            ICollection<ProductDefinition> productDefinitions = new Collection<ProductDefinition>();
            if (writer != null)
            {
                writer.WriteStartElement("PriceLists");
            }
            uint firstProductNumber = 10000000;
            uint productNumberGap = 10000000;
            Currency currency = Currency.None;

            foreach (PriceList priceList in priceLists)
            {
                // The currency is taken from the first list whose prices name a concrete currency
                // and is then reused for every later list. While it is still None, each further
                // list is asked again, so any list before that point is written with currency
                // None.
                if (currency == Currency.None)
                {
                    currency = GetCurrency(priceList);
                }
                // CreatePriceList receives the block start by value, so the numbers it uses do not
                // come back here. The next block start is added below, whatever number of details
                // this list had.
                foreach (ProductDefinition productDefinition in CreatePriceList(writer, priceList, currency, firstProductNumber)) 
                {
                    productDefinitions.Add(productDefinition);
                }
                firstProductNumber += productNumberGap;
            }
            if (writer != null)
            {
                writer.WriteEndElement();
            }
            return productDefinitions;
        }

        /// <summary>
        /// Creates a xml element with the content of the given <see cref="PriceList"/>.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="priceList">Price list to be processed.</param>
        /// <param name="currency">Currency of the price list.</param>
        /// <param name="productNumber">First product number to be used. The price list uses 
        /// all products as defined in the price list with increasing consecutive numbers.</param>
        private static ICollection<ProductDefinition> CreatePriceList(XmlWriter writer, PriceList priceList, Currency currency, uint productNumber)
        {
            if (priceList == null)
            {
                throw new ArgumentNullException("priceList");
            }
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            ICollection<ProductDefinition> productDefinitions = new Collection<ProductDefinition>();
            if (writer != null)
            {
                // The PriceList element carries the contractor, the currency code and the
                // timestamp, and wraps a Products element. The two end calls below close them
                // again in reverse order.
                writer.WriteStartElement("PriceList");
                writer.WriteAttributeString("ContractorName", priceList.ContractorName);
                writer.WriteAttributeString("Currency", currency.ISOTextCode);
                writer.WriteAttributeString("Timestamp", priceList.Timestamp.ToString());
                writer.WriteStartElement("Products");
            }
            foreach (PriceListEntry priceListEntry in priceList.Products)
            {
                // productNumber is passed by reference so numbering continues across entries. An
                // entry with three details uses three numbers, and the next entry starts right
                // after them.
                foreach (ProductDefinition productDefinition in CreatePriceListEntry(writer, priceListEntry, ref productNumber)) 
                {
                    productDefinitions.Add(productDefinition);
                }
            }
            if (writer != null)
            {
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return productDefinitions;
        }

        /// <summary>
        /// Adds one ProductDefinition per detail of the entry, numbering them from productNumber,
        /// and leaves productNumber one past the last number used so the caller keeps counting. An
        /// entry with no details uses no number but, when there is a writer, still writes a Product
        /// element with empty TicketMedias and DetailedEntries.
        /// </summary>
        private static ICollection<ProductDefinition> CreatePriceListEntry(XmlWriter writer, PriceListEntry priceListEntry, ref uint productNumber)
        {
            if (priceListEntry == null)
            {
                throw new ArgumentNullException("priceListEntry");
            }

            ICollection<ProductDefinition> productDefinitions = new Collection<ProductDefinition>();

            if (writer != null)
            {
                writer.WriteStartElement("Product");
                writer.WriteAttributeString("Name", priceListEntry.ProductName);
                // Packages and tickets share one element and differ only in this attribute. Depot
                // and PreDating hold the boolean's ToString text, and the order reader later
                // parses Depot back with bool.Parse.
                writer.WriteAttributeString("Type", priceListEntry.IsPackage ? "Package" : "Ticket");
                writer.WriteAttributeString("Depot", priceListEntry.DepotPossible.ToString());
                writer.WriteAttributeString("PreDating", priceListEntry.PredatingPossible.ToString());
                writer.WriteStartElement("TicketMedias");
                foreach (string ticketMedia in priceListEntry.TicketMediaTypes)
                {
                    writer.WriteElementString("TicketMedia", ticketMedia);
                }
                writer.WriteEndElement();
                writer.WriteStartElement("DetailedEntries");
            }
            
            // The definition is built whether or not XML is written, so numbering is the same in
            // both modes. The detail element gets the number before it is incremented.
            foreach (PriceListEntryDetails details in priceListEntry.Details)
            {
                if (writer != null)
                {
                    CreatePriceListEntryDetails(writer, details, productNumber);
                }
                var productDefinition = new ProductDefinition( priceListEntry.ContractorName, priceListEntry.ProductName, details.ConsumerCategory, priceListEntry.IsPackage, true, productNumber);
                productDefinition.UnitPrice = details.UnitPrice;
                productDefinitions.Add( productDefinition );
                ++productNumber;
            }
            if (writer != null)
            {
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return productDefinitions;
        }

        /// <summary>
        /// Writes one ProductDetailedEntry whose Uid is the product number in decimal, the same
        /// form the order readers below turn back into a uint with Convert.ToUInt32. The consumer
        /// category is left out when it is empty.
        /// </summary>
        private static void CreatePriceListEntryDetails(XmlWriter writer, PriceListEntryDetails entryDetails, uint productNumber)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (entryDetails == null)
            {
                throw new ArgumentNullException("entryDetails");
            }

            writer.WriteStartElement("ProductDetailedEntry");
            writer.WriteAttributeString("Uid", productNumber.ToString());
            if (!string.IsNullOrEmpty(entryDetails.ConsumerCategory))
            {
                writer.WriteAttributeString("ConsumerCategory", entryDetails.ConsumerCategory);
            }
            // A zero price is written as the placeholder text instead of 0.00. Otherwise the gross
            // amount gets two decimals, so 12.5 becomes 12.50, and the decimal separator follows
            // the current culture.
            string unitPrice = entryDetails.UnitPrice != Price.Zero ? entryDetails.UnitPrice.GrossPrice.Amount.ToString("F2") : "-,--";
            writer.WriteAttributeString("UnitPrice", unitPrice);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the currency used in a price list.
        /// </summary>
        /// <param name="priceList">Price list to extract currency from.</param>
        /// <returns>Currency of price list.</returns>
        private static Currency GetCurrency(PriceList priceList)
        {
            if (priceList == null)
            {
                throw new ArgumentNullException("priceList");
            }
            // Scans entries and details in order and returns the currency of the first non-zero
            // price whose currency is concrete. Unknown, None and Any are skipped, and the
            // currencies of zero prices are never checked. A list whose prices are all zero or
            // non-concrete gives None.
            foreach (PriceListEntry priceListEntry in priceList.Products)
            {
                foreach (PriceListEntryDetails details in priceListEntry.Details)
                {
                    if (details.UnitPrice != Price.Zero)
                    {
                        if (details.UnitPrice.Currency != Currency.Unknown &&
                            details.UnitPrice.Currency != Currency.None &&
                            details.UnitPrice.Currency != Currency.Any)
                        {
                            return details.UnitPrice.Currency;
                        }
                    }
                }
            }
            // no occurrence found: default to none.
            return Currency.None;
        }

        #endregion
        #endregion

        #region Filter functions from/to XML documents to/from internal objects

        /// <summary>
        /// Creates a ticket handling order object from the XML format document.
        /// </summary>
        /// <param name="reader">Xml reader.</param>
        /// <returns>Ticket handling order.</returns>
        public static TicketHandlingOrder GetTicketHandlingOrder(StreamReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The whole stream is loaded into a read-only XPathDocument. The descendant search
            // finds a ProductionOrder element at any depth, not only at the root, and only the
            // first match is used. A document that contains both kinds of element is treated as a
            // production order, because that search runs first.
            IXPathNavigable xpathDocument = new XPathDocument(reader);
            XPathNodeIterator iterator = xpathDocument.CreateNavigator().Select("//ProductionOrder");
            if (iterator.MoveNext())
            {
                return XmlFormatHelper.GetTicketProductionOrder(iterator);
            }
            else
            {
                iterator = xpathDocument.CreateNavigator().Select("//CancelationOrder");
                if (iterator.MoveNext())
                {
                    return XmlFormatHelper.GetTicketCancelationOrder(iterator);
                }
                else
                {
                    throw new InvalidOperationException("No valid root element not found within XML document: Must either be 'ProductionOrder' or 'CancelationOrder'.");
                }
            }
        }

        /// <summary>
        /// Gets the ticket production order.
        /// </summary>
        /// <param name="iterator">Xml iterator.</param>
        /// <returns>Ticket production order.</returns>
        private static TicketProductionOrder GetTicketProductionOrder(XPathNodeIterator iterator)
        {
            if (iterator == null)
            {
                throw new ArgumentNullException("iterator");
            }

            TicketProductionOrder productionOrder = new TicketProductionOrder();
            // Only the order's direct element children are visited, in document order, so entries
            // are added in the order they appear in the XML.
            XPathNodeIterator orderItemIterator = iterator.Current.SelectChildren(XPathNodeType.Element);
            TicketProductionOrderEntry productionOrderEntry = null;

            while (orderItemIterator.MoveNext())
            {
                XPathNavigator itemNode = orderItemIterator.Current;
                if (itemNode.Name == "ProductionOrderEntry")
                {
                    productionOrderEntry = XmlFormatHelper.GetTicketProductionOrderEntry(itemNode);
                }
                else
                {
                    // Trace.Assert reports through the configured trace listeners and then
                    // execution continues. The element is logged as a warning, and the entry
                    // variable is cleared so nothing is added for it.
                    System.Diagnostics.Trace.Assert(false, "Unsupported element for ProductionOrderEntry element: " + itemNode.Name);
                    Trace.Write( "GetTicketProductionOrder() - Unsupported element for ProductionOrderEntry element: " + itemNode.Name, TraceLevel.Warning, "CashDesk", "OSS" );
                    // ignore unknown elements
                    productionOrderEntry = null;
                }

                if (productionOrderEntry != null)
                {
                    productionOrder.AddOrderEntry(productionOrderEntry);
                }
            }
            return productionOrder;
        }

        /// <summary>
        /// Gets a ticket production order entry.
        /// </summary>
        /// <param name="node">Xml node.</param>
        /// <returns>Ticket production order.</returns>
        private static TicketProductionOrderEntry GetTicketProductionOrderEntry(XPathNavigator node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            string uid = null;
            string productName = null;
            string contractorName = null;
            string consumerCategory = null;
            // XPathNavigator.GetAttribute returns an empty string for a missing attribute, so
            // every IsNullOrEmpty check here treats absent and empty attributes alike. When a Uid
            // is present, the name attributes are not read at all and the product is identified
            // only by Uid.
            uid = node.GetAttribute("Uid", node.NamespaceURI);
            if (string.IsNullOrEmpty(uid))    // is (UID undefined OR empty string)?
            {
                productName = node.GetAttribute("ProductName", node.NamespaceURI);
                contractorName = node.GetAttribute("ContractorName", node.NamespaceURI);
                consumerCategory = node.GetAttribute("ConsumerCategory", node.NamespaceURI);
            }
            // Defaults used when attributes are absent: media Keycard, quantity 1, no valid-from
            // date, and Depot false. Values that are present are parsed strictly, so text such as
            // Quantity="two" or Depot="yes" throws a FormatException instead of falling back to
            // the default.
            string ticketMedia = node.GetAttribute("TicketMedia", node.NamespaceURI);
            if (string.IsNullOrEmpty(ticketMedia))
            {
                ticketMedia = "Keycard";
            }
            int quantity = 1;
            string quantityString = node.GetAttribute("Quantity", node.NamespaceURI);
            if (!string.IsNullOrEmpty(quantityString))
            {
                quantity = int.Parse(quantityString);
            }
            DateTime? validFrom = null;
            string validFromString = node.GetAttribute("ValidFrom", node.NamespaceURI);
            if (!string.IsNullOrEmpty(validFromString))
            {
                validFrom = DateTime.Parse(validFromString);
            }
            bool transferExistingCard = false;
            // The Depot attribute sets the transfer-existing-card flag. It is the same attribute
            // name that the price list writes from DepotPossible.
            string transferExistingCardString = node.GetAttribute("Depot", node.NamespaceURI);
            if (!string.IsNullOrEmpty(transferExistingCardString))
            {
                transferExistingCard = bool.Parse(transferExistingCardString);
            }
            string transactionNumber = node.GetAttribute("TransactionNumber", node.NamespaceURI);

            // Without a Uid, both product name and contractor name are required, and the consumer
            // category may stay empty.
            if (string.IsNullOrEmpty(uid))
            {
                if (string.IsNullOrEmpty(productName))
                {
                    throw new InvalidOperationException("Either UID or product name must be defined.");
                }
                if (string.IsNullOrEmpty(contractorName))
                {
                    throw new InvalidOperationException("Either UID or contractor name must be defined.");
                }
            }

            TicketProductionOrderEntry productionOrderEntry = null;
            if (!string.IsNullOrEmpty(uid))
            {
                // Uid path: the product definition supplies the names, the category and the
                // package flag, and the Uid is stored on the entry so result XML can echo it.
                // Convert.ToUInt32 throws for non-numeric or negative text, and the definition's
                // members are read directly, so the lookup must return a definition.
                ProductDefinition productDefinition = XmlInterface.GetProductDefinition(Convert.ToUInt32(uid));
                productionOrderEntry = new TicketProductionOrderEntry(productDefinition.ContractorName, productDefinition.ProductName, productDefinition.ConsumerCategory, quantity, ticketMedia, validFrom, transferExistingCard, transactionNumber, productDefinition.IsPackage);
                productionOrderEntry.Uid = uid;
            }
            else
            {
                // Name path: the names and category come from the XML as written, and the lookup
                // supplies the package flag.
                ProductDefinition productDefinition = XmlInterface.GetProductDefinition(contractorName, productName, consumerCategory);            
                productionOrderEntry = new TicketProductionOrderEntry(contractorName, productName, consumerCategory, quantity, ticketMedia, validFrom, transferExistingCard, transactionNumber, productDefinition.IsPackage);
            }
            
            return productionOrderEntry;
        }

        /// <summary>
        /// Gets a ticket cancelation order.
        /// </summary>
        /// <param name="iterator">Xml iterator.</param>
        /// <returns>Ticket cancelation order.</returns>
        private static TicketCancelationOrder GetTicketCancelationOrder(XPathNodeIterator iterator)
        {
            if (iterator == null)
            {
                throw new ArgumentNullException("iterator");
            }
            TicketCancelationOrder cancelationOrder = new TicketCancelationOrder();
            // Works like the production reader: direct child elements are visited in order,
            // CancelationOrderEntry elements are parsed, and any other element is asserted, logged
            // and skipped.
            XPathNodeIterator orderItemIterator = iterator.Current.SelectChildren(XPathNodeType.Element);
            TicketHandlingOrderEntry cancelationOrderEntry = null;

            while (orderItemIterator.MoveNext())
            {
                XPathNavigator itemNode = orderItemIterator.Current;
                if (itemNode.Name == "CancelationOrderEntry")
                {
                    cancelationOrderEntry = XmlFormatHelper.GetTicketCancelationOrderEntry(itemNode);
                }
                else
                {
                    System.Diagnostics.Trace.Assert(false, "Unsupported element for CancelationOrderEntry element: " + itemNode.Name);
                    Trace.Write( "GetTicketCancelationOrder() - Unsupported element for CancelationOrderEntry element: " + itemNode.Name, TraceLevel.Warning, "CashDesk", "OSS" );
                    // ignore unknown elements
                    cancelationOrderEntry = null;
                }

                if (cancelationOrderEntry != null)
                {
                    cancelationOrder.AddOrderEntry(cancelationOrderEntry);
                }
            }
            return cancelationOrder;
        }

        /// <summary>
        /// Gets a ticket cancelation order entry.
        /// </summary>
        /// <param name="node">Xml node.</param>
        /// <returns>Ticket cancelation order.</returns>
        private static TicketCancelationOrderEntry GetTicketCancelationOrderEntry(XPathNavigator node)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            string uid = null;
            string productName = null;
            string contractorName = null;
            string consumerCategory = null;
            uid = node.GetAttribute("Uid", node.NamespaceURI);
            if (string.IsNullOrEmpty(uid))    // is (UID undefined OR empty string)?
            {
                productName = node.GetAttribute("ProductName", node.NamespaceURI);
                contractorName = node.GetAttribute("ContractorName", node.NamespaceURI);
                consumerCategory = node.GetAttribute("ConsumerCategory", node.NamespaceURI);
            }
            string ticketMedia = node.GetAttribute("TicketMedia", node.NamespaceURI);
            if (string.IsNullOrEmpty(ticketMedia))
            {
                ticketMedia = "Keycard";
            }
            // Unlike production, quantity starts as null, so an entry that only gives a count can
            // be told apart from one that names a product.
            int? quantity = null;
            string quantityString = node.GetAttribute("Quantity", node.NamespaceURI);
            if (!string.IsNullOrEmpty(quantityString))
            {
                quantity = int.Parse(quantityString);
            }

            string transactionNumber = node.GetAttribute("TransactionNumber", node.NamespaceURI);

            // Three forms are accepted: a Uid, a contractor plus a product name, or a Quantity
            // alone. With neither Uid nor Quantity, both names are required, so whenever the
            // count-only branch below runs, quantity has a value. An element with only
            // Quantity="3" becomes a count-only entry of 3, and one with only ProductName throws.
            // ProductName plus Quantity without a contractor falls through to a count-only entry,
            // and the name is dropped.
            if (!quantity.HasValue && string.IsNullOrEmpty(uid))
            {
                if (string.IsNullOrEmpty(productName) || string.IsNullOrEmpty(contractorName))
                {
                    throw new InvalidOperationException("Either product quantity or UID or product name must be defined.");
                }
            }

            TicketCancelationOrderEntry cancelationOrderEntry = null;
            if (!string.IsNullOrEmpty(uid))
            {
                ProductDefinition productDefinition = XmlInterface.GetProductDefinition(Convert.ToUInt32(uid));
                if (!quantity.HasValue)
                {
                    quantity = 1;
                }
                cancelationOrderEntry = new TicketCancelationOrderEntry(productDefinition.ContractorName, productDefinition.ProductName, productDefinition.ConsumerCategory, quantity.Value, ticketMedia, transactionNumber);
                cancelationOrderEntry.Uid = uid;
            }
            else if (!string.IsNullOrEmpty(productName) && !string.IsNullOrEmpty(contractorName))
            {
                ProductDefinition productDefinition = XmlInterface.GetProductDefinition(contractorName, productName, consumerCategory );
                // In both branches that name a product, a missing quantity defaults to 1. In this
                // branch the names and category are taken from the XML.
                if (!quantity.HasValue)
                {
                    quantity = 1;
                }
                cancelationOrderEntry = new TicketCancelationOrderEntry(contractorName, productName, consumerCategory, quantity.Value, ticketMedia, transactionNumber);
            }
            else
            {
                // Count-only entry: it carries no product identity, only the number of items to
                // cancel.
                cancelationOrderEntry = new TicketCancelationOrderEntry(quantity.Value);
            }
            return cancelationOrderEntry;
        }

        #region Production

        /// <summary>
        /// Creates a ticket production result.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="productionResult">Ticket production result.</param>
        /// <param name="productionOrder">Orginal Ticket order.</param>
        /// <param name="currency">Currency of the result.</param>
        public static void CreateTicketProductionResult(XmlWriter writer, TicketProductionResult productionResult, TicketProductionOrder productionOrder, Currency currency)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (productionResult == null)
            {
                throw new ArgumentNullException("productionResult");
            }
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            // Output shape: a ProductionResult with Currency and a ProductionResultEntries
            // element, then, for each order entry, either a ProductionResultEntry holding
            // DetailedResultEntries or a self-closed MerchandizeProductResultEntry.
            writer.WriteStartElement("ProductionResult");
            writer.WriteAttributeString("Currency", currency.ISOTextCode);

            writer.WriteStartElement("ProductionResultEntries");

            bool productionEntryOpened = false;
            // resultIndex is one cursor into the flat result list, shared by all order entries.
            // Order entries are matched to results purely by position, and sub-entries are
            // consumed right after their parent. productionOrder is read without a null check, so
            // it must not be null.
            int resultIndex = 0;

            foreach (TicketProductionOrderEntry orderEntry in productionOrder.OrderEntries) 
            {
                bool createEntry = true;
                Price? itemPrice = null;
                //
                // get base price for a package...
                Price packagePrice = Price.Zero;

                //
                // is this the regular production of a ticket, i.e. not the production of a package?
                ProductDefinition productDefinition = null;
                // The definition is looked up by Uid when the entry has one, otherwise by names.
                // Here it only decides whether a per-item price is reported.
                if( !string.IsNullOrEmpty( orderEntry.Uid ) )
                {
                    productDefinition = XmlInterface.GetProductDefinition( Convert.ToUInt32( orderEntry.Uid ) );
                }
                else
                {
                    productDefinition = XmlInterface.GetProductDefinition( orderEntry.ContractorName, orderEntry.ProductName, orderEntry.ConsumerCategory );
                }

                productionEntryOpened = false;
                // One pass per ordered item. The loop stops early when the result list runs out,
                // so with fewer results than ordered items, the remaining items get no detail
                // line.
                for (int i = 0; i < orderEntry.ProductQuantity; i++)
                {
                    TicketProductionResultEntry productionResultEntry = null;
                    if( productionResult.ResultEntriesCount <= resultIndex )
                    {
                        break;
                    }
                    // The cursor moves on before the check, so resultIndex - 1 is the index of the
                    // entry just taken. The check may replace a successful package entry with a
                    // copy that carries a failed sub-entry's error message.
                    productionResultEntry = (TicketProductionResultEntry) productionResult.GetResultEntry(resultIndex++);
                    
                    // check if the result has been processed correctly and sometimes error messages are missing - e.g. in case of soft errors with the DB
                    productionResultEntry = CheckAndCorrectProductionResultEntry( productionResultEntry, productionResult, resultIndex - 1 );
                
                    // packagePrice is set only from a non-zero order item price of an overall
                    // successful result and is not reset inside the item loop. A later item
                    // without its own price therefore keeps the price of an earlier item of the
                    // same order entry.
                    if( productionResult.Successful && productionResultEntry != null && productionResultEntry.OrderItemPrice != Price.Zero )
                    {
                        packagePrice = productionResultEntry.OrderItemPrice;
                    }
                
                    // compute the price per unit in case that no package is processed
                
                    itemPrice = null;
                    // Unit prices are reported only for non-package products, or when no
                    // definition was found, and only for successful results. Packages report their
                    // amount through packagePrice instead.
                    if( productDefinition == null || (productDefinition != null && productDefinition.IsPackage == false) )
                    {
                        if( productionResult.Successful && productionResultEntry != null && productionResultEntry.Successful == true )
                        {
                            itemPrice = productionResultEntry.UnitPrice;
                        }
                    }
                
                    // A true return means the result was merchandise, written as a complete
                    // element, so nothing is left open and the remaining items of this order entry
                    // are not processed. createEntry is true only on the first pass, so the
                    // ProductionResultEntry and its DetailedResultEntries wrapper are opened once,
                    // and later passes only add detail lines.
                    if (CreateTicketProductionResultEntry(writer, productionResult.Successful, productionResultEntry, orderEntry, packagePrice, itemPrice, createEntry)) 
                    {
                        productionEntryOpened = false;
                        break;
                    }                   
                
                    createEntry = false;
                    productionEntryOpened = true;
                
                    //
                    // check for additional ticket or merchandise - its listed like entries in a package - and we need to report them as well..
                    TicketProductionResultEntry infoEntry = null;
                    // Results flagged as SubEntry right after the item belong to it; they are
                    // written and consumed here, which leaves the cursor on the next top-level
                    // result. The scan stops without consuming at the first non-sub entry, or
                    // right after consuming a failed sub-entry, for which nothing is written.
                    bool addNext = false;
                    while( productionResult.ResultEntriesCount > resultIndex && addNext == false )
                    {
                        infoEntry = productionResult.GetResultEntry( resultIndex ) as TicketProductionResultEntry;

                        if( infoEntry.SubEntry )
                        {
                            addNext = CreateAdditionalTicketProductionResultEntry( writer, infoEntry );
                            resultIndex ++;                        
                        }
                        else
                        {
                            addNext = true;
                        }
                    }
                    

                    // in case of error with a package we abort to produce any items more than once because the controller runs into a loop 
                    // (i.e. repeats to produce the same package again)
                    if( addNext == true && orderEntry.IsPackageItem && orderEntry.ProductQuantity > 1 )
                    {
                        // addNext is also true whenever the scan stopped at a following top-level
                        // result. For a package order entry with a quantity above one, the item
                        // loop therefore ends after the first item in that case too.
                        break;
                    }                                           
                }
                
                // Closes the DetailedResultEntries and ProductionResultEntry opened on the first
                // pass. This is skipped when nothing was opened, for example for merchandise or
                // when no result was left for this order entry.
                if (productionEntryOpened) 
                {
                    EndTicketHandlingResultEntry(writer);
                }
            }
            
            // These close ProductionResultEntries and then ProductionResult.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Only a successful top-level package entry is checked. Starting at the next index, it
        /// scans the following entries while they are sub-entries. The first failed sub-entry
        /// yields a new entry with the package's names, count, ticket flag, order item price and
        /// package flag, but with the sub-entry's error message. A following top-level entry, or
        /// the end of the list, ends the scan, and the original entry is returned. For results
        /// [package, sub ok, sub failed, next], the message of the third entry is used.
        /// </summary>
        private static TicketProductionResultEntry CheckAndCorrectProductionResultEntry( TicketProductionResultEntry productionResultEntry, TicketHandlingResult  productionResult, int verifyStartIdx )
        {
            if (productionResult == null)
            {
                throw new ArgumentNullException("productionResult");
            }
            if (productionResultEntry == null)
            {
                throw new ArgumentNullException("productionResultEntry");
            }

            if( productionResultEntry.IsPackage && productionResultEntry.SubEntry == false && productionResultEntry.Successful == true )
            {
                //
                // collect additional elements belonging to the same package...
                int collectIndex = 1;
                TicketProductionResultEntry nextEntry = null;
                for( bool cont = false; productionResult.ResultEntriesCount > verifyStartIdx + collectIndex && cont == false ; collectIndex ++ )
                {
                    nextEntry = productionResult.GetResultEntry( verifyStartIdx + collectIndex ) as TicketProductionResultEntry;
                    if( nextEntry.SubEntry == false )
                    {
                        cont = true;
                    }
                    else if( nextEntry.Successful == false )
                    {
                        //
                        // the most inner  production result has sought - we know use this for the error message..
                        return new TicketProductionResultEntry( productionResultEntry.ContractorName, productionResultEntry.ProductName, productionResultEntry.ConsumerCategory, productionResultEntry.TicketItemCount, nextEntry.ErrorMessage, productionResultEntry.Ticket, productionResultEntry.SubEntry ) { OrderItemPrice = productionResultEntry.OrderItemPrice, IsPackage = productionResultEntry.IsPackage } ;
                    }
                }
            }

            return productionResultEntry;
        }

        /// <summary>
        /// Creates a ticket production result entry.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="productionSuccessful">Status of ticket production.</param>
        /// <param name="productionResultEntry">Ticket production result entry.</param>
        /// <param name="productionOrderEntry">Ticket production order entry.</param>
        /// <returns>true if subsequent result entries may not be handled, false otherwise.</returns>
        private static bool CreateTicketProductionResultEntry(XmlWriter writer, bool productionSuccessful, TicketProductionResultEntry productionResultEntry, 
                                                              TicketProductionOrderEntry productionOrderEntry, Price totalPrice, Price? unitPrice, bool createEntry)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (productionOrderEntry == null)
            {
                throw new ArgumentNullException("productionOrderEntry");
            }

            // An entry that is neither ticket nor package is merchandise. It is written as one
            // closed element, and true is returned so the caller stops its item loop. Tickets and
            // packages get the shared entry header only when createEntry is set and always add one
            // detail line; the false return leaves the header open for the caller to close.
            if (productionResultEntry != null &&
                productionResultEntry.Ticket == false && productionResultEntry.IsPackage == false)
            {
                CreateMerchandizeProductResultEntry(writer, productionResultEntry, productionOrderEntry, totalPrice, unitPrice);
                return true;
            }
            else
            {
                //
                // this is the ticket entry of a package or non-package ticket...
                if (createEntry)
                {                
                    writer.WriteStartElement("ProductionResultEntry");
                    // Uid, ConsumerCategory and TransactionNumber are written only when set.
                    // Quantity is the ordered quantity, not the number of results, and TotalPrice
                    // appears only when the passed price is non-zero.
                    if (!string.IsNullOrEmpty(productionOrderEntry.Uid))
                    {
                        writer.WriteAttributeString("Uid", productionOrderEntry.Uid);
                    }
                    writer.WriteAttributeString("ProductName", productionOrderEntry.ProductName);
                    writer.WriteAttributeString("ContractorName", productionOrderEntry.ContractorName);
                    if (!string.IsNullOrEmpty(productionOrderEntry.ConsumerCategory))
                    {
                        writer.WriteAttributeString("ConsumerCategory", productionOrderEntry.ConsumerCategory);
                    }
                    if (!string.IsNullOrEmpty(productionOrderEntry.TransactionNumber))
                    {
                        writer.WriteAttributeString("TransactionNumber", productionOrderEntry.TransactionNumber);
                    }
                    writer.WriteAttributeString("Quantity", productionOrderEntry.ProductQuantity.ToString());
                    if (totalPrice != Price.Zero)
                    {
                        writer.WriteAttributeString("TotalPrice", totalPrice.GrossPrice.Amount.ToString("F2"));
                    }
                    writer.WriteStartElement("DetailedResultEntries");
                }

                CreateTicketProductionDetailedResultEntry( writer, productionSuccessful, productionResultEntry, unitPrice );
                return false;
            }
        }

        /// <summary>
        /// Closes the two elements opened with a result entry header: first the
        /// DetailedResultEntries wrapper, then the entry itself. Production and cancelation both
        /// use it, so each header written with createEntry true needs exactly one call.
        /// </summary>
        private static void EndTicketHandlingResultEntry(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates a ticket production result entry for a merchandize product.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="productionResultEntry">Ticket production result entry.</param>
        private static void CreateMerchandizeProductResultEntry(XmlWriter writer, TicketProductionResultEntry productionResultEntry, 
                                                                                  TicketProductionOrderEntry productionOrderEntry, Price totalPrice, Price? unitPrice)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (productionResultEntry == null)
            {
                throw new ArgumentNullException("productionResultEntry");
            }
            if (productionOrderEntry == null)
            {
                throw new ArgumentNullException("productionOrderEntry");
            }

            writer.WriteStartElement("MerchandizeProductResultEntry");
            if (!string.IsNullOrEmpty(productionOrderEntry.Uid))
            {
                writer.WriteAttributeString("Uid", productionOrderEntry.Uid);
            }
            writer.WriteAttributeString("ProductName", productionOrderEntry.ProductName);
            if (!string.IsNullOrEmpty(productionOrderEntry.ContractorName))
            {
                writer.WriteAttributeString("ContractorName", productionOrderEntry.ContractorName);
            }
            if (!string.IsNullOrEmpty(productionOrderEntry.ConsumerCategory))
            {
                writer.WriteAttributeString("ConsumerCategory", productionOrderEntry.ConsumerCategory);
            }
            if (!string.IsNullOrEmpty(productionOrderEntry.TransactionNumber))
            {
                writer.WriteAttributeString("TransactionNumber", productionOrderEntry.TransactionNumber);
            }
            // UnitPrice is added only when the result covers more than one item and a non-zero
            // unit price was passed. The caller passes a unit price only for successful
            // non-package results.
            if (productionResultEntry.TicketItemCount > 1 && unitPrice.HasValue && unitPrice.Value != Price.Zero)
            {
                writer.WriteAttributeString("UnitPrice", unitPrice.Value.GrossPrice.Amount.ToString("F2"));
            }
            writer.WriteAttributeString("Quantity", productionOrderEntry.ProductQuantity.ToString());
            // TaxRate is written only together with a non-zero TotalPrice.
            if (totalPrice != Price.Zero)
            {
                writer.WriteAttributeString("TotalPrice", totalPrice.GrossPrice.Amount.ToString("F2"));
                writer.WriteAttributeString("TaxRate", productionResultEntry.TaxRate.ToString("F2"));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates a ticket production detailed result entry.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="productionSuccessful">Status of ticket production.</param>
        /// <param name="productionResultEntry">Ticket production result entry.</param>
        private static void CreateTicketProductionDetailedResultEntry(XmlWriter writer, bool productionSuccessful, 
                                                                      TicketProductionResultEntry productionResultEntry, Price? unitPrice)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // A successful result with neither identification nor permission serial number
            // produces no detail line at all. A null entry is written as a failure with the
            // production cancel message.
            if (productionResultEntry != null &&
                productionResultEntry.Identification == null && productionResultEntry.PermissionSerialNumber == null && productionResultEntry.Successful == true)
            {
                return;
            }

            writer.WriteStartElement("ProductionDetailedResultEntry");
            if (productionResultEntry != null)
            {
                // Successful combines the overall production status with the entry's own status,
                // so an item that succeeded inside a failed production is reported as not
                // successful. The nested details, however, follow the entry's own flag.
                writer.WriteAttributeString("Successful", (productionSuccessful && productionResultEntry.Successful).ToString());
                if (productionResultEntry.Successful)
                {
                    if (productionResultEntry.Identification != null)
                    {
                        // A DataCarrierDescriptor is labelled Keycard and any other identification
                        // Barcode. The type check below throws NotSupportedException for an
                        // identification that is not a barcode identification either.
                        writer.WriteAttributeString("TicketMedia", productionResultEntry.Identification is DataCarrierDescriptor ? "Keycard" : "Barcode");
                    }
                    if (unitPrice.HasValue)
                    {
                        // The per-item price passed by the caller is written as this line's
                        // TotalPrice.
                        writer.WriteAttributeString("TotalPrice", unitPrice.Value.GrossPrice.Amount.ToString("F2"));
                        writer.WriteAttributeString("TaxRate", productionResultEntry.TaxRate.ToString("F2"));
                    }
                    if (productionResultEntry.Identification != null)
                    {
                        DataCarrierDescriptor dc = productionResultEntry.Identification as DataCarrierDescriptor;
                        if (dc != null)
                        {
                            writer.WriteStartElement("KeycardIdentification");
                            writer.WriteElementString("ChipId", dc.ChipId.ToString());
                            writer.WriteElementString("SerialNumber", dc.SerialNumber.ToString());
                            writer.WriteElementString("Luhn", dc.LuhnNumber.ToString());
                            writer.WriteEndElement();
                        }
                        else
                        {                    
                            BarcodeTicketIdentification bti = productionResultEntry.Identification as BarcodeTicketIdentification;
                            if (bti != null)
                            {
                                writer.WriteStartElement("BarcodeIdentification");
                                writer.WriteElementString("Id", bti.TicketId);
                                writer.WriteElementString("Symbology", ConvertBarcodeSymbology(bti.Symbology));
                                writer.WriteEndElement();
                            }
                            else
                            {
                                throw new NotSupportedException("Unknown identification type found: " + productionResultEntry.Identification.ToString());
                            }
                        }
                    }
                    // Written for every successful entry that reaches this point, whether or not
                    // an identification was present.
                    writer.WriteElementString("PermissionSerialNumber", productionResultEntry.PermissionSerialNumber);
                }
                else
                {
                    writer.WriteAttributeString("ErrorMessage", productionResultEntry.ErrorMessage);
                }
            }
            else
            {
                writer.WriteAttributeString("Successful", bool.FalseString);
                writer.WriteAttributeString("ErrorMessage", _productionErrorMessage);
            }
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Creates a ticket production result entry.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="productionResultEntry">Ticket production result entry.</param>
        private static bool CreateAdditionalTicketProductionResultEntry(XmlWriter writer, 
                                                                        TicketProductionResultEntry productionResultEntry)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (productionResultEntry == null)
            {
                throw new ArgumentNullException("productionResultEntry");
            }
            
            // A failed sub-entry writes nothing and returns true, which ends the caller's
            // sub-entry scan. A successful one returns false, so the scan goes on.
            if (productionResultEntry.Successful == false)
            {
                return true;
            }                    

                // Sub-entries with an identification are extra tickets and use the detail element
                // name. Those without one are reported as AdditionalProductEntry.
                string tag = productionResultEntry.Identification != null ? "ProductionDetailedResultEntry" : "AdditionalProductEntry";
            
                writer.WriteStartElement( tag);
                // Always True here, since failed entries have already returned above.
                writer.WriteAttributeString("Successful", productionResultEntry.Successful.ToString());
                writer.WriteAttributeString("ProductName", productionResultEntry.ProductName );
                if (productionResultEntry.Identification != null)
                {
                    writer.WriteAttributeString("TicketMedia", productionResultEntry.Identification is DataCarrierDescriptor ? "Keycard" : "Barcode");                
                }            
                Price unitPrice = Price.Zero;
                unitPrice = productionResultEntry.UnitPrice;
                // Price attributes appear only for a non-zero unit price. TotalPrice is the unit
                // price times the item count, so a unit price of 4.50 with 3 items gives 13.50.
                // UnitPrice and Quantity are added only when the count is above one, and Deposit
                // only when it is set.
                if (unitPrice != Price.Zero)
                {
                    if (productionResultEntry.TicketItemCount > 1)
                    {
                        writer.WriteAttributeString("UnitPrice", unitPrice.GrossPrice.Amount.ToString("F2"));
                        writer.WriteAttributeString("Quantity", productionResultEntry.TicketItemCount.ToString());
                    }
                    writer.WriteAttributeString("TotalPrice", (unitPrice * (decimal)productionResultEntry.TicketItemCount).GrossPrice.Amount.ToString("F2"));
                    writer.WriteAttributeString("TaxRate", productionResultEntry.TaxRate.ToString("F2"));
                    if (productionResultEntry.Deposit)
                    {
                        writer.WriteAttributeString("Deposit", productionResultEntry.Deposit.ToString());
                    }
                }
                if (productionResultEntry.Identification != null)
                {
                    DataCarrierDescriptor dc = productionResultEntry.Identification as DataCarrierDescriptor;
                    if (dc != null)
                    {
                        writer.WriteStartElement("KeycardIdentification");
                        writer.WriteElementString("ChipId", dc.ChipId.ToString());
                        writer.WriteElementString("SerialNumber", dc.SerialNumber.ToString());
                        writer.WriteElementString("Luhn", dc.LuhnNumber.ToString());
                        writer.WriteEndElement();
                    }
                    else
                    {                    
                        BarcodeTicketIdentification bti = productionResultEntry.Identification as BarcodeTicketIdentification;
                        if (bti != null)
                        {
                            writer.WriteStartElement("BarcodeIdentification");
                            writer.WriteElementString("Id", bti.TicketId);
                            writer.WriteElementString("Symbology", ConvertBarcodeSymbology(bti.Symbology));
                            writer.WriteEndElement();
                        }
                        else
                        {
                            throw new NotSupportedException("Unknown identification type found: " + productionResultEntry.Identification.ToString());
                        }
                    }
                    writer.WriteElementString("PermissionSerialNumber", productionResultEntry.PermissionSerialNumber);
                }
                writer.WriteEndElement();
            
            return false;
        }
        #endregion
        #region Cancelation

        /// <summary>
        /// Creates a ticket cancelation result.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="cancelationResult">Ticket cancelation result.</param>
        /// <param name="cancelationOrder">Ticket handling order.</param>
        /// <param name="currency">Currency of the result.</param>
        public static void CreateTicketCancelationResult(XmlWriter writer, TicketCancelationResult cancelationResult, 
                                                         TicketCancelationOrder cancelationOrder, Currency currency)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            if (cancelationResult == null)
            {
                throw new ArgumentNullException("cancelationResult");
            }
            if (currency == null)
            {
                throw new ArgumentNullException("currency");
            }

            // Output: a CancelationResult with Currency and a CancelationResultEntries element,
            // one CancelationResultEntry per group of matching results, plus a placeholder entry
            // for items that got no result.
            writer.WriteStartElement("CancelationResult");
            writer.WriteAttributeString("Currency", currency.ISOTextCode);
            writer.WriteStartElement("CancelationResultEntries");

            // numberOfProducts tracks ordered items not yet covered by a result. Whatever is still
            // positive at the end is reported as aborted.
            int numberOfProducts = 0;

            // An order is detailed when every entry names a contractor, a product and a ticket
            // media. An order with no entries also counts as detailed and writes no groups.
            // Detailed orders are matched entry by entry; other orders are matched by grouping the
            // results themselves.
            if (IsDetailedOrder(cancelationOrder))
            {
                ((List<TicketHandlingOrderEntry>)cancelationOrder.OrderEntries).Sort(SortOrderEntry);

                // The entries were first sorted in place by contractor, product and category,
                // which needs OrderEntries to be a List at run time, or the cast throws. The count
                // check is cumulative: if entry A ordered 1 and 2 results match it, the count
                // drops to -1, so a next entry B ordering 1 only brings it to 0 and B is skipped.
                // Matched results are not marked as used, so two entries for the same product both
                // get the same results.
                foreach (TicketCancelationOrderEntry orderEntry in cancelationOrder.OrderEntries)
                {
                    numberOfProducts += orderEntry.ProductQuantity;
                    if (numberOfProducts > 0)
                    {
                        List<TicketHandlingResultEntry> matchingResults = GetMatchingCancelationResults(orderEntry, cancelationResult.ResultEntries);
                        CreateTicketCancelationResult2(writer, orderEntry, matchingResults);
                        numberOfProducts -= matchingResults.Count;
                    }
                }
            }
            else
            {
                // In this branch the expected count comes from the first order entry alone.
                if (cancelationOrder.OrderEntriesCount > 0)
                {
                    numberOfProducts = cancelationOrder.GetOrderEntry(0).ProductQuantity;
                }

                int startIdx = 0;
                List<TicketHandlingResultEntry> matchingEntries;

                // The loop runs over all result indexes. An index whose key was already grouped
                // earlier gives null and is skipped.
                do
                {
                    // The do-while runs once even for an empty result list; index 0 then returns
                    // null and nothing is written. Groups have no order entry, so their headers
                    // carry no Uid or TransactionNumber.
                    matchingEntries = GetMatchingCancelationResults(startIdx, cancelationResult);
                    startIdx++;
                    if (matchingEntries != null)
                    {
                        CreateTicketCancelationResult2(writer, null, matchingEntries);
                        numberOfProducts -= matchingEntries.Count;
                    }
                } while (startIdx < cancelationResult.ResultEntriesCount);
            }

            // Leftover items produce one placeholder entry named "-" with one detail line per
            // missing item. For 2 missing items, the first call writes the header, both calls add
            // a detail line, and the entry is then closed. Quantity is passed as null, so the
            // Quantity attribute comes from the placeholder order entry.
            if (numberOfProducts > 0)
            {
                //
                // cancelation aborted
                TicketCancelationResultEntry entry = new TicketCancelationResultEntry( "-", "-", string.Empty, "Cancelation aborted" );
                TicketCancelationOrderEntry orderEntry = new TicketCancelationOrderEntry( numberOfProducts );
                bool create = true;
                for( int i = 0; i < numberOfProducts; ++i )
                {
                    CreateTicketCancelationResultEntry( writer, entry, orderEntry, Price.Zero, null, null, create );
                    create = false;
                }
                EndTicketHandlingResultEntry(writer);
            }
            
            writer.WriteEndElement();// "CancelationResultEntries"
            writer.WriteEndElement(); // "CancelationResult"
        }

        /// <summary>
        /// Writes one entry header and one detail line per matching result, then closes the header;
        /// an empty list writes nothing. Quantity is the number of matches, not the ordered
        /// quantity, and ticketOrderEntry may be null for grouped results.
        /// </summary>
        private static void CreateTicketCancelationResult2(XmlWriter writer, TicketCancelationOrderEntry ticketOrderEntry, List<TicketHandlingResultEntry> matchingResults)
        {
            bool orderEntryOpened = false;
            bool createEntry = true;
            int? quantity = matchingResults.Count;
            Price? unitPrice;
            Price totalPrice = Price.Zero;
            foreach (TicketCancelationResultEntry resultEntry in matchingResults)
            {
                // The negated refund times the match count is recomputed for each result, but only
                // the header written on the first pass uses it. The total therefore rests on the
                // first result's refund: 3 matches with a refund of 12.00 give -36.00. Failed
                // results get no unit price, so their detail lines show no amount.
                totalPrice = -resultEntry.MoneyBack * matchingResults.Count;
                unitPrice = null;
                if (resultEntry.Successful)
                {
                    unitPrice = resultEntry.MoneyBack;
                }
                CreateTicketCancelationResultEntry(writer, resultEntry, ticketOrderEntry, totalPrice, unitPrice, quantity, createEntry);
                orderEntryOpened = true;
                createEntry = false;
            }

            if (orderEntryOpened)
            {
                EndTicketHandlingResultEntry(writer);
                orderEntryOpened = false;
            }
        }

        /// <summary>
        /// Creates a ticket cancelation result entry.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="cancelationResultEntry">Ticket cancelation result entry.</param>
        /// <param name="cancelationOrderEntry">Ticket cancelation order entry.</param>
        private static void CreateTicketCancelationResultEntry(XmlWriter writer, TicketCancelationResultEntry cancelationResultEntry, TicketCancelationOrderEntry cancelationOrderEntry,
                                                               Price totalPrice, Price? unitPrice, int? quantity, bool createEntry)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // The header is written only when createEntry is set. Later calls add just a detail
            // line inside the DetailedResultEntries element that is still open.
            if (createEntry)
            {
                writer.WriteStartElement("CancelationResultEntry");
                if (cancelationOrderEntry != null && !string.IsNullOrEmpty(cancelationOrderEntry.Uid))
                {
                    writer.WriteAttributeString("Uid", cancelationOrderEntry.Uid);
                }
                writer.WriteAttributeString("ProductName", cancelationResultEntry.ProductName);
                writer.WriteAttributeString("ContractorName", cancelationResultEntry.ContractorName);
                if (!string.IsNullOrEmpty(cancelationResultEntry.ConsumerCategory))
                {
                    writer.WriteAttributeString("ConsumerCategory", cancelationResultEntry.ConsumerCategory);
                }
                if (cancelationOrderEntry != null && !string.IsNullOrEmpty(cancelationOrderEntry.TransactionNumber))
                {
                    writer.WriteAttributeString("TransactionNumber", cancelationOrderEntry.TransactionNumber);
                }
                // Quantity precedence: an explicit count first, then the order entry's quantity,
                // otherwise no attribute at all. TotalPrice is left out when it is zero, as it is
                // for the placeholder entry.
                int? quant = null;
                if (quantity != null)
                {
                    quant = quantity.Value;
                }
                else if (cancelationOrderEntry != null)
                {
                    quant = cancelationOrderEntry.ProductQuantity;
                }
                if (quant != null)
                {
                    writer.WriteAttributeString("Quantity", quant.Value.ToString());
                }
                if (totalPrice != Price.Zero)
                {
                    writer.WriteAttributeString("TotalPrice", totalPrice.GrossPrice.Amount.ToString("F2"));
                }
                writer.WriteStartElement("DetailedResultEntries");
            }

            CreateTicketCancelationDetailedResultEntry(writer, cancelationResultEntry, unitPrice);
        }

        /// <summary>
        /// Creates a ticket cancelation detailed result entry.
        /// </summary>
        /// <param name="writer">Xml writer.</param>
        /// <param name="cancelationResultEntry">Ticket cancelation result entry.</param>
        private static void CreateTicketCancelationDetailedResultEntry(XmlWriter writer, 
                                                                       TicketCancelationResultEntry cancelationResultEntry, Price? unitPrice)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // MoneyBack is written only for a successful result with a unit price, and TaxRate
            // only when it is non-zero. A failed result writes its ErrorMessage, and a null entry
            // writes the cancelation message.
            writer.WriteStartElement("CancelationDetailedResultEntry");
            if (cancelationResultEntry != null)
            {
                writer.WriteAttributeString("Successful", cancelationResultEntry.Successful.ToString());
                if (cancelationResultEntry.Successful)
                {
                    if (unitPrice.HasValue)
                    {
                        writer.WriteAttributeString("MoneyBack", unitPrice.Value.GrossPrice.Amount.ToString("F2"));
                        if (cancelationResultEntry.TaxRate != 0M)
                        {
                            writer.WriteAttributeString("TaxRate", cancelationResultEntry.TaxRate.ToString("F2"));
                        }
                    }
                }
                else
                {
                    writer.WriteAttributeString("ErrorMessage", cancelationResultEntry.ErrorMessage);
                }
            }
            else
            {
                writer.WriteAttributeString("Successful", bool.FalseString);
                writer.WriteAttributeString("ErrorMessage", _cancelationErrorMessage);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the list of results matching the order entry.
        /// </summary>
        /// <param name="orderEntry">Order entry.</param>
        /// <param name="resultEntries">Result entries to search in.</param>
        /// <returns>List of matching result entries.</returns>
        private static List<TicketHandlingResultEntry> GetMatchingCancelationResults(TicketCancelationOrderEntry orderEntry, IEnumerable<TicketHandlingResultEntry> resultEntries)
        {
            if (orderEntry == null)
            {
                throw new ArgumentNullException("orderEntry");
            }

            List<TicketHandlingResultEntry> matchingResults = new List<TicketHandlingResultEntry>();
            // Contractor and product are compared case-insensitively. The consumer category is
            // compared only when the order entry has one, and then with case-sensitive ordinal
            // equality, so an order entry without a category matches every category of that
            // product. Results keep their original order, and resultEntries must not be null.
            foreach (TicketHandlingResultEntry resultEntry in resultEntries)
            {
                if (orderEntry.ContractorName.Equals(resultEntry.ContractorName, StringComparison.OrdinalIgnoreCase) &&
                    orderEntry.ProductName.Equals(resultEntry.ProductName, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(orderEntry.ConsumerCategory) ||
                        (!string.IsNullOrEmpty(orderEntry.ConsumerCategory) && orderEntry.ConsumerCategory.Equals(resultEntry.ConsumerCategory)))
                    {
                        matchingResults.Add(resultEntry);
                    }
                }
            }

            return matchingResults;
        }

        /// <summary>
        /// Gets the list of results matching the order entry.
        /// </summary>
        /// <param name="startIdx">Order entry start index.</param>
        /// <param name="result">Result entries to search in.</param>
        /// <returns>List of matching result entries.</returns>
        private static List<TicketHandlingResultEntry> GetMatchingCancelationResults(int startIdx, TicketHandlingResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // An index past the end gives null, which the caller treats as nothing to write.
            if (startIdx >= result.ResultEntriesCount)
                return null;

            TicketCancelationResultEntry resultEntry = (TicketCancelationResultEntry)result.GetResultEntry(startIdx);

            // Returns null when an earlier result already has this key, so each group is written
            // once, at the index of its first member. For results A, B, A, the three indices
            // return [A, A], [B] and null. If this result has no category, any earlier result with
            // the same names counts as the same key.
            for (int i = 0; i < startIdx; i++)
            {
                TicketHandlingResultEntry prevEntry = result.GetResultEntry(i);
                if (resultEntry.ContractorName.Equals(prevEntry.ContractorName, StringComparison.OrdinalIgnoreCase) &&
                    resultEntry.ProductName.Equals(prevEntry.ProductName, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(resultEntry.ConsumerCategory) ||
                        (!string.IsNullOrEmpty(resultEntry.ConsumerCategory) && resultEntry.ConsumerCategory.Equals(prevEntry.ConsumerCategory)))
                        return null;
                }
            }

            // A temporary order entry with quantity 1 holds the key, so grouping reuses the
            // order-entry matching rules, including the category wildcard.
            return GetMatchingCancelationResults(new TicketCancelationOrderEntry(resultEntry.ContractorName, resultEntry.ProductName, resultEntry.ConsumerCategory, 1, "Keycard", null), result.ResultEntries);
        }

        private static bool IsDetailedOrder(TicketHandlingOrder handlingOrder)
        {
            if (handlingOrder == null)
            {
                throw new ArgumentNullException("handlingOrder");
            }
            
            bool isDetailedOrder = true;
            // The foreach casts every entry to TicketCancelationOrderEntry, so entries of another
            // type throw InvalidCastException. The first entry without a contractor, product or
            // media name makes the order non-detailed.
            foreach (TicketCancelationOrderEntry orderEntry in handlingOrder.OrderEntries)
            {
                if (string.IsNullOrEmpty(orderEntry.ContractorName) || string.IsNullOrEmpty(orderEntry.ProductName) || string.IsNullOrEmpty(orderEntry.TicketMediaName))
                {
                    isDetailedOrder = false;
                    break;
                }
            }
            
            return isDetailedOrder;
        }

        #endregion

        #endregion

        #region Utils

        /// <summary>
        /// Orders entries by contractor, then by product, using culture-sensitive string
        /// comparison. Categories are compared only when both entries have one; otherwise the
        /// entries count as equal. List.Sort is not stable, so equal entries may change their
        /// relative order, and a null contractor or product name throws.
        /// </summary>
        private static Int32 SortOrderEntry(TicketHandlingOrderEntry entry1, TicketHandlingOrderEntry entry2)
        {
            int result = entry1.ContractorName.CompareTo(entry2.ContractorName);
            if (result != 0)
            {
                return result;
            }

            result = entry1.ProductName.CompareTo(entry2.ProductName);
            if (result != 0)
            {
                return result;
            }

            if (!string.IsNullOrEmpty(entry1.ConsumerCategory) && !string.IsNullOrEmpty(entry2.ConsumerCategory))
            {
                return entry1.ConsumerCategory.CompareTo(entry2.ConsumerCategory);
            }

            return 0;
        }

        private static string ConvertBarcodeSymbology(BarcodeSymbology bcSymbology)
        {
            string symbolicValue = "Other";
            // Maps the symbology enum to the text written in BarcodeIdentification. Unknown, and
            // any value without a case, give Other.
            switch (bcSymbology)
            {
                case BarcodeSymbology.Unknown:
                    symbolicValue = "Other";
                    break;
                case BarcodeSymbology.Standard_2Of5:
                    symbolicValue = "Standard2Of5";
                    break;
                case BarcodeSymbology.Interleaved_2Of5:
                    symbolicValue = "Interleaved2Of5";
                    break;
                case BarcodeSymbology.EAN:
                    symbolicValue = "EAN";
                    break;
                case BarcodeSymbology.UPC:
                    symbolicValue = "UPC";
                    break;
                case BarcodeSymbology.Code_39:
                    symbolicValue = "Code39";
                    break;
                case BarcodeSymbology.Code_93:
                    symbolicValue = "Code93";
                    break;
                case BarcodeSymbology.Code_128:
                    symbolicValue = "Code128";
                    break;
                case BarcodeSymbology.DataMatrix_2D:
                    symbolicValue = "DataMatrix2D";
                    break;
                case BarcodeSymbology.MSI:
                    symbolicValue = "MSI";
                    break;
            }
            return symbolicValue;
        }

        #endregion

        #region History and Trace

        /// <summary>
        /// creates a history file and initializes it with an XML root element.
        /// </summary>
        /// <param name="historyFileName">Fully qualified name of the history file to be created.</param>
        public static void CreateHistoryFile(string historyFileName)
        {
            if (string.IsNullOrEmpty(historyFileName))
            {
                throw new ArgumentNullException("historyFileName");
            }

            // XmlWriter.Create with a path creates the file or overwrites an existing one, so
            // calling this on an existing history discards its entries. The result is a document
            // holding only an empty History root.
            using (XmlWriter histWriter = XmlWriter.Create(historyFileName))
            {
                histWriter.WriteStartElement("History");
                histWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Creates a new history entry and adds them to the array.
        /// </summary>
        /// <param name="historyFileName">Fully qualified name of the history file.</param>
        /// <param name="dataContent1">XML element being part of the history entry element.</param>
        /// <param name="dataContent2">XML element being part of the history entry element (optional).</param>
        public static void CreateAndAddHistoryEntry(string historyFileName, XmlElement dataContent1, XmlElement dataContent2)
        {
            if (string.IsNullOrEmpty(historyFileName))
            {
                throw new ArgumentNullException("historyFileName");
            }
            if (dataContent1 == null)
            {
                throw new ArgumentNullException("dataContent1");
            }

            bool secondElementExisting = false;
            if (dataContent2 != null)
            {
                secondElementExisting = true;
            }

            // The file is read completely into an XmlDocument. It must have a root element, which
            // CreateHistoryFile provides, because the new entry is appended to DocumentElement.
            StreamReader sr = File.OpenText(historyFileName);
            using (XmlReader histReader = XmlReader.Create(sr))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(histReader);

                XmlElement child = xmlDocument.CreateElement("HistoryEntry");
                // The timestamp is local time in the current culture's default format.
                child.SetAttribute("Timestamp", DateTime.Now.ToString());

                // ImportNode makes a deep copy of each element inside this document; appending a
                // node owned by another document directly would throw. The caller's elements stay
                // unchanged, and the second one is added only when given.
                XmlNode importedNodeE1 = xmlDocument.ImportNode(dataContent1, true);
                child.AppendChild(importedNodeE1);
                if (secondElementExisting)
                {
                    XmlNode importedNodeE2 = xmlDocument.ImportNode(dataContent2, true);
                    child.AppendChild(importedNodeE2);
                }

                xmlDocument.DocumentElement.AppendChild(child);
                // The reader stream is closed before Save so the same file can be rewritten while
                // the using block is still open. The whole document, including all earlier
                // entries, is written back on every call.
                sr.Close();
                sr.Dispose();

                xmlDocument.Save(historyFileName);
            }
        }

        /// <summary>
        /// Gets a xml element from a file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Xml element.</returns>
        public static XmlElement GetXmlContent(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // The returned element still belongs to the loaded XmlDocument, reachable through
            // OwnerDocument, so it must be imported before it is added to another document, as
            // CreateAndAddHistoryEntry does.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException(string.Format("File '{0}' could not be found.", fileName), fileName);
            }

            using (StreamReader sr = File.OpenText(fileName))
            using (XmlReader reader = XmlReader.Create(sr))
            {
                XmlDocument document = new XmlDocument();
                document.Load(reader);

                return document.DocumentElement;
            }
        }

        /// <summary>
        /// Gets an empty ticket production order.
        /// </summary>
        /// <returns>Xml element.</returns>
        public static XmlElement CreateEmptyTicketProductionOrder()
        {
            // The element is created by a temporary document but never appended to it, so it has
            // no parent, attributes or children. Like the element from GetXmlContent, it is owned
            // by that document.
            XmlDocument tmpDocument = new XmlDocument();
            return tmpDocument.CreateElement("ProductionOrder");
        }
        /// <summary>
        /// Creates and adds a new trace entry to the trace-file.
        /// </summary>
        /// <param name="message">Message for the new trace entry.</param>
        /// <param name="element">Xml element being added to the new trace entry.</param>
        public static void AddTraceEntry(string message, XmlElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("dataContent");
            }

            // Writes the message and then the element's full markup as two separate verbose trace
            // lines, both passing "CashDesk". Nothing is written when the markup is empty.
            string information = element.OuterXml;

            if (!string.IsNullOrEmpty(information))
            {
                Trace.Write(message, TraceLevel.Verbose, "CashDesk");
                Trace.Write(information, TraceLevel.Verbose, "CashDesk");
            }
        }
        #endregion
    }
}
