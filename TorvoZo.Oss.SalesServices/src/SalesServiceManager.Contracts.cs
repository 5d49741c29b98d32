/*
 * Wraps a lazily built ContractRestService for contract, definition, reservation, condition and
 * invoice calls. Each call runs inside PerformServiceCallWithOnlineHandlingOnly with no offline
 * fallback. The REST client is built from _config.ContractServiceDescriptor on the first call that
 * needs it and is reused afterwards; without a descriptor, every contract call throws
 * SalesServiceManagerException. Several list methods turn a null service result into an empty list
 * so callers can iterate without checks. The contractor methods instead use the inventory client,
 * the stored point of sale configuration and the contractor lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.ContractServices;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using InventoryFacade = TorvoZo.Oss.InventoryServices.Inventory;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Contracts, contract definitions and contract product reservations through the REST contract service
    /// of the configuration's <see cref="SalesServiceManagerConfig.ContractServiceDescriptor"/>; the current
    /// contractor's system status and a contractor's attribute notifications.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Null until the first read of ContractRestService. It stays null while no descriptor is
        /// configured, so every later use throws again.
        /// </summary>
        private ContractRestService _contractRestService;

        /// <summary>
        /// The contract service client, made and initialized at its first use.
        /// </summary>
        private ContractRestService ContractRestService
        {
            get
            {
                if (_contractRestService == null)
                {
                    if (_config.ContractServiceDescriptor == null)
                    {
                        throw new SalesServiceManagerException("SalesServiceManager - no contract service configured", SalesServiceErrorCode.OSS_GeneralError);
                    }
                    // The client is kept in a local and stored only after Initialize returns. If
                    // Initialize throws, the field stays null and the next use tries again.
                    var contractRestService = new ContractRestService(_config.ContractServiceDescriptor);
                    contractRestService.Initialize();
                    _contractRestService = contractRestService;
                }
                return _contractRestService;
            }
        }

        #region Contracts

        public Contract CreateContract(CreateContractData createContractData)
        {
            if (createContractData == null) { throw new ArgumentNullException("createContractData"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreateContract() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.CreateContract(createContractData));
        }

        /// <summary>
        /// Only the update data is checked for null. contractId goes to the service unchecked.
        /// </summary>
        public Contract UpdateContract(string contractId, UpdateContractData updateContractData)
        {
            if (updateContractData == null) { throw new ArgumentNullException("updateContractData"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.UpdateContract() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.UpdateContract(contractId, updateContractData));
        }

        public bool DeleteContract(DeleteContractData deleteContractData)
        {
            if (deleteContractData == null) { throw new ArgumentNullException("deleteContractData"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.DeleteContract() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.DeleteContract(deleteContractData));
        }

        /// <summary>
        /// Contract ids in these methods are strings, unlike the Guid contact ids used for
        /// contacts.
        /// </summary>
        public Contract GetContract(string contractId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContract() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetContract(contractId));
        }

        /// <summary>
        /// The contractor-contract relations of a contact (null when there are none).
        /// </summary>
        public List<ContractorContract> GetContractorContracts(string contractId, string contactId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractorContracts() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetContractorContracts(contractId, contactId));
        }

        /// <summary>
        /// The contracts found; an empty list when there are none.
        /// </summary>
        public List<Contract> FindContracts(ContractSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // The null-to-empty conversion happens inside the delegate, right after the REST call
            // returns.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.FindContracts() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.FindContracts(searchCriteria) ?? new List<Contract>());
        }

        /// <summary>
        /// The contract definition headers found; an empty list when there are none.
        /// </summary>
        public List<ContractDefinitionHeader> FindContractDefinitionHeaders(ContractDefinitionHeaderSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.FindContractDefinitionHeaders() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.FindContractDefinitionHeaders(searchCriteria) ?? new List<ContractDefinitionHeader>());
        }

        public string CreateContractProductReservation(ContractProductReservation contractProductReservation)
        {
            if (contractProductReservation == null) { throw new ArgumentNullException("contractProductReservation"); }
            // Returns the reservation id string the service assigns. That id is what
            // CancelContractProductReservation takes to release the reservation.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CreateContractProductReservation() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.CreateContractProductReservation(contractProductReservation));
        }

        public void CancelContractProductReservation(string contractProductReservationId)
        {
            // The delegate returns true only to satisfy its return type, and the method itself
            // returns nothing.
            PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.CancelContractProductReservation() failed", UpdateCorrelationIdForServiceAuthentication,
                () =>
                {
                    ContractRestService.CancelContractProductReservation(contractProductReservationId);
                    return true;
                });
        }

        /// <summary>
        /// The products sold under the contract; an empty list when there are none.
        /// </summary>
        public List<ContractSellableProduct> GetSellableProductsOfContract(string contractId)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetSellableProductsOfContract() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetSellableProductsOfContract(contractId) ?? new List<ContractSellableProduct>());
        }

        public int GetProductCondition(string contractId, ProductConditionSearchCriteria searchCriteria)
        {
            if (searchCriteria == null) { throw new ArgumentNullException("searchCriteria"); }
            // Only the criteria are checked. contractId and the int result pass through unchanged.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetProductCondition() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetProductCondition(contractId, searchCriteria));
        }

        public TotalToInvoiceData GetTotalToInvoice(string contractId, List<OrderItemCompressed> compressedOrderItems)
        {
            if (compressedOrderItems == null) { throw new ArgumentNullException("compressedOrderItems"); }
            // Only the item list is checked for null, and contractId is passed on as given.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTotalToInvoice() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetTotalToInvoice(contractId, compressedOrderItems));
        }

        public List<string> GetContactIdsForContractDefinitionId(string contractDefinitionId)
        {
            // Contact ids come back as strings, and a null result becomes an empty list.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContactIdsForContractDefinitionId() failed", UpdateCorrelationIdForServiceAuthentication,
                () => ContractRestService.GetContactIdsForContractDefinitionId(contractDefinitionId) ?? new List<string>());
        }

        #endregion

        #region Contractors

        /// <summary>
        /// The system status of the current contractor: the default contractor of the point of sale's
        /// configuration (<see cref="GetPointOfSaleConfiguration"/> read before).
        /// </summary>
        public ContractorSystemOnlineStatus GetContractorSystemOnlineStatus()
        {
            // The configuration field is read once into a local, so the null check and the lookup
            // use the same object. That configuration must have been read before this method runs.
            var configuration = _currentPointOfSaleSalesConfig;
            // The first map entry flagged IsDefaultContractor wins. A null configuration and a map
            // without such an entry both lead to the exception below.
            var current = configuration == null ? null : configuration.ContractorPosMap.FirstOrDefault(item => item.IsDefaultContractor);
            if (current == null)
            {
                throw new SalesServiceManagerException("SalesServiceManager.GetContractorSystemOnlineStatus() - no current contractor: the point of sale configuration names no default contractor", SalesServiceErrorCode.OSS_GeneralError);
            }
            // The status comes from InventoryFacade with _inventoryWebService, not from the
            // contract REST client.
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetContractorSystemOnlineStatus() failed", UpdateCorrelationIdForServiceAuthentication,
                () => InventoryFacade.GetContractorSystemOnlineStatus(current.ContractorId, _inventoryWebService));
        }

        /// <summary>
        /// Whether the contractor takes attribute notifications: its feature property, read from the sales configuration.
        /// </summary>
        public bool ContractorSupportsAttributesNotification(Guid contractorId)
        {
            // Two separate reads: the contractor, then its properties. The properties are assigned
            // onto the object GetContractor returned, and a null set becomes an empty dictionary,
            // so SupportsAttributesNotification sees no properties rather than null.
            var contractor = GetContractor(contractorId);
            contractor.ContractorProperties = GetContractorProperties(contractorId) ?? new Dictionary<string, string>();
            return contractor.SupportsAttributesNotification();
        }

        #endregion
    }
}
