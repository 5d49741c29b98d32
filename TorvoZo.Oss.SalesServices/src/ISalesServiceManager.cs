using System.Collections.Generic;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PointOfSaleConfiguration;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.UserRoleRights;
using System;
using System.Drawing;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Service manager used to execute super-ordinated functions or business logic
    /// and consume this way services in service or sales service layer.
    /// </summary>
    public interface ISalesServiceManager
    {
        #region Contract

        /// <summary>
        /// This method creates a new Contract
        /// </summary>
        /// <param name="createContractData">Input data for creation of new contract.</param>
        /// <returns>New contract.</returns>
        Oss.Contracts.Contract CreateContract(CreateContractData createContractData);

        /// <summary>
        /// This method updates a contract.
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="updateContractData"></param>
        /// <returns></returns>
        Oss.Contracts.Contract UpdateContract(string contractId, UpdateContractData updateContractData);

        /// <summary>
        /// This method deletes a contract.
        /// </summary>
        /// <param name="deleteContractData"></param>
        /// <returns></returns>
        bool DeleteContract(DeleteContractData deleteContractData);

        /// <summary>
        /// This method gets a contract.
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        Oss.Contracts.Contract GetContract(string contractId);


        /// <summary>
        /// This method finds all contracts seeking for specified criteria.
        /// </summary>
        /// <param name="searchCriteria">Criteria for searching contracts.</param>
        /// <returns>A list of contracts or an empty list, if nothing found.</returns>
        List<Oss.Contracts.Contract> FindContracts(ContractSearchCriteria searchCriteria);


        /// <summary>
        /// This method finds all ContractDefinitionHeader seeking for specified criteria.
        /// </summary>
        /// <param name="searchCriteria">Criteria for searching ContractDefinitionHeaders.</param>
        /// <returns>A list of ContractDefinitionHeaders or an empty list, if nothing found.</returns>
        List<ContractDefinitionHeader> FindContractDefinitionHeaders(ContractDefinitionHeaderSearchCriteria searchCriteria);


        /// <summary>
        /// This method creates a reservation for a contract product.
        /// </summary>
        /// <param name="contractProductReservation">Object containing all needed reservation information like contract-id, product-id and quantiy</param>
        /// <returns>The reservation id.</returns>
        string CreateContractProductReservation(ContractProductReservation contractProductReservation);


        /// <summary>
        /// This mehtod cancelates a contract product reservation
        /// </summary>
        /// <param name="contractProductReservationId"></param>
        void CancelContractProductReservation(string contractProductReservationId);

        /// <summary>
        /// Get all sellable products of contract
        /// </summary>
        /// <param name="contractId"></param>
        List<ContractSellableProduct> GetSellableProductsOfContract(string contractId);


        /// <summary>
        /// Gets the condition for the identified item.
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="searchCriteria"></param>
        /// <returns>Returns the available ticket quantities. Null if there is a problem during reading from the device.</returns>
        int GetProductCondition(string contractId, ProductConditionSearchCriteria searchCriteria);

        /// <summary>
        /// This method gets the total to invoice for a list of order items
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="compressedOrderItems"></param>
        TotalToInvoiceData GetTotalToInvoice(string contractId, List<OrderItemCompressed> compressedOrderItems);

        /// <summary>
        /// This method gets all contact ids for a given contract definition id. 
        /// </summary>
        /// <param name="contractDefinitionId"></param>
        /// <returns></returns>
        List<string> GetContactIdsForContractDefinitionId(string contractDefinitionId);

        #endregion - contracts/contracter -

        #region AddInfo

        /// <summary>
        /// Adds CancelationInfo to a specified ShiftTransaction
        /// </summary>
        /// <param name="shiftTransaction"></param>
        /// <param name="cancelationInfo"></param>
        void AddCancelationInfoToShiftTransaction(ShiftTransaction shiftTransaction, CancelationInfo cancelationInfo);

        /// <summary>
        /// Adds a Contact to a contact group
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="groupId"></param>
        /// <returns>Returns true if the Contact is new in the group or false if the contact is already in the group.</returns>
        bool AddContactToGroup(Contact contact, System.Guid groupId);

        /// <summary>
        /// This method adds an item to the passed order.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="product"></param>
        /// <param name="quantity"></param>
        /// <param name="validFrom"></param>	
        /// <param name="considerServerTimeCorrection"></param>	
        /// <param name="isDepotTicket"></param>	
        /// <param name="setCustomerData"></param>	
        /// <returns></returns>	
        OrderItem AddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData);	

        /// <summary>
        /// This method adds an item to the passed order.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="product"></param>
        /// <param name="quantity"></param>
        /// <param name="validFrom"></param>	
        /// <param name="considerServerTimeCorrection"></param>	
        /// <param name="isDepotTicket"></param>	
        /// <param name="setCustomerData"></param>	
        /// <param name="checkConsistency"></param>	
        /// <returns></returns>	
        OrderItem AddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData, bool checkConsistency);	

        /// <summary>
        /// This method adds an item to the passed order.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="product"></param>
        /// <param name="quantity"></param>
        /// <param name="validFrom"></param>	
        /// <param name="considerServerTimeCorrection"></param>	
        /// <param name="isDepotTicket"></param>	
        /// <param name="setCustomerData"></param>	
        /// <param name="checkConsistency"></param>	
        /// <param name="exception"></param>
        /// <param name="suppressTracing"></param>
        /// <returns></returns>	
        OrderItem TryAddOrderItem(Order order, Product product, Quantity quantity, DateTime validFrom, bool considerServerTimeCorrection, bool isDepotTicket, bool setCustomerData, bool checkConsistency, out Exception exception, bool suppressTracing = false);
        #endregion - AddInfo -

        #region AddPaymentItem

        /// <summary>
        /// This method adds a payment item only.
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="paymentItem"></param>
        /// <param name="considerServerTimeCorrection"></param>
        void AddPaymentItem(Payment payment, PaymentItem paymentItem, bool considerServerTimeCorrection);

        #endregion - AddPaymentItem -
      
        #region TicketHandler

        /// <summary>
        /// This method creates a TicketHandler and returns the ticket handler.
        /// </summary>
        /// <param name="ticketHandlerConfig">configuration of the Ticket Handler</param>
        /// <returns></returns>
        TicketHandler AddTicketHandler(TicketHandlerConfig ticketHandlerConfig);

        /// <summary>
        /// This method creates a ticket handler with UI Provider and returns the
        /// ticket handler.
        /// </summary>
        /// <param name="ticketHandlerConfig">configuration of the Ticket Handler</param>
        /// <param name="uiProvider">UI Provider Reference</param>
        /// <returns></returns>
        TicketHandler AddTicketHandler(TicketHandlerConfig ticketHandlerConfig, ITicketProcessingUIProvider uiProvider);

        #endregion - TicketHandler -

        /// <summary>
        /// Flag to determine, if depot production in general is enabled
        /// </summary>
        bool AllowDepot { get; }

        #region BookOrder
        /// <summary>
        /// This method books an order.
        /// It is only possible to book orders that was created by GetNewOrder() and by todays shift only.
        /// Only orders should be booked (production of the ordered product is transparent) if the payment for all ordered item is finished.
        /// </summary>
        /// <param name="order">order to book</param>
        /// <returns>The ids of the inserted shift transaction and of the inserted journal entries.</returns>
        BookOrderResultData BookOrder(Order order);

        /// <summary>
        /// Methode to book an order and update the internal new id's of the tickets and order items generated at booking.
        /// To handle ti's for tickets, as well as serial numbers for order items
        /// </summary>
        /// <param name="order">Order to booking</param>
        /// <returns>The id of the collection of shift items, the order id and the ids of the affected shift items created for the order handling.</returns>
        BookOrderResultData BookOrderAndUpdateIds(Order order);

        /// <summary>
        /// This method books an order by using the specified authentication data for production in case of correction.
        /// </summary>
        /// <param name="order"></param>
        /// <param name="client"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="organization"></param>
        /// <param name="pointOfSale"></param>
        /// <returns></returns>
        BookOrderResultData BookOrder(Order order, string client, string user, string password, string organization = null, string pointOfSale = null);
        #endregion - order -

        /// <summary>
        /// This method books a reserved order.
        /// It is only possible to book orders that was created by GetNewOrder() and by todays shift only.
        /// </summary>
        /// <param name="order">order to book</param>
        /// <returns>The ids of the inserted shift transaction and of the inserted journal entries.</returns>
        Guid BookReservedOrder(Order order);


        /// <summary>
        /// This method books a shift transaction only to the server.
        /// </summary>
        /// <param name="shift">The shift of the transaction.</param>
        /// <param name="shiftTransaction">Shift transaction to book</param>
        /// <returns></returns>
        Guid BookShiftTransaction(Shift shift, ShiftTransaction shiftTransaction);

        /// <summary>
        /// Methode to book a shift transaction (credit note) and update the internal new id's of the tickets and order items generated at booking.
        /// As well as update the information the shift item id and shift transaction id.
        /// </summary>
        /// <param name="shift">The shift of the transaction.</param>
        /// <param name="shiftTransaction">Shift transaction to book</param>
        /// <returns>The id of the collection of shift items, the shift transaction id and the ids of the affected shift items created for the order handling.</returns>
        BookShiftTransactionResultData BookShiftTransactionAndUpdateIds(Shift shift, ShiftTransaction shiftTransaction);


        /// <summary>
        /// This method calculates cancelation prices based on an order and an order Item.
        /// </summary>
        CancelationPriceCalculation CalculateCancelationPrice(Order order, OrderItem orderItem, ulong cancelationQuantity);


        /// <summary>
        /// This method calculates cancelation prices based on an order and an ticket order Item.
        /// </summary>
        CancelationPriceCalculation CalculateCancelationPrice(Order order, TicketOrderItem ticketOrderItem);


        /// <summary>
        /// This method calculates the change rounded.
        /// There can be cases when the price is zero, the price is negative and the payment is positive or when the change is negative..
        /// </summary>
        /// <param name="price"></param>
        /// <param name="paid"></param>
        /// <returns></returns>
        MoneyRounded CalculateChangeRounded(Money price, Money paid);


        /// <summary>
        /// This method determines the consumption price.
        /// </summary>
        /// <returns></returns>		
        CalculateConsumptionPriceResult CalculateConsumptionPrice(Identification identification, System.Guid contractorId, System.DateTime paymentTimestamp);
        
        /// <summary>
        /// This method calculates refund amount (including refund costs).
        /// </summary>
        Price CalculateRefundAmount(System.Guid ticketItemId);

        #region CancelOrder
        /// <summary>
        /// This method cancels an order item, using the server time as now
        /// In case of cancelling multiple quantities od a ticket, you have toate without server
        /// time correction. Otherwize you will get a wrong order id.
        /// </summary>
        /// <param name="order">Order in which the item is contained to cancel</param>
        /// <param name="orderItem">Item to cancelAll the informations about the&nbsp;the item cancelation</param>
        /// <param name="considerServerTimeCorrection">true to consider server time correction</param>
        /// The return value contains the corrected order id and corrected order and can be used to book the canceled items.
        /// <returns>Result data containing information about to book.</returns>
        CancelOrderItemResultData CancelOrderItem(Order order, OrderItem orderItem, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels an order item with additional arguments to correct canceled order item prices.
        /// </summary>
        CancelOrderItemResultData CancelOrderItems(Order order, OrderItem orderItem, ulong quantity, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels a reserved order.
        /// </summary>
        /// <returns>The new order id after cancelling (null when no items deleted).</returns>
        Guid CancelReservedOrder(Order order, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels a ticket item with additional arguments to correct canceled order item prices.
        /// </summary>
        CancelOrderItemResultData CancelTicketItem(Order order, OrderItem orderItem, TicketItemBase ticketItem, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels a ticket item with additional arguments to correct canceled order item prices.
        /// Order of ticket item is loaded from server.
        /// </summary>
        CancelOrderItemResultData CancelTicketItem(Guid ticketItemId, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels ticket items with additional arguments to correct canceled order item prices.
        /// </summary>
        CancelOrderItemResultData CancelTicketItems(Order order, OrderItem orderItem, TicketItemCollection ticketItems, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection);


        /// <summary>
        /// This method cancels ticket items with additional arguments to correct canceled order item prices.
        /// Ticket items must have the same serialnumber.
        /// </summary>
        CancelOrderItemResultData CancelTicketItems(List<Guid> ticketItemIds, Price correctedOrderItemUnitPrice, Price correctedOrderItemBaseUnitPrice, Guid? correctedOrderItemRuleId, bool considerServerTimeCorrection);
        #endregion - order -

        /// <summary>
        /// Closes the given shift at closeTimestamp. The nullable accountingDate allows a call
        /// without an explicit accounting date. considerServerTimeCorrection works as it does on
        /// the other shift methods here: when true, the client timestamp is read against the offset
        /// from GetServerTimeOffset, which is added to the client UTC time to get server time.
        /// performOnline defaults to false, the same as on PauseShift, so a caller that passes only
        /// the first four arguments takes the non-online path. Pass true only where the closing
        /// must reach the server at the moment of the call.
        /// </summary>
        void CloseShift(Shift shift, DateTime closeTimestamp, Date? accountingDate, bool considerServerTimeCorrection, bool performOnline = false);

        /// <summary>
        /// This method commits a reserved order and returns the new order id after committing.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        Guid CommitReservedOrder(Order order);

        /// <summary>
        /// Completes the order of income in the log after a while if the status of a production or payment has changed. 
        /// </summary>
        /// <param name="order"></param>
        /// <param name="logonContext"></param>
        void CompleteOrderForReporting(Order order, string logonContext);


        /// <summary>
        /// This method gets the sales service manager config.
        /// </summary>
        SalesServiceManagerConfig Config { get; }

        /// <summary>
        /// Continues the given shift at continueTimestamp. This is the counterpart to PauseShift,
        /// which takes the same shift and timestamp arguments and the same server time flag. Unlike
        /// PauseShift and CloseShift, it has no performOnline parameter, so callers cannot choose
        /// between an online and a non-online path here.
        /// </summary>
        void ContinueShift(Shift shift, DateTime continueTimestamp, bool considerServerTimeCorrection);


        /// <summary>
        /// This method converts a price in the given foreign currency.
        /// </summary>
        /// <param name="price"></param>
        /// <param name="foreignCurrency"></param>
        /// <returns></returns>
        MoneyRounded ConvertPriceToForeignCurrency(Money price, Currency foreignCurrency);

        
        /// <summary>
        /// This method converts a foreign price in the main currency.
        /// </summary>
        /// <param name="foreignPrice"></param>
        /// <returns></returns>
        MoneyRounded ConvertToMainCurrency(Money foreignPrice);


        /// <summary>
        /// Create a new ConsumptionItem by a ticketOrderItem and the current usertime.
        /// Prices are calculated. 
        /// </summary>
        /// <param name="ticketOrderItem">TicketOrderItem of which ticketItem are consumed</param>
        /// <param name="timestamp">time stamp</param>
        /// <returns>The consumptionitem id or Guid empty when there are no ticketItems</returns>
        Guid CreateConsumptionItem(TicketOrderItem ticketOrderItem, DateTime timestamp);


        /// <summary>
        /// Deletes a new ConsumptionItem by a ticket validation order item id.
        /// </summary>
        /// <param name="orderItemId">Id of the ticket validation order item, which was created by CreateConsumptionItem.</param>
        /// /// <returns> true if the order item was successfully deleted</returns>
        bool DeleteConsumptionItem(Guid orderItemId);


        /// <summary>
        /// This method creates a new contact.
        /// Only a new contact may therefore count, what is taken away from the rights to use before passing a TorvoZo function.
        /// </summary>
        /// <returns>The cretead contact.</returns>
        Contact CreateContact(Contact contact);


        /// <summary>
        /// This method creates a new contact address.
        /// Only a new contact may therefore count, what is taken away from the rights to use before passing a TorvoZo function.
        /// </summary>
        /// <returns>The cretead contact address.</returns>
        Address CreateContactAddress(Address address);


        /// <summary>
        /// This method creates a new anonymized contact.
        /// </summary>
        /// <param name="deletionDate">date when its allowed to delete the anonymized contact</param>
        /// <returns>The new anonymized contact id.</returns>
        Guid CreateAnonymizedContact(Date? deletionDate);


        /// <summary>
        /// This method create a new order.
        /// Managed by field service stuff.
        /// </summary>
        /// <param name="orderDate">Date and time when order was booked.</param>
        /// <param name="considerServerTimeCorrection">Flag whether time correction with server should be used for order times (creation date and booking date)</param>
        /// <returns>A new order with booking status.</returns>
        Order CreateOrder(DateTime orderDate, bool considerServerTimeCorrection);


        /// <summary>
        /// This method creates a new payment.
        /// </summary>
        /// <param name="paymentTimestamp">Timestamp when the payment was created / created</param>
        /// <param name="contact">A contact used for the payment</param>
        /// <param name="considerServerTimeCorrection"></param>
        /// <returns>New payment object</returns>
        Payment CreatePayment(DateTime paymentTimestamp, Contact contact, bool considerServerTimeCorrection);


        /// <summary>
        /// This method create a new point of sale shift transaction.
        /// These point of sales shift is not equal the user shift.
        /// </summary>
        /// <param name="creationTimestamp">Timestamp to book the shift, represents the shift creation timestamp</param>
        /// <param name="pointOfSaleId">Point of sale id, to book.</param>
        /// <param name="considerServerTimeCorrection"></param>
        PointOfSaleShift CreatePointOfSaleShift(DateTime creationTimestamp, Guid pointOfSaleId, bool considerServerTimeCorrection);


        /// <summary>
        /// This method creates each shift transaction.
        /// </summary>
        /// <param name="transactionTimestamp">Timestamp of the transaction</param>
        /// <param name="pointOfSaleId">point of sale id where the transaction was made</param>
        /// <param name="userId">user id which made the transaction</param>
        /// <param name="transactionNumber">transaction number</param>
        /// <param name="orderTotalPrice">Total price</param>
        /// <param name="sortOrder">A sort order</param>
        /// <param name="considerServerTimeCorrection"></param>
        /// <returns>New shift transaction object</returns>
        ShiftTransaction CreateShiftTransaction(DateTime transactionTimestamp, Guid pointOfSaleId, Guid? userId, string transactionNumber, 
            TorvoZo.Common.Financial.Money orderTotalPrice, string sortOrder, bool considerServerTimeCorrection);

        /// <summary>
        /// Creates a single-ticket permission. 
        /// This method is intended for error handling, when a downtime occurs.
        /// </summary>
        Guid CreateSinglePermissionTicket(Identification identification, Product product, string permissionSerialNr, DateTime orderTimestamp, Guid? consumerCategoryId = null, Guid? priceCategoryId = null);

        /// <summary>
        /// Creates a single-ticket permission (can be also a group ticket). 
        /// This method is intended for error handling, when a downtime occurs.
        /// In case of group tickets, only the first identification will be coded.
        /// </summary>
        Guid CreateSinglePermissionTicket(List<Identification> identifications, Product product, string permissionSerialNr, DateTime orderTimestamp, Guid? consumerCategoryId = null, Guid? priceCategoryId = null);

        /// <summary>
        /// This method creates a user shift transaction on server side.
        /// </summary>
        /// <param name="creationTimestamp">Timestamp to book the shift, represents the shift creation timestamp</param>
        /// <param name="considerServerTimeCorrection"></param>
        UserShift CreateUserShift(DateTime creationTimestamp, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets the configuration of the current point of sale.
        /// </summary>
        PointOfSaleSalesConfiguration CurrentPointOfSaleSalesConfig { get; }

        /// <summary>
        /// Username used for logon via key
        /// </summary>
        string CurrentKeyLogonUserName { get; }

        /// <summary>
        /// This method gets the current user.
        /// </summary>
        TorvoZo.Oss.SalesChannelConfiguration.User CurrentUser { get; }

         /// <summary>
         /// This method gets and sets the default language to be used (if not null).
         /// </summary>
         /// <value></value>
         string DefaultLanguage {get; set; } 


         /// <summary>
         /// This method deletes all property settings of an owner.
         /// </summary>
         /// <param name="ownerId"></param>
         void DeleteAllPropertySettings(Guid ownerId);


         /// <summary>
         /// This method deletes a contact.
         /// Only a new contact may therefore count, what is taken away from the rights to use before passing a TorvoZo function.
         /// </summary>
        void DeleteContact(Contact contact);


        /// <summary>
        /// This method deletes a list of contacts.
        /// </summary>
        void DeleteContacts(List<Contact> contacts);


        /// <summary>
        /// This method deletes the contact image.
        /// </summary>
        void DeleteContactImage(Contact contact);


        /// <summary>
        /// This method deletes a property setting.
        /// </summary>
        void DeletePropertySetting(Guid ownerId, string propertyKey);


        /// <summary>
        /// This method deletes a list of property settings.
        /// </summary>
        /// <param name="searchCriteria"></param>
        void DeletePropertySettings(PropertySettingsSearchCriteria searchCriteria);

        /// <summary>
        /// Deletes the template definition.
        /// </summary>
        void DeleteTemplateDefinition(Guid templateId);


        /// <summary>
        /// This method determines what contingent is available for a product and the given product selling time.
        /// A startDate must greater or equal to the year 2000 because of the max day shifting.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns>numbers of products still available, or null for unlimited contingent</returns>
        long? DetermineAvailableContingent(Product product, DateTime startDate, DateTime endDate);

        /// <summary>
        /// This method reserves a product.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns>The unique reservation number created by the server.</returns>
        string ReserveItem(Product product, DateTime startDate, DateTime endDate);

        /// <summary>
        /// This method unreserves a product.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="reservationNumber"></param>
        /// <returns>The order id created by the server.</returns>
        Guid UnreserveItem(Product product, string reservationNumber);


        /// <summary>
        /// This method releases the sales service manager resources and should get called if
        /// the instance is not needed anymore.
        /// </summary>
        void Dispose();


        /// <summary>
        /// Gets all identifaction consumption prices.
        /// </summary>
        /// <returns></returns>
        List<IdentificationPrice> GetAllIdentificationConsumptionPrices();


        /// <summary>
        /// This method gets all of the orders matching the given search criteria.
        /// If a contact is given, his contractor will be added.
        /// Legacy methods, do not use them they are provided only to keep backward compatibility.
        /// </summary>
        /// <param name="allSearchCriteria">The search criteria.</param>
        /// <param name="considerServerTimeCorrection">true to consider server time correction</param>
        /// <returns></returns>
        OrderCollection GetAllOrders(AllOrdersSearchCriteria allSearchCriteria, bool considerServerTimeCorrection);


        /// <summary>
        /// Gets all property settings of an owner.
        /// </summary>
        /// <param name="ownerId"></param>
        /// <returns></returns>
        List<PropertySetting> GetAllPropertySettings(Guid ownerId);

        
        /// <summary>
        /// This method gets all of the reserved orders matching the given search criteria.
        /// </summary>
        /// <param name="allSearchCriteria">The search criteria.</param>
        /// <param name="considerServerTimeCorrection">Considers time difference between client and server if true.</param>
        /// <returns></returns>
        OrderCollection GetAllReservedOrders(AllReservedOrdersSearchCriteria allSearchCriteria, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets all of the rights being defined for the application.
        /// </summary>
        /// <returns></returns>
        List<Right> GetAllRights();


        /// <summary>
        /// This method gets all roles of a user.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<Role> GetAllRoles(RoleSearchCriteria searchCriteria);


        /// <summary>
        /// This method returns the user roles assignments of the user.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<UserRoles> GetAllUserRoles(AllUserRolesSearchCriteria searchCriteria);

        /// <summary>
        /// This method gets all bank card issuers.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<BankCardIssuer> GetBankCardIssuers(BankCardIssuerSearchCriteria searchCriteria);


        /// <summary>
        /// Returns the catalog contexts cached in this service.
        /// </summary>
        /// <value>The catalog contexts.</value>
        IEnumerable<CatalogContext> GetCatalogContexts { get; }


        /// <summary>
		/// Gets the catalog from the Datamanager that uses the specific product id.
		/// </summary>
		/// <param name="productId">The product id.</param>
		/// <returns>The catalog.</returns>
        Catalog GetCatalogForProduct(Guid productId);


        /// <summary>
        /// Gets the catalog info from the Datamanager that uses the specific product id.
        /// </summary>
        /// <param name="productId">The product id.</param>
        /// <returns>The catalog info.</returns>
        CatalogInfo GetCatalogInfoForProduct(Guid productId);


        /// <summary>
        /// Gets all catalog infos belonging contractors of current tenant.
        /// </summary>
        /// <returns></returns>
        IList<CatalogInfo> GetCatalogInfos();

        /// <summary>
        /// An overload of GetCatalogInfos() that takes one contractor. The parameterless version
        /// covers all contractors of the current tenant. Each CatalogInfo returned can be passed to
        /// LoadCatalog or ReloadCatalog, as with the parameterless version.
        /// </summary>
        IList<CatalogInfo> GetCatalogInfos(Contractor contractor);


        /// <summary>
        /// This method gets the catalog version number for the given ID.
        /// </summary>
        /// <param name="catalogId">Catalog id.</param>
        /// <returns>Catalog version number or -1</returns>
        int GetCatalogVersion(Guid catalogId);


        /// <summary>
        /// This method gets a contact according to the specified contactId.
        /// </summary>
        /// <returns></returns>
        Contact GetContact(Guid contactId);

        /// <summary>
        /// This method gets a contact according to the specified contactId.
        /// </summary>
        /// <returns></returns>
        Contact GetContact(Guid contactId, bool skipBufferedData);


        /// <summary>
        /// This method gets a contact address by contact address id
        /// </summary>
        /// <param name="contactAddressId"></param>
        /// <returns></returns>
        Address GetContactAddress(System.Guid contactAddressId);

        
        /// <summary>
        /// This method gets a contact without any dependend informations (mainly used for mass data).
        /// </summary>
        /// <returns></returns>
        Contact GetContactCompressed(Guid contactId);


        /// <summary>
        /// This method gets the contact image.
        /// </summary>
        /// <param name="contactId"></param>
        /// <returns></returns>
        Photo GetContactImage(Guid contactId);

        /// <summary>
        /// This method gets the contact image.
        /// </summary>
        /// <param name="contactId"></param>
        /// <param name="skipBufferedData"></param>
        /// <returns></returns>
        Photo GetContactImage(Guid contactId, bool skipBufferedData);


        /// <summary>
        /// Gets images of contacts.
        /// </summary>
        /// <param name="contactIds"></param>
        /// <returns></returns>
        List<ContactPhoto> GetContactImages(List<Guid> contactIds);


        /// <summary>
        /// This method gets contacts according to a search criteria.
        /// </summary>
        /// <param name="contactSearchCriteria"></param>
        /// <returns></returns>
        GetContactsResultData GetContacts(ContactSearchCriteria contactSearchCriteria);


        /// <summary>
        /// This method gets contacts without any dependend informations (mainly used for mass data).
        /// </summary>
        /// <returns></returns>
        GetContactsResultData GetContactsCompressed(ContactSearchCriteria contactSearchCriteria);


        /// <summary>
        /// Gets the expiration dates for the contacts with the given id's.
        /// </summary>
        /// <param name="contactIds"></param>
        /// <returns></returns>
        List<ContactExpirationDates> GetContactsExpirationDates(List<Guid> contactIds);

        
        /// <summary>
        /// This method gets the given contractor.
        /// </summary>
        /// <param name="contractorId"></param>
        /// <returns></returns>
        Contractor GetContractor(System.Guid contractorId);


        /// <summary>
        /// This method gets gets the contractor id for the given product.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        Guid GetContractorIdForProduct(Guid productId);


        /// <summary>
        /// Gets all contractors of current tenant.
        /// </summary>
        /// <returns></returns>
        IList<Contractor> GetContractors();


        /// <summary>
        /// Retrieves if the server application is running.
        /// Throws NetworkException of the server application is not running.
        /// </summary>
        /// <returns>True if the server application of the current Contractor(Partner) is running, otherwise false.</returns>
        ContractorSystemOnlineStatus GetContractorSystemOnlineStatus();


        /// <summary>
        /// Retrieves if the server application is running.
        /// Unlike GetContractorSystemOnlineStatus(), which depends on the current Contractor, this method takes the Contractor/Partner as parameter
        /// Throws NetworkException of the server application is not running.
        /// </summary>
        /// <returns>True if the server application of the given Contractor(Partner) is running, otherwise false.</returns>
        ContractorSystemOnlineStatus GetContractorSystemOnlineStatus(Contractor contractor);


        /// <summary>
        /// Gets all credit notes for specified credit note search criteria.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<CreditNote> GetCreditNotes(CreditNoteSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets the denominations for the specified currency
        /// </summary>
        /// <param name="currencyCode"></param>
        /// <returns></returns>
        List<Denomination> GetDenominations(string currencyCode);

        /// <summary>
        /// This method gets the denomination infos for the specified currency - infos contains a picture.
        /// </summary>
        /// <param name="currencyCode"></param>
        /// <returns></returns>
        List<DenominationInfo> GetDenominationInfos(string currencyCode);


        /// <summary>
        /// This method gets all device profiles.
        /// If profile types will be defined, then profile types with same category will be overidden.
        /// In this case, the device profile will be corrected, if following also exists for the current pointofsale.
        /// - Default for all points of sales
        /// - ... by sales channel
        /// - ... by agent
        /// - ... by contractor
        /// - ... by organization
        /// Types with category - none - will not be overridden.
        /// Also only one device profile type could be added for a category for the same point of sale.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="profileTypes"></param>
        /// <returns></returns>
        List<DeviceProfile> GetDeviceProfiles(string deviceId, List<DeviceProfileType> profileTypes = null);


        /// <summary>
        /// This method gets an epi terminal config.
        /// </summary>
        EpiTerminalConfig GetEpiTerminalConfig(System.Guid pointOfSaleId);


        /// <summary>
        /// This method gets all the data required to initialize ice.
        /// </summary>
        FdiConfig GetFdiConfigData(System.Guid pointOfSaleId);


        /// <summary>
        /// This method gets all exchange rates.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<ExchangeRate> GetExchangeRates(ExchangeRateSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets an identification by externalId.
        /// </summary>
        /// <param name="externalId"></param>
        /// <returns></returns>
        Identification GetIdentification(string externalId);


        /// <summary>
        /// This method gets an identification replacement by identification replacement id.
        /// </summary>
        /// <param name="identificationReplacementId"></param>
        /// <returns></returns>
        IdentificationReplacement GetIdentificationReplacement(System.Guid identificationReplacementId);


        /// <summary>
        /// This method gets all identification replacements according to a shift and search criteria.
        /// </summary>
        /// <returns></returns>
        List<IdentificationReplacement> GetIdentificationReplacements(IdentificationReplacementSearchCriteria searchCriteria, bool considerServerTimeCorrection, bool skipReceiptHandling = false);


        /// <summary>
        /// This method gets all identifications according to a search criteria.
        /// </summary>
        /// <returns></returns>
        List<Oss.Common.Identifications.Identification> GetIdentifications(IdentificationSearchCriteria identificationSearchCriteria);

        /// <summary>
        /// This method gets all identification types of a contractor.
        /// </summary>
        /// <param name="contractor"></param>
        /// <returns></returns>
        IdentificationTypeCollection GetIdentificationTypes(Contractor contractor); 


        /// <summary>
        /// This method gets a IdentificationBlockingStatusInfo
        /// according to the specific list of identifications
        /// </summary>
        /// <param name="identification"></param>
        /// <param name="contractorId"></param>
        /// <returns></returns>
        IdentificationBlockingStatusInfo GetIdentificationStatus(Identification identification, System.Guid contractorId);


        /// <summary>
        /// This method gets all last money levels according to a search criteria.
        /// </summary>
        /// <returns></returns>
        MoneyLevel GetLastMoneyLevel(LastMoneyLevelSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets the last offline transaction numbers assigned at offline sales.
        /// </summary>
        LastOfflineTransactionNumbers GetLastOfflineTransactionNumber(System.Guid pointOfSaleId);


        /// <summary>
        /// This method gets all money levels according to a search criteria and a specified currency code
        /// </summary>
        /// <returns></returns>
        GetMoneyLevelsResultData GetMoneyLevels(MoneyLevelSearchCriteria searchCriteria, MoneyLevelPagingRequestData pagingRequestData, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets all money movements in and out according to a search criteria for a specified currency code.
        /// </summary>
        /// <returns></returns>
        GetMoneyMovementsResultData GetMoneyMovements(MoneyMovementSearchCriteria searchCriteria, MoneyMovementPagingRequestData pagingRequestData, bool considerServerTimeCorrection, bool skipReceiptHandling = false);


        /// <summary>
        /// Gets the specified order together with assigned production details.
        /// The order operation may fail with an ObjectNotFoundException if the
        /// order has never been booked to the server or has been deleted using
        /// the admin application.
        /// If the production details could not be obtained from the server the
        /// failures are reported using an instance of OrderProductionBatch
        /// which is part of the result object. Moreover, two methods has been
        /// added to the returned order: HasSomeItemsWithProductionError and
        /// HasAllProductionsWithError. These methods simplify error handling
        /// concerning erroneous production results.
        /// </summary>
        /// <param name="orderId">The identification of the order.</param>
        /// <returns>The corresponding order with optionally assigned production details.</returns>
        Order GetOrder(Guid orderId);


        /// <summary>
        /// This method gets the order report items of a contractor matching the given search criteria.
        /// </summary>
        List<OrderItemReportItem> GetOrderReportItems(Guid contractorId, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets the order report items of several contractors matching the given search criteria.
        /// </summary>
        List<OrderItemReportItem> GetOrderReportItems(Guid[] contractorIds, ReportItem.SearchCriteria searchCriteria, ReportItem.LocalizedTextData localizedTextData, bool reservationProductionsOnly, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets a collection of orders matching the given criteria.
        /// Be careful: if you could provide a paging index in the criteria then the
        /// list does not contain all the found orders!
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="considerServerTimeCorrection">true to consider server time correction</param>
        /// <returns></returns>
        GetOrdersResultData GetOrders(OrderSearchCriteria criteria, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets a collection of orders matching the given criteria.
        /// </summary>
        /// <param name="criteria"></param>
        /// <returns></returns>
        GetOrdersResultData GetOrdersCompressed(OrderSearchCriteria criteria, bool considerServerTimeCorrection);

        /// <summary>
        /// This method gets a payment with all payment items by payment transaction number
        /// </summary>
        /// <param name="paymentTransactionNumber"></param>
        /// <returns></returns>
        Payment GetPayment(string paymentTransactionNumber);

        /// <summary>
        /// This method gets all payments according to a search criteria.
        /// </summary>
        /// <returns></returns>
        GetPaymentsResultData GetPayments(PaymentSearchCriteria searchCriteria, PaymentPagingRequestData pagingRequestData, bool considerServerTimeCorrection);


        /// <summary>
        /// This function gets all payment types according to a search criteria.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<PaymentType> GetPaymentTypes(PaymentTypeSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets a property setting.
        /// </summary>
        /// <param name="ownerId"></param>
        /// <param name="propertyKey"></param>
        /// <returns></returns>
        PropertySetting GetPropertySetting(Guid ownerId, string propertyKey);


        /// <summary>
        /// This method gets a list of property settings.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <returns></returns>
        List<PropertySetting> GetPropertySettings(PropertySettingsSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets all of the reserved orders matching the given search criteria.
        /// </summary>
        /// <param name="criteria">The search criteria.</param>
        /// <param name="considerServerTimeCorrection">Considers time difference between client and server if true.</param>
        /// <returns></returns>
        GetOrdersResultData GetReservedOrders(ReservedOrderSearchCriteria criteria, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets the right with the passed right key.
        /// </summary>
        Right GetRight(Guid rightId);


        /// <summary>
        /// This method gets all rights of a user.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<Right> GetRightsForUser(Guid userId);


        /// <summary>
        /// This method gets a role for an id.
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        Role GetRole(Guid roleId);


        /// <summary>
        /// This method gets all roles of a user.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<Role> GetRolesForUser(Guid userId);

        /// <summary>
        /// This methos gets a list of user roles of a user.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        UserRoles GetUserRolesForUser(Guid userId);


        /// <summary>
        /// Gets a sales channel catalog.
        /// </summary>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        SalesChannelCatalog GetSalesChannelCatalog(Guid catalogId);


        /// <summary>
        /// This method gets a collection of server notifications.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="languageCode"></param>
        /// <param name="recipients"></param>
        /// <returns></returns>
        List<ServerNotification> GetServerNotifications(DateTime timestamp, string languageCode, List<Guid> recipients = null);


        /// <summary>
        /// This method gets the offset between client and server time.
        /// The result will be added to the client time - UTC - to get the correct server time.
        /// </summary>
        /// <returns></returns>
        TimeSpan GetServerTimeOffset();


        /// <summary>
        /// This method the shift according to a shift id.
        /// </summary>
        Shift GetShift(Guid shiftId);


        /// <summary>
        /// This method gets a shift header for shift id.
        /// </summary>
        ShiftHeader GetShiftHeader(Guid shiftId);


        /// <summary>
        /// This method gets all shift headers according to a search criteria.
        /// </summary>
        /// <returns></returns>
        List<ShiftHeader> GetShiftHeaders(ShiftSearchCriteria searchCriteria, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets all shift items according to a search criteria.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="pagingRequestData"></param>
        /// <param name="considerServerTimeCorrection"></param>
        /// <param name="skipReceiptHandling"></param>
        /// <returns></returns>
        GetShiftItemsResultData GetShiftItems(ShiftItemSearchCriteria searchCriteria, ShiftItemPagingRequestData pagingRequestData, bool considerServerTimeCorrection, bool skipReceiptHandling = false);


        /// <summary>
        /// This method gets all shifts according to a search criteria.
        /// </summary>
        /// <returns></returns>
        List<Shift> GetShifts(ShiftSearchCriteria searchCriteria, bool considerServerTimeCorrection);


        /// <summary>
        /// This method gets the current shift status.
        /// </summary>
        ShiftStatusEnum GetShiftStatus(Guid shiftId);


        /// <summary>
        /// He returns the shift transaction with the specified ID.
        /// </summary>
        /// <param name="shiftTransactionId">Shift transaction ID</param>
        /// <returns>Shift transaction object.</returns>
        ExtendedShiftTransaction GetShiftTransaction(Guid shiftTransactionId);


        /// <summary>
        /// He returns the shift transactions that match with the given criteria
        /// </summary>
        /// <returns>Shift transaction object.</returns>
        GetShiftTransactionsResultData GetShiftTransactions(ShiftTransactionSearchCriteria searchCriteria, ShiftTransactionPagingRequestData pagingRequestData, bool considerServerTimeCorrection, bool skipReceiptHandling = false);



        /// <summary>
        /// This method gets a single receipt.
        /// </summary>
        ReceiptData GetReceipt(Guid receiptId);


        /// <summary>
        /// This method gets all receipts according to a search criteria.
        /// </summary>
        /// <returns></returns>
        List<ReceiptData> GetReceipts(ReceiptDataSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets a single template definition.
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        TemplateDefinition GetTemplateDefinition(Guid templateId);


        /// <summary>
        /// This method gets a list of template definitions.
        /// </summary>
        /// <returns></returns>
        List<TemplateDefinition> GetTemplateDefinitions(TemplateSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets a single template header.
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        TemplateHeader GetTemplateHeader(Guid templateId);


        /// <summary>
        /// This method gets a list of template headers.
        /// </summary>
        /// <returns></returns>
        List<TemplateHeader> GetTemplateHeaders(TemplateSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets the language of the tenant.
        /// </summary>
        /// <returns></returns>
        LanguageCode GetTenantLanguage();


        /// <summary>
        /// Gets the PrintMask for the product with the specified catalogId.
        /// </summary>
        /// <returns></returns>
        List<PrintMask> GetPrintMasks(System.Guid catalogId);

        
        /// <summary>
        /// Gets the ticket media for the catalog with the specified catalogId.
        /// </summary>
        /// <returns></returns>
        List<TicketMedia> GetTicketMedias(System.Guid catalogId);


        /// <summary>
        /// Gets the ticket media for the given id.
        /// </summary>
        /// <param name="ticketMediaId"></param>
        /// <returns></returns>
        TicketMedia GetTicketMedia(System.Guid ticketMediaId);


        /// <summary>
        /// This method gets the trace config.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        TraceConfig GetTraceConfig(string deviceId);


        /// <summary>
        /// Gets the user
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        TorvoZo.Oss.SalesChannelConfiguration.User GetUser(Guid userId);


        /// <summary>
        /// This method gets the category of a valid validity category (general lowest or any specified)
        /// </summary>
        /// <param name="validityCategoryId"></param>
        /// <returns></returns>
        Category GetValidityCategory(System.Guid validityCategoryId);


        /// <summary>
        /// This method gets the details of a specified validity category.
        /// </summary>
        /// <param name="validityCategoryId"></param>
        /// <returns></returns>
        ValidityCategory GetValidityCategoryDetails(System.Guid validityCategoryId);


        /// <summary>
        /// Gets version information about the Oss Library.
        /// </summary>
        VersionInfo GetVersionInfo();


        /// <summary>
        /// This method answers if the sales service manager is in offline mode.
        /// </summary>
        bool InOfflineMode { get; }


        /// <summary>
        /// Event method called if an identification replacement transaction number is requested.
        /// </summary>
        event EventHandler<IdentificationReplacementTransactionNumberRequestedEventArgs> IdentificationReplacementTransactionNumberRequested;


        /// <summary>
        /// Checks if a right is assigned to user.
        /// </summary>
        /// <param name="rightKey"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool IsRightAssignedToUser(string rightKey, Guid userId);

        /// <summary>
        /// This method loads the catalog for a catalog info which
        /// a returned by a previous call to GetCatalogInfos().
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <returns></returns>
        CatalogContext LoadCatalog(CatalogInfo catalogInfo);

        /// <summary>
        /// This method loads the catalog for a catalog info which
        /// a returned by a previous call to GetCatalogInfos().
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <returns></returns>
        CatalogContext LoadCatalog(CatalogInfo catalogInfo, bool includeLocalizedNames);

        /// <summary>
        /// This method loads the catalog for a catalog info which
        /// a returned by a previous call to GetCatalogInfos().
        /// including special use case products
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <param name="includeSpecialUseCaseProducts"></param>
        /// <param name="includeLocalizedNames"></param>
        /// <returns></returns>
        CatalogContext LoadCatalog(CatalogInfo catalogInfo, bool includeSpecialUseCaseProducts, bool includeLocalizedNames);


        /// <summary>
        /// This method logs in the user and initializes the sales services connection.
        /// </summary>
        /// <returns></returns>
        LogonResult Logon(bool autoLogon);

        /// <summary>
        /// This method logs in the user and initializes the sales services connection.
        /// </summary>
        /// <param name="autoLogon"></param>
        /// <param name="keyLogonClients">Addional clients used for keylogon via timeout</param>
        /// <returns></returns>
        LogonResult Logon(bool autoLogon, Dictionary<string, string> keyLogonClients);

        /// <summary>
        /// This method logs in the user and initializes the sales services connection.
        /// </summary>
        /// <param name="autoLogon"></param>
        /// <param name="keyLogonClients">Addional clients used for keylogon via timeout</param>
        /// <param name="timeout">Timeout in milliseconds</param>
        /// <returns></returns>
        LogonResult Logon(bool autoLogon, Dictionary<string, string> keyLogonClients, int timeout);


        /// <summary>
        /// This method gets the main currency of the current tenant.
        /// </summary>
        string MainCurrencyCode { get; }

        /// <summary>
        /// Modifies the repetition time intervall, in which the service retries to connect the webservice in process of offile handling. 
        /// The standard system waits for 30 seconds.
        /// </summary>
        void ModifyOfflineReconnectTimeout(int timeout);

        /// <summary>
        /// Modifies the time in seconds for waiting for a response from one of the webservice methods.
        /// Default is managed by configuration file.
        /// </summary>
        void ModifyWebserviceTimeout(int timeout);

        /// <summary>
        /// Event method called if a money movement transaction number is requested.
        /// </summary>
        event EventHandler<MoneyMovementTransactionNumberRequestedEventArgs> MoneyMovementTransactionNumberRequested;

        /// <summary>
        /// Event method called if offline data is added.
        /// </summary>
        event EventHandler<OfflineDataAddedEventArgs> OfflineDataAdded;

        /// <summary>
        /// Event method called if the transfer of offline data failed.
        /// </summary>
        event EventHandler<OfflineDataTransferFailedEventArgs> OfflineDataTransferFailed;

        /// <summary>
        /// Event method called if offline data is transferred.
        /// </summary>
        event EventHandler<OfflineDataTransferredEventArgs> OfflineDataTransferred;

        /// <summary>
        /// Event method called if offline mode is changed.
        /// </summary>
        event EventHandler<OfflineModeChangedEventArgs> OfflineModeChanged;
        
        /// <summary>
        /// Event method called if servers online changed.
        /// </summary>
        event EventHandler<ServersOnlineChangedEventArgs> ServersOnlineChanged;

        /// <summary>
        /// This method gets the OfflineTransactionNumberPrefix which is needed in TorvoZo.SrvCnt
        /// </summary>
        string OfflineTransactionPrefix { get; }

        /// <summary>
        /// This method answers if online handling in offline mode in progress and successful.
        /// If this method returns null synchronization is still in progress.
        /// This method will be set to the value null by setting the offline mode via the setter OfflineMode
        /// and will be set to a valid value by calling TryOnlineHandlingInOfflineMode or TryRepeatOnlineHandlingInOfflineMode.
        /// </summary>
        bool OnlineHandlingInOfflineModeInProgressAndSuccessful { get; }


        /// <summary>
        /// This method gets and sets the order item data provider.
        /// </summary>
        /// <value></value>
        IOrderItemDataProvider OrderItemDataProvider {get; set; } 


        /// <summary>
        /// This method gets and sets the order item price calculator.
        /// </summary>
        /// <value></value>
        IOrderItemPriceCalculator OrderItemPriceCalculator {get; set; } 


        /// <summary>
        /// This method gets the OSS version.
        /// </summary>
        string OssVersion { get; }


        /// <summary>
        /// This method pauses a shift.
        /// </summary>
        /// <returns></returns>
        void PauseShift(Shift shift, DateTime pauseTimestamp, bool considerServerTimeCorrection, bool performOnline = false);

        
        /// <summary>
        /// This method recycles an item. An item is either a consumption item or an access right.
        /// </summary>
        /// <param name="identification">Item which shall be recycled</param>
        /// <param name="contractorId">The contractor (~partner)</param>
        void RecycleIdentification(Identification identification, System.Guid contractorId);


        /// <summary>
        /// This method refunds a ticket.
        /// </summary>
        RefundTicketItemResultData RefundTicketItem(Guid ticketItemId, Price refundUnitPrice, Price refundBaseUnitPrice, Price calculatedRefundPrice, Guid? refundRuleId, Quantity? valueQuantity);


        /// <summary>
        /// This method reloads the catalog for the catalog info.
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <returns></returns>
        CatalogContext ReloadCatalog(CatalogInfo catalogInfo);

        /// <summary>
        /// This method reloads the catalog for the catalog info.
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <returns></returns>
        CatalogContext ReloadCatalog(CatalogInfo catalogInfo, bool includeLocalizedNames);

        /// <summary>
        /// This method reloads the catalog for the catalog info.
        /// including special use case products
        /// </summary>
        /// <param name="catalogInfo"></param>
        /// <param name="includeSpecialUseCaseProducts"></param>
        /// <param name="includeLocalizedNames"></param>
        /// <returns></returns>
        CatalogContext ReloadCatalog(CatalogInfo catalogInfo, bool includeSpecialUseCaseProducts, bool includeLocalizedNames);


        /// <summary>
        /// This method reloads the Print Mask from the server.
        /// </summary>
        /// <returns></returns>
        PrintMask ReloadPrintMask(Guid printMaskId);


        /// <summary>
        /// This method reloads the product from the server,
        /// either using the catalog id stored by the context 
        /// or if ConfigCacheCatalogId is set using the catalog id 
        /// from the configuration.
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        Product ReloadProduct(Guid productId, Guid? catalogId = null, bool includeLocalizedNames = false);


        /// <summary>
        /// Removes the specified contact from the contact group.
        /// </summary>
        /// <param name="contact"></param>
        /// <param name="contactGroupId"></param>
        /// <returns>True when contact was removed, false when contact was not on contact group.</returns>
        bool RemoveContactFromGroup(Contact contact, Guid contactGroupId);


        /// <summary>
        /// Removes the Ticket Handler reference and delivers the true total qunatitiy of tickets.
        /// </summary>
        /// <returns></returns>
        void RemoveTicketHandler(TicketHandler ticketHandler);

        /// <summary>
        /// Removes the Ticket Handler reference and delivers the true total qunatitiy of tickets.
        /// </summary>
        /// <returns></returns>
        void RemoveTicketHandler(TicketHandlerConfig ticketHandlerConfig);


        /// <summary>
        /// Removes the Ticket Handler reference and delivers the true total qunatitiy of tickets.
        /// </summary>
        /// <returns></returns>
        void RemoveTicketHandler(string name);


        /// <summary>
        /// This method adds an identification to a ticket item.
        /// </summary>
        /// <param name="ticketItemId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        Guid AddTicketItemIdentification(Guid ticketItemId, Identification identification);


        /// <summary>
        /// This method removes an identification from a ticket item.
        /// </summary>
        /// <param name="ticketItemId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        Guid RemoveTicketItemIdentification(Guid ticketItemId, Identification identification);


        /// <summary>
        /// This method replaces a ticket item identification.
        /// The identification must be passed untouched. It recognizes itself by external id or the identification type.
        /// Create the create order method with new products.
        /// </summary>
        /// <param name="codedTicketReplacement">Identication incl. before cancelation</param>
        /// <returns></returns>
        ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(CodedTicketItemReplacement codedTicketReplacement);


        /// <summary>
        /// This method replaces an uncoded ticket item identification.
        /// </summary>
        /// <param name="uncodedTicketReplacement"></param>
        /// <returns></returns>
        ReplaceTicketItemIdentificationResultData ReplaceTicketItemIdentification(UncodedTicketItemReplacement uncodedTicketReplacement);


        /// <summary>
        /// Searches for coded ticket items to cancel.
        /// </summary>
        /// <param name="searchTicketItemData">Identification</param>
        /// <returns></returns>
        List<TicketItemSearchResultData> SearchTicketItem(SearchTicketItemData searchTicketItemData);


        /// <summary>
        /// Gets ticket item details.
        /// </summary>
        /// <returns></returns>
        TicketItemDetails GetTicketItemDetails(Guid ticketItemId);


        /// <summary>
        /// Private method providing the ticket handler from the static ticket handler hash table.
        /// </summary>
        /// <returns></returns>
        TicketHandler RetrieveTicketHandler(TicketHandlerConfig ticketHandlerConfig);


        /// <summary>
        /// Private method providing the ticket handler from the static ticket handler hash table.
        /// </summary>
        /// <returns></returns>
        TicketHandler RetrieveTicketHandler(string name);


        /// <summary>
        /// This method saves the contact image.
        /// </summary>
        void SaveContactImage(Contact contact, Photo contactImage);


        /// <summary>
        /// This method saves a duplicate receipt
        /// </summary>
        /// <returns></returns>
        Guid SaveDuplicateReceipt(Guid shiftItemId, DateTime printedTimestamp);


        /// <summary>
        /// This method saves a identification replacement.
        /// </summary>
        Guid SaveIdentificationReplacement(IdentificationReplacement identificationReplacement, Shift shift, bool considerServerTimeCorrection);


        /// <summary>
        /// This method saves a money level.
        /// </summary>
        Guid SaveMoneyLevel(MoneyLevel moneyLevel, bool considerServerTimeCorrection);

        /// <summary>
        /// This method saves a money level an money movement in one database transaction.
        /// </summary>
        SaveMoneyLevelAndMovementResultData SaveMoneyLevelAndMovement(MoneyLevel moneyLevel, MoneyMovement moneyMovement, Shift shift, bool considerServerTimeCorrection);


        /// <summary>
        /// This method saves a money movement.
        /// </summary>
        Guid SaveMoneyMovement(MoneyMovement moneyMovement, Shift shift, bool considerServerTimeCorrection);


        /// <summary>
        /// This method saves a receipt
        /// </summary>
        /// <returns></returns>
        Guid SaveReceipt(ReceiptData receipt);

        /// <summary>
        /// This method saves a template.
        /// </summary>
        Guid SaveTemplateDefinition(TemplateDefinition template);


        /// <summary>
        /// Saves the receipt into the OrderReceiptImage table defined in the object model.
        /// Due to speed issues the mssql database table does not have any relations defined.
        /// </summary>
        void SaveReceiptImageToOrder(Guid orderId, byte[] receiptImageData);


        /// <summary>
        /// Uploads a list of traces.
        /// </summary>
        void UploadTraceFiles(List<TraceFile> traceFiles, string deviceId, DateTime timestamp);


        /// <summary>
        /// This method gets the logon context used for logon to services. The context is the optional username of authentication
        /// plus the client name defined in config file. It can be used to start services in other threads.
        /// </summary>
        string ServiceLogonContext { get; }


        /// <summary>
        /// Attention: Use new method ServicesAvailable(Services, string, Nullable[int]) for higher performance!
        /// This method checks whether the given service or services is / are available.
        /// This means, a network connection is established and the timeout to get the service response is passed.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="timeout">Attention: If timeout is null, timeout is taken from the the config file.</param>
        /// <returns></returns>
        [Obsolete("Use new method 'ServicesAvailable(Services, string, Nullable<int>)' for higher performance instead!")]
        bool ServicesAvailable(Services services, int? timeout);

        /// <summary>
        /// This method checks whether the given service or services is / are available.
        /// This means, a network connection is established and the timeout to get the service response is passed.
        /// </summary>
        /// <param name="services"></param>
        /// <param name="deviceId"></param>
        /// <param name="timeout">Attention: If timeout is null, timeout is taken from the the config file.</param>
        /// <returns></returns>
        bool ServicesAvailable(Services services, string deviceId, int? timeout);

        /// <summary>
        /// This method sets all property settings of an owner.
        /// </summary>
        /// <param name="ownerId"></param>
        /// <param name="properties"></param>
        void SetAllPropertySettings(Guid ownerId, List<PropertySetting> properties);


        /// <summary>
        /// This method sets the order for a shift transaction.
        /// </summary>
        void SetOrderForShiftTransaction(ShiftTransaction shiftTransaction, Order order);


        /// <summary>
        /// This method sets the payment for a shift transaction.
        /// </summary>
        void SetPaymentForShiftTransaction(ShiftTransaction shiftTransaction, Payment payment);


        /// <summary>
        /// This method sets a property setting.
        /// </summary>
        /// <param name="ownerId"></param>
        /// <param name="property"></param>
        void SetPropertySetting(Guid ownerId, PropertySetting property);


        /// <summary>
        /// sets new Configuration data to ISalesServiceManager
        /// </summary>
        /// <param name="config">SalesServiceManagerConfig data</param>
        void SetSalesServiceManagerConfig(SalesServiceManagerConfig config);


        /// <summary>
        /// Event method called if shift transaction number is requested.
        /// </summary>
        event EventHandler<ShiftTransactionNumberRequestedEventArgs> ShiftTransactionNumberRequested;


        /// <summary>
        /// This method finishs online handling in offline mode if successful.
        /// </summary>
        void SignalFinishOnlineHandlingInOfflineMode();


        /// <summary>
        /// This method signals that online handling in offline mode is not successful,
        /// if not all data of all services could be transferred due to network problems or other events.
        /// </summary>
        void SignalOnlineHandlingInOfflineModeNotSuccessful();


        /// <summary>
        /// This method signals start of synchronization (online handling in offline mode)
        /// and waits till synchronization may be processed.
        /// </summary>
        void SignalStartOnlineHandlingInOfflineMode();


        /// <summary>
        /// This method gets the supported currencies.
        /// </summary>
        List<Currency> SupportedCurrencies { get; }


        /// <summary>
        /// This method gets the supported foreign currency codes.
        /// </summary>
        List<string> SupportedForeignCurrencyCodes { get; }


        /// <summary>
        /// This method gets the (possibly) common lock object for the installation (client application).
        /// </summary>
        /// <remarks>
        /// If the current object is used as synchronization object it may lead to a dead lock if one thread
        /// invokes a method of another DataManager instance. If this would happen the other DataManager would
        /// lock the Synchronizer later this would lead to a dead lock. Therefor it is necessary that only one
        /// DataManager is allowed to be synchronized.
        /// </remarks>
        object Synchronizer { get; }


        /// <summary>
        /// Gets all TicketHandlerBase instances.
        /// </summary>
        ICollection<TicketHandler> TicketHandlers { get; }


        /// <summary>
        /// Placeholder for default Pending Permission pre-check.
        /// CORE already performs the check and throws an exception, in case the order has already been canceled.
        /// </summary>
        /// <param name="order"></param>
        bool TryBlockPendingPermissions(Order order);


        /// <summary>
        /// This method updates a contact.
        /// </summary>
        /// <returns></returns>
        void UpdateContact(Contact contact);

        
        /// <summary>
        /// This methodupdates a contact address.
        /// </summary>
        /// <returns></returns>
        void UpdateContactAddress(Address address);


        /// <summary>
        /// Updates contacts address.
        /// </summary>
        /// <returns></returns>
        void UpdateContactsAddress(List<Contact> contacts, Address address);


        /// <summary>
        /// This method gets all contact types available for specified criteria.
        /// </summary>
        /// <returns></returns>
        List<ContactTypeData> GetContactTypes(ContactTypeSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets a contact type for an id.
        /// </summary>
        /// <param name="contactTypeId"></param>
        /// <returns></returns>
        ContactTypeData GetContactType(Guid contactTypeId);


        /// <summary>
        /// This method gets all contact group types available for specified criteria.
        /// </summary>
        /// <returns></returns>
        List<ContactGroupTypeData> GetContactGroupTypes(ContactGroupTypeSearchCriteria searchCriteria);


        /// <summary>
        /// This method gets a contact group type for an id.
        /// </summary>
        /// <param name="contactGroupTypeId"></param>
        /// <returns></returns>
        ContactGroupTypeData GetContactGroupType(Guid contactGroupTypeId);


        /// <summary>
        /// Gets the a contact group for an id.
        /// </summary>
        /// <param name="contactGroupId"></param>
        ContactGroup GetContactGroup(Guid contactGroupId);


        /// <summary>
        /// Gets all contact groups matching the specified search criteria.
        /// </summary>
        List<ContactGroup> GetContactGroups(ContactGroupSearchCriteria searchCriteria);


        /// <summary>
        /// This method saves a contact group.
        /// </summary>
        Guid SaveContactGroup(ContactGroup contactGroup);


        /// <summary>
        /// Deletes a contact group.
        /// </summary>
        void DeleteContactGroup(Guid contactGroupId);


        /// <summary>
        /// Gets contact type data for a contact type.
        /// </summary>
        /// <param name="contactType"></param>
        ContactTypeData GetContactTypeDataForType(ContactType contactType);


        /// <summary>
        /// Updates the attributes of the order.
        /// </summary>
        /// <param name="order"></param>
        void UpdateOrderAttributes(Order order);


        /// <summary>
        /// Updates attributes of the order item.
        /// </summary>
        /// <param name="orderItem"></param>
        void UpdateOrderItemAttributes(OrderItem orderItem);


        /// <summary>
        /// Updates the attributes of the ticket item.
        /// </summary>
        /// <param name="ticketItem"></param>
        void UpdateTicketItemAttributes(TicketItem ticketItem);


        /// <summary>
        /// This method update a reserved order and returns the order id for updated order.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        Guid UpdateReservedOrder(Order order);


        /// <summary>
        /// Validates a data carrier / smart card against the ticket definition of a product when using short codes.
        /// </summary>
        /// <param name="dataCarrier"></param>
        /// <param name="contractor"></param>
        /// <returns>Matching ticket definition or null, if validation failed</returns>
        string ValidateDataCarrier(DataCarrier dataCarrier, Contractor contractor);


        /// <summary>
        /// Validates an identification
        /// </summary>
        /// <param name="identification"></param>
        /// <param name="contractor"></param>
        /// <returns>Matching ticket definition or null, if validation failed</returns>
        string ValidateIdentification(Identification identification, Contractor contractor);


        /// <summary>
        /// This method validates a shift against several online criteria.
        /// </summary>
        void ValidateShift(Shift shift, DateTime validationTimestamp, bool considerServerTimeCorrection);


        /// <summary>
        /// Gets device connection data for the device of POS.
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        DeviceConnectionData GetDeviceConnectionData(string deviceId);


        /// <summary>
        /// This method gets the softwre files that shall be installed.
        /// </summary>
        /// <param name="deviceId"></param> 
        /// <returns></returns>
        List<SoftwareFileInfo> GetDeviceSoftwareInfos(string deviceId);


        /// <summary>
        /// This method reports the installed software files.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="deviceId"></param>
        void ReportInstalledSoftwareFiles(List<string> fileNames, string deviceId);


        /// <summary>
        /// This method saves the parameters for each step and the result (success / aborted*)
        /// </summary>
        /// <param name="deploymentMessages"></param>
        /// <param name="deviceId"></param>
        /// <param name="deploymentJobId"></param>
        void SaveDeploymentMessages(List<FileDeploymentMessage> deploymentMessages, string deviceId, Guid deploymentJobId);


        /// <summary>
        /// Provides all relevant information for the device 
        /// </summary>
        TenantConfiguration GetTenantConfiguration();


        /// <summary>
        /// Checks if a point of sales with the specified id is already exists.
        /// </summary>
        bool ExistsPointOfSaleWithDeviceId(string deviceId);


        /// <summary>
        /// Gets a ValidationProduct for a specified validation code.
        /// </summary>
        /// <param name="validationCode"></param>
        /// <returns></returns>
        ValidationProduct GetValidationProduct(string validationCode);


        /// <summary>
        /// Gets a list of ProductGroup for a specified productgroup type, product id and ticketing prerequisites.
        /// </summary>
        List<ProductGroup> GetProductGroups(ProductGroupType productGroupType, Guid productId, Guid? consumerCategoryId, Guid? priceCategoryId, string ownerShortName, bool includeLocalizedNames);

        /// <summary>
        /// Gets the denomination picture from denomination picture library.
        /// </summary>
        /// <param name="denomination">The denomination.</param>
        /// <returns></returns>
        Image GetDenominationPicture(Denomination denomination);


        /// <summary>
        /// Gets the denomination pictures from denomination picture library.
        /// </summary>
        /// <param name="currencyCode">The currency code.</param>
        /// <returns></returns>
        Dictionary<Denomination, Image> GetDenominationPictures(string currencyCode, bool withAllDenominations);

        /// <summary>
        /// This method gets the descriptor for the given product
        /// including the bop price, which may differ from the price stored in the product bop data
        /// </summary>
        /// <returns></returns>
        ProductDescriptor GetProductDescriptor(Guid productId);

        /// <summary>
        /// Rollback order after a failed booking. This is done for failures using the payment device.
        /// </summary>
        bool RollbackOrder(Guid orderId);

        /// <summary>
        /// This method gets the execution status for the given execution id.
        /// </summary>
        ExecutionStatusResult GetExecutionStatus(Guid executionId);


        /// <summary>
        /// Returns the dynamic pricing rule for the specified id
        /// </summary>
        /// <param name="ruleId"></param>
        Rule GetDynamicPricingRule(Guid ruleId);


        /// <summary>
        /// Calculates all prices within the give order, including applied dynamic prices (if any), 
        /// and adds the results to the order, with a promotion code if given.
        /// </summary>
        CalculatedOrderPrice CalculateOrderPrice(Order order, string promotionCode);

        /// <summary>
        /// Creates the DynamicPriceCalculater
        /// </summary>
        /// <param name="promotionCode"></param>
        TorvoZo.Oss.OrderServices.DynamicOrderPriceCalculator CreateDynamicPriceCalculater(string promotionCode);


        /// <summary>
        /// Changes the currently logged on user (e.g. for temporary engineer admin access requests)
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        bool ChangeUser(string userName, string password);


        /// <summary>
        /// This method gets and sets the correlation id in the context of TorvoZo CLOG.
        /// </summary>
        string CorrelationId { get; set; }


        /// <summary>
        /// This method answer if prices are denoted without taxes for a product.
        /// </summary>
        /// <returns></returns>
        bool GetNetPricesForProduct(Guid productId);


        /// <summary>
        /// This method determine a price (net or gross) and taxes according to net prices or gross prices of a product.
        /// </summary>
        /// <returns></returns> 
        Price DetermineProductPriceAndTaxes(Product product, Money productPrice, bool netPrice, Date date, CountryCode? countryCode, bool useServer = false);


        /// <summary>
        /// This method assigns an new accounting date (value date) to a transaction and changes the accounting date of the shift where it belongs to.
        /// If the transaction belongs to a previuos shift and this shift is already closed the transaction will be assigned to the next or new opened shift.
        /// The providing of the shift id is used as follows:
        /// - if the shift id is from a closed shift -> it will be sanitized
        /// - if the shift id is guid empty -> no progress
        /// - if the shift id is actual shift -> changes accounting date of the actual shift and assigns the shift id to the ticket.
        /// </summary>
        /// <param name="newAccountingDate"></param>
        /// <param name="shiftId"></param>
        void ChangeAccountingDate(Date newAccountingDate, System.Guid shiftId);


        /// <summary>
        /// Books a pending order (only) or sanitizes the shift and perfors booking otherwise.
        /// </summary>
        /// <param name="order"></param>
        Order BookPendingOrder(Order order);


        /// <summary>
        /// Commits a pending order.
        /// </summary>
        CommitPendingOrderResultData CommitPendingOrder(Order order);


        /// <summary>
        /// This method replaces a pending order by a new one.
        /// All ticket productions affected are canceled.
        /// The resulting order is booked but not committed.
        /// </summary>
        Order ReplacePendingOrder(System.Guid pendingOrderId, Order replacementOrder);


        /// <summary>
        /// This method cancels a started production of a pending order and returns the right id if created.
        /// </summary>
        Guid? AbortProductionOfPendingOrder(Order order);


        /// <summary>
        /// This method gets a list of identification which have been created by an order with automatically created identifications.
        /// </summary>
        /// <param name="orderId">Identification of the order</param>
        /// <returns>Identifications of the order.</returns>
        List<Oss.Common.Identifications.Identification> GetETicketInfos(Guid orderId);


        /// <summary>
        /// Get the ticket / card configuration to determine camera capture.
        /// </summary>
        /// <param name="catalogId">Identification of the catalog</param>
        /// <param name="ticketDefinitionName">Name of the ticket definition.</param>
        /// <returns></returns>
        List<ETicketDefinitionFieldType> GetTicketDefinitionMandatoryData(Guid catalogId, string ticketDefinitionName);


        /// <summary>
        /// This method gets a list of required eTicket keys depending on product data, consumer category and price category.
        /// </summary>
        /// <param name="productId">Identification of the product</param>
        /// <param name="consumerCategoryId">Identification of the consumer category</param>
        /// <param name="priceCategoryId">Identification of the price category</param>
        /// <returns></returns>
        ETicketRequiredKeys GetRequiredETicketKeys(Guid productId, Guid? consumerCategoryId, Guid? priceCategoryId);


        /// <summary>
        /// Gets a list of ticket media product assignments for the specified catalog.
        /// </summary>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        List<TicketMediaProductAssignment> GetTicketMediaProductAssignments(Guid catalogId);


        /// <summary>
        /// This method checks whether there is a new version of the given playlist and initialises the update if appropriate.
        /// </summary>
        /// <param name="playlist">Playlist including a list of advertising fragments</param>
        /// <param name="lastUpdatedTimestamp">Timestamp of the last known update of the content of the playlist.</param>
        /// <returns>True if an update is initialized, otherwise false.</returns>
        bool CheckAndUpdateAdvertisingContent(AdvertisingPlaylist playlist, DateTime? lastUpdatedTimestamp);


        /// <summary>
        /// This method checks whether there is a new version of the given customized picture and initialises the update if appropriate.
        /// </summary>
        /// <param name="customizedPicture">Customized picture to show in front of the dispenser</param>
        /// <returns>True if an update is initialized, otherwise false.</returns>
        bool CheckAndUpdateCustomizedPicture(CustomizedPicture customizedPicture);


        /// <summary>
        /// This method checks whether there are new images for primecard and initialises the update if appropriate.
        /// </summary>
        /// <param name="primeCardProfile">PrimeCard profile</param>
        /// <returns>True if an update is initialized, otherwise false.</returns>
        bool CheckAndUpdatePrimeCardImages(PrimeCardServiceProfile primeCardProfile);


        /// <summary>
        /// This method checks whether there is a new out of order image and initialises the update if appropriate.
        /// </summary>
        /// <param name="outOfOrderImage">Out of order image</param>
        /// <returns>True if an update is initialized, otherwise false.</returns>
        bool CheckAndUpdateOutOfOrderImage(OutOfOrderImage outOfOrderImage);


        /// <summary>
        /// This method reloads the payment settings
        /// </summary>
        void ReloadPaymentSettings();


        /// <summary>
        /// This method gets the configuration for a saleschannel and pos.
        /// </summary>
        /// <returns></returns>
        PointOfSaleSalesConfiguration GetPointOfSaleConfiguration(string salesChannelShortName, string pointOfSaleName);


        /// <summary>
        /// This method saves the properties for the given agent id.
        /// </summary>
        void SaveSalesChannelProperties(Guid salesChannelId, IDictionary<string, string> salesChannelProperties);


        /// <summary>
        /// This method saves the properties for the given point of sale id.
        /// </summary>
        void SavePointOfSaleProperties(Guid pointOfSaleId, IDictionary<string, string> pointOfSaleProperties);


        /// <summary>
        /// Gets a list of organization descriptors.
        /// </summary>
        /// <returns>List of ClientDescriptors</returns>
        List<ClientDescriptor> GetOrganizationDescriptors();


        /// <summary>
        /// Gets a list of sales channel descriptors.
        /// </summary>
        /// <returns>List of ClientDescriptors</returns>
        List<ClientDescriptor> GetSalesChannelDescriptors();


        /// <summary>
        /// Gets one sales channel descriptors
        /// </summary>
        /// <returns>List of ClientDescriptors</returns>
        ClientDescriptor GetSalesChannelDescriptor(Guid salesChannelId);


        /// <summary>
        /// Gets a list of point of sale descriptors.
        /// </summary>
        /// <returns>List of PointOfSaleDescriptors</returns>
        List<PointOfSaleDescriptor> GetPointOfSaleDescriptors();


        /// <summary>
        /// Gets one point of sale descriptors.
        /// </summary>
        /// <returns>List of PointOfSaleDescriptors</returns>
        PointOfSaleDescriptor GetPointOfSaleDescriptor(Guid pointOfSaleId);


        /// <summary>
        /// Gets a list of contractor descriptors.
        /// </summary>
        /// <returns>List of ClientDescriptors</returns>
        List<ClientDescriptor> GetContractorDescriptors();


        /// <summary>
        /// This method gets a list of SalesEmployees for the logged on user.
        /// </summary>
        /// <returns>User list</returns>
        List<TorvoZo.Oss.SalesChannelConfiguration.User> GetUsers();

        /// <summary>
        /// This method gets a list of SalesEmployees for the logged on user.
        /// </summary>
        /// <returns>User list</returns>
        List<TorvoZo.Oss.SalesChannelConfiguration.User> GetVisibleUsers();


        /// <summary>
        /// Returns the data carriers, which have been linked to an order earlier.
        /// </summary>
        /// <param name="order">Order the returned data carriers will be linked to.</param>
        /// <param name="returnedIdentifications">Data carriers represented by their identifications, shich shall be claimed.</param>
        /// <returns>Identifications which could be claimed and the corresponding receipts needed as proof for the customer. Identifications which could not be claimed are explained by exceptions.</returns>
        ReturnDataCarriersResultData ReturnDataCarriers(Order order, List<Oss.Common.Identifications.Identification> returnedIdentifications);

        /// <summary>
        /// This method checks the return costs for given data carrier for given product id or ticket product id.
        /// </summary>
        DataCarrierReturnResultData CheckDataCarrierReturn(Guid productId, DataCarrier dataCarrier);


        /// <summary>
        /// Reports returned data carries to server to not generate pending permissions on cancelation.
        /// </summary>
        /// <param name="order">Order the returned data carriers will be linked to.</param>
        /// <param name="returnedIdentifications">Data carriers, which are checked for return fee but not yet returned.</param>
        /// <returns>Identifications which could be claimed and the corresponding receipts needed as proof for the customer. Identifications which could not be claimed are explained by exceptions.</returns>
        ReturnDataCarriersResultData ReportReturnedAndCheckedDataCarriers(Order order, List<CheckedIdentification> returnedIdentifications);


        /// <summary>
        /// This method gets all public holidays dates.
        /// </summary>
        /// <returns></returns>
        List<Oss.Common.Date> GetPublicHolidays();


        /// <summary>
        /// This method adds a contact to a shift transaction.
        /// </summary>
        void AddContactToShiftTransaction(Guid shiftTransactionId, Guid contactId);


        /// <summary>
        /// This method updates the contact of an order item.
        /// </summary>
        void UpdateContactOfOrderItem(Guid orderItemId, Guid contactId);


        /// <summary>
        /// This method updates the contact of a ticket item.
        /// </summary>
        void UpdateContactOfTicketItem(Guid ticketItemId, Guid contactId);


        /// <summary>
        /// Method gets called if the data transfer has to be repeated.
        /// </summary>
        event EventHandler<OfflineDataTransferRepetitionRequestedEventArgs> OfflineDataTransferRepetitionRequested;


        /// <summary>
        /// Event method called if a contact has to be updated due to missing data.
        /// </summary>
        event EventHandler<ContactDataCompletionRequestedEventArgs> ContactDataCompletionRequested;


        /// <summary>
        /// This method returns the list of indicator types according to a search criteria.
        /// </summary>
        GetIndicatorTypesResultData GetIndicatorTypes(IndicatorTypeSearchCriteria searchCriteria, PagingRequestData pagingRequest);


        /// <summary>
        /// This method returns the list of indicator triggers according to a search criteria.
        /// </summary>
        GetIndicatorTriggersResultData GetIndicatorTriggers(IndicatorTriggerSearchCriteria searchCriteria, PagingRequestData pagingRequest);


        /// <summary>
        /// This method returns the list of indicators according to a search criteria.
        /// </summary>
        GetIndicatorsResultData GetIndicators(IndicatorSearchCriteria searchCriteria, PagingRequestData pagingRequest);


        /// <summary>
        /// Books a collection of indicators.
        /// </summary>
        /// <param name="indicators"></param>
        void BookIndicators(List<Indicator> indicators);


        /// <summary>
        /// Updates the counters for a collection of indicators.
        /// </summary>
        /// <returns></returns>
        void UpdateIndicatorCounts(List<IndicatorCountItem> countItems);


        /// <summary>
        /// Returns the DateRange in which the next shift closure is possible. Check a close
        /// timestamp or accounting date against this range before calling CloseShift or
        /// ChangeAccountingDate. It takes no shift argument, so the range applies to the current
        /// logon context rather than to a particular shift.
        /// </summary>
        DateRange GetNextPossibleShiftClosureDateRange();


        /// <summary>
        /// Sends the attributes to the rest services of the given contractor.
        /// </summary>
        void SendAttributesToContractor(Guid contractorId, List<AttributeKeyValue> attributeKeyValues, string entityName = null, string entityId = null);


        /// <summary>
        /// Loads the properties of the contractor.
        /// </summary>
        IDictionary<string, string> GetContractorProperties(Guid contractorId);


        /// <summary>
        /// Indicates whether the contractor supports the attribute notification.
        /// </summary>
        bool ContractorSupportsAttributesNotification(Guid contractorId);


        /// <summary>
        /// Starts external shift managament. The shift transactions will not be booked to the temporary shift on database,
        /// but only a transfer shift item will be created.
        /// returns true if the shift was successfully closed.
        /// </summary>
        bool StartExternalShiftManagement(Guid temporaryShiftId);


        /// <summary>
        /// Finalizes the external shift management with the entry shift. Both shifts will be closed, the temporary shift
        /// will get a maintenance receipt.
        /// </summary>
        /// <param name="temporaryShiftId">shift id of the temporary shift.</param>
        /// <param name="correctShiftId">shift id of the entry shift.</param>
        /// <returns>true if the shifts were successfully closed.</returns>
        bool FinalizeExternalShiftManagement(Guid temporaryShiftId, Guid correctShiftId);


        /// <summary>
        /// Recreate the master catalogs.
        /// </summary>
        void RecreateMasterCatalog();


        /// <summary>
        /// Gets the product with the specified id.
        /// </summary>
        Product GetProduct(Guid productId);


        /// <summary>
        /// Gets a tax model by id.
        /// </summary>
        TaxModel GetTaxModel(Guid taxModelId);


        /// <summary>
        /// Gets the buffered contact by id.
        /// </summary>
        Contact GetBufferedContact(Guid contactId);


        /// <summary>
        /// Gets the contact web service.
        /// </summary>
        TorvoZo.Oss.ContactServices.Proxy.TorvozoContactServiceInterfaceClient ContactWebService { get; }


        /// <summary>
        /// Changes the availability of the specified catalog until it is reloaded next time.
        /// </summary>
        /// <param name="catalogId"></param>
        /// <param name="available"></param>
        /// <returns></returns>
        bool ChangeCatalogAvailability(Guid catalogId, bool available);


        /// <summary>
        /// Handling OfflineDataEntries of other than POS devices
        /// </summary>
        void HandleAddingExternalOfflineDataEntry( OfflineDataEntry offlineDataEntry );


        /// <summary>
        /// Event called to initiate processing of OfflineDataEntries of other than POS devices by using services.
        /// </summary>
        event EventHandler<ProcessExternalOfflineDataRequestedEventArgs> ProcessExternalOfflineDataRequested;


        /// <summary>
        /// Updates several permissions at once.
        /// </summary>
        /// <param name="permissions">Permissions to update</param>
        /// <param name="contractor">The contractor</param>
        /// <param name="suspendInfo">Suspend information</param>
        /// <param name="newDisplayText">A new display text (may be null)</param>
        /// <param name="newValidityEndDate">New value for validity enddate (may be null = no update)</param>
        /// <param name="newValidityExpiryDate">New value for validity expiry date (may be null = no update)</param>
        /// <param name="setPermanentNeutral">New value for the neutral flag (may be null = no update)</param>
        /// <param name="setNeutralOnce">New value for the rausnahme flag (may be null = no update)</param>
        UpdatePermissionResultData BulkUpdatePermission(
            List<PermissionData> permissions,
            Contractor contractor,
            SuspendInfo suspendInfo,
            string newDisplayText,
            DateTime? newValidityEndDate,
            DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral,
            bool? setNeutralOnce);


        /// <summary>
        /// Updates several permissions at once.
        /// </summary>
        /// <param name="permissionSerialNumbers">Serial numbers of the permissions to update</param>
        /// <param name="contractor">The contractor</param>
        /// <param name="suspendInfo">Suspend information</param>
        /// <param name="newDisplayText">A new display text (may be null)</param>
        /// <param name="newValidityEndDate">New value for validity enddate (may be null = no update)</param>
        /// <param name="newValidityExpiryDate">New value for validity expiry date (may be null = no update)</param>
        /// <param name="setPermanentNeutral">New value for the neutral flag (may be null = no update)</param>
        /// <param name="setNeutralOnce">New value for the rausnahme flag (may be null = no update)</param>
        UpdatePermissionResultData BulkUpdatePermission(
            List<string> permissionSerialNumbers,
            Contractor contractor,
            SuspendInfo suspendInfo,
            string newDisplayText,
            DateTime? newValidityEndDate,
            DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral,
            bool? setNeutralOnce);


        /// <summary>
        /// Blocks an identification 
        /// The method GetBlockingStatus provides the information if an identification can be blocked.
        /// </summary>
        /// <param name="identification">identification to block</param>
        /// <param name="contractor">Contractor of the identification</param>
        /// <param name="blockingReason">Optionaly a blocking reason</param>
        /// <param name="blockingStartDate">Optionaly a blocking start date</param>
        /// <param name="pullCardInAtCheckIn">Optionaly a value if card should be eaten at checkin</param> 
        /// <param name="pullCardInAtCheckOut">Optionaly a value if card should be eaten at checkout</param> 
        /// <param name="closeBarrierAtCheckIn">Optionaly a value if barrier should be closed at checkin</param> 
        /// <param name="closeBarrierAtCheckOut">Optionaly a value if barrier should be closed at checkout</param> 
        BlockResultData BlockIdentification(Identification identification, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut);


        /// <summary>
        /// Blocks an identification 
        /// The method GetBlockingStatus provides the information if an identification can be blocked.
        /// </summary>
        /// <param name="identification">identification to block</param>
        /// <param name="blockingReason">Optionaly a blocking reason</param>
        /// <param name="blockingStartDate">Optionaly a blocking start date</param>
        /// <param name="pullCardInAtCheckIn">Optionaly a value if card should be eaten at checkin</param> 
        /// <param name="pullCardInAtCheckOut">Optionaly a value if card should be eaten at checkout</param> 
        /// <param name="closeBarrierAtCheckIn">Optionaly a value if barrier should be closed at checkin</param> 
        /// <param name="closeBarrierAtCheckOut">Optionaly a value if barrier should be closed at checkout</param> 
        BlockResultData BlockIdentification(Identification identification, BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut);


        /// <summary>
        /// Blocks a permission 
        /// The method GetBlockingStatus provides the information if a permission can be blocked.
        /// </summary>
        /// <param name="permission">permission to block</param>
        /// <param name="contractor">Contractor of the identification</param>
        /// <param name="blockingReason">Optionaly a blocking reason</param>
        /// <param name="blockingStartDate">Optionaly a blocking start date</param>
        /// <param name="pullCardInAtCheckIn">Optionaly a value if card should be eaten at checkin</param> 
        /// <param name="pullCardInAtCheckOut">Optionaly a value if card should be eaten at checkout</param> 
        /// <param name="closeBarrierAtCheckIn">Optionaly a value if barrier should be closed at checkin</param> 
        /// <param name="closeBarrierAtCheckOut">Optionaly a value if barrier should be closed at checkout</param> 
        BlockResultData BlockPermission(PermissionData permission, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut);


        /// <summary>
        /// Blocks a permission 
        /// The method GetBlockingStatus provides the information if a permission can be blocked.
        /// </summary>
        /// <param name="permissionSerialNumber">Serial number of the permission</param>
        /// <param name="contractor">Contractor of the identification</param>
        /// <param name="blockingReason">Optionaly a blocking reason</param>
        /// <param name="blockingStartDate">Optionaly a blocking start date</param>
        /// <param name="pullCardInAtCheckIn">Optionaly a value if card should be eaten at checkin</param> 
        /// <param name="pullCardInAtCheckOut">Optionaly a value if card should be eaten at checkout</param> 
        /// <param name="closeBarrierAtCheckIn">Optionaly a value if barrier should be closed at checkin</param> 
        /// <param name="closeBarrierAtCheckOut">Optionaly a value if barrier should be closed at checkout</param> 
        BlockResultData BlockPermission(string permissionSerialNumber, Contractor contractor, BlockingReason? blockingReason, DateTime? blockingStartDate, bool? pullCardInAtCheckIn, bool? pullCardInAtCheckOut, bool? closeBarrierAtCheckIn, bool? closeBarrierAtCheckOut);


        /// <summary>
        /// Unblocks an identification 
        /// </summary>
        /// <param name="identification">identification to unblock</param>
        UnblockResultData UnblockIdentification(Identification identification);


        /// <summary>
        /// Unblocks an identification 
        /// </summary>
        /// <param name="identification">identification to unblock</param>
        /// <param name="contractor">Contractor of the identification</param>
        UnblockResultData UnblockIdentification(Identification identification, Contractor contractor);


        /// <summary>
        /// Unblocks a permission 
        /// </summary>
        /// <param name="permission">permission to unblock</param>
        /// <param name="contractor">Contractor of the identification</param>
        UnblockResultData UnblockPermission(PermissionData permission, Contractor contractor);


        /// <summary>
        /// Unblocks a permission 
        /// </summary>
        /// <param name="permissionSerialNumber">serial number of the permission</param>
        /// <param name="contractor">Contractor of the identification</param>
        UnblockResultData UnblockPermission(string permissionSerialNumber, Contractor contractor);


        /// <summary>
        /// Issues an online ticket/permission. Only usable for first-ticket scenario and replacement of an existing ticket with a new one. 
        /// Permission will not be bookedwith order.
        /// </summary>
        /// <param name="dataCarrier">DataCarrierIdentification used for ticket issue</param>
        /// <param name="ticketItem">TicketItem of a prepared order</param>
        /// <param name="permissionStartDate">Permission start date (if ValidityType is DateTimeWindow)</param>
        CreatePermissionResult CreatePermissionOnlineOnly(DataCarrier dataCarrier, TicketItem ticketItem, DateTime permissionStartDate, bool depotFlag);

        /// <summary>
        /// Issues an online ticket/permission. Only usable for first-ticket scenario and replacement of an existing ticket with a new one. 
        /// Permission will not be bookedwith order.
        /// </summary>
        /// <param name="dataCarrier">DataCarrierIdentification used for ticket issue</param>
        /// <param name="ticketProduct">TicketItem of a prepared order</param>
        /// <param name="permissionStartDate">Permission start date (if ValidityType is DateTimeWindow)</param>
        CreatePermissionResult CreatePermissionOnlineOnly(DataCarrier dataCarrier, TicketProduct ticketProduct, DateTime permissionStartDate, bool depotFlag, Category consumerCategory, Category priceCategory, ObjectAttributesCollection attributes);

        /// <summary>
        /// Still required by service client server interception - do not use
        /// </summary>
        /// <param name="createPermInput"></param>
        /// <returns></returns>
        CreatePermissionResult CreatePermissionOnlineOnly(CreatePermissionInput createPermInput);

        /// <summary>
        /// Issues an online ticket/permission for the specified user using the passed authentication data.
        /// </summary>
        /// <param name="dataCarrier">Data carrier</param>
        /// <param name="productionInput">Production input</param>
        /// <param name="client">Logon client</param>
        /// <param name="user">Logon user</param>
        /// <param name="password">Logon password</param>
        /// <param name="organization">Logon organization</param>
        /// <param name="pointOfSale">Logon point of sale</param>
        /// <returns></returns>
        CreatePermissionResult CreatePermission(DataCarrier dataCarrier, TicketIssueOrder productionInput, string client, string user, string password, string organization = null, string pointOfSale = null);
        
        /// <summary>
        /// Issues an online ticket/permission. Usable for first-ticket scenario, rebooking and replacement of an existing ticket with a new one.
        /// </summary>
        /// <param name="dataCarrier">Data carrier</param>
        /// <param name="productionInput">Production input</param>
        /// <param name="overrideFlagForCodingRequired">if true, the value of the parameter CodingRequired is ignored.</param>
        /// <param name="supportOffline">Boolean flag on TicketProduction level, 
        /// in the case of offline / communication problems data carriers / tokens are fully signed for various product
        /// groups that are found in persistent config, such as child, in other cases the token cannot be utlized</param>
        CreatePermissionResult CreatePermission(DataCarrier dataCarrier, TicketIssueOrder productionInput, bool overrideFlagForCodingRequired, bool supportOffline);


        /// <summary>
        /// Creates an ETicket identification and prints its content on the card blank.
        /// </summary>
        /// <param name="identificationPattern"></param>
        /// <returns></returns>
        Oss.Common.Identifications.Identification CreateIdentification(IdentificationPattern identificationPattern, Guid contractorId);


        /// <summary>
        /// Finally commits a single ticket production internally.
        /// </summary>
        Guid CommitTicketProduction(PermissionData permission);


        /// <summary>
        /// This method gets permission data for item identified by serialnumber, optionally pass contractorId to restrict search
        /// </summary>
        /// <param name="permissionSerialNumber">Permission identification</param>
        /// <param name="contractorId">The contractor owning the permission</param>
        /// <param name="timeOut">Timeout in ms</param>
        /// <param name="includeHistory">Include persmission history if true, otherwise not.</param>
        /// <param name="fromTimestamp">History is restricted by from timestamp, if specified.</param>
        /// <param name="toTimestamp">History is restricted by to timestamp, if specified.</param>
        /// <returns></returns>
        PermissionData GetPermission(string permissionSerialNumber, Guid contractorId, int? timeOut, bool includeHistory = true, DateTime? fromTimestamp = null, DateTime? toTimestamp = null);


        /// <summary>
        /// This method gets the permission of a permission or an identification by using more accurate search criteria.
        /// </summary>
        PermissionData GetPermission(GetPermissionSearchCriteria criteria);


        /// <summary>
        /// This method gets permission data for item identified by serialnumber, optionally pass contractorId to restrict search
        /// </summary>
        /// <param name="permissionSerialNumber">Permission identification</param>
        /// <param name="contractorId">The contractor owning the permission</param>
        /// <param name="timeOut">Timeout in ms</param>
        /// <returns></returns>
        PermissionData GetPermissionInfo(string permissionSerialNumber, Guid contractorId, int? timeOut);


        /// <summary>
        /// This method gets the permission history for item identified by serialnumber.
        /// </summary>
        /// <param name="permissionSerialNumber">Permission identification</param>
        /// <param name="contractorId">The contractor owning the permission</param>
        /// <param name="timeOut">Timeout in ms</param>
        /// <param name="fromTimestamp">History is restricted by from timestamp, if specified.</param>
        /// <param name="toTimestamp">History is restricted by to timestamp, if specified.</param>
        List<HistoryEntry> GetPermissionHistory(string permissionSerialNumber, Guid contractorId, int? timeOut, DateTime? fromTimestamp = null, DateTime? toTimestamp = null);


        /// <summary>
        /// This method provides a list of permissions related to the specified idetification.
        /// </summary>
        /// <param name="identification"></param>
        /// <param name="contractorId"></param>
        /// <param name="onlyActivePermissions"></param>
        /// <returns></returns>
        PermissionDataCollection GetPermissions(Identification identification, Guid contractorId, bool onlyActivePermissions);

        /// <summary>
        /// This method provides a list of permissions related to the specified idetification.
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="considerServerTimeCorrection"></param>
        /// <returns></returns>
        PermissionDataCollection GetPermissions(GetPermissionsSearchCriteria searchCriteria, bool considerServerTimeCorrection);


        /// <summary>
        /// Gets data required to cancel a permission, i.e. the return code of the permission, if a dc, required details of the device, the return code of the device and cancellation fee.
        /// </summary>
        /// <param name="contractorId">The contractor identification</param>
        /// <param name="dataCarrier">The data carrier of the permission, or null, if permission is not a multi-ticket.</param>
        /// <param name="permissionSerialNumber">The subticket serial number or the serial number of a single ticket</param>
        /// <returns>CancelPermissionResult</returns>
        CancelPermissionResult GetCancelationData(Guid contractorId, DataCarrier dataCarrier, string permissionSerialNumber);


        /// <summary>
        /// Revokes the given permission. 
        /// </summary>
        /// <param name="permission">The permission to revoke.</param>
        /// <param name="reason">The revocation reason.</param>
        bool RevokePermission(PermissionData permission, string reason);


        /// <summary>
        /// This method revokes the given permission. 
        /// </summary>
        /// <param name="permission">The permission to revoke.</param>
        /// <param name="reason">The revocation reason.</param>
        /// <param name="exception">Exception of revocation when method returns false.</param>
        bool TryRevokePermission(PermissionData permission, string reason, out Exception exception);


        /// <summary>
        /// Revokes the given permission. 
        /// </summary>
        /// <param name="permissionSerialNumber">The permissions serial number.</param>
        /// <param name="reason">The revocation reason.</param>
        /// <returns></returns>
        bool RevokePermission(string permissionSerialNumber, string reason);


        /// <summary>
        /// Revokes the given permission.
        /// </summary>
        /// <param name="permissionSerialNumber">The permissions serial number.</param>
        /// <param name="reason">The revocation reason.</param>
        /// <param name="exception">Exception of revocation when method returns false.</param>
        bool TryRevokePermission(string permissionSerialNumber, string reason, out Exception exception);


        /// <summary>
        /// Revokes the given permission. Caution: can also cancel multiple tickets if the given permission is based upon
        /// a multiple ticket data carrier.
        /// </summary>
        /// <param name="permissionId">The permissions id.</param>
        /// <param name="reason">The revocation reason.</param>
        bool RevokePermission(Guid permissionId, string reason);


        /// <summary>
        /// This method revokes the given permission. 
        /// </summary>
        /// <param name="permissionId">The permissions id.</param>
        /// <param name="reason">The revocation reason.</param>
        /// <param name="exception">Exception of revocation when method returns false.</param>
        bool TryRevokePermission(Guid permissionId, string reason, out Exception exception);


        /// <summary>
        /// This method removes permission from pending order, which have been removed internally.
        /// </summary>
        /// <param name="ticketItemId"></param>
        void RemovePermissionFromPendingOrder(Guid ticketItemId);


        /// <summary>
        /// Updates the given permission. 
        /// </summary>
        /// <param name="permission">The permission to update.</param>
        /// <param name="contractor">The contractor owning the permission.</param>
        /// <param name="suspendInfo">Optionally: Specify either 
        /// - count of minutes and hours for suspending the permission
        /// - NeutralKind for neutralizing the validity
        /// - none, in this case the former suspension will be removed
        /// Negative values for MinutesForSuspending and HoursForSuspending will be ignored.
        /// </param>
        /// <param name="newDisplayText">A new display text (may be null)</param>
        /// <param name="newValidityEndDate">New value for validity enddate (may be null = no update)</param>
        /// <param name="newValidityExpiryDate">New value for validity expiry date (may be null = no update)</param>
        /// <param name="setPermanentNeutral">New value for the neutral flag (may be null = no update)</param>
        /// <param name="setNeutralOnce">New value for the rausnahme flag (may be null = no update)</param>
        UpdatePermissionResultData UpdatePermission(
            PermissionData permission,
            Contractor contractor, 
            SuspendInfo suspendInfo,
            string newDisplayText, 
            DateTime? newValidityEndDate, 
            DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral, 
            bool? setNeutralOnce);


        /// <summary>
        /// UpdatePermission with only serial number as input
        /// </summary>
        /// <param name="permissionSerialNumber">Permission serial number</param>
        /// <param name="contractor">The contractor</param>
        /// <param name="suspendInfo">Suspend information</param>
        /// <param name="newDisplayText">A new display text (may be null)</param>
        /// <param name="newValidityEndDate">New value for validity enddate (may be null = no update)</param>
        /// <param name="newValidityExpiryDate">New value for validity expiry date (may be null = no update)</param>
        /// <param name="setPermanentNeutral">New value for the neutral flag (may be null = no update)</param>
        /// <param name="setNeutralOnce">New value for the rausnahme flag (may be null = no update)</param>
        /// <returns></returns>
        UpdatePermissionResultData UpdatePermission(
            string permissionSerialNumber,
            Contractor contractor,
            SuspendInfo suspendInfo,
            string newDisplayText,
            DateTime? newValidityEndDate,
            DateTime? newValidityExpiryDate,
            bool? setPermanentNeutral,
            bool? setNeutralOnce);


        /// <summary>
        /// Processes action before final commit of ticket production
        /// The internal CoreSalesService performs a final check whether there is a replacement for a canceled order.
        /// Be aware that these replacement orders have to be booked before the ticket production of the replaced order is canceled. 
        /// </summary>
        event EventHandler<ProcessActionBeforeCommitTicketProductionEventArgs> ProcessActionBeforeCommitTicketProduction;


        /// <summary>
        /// This method saves the given order in case of failed booking to be reported later on. The is used in case of failed payments 
        /// where the order shall be reported to the server for statistical purpose.
        /// There ae two flags in this order: Persist=true and Success=false.
        /// </summary>
        BookOrderResultData PersistOrder(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId = null);


        /// <summary>
        /// This method saves the given order in case of failed booking to be reported later on. The is used in case of failed payments 
        /// where the order shall be reported to the server for statistical purpose.
        /// There ae two flags in this order: Persist=true and Success=false.
        /// </summary>
        Guid PersistReservedOrder(Order order, Guid shiftId, Guid temporaryShiftTransactionId, Guid? commitId = null);


        /// <summary>
        /// This method begins a shift transactions - requests the shift transaaction number.
        /// </summary>
        Tuple<Guid, string> BeginShiftTransaction(Guid shiftId, Guid externalId, Guid pointOfSaleId, Guid salesChannelId);


        /// <summary>
        /// This method commits a shift transactions and should only be used if orders cannot be booked.
        /// </summary>
        BookShiftTransactionResultData CommitShiftTransaction(Shift shift, ShiftTransaction shiftTransaction, Guid temporaryShiftTransactionId, Guid? commitId = null);
    }
}
