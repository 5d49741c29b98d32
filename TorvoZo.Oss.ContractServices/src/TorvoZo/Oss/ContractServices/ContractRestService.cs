/*
 * Wraps a generated proxy client for a contract REST service so that callers work only with the
 * domain types from TorvoZo.Oss.Contracts. An instance gets an address, authentication data and an
 * optional timeout, either directly or from a descriptor, and Initialize must then be called to
 * build the HTTP client with a Basic authorization header and the proxy bound to the address. Each
 * operation checks its arguments, then checks that Initialize has run, wraps domain inputs in the
 * matching Proxy types, calls the proxy, and turns proxy results back into domain objects through
 * their Convert methods. Most list-returning operations give null, not an empty list, when the
 * service returns nothing.
 */
namespace TorvoZo.Oss.ContractServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;

    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Contracts;
    using TorvoZo.Oss.ServiceCommon;

    /// <summary>
    /// Provides REST ContractService services.
    /// </summary>
    public sealed class ContractRestService
    {
        /// <summary>
        /// Stays null until Initialize runs, and every operation throws InvalidOperationException
        /// while it is null.
        /// </summary>
        private Proxy.ContractServiceClient _serviceClient;

        /// <summary>
        /// Set only by the constructors; Initialize reads its AbsoluteUri as the proxy's base URL.
        /// </summary>
        public Uri ServiceAddress { get; private set; }

        /// <summary>
        /// Initialize reads this once to build the authorization header, so a change made after
        /// Initialize only takes effect if Initialize is called again.
        /// </summary>
        public ContractServiceAuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Milliseconds; null leaves the HttpClient's own default timeout in place.
        /// </summary>
        public int? Timeout { get; set; }

        /// <summary>
        /// Address and authentication data are required and a null for either throws
        /// ArgumentException carrying the parameter name; the timeout may be null.
        /// </summary>
        public ContractRestService(Uri serviceAddress, ContractServiceAuthenticationData authenticationData, int? timeout)
        {
            if (serviceAddress == null)
            {
                throw new ArgumentException(nameof(serviceAddress));
            }

            if (authenticationData == null)
            {
                throw new ArgumentException(nameof(authenticationData));
            }

            this.ServiceAddress = serviceAddress;
            this.AuthenticationData = authenticationData;
            this.Timeout = timeout;
        }

        /// <summary>
        /// Copies the three values from the descriptor without checking them, so a null address or
        /// authentication data only fails later, when Initialize dereferences it.
        /// </summary>
        public ContractRestService(ContractServiceDescriptor serviceDescriptor)
        {
            if (serviceDescriptor == null)
            {
                throw new ArgumentNullException(nameof(serviceDescriptor));
            }

            this.ServiceAddress = serviceDescriptor.ServiceAddress;
            this.AuthenticationData = serviceDescriptor.AuthenticationData;
            this.Timeout = serviceDescriptor.Timeout;
        }

        /// <summary>
        /// Keeps outside code from creating an instance without an address and authentication data.
        /// </summary>
        private ContractRestService()
        {
        }

        /// <summary>
        /// Creates a new HttpClient and proxy on every call, replacing any client built by an
        /// earlier call.
        /// </summary>
        public void Initialize()
        {
            var httpClient = new HttpClient();

            if (this.Timeout != null)
            {
                httpClient.Timeout = TimeSpan.FromMilliseconds(this.Timeout.Value);
            }

            // Builds the user part of the Basic credentials as comma-separated key=value pairs;
            // for example ClientName "C1", UserName "U1", SalesChannelName "S1", password "pw" and
            // no other values give "client=C1,user=U1,sc=S1:pw".
            var headerSb = new StringBuilder();
            headerSb.Append($"client={this.AuthenticationData.ClientName},");
            headerSb.Append($"user={this.AuthenticationData.UserName}");

            // Client and user are always written, even when empty, while working client, sales
            // channel and point of sale are appended only when they are non-empty, each prefixed
            // by a comma.
            if (!string.IsNullOrEmpty(this.AuthenticationData.WorkingClientName))
            {
                headerSb.Append($",workingClient={this.AuthenticationData.WorkingClientName}");
            }

            if (!string.IsNullOrEmpty(this.AuthenticationData.SalesChannelName))
            {
                headerSb.Append($",sc={this.AuthenticationData.SalesChannelName}");
            }

            if (!string.IsNullOrEmpty(this.AuthenticationData.PointOfSaleName))
            {
                headerSb.Append($",pos={this.AuthenticationData.PointOfSaleName}");
            }

            // The password follows a single colon, so everything before it forms the user part of
            // the Basic scheme's user:password pair.
            headerSb.Append($":{this.AuthenticationData.Password}");

            // The combined text is UTF-8 encoded and then Base64 encoded, as the Basic scheme
            // expects.
            var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(headerSb.ToString()));
            // Set on the default headers so that every request sent by the proxy through this
            // HttpClient carries the credentials.
            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credentials);
            this._serviceClient = new Proxy.ContractServiceClient(httpClient);
            this._serviceClient.BaseUrl = this.ServiceAddress.AbsoluteUri;
        }
        
        /// <summary>
        /// Sends the data wrapped in Proxy.CreateContract and returns the converted result, or null
        /// when the service returns null.
        /// </summary>
        public Contract CreateContract(CreateContractData createContractData)
        {
            if (createContractData == null)
            {
                throw new ArgumentNullException(nameof(createContractData));
            }

            // Argument checks run before this one, so a null argument reports
            // ArgumentNullException even on an instance that has not been initialized.
            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            Contract contractsConsumedByContractorForContractDefinition = null;
            var createContract = new Proxy.CreateContract(createContractData);
            var result = this._serviceClient.CreateContract(createContract);

            if (result != null)
            {
                contractsConsumedByContractorForContractDefinition = result.Convert();
            }

            return contractsConsumedByContractorForContractDefinition;
        }

        /// <summary>
        /// The identifier is passed separately from the update data; an empty string is rejected
        /// with ArgumentNullException just like null.
        /// </summary>
        public Contract UpdateContract(string contractId, UpdateContractData updateContractData)
        {
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (updateContractData == null)
            {
                throw new ArgumentNullException(nameof(updateContractData));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            Contract contractsConsumedByContractorForContractDefinition = null;
            var updateContract = new Proxy.UpdateContract(updateContractData);
            var result = this._serviceClient.UpdateContract(contractId, updateContract);

            if (result != null)
            {
                contractsConsumedByContractorForContractDefinition = result.Convert();
            }

            return contractsConsumedByContractorForContractDefinition;
        }

        /// <summary>
        /// Returns null when the proxy returns null for the identifier, otherwise the converted
        /// contract.
        /// </summary>
        public Contract GetContract(string contractId)
        {
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            Contract contractsConsumedByContractorForContractDefinition = null;
            var result = this._serviceClient.GetContract(contractId);

            if (result != null)
            {
                contractsConsumedByContractorForContractDefinition = result.Convert();
            }

            return contractsConsumedByContractorForContractDefinition;
        }

        /// <summary>
        /// Returns the proxy's boolean result unchanged; no conversion happens on the way back.
        /// </summary>
        public bool DeleteContract(DeleteContractData deleteContractData)
        {
            if (deleteContractData == null)
            {
                throw new ArgumentNullException(nameof(deleteContractData));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var deleteContract = new Proxy.DeleteContract(deleteContractData);
            return this._serviceClient.DeleteContract(deleteContract);
        }

        /// <summary>
        /// Converts the criteria into the Proxy type and returns null when the service result is
        /// null or empty, so callers must test for null instead of counting items.
        /// </summary>
        public List<Contract> FindContracts(ContractSearchCriteria searchCriteria)
        {
            if (searchCriteria == null)
            {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var result = this._serviceClient.FindContracts(new Proxy.ContractSearchCriteria(searchCriteria));
            List<Contract> contracts = null;

            if ((result != null) &&
                (result.Count > 0))
            {
                contracts = new List<Contract>();

                // Each proxy item is converted in the order the service returned it.
                foreach (var bill in result)
                {
                    contracts.Add(bill.Convert());
                }
            }

            return contracts;
        }

        ///<summary>
        /// Gets the sellable products of the given contract.
        ///</summary>
        ///<param name="contractId">Contract identifier of <see cref="Contract"/> entity.</param>
        public List<ContractSellableProduct> GetSellableProductsOfContract(string contractId)
        {
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            // Same pattern as FindContracts: a null or empty service result gives null, otherwise
            // each item is converted in order.
            var result = this._serviceClient.GetSellableProductsOfContract(contractId);

            List<ContractSellableProduct> sellableProductOfContract = null;

            if ((result != null) &&
                (result.Count > 0))
            {
                sellableProductOfContract = new List<ContractSellableProduct>();

                foreach (var entity in result)
                {
                    sellableProductOfContract.Add(entity.Convert());
                }
            }

            return sellableProductOfContract;
        }

        /// <summary>
        /// Returns contractor-contract relations for a given contract and contact.
        /// </summary>
        /// <param name="contractId">Specifies the contract for which to return contractor-contract relations.</param>
        /// <param name="contactId">Specifies the contact for which to return contractor-contract relations.</param>
        public List<ContractorContract> GetContractorContracts(string contractId, string contactId)
        {
            // Both identifiers are required, and an empty string counts as missing.
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (string.IsNullOrEmpty(contactId))
            {
                throw new ArgumentNullException(nameof(contactId));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            // Stays null unless the service returns at least one relation.
            List<ContractorContract> contractorContracts = null;
            var result = this._serviceClient.GetContractorContracts(contractId, contactId);

            if ((result != null) &&
                (result.Count > 0))
            {
                contractorContracts = new List<ContractorContract>();

                foreach (var resultItem in result)
                {
                    contractorContracts.Add(resultItem.Convert());
                }
            }

            return contractorContracts;
        }

        /// <summary>
        /// Wraps the criteria in the Proxy type and passes the proxy's integer result straight
        /// through.
        /// </summary>
        public int GetProductCondition(string contractId, ProductConditionSearchCriteria searchCriteria)
        {
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (searchCriteria == null)
            {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var productConditionSearchCriteria = new Proxy.ProductConditionSearchCriteria(searchCriteria);
            return this._serviceClient.GetProductCondition(contractId, productConditionSearchCriteria);
        }

        /// <summary>
        /// The order item list itself must not be null, but an empty list passes the checks and is
        /// sent as an empty list.
        /// </summary>
        public TotalToInvoiceData GetTotalToInvoice(string contractId, List<OrderItemCompressed> orderItems)
        {
            if (string.IsNullOrEmpty(contractId))
            {
                throw new ArgumentNullException(nameof(contractId));
            }

            if (orderItems == null)
            {
                throw new ArgumentNullException(nameof(orderItems));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var orderItemCompresseds = new List<Proxy.OrderItemCompressed>();

            // Each order item is wrapped in its Proxy type, keeping the caller's order.
            foreach (var orderItem in orderItems)
            {
                orderItemCompresseds.Add(new Proxy.OrderItemCompressed(orderItem));
            }

            var result = this._serviceClient.GetTotalToInvoice(contractId, orderItemCompresseds);

            TotalToInvoiceData totalToInvoice = null;

            // Both money values go through Proxy.MoneyConverter and are passed to
            // TotalToInvoiceData as total to invoice first, remaining total second; a null service
            // result gives null.
            if (result != null)
            {
                totalToInvoice = new TotalToInvoiceData(
                    Proxy.MoneyConverter.Convert(result.TotalToInvoice),
                    Proxy.MoneyConverter.Convert(result.TotalRemaining));
            }

            return totalToInvoice;
        }

        /// <summary>
        /// Wraps the reservation in its Proxy type and returns the proxy's string result unchanged.
        /// </summary>
        public string CreateContractProductReservation(ContractProductReservation contractProductReservation)
        {
            if (contractProductReservation == null)
            {
                throw new ArgumentNullException(nameof(contractProductReservation));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            return this._serviceClient.CreateContractProductReservation(new Proxy.ContractProductReservation(contractProductReservation));
        }

        /// <summary>
        /// Returns nothing, so any failure shows up only as an exception from the proxy call.
        /// </summary>
        public void CancelContractProductReservation(string contractProductReservationId)
        {
            if (string.IsNullOrEmpty(contractProductReservationId))
            {
                throw new ArgumentNullException(nameof(contractProductReservationId));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            this._serviceClient.CancelContractProductReservation(contractProductReservationId);
        }

        /// <summary>
        /// Unlike the other list operations, an empty service result is returned as an empty list;
        /// only a null result becomes null.
        /// </summary>
        public List<string> GetContactIdsForContractDefinitionId(string contractDefinitionId)
        {
            if (string.IsNullOrEmpty(contractDefinitionId))
            {
                throw new ArgumentNullException(nameof(contractDefinitionId));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }
            
            var result = this._serviceClient.GetContactIdsForContractDefinitionId(contractDefinitionId);

            if (result == null)
            {
                return null;
            }

            // ToList builds a new List from whatever sequence the proxy returned.
            return result.ToList();
        }
        
        /// <summary>
        /// Same null-for-empty rule as the other search operations: no headers found gives null.
        /// </summary>
        public List<ContractDefinitionHeader> FindContractDefinitionHeaders(ContractDefinitionHeaderSearchCriteria searchCriteria)
        {
            if (searchCriteria == null)
            {
                throw new ArgumentNullException(nameof(searchCriteria));
            }

            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var result = this._serviceClient.FindContractDefinitionHeaders(new Proxy.ContractDefinitionHeaderSearchCriteria(searchCriteria));
            List<ContractDefinitionHeader> contractDefinitionHeaders = null;

            if ((result != null) &&
                (result.Count > 0))
            {
                contractDefinitionHeaders = new List<ContractDefinitionHeader>();

                foreach (var resultItem in result)
                {
                    contractDefinitionHeaders.Add(resultItem.Convert());
                }
            }

            return contractDefinitionHeaders;
        }

        /// <summary>
        /// Needs only an initialized client and takes no arguments; a null service result gives
        /// null.
        /// </summary>
        public ServiceVersion GetVersion()
        {
            if (this._serviceClient == null)
            {
                throw new InvalidOperationException("No service client existing - call Initialize() first!");
            }

            var result = this._serviceClient.GetVersion();
            ServiceVersion serviceVersion = null;

            if (result != null)
            {
                // System date goes through ServiceTimeConverter.ConvertTimeFromService before it
                // is stored.
                serviceVersion = new ServiceVersion(
                        result.SystemName,
                        result.ServiceName,
                        result.MajorVersion,
                        result.MinorVersion,
                        ServiceTimeConverter.ConvertTimeFromService(result.SystemDate));

                // The optional version strings are copied only when non-empty, so otherwise those
                // properties keep whatever the ServiceVersion constructor left in them.
                if (string.IsNullOrEmpty(result.SystemVersion) == false)
                {
                    serviceVersion.SystemVersionNumber = result.SystemVersion;
                }

                if (string.IsNullOrEmpty(result.MicroVersion) == false)
                {
                    serviceVersion.MicroVersion = result.MicroVersion;
                }

                // DatabaseVersion from the service is stored as SystemBuildNumber, and
                // SystemVersion above as SystemVersionNumber.
                if (string.IsNullOrEmpty(result.DatabaseVersion) == false)
                {
                    serviceVersion.SystemBuildNumber = result.DatabaseVersion;
                }
            }

            return serviceVersion;
        }
    }
}
