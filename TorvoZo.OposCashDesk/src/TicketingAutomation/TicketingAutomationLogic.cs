/*
 * Exposes the cash desk to external automation through ITicketing: it reports availability, builds
 * price lists, produces tickets and cancels them. Because the class derives from
 * MarshalByRefObject, callers in another application domain or process can call it through a
 * proxy. Price lists come from pricing a throwaway one-item order for each product and consumer
 * category. Production resolves each requested entry to a catalog product, adds it to an order,
 * collects contact data for each ticket, and hands the order to the cash desk controller's
 * shopping basket. The call then blocks on a static ManualResetEvent until a controller event
 * reports the outcome. Cancelation reads tickets from the ticket handler in a loop until the
 * requested count is reached, and results are built by walking order items recursively.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;

using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Indicators;
using TorvoZo.TicketingInterface;
using TorvoZo.Common.Trace;
using PriceList = TorvoZo.TicketingInterface.PriceList;
using PhotoType = TorvoZo.Oss.Common.PhotoType;
using TicketCancelationOrder = TorvoZo.TicketingInterface.TicketCancelationOrder;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk.TicketingAutomation
{
  /// <summary>
  /// This class provides the implementation of the OPOS Cash Desk ticketing automation.
  /// </summary>
  public class TicketingAutomationLogic : MarshalByRefObject, ITicketing
  {
    /// <summary>
    /// Default constructor.
    /// </summary>
    public TicketingAutomationLogic()
    {
    }

    /// <summary>
    /// Check the availability of the CashDesk application.
    /// </summary>
    /// <returns>The availability of the cashdesk application.</returns>
    public ApplicationInfo CheckAvailability()
    {
      Trace.Write("TicketingAutomationLogic.CheckAvailability(): Method entered", TraceLevel.Info);

      // The controller alone decides the application state. Any state other than Active returns an
      // ApplicationInfo with no tag, so catalog contexts are only queried while the application is
      // active.
      ApplicationState applicationState = CashDeskEngine.Instance.Controller.CheckAvailability();
      ApplicationInfo applicationInfo = new ApplicationInfo(applicationState);

      if (applicationState == ApplicationState.Active)
      {
        applicationInfo.Tag = CreateApplicationTag();
      }

      Trace.Write(String.Format("TicketingAutomationLogic.CheckAvailability(): Finished - ApplicationState='{0}'", applicationState), TraceLevel.Info);

      return applicationInfo;
    }

    /// <summary>
    /// Builds one CatalogIdentifier per catalog context known to the sales service manager, in the
    /// order the manager enumerates them. Every identifier carries the manager's default language.
    /// With no catalog contexts the tag is returned with an empty identifier list.
    /// </summary>
    private static ApplicationTag CreateApplicationTag()
    {
      ApplicationTag applicationTag = new ApplicationTag();

      SalesServiceManager salesServiceManager = GetSalesServiceManager();

      IEnumerable<CatalogContext> catalogContexts = salesServiceManager.GetCatalogContexts;
      // The variable is reassigned on every pass before it is used, so no version carries over
      // from one catalog to the next.
      int catalogVersion = 0;

      foreach (CatalogContext catalogContext in catalogContexts)
      {
        // A context that already holds a loaded catalog reports the version stored with it.
        // Otherwise the version is asked from the service by catalog id, so a catalog that was
        // never loaded still gets a version.
        if (catalogContext.Catalog != null)
        {
          catalogVersion = catalogContext.CatalogVersion;
        }
        else
        {
          catalogVersion = salesServiceManager.GetCatalogVersion(catalogContext.CatalogId);
        }

        CatalogIdentifier catalogIdentifier = new CatalogIdentifier(catalogContext.CatalogId, catalogVersion, salesServiceManager.DefaultLanguage);
        applicationTag.CatalogIdentfiers.Add(catalogIdentifier);
      }

      return applicationTag;
    }

    /// <summary>
    /// Returns a list of all available price list (contractor, catalog, products
    /// and details; for example consumer category and price).
    /// </summary>
    /// <param name="priceListOptions">PriceListOptions for optional parameters.</param>
    /// <returns>IList of valid PriceLists.</returns>
    /// <exception cref="System.ArgumentNullException"><paramref name="priceListOptions"/> is null.</exception>
    public IList<PriceList> GetPriceLists(PriceListOptions priceListOptions)
    {
      // The check runs before BeginFetchPriceList, so a null argument throws without starting a
      // fetch that would need a matching EndFetchPriceList.
      if (priceListOptions == null)
      {
        throw new ArgumentNullException("priceListOptions");
      }

      Trace.Write("TicketingAutomationLogic.GetPriceLists(): Method entered", TraceLevel.Info);

      ICashDeskController cashDeskController = CashDeskEngine.Instance.Controller;

      // Fetch price list might return incorrect resultes if fetching is already active.
      // Thus, we cancel the dialog if it is still active.
      cashDeskController.BeginFetchPriceList();

      // Created outside the try so the final trace can report the count. If a catalog fails to
      // load, the exception escapes and no partial list is returned.
      IList<PriceList> priceLists = new List<PriceList>();

      try
      {

      SalesServiceManager salesServiceManager = GetSalesServiceManager();

      // Prices are evaluated at local time shifted by the server's offset, so validity periods are
      // judged by server time. The same timestamp is used for every catalog and product in this
      // call.
      DateTime prizeListTimeStamp = DateTime.Now + salesServiceManager.GetServerTimeOffset();
      IList<CatalogInfo> catalogInfos = salesServiceManager.GetCatalogInfos();

      int catalogVersion = 0;
      // Catalog ids in this list are left out of the result entirely: no PriceList is built and no
      // catalog is loaded for them.
      List<Guid> hiddenCatalogIds = SalesServiceManagerHelper.GetHiddenCatalogIdList(salesServiceManager);

      foreach (CatalogInfo catalogInfo in catalogInfos)
      {
        if (!hiddenCatalogIds.Contains(catalogInfo.Id))
        {
          catalogVersion = salesServiceManager.GetCatalogVersion(catalogInfo.Id);
          // Each visible catalog yields exactly one PriceList, labelled with the contractor name
          // and the catalog id, version and default language.
          PriceList priceList = new PriceList(prizeListTimeStamp, catalogInfo.Contractor.Name, new CatalogIdentifier(catalogInfo.Id, catalogVersion, salesServiceManager.DefaultLanguage));
          // A catalog that cannot be loaded aborts the whole call with InvalidOperationException.
          // The finally block below still ends the fetch.
          Catalog contractorCatalog = salesServiceManager.LoadCatalog(catalogInfo).Catalog;

          if (contractorCatalog == null)
          {
            throw new InvalidOperationException(string.Format("Catalog for contractor '{0}' could not be loaded.", catalogInfo.Contractor.Name));
          }

          // Products are added in ProductSorter's order, so the entries in each price list follow
          // that sort and not the catalog's storage order.
          IList<Product> sortedProducts = ProductSorter.SortProducts(contractorCatalog.Products);

          foreach (Product product in sortedProducts)
          {
            // CreateProductEntry returns null for products that fail its type filter. Those are
            // skipped, so a catalog whose products are all filtered out still yields a PriceList
            // with no products.
            PriceListEntry priceListEntry = CreateProductEntry(catalogInfo.Contractor, product, priceListOptions, prizeListTimeStamp, salesServiceManager);

            if (priceListEntry != null)
            {
              priceList.Products.Add(priceListEntry);
            }
          }

          priceLists.Add(priceList);
        }
      }

      }
      finally
      {
        // Runs on success and on exception, so every BeginFetchPriceList above is paired with one
        // EndFetchPriceList.
        cashDeskController.EndFetchPriceList();
      }

      Trace.Write(String.Format("TicketingAutomationLogic.GetPriceLists(): Finished - Number of PriceLists={0}", priceLists.Count), TraceLevel.Info);

      return priceLists;
    }

    /// <summary>
    /// Creates a price list entry for a product.
    /// </summary>
    /// <param name="contractor">The contractor of the product</param>
    /// <param name="product">The product to make a price list entry for.</param>
    /// <param name="priceListOptions">PriceListOptions for optional parameters.</param>
    /// <param name="timestamp">The timestamp for the calculation of the price.</param>
    /// <returns>The price list for the product.</returns>
    /// <exception cref="System.ArgumentNullException"><paramref name="product"/> or <paramref name="priceListOptions"/> is null.</exception>
    private static PriceListEntry CreateProductEntry(Contractor contractor, Product product, PriceListOptions priceListOptions, DateTime timestamp, SalesServiceManager salesServiceManager)
    {
      // Builds the entry for one product. It applies a type filter, then adds one detail (consumer
      // category and unit price) per consumer category the product can be sold for.
      if (product == null)
      {
        throw new ArgumentNullException("product");
      }

      if (priceListOptions == null)
      {
        throw new ArgumentNullException("priceListOptions");
      }

      // IsAssignableFrom is called on the product's runtime type. A product is kept only when
      // TicketProduct (or, with packages included, Package) can be assigned to that type, meaning
      // the runtime type is that class or one of its base classes. Any other product yields null
      // and is left out of the price list.
      if (priceListOptions.IncludePackages)
      {
        if ((!product.GetType().IsAssignableFrom(typeof(TicketProduct))) &&
          (!product.GetType().IsAssignableFrom(typeof(Package))))
        {
          return null;
        }
      }
      else
      {
        if (!product.GetType().IsAssignableFrom(typeof(TicketProduct)))
        {
          return null;
        }
      }

      // The sort order and media types are stored on the entry so the client can order and filter
      // entries itself. The cast to List<string> holds because every path in GetTicketMediaTypes
      // builds a List<string>.
      int? productSortOrder = ProductSorter.GetProductSortOrder(product);
      PriceListEntry productEntry = new PriceListEntry(contractor.Name, product.Name, product is Package, IsDepotPossible(product), Product.IsPredatingPossible(product), productSortOrder, (List<string>)GetTicketMediaTypes(product));

      string consumerCategory = null;

      // A product without a consumer category gets a single detail whose category is null.
      if (product.ConsumerCategory == null)
      {
        PriceListEntryDetails priceListEntryDetails = CreatePriceListEntryDetails(product, consumerCategory, timestamp, salesServiceManager);

        if (priceListEntryDetails != null)
        {
          productEntry.Details.Add(priceListEntryDetails);
        }
      }
      else
      {
        // An unassigned category means the product can be sold for any value of the attribute's
        // range. Each value therefore gets its own detail and its own price.
        if (product.ConsumerCategory.AttributeInstance.IsUnassigned)
        {
          AttributeType attributeType = product.ConsumerCategory.AttributeInstance.AttributeType;
          if (attributeType.HasRange)
          {
            List<string> range = new List<string>(attributeType.GetDisplayRange());
            // The display values are sorted with the default string comparer, so the details
            // appear in that order. For example, a range of Child and Adult yields details in the
            // order Adult, then Child.
            range.Sort();

            if (attributeType.RangeType == RangeType.Enumeration)
            {
              foreach (string entry in range)
              {
                consumerCategory = entry;
                PriceListEntryDetails priceListEntryDetails = CreatePriceListEntryDetails(product, consumerCategory, timestamp, salesServiceManager);

                if (priceListEntryDetails != null)
                {
                  productEntry.Details.Add(priceListEntryDetails);
                }
              }
            }
            else
            {
              // Only enumerated ranges can be listed value by value. Any other range type, or an
              // unassigned category with no range at all, throws NotSupportedException and aborts
              // the whole GetPriceLists call.
              throw new NotSupportedException("Unassigned consumer category without an enumeration definition for range is not supported!");
            }
          }
          else
          {
            throw new NotSupportedException("Unassigned consumer category without defined range is not supported!");
          }
        }
        else
        {
          // An assigned category yields exactly one detail, priced for its display value.
          consumerCategory = product.ConsumerCategory.AttributeInstance.DisplayValue;
          PriceListEntryDetails priceListEntryDetails = CreatePriceListEntryDetails(product, consumerCategory, timestamp, salesServiceManager);

          if (priceListEntryDetails != null)
          {
            productEntry.Details.Add(priceListEntryDetails);
          }
        }
      }

      return productEntry;
    }


    /// <summary>
    /// Only ticket products carry a depot flag. Packages and other products report false.
    /// </summary>
    private static bool IsDepotPossible(Product product)
    {
      if (product == null)
      {
        throw new ArgumentNullException("product");
      }

      bool depotPossible = false;

      TicketProduct ticketProduct = product as TicketProduct;
      if (ticketProduct != null)
      {
        depotPossible = ticketProduct.DepotPossible;
      }

      return depotPossible;
    }

    /// <summary>
    /// Returns the media type names of a ticket product. For a package it returns those of the
    /// first package item whose product is a TicketProduct, found by one recursive call. If there
    /// is no such item, or the product is neither kind, the list is empty.
    /// </summary>
    private static IList<string> GetTicketMediaTypes(Product product)
    {
      if (product == null)
      {
        throw new ArgumentNullException("product");
      }

      IList<string> ticketMediaTypes = new List<string>();

      TicketProduct ticketProduct = product as TicketProduct;
      if (ticketProduct != null)
      {
        foreach (TicketMediaType ticketMediaType in ticketProduct.GetTicketMediaTypes())
        {
          ticketMediaTypes.Add(ticketMediaType.ToString());
        }
      }
      else
      {
        Package package = product as Package;
        if (package != null)
        {
          foreach (PackageItem packageItem in package.PackageItems)
          {
            if (packageItem.Product is TicketProduct)
            {
              // The break means later ticket products in the package never contribute their media
              // types.
              ticketMediaTypes = GetTicketMediaTypes(packageItem.Product);
              break;
            }
          }
        }
      }

      return ticketMediaTypes;
    }

    /// <summary>
    /// Never returns null. Any failure while pricing, whether no valid price was found or another
    /// exception occurred, is turned into Price.Zero, so a product that cannot be priced still
    /// shows up with a zero price instead of aborting the price list.
    /// </summary>
    private static PriceListEntryDetails CreatePriceListEntryDetails(Product product, string consumerCategory, DateTime timestamp, SalesServiceManager salesServiceManager)
    {
      Price unitPrice = Price.Zero;

      try
      {
        unitPrice = GetUnitPrice(product, consumerCategory, timestamp, salesServiceManager);
      }
      catch (NoValidPriceFoundException)
      {
        unitPrice = Price.Zero;
      }
      catch
      {
        unitPrice = Price.Zero;
      }

      PriceListEntryDetails details = new PriceListEntryDetails(consumerCategory, unitPrice);

      return details;
    }

    /// <summary>
    /// Prices one unit of the product by adding it to a fresh order created at the given timestamp.
    /// The sales service manager's order item data provider is temporarily replaced, so the
    /// requested consumer category is supplied without user interaction.
    /// </summary>
    private static Price GetUnitPrice(Product product, string consumerCategory, DateTime timestamp, SalesServiceManager salesServiceManager)
    {
      if (product == null)
      {
        throw new ArgumentNullException("product");
      }

      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      // The order is only used for pricing and is not returned. The second argument is passed as
      // true, as in every other CreateOrder call in this class.
      Order order = salesServiceManager.CreateOrder(timestamp, true);

      if (order == null)
      {
        throw new InvalidOperationException("Order could not be created.");
      }

      // The current provider is saved here and put back in the finally block, so a pricing failure
      // cannot leave the manager with the price-list provider installed.
      IOrderItemDataProvider oldOrderItemDataProvider = salesServiceManager.OrderItemDataProvider;
      OrderItem orderItem = null;
      Price unitPrice = Price.Zero;

      try
      {
        PriceListOrderItemDataProvider orderItemDataProvider = new PriceListOrderItemDataProvider();
        orderItemDataProvider.RequestedOrderItemData = new RequestedOrderItemData(consumerCategory);
        salesServiceManager.OrderItemDataProvider = orderItemDataProvider;

        // The quantity is 1, so the order item's total price read below equals the unit price for
        // this product and category.
        orderItem = Order.CreateOrderItem(product, new Quantity(1, QuantityUnit.ItemQuantityUnit), timestamp, false, null, false, orderItemDataProvider, salesServiceManager.GetNetPricesForProduct(product.Id));
        order.AddOrderItem(orderItem);
        unitPrice = orderItem.Price;
      }
      finally
      {
        // Restored even when CreateOrderItem or AddOrderItem throws. The exception then propagates
        // to CreatePriceListEntryDetails, which maps it to a zero price.
        salesServiceManager.OrderItemDataProvider = oldOrderItemDataProvider;
      }

      return unitPrice;
    }

    /// <summary>
    /// Produces an order.
    /// </summary>
    /// <param name="ticketProductionOrder">TicketProductionOrder</param>
    /// <param name="settings">Settings for the handling of predefined products.</param>
    /// <param name="productionTime">The time to use for production.</param>
    /// <returns>chit (product token)</returns>
    /// <exception cref="ArgumentNullException"><paramref name="ticketProductionOrder"/> or <paramref name="settings"/> is null.</exception>
    public TicketProductionResult ProduceOrder(TicketProductionOrder ticketProductionOrder, TicketHandlingSettings settings, DateTime productionTime)
    {
      if (ticketProductionOrder == null)
      {
        throw new ArgumentNullException("ticketHandlingOrder");
      }

      if (settings == null)
      {
        throw new ArgumentNullException("settings");
      }

      Trace.Write("TicketingAutomationLogic.ProduceOrder(): Method entered", TraceLevel.Info);

      // This empty result is what gets returned when contact handling is abandoned or when the
      // order ends up without items.
      TicketProductionResult productionResult = new TicketProductionResult();

      SalesServiceManager salesServiceManager = GetSalesServiceManager();

      DateTime productionTimestamp = productionTime;
      // defaultTimestamp starts at the production time and is only overwritten, never reset,
      // inside the loop. For example, if entry 1 has ValidFrom D1 and entry 2 has none, entry 2 is
      // also created with D1, not with the production time.
      DateTime defaultTimestamp = productionTimestamp;

      // A single order collects the items of all entries, so they are produced together in one
      // basket.
      Order capturedOrder = salesServiceManager.CreateOrder(productionTimestamp, true);

      if (capturedOrder == null)
      {
        throw new InvalidOperationException("Order could not be created.");
      }

      foreach (TicketProductionOrderEntry orderEntry in ticketProductionOrder.OrderEntries)
      {
        if (orderEntry.ValidFrom != null)
        {
          defaultTimestamp = orderEntry.ValidFrom.Value;
        }

        List<bool> processedContacts;
        // AddOrderItem resolves the product by contractor and product name, prices and adds it to
        // capturedOrder, and sets the ticket media type. Through processedContacts it also reports
        // which ticket positions already got a contact while the item was added.
        OrderItem newOrderItem = AddOrderItem(
            capturedOrder,
            orderEntry.ContractorName,
            orderEntry.ProductName,
            orderEntry.ConsumerCategory,
            orderEntry.TicketMediaName,
            orderEntry.ProductQuantity,
            defaultTimestamp,
            orderEntry.Depot,
            false,
            salesServiceManager,
            orderEntry.ContactDefinitions,
            orderEntry.ContactIds,
            out processedContacts
          );

        // process the contact data
        if (orderEntry.ContactIds.Count > 0 || orderEntry.ContactDefinitions.Count > 0)
        {
          // idx counts ticket items across all TotalTicketItems of this order item. It is the
          // position used both for ContactDefinitions, matched by SequenceNumber, and for
          // ContactIds, matched by list index.
          int idx = 0;
          foreach (TicketItemBase tib in newOrderItem.TotalTicketItems)
          {
            foreach (TicketItem ti in tib.AssignedTicketItems)
            {
              // has this contact already been processed during AddOrderItem
              // e.g. combined with gastronomy
              if (ContactProcessed(idx, processedContacts))
              {
                // A position already handled during AddOrderItem still advances idx, so later
                // positions keep their alignment with the caller's lists.
                idx++;
                continue;
              }

              // Either value may be null. ProcessGastronomyContact then decides between updating,
              // creating, asking the user or leaving the ticket without a contact.
              ContactDefinition cd = GetContactDefinition(idx, orderEntry.ContactDefinitions);
              Guid? contactId = GetContactId(idx, orderEntry.ContactIds);

              bool contactDataRequired = false;
              bool contactMandatory = false;
              PhotoRequiredType photoRequired = default(PhotoRequiredType);
              AttributeType photoOrderAttribute = null;
              // get contactDataRequired flag for product, consumerCategory and priceCategory
              TicketProduct tp = newOrderItem.Product as TicketProduct;
              Catalog catalog = null;

              if (tp != null)
              {
                // The catalog is only fetched for ticket products. The product, consumer category
                // and price category together decide whether contact data and a photo are required
                // for this ticket.
                catalog = GetSalesServiceManager().GetCatalogForProduct(newOrderItem.Product.Id);
                TicketOrderItem.GetContactDataRequired(tp,
                                                       catalog,
                                                       newOrderItem.ConsumerCategory,
                                                       newOrderItem.PriceCategory,
                                                       out contactDataRequired,
                                                       out contactMandatory,
                                                       out photoRequired,
                                                       out photoOrderAttribute);
              }

              TorvoZo.Oss.Common.Photo contactImage = null;
              // When a photo is mandatory but no contact data is, the photo may come from the
              // ticket item's own order attributes instead of from a contact.
              if (!contactDataRequired && photoRequired == PhotoRequiredType.Mandatory)
              {
                contactImage = GetContactImageFromAttributes(catalog.AttributeTypes, ti.Attributes);
              }

              // The call may show dialogs on the application's first open form, and it appends one
              // flag to processedContacts per call. The sequence number and total let the dialogs
              // show which ticket of how many is being edited.
              Contact contact = TicketingAutomationLogic.ProcessGastronomyContact(contactId,
                                                                                  cd,
                                                                                  contactImage,
                                                                                  processedContacts,
                                                                                  CashDeskEngine.ClientSettings,
                                                                                  Properties.Resources.OposCashDesk,
                                                                                  newOrderItem.Product,
                                                                                  newOrderItem.ConsumerCategory,
                                                                                  photoRequired,
                                                                                  defaultTimestamp,
                                                                                  idx,
                                                                                  newOrderItem.TotalTicketItems.Count,
                                                                                  contactMandatory);
              if (contact == null)
              {
                // A null contact, whether the user cancelled a dialog or no contact was found or
                // given, ends the whole call with the empty result. ProcessProduceOrder is then
                // never reached, so no entry of this order is produced.
                return productionResult;
              }

              // Linking the contact to the ticket item here means the result entries built after
              // production can report the contact id per ticket.
              ti.ContactId = contact.Id;
              idx++;
            }
          }
        }
      }

      // An order with no items is never sent to the controller. The result then stays empty.
      if (capturedOrder != null && capturedOrder.OrderItemsCount > 0)
      {
        productionResult = ProcessProduceOrder(capturedOrder, salesServiceManager, productionTime);
      }

      Trace.Write(String.Format("TicketingAutomationLogic.ProduceOrder(): Finished - '{0}'", (productionResult.Successful ? "Successful" : "With error")), TraceLevel.Info);

      return productionResult;
    }

    /// <summary>
    /// Produces the current shopping basket.
    /// </summary>
    /// <param name="settings">Settings for the handling of predefined products.</param>
    /// <param name="productionTime">time to be uses for production</param>
    /// <returns>chit (product token)</returns>
    /// <exception cref="ArgumentNullException"><paramref name="settings"/> is null.</exception>
    public TicketHandlingOrderAndResult ProduceShoppingBasket(TicketHandlingSettings settings, DateTime productionTime)
    {
      if (settings == null)
      {
        throw new ArgumentNullException("settings");
      }

      Trace.Write("TicketingAutomationLogic.ProduceShoppingBasket(): Method entered", TraceLevel.Info);

      TicketHandlingOrderAndResult chit = null;
      ICashDeskController cashDeskController = CashDeskEngine.Instance.Controller;

      // register event "OnProductionCompletedNotify" for waiting when production has finished
      cashDeskController.OnProductionCompletedNotify += new ProductionCompletedNotify(controller_OnProductionCompletedNotify);
      // Both events release the same wait handle: the production-completed event once the basket
      // has been produced, and the shutdown event when the application is closing. Without the
      // shutdown handler, the WaitOne below could block forever if the cash desk closed mid-sale.
      cashDeskController.OnApplicationShutdownNotify += new ApplicationShutdownNotify(controller_OnApplicationShutdownNotify);
      // A fresh unsignalled handle is created for each call. It replaces the static one, so only
      // events raised after this point can release this wait.
      _waitProductionFinished = new ManualResetEvent(false);

      try
      {
        cashDeskController.ActivateShoppingBasket();

        // Waits without a timeout until the operator finishes the basket in the cash desk user
        // interface or the application shuts down.
        _waitProductionFinished.WaitOne();

        // A missing order is only an error while the application is still running. After a
        // shutdown, the code below returns empty order and result objects instead of throwing.
        if (!_applicationTerminated)
        {
          if (_producedOrder == null)
          {
            throw new InvalidOperationException("Order could not be retrieved from shopping basket.");
          }
        }

        TicketProductionOrder ticketProductionOrder = new TicketProductionOrder();
        TicketProductionResult ticketProductionResult = new TicketProductionResult();

        if (_producedOrder != null)
        {
          // A reservation that is not flagged as not produced yields empty order and result
          // objects. Every other order is converted, and the static field is cleared in both cases
          // so a later call cannot see this order again.
          if (_producedOrder.IsCreatedAsReservation && !_producedOrder.IsNotProduced)
          {
            _producedOrder = null;
          }
          else
          {
            ticketProductionOrder = CreateTicketProductionOrder(_producedOrder);
            // Reads _productionResultStatus, which the production-completed handler set before
            // signalling, so this conversion must happen after WaitOne.
            ticketProductionResult = CreateTicketProductionResult(_producedOrder, GetSalesServiceManager(), productionTime);
            _producedOrder = null;
          }
        }

        chit = new TicketHandlingOrderAndResult(ticketProductionOrder, ticketProductionResult);
      }
      finally
      {
        // Runs on every exit, so the basket is emptied and both handlers are detached even when
        // the wait ends in an exception. Removing a newly built delegate works because delegates
        // for the same static method compare equal.
        cashDeskController.ClearShoppingBasket();
        cashDeskController.OnApplicationShutdownNotify -= new ApplicationShutdownNotify(controller_OnApplicationShutdownNotify);
        cashDeskController.OnProductionCompletedNotify -= new ProductionCompletedNotify(controller_OnProductionCompletedNotify);
      }

      // chit is only null if an exception escaped the try, and in that case this line is never
      // reached.
      Trace.Write(String.Format("TicketingAutomationLogic.ProduceShoppingBasket(): Finished - '{0}'", (chit.Successful ? "Successful" : "With error")), TraceLevel.Info);

      return chit;
    }

    /// <summary>
    /// Cancel an order.
    /// </summary>
    /// <param name="cancelationOrder">TicketCancelationOrder</param>
    /// <param name="settings">Settings for the handling of predefined products.</param>
    /// <param name="cancelationTime">time to be used for cancelation</param>
    /// <returns>Cancelation result</returns>
    /// <exception cref="ArgumentNullException"><paramref name="cancelationOrder"/> or <paramref name="settings"/> is null.</exception>
    public TicketCancelationResult CancelOrder(TicketCancelationOrder cancelationOrder, TicketHandlingSettings settings, DateTime cancelationTime)
    {
      if (cancelationOrder == null)
      {
        throw new ArgumentNullException("cancelationOrder");
      }

      if (settings == null)
      {
        throw new ArgumentNullException("settings");
      }

      Trace.Write("TicketingAutomationLogic.CancelOrder(): Method entered", TraceLevel.Info);

      TicketCancelationResult cancelationResult = new TicketCancelationResult();
      bool capturedOrderExists = false;
      ICashDeskController cashDeskController = CashDeskEngine.Instance.Controller;
      SalesServiceManager salesServiceManager = GetSalesServiceManager();
      TicketHandler ticketHandler = GetTicketHandler();
      // A cancel order is built only when every entry names a contractor, product and media type.
      // It then defines exactly which tickets may be cancelled. Otherwise it is null, and only a
      // ticket count is given.
      Order cancelOrder = CreateCancelOrder(cancelationOrder, cancelationTime, salesServiceManager);
      int cancelationQuantity = 0;

      if (cancelOrder != null)
      {
        // With a cancel order, the number of tickets to cancel is its total ticket item count,
        // whatever quantities the entries requested.
        cancelationQuantity = cancelOrder.TotalTicketItemsCount;
        capturedOrderExists = true;
      }
      else
      {
        // Without a cancel order, the count is taken from the single entry's ProductQuantity. For
        // example, one entry with quantity 3 lets any three cancelable tickets be cancelled.
        if (cancelationOrder.OrderEntriesCount != 1)
        {
          throw new InvalidOperationException("Exact one TicketCancelationOrder item must be defined if only the number of ticket count is specified.");
        }

        cancelationQuantity = cancelationOrder.GetOrderEntry(0).ProductQuantity;
        capturedOrderExists = false;
      }

      // Only these three media types are offered to the reader while looking for tickets to
      // cancel.
      List<TicketMediaType> ticketMediaTypes = new List<TicketMediaType>();
      ticketMediaTypes.Add(TicketMediaType.Keycard);
      ticketMediaTypes.Add(TicketMediaType.Swatch);
      ticketMediaTypes.Add(TicketMediaType.Barcode);

      // These settings are passed to every CancelTicketOrderItem call. Each ticket is ejected
      // after processing, and the serial-number-only and Flexspace checks follow the application
      // settings.
      ProduceTicketSettings productionSettings = new ProduceTicketSettings();
      productionSettings.EraseBeforePrint = false;
      productionSettings.TicketFeedPosition = TicketPosition.Click;
      productionSettings.Eject = true;
      productionSettings.OnCardCompatibility = true;
      productionSettings.SerialNumberOnly = Properties.Settings.Default.ReadTicketSerialNumberOnly;
      productionSettings.CheckFlexspaceDataCarrierPrintable = Properties.Settings.Default.CheckFlexspaceDataCarrierPrintable;

      // The products evaluate to 120000 and 20000.
      productionSettings.ManualFeedTimeout = 120 * 1000;
      productionSettings.ManualRemoveTimeout = 20 * 1000;

      TicketItemCollection ticketItems = null;
      if (cancelOrder != null)
      {
        // These ticket items act as the pool of tickets still allowed to be cancelled. Matched
        // items are removed from it one by one.
        ticketItems = cancelOrder.TotalTicketItems;
      }

      // StartCancelation is paired with CancelationCompleted in the finally block, so the
      // controller leaves cancelation mode even if reading or cancelling throws.
      cashDeskController.StartCancelation();

      try
      {

      int canceledItems = 0;
      // Each pass cancels at most one ticket, so the loop needs cancelationQuantity successful
      // passes. It can also end early when the operator chooses Cancel in an error dialog.
      while (canceledItems < cancelationQuantity)
      {
        IList<ReadTicketItem> cancelableItems = GetCancelableItems(ticketMediaTypes, salesServiceManager, ticketHandler);

        // No readable cancelable ticket was found, possibly because reading failed or timed out.
        // The operator can retry with another ticket or stop. The ticket is ejected either way, so
        // the next read starts with an empty device.
        if (cancelableItems.Count == 0)
        {
          DialogResult result = StandardMessageBox.Show(
            Properties.Resources.TicketCancelationErrorQuestion,
            Properties.Resources.OposCashDesk,
            MessageBoxButtons.RetryCancel,
            MessageBoxIcon.Error,
            Properties.Resources.TicketCancelationError);

          ticketHandler.EjectOrRemoveTicket(null);

          if (result == DialogResult.Cancel)
          {
            break;
          }

          continue;
        }

        bool itemProcessed = false;

        // A data carrier can hold several cancelable items, but only the first one that qualifies
        // is cancelled in a pass.
        foreach (ReadTicketItem cancelableItem in cancelableItems)
        {
          TicketItemBase cancelableItemBase = null;

          if (capturedOrderExists)
          {
            // An item qualifies when the cancel order still holds a ticket item with the same
            // product, consumer category guid and ticket media type.
            cancelableItemBase = IsItemToBeCanceled(ticketItems, cancelableItem);
          }

          if (!capturedOrderExists || cancelableItemBase != null)
          {
            TicketCancelationResultEntry resultEntry = ProcessTicketCancelation(cancelableItem, salesServiceManager, ticketHandler, productionSettings, cancelationTime);
            cancelationResult.AddResultEntry(resultEntry);
            if (ticketItems != null)
            {
              // Removing the matched template means a second ticket of the same kind can only be
              // cancelled while the cancel order still lists another matching item.
              ticketItems.Remove(cancelableItemBase);
            }
            canceledItems++;
            itemProcessed = true;
            break;
          }
        }

        // The ticket was read but matched nothing still pending, so it is ejected and the operator
        // is asked whether to try another ticket.
        if (!itemProcessed)
        {
          DialogResult result = StandardMessageBox.Show(
            Properties.Resources.TicketCancelationErrorQuestion,
            Properties.Resources.OposCashDesk,
            MessageBoxButtons.RetryCancel,
            MessageBoxIcon.Error,
            Properties.Resources.TicketCancelationError);

          ticketHandler.EjectOrRemoveTicket(null);

          if (result == DialogResult.Cancel)
          {
            break;
          }
        }
      }

      }
      finally
      {
        cashDeskController.CancelationCompleted();
      }

      Trace.Write(String.Format("TicketingAutomationLogic.CancelOrder(): Finished - '{0}'", (cancelationResult.Successful ? "Successful" : "With error")), TraceLevel.Info);

      return cancelationResult;
    }

    /// <summary>
    /// Returns null when the entries only give a count. Otherwise it builds an order with one
    /// priced item per entry at the cancelation time, without contacts and without depot.
    /// </summary>
    private static Order CreateCancelOrder(TicketCancelationOrder cancelationOrder, DateTime orderTimestamp, SalesServiceManager salesServiceManager)
    {
      if (cancelationOrder == null)
      {
        throw new ArgumentNullException("cancelationOrder");
      }

      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      if (!MustBuildCancelOrder(cancelationOrder))
      {
        return null;
      }

      DateTime defaultTimestamp = orderTimestamp;
      Order cancelOrder = salesServiceManager.CreateOrder(orderTimestamp, true);

      if (cancelOrder == null)
      {
        throw new InvalidOperationException("Order could not be created.");
      }

      foreach (TicketCancelationOrderEntry orderEntry in cancelationOrder.OrderEntries)
      {
        List<bool> processedContacts;
        // The cancelation path of AddOrderItem only creates the item with Order.CreateOrderItem
        // and does not add it to the order. That is why it is added explicitly on the next line.
        OrderItem orderItem = AddOrderItem(
            cancelOrder,
            orderEntry.ContractorName,
            orderEntry.ProductName,
            orderEntry.ConsumerCategory,
            orderEntry.TicketMediaName,
            orderEntry.ProductQuantity,
            defaultTimestamp,
            false,
            true,
            salesServiceManager,
            new List<ContactDefinition>(),
            new List<Guid?>(),
            out processedContacts
          );
        cancelOrder.AddOrderItem(orderItem);
      }

      return cancelOrder;
    }

    /// <summary>
    /// A single entry missing its contractor, product or media name switches the whole request to
    /// count-only cancelation, even if other entries are complete.
    /// </summary>
    private static bool MustBuildCancelOrder(TicketCancelationOrder cancelationOrder)
    {
      if (cancelationOrder == null)
      {
        throw new ArgumentNullException("cancelationOrder");
      }

      foreach (TicketCancelationOrderEntry orderEntry in cancelationOrder.OrderEntries)
      {
        if (string.IsNullOrEmpty(orderEntry.ContractorName) ||
          string.IsNullOrEmpty(orderEntry.ProductName) ||
          string.IsNullOrEmpty(orderEntry.TicketMediaName))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Cancels one ticket item through the ticket handler, ejects the data carrier, and turns the
    /// outcome into a result entry. Success is judged only by a non-empty cancelation order id.
    /// </summary>
    private static TicketCancelationResultEntry ProcessTicketCancelation(ReadTicketItem cancelableItem, SalesServiceManager salesServiceManager, TicketHandler ticketHandler, ProduceTicketSettings productionSettings, DateTime cancelationTime)
    {
      if (cancelableItem == null)
      {
        throw new ArgumentNullException("cancelableItem");
      }

      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      if (ticketHandler == null)
      {
        throw new ArgumentNullException("ticketHandler");
      }

      if (productionSettings == null)
      {
        throw new ArgumentNullException("productionSettings");
      }

      TicketCancelationResultEntry result = null;

      // The price difference and refund come from values computed when the ticket was read:
      // NewUnitPrice and MoneyBack.
      CancelOrderItemResultData cancelationResultData = ticketHandler.CancelTicketOrderItem(
        cancelableItem.Order,
        cancelableItem.TicketOrderItem,
        cancelableItem.TicketItem,
        cancelableItem.NewUnitPrice,
        cancelableItem.MoneyBack,
        cancelableItem.DataCarrier,
        productionSettings,
        cancelationTime,
        Price.Zero,
        null,
        true,
        "",
        null);

      // The carrier is ejected before the result is built, regardless of whether cancelation
      // succeeded.
      ticketHandler.EjectOrRemoveTicket(cancelableItem.DataCarrier);

      string productName = cancelableItem.TicketOrderItem.ProductName;
      string contractorName = GetContractorNameForProduct(cancelableItem.TicketOrderItem.ProductId, salesServiceManager);
      string consumerCategory = cancelableItem.TicketOrderItem.ConsumerCategory.DisplayName;

      // A tax rate is only looked up for a plain item without child items. Packages and items that
      // have children report 0. It also stays 0 when the tax model has no rate for the cancelation
      // time.
      decimal taxRate = 0.0M;
      if (!(cancelableItem.OrderItem is PackageOrderItem) && cancelableItem.OrderItem.OrderItemsCount == 0)
      {
        if (cancelableItem.TicketOrderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(cancelationTime, null) != null)
        {
          taxRate = cancelableItem.TicketOrderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(cancelationTime, null).Amount;
        }
      }

      // Guid.Empty as cancelation order id marks failure. The failure entry carries no prices or
      // identification, only the names and a fixed message.
      if (cancelationResultData.CancelationOrderId != Guid.Empty)
      {
        Price ticketPrice = cancelableItem.TicketOrderItem.UnitPrice;

        result = new TicketCancelationResultEntry(contractorName, productName, consumerCategory, ticketPrice, cancelableItem.NewUnitPrice, cancelableItem.MoneyBack, taxRate, cancelableItem.DataCarrier.Identification, cancelableItem.Permission.SerialNumber, cancelationResultData.CancelationOrderId);
      }
      else
      {
        result = new TicketCancelationResultEntry(contractorName, productName, consumerCategory, "Ticket cancelation failed.");
      }

      return result;
    }

    /// <summary>
    /// Reads one ticket from the handler and returns the items on it that are flagged as
    /// cancelable. The list is empty when reading throws, times out or finds nothing cancelable.
    /// </summary>
    private static IList<ReadTicketItem> GetCancelableItems(List<TicketMediaType> ticketMediaTypes, SalesServiceManager salesServiceManager, TicketHandler ticketHandler)
    {
      if (ticketMediaTypes == null)
      {
        throw new ArgumentNullException("ticketMediaTypes");
      }

      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      if (ticketHandler == null)
      {
        throw new ArgumentNullException("ticketHandler");
      }

      IList<ReadTicketItem> cancelableItems = new List<ReadTicketItem>();
      DataCarrier dataCarrier = null;

      try
      {
        ReadTicketSettings readTicketSettings = new ReadTicketSettings();
        readTicketSettings.ReadAntennaUsage = AntennaUsage.Flexconomy;
        readTicketSettings.Technology = DataCarrierTechnology.All;
        readTicketSettings.FeedPosition = TicketPosition.Gate;
        // Eject is false so the ticket stays in the device while it is evaluated. The caller later
        // ejects it explicitly after cancelling or after the error dialog.
        readTicketSettings.Eject = false;

        // Every exception from reading is swallowed, so a failed read looks like an empty carrier
        // to the caller, which then offers Retry or Cancel.
        dataCarrier = ticketHandler.ReadTicket(ticketMediaTypes.ToArray(), readTicketSettings, new TicketProcessingContext(), 7000);
      }
      catch
      {
        // nop
      }

      if (dataCarrier != null)
      {
        // Turns the raw carrier into ticket items with their permissions and cancelation data,
        // waiting at most the configured permission history timeout.
        ReadTicketDataHelper.GetTicketDataResult readTicketData = ReadTicketDataHelper.ReadTicketData(dataCarrier, salesServiceManager, CashDeskEngine.ClientSettings.PermissionHistoryResponseTimeout, true);

        foreach (ReadTicketItem readTicketItem in readTicketData.ReadTicketItems)
        {
          if (readTicketItem.IsCancelable)
          {
            cancelableItems.Add(readTicketItem);
          }
        }
      }

      return cancelableItems;
    }

    /// <summary>
    /// Returns the first pending ticket item whose parent ticket order item has the same product
    /// id, consumer category guid and ticket media type as the read item. It returns null when none
    /// matches or the pool is empty.
    /// </summary>
    private static TicketItemBase IsItemToBeCanceled(TicketItemCollection itemsToBeCanceled, ReadTicketItem cancelableItem)
    {
      if (itemsToBeCanceled == null)
      {
        throw new ArgumentNullException("itemsToBeCanceled");
      }

      if (cancelableItem == null)
      {
        throw new ArgumentNullException("cancelableItem");
      }

      foreach (TicketItem itemToBeCanceled in itemsToBeCanceled)
      {
        TicketOrderItem toiParent = itemToBeCanceled.ParentTicketOrderItem;

        // Ticket items without a parent ticket order item can never match.
        if (toiParent != null)
        {
          if (toiParent.ProductId != cancelableItem.TicketOrderItem.ProductId)
          {
            continue;
          }

          if (toiParent.ConsumerCategory.Guid != cancelableItem.TicketOrderItem.ConsumerCategory.Guid)
          {
            continue;
          }

          if (toiParent.TicketMediaType != cancelableItem.TicketOrderItem.TicketMediaType)
          {
            continue;
          }

          return itemToBeCanceled;
        }
      }

      return null;
    }

    /// <summary>
    /// Maps the three supported media names case-insensitively, so "keycard" and "KEYCARD" both
    /// give Keycard. Any other name throws ArgumentOutOfRangeException.
    /// </summary>
    private static TicketMediaType ConvertTicketMediaType(string ticketMediaName)
    {
      if (ticketMediaName.Equals("Keycard", StringComparison.OrdinalIgnoreCase))
      {
        return TicketMediaType.Keycard;
      }
      else if (ticketMediaName.Equals("Swatch", StringComparison.OrdinalIgnoreCase))
      {
        return TicketMediaType.Swatch;
      }
      else if (ticketMediaName.Equals("Barcode", StringComparison.OrdinalIgnoreCase))
      {
        return TicketMediaType.Barcode;
      }
      else
      {
        throw new ArgumentOutOfRangeException("ticketMediaName", "Unsupported ticket media name: " + ticketMediaName);
      }
    }

    /// <summary>
    /// Every sales service operation in this class goes through here. It throws
    /// InvalidOperationException when the manager is unavailable or null, instead of returning
    /// null.
    /// </summary>
    private static SalesServiceManager GetSalesServiceManager()
    {
      if (!SalesServiceManagerController.IsSalesServiceManagerAvailable())
      {
        throw new InvalidOperationException("SalesServiceManager must be available.");
      }

      SalesServiceManager salesServiceManager = SalesServiceManagerController.SalesServiceManager;

      if (salesServiceManager == null)
      {
        throw new InvalidOperationException("SalesServiceManager must be defined.");
      }

      return salesServiceManager;
    }

    /// <summary>
    /// Like GetSalesServiceManager, this throws instead of returning null, so callers never need
    /// their own null check.
    /// </summary>
    private static TicketHandler GetTicketHandler()
    {
      var ticketHandler = SalesServiceManagerController.TicketHandler;
      if (ticketHandler == null)
      {
        throw new InvalidOperationException("TicketHandler must be defined.");
      }
      return ticketHandler;
    }

    /// <summary>
    /// Called when production result is returned
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event arguments.</param>
    static void controller_OnProductionCompletedNotify(object sender, CashDeskControllerEventArgs e)
    {
      // The status and order are stored before Set, so the waiting thread reads them only after
      // they are written.
      _productionResultStatus = e.StatusX;
      _producedOrder = e.OrderX;

      _waitProductionFinished.Set();
    }

    /// <summary>
    /// Called when application is terminated
    /// </summary>
    /// <param name="sender">The sender</param>
    /// <param name="e">The event arguments.</param>
    static void controller_OnApplicationShutdownNotify(object sender, ApplicationShutdownNotifyEventArgs e)
    {
      // Signals the same handle as a completed production, so a caller blocked in WaitOne returns
      // and can check this flag.
      _applicationTerminated = true;

      _waitProductionFinished.Set();
    }

    /// <summary>
    /// Shared by every instance and call: the handle blocks production calls until a controller
    /// event arrives. The fields below carry that event's data back to the waiting call.
    /// </summary>
    private static ManualResetEvent _waitProductionFinished = null;
    /// <summary>
    /// Read by CreateTicketProductionResult to tell a user cancelation from other production
    /// errors.
    /// </summary>
    private static CashDeskControllerEventArgs.Status _productionResultStatus;
    /// <summary>
    /// Set by the production-completed handler and cleared by ProduceShoppingBasket once it has
    /// been converted.
    /// </summary>
    private static Order _producedOrder = null;
    /// <summary>
    /// Set by the shutdown handler. ProduceShoppingBasket reads it to avoid throwing when no order
    /// arrives because the application is closing.
    /// </summary>
    private static bool _applicationTerminated = false;

    /// <summary>
    /// Fills the controller's basket with an order built here, starts production, and blocks until
    /// the production-completed event. It then builds the result from the order passed in, not from
    /// the order carried by the event.
    /// </summary>
    private static TicketProductionResult ProcessProduceOrder(Order order, SalesServiceManager salesServiceManager, DateTime productionTime)
    {
      if (order == null)
      {
        throw new ArgumentNullException("order");
      }

      TicketProductionResult productionResult = new TicketProductionResult();

      ICashDeskController cashDeskController = CashDeskEngine.Instance.Controller;

      // register event "OnProductionCompletedNotify" for waiting when production has finished
      cashDeskController.OnProductionCompletedNotify += new ProductionCompletedNotify(controller_OnProductionCompletedNotify);
      _waitProductionFinished = new ManualResetEvent(false);

      try
      {
        // The basket must be filled before ProduceShoppingBasketRemote is called, because that
        // call produces whatever is in the basket.
        cashDeskController.FillShoppingBasketRemote(order, false);
        cashDeskController.ProduceShoppingBasketRemote();

        // Only the production-completed handler is subscribed in this method, and WaitOne has no
        // timeout.
        _waitProductionFinished.WaitOne();

        productionResult = CreateTicketProductionResult(order, salesServiceManager, productionTime);
      }
      finally
      {
        // Emptying the basket on every exit keeps this order from staying in the cash desk after
        // the call, whether production succeeded or threw.
        cashDeskController.ClearShoppingBasket();
        cashDeskController.OnProductionCompletedNotify -= new ProductionCompletedNotify(controller_OnProductionCompletedNotify);
      }

      return productionResult;
    }

    /// <summary>
    /// Converts an order back into production entries, numbering order items from 1 as reference
    /// numbers. An item with ticket items contributes one entry, built from its first assigned
    /// ticket item. An item without ticket items contributes one entry with no ticket data.
    /// </summary>
    private static TicketProductionOrder CreateTicketProductionOrder(Order order)
    {
      if (order == null)
      {
        throw new ArgumentNullException("order");
      }

      TicketProductionOrder ticketProductionOrder = new TicketProductionOrder();

      bool optimizedTicketItem = false;
      int orderItemReferenceNumber = 0;

      foreach (OrderItem orderItem in order.OrderItems)
      {
        // The flag is reset per order item, so every order item gets one entry. For example, an
        // item of quantity 3 with three tickets yields one entry with quantity 3, reference "1",
        // and the media type and ValidFrom of its first ticket.
        optimizedTicketItem = false;
        orderItemReferenceNumber++;

        if (orderItem.TotalTicketItems.Count > 0)
        {
          // get the first count optimized flag and ID from the TicketItems
          foreach (TicketItemBase ticketItemBase in orderItem.TotalTicketItems)
          {
            foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
            {
              if (!optimizedTicketItem)
              {
                TicketProductionOrderEntry ticketProductionOrderEntry = CreateTicketProductionOrderEntry(orderItem, ticketItem, GetSalesServiceManager(), orderItemReferenceNumber);
                ticketProductionOrder.AddOrderEntry(ticketProductionOrderEntry);

                optimizedTicketItem = true;
              }
            }
          }
        }
        else
        {
          TicketProductionOrderEntry ticketProductionOrderEntry = CreateTicketProductionOrderEntry(orderItem, null, GetSalesServiceManager(), orderItemReferenceNumber);
          ticketProductionOrder.AddOrderEntry(ticketProductionOrderEntry);
        }
      }

      return ticketProductionOrder;
    }

    /// <summary>
    /// Fills a production entry from the order item. Missing product or consumer category leave the
    /// names null. Packages are flagged as packages, and the quantity is converted to an int.
    /// </summary>
    private static TicketProductionOrderEntry CreateTicketProductionOrderEntry(OrderItem orderItem, TicketItem ticketItem, SalesServiceManager salesServiceManager, int orderItemReferenceNumber)
    {
      if (orderItem == null)
      {
        throw new ArgumentNullException("orderItem");
      }

      bool package = false;

      string productName = null;
      string consumerCategory = null;

      // A package order item is read through its own Product and ConsumerCategory properties,
      // while other items use those of the base class.
      PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;
      if (packageOrderItem != null)
      {
        if (packageOrderItem.Product != null)
        {
          productName = packageOrderItem.Product.Name;
        }

        if (packageOrderItem.ConsumerCategory != null)
        {
          consumerCategory = packageOrderItem.ConsumerCategory.DisplayName;
        }

        package = true;
      }
      else
      {
        if (orderItem.Product != null)
        {
          productName = orderItem.Product.Name;
        }

        if (orderItem.ConsumerCategory != null)
        {
          consumerCategory = orderItem.ConsumerCategory.DisplayName;
        }
      }

      // Throws when no known contractor owns the product, so every entry carries a contractor
      // name.
      string contractorName = GetContractorNameForProduct(orderItem.ProductId, salesServiceManager);

      // "-" is used when there is no ticket item, no identification, or a media type other than
      // the three supported ones.
      string ticketMediaName = "-";
      if (ticketItem != null)
      {
        if (ticketItem.Identification != null)
        {
          TicketMediaType ticketMediaType = IdentificationHelper.DetermineTicketMediaType(ticketItem.Identification);

          switch (ticketMediaType)
          {
            case TicketMediaType.Keycard:
              {
                ticketMediaName = "Keycard";
                break;
              }
            case TicketMediaType.Swatch:
              {
                ticketMediaName = "Swatch";
                break;
              }
            case TicketMediaType.Barcode:
              {
                ticketMediaName = "Barcode";
                break;
              }
            default:
              {
                Trace.Write("Unsupported ticket media type: " + ticketMediaType.ToString(), TraceLevel.Error);
                ticketMediaName = "-";
                break;
              }
          }
        }
      }

      // ValidFrom stays null without a permission, so the entry then carries no start date.
      DateTime? validFrom = null;
      if (ticketItem != null && ticketItem.Permission != null)
      {
        validFrom = ticketItem.Permission.ValidFrom;
      }

      bool isDepotTicket = false;
      TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;
      if (ticketOrderItem != null)
      {
        isDepotTicket = ticketOrderItem.IsDepotTicket;
      }

      // Convert.ToInt32 rounds a fractional quantity to the nearest whole number. The reference
      // number travels as a string.
      return new TicketProductionOrderEntry(contractorName, productName, consumerCategory, Convert.ToInt32(orderItem.Quantity.Number), ticketMediaName, validFrom, isDepotTicket, orderItemReferenceNumber.ToString(), package);
    }

    /// <summary>
    /// Adds result entries for one order item, then recurses into its package items and child
    /// items. quantity is the multiplier inherited from the parents. The method returns true as
    /// soon as any ticket item failed or was cancelled, and that stops all further processing by
    /// the callers.
    /// </summary>
    private static bool AddTicketProductionResultEntry(
      TicketProductionResult productionResult,
      Order order,
      OrderItem orderItem,
      decimal quantity,
      CashDeskControllerEventArgs.Status productionResultStatus,
      SalesServiceManager salesServiceManager,
      DateTime productionTime,
      bool toplevel)
    {
      if (productionResult == null)
      {
        throw new ArgumentNullException("productionResult");
      }
      if (orderItem == null)
      {
        throw new ArgumentNullException("orderItem");
      }
      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      bool cancelProduction = false;
      bool processOrderItemPrice = false;
      // The multiplier passed down is the product of all quantities on the path. For example, a
      // package of quantity 2 containing an item of quantity 3 gives the child 2 × 3 = 6, and the
      // child's own children are multiplied by 6 again.
      decimal recalculatedQuantity = Convert.ToDecimal(quantity) * orderItem.Quantity.Number;

      StringBuilder displayNameStringBuilder = new StringBuilder(orderItem.ProductName);
      string contractorName = GetContractorNameForProduct(orderItem.ProductId, salesServiceManager);
      string consumerCategory = string.Empty;

      if (orderItem.ConsumerCategory != null)
      {
        consumerCategory = orderItem.ConsumerCategory.DisplayName;
      }

      // Only nested items get the consumer category appended, as "Product - Category". Top-level
      // names stay bare because the category has its own field.
      if (!toplevel && !string.IsNullOrEmpty(consumerCategory))
      {
        displayNameStringBuilder.Append(" - ");
        displayNameStringBuilder.Append(consumerCategory);
      }

      // A reservation that was created but not produced is treated as simulated, so its tickets
      // count as successful without an identification.
      bool simulated = order.IsCreatedAsReservation && order.IsNotProduced;

      TicketOrderItem ticketOrderItem = orderItem as TicketOrderItem;

      if (ticketOrderItem != null)
      {
        foreach (TicketItem ticketItem in ticketOrderItem.TicketItems)
        {
          TicketProductionResultEntry resultEntry = null;

          // no error if either of the following statements is true
          if (ticketItem.Identification != null | simulated)
          {
            Trace.Write("ProduceTicketOrderItem: Succeeded", TraceLevel.Verbose);

            // Each ticket item becomes its own entry with count 1. The serial number is only taken
            // when a permission id exists, otherwise it is empty.
            Identification ticketIdentification = ticketItem.Identification;
            string serialNumber = ticketItem.PermissionId != Guid.Empty ? ticketItem.PermissionSerialNumber : string.Empty;
            Price unitPrice = orderItem.UnitPrice;

            // The rate is 0 when the product's tax model has no matching rate at the production
            // time.
            decimal taxRate = 0.0M;
            if (orderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(productionTime, null) != null)
            {
              taxRate = orderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(productionTime, null).Amount;
            }

            resultEntry = new TicketProductionResultEntry(
              contractorName,
              displayNameStringBuilder.ToString(),
              consumerCategory,
              unitPrice,
              taxRate,
              ticketIdentification,
              serialNumber,
              1,
              true,
              !toplevel);

            // first entry of topevel entries has the aggregated order item price
            if (toplevel && !processOrderItemPrice)
            {
              resultEntry.OrderItemPrice = orderItem.Price;
              processOrderItemPrice = true;
            }

            if (ticketItem.ContactId != Guid.Empty)
            {
              resultEntry.ContactId = ticketItem.ContactId;
            }
          }
          else
          {
            // Once a ticket item has no identification and the order is not simulated, the status
            // from the controller event decides whether this is reported as a user cancelation or
            // a production error. The remaining ticket items of this order item are still
            // reported.
            if (productionResultStatus == CashDeskControllerEventArgs.Status.ProductionCanceled)
            {
              Trace.Write("ProduceTicketOrderItem: Canceled by user", TraceLevel.Verbose);

              resultEntry = new TicketProductionResultEntry(
                contractorName,
                displayNameStringBuilder.ToString(),
                consumerCategory,
                orderItem.TotalTicketItems.Count,
                "Ticket production canceled by user",
                true,
                !toplevel);

              cancelProduction = true;
            }
            else
            {
              string errorDescription = "Production error";

              Trace.Write("ProduceTicketOrderItem failed: " + errorDescription, TraceLevel.Warning);

              resultEntry = new TicketProductionResultEntry(
                contractorName,
                displayNameStringBuilder.ToString(),
                consumerCategory,
                orderItem.TotalTicketItems.Count,
                "Ticket production failed: " + errorDescription,
                true,
                !toplevel);

              cancelProduction = true;
            }
          }
          productionResult.AddResultEntry(resultEntry);
        }
      }
      else
      {
        // eventually there are no ticket items contained in the order item,
        // thus create the result entry out of the order item data only
        TicketProductionResultEntry resultEntry = null;
        // Order items that are not ticket order items, such as packages or other goods, get one
        // aggregated entry with the multiplied quantity. Their deposit flag is derived from the
        // product.
        bool deposit = GetDeposit(orderItem);

        decimal taxRate = 0.0M;
        if (orderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(productionTime, null) != null)
        {
          taxRate = orderItem.Product.TaxModel.GetFirstBestMatchingTaxRate(productionTime, null).Amount;
        }

        // The quantity is cast to int, which drops any fractional part. With the example above,
        // the nested item reports 6.
        resultEntry = new TicketProductionResultEntry(
          contractorName,
          displayNameStringBuilder.ToString(),
          consumerCategory,
          orderItem.UnitPrice,
          taxRate,
          (int)recalculatedQuantity,
          false,
          !toplevel,
          deposit);

        // first entry of topevel entries has the aggregated order item price
        if (toplevel && !processOrderItemPrice)
        {
          resultEntry.OrderItemPrice = orderItem.Price;
          processOrderItemPrice = true;
        }

        resultEntry.IsPackage = orderItem is PackageOrderItem;
        productionResult.AddResultEntry(resultEntry);
      }

      // A failure stops the descent here, so children of an item whose tickets failed are never
      // reported.
      if (cancelProduction)
      {
        return cancelProduction;
      }

      PackageOrderItem packageOrderItem = orderItem as PackageOrderItem;

      if (packageOrderItem != null)
      {
        // Package contents are visited before ordinary child items. Each child receives the
        // multiplied quantity and is marked as not top-level.
        foreach (OrderItem childOrderItem in packageOrderItem.PackageOrderItems)
        {
          cancelProduction = AddTicketProductionResultEntry(
            productionResult,
            order,
            childOrderItem,
            recalculatedQuantity,
            productionResultStatus,
            salesServiceManager,
            productionTime,
            false);

          if (cancelProduction)
          {
            break;
          }
        }
      }

      if (cancelProduction)
      {
        return cancelProduction;
      }

      // Ordinary child order items are processed after package contents, with the same multiplier,
      // and stop on the first failure below them.
      foreach (OrderItem childOrderItem in orderItem.OrderItems)
      {
        cancelProduction = AddTicketProductionResultEntry(
          productionResult,
          order,
          childOrderItem,
          recalculatedQuantity,
          productionResultStatus,
          salesServiceManager,
          productionTime,
          false);

        if (cancelProduction)
        {
          break;
        }
      }

      return cancelProduction;
    }

    /// <summary>
    /// Walks the top-level order items in order and stops at the first one whose subtree reports a
    /// failure, so later items get no entries at all.
    /// </summary>
    private static TicketProductionResult CreateTicketProductionResult(Order order, SalesServiceManager salesServiceManager, DateTime productionTime)
    {
      if (order == null)
      {
        throw new ArgumentNullException("order");
      }
      TicketProductionResult productionResult = new TicketProductionResult();

      foreach (OrderItem orderItem in order.OrderItems)
      {
        // The multiplier starts at 1, so a top-level item reports its own quantity. The status
        // comes from the static field written by the production-completed handler.
        bool cancelProduction = AddTicketProductionResultEntry(
          productionResult,
          order,
          orderItem,
          1,
          _productionResultStatus,
          salesServiceManager,
          productionTime,
          true);

        if (cancelProduction)
        {
          break;
        }
      }
      return productionResult;
    }

    /// <summary>
    /// True only when the product's extended characteristics equal KeycardDeposit exactly. A
    /// missing value gives false.
    /// </summary>
    private static bool GetDeposit(OrderItem orderItem)
    {
      if (orderItem == null)
      {
        throw new ArgumentNullException("orderItem");
      }

      ProductExtendedCharacteristics? extendedCharacteristics = orderItem.Product.ExtendedCharacteristics;

      return extendedCharacteristics != null && (int)extendedCharacteristics == (int)ProductExtendedCharacteristics.KeycardDeposit;
    }

    /// <summary>
    /// Builds a production context of product group, product name and consumer category. A null
    /// order item leaves all three empty.
    /// </summary>
    private static TicketProcessingContext CreateTicketProcessingContext(TicketOrderItem orderItem)
    {
      string productGroup = string.Empty;
      string productName = string.Empty;
      string productCategory = string.Empty;

      if (orderItem != null)
      {
        if (orderItem.Product != null)
        {
          if (orderItem.Product.HasProductCategory && (string.IsNullOrEmpty(orderItem.Product.ProductCategory.DisplayName)))
          {
            productGroup = orderItem.Product.ProductCategory.DisplayName;
          }
          else
          {
            // The first attribute whose name equals the pool name key, compared case-sensitively,
            // supplies the product group. If none matches, the group stays empty.
            foreach (AttributeInstance attributeInstance in orderItem.Product.GetAttributes(orderItem.ConsumerCategory, orderItem.PriceCategory, false))
            {
              if (String.Compare(attributeInstance.Name, AttributeKeys.ATTRIBUTE_POOLNAME, false) == 0)
              {
                productGroup = attributeInstance.DisplayValue;
                break;
              }
            }
          }
        }

        productName = orderItem.ProductName;

        if (orderItem.ConsumerCategory != null)
        {
          productCategory = orderItem.ConsumerCategory.DisplayName;
        }
      }

      // A TicketProductionContext is created but returned through the TicketProcessingContext
      // type.
      TicketProcessingContext processingContext = new TicketProductionContext(productGroup, productName, productCategory);

      return processingContext;
    }

    /// <summary>
    /// Shows a modal error dialog. The main text names cancelation or error, then a blank line,
    /// then the incomplete-production message. The detail text names product and category only when
    /// a context is given.
    /// </summary>
    private static void ShowTicketProductionError(bool productionCanceled, TicketProductionContext processingContext)
    {
      StringBuilder sb = new StringBuilder();
      StringBuilder sbDetails = new StringBuilder();

      string errorText = (productionCanceled ? Properties.Resources.ProductionCanceledByUser : Properties.Resources.ProductionError);
      sb.Append(errorText);
      sb.Append("\r\n");
      sb.Append("\r\n");
      sb.Append(Properties.Resources.ProductionIncomplete2ShoppingBasketInvalid);

      if (processingContext != null)
      {
        sbDetails.Append("\r\n");
        sbDetails.Append(Properties.Resources.ProductionError);
        sbDetails.Append(" - '");
        sbDetails.Append(processingContext.ProductName);
        sbDetails.Append("' - '");
        sbDetails.Append(processingContext.ProductCategory);
        sbDetails.Append("'\r\n");
      }

      // The dialog is created with trace-file metadata from the cash desk engine and the
      // application caption, and ShowDialog blocks until the user closes it.
      TorvoZo.ApplicationBase.ErrorDialog2.MessageDlgAdvancedForm2 md2 =
          new TorvoZo.ApplicationBase.ErrorDialog2.MessageDlgAdvancedForm2(
            CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), Properties.Resources.OposCashDesk);
      md2.Info("", sb.ToString(), sbDetails.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
      md2.ShowDialog();
    }

    /// <summary>
    /// Finds a product by contractor name and product name, both compared case-insensitively. It
    /// searches every catalog of the matching contractor in the service's order and returns the
    /// first product found, or null.
    /// </summary>
    private static Product GetProduct(string contractorName, string productName, SalesServiceManager salesServiceManager, IList<Contractor> contractors)
    {
      if (string.IsNullOrEmpty(contractorName))
      {
        throw new ArgumentNullException("contractorName");
      }

      if (string.IsNullOrEmpty(productName))
      {
        throw new ArgumentNullException("productName");
      }

      foreach (Contractor contractor in contractors)
      {
        if (contractor.Name.Equals(contractorName, StringComparison.OrdinalIgnoreCase))
        {
          IList<CatalogInfo> catalogInfos = salesServiceManager.GetCatalogInfos(contractor);
          // Reports through Trace when the contractor has no catalog. With none, the loop below
          // finds no product.
          System.Diagnostics.Trace.Assert(catalogInfos.Count > 0, "No catalog info found for contractor: " + contractor.Name);

          foreach (CatalogInfo catalogInfo in catalogInfos)
          {
            // Each catalog is loaded for the search, so a lookup can load several catalogs before
            // a name matches.
            foreach (Product product in salesServiceManager.LoadCatalog(catalogInfo).Catalog.Products)
            {
              if (product.Name.Equals(productName, StringComparison.OrdinalIgnoreCase))
              {
                return product;
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Resolves the product and creates its order item, using a data provider that supplies the
    /// requested consumer category and, for production, the caller's contacts. It then sets the
    /// requested ticket media type on every ticket item. The manager's previous data provider is
    /// restored on every exit.
    /// </summary>
    private static OrderItem AddOrderItem(Order order, string contractorName, string productName, string consumerCategory, string ticketMediaName, int productQuantity, DateTime validFrom, bool depot, bool cancelation, SalesServiceManager salesServiceManager, List<ContactDefinition> contactDefinitions, List<Guid?> contactIds, out List<bool> processedContacts)
    {
      if (order == null)
      {
        throw new ArgumentNullException("order");
      }

      if (string.IsNullOrEmpty(productName))
      {
        throw new ArgumentNullException("productName");
      }

      if (salesServiceManager == null)
      {
        throw new InvalidOperationException("No sales service manager defined.");
      }

      // Names are matched against the controller's contractor list. A product that cannot be found
      // throws instead of returning null.
      Product product = GetProduct(contractorName, productName, salesServiceManager, SalesServiceManagerController.Contractors);

      if (product == null)
      {
        throw new InvalidOperationException("Product not found: " + productName);
      }

      // store the previous order item data provider in order to reset it
      IOrderItemDataProvider oldOrderItemDataProvider = salesServiceManager.OrderItemDataProvider;
      OrderItem orderItem = null;

      TicketHandlingOrderItemDataProvider tmpOrderItemDataProvider = null;

      // Assigned before the try, so the out parameter has a value on every path, including the
      // cancelation path, where it stays empty.
      processedContacts = new List<bool>();

      try
      {
        if (cancelation)
        {
          // Cancelation only needs pricing for the requested consumer category, so it uses the
          // same non-interactive provider as the price lists.
          PriceListOrderItemDataProvider orderItemDataProvider = new PriceListOrderItemDataProvider();
          orderItemDataProvider.RequestedOrderItemData = new RequestedOrderItemData(consumerCategory);
          salesServiceManager.OrderItemDataProvider = orderItemDataProvider;
        }
        else
        {
          tmpOrderItemDataProvider = new TicketHandlingOrderItemDataProvider();
          tmpOrderItemDataProvider.RequestedOrderItemData = new RequestedOrderItemData(consumerCategory);
          tmpOrderItemDataProvider.ClientSettings = CashDeskEngine.ClientSettings;
          tmpOrderItemDataProvider.SalesServiceManager = salesServiceManager;
          tmpOrderItemDataProvider.Caption = Properties.Resources.OposCashDesk;
          // Contacts are only handed to the provider when lists are non-empty. The provider
          // records in ProcessedContacts which ticket positions it already linked to a contact.
          if (contactDefinitions.Count > 0)
          {
            tmpOrderItemDataProvider.ContactDefinitions = contactDefinitions;
          }
          if (contactIds.Count > 0)
          {
            tmpOrderItemDataProvider.ContactIds = contactIds;
          }
          tmpOrderItemDataProvider.ProcessedContacts = new List<bool>();
          salesServiceManager.OrderItemDataProvider = tmpOrderItemDataProvider;
        }

        if (cancelation)
        {
          orderItem = Order.CreateOrderItem(product, new Quantity(productQuantity, QuantityUnit.ItemQuantityUnit), validFrom, depot, null, false, salesServiceManager.OrderItemDataProvider, salesServiceManager.GetNetPricesForProduct(product.Id));
        }
        else
        {
          try
          {
            // Unlike the cancelation path, this call receives the order.
            orderItem = salesServiceManager.AddOrderItem(order, product, new Quantity(productQuantity, QuantityUnit.ItemQuantityUnit), validFrom, false, depot, true);
            // Copied only after success, so ProduceOrder can skip the positions the provider
            // already filled.
            processedContacts = tmpOrderItemDataProvider.ProcessedContacts;
          }
          catch (NoValidPriceFoundException)
          {
            if (StandardMessageBox.Show(
              String.Format(CultureInfo.InvariantCulture, Properties.Resources.PriceNotFoundErrorQuestion, product.Name),
              Properties.Resources.OposCashDesk,
              MessageBoxButtons.RetryCancel,
              MessageBoxIcon.Error,
              Properties.Resources.PriceNotFoundError) == DialogResult.Retry)
            {
              // Retry calls this method again from the start. The inner call saves the provider
              // currently installed and restores it in its own finally, and this call's finally
              // then restores the original provider, so the nesting unwinds to the state before
              // the first call.
              return AddOrderItem(order, contractorName, productName, consumerCategory, ticketMediaName, productQuantity, validFrom, depot, cancelation, salesServiceManager, contactDefinitions, contactIds, out processedContacts);
            }
            else
            {
              // Cancel rethrows the original exception, and the finally block below still restores
              // the provider.
              throw;
            }
          }
        }

        // Media type conversion runs after the item is created, so an unsupported media name
        // throws ArgumentOutOfRangeException at this point.
        TicketItemCollection ticketItems = GetTicketItems(orderItem);
        CompleteTicketOrderItem(ticketItems, ticketMediaName);
      }
      finally
      {
        // restore the previous order item data provider
        salesServiceManager.OrderItemDataProvider = oldOrderItemDataProvider;
      }

      return orderItem;
    }

    /// <summary>
    /// Collects the assigned ticket items of every ticket item base into one collection. An order
    /// item without ticket items yields an empty collection.
    /// </summary>
    private static TicketItemCollection GetTicketItems(OrderItem orderItem)
    {
      TicketItemCollection ticketItems = new TicketItemCollection();

      foreach (TicketItemBase ticketItemBase in orderItem.TotalTicketItems)
      {
        ticketItems.AddTicketItems(ticketItemBase.AssignedTicketItems);
      }

      return ticketItems;
    }

    private static void CompleteTicketOrderItem(TicketItemCollection ticketItems, string ticketMediaName)
    {
      // Converted once before the loop, so an unknown name fails even when there are no ticket
      // items to update.
      TicketMediaType ticketMediaType = ConvertTicketMediaType(ticketMediaName);

      foreach (TicketItemBase ticketItemBase in ticketItems)
      {
        foreach (TicketItem ticketItem in ticketItemBase.AssignedTicketItems)
        {
          if (ticketItem != null)
          {
            // The media type is stored on the parent ticket order item, so ticket items sharing a
            // parent all set the same value.
            ticketItem.ParentTicketOrderItem.TicketMediaType = ticketMediaType;
          }
        }
      }
    }

    /// <summary>
    /// Maps a product to the name of its owning contractor by asking the service for the contractor
    /// id and looking it up in the controller's contractor list. It throws if the id is not in that
    /// list.
    /// </summary>
    private static string GetContractorNameForProduct(Guid productId, SalesServiceManager salesServiceManager)
    {
      if (salesServiceManager == null)
      {
        throw new ArgumentNullException("salesServiceManager");
      }

      Guid contractorId = salesServiceManager.GetContractorIdForProduct(productId);

      foreach (Contractor contractor in SalesServiceManagerController.Contractors)
      {
        if (contractor.Id.Equals(contractorId))
        {
          return contractor.Name;
        }
      }

      throw new InvalidOperationException(String.Format("No contractor found for product with ID '{0}'", productId));
    }

    /// <summary>
    /// Positions beyond the end of the list count as not processed. For example, with [true,
    /// false], index 0 gives true and index 1 and 2 give false.
    /// </summary>
    static bool ContactProcessed(int idx, List<bool> processedContacts)
    {
      return (processedContacts.Count > idx) && (processedContacts[idx] == true);
    }

    /// <summary>
    /// Matches on the definition's SequenceNumber, not on its position in the list, and returns the
    /// first match or null.
    /// </summary>
    static ContactDefinition GetContactDefinition(int idx, IList<ContactDefinition> contactDefinitions)
    {
      foreach (ContactDefinition cd in contactDefinitions)
      {
        if (cd.SequenceNumber.Equals(idx))
        {
          return cd;
        }
      }

      return null;
    }

    /// <summary>
    /// Matches by list position. An index past the end and a null entry both give null.
    /// </summary>
    Guid? GetContactId(int idx, List<Guid?> contactIds)
    {
      if (contactIds.Count > idx)
      {
        Guid? contactId = contactIds[idx];

        if (contactId != null)
        {
          return contactIds[idx];
        }
        else
        {
          return null;
        }
      }

      return null;
    }

    /// <summary>
    /// Copies every non-null field of the definition onto the contact, creating a new contact of
    /// the B2C contact type when none is passed. Null fields leave existing values unchanged, while
    /// an empty string clears most text fields to null.
    /// </summary>
    private static Contact CreateOrUpdateB2CContact(Contact contact, ContactDefinition contactDefinition)
    {
      if (contactDefinition == null)
      {
        throw new ArgumentNullException("contactDefinition");
      }

      // compose/build the contact
      if (contact == null)
      {
        contact = new Contact(SalesServiceManagerController.GetB2CContactTypeData().Id);
      }

      // Example: FirstName null keeps the current first name, "" sets it to null, and "Anna" sets
      // "Anna".
      if (contactDefinition.FirstName != null)
      {
        contact.FirstName = contactDefinition.FirstName != string.Empty ? contactDefinition.FirstName : null;
      }
      if (contactDefinition.LastName != null)
      {
        contact.LastName = contactDefinition.LastName != string.Empty ? contactDefinition.LastName : null;
      }

      // Birthdate, Gender, Salutation and CountryCode are copied as given, without turning empty
      // strings into null.
      if (contactDefinition.Birthdate != null)
      {
        contact.BirthDate = contactDefinition.Birthdate.Value;
      }

      if (contactDefinition.Gender != null)
      {
        contact.Gender = contactDefinition.Gender;
      }

      if (contactDefinition.Salutation != null)
      {
        contact.Salutation = contactDefinition.Salutation != null ? contactDefinition.Salutation : null;
      }

      if (contactDefinition.Email != null)
      {
        contact.Email = contactDefinition.Email != string.Empty ? contactDefinition.Email : null;
      }

      if (contactDefinition.Phone != null)
      {
        contact.Phone = contactDefinition.Phone != string.Empty ? contactDefinition.Phone : null;
      }

      // The address is only touched when at least one address field is given, so a definition
      // without address data never adds an empty address.
      if (contactDefinition.AddressLine != null ||
          contactDefinition.City != null ||
          contactDefinition.ZipCode != null ||
          contactDefinition.CountryCode != null ||
          contactDefinition.RegionName != null)
      {
        Address address = null;
        bool newAddress = false;

        // Only the first address is ever edited. A contact with no address gets a new one,
        // appended after its fields are set.
        if (contact.Addresses.Count == 0)
        {
          address = new Address();
          newAddress = true;
        }
        else
        {
          address = contact.Addresses[0];
        }

        if (contactDefinition.AddressLine != null)
        {
          address.Address1stLine = contactDefinition.AddressLine != string.Empty ? contactDefinition.AddressLine : null;
        }
        if (contactDefinition.City != null)
        {
          address.City = contactDefinition.City != string.Empty ? contactDefinition.City : null;
        }
        if (contactDefinition.ZipCode != null)
        {
          address.ZipCode = contactDefinition.ZipCode != string.Empty ? contactDefinition.ZipCode : null;
        }
        if (contactDefinition.RegionName != null)
        {
          address.RegionName = contactDefinition.RegionName != string.Empty ? contactDefinition.RegionName : null;
        }
        if (contactDefinition.CountryCode != null)
        {
          address.CountryCode = contactDefinition.CountryCode;
        }

        if (newAddress)
        {
          contact.Addresses.Add(address);
        }
        else
        {
          contact.Addresses[0] = address;
        }
      }

      return contact;
    }

    /// <summary>
    /// Creates a new, unsaved contact from a definition. Saving is up to the caller.
    /// </summary>
    internal static Contact CreateB2CContact(ContactDefinition contactDefinition)
    {
      return CreateOrUpdateB2CContact(null, contactDefinition);
    }

    /// <summary>
    /// Requires an existing contact and changes it in memory only. The caller saves it through the
    /// sales service manager.
    /// </summary>
    internal static Contact UpdateB2CContact(Contact contact, ContactDefinition contactDefinition)
    {
      if (contact == null)
      {
        throw new ArgumentNullException("contact");
      }

      return CreateOrUpdateB2CContact(contact, contactDefinition);
    }

    /// <summary>
    /// Returns null when the definition has no photo. Otherwise the interface photo type is
    /// converted to the inventory photo type by name through Enum.Parse, which throws
    /// ArgumentException when the name does not exist in the target enum.
    /// </summary>
    internal static Photo CreateContactImage(ContactDefinition contactDefinition)
    {
      if (contactDefinition == null)
      {
        throw new ArgumentNullException("contactDefinition");
      }

      Photo photo = null;
      if (contactDefinition.PhotoDefinition != null)
      {
        photo = new Photo((PhotoType)Enum.Parse(typeof(PhotoType), contactDefinition.PhotoDefinition.PhotoType.ToString()),
                          contactDefinition.PhotoDefinition.Height,
                          contactDefinition.PhotoDefinition.Width,
                          contactDefinition.PhotoDefinition.DataLength,
                          contactDefinition.PhotoDefinition.PhotoData);
      }

      return photo;
    }

    /// <summary>
    /// A null contact is valid unless a photo is mandatory. A non-null contact must have last and
    /// first name, every field that the point of sale or the product and category require, and a
    /// photo when it is mandatory. When the category has age limits, the age check's answer becomes
    /// the result.
    /// </summary>
    internal static bool IsContactValid(Contact contact,
                                        Product product,
                                        Category consumerCategory,
                                        Photo contactImage,
                                        TorvoZo.Oss.Inventory.PhotoRequiredType photoRequired,
                                        System.DateTime validFrom,
                                        string captionText)
    {
      if (contact != null)
      {
        // The mandatory fields combine the sales channel's list with the product's fields for this
        // consumer category.
        List<ContactFieldType> contactMandatoryFields = GetContactMandatoryFields(GetSalesServiceManager(), product, consumerCategory);

        // LastName must always be filled
        if (string.IsNullOrEmpty(contact.LastName))
        {
          return false;
        }

        // only validate additional mandatory fields
        // FirstName
        if (string.IsNullOrEmpty(contact.FirstName))
          return false;
        // BirthDate
        if (contactMandatoryFields.Contains(ContactFieldType.BirthDate))
        {
          if (contact.BirthDate == null)
            return false;
        }
        // Email
        if (contactMandatoryFields.Contains(ContactFieldType.Email) &&
            String.IsNullOrEmpty(contact.Email))
        {
          return false;
        }
        // Gender
        if (contactMandatoryFields.Contains(ContactFieldType.Gender))
        {
          if (contact.Gender == null)
            return false;
        }
        // Phone
        if (contactMandatoryFields.Contains(ContactFieldType.Phone) &&
            String.IsNullOrEmpty(contact.Phone))
        {
          return false;
        }
        // Salutation
        if (contactMandatoryFields.Contains(ContactFieldType.Salutation) &&
            String.IsNullOrEmpty(contact.Salutation))
        {
          return false;
        }

        // mandatory address fields
        // building / address 1st line
        if (contactMandatoryFields.Contains(ContactFieldType.Address1stLine))
        {
          if (contact.Addresses.Count == 0 || String.IsNullOrEmpty(contact.Addresses[0].Address1stLine))
          {
            return false;
          }
        }
        // city
        if (contactMandatoryFields.Contains(ContactFieldType.City))
        {
          if (contact.Addresses.Count == 0 || String.IsNullOrEmpty(contact.Addresses[0].City))
          {
            return false;
          }
        }
        // country code
        if (contactMandatoryFields.Contains(ContactFieldType.CountryCode))
        {
          if (contact.Addresses.Count == 0 || contact.Addresses[0].CountryCode == null)
          {
            return false;
          }
        }
        // region code
        if (contactMandatoryFields.Contains(ContactFieldType.RegionName))
        {
          if (contact.Addresses.Count == 0 || String.IsNullOrEmpty(contact.Addresses[0].RegionName))
          {
            return false;
          }
        }
        // zip code
        if (contactMandatoryFields.Contains(ContactFieldType.ZipCode))
        {
          if (contact.Addresses.Count == 0 || String.IsNullOrEmpty(contact.Addresses[0].ZipCode))
          {
            return false;
          }
        }
        // photo
        if (photoRequired == PhotoRequiredType.Mandatory)
        {
          // Without a photo supplied by the caller, a saved contact's stored image is loaded. A
          // contact with an empty id can only pass with a supplied photo.
          if (contactImage == null)
          {
            // read image from database
            if (!contact.Id.Equals(Guid.Empty))
            {
              contactImage = GetSalesServiceManager().GetContactImage(contact.Id);
            }
          }
          if (contactImage == null)
          {
            return false;
          }
        }

        // check age
        IAgeLimits ageLimits = null;
        if (consumerCategory != null)
        {
          ageLimits = consumerCategory.AgeLimits;
        }
        if (ageLimits != null)
        {
          // The age check runs last, after all field checks passed, and its result is returned
          // directly. ProcessAgeCheck is given the caption and validity date, so it can judge the
          // age at ValidFrom.
          return ContactSelectForm.ProcessAgeCheck(contact, captionText, validFrom, ageLimits);
        }
      }
      else // contact is null
      {
        // in this case only validate if a photo is required
        if (photoRequired == PhotoRequiredType.Mandatory)
        {
          // Without a contact, a mandatory photo cannot be satisfied, so this returns false and
          // the caller shows the contact form.
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Starts from the current point of sale's channel fields, when configured, and adds the
    /// product's fields for the consumer category, skipping duplicates. Without a point-of-sale
    /// configuration only the product's fields count.
    /// </summary>
    private static List<ContactFieldType> GetContactMandatoryFields(SalesServiceManager salesServiceManager, Product product, Category consumerCategory)
    {
      List<ContactFieldType> contactMandatoryFields = new List<ContactFieldType>();

      // add the contact mandatory fields of current salespoint
      if (salesServiceManager != null && salesServiceManager.CurrentPointOfSaleSalesConfig != null)
      {
        // This copies the sales channel's list, so the product fields added below do not
        // change that shared list.
        contactMandatoryFields = new List<ContactFieldType>(salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.B2CContactMandatoryFields);
      }
      // union the mandatory fields of product and consumerCategory
      if (product != null)
      {
        // The second argument is passed as null, so only the consumer category narrows the
        // product's fields.
        foreach (ContactFieldType cf in product.GetB2CContactMandatoryFields(consumerCategory, null))
        {
          if (!contactMandatoryFields.Contains(cf))
          {
            contactMandatoryFields.Add(cf);
          }
        }
      }

      return contactMandatoryFields;
    }

    /// <summary>
    /// Resolves the contact for one ticket and saves it. It updates the contact given by id with
    /// the definition, creates one from a definition, or asks the user when a contact is mandatory.
    /// It then shows the contact form until the contact is valid. It returns null on cancel, and
    /// every call appends one flag to processedContacts.
    /// </summary>
    internal static Contact ProcessGastronomyContact(Guid? contactId,
                                                     ContactDefinition contactDefinition,
                                                     Photo contactImageWithoutContact,
                                                     List<bool> processedContacts,
                                                     ClientSettings clientSettings,
                                                     String captionText,
                                                     Product product,
                                                     Category consumerCategory,
                                                     TorvoZo.Oss.Inventory.PhotoRequiredType photoRequired,
                                                     System.DateTime validFrom,
                                                     int sequenceNumber,
                                                     int totalNumber,
                                                     bool contactMandatory)
    {
      // initialize the B2CContact either existing Contact or/and optionally Photo
      Contact contact = null;
      Photo photo = null;
      bool contactProcessed = false;

      // A contact id that is no longer found leaves contact null, so the branches below treat the
      // ticket as having no known contact.
      if (contactId != null)
      {
        // reuse the contact on quantity
        contact = GetSalesServiceManager().GetContact((Guid)contactId);
        contactProcessed = (contact != null);
      }

      // An existing contact is updated from the definition and saved. A definition photo is saved
      // at once, and photo is reset so the later save steps do not write it again.
      if (contact != null && contactDefinition != null)
      {
        contact = UpdateB2CContact(contact, contactDefinition);
        try
        {
          GetSalesServiceManager().UpdateContact(contact);
          contactProcessed = true;
        }
        catch (Oss.SalesServices.SalesServiceManagerException ex)
        {
          if (!(ex.InnerException is ValidationException))
          {
            // ignore validation exceptions
            throw;
          }
        }

        photo = CreateContactImage(contactDefinition);
        if (photo != null)
        {
          GetSalesServiceManager().SaveContactImage(contact, photo);
          photo = null;
        }
      }
      else if (contact == null && contactDefinition != null)
      {
        // create B2C contact from contactDefinition
        Contact newContact = CreateB2CContact(contactDefinition);
        // A failed create for validation reasons keeps the unsaved contact and leaves
        // contactProcessed false. The validation loop below then lets the user complete it, and it
        // is saved there.
        try
        {
          contact = GetSalesServiceManager().CreateContact(newContact);
          contactProcessed = (contact != null);
        }
        catch (Oss.SalesServices.SalesServiceManagerException ex)
        {
          if (!(ex.InnerException is ValidationException))
          {
            // ignore validation exceptions
            throw;
          }
          contact = newContact;
        }
        // A photo taken from the ticket's order attributes takes precedence over one in the
        // definition.
        if (contactImageWithoutContact != null)
        {
          photo = contactImageWithoutContact;
        }
        else
        {
          photo = CreateContactImage(contactDefinition);
        }
        // The photo is saved only when the contact was actually created. Otherwise it stays in
        // photo and is saved after the validation dialog.
        if (contactProcessed && photo != null)
        {
          GetSalesServiceManager().SaveContactImage(contact, photo);
          photo = null;
        }
      }
      // if no contact-definition is defined directly show the contact-form if application configuration parameter is set
      else if (contact == null && contactMandatory)
      {
        // Only reached when there is neither contact id nor definition and the product requires a
        // contact. The user is asked to select one from the first open form, which must be an
        // OposCashDeskBaseForm.
        while (true)
        {
          Contact selectedContact = (Application.OpenForms[0] as OposCashDeskBaseForm).ShowContactSelectForm(
                                      GetSalesServiceManager(),
                                      clientSettings,
                                      captionText,
                                      product,
                                      consumerCategory,
                                      photoRequired,
                                      sequenceNumber,
                                      totalNumber,
                                      validFrom);

          if (selectedContact != null)
          {
            contact = selectedContact;
            break;
          }
          else if (StandardMessageBox.Show(Properties.Resources.ContactRequiredDlgMessage,
                                           Properties.Resources.OposCashDesk,
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Warning,
                                           Properties.Resources.ContactRequiredDlgHeader) == DialogResult.No)
          {
            continue;
          }
          else
          {
            break;
          }
        }
      }

      // show contact-form if not all mandatory-data is given
      B2CContactImageResult b2CContactImageResult = null;
      B2CContactCtrl.PhotoChangeState? contactImageChange = null;

      // The form is only shown when the contact fails validation, so complete contacts pass
      // through without any dialog.
      if (!IsContactValid(contact, product, consumerCategory, photo, photoRequired, validFrom, captionText))
      {
        bool cancel = false;
        List<ContactFieldType> contactMandatoryFields = new List<ContactFieldType>();

        // add the contact mandatory fields of current salespoint
        if (GetSalesServiceManager().CurrentPointOfSaleSalesConfig != null)
        {
          // The form is given only the sales channel's mandatory fields. The product's fields are
          // still enforced through IsContactValid in the loop condition.
          contactMandatoryFields = new List<ContactFieldType>(GetSalesServiceManager().CurrentPointOfSaleSalesConfig.SalesChannel.B2CContactMandatoryFields);
        }

        do
        {
          // read image from database
          if (photo == null && contactProcessed)
          {
            // The stored photo is loaded once so the form shows it. A contact with an empty id has
            // none to load.
            if (!contact.Id.Equals(Guid.Empty))
            {
              photo = GetSalesServiceManager().GetContactImage(contact.Id);
            }
          }

          b2CContactImageResult = (Application.OpenForms[0] as OposCashDeskBaseForm).ShowB2CContactForm(
                                                                                                      contact,
                                                                                                      photo,
                                                                                                      contactMandatoryFields,
                                                                                                      GetSalesServiceManager(),
                                                                                                      clientSettings,
                                                                                                      captionText,
                                                                                                      product,
                                                                                                      consumerCategory,
                                                                                                      photoRequired,
                                                                                                      sequenceNumber,
                                                                                                      totalNumber
                                                                                                    );

          // OK keeps the edited contact and takes over the form's photo and its change state. Any
          // other result ends the loop and makes the method return null.
          if (b2CContactImageResult.DialogResult == System.Windows.Forms.DialogResult.OK)
          {
            contactImageChange = b2CContactImageResult.ContactImageChange;
            photo = b2CContactImageResult.ContactImage;
          }
          else
          {
            cancel = true;
          }
        }
        while (!IsContactValid(contact, product, consumerCategory, photo, photoRequired, validFrom, captionText) && !cancel);

        if (cancel)
        {
          return null;
        }

        // A contact with an empty id has never been saved, so it is created and the returned
        // instance replaces it. Otherwise the changes are saved as an update.
        if (contact.Id == Guid.Empty)
        {
          contact = GetSalesServiceManager().CreateContact(contact);
        }
        else
        {
          GetSalesServiceManager().UpdateContact(contact);
        }

        // A photo changed in the form is saved, and a photo deleted in the form is removed from
        // the stored contact.
        if (photo != null && contactImageChange == B2CContactCtrl.PhotoChangeState.Changed)
        {
          GetSalesServiceManager().SaveContactImage(contact, photo);
          photo = null;
        }
        else if (photo == null && contactImageChange == B2CContactCtrl.PhotoChangeState.Deleted)
        {
          GetSalesServiceManager().DeleteContactImage(contact);
          photo = null;
        }

        contactProcessed = true;
        // Any photo still held, for example one passed in or loaded to show in the form, is saved
        // here, so the stored image matches what the form showed.
        if (photo != null)
        {
          GetSalesServiceManager().SaveContactImage(contact, photo);
          photo = null;
        }
      }

      // One flag is appended per call, including when contactProcessed is false. Callers rely on
      // this to keep the list in step with ticket positions.
      processedContacts.Add(contactProcessed);
      return contact;
    }

    /// <summary>
    /// reads the image data from order_attribute with type=photoorderattribute and returns the resulting photo
    /// </summary>
    /// <param name="catalogAttributes">The attribute types of the catalog.</param>
    /// <param name="attributes">The attributes of the ticket item.</param>
    /// <returns>The photo, or null if none was found.</returns>
    private Photo GetContactImageFromAttributes(
            IList<AttributeType> catalogAttributes,
            ObjectAttributesCollection attributes)
    {
      // Looks for a catalog attribute type tagged "PermissionImage" and, only if one exists,
      // returns the value of the first ticket attribute that is Photo-valued and keyed
      // "ImageAttributeValue". The found type only enables the search and is not used to pick the
      // instance, and null is returned when either lookup fails.
      Photo photo = null;
      // search the attribute with tag = PermissionImage => has to be type PhotoOrderAttribute
      if (catalogAttributes != null && attributes != null)
      {
        AttributeType photoOrderType = null;
        foreach (AttributeType at in catalogAttributes)
        {
          if (at.Tag == "PermissionImage")
          {
            photoOrderType = at;
            break;
          }
        }
        // search the instance
        if (photoOrderType != null)
        {
          foreach (AttributeInstance attributeInstance in attributes)
          {
            if (attributeInstance is AttributeInstance<Photo> && attributeInstance.Key == "ImageAttributeValue")
            {
              photo = ((AttributeInstance<Photo>)attributeInstance).Value;
              break;
            }
          }
        }
      }
      return photo;
    }
  }
}
