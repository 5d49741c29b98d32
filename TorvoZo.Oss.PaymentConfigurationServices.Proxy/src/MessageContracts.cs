#pragma warning disable 1591

namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetCurrencyRoundingsResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetCurrencyRoundingsResponse GetCurrencyRoundingsResponse;
        
        public GetCurrencyRoundingsResponse1()
        {
        }
        
        public GetCurrencyRoundingsResponse1(GetCurrencyRoundingsResponse GetCurrencyRoundingsResponse)
        {
            this.GetCurrencyRoundingsResponse = GetCurrencyRoundingsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetCurrencyRequest
    {
        
        private CurrencyCodeEnum currencyCodeField;
        
        [XmlElementAttribute(Order=0)]
        public CurrencyCodeEnum CurrencyCode
        {
            get
            {
                return this.currencyCodeField;
            }
            set
            {
                this.currencyCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetCurrencyResponse
    {
        
        private Currency currencyField;
        
        [XmlElementAttribute(Order=0)]
        public Currency Currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetCurrencyRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetCurrencyRequest GetCurrencyRequest;
        
        public GetCurrencyRequest1()
        {
        }
        
        public GetCurrencyRequest1(AuthenticationHeader AuthenticationHeader, GetCurrencyRequest GetCurrencyRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCurrencyRequest = GetCurrencyRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetCurrencyResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetCurrencyResponse GetCurrencyResponse;
        
        public GetCurrencyResponse1()
        {
        }
        
        public GetCurrencyResponse1(GetCurrencyResponse GetCurrencyResponse)
        {
            this.GetCurrencyResponse = GetCurrencyResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetCurrenciesRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetCurrenciesRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetCurrenciesRequest GetCurrenciesRequest;
        
        public GetCurrenciesRequest1()
        {
        }
        
        public GetCurrenciesRequest1(AuthenticationHeader AuthenticationHeader, GetCurrenciesRequest GetCurrenciesRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCurrenciesRequest = GetCurrenciesRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetCurrenciesResponse
    {
        
        [MessageBodyMemberAttribute(Name="GetCurrenciesResponse", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        [XmlArrayItemAttribute("Currencies", IsNullable=false)]
        public Currency[] GetCurrenciesResponse1;
        
        public GetCurrenciesResponse()
        {
        }
        
        public GetCurrenciesResponse(Currency[] GetCurrenciesResponse1)
        {
            this.GetCurrenciesResponse1 = GetCurrenciesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetPaymentTypeByIdRequest
    {
        
        private string paymentTypeIdField;
        
        [XmlElementAttribute(Order=0)]
        public string PaymentTypeId
        {
            get
            {
                return this.paymentTypeIdField;
            }
            set
            {
                this.paymentTypeIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetPaymentTypeByIdResponse
    {
        
        private PaymentType paymentTypeField;
        
        [XmlElementAttribute(Order=0)]
        public PaymentType PaymentType
        {
            get
            {
                return this.paymentTypeField;
            }
            set
            {
                this.paymentTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentTypeByIdRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetPaymentTypeByIdRequest GetPaymentTypeByIdRequest;
        
        public GetPaymentTypeByIdRequest1()
        {
        }
        
        public GetPaymentTypeByIdRequest1(AuthenticationHeader AuthenticationHeader, GetPaymentTypeByIdRequest GetPaymentTypeByIdRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentTypeByIdRequest = GetPaymentTypeByIdRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentTypeByIdResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetPaymentTypeByIdResponse GetPaymentTypeByIdResponse;
        
        public GetPaymentTypeByIdResponse1()
        {
        }
        
        public GetPaymentTypeByIdResponse1(GetPaymentTypeByIdResponse GetPaymentTypeByIdResponse)
        {
            this.GetPaymentTypeByIdResponse = GetPaymentTypeByIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetPaymentTypesRequest
    {
        
        private PaymentTypesSearchCriteria searchCriteriaField;
        
        [XmlElementAttribute(Order=0)]
        public PaymentTypesSearchCriteria SearchCriteria
        {
            get
            {
                return this.searchCriteriaField;
            }
            set
            {
                this.searchCriteriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [XmlIncludeAttribute(typeof(ExchangeRatesSearchCriteria))]
    [XmlIncludeAttribute(typeof(BankCardIssuersSearchCriteria))]
    [XmlIncludeAttribute(typeof(PaymentTypesSearchCriteria))]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/common")]
    public abstract class BaseSearchCriteria
    {

        private ActiveFilterEnum activeFilterEnumField;
        private bool activeFilterEnumFieldSpecified;
        private string tenantNameField;
        
        [XmlElementAttribute(Order=0)]
        public ActiveFilterEnum ActiveFilterEnum
        {
            get
            {
                return this.activeFilterEnumField;
            }
            set
            {
                this.activeFilterEnumField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ActiveFilterEnumSpecified
        {
            get
            {
                return this.activeFilterEnumFieldSpecified;
            }
            set
            {
                this.activeFilterEnumFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string TenantName
        {
            get
            {
                return this.tenantNameField;
            }
            set
            {
                this.tenantNameField = value;
            }
        }

        public BaseSearchCriteria()
        {
        }

        internal BaseSearchCriteria(TorvoZo.Oss.Common.DcmSearchCriteriaBase searchCriteria)
        {
            if (searchCriteria == null)
            {
                throw new System.ArgumentNullException(nameof(searchCriteria));
            }

            if (!string.IsNullOrEmpty(searchCriteria.TenantName))
            {
                this.TenantName = searchCriteria.TenantName;
            }

            if (searchCriteria.ActiveFilter.HasValue)
            {
                this.ActiveFilterEnum = ActiveFilterEnumHelper.Convert(searchCriteria.ActiveFilter.Value);
                this.ActiveFilterEnumSpecified = true;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class PaymentTypesSearchCriteria : BaseSearchCriteria
    {
        public PaymentTypesSearchCriteria()
        {
        }

        internal PaymentTypesSearchCriteria(TorvoZo.Oss.PaymentConfiguration.PaymentTypeSearchCriteria searchCriteria)
            : base(searchCriteria)
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class ExchangeRatesSearchCriteria : BaseSearchCriteria
    {
        public ExchangeRatesSearchCriteria()
        {
        }

        internal ExchangeRatesSearchCriteria(TorvoZo.Oss.PaymentConfiguration.ExchangeRateSearchCriteria searchCriteria)
            : base(searchCriteria)
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class BankCardIssuersSearchCriteria : BaseSearchCriteria
    {
        public BankCardIssuersSearchCriteria()
        {
        }

        internal BankCardIssuersSearchCriteria(TorvoZo.Oss.PaymentConfiguration.BankCardIssuerSearchCriteria searchCriteria)
            : base(searchCriteria)
        {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentTypesRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetPaymentTypesRequest GetPaymentTypesRequest;
        
        public GetPaymentTypesRequest1()
        {
        }
        
        public GetPaymentTypesRequest1(AuthenticationHeader AuthenticationHeader, GetPaymentTypesRequest GetPaymentTypesRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPaymentTypesRequest = GetPaymentTypesRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetPaymentTypesResponse
    {
        
        [MessageBodyMemberAttribute(Name="GetPaymentTypesResponse", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        [XmlArrayItemAttribute("PaymentTypes", IsNullable=false)]
        public PaymentType[] GetPaymentTypesResponse1;
        
        public GetPaymentTypesResponse()
        {
        }
        
        public GetPaymentTypesResponse(PaymentType[] GetPaymentTypesResponse1)
        {
            this.GetPaymentTypesResponse1 = GetPaymentTypesResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetBankCardIssuerByIdRequest
    {
        
        private string bankCardIssuerIdField;
        
        [XmlElementAttribute(Order=0)]
        public string BankCardIssuerId
        {
            get
            {
                return this.bankCardIssuerIdField;
            }
            set
            {
                this.bankCardIssuerIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetBankCardIssuerByIdResponse
    {
        
        private BankCardIssuer bankCardIssuerField;
        
        [XmlElementAttribute(Order=0)]
        public BankCardIssuer BankCardIssuer
        {
            get
            {
                return this.bankCardIssuerField;
            }
            set
            {
                this.bankCardIssuerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetBankCardIssuerByIdRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetBankCardIssuerByIdRequest GetBankCardIssuerByIdRequest;
        
        public GetBankCardIssuerByIdRequest1()
        {
        }
        
        public GetBankCardIssuerByIdRequest1(AuthenticationHeader AuthenticationHeader, GetBankCardIssuerByIdRequest GetBankCardIssuerByIdRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetBankCardIssuerByIdRequest = GetBankCardIssuerByIdRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetBankCardIssuerByIdResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetBankCardIssuerByIdResponse GetBankCardIssuerByIdResponse;
        
        public GetBankCardIssuerByIdResponse1()
        {
        }
        
        public GetBankCardIssuerByIdResponse1(GetBankCardIssuerByIdResponse GetBankCardIssuerByIdResponse)
        {
            this.GetBankCardIssuerByIdResponse = GetBankCardIssuerByIdResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class GetBankCardIssuersRequest
    {
        
        private BankCardIssuersSearchCriteria searchCriteriaField;
        
        [XmlElementAttribute(Order=0)]
        public BankCardIssuersSearchCriteria SearchCriteria
        {
            get
            {
                return this.searchCriteriaField;
            }
            set
            {
                this.searchCriteriaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetBankCardIssuersRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public GetBankCardIssuersRequest GetBankCardIssuersRequest;
        
        public GetBankCardIssuersRequest1()
        {
        }
        
        public GetBankCardIssuersRequest1(AuthenticationHeader AuthenticationHeader, GetBankCardIssuersRequest GetBankCardIssuersRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetBankCardIssuersRequest = GetBankCardIssuersRequest;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetBankCardIssuersResponse
    {
        
        [MessageBodyMemberAttribute(Name="GetBankCardIssuersResponse", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        [XmlArrayItemAttribute("BankCardIssuers", IsNullable=false)]
        public BankCardIssuer[] GetBankCardIssuersResponse1;
        
        public GetBankCardIssuersResponse()
        {
        }
        
        public GetBankCardIssuersResponse(BankCardIssuer[] GetBankCardIssuersResponse1)
        {
            this.GetBankCardIssuersResponse1 = GetBankCardIssuersResponse1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class SaveExchangeRateRequest
    {
        
        private ExchangeRate exchangeRateField;
        
        [XmlElementAttribute(Order=0)]
        public ExchangeRate ExchangeRate
        {
            get
            {
                return this.exchangeRateField;
            }
            set
            {
                this.exchangeRateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/financial")]
    public class ExchangeRate
    {

        private CurrencyCodeEnum foreignCurrencyField;
        private decimal buyRateField;
        private Rounding currencyRoundingField;
        private bool activeField;
        private string tenantIdField;
        
        [XmlElementAttribute(Order=0)]
        public CurrencyCodeEnum ForeignCurrency
        {
            get
            {
                return this.foreignCurrencyField;
            }
            set
            {
                this.foreignCurrencyField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal BuyRate
        {
            get
            {
                return this.buyRateField;
            }
            set
            {
                this.buyRateField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public Rounding CurrencyRounding
        {
            get
            {
                return this.currencyRoundingField;
            }
            set
            {
                this.currencyRoundingField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public bool Active
        {
            get
            {
                return this.activeField;
            }
            set
            {
                this.activeField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string TenantId
        {
            get
            {
                return this.tenantIdField;
            }
            set
            {
                this.tenantIdField = value;
            }
        }

        internal TorvoZo.Oss.PaymentConfiguration.ExchangeRate Convert()
        {
            return new TorvoZo.Oss.PaymentConfiguration.ExchangeRate(
                CurrencyCodeConverter.Convert(this.ForeignCurrency),
                this.BuyRate,
                this.CurrencyRounding.Convert(),
                this.Active);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SaveExchangeRateRequest1
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveExchangeRateRequest SaveExchangeRateRequest;
        
        public SaveExchangeRateRequest1()
        {
        }
        
        public SaveExchangeRateRequest1(AuthenticationHeader AuthenticationHeader, SaveExchangeRateRequest SaveExchangeRateRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveExchangeRateRequest = SaveExchangeRateRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class SaveExchangeRateResponse
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SaveExchangeRateResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveExchangeRateResponse SaveExchangeRateResponse;
        
        public SaveExchangeRateResponse1()
        {
        }
        
        public SaveExchangeRateResponse1(SaveExchangeRateResponse SaveExchangeRateResponse)
        {
            this.SaveExchangeRateResponse = SaveExchangeRateResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg")]
    public class SaveAllExchangeRatesResponse
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SaveAllExchangeRatesRequest
    {
        
        [MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        
        [MessageBodyMemberAttribute(Name="SaveAllExchangeRatesRequest", Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        [XmlArrayItemAttribute("ExchangeRates", IsNullable=false)]
        public ExchangeRate[] SaveAllExchangeRatesRequest1;
        
        public SaveAllExchangeRatesRequest()
        {
        }
        
        public SaveAllExchangeRatesRequest(AuthenticationHeader AuthenticationHeader, ExchangeRate[] SaveAllExchangeRatesRequest1)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.SaveAllExchangeRatesRequest1 = SaveAllExchangeRatesRequest1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class SaveAllExchangeRatesResponse1
    {
        
        [MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentconfigmsg", Order=0)]
        public SaveAllExchangeRatesResponse SaveAllExchangeRatesResponse;
        
        public SaveAllExchangeRatesResponse1()
        {
        }
        
        public SaveAllExchangeRatesResponse1(SaveAllExchangeRatesResponse SaveAllExchangeRatesResponse)
        {
            this.SaveAllExchangeRatesResponse = SaveAllExchangeRatesResponse;
        }
    }
}

#pragma warning restore 1591
