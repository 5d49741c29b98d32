/*
 * Resolves print mask templates into filled-in masks for ticket printing, attaches access-system
 * attributes to ticket and order items, removes emergency-mode RFID layers from a data carrier,
 * and handles logon by key. The print mask methods gather order, product, category, contact,
 * permission and point-of-sale data into a PrintMaskDataProvider and hand it to
 * PrintMask.ResolvePlaceHolders together with the text direction. The instance overloads load
 * missing pieces through _salesServiceManager. ProcessKeyLogon reads the key identification and
 * PIN and resolves the client from the keyLogonClients map or from _ticketProducer. It then
 * validates the result through CheckKeyLogonData, which calls the permission service. Calls to
 * _ticketProducer here are bracketed by Claim and Release in try/finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PermissionServices.Proxy;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.DataCarriers;
using System.Xml.Serialization;
using TorvoZo.Common.Trace;
using Identification = TorvoZo.Oss.Common.Identifications.Identification;
using DataCarrier = TorvoZo.Oss.DataCarriers.DataCarrier;

namespace TorvoZo.Oss.SalesServices
{
    public partial class TicketHandler : IDisposable
    {
        #region Print Mask Templates

        /// <summary>
        /// Builds the data for one ticket item and fills the template's placeholders. Objects
        /// already attached to the order item and ticket item are preferred, and only what is
        /// missing is loaded. ticketProduct, userText and indicators are not checked and reach the
        /// provider as given.
        /// </summary>
        internal PrintMask ResolvePrintMaskTemplate(PrintMask printMaskTemplate, Order order, TicketOrderItem ticketOrderItem, TicketItem ticketItem, TicketProduct ticketProduct, string userText, List<TorvoZo.Oss.Indicators.Indicator> indicators)
        {
            if (printMaskTemplate == null) { throw new ArgumentNullException("printMaskTemplate"); }
            if (order == null) { throw new ArgumentNullException("order"); }
            if (ticketOrderItem == null) { throw new ArgumentNullException("ticketOrderItem"); }
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }

            // All four categories follow the same rule: use the attached object, otherwise load it
            // by id, but only when the id is not Guid.Empty. With an empty id the category stays
            // null and reaches the provider as null.
            Category productCategory = ticketOrderItem.ProductCategory;
            if (productCategory == null && ticketOrderItem.ProductCategoryId != Guid.Empty)
            {
                productCategory = _salesServiceManager.RetrieveProductCategory(ticketOrderItem.ProductCategoryId);
            }

            Category consumerCategory = ticketOrderItem.ConsumerCategory;
            if (consumerCategory == null && ticketOrderItem.ConsumerCategoryId != Guid.Empty)
            {
                consumerCategory = _salesServiceManager.RetrieveConsumerCategory(ticketOrderItem.ConsumerCategoryId);
            }

            Category priceCategory = ticketOrderItem.PriceCategory;
            if (priceCategory == null && ticketOrderItem.PriceCategoryId != Guid.Empty)
            {
                priceCategory = _salesServiceManager.RetrievePriceCategory(ticketOrderItem.PriceCategoryId);
            }

            Category validityCategory = ticketOrderItem.ValidityCategory;
            if (validityCategory == null && ticketOrderItem.ValidityCategoryId != Guid.Empty)
            {
                validityCategory = _salesServiceManager.RetrieveValidityCategory(ticketOrderItem.ValidityCategoryId);
            }

            // Unlike the categories, the contact is loaded whenever none is attached, with no id
            // check. Both the ticket item's and the order item's contact id are passed, so the
            // manager chooses between them.
            Contact contact = ticketItem.Contact;
            if (contact == null)
            {
                contact = _salesServiceManager.RetrieveContact(ticketItem.ContactId, ticketOrderItem.ContactId);
            }

            // The photo is resolved the same way as the contact, from the same pair of ids.
            Photo contactImage = ticketItem.ContactImage;
            if (contactImage == null)
            {
                contactImage = _salesServiceManager.RetrieveContactImage(ticketItem.ContactId, ticketOrderItem.ContactId);
            }

            // The permission is found in up to three steps: the one attached to the ticket item,
            // then one loaded by serial number, then one built locally. With an empty serial
            // number no later step runs, so an item without an attached permission prints with
            // none.
            PermissionData Permission = ticketItem.Permission;
            if (Permission == null && !string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
            {
                Permission = _salesServiceManager.RetrievePermission(ticketItem.PermissionSerialNumber);
            }
            // This is reached with a null permission only when the lookup by serial number
            // returned nothing. The fallback rebuilds a permission from the ticket item's id,
            // serial number and attributes. It also takes the order item's ValidFrom as the start
            // and its validity category id, and leaves the other fields null.
            if (Permission == null && !string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
            {
                Permission = new PermissionData(
                  ticketItem.PermissionId,
                  ticketItem.PermissionSerialNumber,
                  null,
                  null,
                  ticketOrderItem.ValidFrom,
                  null,
                  null,
                  ticketOrderItem.ValidityCategoryId,
                  null,
                  null,
                  ticketItem.Attributes);
            }


            // The tax country for the provider is the order's own country when set, otherwise the
            // current point of sale's country code, and null when neither exists.
            PrintMaskDataProvider printMaskDataProvider = new PrintMaskDataProvider(order.Date, order.Country ?? (_salesServiceManager.CurrentPointOfSaleSalesConfig == null ? null : _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode));
            printMaskDataProvider.Order = order;
            printMaskDataProvider.OrderItem = ticketOrderItem;
            printMaskDataProvider.Product = ticketProduct;
            printMaskDataProvider.ProductCategory = productCategory;
            printMaskDataProvider.ConsumerCategory = consumerCategory;
            printMaskDataProvider.ValidityCategory = validityCategory;
            printMaskDataProvider.PriceCategory = priceCategory;
            printMaskDataProvider.TicketItem = ticketItem;
            printMaskDataProvider.Identification = ticketItem.Identification;
            printMaskDataProvider.Permission = Permission;
            printMaskDataProvider.UserText = userText;
            printMaskDataProvider.Contact = contact;
            printMaskDataProvider.ContactImage = contactImage;
            // The point-of-sale config, user and key logon user name come from the manager's
            // current session, not from the order, so they reflect the session that resolves the
            // mask.
            printMaskDataProvider.PointOfSaleSalesConfig = _salesServiceManager.CurrentPointOfSaleSalesConfig;
            printMaskDataProvider.User = _salesServiceManager.CurrentUser;
            printMaskDataProvider.KeyLogonUserName = _salesServiceManager.CurrentKeyLogonUserName;
            printMaskDataProvider.Indicators = indicators;

            // DetermineIsRightToLeft supplies the text direction used while the placeholders are
            // filled in.
            return PrintMask.ResolvePlaceHolders(printMaskTemplate, printMaskDataProvider, DetermineIsRightToLeft());
        }

        /// <summary>
        /// This variant serves stored ticket items described by a TicketItemDetails. Only the
        /// product, identification, permission, user text and session data are set. The details
        /// object itself goes to the provider, and no order, order item, categories or contact are
        /// set.
        /// </summary>
        internal PrintMask ResolvePrintMaskTemplate(PrintMask printMaskTemplate, TicketItemDetails ticketItemDetails, TicketProduct ticketProduct, string userText)
        {
            if (printMaskTemplate == null) { throw new ArgumentNullException("printMaskTemplate"); }
            if (ticketItemDetails == null) { throw new ArgumentNullException("ticketItemDetails"); }

            // No permission is attached to the details, so with a non-empty serial number the
            // lookup always runs first.
            PermissionData Permission = null;
            if (!string.IsNullOrEmpty(ticketItemDetails.PermissionSerialNumber))
            {
                Permission = _salesServiceManager.RetrievePermission(ticketItemDetails.PermissionSerialNumber);
            }
            if (Permission == null && !string.IsNullOrEmpty(ticketItemDetails.PermissionSerialNumber))
            {
                // The local fallback needs the permission id; without it the permission stays null
                // even though a serial number exists.
                if (ticketItemDetails.PermissionId.HasValue == true)
                {
                    // A stored start date equal to DateTime.MinValue or DateTime.MaxValue is
                    // treated as unset and passed as null. A missing validity category id becomes
                    // Guid.Empty.
                    Permission = new PermissionData(
                      ticketItemDetails.PermissionId.Value,
                      ticketItemDetails.PermissionSerialNumber,
                      null,
                      null,
                      ticketItemDetails.PermissionStartDate != DateTime.MinValue && ticketItemDetails.PermissionStartDate != DateTime.MaxValue ? (DateTime?)ticketItemDetails.PermissionStartDate : null,
                      null,
                      null,
                      ticketItemDetails.ValidityCategoryId.HasValue ? ticketItemDetails.ValidityCategoryId.Value : Guid.Empty,
                      null,
                      null,
                      ticketItemDetails.Attributes);
                }
            }


            // Here the tax country comes only from the current point of sale, since no order
            // object is at hand. With no point-of-sale config it is null.
            PrintMaskDataProvider printMaskDataProvider = new PrintMaskDataProvider(ticketItemDetails.OrderDate, _salesServiceManager.CurrentPointOfSaleSalesConfig == null ? null : _salesServiceManager.CurrentPointOfSaleSalesConfig.PointOfSaleCountryCode);
            printMaskDataProvider.Product = ticketProduct;
            // Only the first identification is used; an empty list gives null.
            printMaskDataProvider.Identification = ticketItemDetails.Identifications.Count > 0 ? ticketItemDetails.Identifications[0] : null;
            printMaskDataProvider.Permission = Permission;
            printMaskDataProvider.UserText = userText;
            printMaskDataProvider.PointOfSaleSalesConfig = _salesServiceManager.CurrentPointOfSaleSalesConfig;
            printMaskDataProvider.User = _salesServiceManager.CurrentUser;
            printMaskDataProvider.KeyLogonUserName = _salesServiceManager.CurrentKeyLogonUserName;
            printMaskDataProvider.TicketItemDetails = ticketItemDetails;

            return PrintMask.ResolvePlaceHolders(printMaskTemplate, printMaskDataProvider, DetermineIsRightToLeft());
        }

        /// <summary>
        /// Resolves a whole set of templates for ticket production in one call. Each key is a
        /// template, and its value is an object carried along unchanged. When that value is an
        /// OrderItem, its product and categories are printed instead of the production input's. A
        /// new provider is built for each template, so no field carries over between templates.
        /// </summary>
        internal static Dictionary<PrintMask, object> ResolvePrintMaskTemplates(PrintMaskUsage printMaskUsage, Dictionary<PrintMask, object> printMaskTemplates, TicketIssueOrder productionInput, PermissionData permission, Identification identification, bool netPrices, CountryCode? countryCode, bool rightToLeftCulture, List<TorvoZo.Oss.Indicators.Indicator> indicators)
        {
            if (printMaskTemplates == null) { throw new ArgumentNullException("printMaskTemplates"); }
            if (productionInput == null) { throw new ArgumentNullException("productionInput"); }

            Dictionary<PrintMask, object> resolvedPrintMasks = new Dictionary<PrintMask, object>();

            foreach (PrintMask printMaskTemplate in printMaskTemplates.Keys)
            {
                if (printMaskTemplate != null)
                {
                    // Tax country: the production input's order country when there is an order
                    // with a country, otherwise the countryCode argument. The cast to CountryCode?
                    // lets a missing order fall through to countryCode.
                    PrintMaskDataProvider printMaskDataProvider = new PrintMaskDataProvider(productionInput.ProductionDate, (productionInput.Order == null ? (CountryCode?)null : productionInput.Order.Country) ?? countryCode);
                    printMaskDataProvider.Order = productionInput.Order;
                    // The as cast yields null for a value that is not an OrderItem, including a
                    // null value, and that selects the production input's data below.
                    OrderItem orderItem = printMaskTemplates[printMaskTemplate] as OrderItem;
                    if (orderItem != null)
                    {
                        // A validity category is read only from a TicketProduct. For other
                        // products the provider's ValidityCategory stays at its initial value.
                        TicketProduct ticketProduct = orderItem.Product as TicketProduct;
                        printMaskDataProvider.OrderItem = orderItem;
                        printMaskDataProvider.Product = orderItem.Product;
                        // orderItem.Product must be non-null here, because its ProductCategory is
                        // read without a check.
                        printMaskDataProvider.ProductCategory = orderItem.Product.ProductCategory;
                        printMaskDataProvider.ConsumerCategory = orderItem.ConsumerCategory;
                        printMaskDataProvider.PriceCategory = orderItem.PriceCategory;
                        if (ticketProduct != null)
                        {
                            printMaskDataProvider.ValidityCategory = ticketProduct.ValidityCategory;
                        }
                    }
                    else
                    {
                        // The fallback reads productionInput.TicketProduct.ProductCategory and
                        // ValidityCategory directly, so the production input must carry a ticket
                        // product.
                        printMaskDataProvider.OrderItem = productionInput.OrderItem;
                        printMaskDataProvider.Product = productionInput.TicketProduct;
                        printMaskDataProvider.ProductCategory = productionInput.TicketProduct.ProductCategory;
                        printMaskDataProvider.ConsumerCategory = productionInput.ConsumerCategory;
                        printMaskDataProvider.PriceCategory = productionInput.PriceCategory;
                        printMaskDataProvider.ValidityCategory = productionInput.TicketProduct.ValidityCategory;
                    }
                    // These fields come from the production input or the arguments in either
                    // branch. Every template in the set therefore shares the same ticket item,
                    // contact, session data, permission, identification and indicators.
                    printMaskDataProvider.TicketItem = productionInput.TicketItem;
                    printMaskDataProvider.UserText = productionInput.PrintUserText;
                    printMaskDataProvider.Contact = productionInput.Contact;
                    printMaskDataProvider.ContactImage = productionInput.ContactImage;
                    printMaskDataProvider.PointOfSaleSalesConfig = productionInput.PointOfSaleSalesConfig;
                    printMaskDataProvider.User = productionInput.User;
                    printMaskDataProvider.KeyLogonUserName = productionInput.KeyLogonUserName;
                    printMaskDataProvider.Permission = permission;
                    printMaskDataProvider.Identification = identification;
                    printMaskDataProvider.NetPrices = netPrices;
                    printMaskDataProvider.Indicators = indicators;
                    // The caller passes the text direction instead of DetermineIsRightToLeft, so
                    // this static method needs no TicketHandler instance.
                    var resolvedPrintMask = PrintMask.ResolvePlaceHolders(printMaskTemplate, printMaskDataProvider, rightToLeftCulture);
                    // The resolved mask becomes the new key and keeps the template's value.
                    // Dictionary.Add throws ArgumentException if an equal resolved mask is already
                    // a key, as decided by PrintMask's equality.
                    resolvedPrintMasks.Add(resolvedPrintMask, printMaskTemplates[printMaskTemplate]);
                }
            }
            return resolvedPrintMasks;
        }

        /// <summary>
        /// Performs the same resolution as the overload above, but writes into one caller-supplied
        /// provider instead of creating one per template. The production date and tax country,
        /// which the other overload passes to the constructor, are set here as properties on every
        /// pass.
        /// </summary>
        internal static Dictionary<PrintMask, object> ResolvePrintMaskTemplates(PrintMaskDataProvider printMaskDataProvider, PrintMaskUsage printMaskUsage, Dictionary<PrintMask, object> printMaskTemplates, TicketIssueOrder productionInput, PermissionData permission, Identification identification, bool netPrices, CountryCode? countryCode, bool rightToLeftCulture, List<TorvoZo.Oss.Indicators.Indicator> indicators)
        {
            if (printMaskDataProvider == null) { throw new ArgumentNullException("printMaskDataProvider"); }
            if (printMaskTemplates == null) { throw new ArgumentNullException("printMaskTemplates"); }
            if (productionInput == null) { throw new ArgumentNullException("productionInput"); }

            Dictionary<PrintMask, object> resolvedPrintMasks = new Dictionary<PrintMask, object>();

            foreach (PrintMask printMaskTemplate in printMaskTemplates.Keys)
            {
                if (printMaskTemplate != null)
                {
                    // The provider is reused across iterations. Each field assigned below is
                    // overwritten for each template, but a field a branch does not assign keeps
                    // its earlier value. For example, when an OrderItem's product is not a
                    // TicketProduct, ValidityCategory keeps whatever the previous template or the
                    // caller left in it.
                    printMaskDataProvider.Order = productionInput.Order;
                    printMaskDataProvider.ProductionDate = productionInput.ProductionDate;
                    // As in the other overload, the order's country wins and countryCode is used
                    // only when there is no order or the order has no country.
                    printMaskDataProvider.TaxCountry = ((productionInput.Order == null ? (CountryCode?)null : productionInput.Order.Country) ?? countryCode); ;
                    OrderItem orderItem = printMaskTemplates[printMaskTemplate] as OrderItem;
                    if (orderItem != null)
                    {
                        TicketProduct ticketProduct = orderItem.Product as TicketProduct;
                        printMaskDataProvider.OrderItem = orderItem;
                        printMaskDataProvider.Product = orderItem.Product;
                        printMaskDataProvider.ProductCategory = orderItem.Product.ProductCategory;
                        printMaskDataProvider.ConsumerCategory = orderItem.ConsumerCategory;
                        printMaskDataProvider.PriceCategory = orderItem.PriceCategory;
                        if (ticketProduct != null)
                        {
                            printMaskDataProvider.ValidityCategory = ticketProduct.ValidityCategory;
                        }
                    }
                    else
                    {
                        printMaskDataProvider.OrderItem = productionInput.OrderItem;
                        printMaskDataProvider.Product = productionInput.TicketProduct;
                        printMaskDataProvider.ProductCategory = productionInput.TicketProduct.ProductCategory;
                        printMaskDataProvider.ConsumerCategory = productionInput.ConsumerCategory;
                        printMaskDataProvider.PriceCategory = productionInput.PriceCategory;
                        printMaskDataProvider.ValidityCategory = productionInput.TicketProduct.ValidityCategory;
                    }
                    printMaskDataProvider.TicketItem = productionInput.TicketItem;
                    printMaskDataProvider.UserText = productionInput.PrintUserText;
                    printMaskDataProvider.Contact = productionInput.Contact;
                    printMaskDataProvider.ContactImage = productionInput.ContactImage;
                    printMaskDataProvider.PointOfSaleSalesConfig = productionInput.PointOfSaleSalesConfig;
                    printMaskDataProvider.User = productionInput.User;
                    printMaskDataProvider.KeyLogonUserName = productionInput.KeyLogonUserName;
                    printMaskDataProvider.Permission = permission;
                    printMaskDataProvider.Identification = identification;
                    printMaskDataProvider.NetPrices = netPrices;
                    printMaskDataProvider.Indicators = indicators;

                    PrintMask resolvedPrintMask = PrintMask.ResolvePlaceHolders(printMaskTemplate, printMaskDataProvider, rightToLeftCulture);
                    resolvedPrintMasks.Add(resolvedPrintMask, printMaskTemplates[printMaskTemplate]);
                }
            }
            return resolvedPrintMasks;
        }
        #endregion Print Mask Templates

        /// <summary>
        /// Marks a ticket item as produced offline by attaching the boolean access-system attribute
        /// "OfflineProduction" with value true. It optionally sends the item's attributes to the
        /// server.
        /// </summary>
        public static void AddAccessAttributeOfflineProduction(ISalesServiceManager salesServiceManager, TicketItem ticketItem, bool success, bool updateOnServer)
        {
            if (salesServiceManager == null) { throw new ArgumentNullException("salesServiceManager"); }
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }

            // The attribute type comes from the catalog of the product of the ticket item's parent
            // order item. ParentTicketOrderItem must be set, and the catalog lookup must return a
            // catalog.
            AttributeType attributeType = salesServiceManager.GetCatalogForProduct(ticketItem.ParentTicketOrderItem.ProductId).GetBooleanAttributeTypeForAccessSystem();
            // When the catalog defines no such attribute type, nothing is attached, but the server
            // update below still runs if requested.
            if (attributeType != null)
            {
                ticketItem.AttachBooleanAttributeValue(attributeType, "OfflineProduction", "OfflineProduction", true);
            }

            if (updateOnServer)
            {
                Guid contractorId = salesServiceManager.GetContractorIdForProduct(ticketItem.ParentTicketOrderItem.TicketProduct.Id);
                // Version is raised by one before the update is sent, so the server receives the
                // incremented version with the attributes. The item is changed in place, so two
                // calls with updateOnServer raise it by two.
                ticketItem.Version++;
                salesServiceManager.UpdateTicketItemAttributes(ticketItem);
            }
        }

        /// <summary>
        /// Follows the same flow as AddAccessAttributeOfflineProduction, but attaches the string
        /// attribute "TicketCodingType" with codingType as its value, using the catalog's string
        /// attribute type.
        /// </summary>
        public static void AddAccessAttributeTicketCodingType(ISalesServiceManager salesServiceManager, TicketItem ticketItem, string codingType, bool updateOnServer)
        {
            if (salesServiceManager == null) { throw new ArgumentNullException("salesServiceManager"); }
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }

            AttributeType attributeType = salesServiceManager.GetCatalogForProduct(ticketItem.ParentTicketOrderItem.ProductId).GetStringAttributeTypeForAccessSystem();
            if (attributeType != null)
            {
                ticketItem.AttachStringAttributeValue(attributeType, "TicketCodingType", "TicketCodingType", codingType);
            }

            if (updateOnServer)
            {
                Guid contractorId = salesServiceManager.GetContractorIdForProduct(ticketItem.ParentTicketOrderItem.TicketProduct.Id);
                ticketItem.Version++;
                salesServiceManager.UpdateTicketItemAttributes(ticketItem);
            }
        }

        /// <summary>
        /// Order-item counterpart that attaches the boolean "EmergencyLayer" attribute with value
        /// true to the order item itself. The server update goes through UpdateOrderItemAttributes,
        /// and no version is incremented, unlike in the ticket item variants.
        /// </summary>
        public static void AddAccessAttributeEmergencyLayer(ISalesServiceManager salesServiceManager, OrderItem orderItem, bool success, bool updateOnServer)
        {
            if (salesServiceManager == null) { throw new ArgumentNullException("salesServiceManager"); }
            if (orderItem == null) { throw new ArgumentNullException("orderItem"); }

            AttributeType attributeType = salesServiceManager.GetCatalogForProduct(orderItem.ProductId).GetBooleanAttributeTypeForAccessSystem();
            if (attributeType != null)
            {
                orderItem.AttachBooleanAttributeValue(attributeType, "EmergencyLayer", "EmergencyLayer", true);
            }

            if (updateOnServer)
            {
                salesServiceManager.UpdateOrderItemAttributes(orderItem);
            }
        }

        /// <summary>
        /// Ticket item variant that attaches "EmergencyModeProduction" with value true. It then
        /// follows the same update path as AddAccessAttributeOfflineProduction, including the
        /// version increment.
        /// </summary>
        public static void AddAccessAttributeEmergencyModeProduction(ISalesServiceManager salesServiceManager, TicketItem ticketItem, bool success, bool updateOnServer)
        {
            if (salesServiceManager == null) { throw new ArgumentNullException("salesServiceManager"); }
            if (ticketItem == null) { throw new ArgumentNullException("ticketItem"); }

            AttributeType attributeType = salesServiceManager.GetCatalogForProduct(ticketItem.ParentTicketOrderItem.ProductId).GetBooleanAttributeTypeForAccessSystem();
            if (attributeType != null)
            {
                ticketItem.AttachBooleanAttributeValue(attributeType, "EmergencyModeProduction", "EmergencyModeProduction", true);
            }

            if (updateOnServer)
            {
                Guid contractorId = salesServiceManager.GetContractorIdForProduct(ticketItem.ParentTicketOrderItem.TicketProduct.Id);
                ticketItem.Version++;
                salesServiceManager.UpdateTicketItemAttributes(ticketItem);
            }
        }

        /// <summary>
        /// Returns true only when SalesServiceManager.AnalyzeException yields a message starting
        /// with "LayerOccupiedException", compared case-insensitively. A null message or any other
        /// prefix gives false.
        /// </summary>
        public static bool CheckForPermissionPluginLayerOccupiedError(Exception exc, Services? services = null)
        {
            bool retval = false;

            SalesServicesExceptionSummary exceptionSummary = SalesServiceManager.AnalyzeException(exc);
            if (exceptionSummary.ErrorMessage != null && exceptionSummary.ErrorMessage.StartsWith("LayerOccupiedException", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Kennzeichnet Layer (applNr=52) mit aktion 'loeschen'
        /// </summary>
        public static void DeleteEmergencyModeLayer(DataCarrier dataCarrier, uint companyNumber)
        {
            // The trace names the application and company numbers that the loop below matches on.
            TorvoZo.Common.Trace.Trace.Write("TicketHandler.Helper.DeleteEmergencyModeLayer() - mark rfid layer with ApplNr=" + RfidLayerApplNumber.SkiEmergencyMode + " and CompanyNr=" + companyNumber + " with delete-action", TraceLevel.Info, "TH", "OSS");

            // Only the layers as read are visited. Each is handed to
            // DataCarrierModifier.DeleteLayer only when both the application number equals
            // EmergencyMode and the company number equals companyNumber, so emergency layers of
            // other companies are left untouched.
            foreach (RFLayer rfLayer in dataCarrier.RetrieveLayers<RFLayer>(LayerAction.Read))
            {
                // companyNumber is converted to int, by default in an unchecked context, so values
                // above int.MaxValue wrap: 4294967295 becomes -1 and is compared as -1.
                if (rfLayer.ApplicationNumber == (int)RfidLayerApplNumber.SkiEmergencyMode && rfLayer.CompanyNumber == (int)companyNumber)
                {
                    DataCarrierModifier.DeleteLayer(dataCarrier, rfLayer);
                }
            }
        }

        #region Logon

        /// <summary>
        /// Logs on with a key read by the coding device and reports the outcome in a
        /// LogonProcessingResult instead of throwing, except when _config is null. DialogResult is
        /// OK on success and Cancel when no key is found or validation fails. It is No when a
        /// recovered logon fails its second check, and None when the device is not ready or
        /// anything else in the outer block throws.
        /// </summary>
        internal LogonProcessingResult ProcessKeyLogon(AuthenticationContext authentication, Dictionary<string, string> keyLogonClients, int timeout, string correlationId)
        {
            if (_config == null)
            {
                throw new InvalidOperationException("Ticket handler configuration must be defined!");
            }

            LogonProcessingResult retval = new LogonProcessingResult();
            // With key authentication switched off, the fresh result is returned untouched, with
            // no device access and no trace.
            if (!_config.UseForAuthentication)
            {
                return retval;
            }

            TorvoZo.Common.Trace.Trace.Write("TicketHandler.ProcessKeyLogon() entered", TraceLevel.Verbose, "TH", "OSS");

            try
            {
                // Both readiness failures are thrown as ApplicationException only to reach the
                // outer catch, which stores them and reports DialogResult.None.
                if (!WaitUntilCodingDeviceIsInitialized(15000))
                {
                    throw new ApplicationException("device is not ready (not initialized completely)!");
                }

                if (CodingDevice.DeviceState != DeviceState.UpAndRunning)
                {
                    throw new ApplicationException("device is not ready (boot kernel mode)!");
                }

                Identification keyLogonIdentification = RetrieveIdentificationForLogin(authentication);
                // retval.Identification is set early, so a caller sees which key was read even if
                // a later step fails.
                if (keyLogonIdentification != null)
                {
                    retval.Identification = keyLogonIdentification;
                    string pinCode = RetrievePinCodeForLogin(authentication);
                    string client = authentication.ClientName;
                    string workingClient = authentication.WorkingClientName;
                    string pointOfSale = authentication.SalesContext == null ? null : authentication.SalesContext.PointOfSaleName;

                    // Client, working client and point of sale start from the authentication
                    // context. A map entry for the key's identification string overrides all three
                    // with the same mapped value, and otherwise the ticket producer decides them.
                    // With no map at all, the context's values are kept.
                    if (keyLogonClients != null)
                    {
                        if (keyLogonClients.ContainsKey(keyLogonIdentification.ToString()))
                        {
                            client = keyLogonClients[keyLogonIdentification.ToString()];
                            workingClient = client;
                            pointOfSale = client;
                        }
                        else
                        {
                            // Claim and Release bracket the producer call. Release is in a
                            // finally block, and an exception from ProcessKeyLogonClient
                            // falls through to the outer catch, which returns None.
                            _ticketProducer.Claim();
                            try
                            {
                                LogonProcessingResult logonResult = _ticketProducer.ProcessKeyLogonClient(new AuthenticationContext(client, workingClient, keyLogonIdentification.ToString(), pinCode, new TorvoZo.Oss.Common.SalesContext(client, pointOfSale)), keyLogonIdentification);
                                client = logonResult.Client;
                                workingClient = logonResult.WorkingClient;
                                pointOfSale = logonResult.PointOfSale;
                            }
                            finally
                            {
                                _ticketProducer.Release();
                            }
                        }
                    }

                    try
                    {
                        // CheckKeyLogonData returns normally only when the permission service
                        // accepts the credentials. Only then are the result fields filled and
                        // DialogResult set to OK.
                        CheckKeyLogonData(client, workingClient, keyLogonIdentification, pinCode, pointOfSale, correlationId);
                        retval.PINCode = pinCode;
                        retval.Identification = keyLogonIdentification;
                        retval.Client = client;
                        retval.WorkingClient = workingClient;
                        retval.PointOfSale = pointOfSale;
                        retval.DialogResult = DialogResult.OK;
                    }
                    catch (FaultException exc)
                    {
                        // Faults of type FaultException<T> also land in this handler, because they
                        // derive from FaultException.
                        SalesServicesExceptionSummary exceptionSummary = SalesServiceManager.AnalyzeException(exc);
                        // An unknown client or user, or a message naming an invalid user or
                        // password, is treated as recoverable: the PIN is cleared and the ticket
                        // producer runs the logon again. Any other fault ends with Cancel and the
                        // fault stored.
                        if (exceptionSummary.ServiceErrorCode == SalesServiceErrorCode.DTA_ClientNotFound ||
                            exceptionSummary.ServiceErrorCode == SalesServiceErrorCode.DTA_UserNotFound ||
                            exc.Message.Contains("Invalid User") ||
                            exc.Message.Contains("Invalid password"))
                        {
                            pinCode = string.Empty;
                            // get new mandant, if available
                            _ticketProducer.Claim();
                            try
                            {
                                // The producer's result replaces retval entirely, so Client,
                                // PINCode and the other fields now come from the producer. Any
                                // exception the producer throws leaves this handler and reaches
                                // the outer catch, giving DialogResult.None.
                                retval = _ticketProducer.ProcessKeyLogon(new AuthenticationContext(client, workingClient, keyLogonIdentification.ToString(), pinCode, new TorvoZo.Oss.Common.SalesContext(client, pointOfSale)), keyLogonIdentification);
                            }
                            finally
                            {
                                _ticketProducer.Release();
                            }

                            if (retval.Succeed)
                            {
                                // A result that did not succeed is returned as the producer built
                                // it. A successful one has its new PIN checked again with the
                                // locally held client, working client and point of sale, not the
                                // values in the producer's result.
                                pinCode = retval.PINCode;
                                // revalidate keylogon
                                try
                                {
                                    CheckKeyLogonData(client, workingClient, keyLogonIdentification, pinCode, pointOfSale, correlationId);
                                }
                                catch (Exception revalidationExc)
                                {
                                    // A failed revalidation keeps the producer's data but turns
                                    // the outcome into No and stores the exception.
                                    retval.DialogResult = System.Windows.Forms.DialogResult.No;
                                    retval.Exception = revalidationExc;
                                }
                            }
                        }
                        else
                        {
                            retval.DialogResult = DialogResult.Cancel;
                            retval.Exception = exc;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors from the check that are not faults, such as communication or
                        // timeout failures, end with Cancel.
                        retval.DialogResult = DialogResult.Cancel;
                        retval.Exception = exc;
                    }
                }
                else
                {
                    retval.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception exc)
            {
                retval.DialogResult = DialogResult.None;
                retval.Exception = exc;
            }

            // The trace reports the final Succeed state of the result, whichever path produced it.
            TorvoZo.Common.Trace.Trace.Write("TicketHandler.ProcessKeyLogon(): " + (retval.Succeed ? "Successful." : "Failed."), TraceLevel.Verbose, "TH", "OSS");
            return retval;
        }

        /// <summary>
        /// Builds a permission-service header from plain credentials. An empty client, user or
        /// password is rejected like a null one, each with ArgumentNullException naming the
        /// parameter. workingClient and pointOfSale may be empty.
        /// </summary>
        private static AuthenticationHeader CreatePermissionServiceAuthentication(string client, string workingClient, string user, string password, string pointOfSale, string correlationId)
        {
            if (string.IsNullOrEmpty(client))
            {
                throw new ArgumentNullException("client");
            }
            if (string.IsNullOrEmpty(user))
            {
                throw new ArgumentNullException("user");
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException("password");
            }

            return new AuthenticationHeader(client, workingClient, user, password, new TorvoZo.Oss.PermissionServices.Proxy.SalesContext(new TorvoZo.Oss.Common.SalesContext(client, pointOfSale)), correlationId);
        }

        /// <summary>
        /// Validates key credentials by making a real call to the permission service, with the
        /// key's identification string as user name and the PIN as password. GetVersion serves only
        /// as the authenticated round trip; its response is ignored, and a rejection surfaces as
        /// the exception the call throws.
        /// </summary>
        internal void CheckKeyLogonData(string client, string workingClient, Identification keyIdentification, string pinCode, string pointOfSale, string correlationId)
        {
            if (keyIdentification == null)
            {
                throw new ArgumentNullException("keyIdentification");
            }

            try
            {
                // The binding and endpoint are created on every call from the handler's
                // permission-service URL and timeout, together with the sales service manager's
                // proxy settings.
                BasicHttpBinding binding = SalesServiceManager.CreateServiceBinding(_config.PermissionServiceDescriptor.Url, _config.PermissionServiceDescriptor.Timeout, _salesServiceManager.Config.ProxySettings);
                EndpointAddress endpoint = new EndpointAddress(_config.PermissionServiceDescriptor.Url.AbsoluteUri);

                TorvozoPermissionServiceInterfaceClient permissionService = new TorvozoPermissionServiceInterfaceClient(binding, endpoint);
                AuthenticationContext authenticationContext = new AuthenticationContext(client, workingClient, keyIdentification.ToString(), pinCode, new TorvoZo.Oss.Common.SalesContext(client, pointOfSale));
                // The correlation id is set on the context before the header is built from it, so
                // the header carries it with the credentials.
                authenticationContext.CorrelationId = correlationId;

                permissionService.AuthenticationHeader = new AuthenticationHeader(authenticationContext);

                // The tracing behavior is added before the first call on the client, while
                // endpoint behaviors can still take effect.
                permissionService.Endpoint.EndpointBehaviors.Add(new WebCallTracingEndpointBehavior());
                permissionService.GetVersion(permissionService.AuthenticationHeader, new GetVersionRequest());
            }
            catch
            {
                throw;
            }
        }

        #endregion Logon
    }
}
