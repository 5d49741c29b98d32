// Message contracts of the generated client that the first commit lacks: each pairs the SOAP
// header with the operation's body element, as the client's own methods fill and read them.
namespace TorvoZo.Oss.InventoryServices.Proxy {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogInfoForProductRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogInfoForProductRequest GetCatalogInfoForProductRequest;

        public GetCatalogInfoForProductRequest1() {
        }

        public GetCatalogInfoForProductRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogInfoForProductRequest GetCatalogInfoForProductRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogInfoForProductRequest = GetCatalogInfoForProductRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogInfoForProductResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogInfoForProductResponse GetCatalogInfoForProductResponse;

        public GetCatalogInfoForProductResponse1() {
        }

        public GetCatalogInfoForProductResponse1(GetCatalogInfoForProductResponse GetCatalogInfoForProductResponse) {
            this.GetCatalogInfoForProductResponse = GetCatalogInfoForProductResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetETicketInfoForProductRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetETicketInfoForProductRequest GetETicketInfoForProductRequest;

        public GetETicketInfoForProductRequest1() {
        }

        public GetETicketInfoForProductRequest1(AuthenticationHeader AuthenticationHeader, GetETicketInfoForProductRequest GetETicketInfoForProductRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetETicketInfoForProductRequest = GetETicketInfoForProductRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetETicketInfoForProductResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetETicketInfoForProductResponse GetETicketInfoForProductResponse;

        public GetETicketInfoForProductResponse1() {
        }

        public GetETicketInfoForProductResponse1(GetETicketInfoForProductResponse GetETicketInfoForProductResponse) {
            this.GetETicketInfoForProductResponse = GetETicketInfoForProductResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAccessLocationsOfContractorRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetAccessLocationsOfContractorRequest GetAccessLocationsOfContractorRequest;

        public GetAccessLocationsOfContractorRequest1() {
        }

        public GetAccessLocationsOfContractorRequest1(AuthenticationHeader AuthenticationHeader, GetAccessLocationsOfContractorRequest GetAccessLocationsOfContractorRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetAccessLocationsOfContractorRequest = GetAccessLocationsOfContractorRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetAccessLocationsOfContractorResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetAccessLocationsOfContractorResponse GetAccessLocationsOfContractorResponse;

        public GetAccessLocationsOfContractorResponse1() {
        }

        public GetAccessLocationsOfContractorResponse1(GetAccessLocationsOfContractorResponse GetAccessLocationsOfContractorResponse) {
            this.GetAccessLocationsOfContractorResponse = GetAccessLocationsOfContractorResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogRequest GetCatalogRequest;

        public GetCatalogRequest1() {
        }

        public GetCatalogRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogRequest GetCatalogRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogRequest = GetCatalogRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogResponse GetCatalogResponse;

        public GetCatalogResponse1() {
        }

        public GetCatalogResponse1(GetCatalogResponse GetCatalogResponse) {
            this.GetCatalogResponse = GetCatalogResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogWithAllProductsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogWithAllProductsRequest GetCatalogWithAllProductsRequest;

        public GetCatalogWithAllProductsRequest1() {
        }

        public GetCatalogWithAllProductsRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogWithAllProductsRequest GetCatalogWithAllProductsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogWithAllProductsRequest = GetCatalogWithAllProductsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogWithAllProductsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogWithAllProductsResponse GetCatalogWithAllProductsResponse;

        public GetCatalogWithAllProductsResponse1() {
        }

        public GetCatalogWithAllProductsResponse1(GetCatalogWithAllProductsResponse GetCatalogWithAllProductsResponse) {
            this.GetCatalogWithAllProductsResponse = GetCatalogWithAllProductsResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogInfosRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogInfosRequest GetCatalogInfosRequest;

        public GetCatalogInfosRequest1() {
        }

        public GetCatalogInfosRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogInfosRequest GetCatalogInfosRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogInfosRequest = GetCatalogInfosRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogInfosResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogInfosResponse GetCatalogInfosResponse;

        public GetCatalogInfosResponse1() {
        }

        public GetCatalogInfosResponse1(GetCatalogInfosResponse GetCatalogInfosResponse) {
            this.GetCatalogInfosResponse = GetCatalogInfosResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductsRequest GetProductsRequest;

        public GetProductsRequest1() {
        }

        public GetProductsRequest1(AuthenticationHeader AuthenticationHeader, GetProductsRequest GetProductsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductsRequest = GetProductsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductsResponse GetProductsResponse;

        public GetProductsResponse1() {
        }

        public GetProductsResponse1(GetProductsResponse GetProductsResponse) {
            this.GetProductsResponse = GetProductsResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductRequest GetProductRequest;

        public GetProductRequest1() {
        }

        public GetProductRequest1(AuthenticationHeader AuthenticationHeader, GetProductRequest GetProductRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductRequest = GetProductRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductResponse GetProductResponse;

        public GetProductResponse1() {
        }

        public GetProductResponse1(GetProductResponse GetProductResponse) {
            this.GetProductResponse = GetProductResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTaxModelRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTaxModelRequest GetTaxModelRequest;

        public GetTaxModelRequest1() {
        }

        public GetTaxModelRequest1(AuthenticationHeader AuthenticationHeader, GetTaxModelRequest GetTaxModelRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTaxModelRequest = GetTaxModelRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTaxModelResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTaxModelResponse GetTaxModelResponse;

        public GetTaxModelResponse1() {
        }

        public GetTaxModelResponse1(GetTaxModelResponse GetTaxModelResponse) {
            this.GetTaxModelResponse = GetTaxModelResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPrintMasksRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPrintMasksRequest GetPrintMasksRequest;

        public GetPrintMasksRequest1() {
        }

        public GetPrintMasksRequest1(AuthenticationHeader AuthenticationHeader, GetPrintMasksRequest GetPrintMasksRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPrintMasksRequest = GetPrintMasksRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPrintMasksResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPrintMasksResponse GetPrintMasksResponse;

        public GetPrintMasksResponse1() {
        }

        public GetPrintMasksResponse1(GetPrintMasksResponse GetPrintMasksResponse) {
            this.GetPrintMasksResponse = GetPrintMasksResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPrintMaskRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPrintMaskRequest GetPrintMaskRequest;

        public GetPrintMaskRequest1() {
        }

        public GetPrintMaskRequest1(AuthenticationHeader AuthenticationHeader, GetPrintMaskRequest GetPrintMaskRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPrintMaskRequest = GetPrintMaskRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPrintMaskResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPrintMaskResponse GetPrintMaskResponse;

        public GetPrintMaskResponse1() {
        }

        public GetPrintMaskResponse1(GetPrintMaskResponse GetPrintMaskResponse) {
            this.GetPrintMaskResponse = GetPrintMaskResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketMediasRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTicketMediasRequest GetTicketMediasRequest;

        public GetTicketMediasRequest1() {
        }

        public GetTicketMediasRequest1(AuthenticationHeader AuthenticationHeader, GetTicketMediasRequest GetTicketMediasRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketMediasRequest = GetTicketMediasRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketMediasResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTicketMediasResponse GetTicketMediasResponse;

        public GetTicketMediasResponse1() {
        }

        public GetTicketMediasResponse1(GetTicketMediasResponse GetTicketMediasResponse) {
            this.GetTicketMediasResponse = GetTicketMediasResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateTaxedProductPriceRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public CalculateTaxedProductPriceRequest CalculateTaxedProductPriceRequest;

        public CalculateTaxedProductPriceRequest1() {
        }

        public CalculateTaxedProductPriceRequest1(AuthenticationHeader AuthenticationHeader, CalculateTaxedProductPriceRequest CalculateTaxedProductPriceRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.CalculateTaxedProductPriceRequest = CalculateTaxedProductPriceRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CalculateTaxedProductPriceResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public CalculateTaxedProductPriceResponse CalculateTaxedProductPriceResponse;

        public CalculateTaxedProductPriceResponse1() {
        }

        public CalculateTaxedProductPriceResponse1(CalculateTaxedProductPriceResponse CalculateTaxedProductPriceResponse) {
            this.CalculateTaxedProductPriceResponse = CalculateTaxedProductPriceResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogVersionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogVersionRequest GetCatalogVersionRequest;

        public GetCatalogVersionRequest1() {
        }

        public GetCatalogVersionRequest1(AuthenticationHeader AuthenticationHeader, GetCatalogVersionRequest GetCatalogVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetCatalogVersionRequest = GetCatalogVersionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetCatalogVersionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetCatalogVersionResponse GetCatalogVersionResponse;

        public GetCatalogVersionResponse1() {
        }

        public GetCatalogVersionResponse1(GetCatalogVersionResponse GetCatalogVersionResponse) {
            this.GetCatalogVersionResponse = GetCatalogVersionResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceCategoriesRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceCategoriesRequest GetPriceCategoriesRequest;

        public GetPriceCategoriesRequest1() {
        }

        public GetPriceCategoriesRequest1(AuthenticationHeader AuthenticationHeader, GetPriceCategoriesRequest GetPriceCategoriesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPriceCategoriesRequest = GetPriceCategoriesRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceCategoriesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceCategoriesResponse GetPriceCategoriesResponse;

        public GetPriceCategoriesResponse1() {
        }

        public GetPriceCategoriesResponse1(GetPriceCategoriesResponse GetPriceCategoriesResponse) {
            this.GetPriceCategoriesResponse = GetPriceCategoriesResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceCategoryRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceCategoryRequest GetPriceCategoryRequest;

        public GetPriceCategoryRequest1() {
        }

        public GetPriceCategoryRequest1(AuthenticationHeader AuthenticationHeader, GetPriceCategoryRequest GetPriceCategoryRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPriceCategoryRequest = GetPriceCategoryRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceCategoryResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceCategoryResponse GetPriceCategoryResponse;

        public GetPriceCategoryResponse1() {
        }

        public GetPriceCategoryResponse1(GetPriceCategoryResponse GetPriceCategoryResponse) {
            this.GetPriceCategoryResponse = GetPriceCategoryResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceListsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceListsRequest GetPriceListsRequest;

        public GetPriceListsRequest1() {
        }

        public GetPriceListsRequest1(AuthenticationHeader AuthenticationHeader, GetPriceListsRequest GetPriceListsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPriceListsRequest = GetPriceListsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceListsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceListsResponse GetPriceListsResponse;

        public GetPriceListsResponse1() {
        }

        public GetPriceListsResponse1(GetPriceListsResponse GetPriceListsResponse) {
            this.GetPriceListsResponse = GetPriceListsResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceListRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceListRequest GetPriceListRequest;

        public GetPriceListRequest1() {
        }

        public GetPriceListRequest1(AuthenticationHeader AuthenticationHeader, GetPriceListRequest GetPriceListRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetPriceListRequest = GetPriceListRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetPriceListResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetPriceListResponse GetPriceListResponse;

        public GetPriceListResponse1() {
        }

        public GetPriceListResponse1(GetPriceListResponse GetPriceListResponse) {
            this.GetPriceListResponse = GetPriceListResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorSystemAvailabilityStatusRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorSystemAvailabilityStatusRequest GetContractorSystemAvailabilityStatusRequest;

        public GetContractorSystemAvailabilityStatusRequest1() {
        }

        public GetContractorSystemAvailabilityStatusRequest1(AuthenticationHeader AuthenticationHeader, GetContractorSystemAvailabilityStatusRequest GetContractorSystemAvailabilityStatusRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetContractorSystemAvailabilityStatusRequest = GetContractorSystemAvailabilityStatusRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetContractorSystemAvailabilityStatusResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetContractorSystemAvailabilityStatusResponse GetContractorSystemAvailabilityStatusResponse;

        public GetContractorSystemAvailabilityStatusResponse1() {
        }

        public GetContractorSystemAvailabilityStatusResponse1(GetContractorSystemAvailabilityStatusResponse GetContractorSystemAvailabilityStatusResponse) {
            this.GetContractorSystemAvailabilityStatusResponse = GetContractorSystemAvailabilityStatusResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationTypesRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetIdentificationTypesRequest GetIdentificationTypesRequest;

        public GetIdentificationTypesRequest1() {
        }

        public GetIdentificationTypesRequest1(AuthenticationHeader AuthenticationHeader, GetIdentificationTypesRequest GetIdentificationTypesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetIdentificationTypesRequest = GetIdentificationTypesRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetIdentificationTypesResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetIdentificationTypesResponse GetIdentificationTypesResponse;

        public GetIdentificationTypesResponse1() {
        }

        public GetIdentificationTypesResponse1(GetIdentificationTypesResponse GetIdentificationTypesResponse) {
            this.GetIdentificationTypesResponse = GetIdentificationTypesResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductGroupsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductGroupsRequest GetProductGroupsRequest;

        public GetProductGroupsRequest1() {
        }

        public GetProductGroupsRequest1(AuthenticationHeader AuthenticationHeader, GetProductGroupsRequest GetProductGroupsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductGroupsRequest = GetProductGroupsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductGroupsResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductGroupsResponse GetProductGroupsResponse;

        public GetProductGroupsResponse1() {
        }

        public GetProductGroupsResponse1(GetProductGroupsResponse GetProductGroupsResponse) {
            this.GetProductGroupsResponse = GetProductGroupsResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicPricingRuleRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest;

        public GetDynamicPricingRuleRequest1() {
        }

        public GetDynamicPricingRuleRequest1(AuthenticationHeader AuthenticationHeader, GetDynamicPricingRuleRequest GetDynamicPricingRuleRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetDynamicPricingRuleRequest = GetDynamicPricingRuleRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDynamicPricingRuleResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetDynamicPricingRuleResponse GetDynamicPricingRuleResponse;

        public GetDynamicPricingRuleResponse1() {
        }

        public GetDynamicPricingRuleResponse1(GetDynamicPricingRuleResponse GetDynamicPricingRuleResponse) {
            this.GetDynamicPricingRuleResponse = GetDynamicPricingRuleResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetRequiredETicketKeysRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetRequiredETicketKeysRequest GetRequiredETicketKeysRequest;

        public GetRequiredETicketKeysRequest1() {
        }

        public GetRequiredETicketKeysRequest1(AuthenticationHeader AuthenticationHeader, GetRequiredETicketKeysRequest GetRequiredETicketKeysRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetRequiredETicketKeysRequest = GetRequiredETicketKeysRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetRequiredETicketKeysResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetRequiredETicketKeysResponse GetRequiredETicketKeysResponse;

        public GetRequiredETicketKeysResponse1() {
        }

        public GetRequiredETicketKeysResponse1(GetRequiredETicketKeysResponse GetRequiredETicketKeysResponse) {
            this.GetRequiredETicketKeysResponse = GetRequiredETicketKeysResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetVersionRequest GetVersionRequest;

        public GetVersionRequest1() {
        }

        public GetVersionRequest1(AuthenticationHeader AuthenticationHeader, GetVersionRequest GetVersionRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetVersionRequest = GetVersionRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetVersionResponse1 {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetVersionResponse GetVersionResponse;

        public GetVersionResponse1() {
        }

        public GetVersionResponse1(GetVersionResponse GetVersionResponse) {
            this.GetVersionResponse = GetVersionResponse;
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTaxModelsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTaxModelsRequest GetTaxModelsRequest;

        public GetTaxModelsRequest1() {
        }

        public GetTaxModelsRequest1(AuthenticationHeader AuthenticationHeader, GetTaxModelsRequest GetTaxModelsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTaxModelsRequest = GetTaxModelsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTaxModelsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTaxModelsResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxModel", IsNullable=false)]
        public TaxModel[] GetTaxModelsResponse1;

        public GetTaxModelsResponse() {
        }

        public GetTaxModelsResponse(TaxModel[] GetTaxModelsResponse1) {
            this.GetTaxModelsResponse1 = GetTaxModelsResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSupportedGenericIdentificationTypesRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetSupportedGenericIdentificationTypesRequest GetSupportedGenericIdentificationTypesRequest;

        public GetSupportedGenericIdentificationTypesRequest1() {
        }

        public GetSupportedGenericIdentificationTypesRequest1(AuthenticationHeader AuthenticationHeader, GetSupportedGenericIdentificationTypesRequest GetSupportedGenericIdentificationTypesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetSupportedGenericIdentificationTypesRequest = GetSupportedGenericIdentificationTypesRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetSupportedGenericIdentificationTypesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetSupportedGenericIdentificationTypesResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SupportedGenericIdentificationType", IsNullable=false)]
        public SupportedGenericIdentificationType[] GetSupportedGenericIdentificationTypesResponse1;

        public GetSupportedGenericIdentificationTypesResponse() {
        }

        public GetSupportedGenericIdentificationTypesResponse(SupportedGenericIdentificationType[] GetSupportedGenericIdentificationTypesResponse1) {
            this.GetSupportedGenericIdentificationTypesResponse1 = GetSupportedGenericIdentificationTypesResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsWithPricesRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductsWithPricesRequest GetProductsWithPricesRequest;

        public GetProductsWithPricesRequest1() {
        }

        public GetProductsWithPricesRequest1(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesRequest GetProductsWithPricesRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductsWithPricesRequest = GetProductsWithPricesRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsWithPricesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProductsWithPricesResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProductData", IsNullable=false)]
        public ProductData[] GetProductsWithPricesResponse1;

        public GetProductsWithPricesResponse() {
        }

        public GetProductsWithPricesResponse(ProductData[] GetProductsWithPricesResponse1) {
            this.GetProductsWithPricesResponse1 = GetProductsWithPricesResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsWithPricesI18nRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetProductsWithPricesI18nRequest GetProductsWithPricesI18nRequest;

        public GetProductsWithPricesI18nRequest1() {
        }

        public GetProductsWithPricesI18nRequest1(AuthenticationHeader AuthenticationHeader, GetProductsWithPricesI18nRequest GetProductsWithPricesI18nRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductsWithPricesI18nRequest = GetProductsWithPricesI18nRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetProductsWithPricesI18nResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProductsWithPricesI18nResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProductData", IsNullable=false)]
        public ProductData[] GetProductsWithPricesI18nResponse1;

        public GetProductsWithPricesI18nResponse() {
        }

        public GetProductsWithPricesI18nResponse(ProductData[] GetProductsWithPricesI18nResponse1) {
            this.GetProductsWithPricesI18nResponse1 = GetProductsWithPricesI18nResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketDefinitionMandatoryDataRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTicketDefinitionMandatoryDataRequest GetTicketDefinitionMandatoryDataRequest;

        public GetTicketDefinitionMandatoryDataRequest1() {
        }

        public GetTicketDefinitionMandatoryDataRequest1(AuthenticationHeader AuthenticationHeader, GetTicketDefinitionMandatoryDataRequest GetTicketDefinitionMandatoryDataRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketDefinitionMandatoryDataRequest = GetTicketDefinitionMandatoryDataRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketDefinitionMandatoryDataResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketDefinitionMandatoryDataResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PropertyValue", IsNullable=false)]
        public PropertyValue[] GetTicketDefinitionMandatoryDataResponse1;

        public GetTicketDefinitionMandatoryDataResponse() {
        }

        public GetTicketDefinitionMandatoryDataResponse(PropertyValue[] GetTicketDefinitionMandatoryDataResponse1) {
            this.GetTicketDefinitionMandatoryDataResponse1 = GetTicketDefinitionMandatoryDataResponse1;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketMediaProductAssignmentsRequest1 {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public GetTicketMediaProductAssignmentsRequest GetTicketMediaProductAssignmentsRequest;

        public GetTicketMediaProductAssignmentsRequest1() {
        }

        public GetTicketMediaProductAssignmentsRequest1(AuthenticationHeader AuthenticationHeader, GetTicketMediaProductAssignmentsRequest GetTicketMediaProductAssignmentsRequest) {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetTicketMediaProductAssignmentsRequest = GetTicketMediaProductAssignmentsRequest;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetTicketMediaProductAssignmentsResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTicketMediaProductAssignmentsResponse", Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TicketMediaProductAssignment", IsNullable=false)]
        public TicketMediaProductAssignment[] GetTicketMediaProductAssignmentsResponse1;

        public GetTicketMediaProductAssignmentsResponse() {
        }

        public GetTicketMediaProductAssignmentsResponse(TicketMediaProductAssignment[] GetTicketMediaProductAssignmentsResponse1) {
            this.GetTicketMediaProductAssignmentsResponse1 = GetTicketMediaProductAssignmentsResponse1;
        }
    }
}
