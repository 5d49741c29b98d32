using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TorvoZo.Oss.ContractServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ContractServiceClient
    {
        private string _baseUrl = "";
        private HttpClient _httpClient;
        private Lazy<Newtonsoft.Json.JsonSerializerSettings> _settings;

        public ContractServiceClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
            _settings = new Lazy<Newtonsoft.Json.JsonSerializerSettings>(CreateSerializerSettings);
        }

        private Newtonsoft.Json.JsonSerializerSettings CreateSerializerSettings()
        {
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            UpdateJsonSerializerSettings(settings);
            return settings;
        }

        public string BaseUrl
        {
            get { return _baseUrl; }
            set { _baseUrl = value; }
        }

        protected Newtonsoft.Json.JsonSerializerSettings JsonSerializerSettings { get { return _settings.Value; } }

        partial void UpdateJsonSerializerSettings(Newtonsoft.Json.JsonSerializerSettings settings);

        /// <summary>Creates a contract.</summary>
        public virtual Contract CreateContract(CreateContract body)
        {
            return Send<Contract>(HttpMethod.Post, "api/contracts", body);
        }

        /// <summary>Updates a contract.</summary>
        public virtual Contract UpdateContract(string contractId, UpdateContract body)
        {
            return Send<Contract>(HttpMethod.Put, "api/contracts/" + Uri.EscapeDataString(contractId), body);
        }

        /// <summary>Gets a contract.</summary>
        public virtual Contract GetContract(string contractId)
        {
            return Send<Contract>(HttpMethod.Get, "api/contracts/" + Uri.EscapeDataString(contractId), null);
        }

        /// <summary>Deletes a contract.</summary>
        public virtual bool DeleteContract(DeleteContract body)
        {
            return Send<bool>(HttpMethod.Post, "api/contracts/delete", body);
        }

        /// <summary>Finds contracts.</summary>
        public virtual ICollection<Contract> FindContracts(ContractSearchCriteria body)
        {
            return Send<ICollection<Contract>>(HttpMethod.Post, "api/contracts/search", body);
        }

        /// <summary>Gets the sellable products of a contract.</summary>
        public virtual ICollection<SellableProduct> GetSellableProductsOfContract(string contractId)
        {
            return Send<ICollection<SellableProduct>>(HttpMethod.Get, "api/contracts/" + Uri.EscapeDataString(contractId) + "/sellableproducts", null);
        }

        /// <summary>Gets the contractor-contract relations of a contract and a contact.</summary>
        public virtual ICollection<ContractorContract> GetContractorContracts(string contractId, string contactId)
        {
            return Send<ICollection<ContractorContract>>(HttpMethod.Get, "api/contracts/" + Uri.EscapeDataString(contractId) + "/contractorcontracts?contactId=" + Uri.EscapeDataString(contactId), null);
        }

        /// <summary>Gets the condition of a product of a contract.</summary>
        public virtual int GetProductCondition(string contractId, ProductConditionSearchCriteria body)
        {
            return Send<int>(HttpMethod.Post, "api/contracts/" + Uri.EscapeDataString(contractId) + "/productcondition", body);
        }

        /// <summary>Gets the total to invoice for order items of a contract.</summary>
        public virtual TotalToInvoiceResult GetTotalToInvoice(string contractId, IEnumerable<OrderItemCompressed> body)
        {
            return Send<TotalToInvoiceResult>(HttpMethod.Post, "api/contracts/" + Uri.EscapeDataString(contractId) + "/totaltoinvoice", body);
        }

        /// <summary>Reserves a product of a contract; returns the reservation id.</summary>
        public virtual string CreateContractProductReservation(ContractProductReservation body)
        {
            return Send<string>(HttpMethod.Post, "api/contractproductreservations", body);
        }

        /// <summary>Cancels a product reservation.</summary>
        public virtual void CancelContractProductReservation(string contractProductReservationId)
        {
            Send<object>(HttpMethod.Delete, "api/contractproductreservations/" + Uri.EscapeDataString(contractProductReservationId), null);
        }

        /// <summary>Gets the ids of the contacts that have a contract of a contract definition.</summary>
        public virtual ICollection<string> GetContactIdsForContractDefinitionId(string contractDefinitionId)
        {
            return Send<ICollection<string>>(HttpMethod.Get, "api/contractdefinitions/" + Uri.EscapeDataString(contractDefinitionId) + "/contactids", null);
        }

        /// <summary>Finds contract definition headers.</summary>
        public virtual ICollection<ContractDefinitionHeader> FindContractDefinitionHeaders(ContractDefinitionHeaderSearchCriteria body)
        {
            return Send<ICollection<ContractDefinitionHeader>>(HttpMethod.Post, "api/contractdefinitionheaders/search", body);
        }

        /// <summary>Gets the version of the service.</summary>
        public virtual Version GetVersion()
        {
            return Send<Version>(HttpMethod.Get, "api/version", null);
        }

        private T Send<T>(HttpMethod method, string path, object body)
        {
            return Task.Run(async () => await SendAsync<T>(method, path, body, CancellationToken.None).ConfigureAwait(false)).GetAwaiter().GetResult();
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string path, object body, CancellationToken cancellationToken)
        {
            var urlBuilder = new StringBuilder();
            urlBuilder.Append(BaseUrl != null ? BaseUrl.TrimEnd('/') : "").Append('/').Append(path);

            using (var request = new HttpRequestMessage(method, urlBuilder.ToString()))
            {
                if (body != null)
                {
                    var json = Newtonsoft.Json.JsonConvert.SerializeObject(body, JsonSerializerSettings);
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }
                request.Headers.Accept.Add(System.Net.Http.Headers.MediaTypeWithQualityHeaderValue.Parse("application/json"));

                using (var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    var status = (int)response.StatusCode;
                    var responseText = response.Content == null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (status == 200 || status == 201)
                    {
                        try
                        {
                            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(responseText, JsonSerializerSettings);
                        }
                        catch (Newtonsoft.Json.JsonException exception)
                        {
                            throw new ApiException("Could not deserialize the response body string as " + typeof(T).FullName + ".", status, responseText, exception);
                        }
                    }
                    if (status == 204)
                    {
                        return default(T);
                    }
                    throw new ApiException("The HTTP status code of the response was not expected (" + status + ").", status, responseText, null);
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ApiException : Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public ApiException(string message, int statusCode, string response, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }
}
