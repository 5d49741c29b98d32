// Stand-in for the back office's REST contract service (part 035's client): answers the JSON requests of
// ContractServiceClient under <base>/webservice/contract/v1/, on the contracts, contract definitions and users
// of Data/Contracts.xml and those the clients create while it runs. It checks the Basic authentication the
// client sends (client=...,user=...:password) against the users of the data file. Total-to-invoice, product
// condition and contractor-contract requests are not provided.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorvoZo.Oss.ContractServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    public sealed class ContractService : JsonService
    {
        public const string ServicePath = "webservice/contract/v1/";

        private readonly XDocument _data = BackOfficeHost.LoadData("Contracts.xml");
        private readonly Dictionary<string, Contract> _contracts = new Dictionary<string, Contract>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, JObject> _reservations = new Dictionary<string, JObject>();
        private readonly object _lock = new object();

        public ContractService(Uri baseAddress)
            : base(new Uri(baseAddress, ServicePath))
        {
            foreach (XElement contract in _data.Root.Elements("Contract"))
            {
                var entry = new Contract
                {
                    Id = (string)contract.Attribute("id"),
                    ContractDefinitionId = (string)contract.Attribute("definition"),
                    ContactId = (string)contract.Attribute("contact"),
                    StartDate = (DateTime?)contract.Attribute("start"),
                    EndDate = (DateTime?)contract.Attribute("end")
                };
                _contracts[entry.Id] = entry;
            }
        }

        /// <summary>Answers at the base address the client's BaseUrl points at.</summary>
        protected override object Answer(HttpListenerContext context, ref int status)
        {
            if (!Authenticated(context.Request.Headers["Authorization"]))
            {
                status = 401;
                return "Not authenticated";
            }
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = context.Request.Url.AbsolutePath.Substring(Address.AbsolutePath.Length).Trim('/');
            lock (_lock)
                return Handle(context.Request.HttpMethod, path.Split('/'), context.Request.QueryString, body, ref status);
        }

        /// <summary>Basic credentials: "client=...,user=...[,workingClient=...,sc=...,pos=...]:password".</summary>
        private bool Authenticated(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic "))
                return false;
            string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6)));
            int colon = credentials.LastIndexOf(':');
            if (colon < 0)
                return false;
            Dictionary<string, string> parts = credentials.Substring(0, colon).Split(',')
                .Select(part => part.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0], pair => pair[1]);
            string client, user;
            parts.TryGetValue("client", out client);
            parts.TryGetValue("user", out user);
            return _data.Root.Elements("User").Any(u => (string)u.Attribute("client") == client && (string)u.Attribute("user") == user && (string)u.Attribute("password") == credentials.Substring(colon + 1));
        }

        private object Handle(string method, string[] path, System.Collections.Specialized.NameValueCollection query, string body, ref int status)
        {
            string resource = path[1];
            if (path[0] != "api")
                return NotFound(ref status);
            if (resource == "version" && method == "GET")
            {
                XElement version = _data.Root.Element("Version");
                return new TorvoZo.Oss.ContractServices.Proxy.Version
                {
                    SystemName = (string)version.Attribute("system"),
                    ServiceName = "ContractService",
                    MajorVersion = (string)version.Attribute("major"),
                    MinorVersion = (string)version.Attribute("minor"),
                    MicroVersion = (string)version.Attribute("micro"),
                    SystemDate = DateTime.Now,
                    SystemVersion = (string)version.Attribute("version")
                };
            }
            if (resource == "contracts")
            {
                if (path.Length == 2 && method == "POST")
                {
                    var create = JsonConvert.DeserializeObject<CreateContract>(body);
                    if (Definition(create.ContractDefinitionId) == null)
                        return BadRequest(ref status, "Unknown contract definition " + create.ContractDefinitionId);
                    var contract = new Contract
                    {
                        Id = Guid.NewGuid().ToString(),
                        ContractDefinitionId = create.ContractDefinitionId,
                        ContactId = create.ContactId,
                        ContactGroupId = create.ContactGroupId,
                        StartDate = create.StartDate,
                        EndDate = create.EndDate,
                        VoucherRequired = create.VoucherRequired
                    };
                    _contracts[contract.Id] = contract;
                    return contract;
                }
                if (path.Length == 3 && path[2] == "delete" && method == "POST")
                    return _contracts.Remove(JsonConvert.DeserializeObject<DeleteContract>(body).ContractId);
                if (path.Length == 3 && path[2] == "search" && method == "POST")
                {
                    var criteria = JsonConvert.DeserializeObject<ContractSearchCriteria>(body);
                    return _contracts.Values.Where(c =>
                        (criteria.ContactIds == null || criteria.ContactIds.Count == 0 || criteria.ContactIds.Contains(c.ContactId, StringComparer.OrdinalIgnoreCase)) &&
                        (criteria.ContactGroupIds == null || criteria.ContactGroupIds.Count == 0 || criteria.ContactGroupIds.Contains(c.ContactGroupId, StringComparer.OrdinalIgnoreCase)) &&
                        (criteria.ContractDefinitionId == null || String.Equals(criteria.ContractDefinitionId, c.ContractDefinitionId, StringComparison.OrdinalIgnoreCase)) &&
                        (criteria.OwnerShortName == null || (string)Definition(c.ContractDefinitionId).Attribute("owner") == criteria.OwnerShortName)).ToList();
                }
                Contract known;
                if (!_contracts.TryGetValue(path[2], out known))
                    return NotFound(ref status);
                if (path.Length == 3 && method == "GET")
                    return known;
                if (path.Length == 3 && method == "PUT")
                {
                    var update = JsonConvert.DeserializeObject<UpdateContract>(body);
                    known.ContactId = update.ContactId;
                    known.ContactGroupId = update.ContactGroupId;
                    known.StartDate = update.StartDate;
                    known.EndDate = update.EndDate;
                    known.VoucherRequired = update.VoucherRequired;
                    return known;
                }
                if (path.Length == 4 && path[3] == "sellableproducts" && method == "GET")
                {
                    return Definition(known.ContractDefinitionId).Elements("Product").Select(p => new SellableProduct
                    {
                        ContractDefinitionId = known.ContractDefinitionId,
                        ProductIdentifier = new ProductIdentifier { ProductId = (string)p.Attribute("id"), ConsumerCategoryId = (string)p.Attribute("consumerCategory") },
                        MaxQuantity = p.Attribute("maxQuantity") == null ? null : new ContractQuota { Quantity = (int)p.Attribute("maxQuantity"), Period = (string)p.Attribute("period") },
                        Invoiced = (bool?)p.Attribute("invoiced")
                    }).ToList();
                }
                return NotProvided(ref status);
            }
            if (resource == "contractproductreservations")
            {
                if (path.Length == 2 && method == "POST")
                {
                    // Read as JSON: the client's reservation type has no constructor a deserializer can use.
                    JObject reservation = JObject.Parse(body);
                    string contractId = (string)reservation["ContractId"];
                    string productId = (string)reservation["ProductIdentifier"]?["ProductId"];
                    Contract contract;
                    if (contractId == null || !_contracts.TryGetValue(contractId, out contract))
                        return BadRequest(ref status, "Unknown contract " + contractId);
                    if (!Definition(contract.ContractDefinitionId).Elements("Product").Any(p => (string)p.Attribute("id") == productId))
                        return BadRequest(ref status, "The contract has no product " + productId);
                    string id = Guid.NewGuid().ToString();
                    _reservations[id] = reservation;
                    return id;
                }
                if (path.Length == 3 && method == "DELETE")
                    return _reservations.Remove(path[2]) ? null : NotFound(ref status);
            }
            if (resource == "contractdefinitions" && path.Length == 4 && path[3] == "contactids" && method == "GET")
                return _contracts.Values.Where(c => String.Equals(c.ContractDefinitionId, path[2], StringComparison.OrdinalIgnoreCase)).Select(c => c.ContactId).Distinct().ToList();
            if (resource == "contractdefinitionheaders" && path.Length == 3 && path[2] == "search" && method == "POST")
            {
                var criteria = JsonConvert.DeserializeObject<ContractDefinitionHeaderSearchCriteria>(body);
                return _data.Root.Elements("ContractDefinition").Where(d =>
                    (criteria.OwnerShortName == null || (string)d.Attribute("owner") == criteria.OwnerShortName) &&
                    (criteria.ContractDefinitionIds == null || criteria.ContractDefinitionIds.Count == 0 || criteria.ContractDefinitionIds.Contains((string)d.Attribute("id"), StringComparer.OrdinalIgnoreCase)))
                    .Select(d => new ContractDefinitionHeader
                    {
                        Id = (string)d.Attribute("id"),
                        Name = (string)d.Elements("Name").FirstOrDefault(n => (string)n.Attribute("language") == criteria.LanguageCode) ?? (string)d.Element("Name"),
                        ContractType = (string)d.Attribute("type"),
                        Active = (bool)d.Attribute("active")
                    }).ToList();
            }
            return NotProvided(ref status);
        }

        private XElement Definition(string id)
        {
            return _data.Root.Elements("ContractDefinition").FirstOrDefault(d => String.Equals((string)d.Attribute("id"), id, StringComparison.OrdinalIgnoreCase));
        }

        private static object NotFound(ref int status)
        {
            status = 404;
            return "Not found";
        }

        private static object BadRequest(ref int status, string message)
        {
            status = 400;
            return message;
        }

        private static object NotProvided(ref int status)
        {
            status = 501;
            return "Not provided by the back-office stand-in.";
        }
    }
}
