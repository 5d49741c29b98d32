using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.Contracts;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.ContractServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TaxDetail
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("TaxValue", Required = Newtonsoft.Json.Required.Always)]
        public double TaxValue { get; set; }

        [Newtonsoft.Json.JsonProperty("TaxAmount", Required = Newtonsoft.Json.Required.Always)]
        public double TaxAmount { get; set; }

        [Newtonsoft.Json.JsonProperty("TaxShortName", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TaxShortName { get; set; }

        [Newtonsoft.Json.JsonProperty("SortOrder", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SortOrder { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        internal TaxDetail(Common.TaxDetail taxDetail)
        {
            TaxAmount = Decimal.ToDouble(taxDetail.TaxAmount.Amount);

            if (taxDetail.TaxRatePercentage.HasValue)
                TaxValue = Decimal.ToDouble(taxDetail.TaxRatePercentage.Value / 100);

            if (!String.IsNullOrEmpty(taxDetail.TaxShortName))
                TaxShortName = taxDetail.TaxShortName;

            SortOrder = taxDetail.SortOrder;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractProductReservation
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ContractId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ContractId { get; set; }

        [Newtonsoft.Json.JsonProperty("Quantity", Required = Newtonsoft.Json.Required.Always)]
        public int Quantity { get; set; }

        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public DateTime Date { get; set; }

        [Newtonsoft.Json.JsonProperty("ReservationTimeInMinutes", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 60)]
        public int ReservationTimeInMinutes { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        [Newtonsoft.Json.JsonProperty("ProductIdentifier", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public ProductIdentifier ProductIdentifier { get; set; } = new ProductIdentifier();

        internal ContractProductReservation(Contracts.ContractProductReservation productReservation)
        {
            if (productReservation == null)
            {
                throw new ArgumentNullException(nameof(productReservation));
            }

            ContractId = productReservation.ContractId;
            Date = ServiceTimeConverter.ConvertTimeToService(productReservation.Timestamp);
            Quantity = productReservation.Quantity;
            ReservationTimeInMinutes = productReservation.ReservationTimeInMinutes;

            if (productReservation.ProductIdentifier != null)
            {
                ProductIdentifier = new ProductIdentifier(productReservation.ProductIdentifier);
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class Version
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("SystemName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string SystemName { get; set; }

        [Newtonsoft.Json.JsonProperty("ServiceName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ServiceName { get; set; }

        [Newtonsoft.Json.JsonProperty("MajorVersion", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string MajorVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("MinorVersion", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string MinorVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("MicroVersion", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string MicroVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("SystemDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public DateTime SystemDate { get; set; }

        [Newtonsoft.Json.JsonProperty("SystemVersion", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string SystemVersion { get; set; }

        [Newtonsoft.Json.JsonProperty("DatabaseVersion", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DatabaseVersion { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        public Version()
        { }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.19.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ContractorContractSellableProduct
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("ProductId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string ProductId { get; set; }

        [Newtonsoft.Json.JsonProperty("ConsumerCategoryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConsumerCategoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("PriceCategoryId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PriceCategoryId { get; set; }

        [Newtonsoft.Json.JsonProperty("Invoiced", Required = Newtonsoft.Json.Required.Always)]
        public bool Invoiced { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        internal ContractSellableProduct Convert(string contractorId)
        {
            var productIdentifier = new ContractProductIdentifier(ProductId)
            {
                ContractorId = contractorId,
                ConsumerCategoryId = ConsumerCategoryId,
                PriceCategoryId = PriceCategoryId,
                SortOrder = ""
            };

            var contractorContractSellableProduct = new ContractSellableProduct("", productIdentifier)
            {
                Invoiced = Invoiced
            };

            return contractorContractSellableProduct;
        }
    }
}
