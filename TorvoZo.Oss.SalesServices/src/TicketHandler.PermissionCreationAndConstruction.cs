using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// High level interface, which handles the most common task to create a ticket permission
    /// on an arbitrary data carrier and to produce a ticket on it.
    /// </summary>
    public partial class TicketHandler : IDisposable
    {
        #region Create permission methods

        /// <summary>
        /// Create a permission for new ticket by the given order, ticket item, productionTime and dataCarrier.
        /// The method tries to find the ticket order item and the contractor specific to the given ticket item.
        /// Then the permission is created over the permission web service.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="ticketItem">The ticket item.</param>
        /// <param name="productionTime">The production time.</param>
        /// <param name="dataCarrier">The data carrier.</param>
        /// <param name="creationAlgoritm">The <see cref="CreatePermissionAlgorithm">algorithm</see> to force the production using server communication only or offline first priority once the server cannot
        /// be reached. If a value is submitted here, it overrules the setting in the configuration.</param>
        /// <param name="commitRollbackAction">Instruction to the caller as to whether a commit or a rollback
        /// action is allowed or prohibited. The caller has to execute it.</param>
        /// <returns>the created permission for the data carrier</returns>
        /// <exception cref="System.InvalidOperationException">Ticket order item not found for ticket item</exception>
        /// <exception cref="System.InvalidOperationException">No 'valid from date' defined</exception>
        /// <exception cref="System.InvalidOperationException">No ticket product found</exception>
        public CreatePermissionResult CreatePermission(Order order, TicketItem ticketItem, DateTime productionTime, DataCarrier dataCarrier, CreatePermissionAlgorithm creationAlgoritm, out CommitRollbackStrategy commitRollbackAction)
        {
            // check parameter
            if (order == null)
                throw new ArgumentNullException("order");

            if (ticketItem == null)
                throw new ArgumentNullException("ticketItem");

            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            // Permission creation and the ticket item both take the identification from the
            // carrier, so a carrier without one is rejected up front.
            if (dataCarrier.Identification == null)
                throw new ArgumentNullException("dataCarrier", "identification must not be null!");

            Trace.Trace.Write("TicketHandler.CreatePermission() entered", TraceLevel.Verbose, "TH", "OSS");

            TicketOrderItem ticketOrderItem = ticketItem.ParentTicketOrderItem;

            if (ticketOrderItem == null)
                throw new InvalidOperationException("Ticket order item not found for ticket item.");

            // DateTime.MinValue stands for an unset start date. Without one, no permission period
            // can be built, so the order is rejected before any server call.
            if (ticketOrderItem.ValidFrom == DateTime.MinValue)
                throw new InvalidOperationException("No 'valid from date' defined.");

            // The product attached to the order item is preferred. The manager lookup by ProductId
            // is used only when that product is missing or is not a ticket product.
            TicketProduct product = ticketOrderItem.Product as TicketProduct;
            if (product == null)
                product = _salesServiceManager.GetTicketProduct(ticketOrderItem.ProductId);

            if (product == null)
                throw new InvalidOperationException("No ticket product found with ID: " + ticketOrderItem.ProductId);

            CreatePermissionResult resultWhoseDataCarrierCanBeWritten = null;

            commitRollbackAction = null;

            // get contractorId for later request
            Guid contractorId = _salesServiceManager.GetContractorIdForProduct(ticketOrderItem.ProductId);

            // The season end may be null. It depends on the consumer and price category as well as
            // the product.
            DateTime? seasonEndDate = _salesServiceManager.ExtractSeasonEndDate(
                product, ticketOrderItem.ConsumerCategory, ticketOrderItem.PriceCategory);

            // ticket type: 
            ContractorType contractorType = ContractorType.CMS;

            // new productionInput impermanent object for permission creation
            TicketIssueOrder productionInput = new TicketIssueOrder(
                productionTime,
                contractorId,
                contractorType,
                product,
                order,
                ticketOrderItem,
                ticketItem,
                1, // Version
                1, // Quantity even ticketItem.Amount was set to '0' - always '1' because ValuequantityQuantity is set separatly to ticketOrderItem.Amount
                null, // Media
                ticketOrderItem.ValidFrom,
                seasonEndDate
                );

            // The order item attributes come first, and the price and currency attributes are
            // appended after them.
            productionInput.Attributes.AddRange(ticketOrderItem.Attributes);

            // Select price and currency from OrderItem directly because the have been finalized (f. e. tax and tip has been added).
            AddPriceAndCurrencyAttributes(productionInput.Attributes, ticketOrderItem);

            productionInput.ConsumerCategory = ticketOrderItem.ConsumerCategory;
            productionInput.PriceCategory = ticketOrderItem.PriceCategory;
            productionInput.IsDepotTicket = ticketOrderItem.IsDepotTicket;
            productionInput.PointOfSaleSalesConfig = _salesServiceManager.CurrentPointOfSaleSalesConfig;
            productionInput.User = _salesServiceManager.CurrentUser;
            productionInput.KeyLogonUserName = _salesServiceManager.CurrentKeyLogonUserName;
            productionInput.CreatePermissionAlgorithm = creationAlgoritm;
            
            // -> Permission is submitted only, if this returns with success
            resultWhoseDataCarrierCanBeWritten = CreatePermission(productionInput, dataCarrier, 1, out commitRollbackAction);

            // Write Identification and Permission also to the Ticket, not only to the order
            ticketItem.Identification = resultWhoseDataCarrierCanBeWritten.DataCarrier.Identification;
            ticketItem.Permission = resultWhoseDataCarrierCanBeWritten.Permission;

            Trace.Trace.Write("TicketHandler.CreatePermission() finished", TraceLevel.Verbose, "TH", "OSS");

            return resultWhoseDataCarrierCanBeWritten;
        }

        /// <summary>
        /// Create a permission for new ticket by the given ticket product order.
        /// Depending on the order, the permission is created for a pending order, a reserved ticket or a classic order.
        /// </summary>
        /// <param name="productionInput">The production input.</param>
        /// <param name="dataCarrier">The data carrier.</param>
        /// <param name="retryCount"></param>
        /// <param name="commitRollbackAction">Instruction to the caller as to whether a commit or a rollback
        /// action is allowed or prohibited. The caller has to execute it.</param>
        /// <returns>
        /// the created permission for the data carrier
        /// </returns>
        public CreatePermissionResult CreatePermission(TicketIssueOrder productionInput, DataCarrier dataCarrier, int retryCount, out CommitRollbackStrategy commitRollbackAction)
        {
            Trace.Trace.Write("TicketHandler.CreatePermission() entered", TraceLevel.Verbose, "TH", "OSS");

            CreatePermissionResult result = null;
            commitRollbackAction = null;

            // Pending is checked first, so an order that is both pending and created as a
            // reservation takes the pending path.
            if (productionInput.Order.IsPendingOrder.HasValue == true
                && productionInput.Order.IsPendingOrder.Value == true)
            {
                result = CreatePermissionForPendingOrder(dataCarrier, productionInput, out commitRollbackAction);
            }
            else if (productionInput.Order.IsCreatedAsReservation == true)
            {
                // no classic order -> create permission for a reserved ticket
                result = CreatePermissionForReservedTicket(dataCarrier, productionInput, retryCount, out commitRollbackAction);
            }
            else // classic order
            {
                result = CreatePermissionForClassicOrder(dataCarrier, productionInput, out commitRollbackAction);
            }

            Trace.Trace.Write("TicketHandler.CreatePermission() finished -  Permission:" + result.Permission, TraceLevel.Verbose, "TH", "OSS");
            Trace.Trace.Write("TicketHandler.CreatePermission() finished - DataCarrier: " + result.DataCarrier?.Xml, TraceLevel.Verbose, "TH", "OSS");
            return result;
        }

        /// <summary>
        /// Create a permission for a ticket for a given data carrier (queue ticket, date ticket...)
        /// If the write transaction will be successful an <see cref="OrderCompletionResult"/> object will be contained by the order or ticket.
        /// </summary>
        /// <param name="dataCarrier">The data carrier without permission.</param>
        /// <param name="productionInput">The ticket production input.</param>
        /// <param name="retryCount"></param>
        /// <param name="commitRollbackAction">Instruction to the caller as to whether a commit or a rollback
        /// action is allowed or prohibited. The caller has to execute it.</param>
        /// <returns>The created permission</returns>
        private CreatePermissionResult CreatePermissionForReservedTicket(DataCarrier dataCarrier,
                            TicketIssueOrder productionInput, int retryCount, out CommitRollbackStrategy commitRollbackAction)
        {
            // check parameter
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            if (productionInput == null)
                throw new ArgumentNullException("productionInput");

            // return value:
            // -> Permission is submitted only, if this returns with success
            //    otherwise a clone that isn't enriched with a permission is returned
            CreatePermissionResult result = new CreatePermissionResult(
                dataCarrier.Clone());

            commitRollbackAction = null;

            bool isCodingRequired = ExtractCodingRequiredForProduction(productionInput.OrderItem);

            // set true if identification is barcode
            if (isCodingRequired == false)
            {
                // A barcode ticket always needs a permission to print, so coding is switched on
                // here even when the order item does not ask for it.
                if (dataCarrier.Identification is BarcodeTicketIdentification)
                {
                    // coding required -> do this in order to write permission
                    isCodingRequired = true;
                }
            }

            // set true if coding is enforced
            if (productionInput.EnforceCoding.HasValue == true)
            {
                // EnforceCoding can only turn coding on. A false or missing value leaves the
                // earlier decision as it is.
                if (productionInput.EnforceCoding.Value == true)
                {
                    isCodingRequired = true;
                }
            }

            // set false f.e. on info channel
            if (productionInput.SuppressCoding.HasValue == true)
            {
                // This check runs last, so SuppressCoding beats both a barcode carrier and
                // EnforceCoding. When it is set, no permission is requested at all.
                if (productionInput.SuppressCoding.Value == true)
                {
                    isCodingRequired = false;
                }
            }

            if (isCodingRequired == true)
            {
                // algorithm: 
                CreatePermissionAlgorithm algorithm = productionInput.CreatePermissionAlgorithm;
                // The algorithm logged here may still be overridden below for RFID carriers.
                Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using CreatePermissionAlgorithm.{algorithm} for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");

                TicketCodingMode? ticketCodingMode = null;
                if (dataCarrier.Identification != null && dataCarrier.Identification.IsRfidIdentification())
                {
                    ticketCodingMode = productionInput.TicketProduct.GetTicketCodingModeFromAttribute(productionInput.ConsumerCategory, productionInput.PriceCategory);
                    // Only RFID carriers are checked. When the product's coding mode for this
                    // consumer and price category is TicketNumberFromSspDatabase, the caller's
                    // algorithm is replaced by TicketCodingMode, even if the caller chose it
                    // explicitly. An emergency or offline permission cannot be used here, because
                    // the id is written only after the issue.
                    if (ticketCodingMode != null && ticketCodingMode.Value == TicketCodingMode.TicketNumberFromSspDatabase)
                    {
                        // if code is rfid and using TicketCodingMode 'AfterRapidTransfer' 
                        // -> If using the createPermission algorithm 'CreatePermissionAlgorithm.EmergencyReplication',
                        //    the offline handling will fail because the id must be written after the issue.
                        //    We need to use 'TicketCodingMode'.
                        algorithm = CreatePermissionAlgorithm.TicketCodingMode;
                        Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using 'TicketCodingMode.{ticketCodingMode.Value}' for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");
                        Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using 'CreatePermissionAlgorithm.{algorithm}' for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");
                    }
                }

                // have the possibility to issue a new ticket with a queue id
                // only reserved tickets have an already allocated queue id, don't generate a new one
                Guid? queueId = productionInput.TicketItem.Id;
                // Each retry moves the version up by two. For example, with TicketItem.Version 3
                // and retryCount 1 this is 5. The public overload that starts from an order always
                // passes 1, so even its first attempt asks for Version + 2.
                int version = productionInput.TicketItem.Version + (retryCount * 2);

                // Trace and then invoke the chosen algorithm
                TraceCreatePermissionInputValues("TicketHandler.CreatePermissionForReservedOrder() entered", productionInput, dataCarrier, version, algorithm);

                // fill input with values from productionInput
                CreatePermissionInput input = new CreatePermissionInput(
                    dataCarrier,
                    productionInput.ContractorId,
                    productionInput.TicketProduct.Id,
                    productionInput.PermissionStartDate,
                    productionInput.IsDepotTicket,
                    productionInput.OrderItem.ValueQuantity);

                // The category ids are set only when a category is present. Otherwise they stay at
                // the input's default.
                if (productionInput.ConsumerCategory != null)
                    input.ConsumerCategoryId = new Guid(productionInput.ConsumerCategory.Guid);

                if (productionInput.PriceCategory != null)
                    input.PriceCategoryId = new Guid(productionInput.PriceCategory.Guid);

                // The constructor's attributes are replaced only when the production input has
                // attributes. An empty or null list leaves them untouched.
                if (productionInput.Attributes != null && productionInput.Attributes.Count > 0)
                {
                    // fill input with the attributes
                    input.Attributes.Clear();
                    input.Attributes.AddRange(productionInput.Attributes);
                }

                // => synchronized: SyncContext
                lock (_salesServiceManager.Synchronizer)
                {
                    if (algorithm == CreatePermissionAlgorithm.EmergencyReplication)
                    {
                        try
                        {
                            result = CreateEmergencyPermissionOrOfflinePermission(input, productionInput, false, null);
                            Trace.Trace.Write("TicketHandler.CreateEmergencyPermissionOrOfflinePermission() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");

                            // Only the emergency path hands the caller a commit/rollback strategy.
                            // After every other path commitRollbackAction stays null.
                            commitRollbackAction = new ClientOnlyCommitRollbackStrategy(
                                _salesServiceManager, productionInput.ContractorType, productionInput.Order, productionInput.TicketItem, 
                                    result.DataCarrier, result.Permission);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (algorithm == CreatePermissionAlgorithm.ServerOnly)
                    {
                        try
                        {
                            // Reserved tickets use the queue id already allocated to the ticket
                            // item instead of a new one. The version keeps a retry from being
                            // taken for the same request.
                            result = HandleOnlinePermissionCreationForReservedTicket(dataCarrier, queueId.Value, version, _salesServiceManager.DefaultLanguage);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (algorithm == CreatePermissionAlgorithm.ServerWithOfflineCapability)
                    {
                        // For reserved tickets, both settings go to the server. Unlike classic
                        // orders, there is no offline fallback here.
                        if (_salesServiceManager.Config.SupportOfflineMode)
                        {
                            result = HandleOnlinePermissionCreationForReservedTicket(dataCarrier, queueId.Value, version, _salesServiceManager.DefaultLanguage);
                        }
                        else
                        {
                            try
                            {
                                result = HandleOnlinePermissionCreationForReservedTicket(dataCarrier, queueId.Value, version, _salesServiceManager.DefaultLanguage);
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                    else if (algorithm == CreatePermissionAlgorithm.TicketCodingMode)
                    {
                        if (ticketCodingMode is TicketCodingMode endvalue && endvalue == TicketCodingMode.TicketNumberFromSspDatabase)
                        {
                            int version2 = productionInput.TicketItem.Version + (retryCount * 2);
                            CreatePermissionResult serverResult = HandleOnlinePermissionCreationForReservedTicket(dataCarrier, productionInput.TicketItem.Id, version2, _salesServiceManager.DefaultLanguage);
                            // This marks the ticket item so its own id becomes the ticket number
                            // coded on the medium.
                            AddAccessAttributeTicketCodingType(_salesServiceManager, productionInput.TicketItem, "Id", true);
                            // The result pairs a clone of the carrier as it was passed in with the
                            // permission from the server. The "Id" access attribute is added to
                            // the ticket item, so the ticket number is coded onto the RFID medium
                            // afterwards instead of being taken from the server's carrier.
                            result = new CreatePermissionResult(dataCarrier.Clone(), serverResult.Permission);
                        }
                    }
                }
            }
            else
            {
                // When no coding is needed, the result holds an unchanged clone with a null
                // permission, and commitRollbackAction stays null. Callers must allow Permission
                // to be null.
                DataCarrier dataCarrierClone = dataCarrier.Clone();
                PermissionData permission = null;

                result = new CreatePermissionResult(dataCarrierClone, permission);
            }

            TraceCreatePermissionOutput("TicketHandler.PermissionWebServiceCreatePermissionForReservedTicket() finished", result);

            return result;

        }

        /// <summary>
        /// Create a permission for a ticket for a given data carrier (queue ticket, date ticket...)
        /// If the write transaction will be successful an <see cref="OrderCompletionResult"/> object will be contained by the order or ticket.
        /// </summary>
        /// <param name="dataCarrier">The data carrier without permission.</param>
        /// <param name="productionInput">The ticket production input.</param>
        /// <param name="commitRollbackAction">Instruction to the caller as to whether a commit or a rollback
        /// action is allowed or prohibited. The caller has to execute it.</param>
        /// <returns>The created permission</returns>
        private CreatePermissionResult CreatePermissionForPendingOrder(DataCarrier dataCarrier,
            TicketIssueOrder productionInput, out CommitRollbackStrategy commitRollbackAction)
        {
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            if (productionInput.TicketItem == null)
                throw new ArgumentNullException("productionInput.TicketItem");

            CreatePermissionResult result = null;
            commitRollbackAction = null;

            bool isCodingRequired = ExtractCodingRequiredForProduction(productionInput.OrderItem);

            // set true if identification is barcode
            if (isCodingRequired == false)
            {
                // A barcode ticket always needs a permission, so coding is switched on regardless
                // of the order item setting.
                if (dataCarrier.Identification is BarcodeTicketIdentification)
                {
                    // coding required -> do this in order to write permission
                    isCodingRequired = true;
                }
            }

            // set true if coding is enforced
            if (productionInput.EnforceCoding.HasValue == true)
            {
                // EnforceCoding can only turn coding on. A false or missing value leaves the
                // earlier decision as it is.
                if (productionInput.EnforceCoding.Value == true)
                {
                    isCodingRequired = true;
                }
            }

            // set false f.e. on info channel
            if (productionInput.SuppressCoding.HasValue == true)
            {
                // SuppressCoding is checked after the barcode and enforce rules, so it wins over
                // both.
                if (productionInput.SuppressCoding.Value == true)
                {
                    isCodingRequired = false;
                }
            }

            if (isCodingRequired == true)
            {
                // algorithm: 
                CreatePermissionAlgorithm algorithm = productionInput.CreatePermissionAlgorithm;
                Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using CreatePermissionAlgorithm.{algorithm} for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");

                TicketCodingMode? ticketCodingMode = null;
                if (dataCarrier.Identification != null && dataCarrier.Identification.IsRfidIdentification())
                {
                    ticketCodingMode = productionInput.TicketProduct.GetTicketCodingModeFromAttribute(productionInput.ConsumerCategory, productionInput.PriceCategory);
                    // Same override as for reserved tickets: an RFID carrier with
                    // TicketNumberFromSspDatabase always runs the TicketCodingMode branch,
                    // whatever algorithm the caller asked for.
                    if (ticketCodingMode != null && ticketCodingMode.Value == TicketCodingMode.TicketNumberFromSspDatabase)
                    {
                        // if code is rfid and using TicketCodingMode 'AfterRapidTransfer' 
                        // -> If using the createPermission algorithm 'CreatePermissionAlgorithm.EmergencyReplication',
                        //    the offline handling will fail because the id must be written after the issue.
                        //    We need to use 'TicketCodingMode'.
                        algorithm = CreatePermissionAlgorithm.TicketCodingMode;
                        Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using 'TicketCodingMode.{ticketCodingMode.Value}' for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");
                        Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using 'CreatePermissionAlgorithm.{algorithm}' for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");
                    }
                }

                // Trace and then invoke the chosen algorithm
                TraceCreatePermissionInputValues("TicketHandler.CreatePermissionForPendingOrder() entered", productionInput, dataCarrier, 0, algorithm);

                // fill input with values from productionInput
                CreatePermissionInput input = new CreatePermissionInput(
                    dataCarrier,
                    productionInput.ContractorId,
                    productionInput.TicketProduct.Id,
                    productionInput.PermissionStartDate,
                    productionInput.IsDepotTicket,
                    productionInput.OrderItem.ValueQuantity);

                if (productionInput.ConsumerCategory != null)
                    input.ConsumerCategoryId = new Guid(productionInput.ConsumerCategory.Guid);

                if (productionInput.PriceCategory != null)
                    input.PriceCategoryId = new Guid(productionInput.PriceCategory.Guid);

                // The constructor's attributes are replaced only when the production input has
                // attributes. An empty or null list leaves them untouched.
                if (productionInput.Attributes != null && productionInput.Attributes.Count > 0)
                {
                    // fill input with the attributes
                    input.Attributes.Clear();
                    input.Attributes.AddRange(productionInput.Attributes);
                }

                // => synchronized: SyncContext
                lock (_salesServiceManager.Synchronizer)
                {
                    if (algorithm == CreatePermissionAlgorithm.TicketCodingMode)
                    {
                        if (ticketCodingMode is TicketCodingMode endvalue && endvalue == TicketCodingMode.TicketNumberFromSspDatabase)
                        {
                            // Pending orders pass no version, unlike reserved tickets, so the
                            // retry count has no effect on this path.
                            CreatePermissionResult serverResult = HandleOnlinePermissionCreationForPendingOrder(dataCarrier, productionInput.TicketItem.Id, _salesServiceManager.DefaultLanguage);
                            // This marks the ticket item so its own id becomes the ticket number
                            // coded on the medium.
                            AddAccessAttributeTicketCodingType(_salesServiceManager, productionInput.TicketItem, "Id", true);
                            // The result pairs a clone of the incoming carrier with the server's
                            // permission. The ticket item gets the "Id" coding attribute for the
                            // later write.
                            result = new CreatePermissionResult(dataCarrier.Clone(), serverResult.Permission);
                        }
                        else
                        {
                            result = HandleOnlinePermissionCreationForPendingOrder(dataCarrier, productionInput.TicketItem.Id, _salesServiceManager.DefaultLanguage);
                        }
                    }
                    else
                    {
                        // Every algorithm other than TicketCodingMode goes to the server for
                        // pending orders. There is no emergency or offline path for them.
                        result = HandleOnlinePermissionCreationForPendingOrder(dataCarrier, productionInput.TicketItem.Id, _salesServiceManager.DefaultLanguage);
                    }
                }
            }
            else
            {
                // No coding needed: the result holds an unchanged clone with a null permission and
                // no commit/rollback strategy.
                DataCarrier dataCarrierClone = dataCarrier.Clone();
                PermissionData permission = null;
                result = new CreatePermissionResult(dataCarrierClone, permission);
            }

            TraceCreatePermissionOutput("TicketHandler.PermissionWebServiceCreatePermissionForPendingOrder() finished", result);

            return result;
        }

        /// <summary>
        /// Create a permission for a ticket for a given data carrier
        /// If the write transaction will be successful an <see cref="OrderCompletionResult"/> object will be contained by the order or ticket.
        /// </summary>
        /// <param name="dataCarrier">The data carrier without permission.</param>
        /// <param name="productionInput">The ticket production input.</param>
        /// <param name="commitRollbackAction">Instruction to the caller as to whether a commit or a rollback
        /// action is allowed or prohibited. The caller has to execute it.</param>
        /// <returns>The created permission</returns>
        private CreatePermissionResult CreatePermissionForClassicOrder(DataCarrier dataCarrier, TicketIssueOrder productionInput, out CommitRollbackStrategy commitRollbackAction)
        {
            // check parameter
            if (dataCarrier == null)
                throw new ArgumentNullException("dataCarrier");

            if (productionInput == null)
                throw new ArgumentNullException("productionInput");

            CreatePermissionResult result = null;
            commitRollbackAction = null;

            bool isCodingRequired = ExtractCodingRequiredForProduction(productionInput.OrderItem);

            // set true if identification is barcode
            if (isCodingRequired == false)
            {
                // A barcode ticket always needs a permission, so coding is switched on regardless
                // of the order item setting.
                if (dataCarrier.Identification is BarcodeTicketIdentification)
                {
                    // coding required -> do this in order to write permission
                    isCodingRequired = true;
                }
            }

            // set true if coding is enforced
            if (productionInput.EnforceCoding.HasValue == true)
            {
                // EnforceCoding can only turn coding on. A false or missing value leaves the
                // earlier decision as it is.
                if (productionInput.EnforceCoding.Value == true)
                {
                    isCodingRequired = true;
                }
            }

            // set false f.e. on info channel
            if (productionInput.SuppressCoding.HasValue == true)
            {
                // SuppressCoding is checked after the barcode and enforce rules, so it wins over
                // both.
                if (productionInput.SuppressCoding.Value == true)
                {
                    isCodingRequired = false;
                }
            }

            if (isCodingRequired == true)
            {
                // algorithm: 
                CreatePermissionAlgorithm algorithm = productionInput.CreatePermissionAlgorithm;
                Trace.Trace.Write($"TicketHandler.CreatePermissionForReservedTicket() - using CreatePermissionAlgorithm.{algorithm} for {dataCarrier.Identification}", TraceLevel.Verbose, "TH", "OSS");

                // Trace and then invoke the chosen algorithm
                TraceCreatePermissionInputValues("TicketHandler.CreatePermissionForClassicOrder() entered", productionInput, dataCarrier, 0, algorithm);

                // fill input with values from productionInput
                CreatePermissionInput input = new CreatePermissionInput(
                    dataCarrier,
                    productionInput.ContractorId,
                    productionInput.TicketProduct.Id,
                    productionInput.PermissionStartDate,
                    productionInput.IsDepotTicket,
                    productionInput.OrderItem.ValueQuantity);

                if (productionInput.ConsumerCategory != null)
                    input.ConsumerCategoryId = new Guid(productionInput.ConsumerCategory.Guid);

                if (productionInput.PriceCategory != null)
                    input.PriceCategoryId = new Guid(productionInput.PriceCategory.Guid);

                // The constructor's attributes are replaced only when the production input has
                // attributes. An empty or null list leaves them untouched.
                if (productionInput.Attributes != null && productionInput.Attributes.Count > 0)
                {
                    // fill input with the attributes
                    input.Attributes.Clear();
                    input.Attributes.AddRange(productionInput.Attributes);
                }

                // => synchronized: SyncContext
                lock (_salesServiceManager.Synchronizer)
                {
                    if (algorithm == CreatePermissionAlgorithm.EmergencyReplication)
                    {
                        try
                        {
                            result = CreateEmergencyPermissionOrOfflinePermission(input, productionInput, true, null);
                            Trace.Trace.Write("TicketHandler.CreateEmergencyPermissionOrOfflinePermission() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");
                            // Only the emergency path sets a commit/rollback strategy. The online
                            // and offline paths leave it null.
                            commitRollbackAction = new ClientOnlyCommitRollbackStrategy(
                                _salesServiceManager, productionInput.ContractorType, productionInput.Order, productionInput.TicketItem,
                                    result.DataCarrier, result.Permission);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (algorithm == CreatePermissionAlgorithm.ServerOnly || algorithm == CreatePermissionAlgorithm.TicketCodingMode)
                    {
                        try
                        {
                            result = HandleOnlinePermissionCreation(input, _salesServiceManager.DefaultLanguage);
                            Trace.Trace.Write("TicketHandler.HandleOnlinePermissionCreation() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (algorithm == CreatePermissionAlgorithm.ServerWithOfflineCapability)
                    {
                        if (_salesServiceManager.Config.SupportOfflineMode)
                        {
                            try
                            {
                                // When the manager is already known to be offline, the server is
                                // not contacted at all. This avoids waiting for a communication
                                // timeout on every ticket.
                                if (_salesServiceManager.InOfflineMode == true)
                                {
                                    #region force offline handling

                                    // Offline creation is reached either directly in offline mode
                                    // or through the communication-failure fallback below. Both
                                    // use the same arguments.
                                    result = HandleOfflinePermissionCreation(input, productionInput, true, null);
                                    Trace.Trace.Write("TicketHandler.HandleOfflinePermissionCreation() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");

                                    #endregion
                                }
                                else
                                {
                                    #region Online handling

                                    bool alwaysWriteEmergencyLayerData = false;

                                    if (alwaysWriteEmergencyLayerData == true)
                                    {

                                        // use offline creation and online creation for emergency layer
                                        result = HandleOnlinePermissionCreationAndWriteEmergencyLayer(input, productionInput, _salesServiceManager.DefaultLanguage);
                                    }
                                    else
                                    {
                                        // else use normal online creation
                                        result = HandleOnlinePermissionCreation(input, _salesServiceManager.DefaultLanguage);
                                    }
                                    Trace.Trace.Write($"TicketHandler.HandleOnlinePermissionCreation() finished - PermissionSerialNumber={result.Permission.SerialNumber} AlwaysWriteEmergencyLayerData={alwaysWriteEmergencyLayerData}", TraceLevel.Verbose, "SSM", "OSS");

                                    #endregion
                                }
                            }
                            catch (Exception exc)
                            {
                                // server not available => pass order manually to offline handling
                                if (SalesServiceManager.AnalyzeException(exc).Type == ExceptionSummaryType.OfflineException)
                                {
                                    result = HandleOfflinePermissionCreation(input, productionInput, true, null);
                                    Trace.Trace.Write("TicketHandler.HandleOfflinePermissionCreation() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                result = HandleOnlinePermissionCreation(input, _salesServiceManager.DefaultLanguage);
                                Trace.Trace.Write("TicketHandler.HandleOnlinePermissionCreation() finished - PermissionSerialNumber=" + result.Permission.SerialNumber, TraceLevel.Verbose, "SSM", "OSS");
                            }
                            catch (Exception)
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            else
            {
                // No coding needed: the result holds an unchanged clone with a null permission and
                // no commit/rollback strategy.
                DataCarrier dataCarrierClone = dataCarrier.Clone();
                PermissionData permission = null;
                result = new CreatePermissionResult(dataCarrierClone, permission);

            }

            TraceCreatePermissionOutput("TicketHandler.PermissionWebServiceCreatePermissionForClassicOrder() finished", result);

            return result;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the SalesServiceManager object
        /// </summary>
        /// <value>The SalesServiceManager object</value>
        public SalesServiceManager SalesServiceManager
        {
            get { return _salesServiceManager; }
        }

        /// <summary>
        /// Gets or sets the print mask data provider.
        /// </summary>
        /// <value>The PrintMaskDataProvider object</value>
        public PrintMaskDataProvider PrintMaskDataProvider
        {
            get { return _printMaskDataProvider; }
            set { _printMaskDataProvider = value; }
        }

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketHandler" /> class.
        /// </summary>
        /// <param name="ticketHandlerConfig">The ticket handler config.
        /// This object contains for example the SalesServiceManagerConfig (SSM) object, the TicketProducerConfig (TP) object
        /// and the PrintMaskDataProvider (PMP) object containing the methods how to generate the print job output.</param>
        public TicketHandler(TicketHandlerConfig ticketHandlerConfig)
        {
            // The null check sits outside the try block, so this ArgumentNullException is thrown
            // as it is, without being wrapped.
            if (ticketHandlerConfig == null)
            {
                throw new ArgumentNullException("ticketHandlerConfig");
            }

            try
            {
                // This constructor never sets the sales service manager, so the permission methods
                // that use it cannot be used on such an instance.
                _config = ticketHandlerConfig;
                InstantiateTicketProducer();
            }
            catch (Exception e)
            {
                // WrapAndTraceException may return null. In that case the original exception is
                // rethrown with its stack intact.
                Exception exc = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), "TicketHandler.Construction() failed", null);
                if (exc != null)
                {
                    throw exc;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketHandler" /> class.
        /// </summary>
        /// <param name="salesServiceManager">The sales service manager (mandatory).</param>
        /// <param name="ticketHandlerConfig">The ticket handler config.
        /// This object contains for example the SalesServiceManagerConfig (SSM) object, the TicketProducerConfig (TP) object
        /// and the PrintMaskDataProvider (PMP) object containing the methods how to generate the print job output.</param>
        public TicketHandler(SalesServiceManager salesServiceManager, TicketHandlerConfig ticketHandlerConfig)
        {
            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }

            if (ticketHandlerConfig == null)
            {
                throw new ArgumentNullException("ticketHandlerConfig");
            }

            try
            {
                _salesServiceManager = salesServiceManager;
                _config = ticketHandlerConfig;

                InstantiateTicketProducer();
            }
            catch (Exception e)
            {
                // WrapAndTraceException may return null. In that case the original exception is
                // rethrown unchanged.
                Exception exc = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), "TicketHandler.Construction() failed", null);
                if (exc != null)
                {
                    throw exc;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketHandler" /> class.
        /// </summary>
        /// <param name="salesServiceManager">The sales service manager (mandatory).</param>
        /// <param name="ticketHandlerConfig">The ticket handler config.
        /// This object contains for example the SalesServiceManagerConfig (SSM) object, the TicketProducerConfig (TP) object
        /// and the PrintMaskDataProvider (PMP) object containing the methods how to generate the print job output.</param>
        /// <param name="uiProvider">The ui provider.</param>
        public TicketHandler(SalesServiceManager salesServiceManager, TicketHandlerConfig ticketHandlerConfig, ITicketProcessingUIProvider uiProvider)
        {
            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }

            if (ticketHandlerConfig == null)
            {
                throw new ArgumentNullException("ticketHandlerConfig");
            }

            try
            {
                _salesServiceManager = salesServiceManager;
                _config = ticketHandlerConfig;

                InstantiateTicketProducer(uiProvider);
            }
            catch (Exception e)
            {
                // WrapAndTraceException may return null. In that case the original exception is
                // rethrown unchanged.
                Exception exc = SalesServiceManager.WrapAndTraceException(e, SalesServiceManager.AnalyzeException(e), "TicketHandler.Construction() failed", null);
                if (exc != null)
                {
                    throw exc;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="TicketHandler" /> class from being created.
        /// </summary>
        private TicketHandler()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ticket handler config.
        /// This object contains for example the SalesServiceManagerConfig (SSM) object, the TicketProducerConfig (TP) object
        /// and the PrintMaskDataProvider (PMP) object containing the methods how to generate the print job output.
        /// </summary>
        /// <value>The ticket handler config object.</value>
        public TicketHandlerConfig TicketHandlerConfig
        {
            get { return _config; }
        }

        /// <summary>
        /// Alias method for the old <see cref="TicketHandlerConfig"/> property, because they have to much characters.
        /// </summary>
        public TicketHandlerConfig Config
        {
            // Returns the same object as TicketHandlerConfig.
            get { return TicketHandlerConfig; }
        }

        /// <summary>
        /// Gets the device control.
        /// This object contains for example the device instance to use for printing or
        /// for data carrier creation and coding.
        /// </summary>
        /// <value>The ticket producer.</value>
        public TicketProducer TicketProducer
        {
            get { return _ticketProducer; }
        }

        #endregion

        #region Privates - Create an instances

        /// <summary>
        /// Instantiate a ticket producer
        /// </summary>
        /// <param name="uiProvider">The ui provider.</param>
        /// <exception cref="System.InvalidOperationException">No TicketProducer created!</exception>
        /// <exception cref="System.ArgumentNullException">uiProvider</exception>
        private void InstantiateTicketProducer(ITicketProcessingUIProvider uiProvider)
        {
            // check args
            if (uiProvider == null)
            {
                // The UI provider is checked before any producer is built, so a null argument
                // leaves no device allocated.
                throw new ArgumentNullException("uiProvider");
            }

            InstantiateTicketProducer();

            // The provider is stored only after the producer was created successfully.
            _ticketProcessingUIProvider = uiProvider;
        }

        /// <summary>
        /// Instantiate a ticket producer
        /// </summary>
        /// <exception cref="System.InvalidOperationException">No TicketProducer created!</exception>
        private void InstantiateTicketProducer()
        {
            // release and dispose old object if existing
            if (_ticketProducer != null)
            {
                // Calling this again replaces the producer. The old one is unhooked, released and
                // disposed first, so its events no longer reach this handler.
                Trace.Trace.Write("TicketHandler.InstantiateTicketProducer(): ticket producer already existing, release and dispose", TraceLevel.Info, "TH", "OSS");

                if (_ticketProducer.Device != null)
                {
                    _ticketProducer.DeviceStateChangedEvent -= TicketProducer_DeviceStateChangedEvent;
                    _ticketProducer.DeviceNotificationEvent -= TicketProducer_DeviceNotificationEvent;
                    _ticketProducer.TicketProcessing -= TicketProducer_TicketProcessing;
                }
                // Release runs before Dispose. The field is cleared so a failure while creating
                // the new producer leaves no disposed instance behind.
                _ticketProducer.Release();
                _ticketProducer.Dispose();

                _ticketProducer = null;
            }

            Trace.Trace.Write("TicketHandler.InstantiateTicketProducer(): create ticket producer", TraceLevel.Info, "TH", "OSS");

            // create new object
            if (_config.Device != null)
            {
                // A device supplied in the config is passed on together with its ownership
                // setting. Otherwise the factory builds the device from the config alone.
                _ticketProducer = TicketProducerFactory.CreateTicketProducer(_config, _config.Device, _config.DeviceOwnership);
            }
            else
            {
                _ticketProducer = TicketProducerFactory.CreateTicketProducer(_config);
            }

            // The factory may return null. Failing here keeps the handler from existing without a
            // producer.
            if (_ticketProducer == null)
            {
                throw new InvalidOperationException("No TicketProducer created!");
            }

            // Handlers are attached only after a producer exists, one of each per instance.
            _ticketProducer.DeviceStateChangedEvent += TicketProducer_DeviceStateChangedEvent;
            _ticketProducer.DeviceNotificationEvent += TicketProducer_DeviceNotificationEvent;
            _ticketProducer.TicketProcessing += TicketProducer_TicketProcessing;
        }

        /// <summary>
        /// Gets the ticket producer UI provider.
        /// </summary>
        /// <value>
        /// The ticket producer UI provider.
        /// </value>
        public ITicketProcessingUIProvider TicketProcessingUIProvider
        {
            get { return _ticketProcessingUIProvider; }
        }

        #endregion
    }
}
