/*
 * Unwrapped message contract for the single product category call, combining an
 * AuthenticationHeader carried as a SOAP header with a GetProductCategoryRequest body element
 * placed directly in the SOAP body.
 */
namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=false), DebuggerStepThrough, GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public class GetProductCategoryRequest1
    {
        [MessageHeader(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
        public AuthenticationHeader AuthenticationHeader;
        [MessageBodyMember(Namespace="http://www.torvozo.com/dta/saleschannel/v16/inventorymsgs", Order=0)]
        public TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryRequest GetProductCategoryRequest;

        /// <summary>
        /// Leaves both fields null until they are assigned one by one.
        /// </summary>
        public GetProductCategoryRequest1()
        {
        }

        /// <summary>
        /// Stores both references as given, without copies or null checks, so the header and body
        /// objects stay shared with the caller.
        /// </summary>
        public GetProductCategoryRequest1(AuthenticationHeader AuthenticationHeader, TorvoZo.Oss.InventoryServices.Proxy.GetProductCategoryRequest GetProductCategoryRequest)
        {
            this.AuthenticationHeader = AuthenticationHeader;
            this.GetProductCategoryRequest = GetProductCategoryRequest;
        }
    }
}
