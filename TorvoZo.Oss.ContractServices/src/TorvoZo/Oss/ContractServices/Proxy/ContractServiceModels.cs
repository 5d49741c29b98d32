using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Contracts;

namespace TorvoZo.Oss.ContractServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class Contract
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractDefinitionId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContractDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContactId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactGroupId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContactGroupId { get; set; }

        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("VoucherRequired", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? VoucherRequired { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public Contract()
        { }

        internal Contracts.Contract Convert()
        {
            var contract = new Contracts.Contract(ContractDefinitionId, ContactId, StartDate.HasValue ? ServiceTimeConverter.ConvertTimeFromService(StartDate.Value) : (DateTime?)null)
            {
                Id = Id,
                ContactGroupId = ContactGroupId,
                EndDate = EndDate.HasValue ? ServiceTimeConverter.ConvertTimeFromService(EndDate.Value) : (DateTime?)null,
                VoucherRequired = VoucherRequired
            };
            return contract;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class CreateContract
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContactId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContactId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactGroupId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContactGroupId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractDefinitionId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContractDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public DateTime StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("VoucherRequired", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? VoucherRequired { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public CreateContract()
        { }

        internal CreateContract(CreateContractData createContractData)
        {
            ContactId = createContractData.ContactId;
            ContactGroupId = createContractData.ContactGroupId;
            ContractDefinitionId = createContractData.ContractDefinitionId;
            StartDate = ServiceTimeConverter.ConvertTimeToService(createContractData.StartDate);
            if (createContractData.EndDate.HasValue)
                EndDate = ServiceTimeConverter.ConvertTimeToService(createContractData.EndDate.Value);
            VoucherRequired = createContractData.VoucherRequired;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class UpdateContract
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContactId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContactId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactGroupId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContactGroupId { get; set; }

        [Newtonsoft.Json.JsonProperty("StartDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public DateTime StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("EndDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("VoucherRequired", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? VoucherRequired { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public UpdateContract()
        { }

        internal UpdateContract(UpdateContractData updateContractData)
        {
            ContactId = updateContractData.ContactId;
            ContactGroupId = updateContractData.ContactGroupId;
            StartDate = ServiceTimeConverter.ConvertTimeToService(updateContractData.StartDate);
            if (updateContractData.EndDate.HasValue)
                EndDate = ServiceTimeConverter.ConvertTimeToService(updateContractData.EndDate.Value);
            VoucherRequired = updateContractData.VoucherRequired;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DeleteContract
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContractId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContractId { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public DeleteContract()
        { }

        internal DeleteContract(DeleteContractData deleteContractData)
        {
            ContractId = deleteContractData.ContractId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractSearchCriteria
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContactIds", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICollection<string> ContactIds { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContactType { get; set; }

        [Newtonsoft.Json.JsonProperty("ContactGroupIds", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICollection<string> ContactGroupIds { get; set; }

        [Newtonsoft.Json.JsonProperty("OwnerShortName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OwnerShortName { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContractDefinitionId { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ContractSearchCriteria()
        { }

        internal ContractSearchCriteria(Contracts.ContractSearchCriteria searchCriteria)
        {
            ContactIds = searchCriteria.ContactIds?.ToList();
            ContactType = searchCriteria.ContactType?.ToString();
            ContactGroupIds = searchCriteria.ContactGroupIds?.ToList();
            OwnerShortName = searchCriteria.OwnerShortName;
            ContractDefinitionId = searchCriteria.ContractDefinitionId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ProductIdentifier
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ProductId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ProductId { get; set; }

        [Newtonsoft.Json.JsonProperty("ConsumerCategoryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConsumerCategoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("PriceCategoryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PriceCategoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractorId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContractorId { get; set; }

        [Newtonsoft.Json.JsonProperty("SortOrder", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SortOrder { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ProductIdentifier()
        { }

        internal ProductIdentifier(ContractProductIdentifier productIdentifier)
        {
            ProductId = productIdentifier.ProductId;
            ConsumerCategoryId = productIdentifier.ConsumerCategoryId;
            PriceCategoryId = productIdentifier.PriceCategoryId;
            ContractorId = productIdentifier.ContractorId;
            SortOrder = productIdentifier.SortOrder;
        }

        internal ContractProductIdentifier Convert()
        {
            return new ContractProductIdentifier(ProductId)
            {
                ConsumerCategoryId = ConsumerCategoryId,
                PriceCategoryId = PriceCategoryId,
                ContractorId = ContractorId,
                SortOrder = SortOrder
            };
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractQuota
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Period", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Period { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ContractQuota()
        { }

        internal Contracts.ContractQuota Convert()
        {
            return new Contracts.ContractQuota(Quantity, (ContractQuotaPeriod)Enum.Parse(typeof(ContractQuotaPeriod), Period, true));
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SellableProduct
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContractDefinitionId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContractDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("ProductIdentifier", Required = Newtonsoft.Json.Required.Always)]
        public ProductIdentifier ProductIdentifier { get; set; }

        [Newtonsoft.Json.JsonProperty("MaxQuantity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ContractQuota MaxQuantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Invoiced", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Invoiced { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public SellableProduct()
        { }

        internal Contracts.ContractSellableProduct Convert()
        {
            return new Contracts.ContractSellableProduct(ContractDefinitionId, ProductIdentifier.Convert())
            {
                MaxQuantity = MaxQuantity?.Convert(),
                Invoiced = Invoiced
            };
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractorContract
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractorId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContractorId { get; set; }

        [Newtonsoft.Json.JsonProperty("SellableProducts", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICollection<ContractorContractSellableProduct> SellableProducts { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ContractorContract()
        { }

        internal Contracts.ContractorContract Convert()
        {
            var contractorContract = new Contracts.ContractorContract
            {
                Id = Id,
                Name = Name
            };
            if (SellableProducts != null)
            {
                foreach (var sellableProduct in SellableProducts)
                {
                    contractorContract.SellableProducts.Add(sellableProduct.Convert(ContractorId));
                }
            }
            return contractorContract;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ProductConditionSearchCriteria
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public DateTime Date { get; set; }

        [Newtonsoft.Json.JsonProperty("ProductIdentifier", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ProductIdentifier ProductIdentifier { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ProductConditionSearchCriteria()
        { }

        internal ProductConditionSearchCriteria(Contracts.ProductConditionSearchCriteria searchCriteria)
        {
            Date = ServiceTimeConverter.ConvertTimeToService(searchCriteria.Date);
            if (searchCriteria.ProductIdentifier != null)
            {
                ProductIdentifier = new ProductIdentifier(searchCriteria.ProductIdentifier);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class Money
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Amount", Required = Newtonsoft.Json.Required.Always)]
        public double Amount { get; set; }

        [Newtonsoft.Json.JsonProperty("CurrencyCode", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string CurrencyCode { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public Money()
        { }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class Price
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("NetPrice", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Money NetPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("GrossPrice", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Money GrossPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("IsNetPrice", Required = Newtonsoft.Json.Required.Always)]
        public bool IsNetPrice { get; set; }

        [Newtonsoft.Json.JsonProperty("TaxDetails", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICollection<TaxDetail> TaxDetails { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public Price()
        { }

        internal Price(Common.Price price)
        {
            NetPrice = MoneyConverter.Convert(price.NetPrice);
            GrossPrice = MoneyConverter.Convert(price.GrossPrice);
            IsNetPrice = price.IsNetPrice;
            TaxDetails = price.TaxDetails?.Select(taxDetail => new TaxDetail(taxDetail)).ToList();
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class OrderItemCompressed
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ProductIdentifier", Required = Newtonsoft.Json.Required.Always)]
        public ProductIdentifier ProductIdentifier { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("TotalPrice", Required = Newtonsoft.Json.Required.Always)]
        public Price TotalPrice { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public OrderItemCompressed()
        { }

        internal OrderItemCompressed(Contracts.OrderItemCompressed orderItem)
        {
            ProductIdentifier = new ProductIdentifier(orderItem.ProductIdentifier);
            Quantity = orderItem.Quantity;
            TotalPrice = new Price(orderItem.TotalPrice);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TotalToInvoiceResult
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("TotalToInvoice", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Money TotalToInvoice { get; set; }

        [Newtonsoft.Json.JsonProperty("TotalRemaining", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Money TotalRemaining { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public TotalToInvoiceResult()
        { }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractDefinitionHeaderSearchCriteria
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("LanguageCode", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string LanguageCode { get; set; }

        [Newtonsoft.Json.JsonProperty("OwnerShortName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string OwnerShortName { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractDefinitionIds", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ICollection<string> ContractDefinitionIds { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ContractDefinitionHeaderSearchCriteria()
        { }

        internal ContractDefinitionHeaderSearchCriteria(Contracts.ContractDefinitionHeaderSearchCriteria searchCriteria)
        {
            LanguageCode = searchCriteria.LanguageCode;
            OwnerShortName = searchCriteria.OwnerShortName;
            ContractDefinitionIds = searchCriteria.ContractDefinitionIds?.ToList();
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractDefinitionHeader
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("ContractType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ContractType { get; set; }

        [Newtonsoft.Json.JsonProperty("Active", Required = Newtonsoft.Json.Required.Always)]
        public bool Active { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public ContractDefinitionHeader()
        { }

        internal Contracts.ContractDefinitionHeader Convert()
        {
            return new Contracts.ContractDefinitionHeader(Id, Name, Active)
            {
                Description = Description,
                ContractType = ContractType
            };
        }
    }
}
